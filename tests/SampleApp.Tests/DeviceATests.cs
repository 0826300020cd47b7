/*
 * Exercises the sample app's device panels against simulated instruments through PanelRig. Each
 * test builds a total station or GNSS rig, opens one panel with its interface configuration and
 * drives named controls. It then checks the panel's controls, the rig's status lines or the
 * simulated instrument's own state. The private helpers carry the shared steps: reading a ListView
 * row, finding a uniquely named child control, pushing an edited value through its data bindings,
 * and selecting, editing and running debug procedure parameters. Each test disposes its rig at the
 * end of its using declaration, so tests share no state.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Brimeto.Ssi.Interfaces.Display;
using Brimeto.Ssi.SampleApp;
using Brimeto.Ssi.SampleApp.Controls;
using Brimeto.Ssi.Simulation;
using Xunit;

namespace SampleApp.Tests
{
    /// <summary>Device panels (debug, service, firmware, WiFi, radio, PIN, start-up, display) on the simulated instruments.</summary>
    public class DeviceATests
    {
        /// <summary>
        /// Returns the second-column text of the first row whose first column equals name, or null
        /// when no such row exists; the receiver test uses the null result to prove that a row is
        /// absent.
        /// </summary>
        private static string Row(ListView list, string name)
        {
            var item = list.Items.Cast<ListViewItem>().FirstOrDefault(i => i.Text == name);
            return item == null ? null : item.SubItems[1].Text;
        }

        /// <summary>
        /// Searches all descendants of the named container, not only its direct children. Single
        /// throws when the name matches no control or several, so the same control name (SSID,
        /// Channel) can exist in both the Get and the Set containers.
        /// </summary>
        private static T In<T>(PanelRig rig, string container, string name) where T : Control
        {
            return (T)rig.Find<Control>(container).Controls.Find(name, true).Single();
        }

        /// <summary>Types into an editor the way a user leaves it: the binding writes the value back.</summary>
        private static void Edit(Control editor, Action change)
        {
            change();
            // Setting a control's property does not update the bound object until the binding
            // writes back, so every binding on the editor is flushed here. An editor without
            // bindings simply keeps the changed value.
            foreach (Binding binding in editor.DataBindings)
            {
                binding.WriteValue();
            }
        }

        private static void SelectParameter(PanelRig rig, string name)
        {
            // Single throws unless exactly one list entry shows this display text, so a misspelt
            // or duplicated parameter name fails the test at this point.
            var list = rig.Find<ListBox>("listBoxParameters");
            list.SelectedItem = list.Items.Cast<object>().Single(p => list.GetItemText(p) == name);
            PanelRig.Pump(20);
        }

        private static Control ParameterEditor(PanelRig rig)
        {
            // The editor for the selected parameter is the panel's first child, so callers fetch
            // it again after each selection rather than keeping an old one.
            return rig.Find<Panel>("panelParameterValueControl").Controls[0];
        }

        private static string RunProcedure(PanelRig rig)
        {
            var output = rig.Find<RichTextBox>("richTextBoxOutput");
            // Clearing first means the wait and the returned text cover only this run, not an
            // earlier one.
            output.Clear();
            rig.Click("buttonExecuteProcedure");
            // A run counts as finished once the output ends with a line of 50 dashes and holds a
            // '| Procedure' line; the tests below find that line both when a procedure succeeds
            // and when it throws.
            PanelRig.WaitFor(() => output.Text.TrimEnd().EndsWith(new string('-', 50)) && output.Text.Contains("| Procedure"));
            return output.Text;
        }

        [Fact]
        public void DebugProcedureWritesOutputOfEditedParameters()
        {
            using var rig = PanelRig.TotalStation();
            rig.Open<UCDebugProcedures>(InterfaceConfiguration.SsiDebugProcedures);
            rig.Click("buttonRefreshProcedures");
            // After a refresh, the combo box already shows Echo without the test selecting
            // anything.
            Assert.Equal("Echo", rig.Find<ComboBox>("comboBoxProcedures").Text);

            SelectParameter(rig, "Text");
            // The assertions below expect Echo to write Text on a line of its own once per Count,
            // so Count 2 yields exactly two 'ping' lines.
            Edit(ParameterEditor(rig), () => ParameterEditor(rig).Text = "ping");
            SelectParameter(rig, "Count");
            var count = (NumericUpDown)ParameterEditor(rig);
            Edit(count, () => count.Value = 2);

            var text = RunProcedure(rig);
            Assert.Contains("| Executing procedure 'Echo'", text);
            Assert.Equal(2, text.Split('\n').Count(l => l.Trim() == "ping"));
            Assert.Contains("| Procedure completed successful", text);
        }

        [Fact]
        public void DebugProcedureTakesIntParametersAboveHundred()
        {
            using var rig = PanelRig.TotalStation();
            rig.Open<UCDebugProcedures>(InterfaceConfiguration.SsiDebugProcedures);
            rig.Click("buttonRefreshProcedures");
            SelectParameter(rig, "Count");
            var count = (NumericUpDown)ParameterEditor(rig);
            // A NumericUpDown rejects values above its Maximum, which defaults to 100, so setting
            // 120 succeeds only if the editor was created with a larger range.
            Edit(count, () => count.Value = 120);

            // Selecting the parameter again shows the value it holds.
            SelectParameter(rig, "Text");
            SelectParameter(rig, "Count");
            Assert.Equal(120, ((NumericUpDown)ParameterEditor(rig)).Value);
            // Text is not edited in this test, so the run repeats its preset value 'Hello' 120
            // times.
            Assert.Equal(120, RunProcedure(rig).Split('\n').Count(l => l.Trim() == "Hello"));
        }

        [Fact]
        public void DebugProcedureFailureAndProcedureWithoutParameters()
        {
            using var rig = PanelRig.TotalStation();
            rig.Open<UCDebugProcedures>(InterfaceConfiguration.SsiDebugProcedures);
            rig.Click("buttonRefreshProcedures");
            var procedures = rig.Find<ComboBox>("comboBoxProcedures");

            // Identify takes no parameters, so the parameter group is hidden and the procedure
            // runs as it is.
            procedures.SelectedIndex = procedures.FindStringExact("Identify");
            PanelRig.Pump(20);
            Assert.False(rig.Find<GroupBox>("groupBoxParameters").Visible);
            Assert.Contains("Serial number: TS-10001", RunProcedure(rig));

            // 512 MB hold eight blocks of 64 MB: the ninth fails.
            procedures.SelectedIndex = procedures.FindStringExact("Memory test");
            PanelRig.Pump(20);
            var blocks = (NumericUpDown)ParameterEditor(rig);
            Edit(blocks, () => blocks.Value = 9);
            var text = RunProcedure(rig);
            // Blocks 0 to 7 pass. Block 8, the ninth, makes the procedure throw, so the output
            // ends with the exception line and has no success line.
            Assert.Contains("Block 7 ok", text);
            Assert.Contains("| Procedure throw an exception: Brimeto.Ssi.SsiException: Block 8 is beyond", text);
            Assert.DoesNotContain("completed successful", text);
        }

        [Fact]
        public void ServiceInfoShowsValuesAndUpdateRefreshesThem()
        {
            using var rig = PanelRig.TotalStation();
            var station = (SimTotalStation)rig.Instrument;
            // Runtime is set before the panel opens, because opening the panel reads the service
            // information; the status assertion below confirms that read.
            station.Runtime = TimeSpan.FromHours(1500);
            rig.Open<UCServiceInfo>(InterfaceConfiguration.SsiServiceInfo);
            var list = rig.Find<ListView>("listViewServiceInfo");
            Assert.Equal("1500 h", Row(list, "Runtime"));
            // Both pairs of values fit a 3000 h interval: 3000 h - 1500 h = 1500 h now, and 3000 h
            // - 3100 h = -100 h after the update.
            Assert.Equal("1500 h", Row(list, "Runtime Left"));
            Assert.Equal("No", Row(list, "Is Service Required"));
            Assert.Equal(station.NextServiceDate.ToShortDateString(), Row(list, "Next Service Date"));
            // 42 h is the simulated station's starting laser runtime; raising it to 600 h later
            // makes laser service due.
            Assert.Equal("42 h", Row(list, "Laser High Power Runtime"));
            Assert.Equal("No", Row(list, "Is Laser Service Required"));
            Assert.Equal("Getting service information ok", rig.Status.Last);

            // Past the service interval: no runtime left, service due.
            station.Runtime = TimeSpan.FromHours(3100);
            station.LaserHighPowerRuntime = TimeSpan.FromHours(600);
            // Update reads the service information again, so the changed simulated values appear
            // only after this click.
            rig.Click("btnUpdate");
            Assert.Equal("3100 h", Row(list, "Runtime"));
            Assert.Equal("-100 h", Row(list, "Runtime Left"));
            Assert.Equal("Yes", Row(list, "Is Service Required"));
            Assert.Equal("Yes", Row(list, "Is Laser Service Required"));
        }

        [Fact]
        public void ServiceInfoOfReceiverHasNoLaserRows()
        {
            using var rig = PanelRig.Gnss();
            rig.Instrument.LastServiceDate = DateTime.Today.AddYears(-1);
            rig.Open<UCServiceInfo>(InterfaceConfiguration.SsiServiceInfo);
            var list = rig.Find<ListView>("listViewServiceInfo");
            // The receiver shows four rows; the laser rows the total station has are left out.
            Assert.Equal(4, list.Items.Count);
            Assert.Null(Row(list, "Laser Low Power Runtime"));
            // The service date has come, whatever the runtime left.
            Assert.Equal("Yes", Row(list, "Is Service Required"));
        }

        [Fact]
        public void FirmwareUpdateInstallsTheFileVersion()
        {
            // GetTempFileName creates an empty file. The finally block deletes it even when an
            // assertion fails, and it runs after the rig has been disposed at the end of the try
            // block.
            var file = Path.GetTempFileName();
            try
            {
                // The version is taken from the file's first line, which is why the sensor
                // properties later report 2.4.1.
                File.WriteAllText(file, "2.4.1\nimage");
                using var rig = PanelRig.Gnss();
                rig.Open<UCFirmwareUpdate>(InterfaceConfiguration.SsiFirmwareUpdateBeta);
                rig.Find<TextBox>("tb_filename").Text = file;
                rig.Click("btn_InitializeFw");
                rig.WaitForStatus("Initialize ok");
                rig.Click("btn_Update");
                rig.WaitForStatus("Firmware update ok");

                // Opening the sensor properties panel reads the firmware version that the
                // simulated receiver now reports.
                rig.Open<UCSensorProperties>(InterfaceConfiguration.SsiSensorProperties);
                Assert.Equal("2.4.1", Row(rig.Find<ListView>("listViewSensorProperties"), "Firmware"));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void FirmwareUpdateRefusesMissingAndInvalidFiles()
        {
            var file = Path.GetTempFileName();
            try
            {
                File.WriteAllText(file, "not a version");
                using var rig = PanelRig.TotalStation();
                rig.Open<UCFirmwareUpdate>(InterfaceConfiguration.SsiFirmwareUpdateBeta);
                // A path that does not exist makes Initialize fail, and Update then has no
                // initialized file to send.
                rig.Find<TextBox>("tb_filename").Text = file + ".missing";
                rig.Click("btn_InitializeFw");
                rig.WaitForStatus("Initialize failed");
                rig.Click("btn_Update");
                rig.WaitForStatus("Firmware update failed: No firmware file is initialized.");

                // The real file initializes, but its content carries no version. Update therefore
                // fails and the instrument keeps firmware 1.0.0.
                rig.Find<TextBox>("tb_filename").Text = file;
                rig.Click("btn_InitializeFw");
                rig.WaitForStatus("Initialize ok");
                rig.Click("btn_Update");
                rig.WaitForStatus("holds no firmware version");
                Assert.Equal("1.0.0", rig.Instrument.FirmwareVersion);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void WifiSetSendsTheShownModeAndGetShowsIt()
        {
            using var rig = PanelRig.TotalStation();
            rig.Open<UCWifiConfiguration>(InterfaceConfiguration.SsiWifiConfiguration);
            rig.Click("buttonGet");
            rig.WaitForStatus("Get WiFi configuration ok");
            // Get fills the Get side: a fresh station runs as an access point whose SSID is its
            // serial number.
            Assert.Equal("AccessPoint", rig.Find<ComboBox>("comboBoxModeGet").Text);
            Assert.Equal("TS-10001", In<TextBox>(rig, "panelGetConfig", "SSID").Text);

            // Without picking a mode, the Set side edits the access point the box shows.
            var ssid = In<TextBox>(rig, "panelSetConfig", "SSID");
            Edit(ssid, () => ssid.Text = "Site-1");
            var channel = In<NumericUpDown>(rig, "panelSetConfig", "Channel");
            // Each edit is written back through its binding, so Set sends both the SSID and the
            // channel to the station.
            Edit(channel, () => channel.Value = 11);
            rig.Click("buttonSet");
            rig.WaitForStatus("Set WiFi configuration ok");
            rig.Click("buttonGet");
            rig.WaitForStatus("Get WiFi configuration ok");
            Assert.Equal("Site-1", In<TextBox>(rig, "panelGetConfig", "SSID").Text);
            Assert.Equal(11, In<NumericUpDown>(rig, "panelGetConfig", "Channel").Value);

            // Another mode brings its own parameters.
            rig.Find<ComboBox>("comboBoxModeSet").SelectedItem = Brimeto.Ssi.Interfaces.WifiConfiguration.WifiMode.Client;
            PanelRig.Pump(20);
            Assert.Empty(rig.Find<Panel>("panelSetConfig").Controls.Find("Channel", true));
            ssid = In<TextBox>(rig, "panelSetConfig", "SSID");
            Edit(ssid, () => ssid.Text = "Office");
            rig.Click("buttonSet");
            rig.WaitForStatus("Set WiFi configuration ok");
            rig.Click("buttonGet");
            rig.WaitForStatus("Get WiFi configuration ok");
            Assert.Equal("Client", rig.Find<ComboBox>("comboBoxModeGet").Text);
            Assert.Equal("Office", In<TextBox>(rig, "panelGetConfig", "SSID").Text);
        }

        [Fact]
        public void WifiRefusesInvalidParameters()
        {
            using var rig = PanelRig.Gnss();
            rig.Open<UCWifiConfiguration>(InterfaceConfiguration.SsiWifiConfiguration);
            // A fresh access point has no SSID.
            rig.Click("buttonSet");
            rig.WaitForStatus("Set WiFi configuration failed: The SSID must have 1 to 32 characters.");

            var ssid = In<TextBox>(rig, "panelSetConfig", "SSID");
            Edit(ssid, () => ssid.Text = "Base");
            var password = In<TextBox>(rig, "panelSetConfig", "Password");
            // Five characters are below the password minimum of 8.
            Edit(password, () => password.Text = "short");
            rig.Click("buttonSet");
            rig.WaitForStatus("Set WiFi configuration failed: The password must be empty or have 8 to 63 characters.");

            // 'long enough' has 11 characters, so the password passes and the channel, 14, is
            // checked against its range of 1 to 13.
            Edit(password, () => password.Text = "long enough");
            var channel = In<NumericUpDown>(rig, "panelSetConfig", "Channel");
            Edit(channel, () => channel.Value = 14);
            rig.Click("buttonSet");
            rig.WaitForStatus("Set WiFi configuration failed: The channel must be 1 to 13.");
        }

        [Fact]
        public void RadioConfigurationSetAndGet()
        {
            using var rig = PanelRig.Gnss();
            rig.Open<UCRadioConfigurationBeta>(InterfaceConfiguration.SsiRadioConfigurationBeta);
            // Opening the radio panel performs a Get, so its status line appears without a click.
            rig.WaitForStatus("Get Radio configuration ok");
            var protocol = rig.Find<ComboBox>("cbProtocol");
            Assert.Equal(new[] { "Brimeto", "PacificCrest" }, protocol.Items.Cast<object>().Select(o => o.ToString()));
            Assert.Equal("Brimeto", protocol.Text);
            Assert.Equal("Brimeto", rig.Find<TextBox>("tbProtocol").Text);

            protocol.SelectedIndex = 1;
            PanelRig.Pump(50);
            // The Set controls are fetched after switching to PacificCrest, so the values go into
            // the controls shown for that protocol.
            In<ComboBox>(rig, "panelSetConfig", "cbSensitivity").SelectedItem = Brimeto.Ssi.Interfaces.RadioConfigurationBeta.RadioSensitivityMode.High;
            In<ComboBox>(rig, "panelSetConfig", "cbAirLinkSpeed").SelectedItem = 19200;
            In<CheckBox>(rig, "panelSetConfig", "rbScrambler").Checked = true;
            rig.Click("buttonSet");
            rig.WaitForStatus("Set Radio configuration ok");
            rig.Click("buttonGet");
            rig.WaitForStatus("Get Radio configuration ok");
            PanelRig.Pump(50);

            Assert.Equal("PacificCrest", rig.Find<TextBox>("tbProtocol").Text);
            Assert.Equal("High", In<ComboBox>(rig, "panelGetConfig", "cbSensitivity").Text);
            Assert.Equal("19200", In<ComboBox>(rig, "panelGetConfig", "cbAirLinkSpeed").Text);
            Assert.True(In<CheckBox>(rig, "panelGetConfig", "rbScrambler").Checked);
            // The Get side's sensitivity box is disabled: it displays the value read but cannot be
            // edited.
            Assert.False(In<ComboBox>(rig, "panelGetConfig", "cbSensitivity").Enabled);
        }

        [Fact]
        public void AuthenticationSetsPinAndReportsRefusal()
        {
            using var rig = PanelRig.TotalStation();
            rig.Open<UCAuthentication>(InterfaceConfiguration.SsiAuthentication);
            var get = rig.Find<Control>("AuthenticationControlGet");
            var set = rig.Find<Control>("AuthenticationControlSet");
            // On opening, the Get side is filled with the instrument's current PUK and PIN.
            Assert.Equal(rig.Instrument.AuthenticationPuk, get.Controls["textBoxPuk"].Text);
            Assert.Equal(rig.Instrument.AuthenticationPin, get.Controls["textBoxPin"].Text);
            Assert.Equal(8, get.Controls["textBoxPuk"].Text.Length);

            set.Controls["textBoxPin"].Text = "482913";
            rig.Click("buttonSet");
            rig.WaitForStatus("Setting Authentication Pin ok");
            rig.Click("buttonGet");
            rig.WaitForStatus("Getting Authentication Pin ok");
            Assert.Equal("482913", get.Controls["textBoxPin"].Text);

            // '12a4' contains a letter, so the instrument refuses it and Get still shows the PIN
            // set before.
            set.Controls["textBoxPin"].Text = "12a4";
            rig.Click("buttonSet");
            rig.WaitForStatus("Setting Authentication Pin failed: The PIN must have 4 to 8 digits.");
            rig.Click("buttonGet");
            rig.WaitForStatus("Getting Authentication Pin ok");
            Assert.Equal("482913", get.Controls["textBoxPin"].Text);
        }

        [Fact]
        public void StartupModeSetAndGet()
        {
            using var rig = PanelRig.Gnss();
            rig.Open<UCStartUpConfiguration>(InterfaceConfiguration.SsiStartupConfiguration);
            var modes = rig.Find<ListBox>("_listBoxStartUpModes");
            // Three start-up modes are listed, and the receiver starts in Normal.
            Assert.Equal(3, modes.Items.Count);
            Assert.Equal("Normal", modes.Text);

            modes.SelectedIndex = 2;
            rig.Click("_buttonSetStartUpMode");
            rig.WaitForStatus("Set StartupMode ok");
            // Moving the selection away before Get proves that Get sets the list from the
            // instrument rather than keeping the last choice. The check follows the click with no
            // status wait.
            modes.SelectedIndex = 0;
            rig.Click("_buttonGetStartUpMode");
            Assert.Equal("PowerOnWithExternalPower", modes.Text);
        }

        [Fact]
        public void DisplayDrawsClearsLightsAndReportsButtons()
        {
            using var rig = PanelRig.TotalStation();
            rig.Open<UCDisplay>(InterfaceConfiguration.SsiDisplay);
            var selector = rig.Find<ComboBox>("comboBoxElementSelector");
            Assert.Equal(new[] { "TPSDK", "Hello World", "FadeOut Bitmap", "ChessBoard Bitmap", "Brimeto Bitmap" },
                selector.Items.Cast<object>().Select(o => o.ToString()));

            // Without a selection change, the first element, the 'Brimeto Precision SDK' text, is
            // added. The fifth element, the bitmap, follows, so the drawn content holds the text
            // at index 0 and the 32-pixel-wide bitmap at index 1.
            rig.Click("buttonAdd");
            selector.SelectedIndex = 4;
            rig.Click("buttonAdd");
            rig.Click("buttonDraw");
            Assert.Equal("Updating display ok", rig.Status.Last);
            var shown = rig.Instrument.DisplayContent;
            Assert.Equal("Brimeto Precision SDK", ((IDisplayElementText)shown[0]).Text);
            Assert.Equal(32, ((IDisplayElementBitmap)shown[1]).Bitmap.Width);

            rig.Click("ButtonClear");
            Assert.Equal("Clear display ok", rig.Status.Last);
            Assert.Empty(rig.Instrument.DisplayContent);

            // Ticking the box alone switches the light on the simulated instrument, with no button
            // click.
            rig.Find<CheckBox>("checkBoxIlluminated").Checked = true;
            Assert.True(rig.Instrument.DisplayIlluminated);

            var display = (SimDisplay)rig.Sensor.GetInterface<ISsiDisplayBeta>();
            // Passing true produces a long press, so the status ends with three lines: down, long
            // pressed, up.
            display.PressButton(ButtonType.Enter, true);
            Assert.Equal(new[] { "Button Enter down", "Button Enter long pressed", "Button Enter up" }, rig.Status.Lines.Skip(rig.Status.Lines.Count - 3));
        }

        [Fact]
        public void ReceiverDisplayShowsOnlyTextThatFits()
        {
            using var rig = PanelRig.Gnss();
            rig.Open<UCDisplay>(InterfaceConfiguration.SsiDisplay);
            var selector = rig.Find<ComboBox>("comboBoxElementSelector");
            // The receiver offers two elements: index 0 adds the 'Brimeto Precision SDK' text and
            // index 1 adds Hello World.
            Assert.Equal(2, selector.Items.Count);

            selector.SelectedIndex = 1;
            rig.Click("buttonAdd");
            rig.Click("buttonDraw");
            Assert.Equal("Updating display ok", rig.Status.Last);

            // 21 characters of 6 pixels do not fit on 96 pixels; the display keeps what it showed.
            selector.SelectedIndex = 0;
            rig.Click("buttonAdd");
            rig.Click("buttonDraw");
            Assert.StartsWith("Updating display failed: The text 'Brimeto Precision SDK' at (0, 4) does not fit", rig.Status.Last);
            // The failed draw leaves Hello World as the only element shown.
            Assert.Equal("Hello World", ((IDisplayElementText)rig.Instrument.DisplayContent.Single()).Text);
        }
    }
}
