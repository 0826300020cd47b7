/*
 * Drives the sample application's GNSS panels against a simulated receiver, clicking their buttons
 * and checking the status lines, text boxes, list views and files they produce. Each test builds a
 * PanelRig, opens one panel on it and disposes the rig at the end of a using block. The simulated
 * receiver is reached through rig.Instrument (or rig.Sensor for its interfaces) to read or change
 * its state. Modal dialogs that a click opens are answered by a Windows Forms timer, because the
 * click blocks until the dialog closes. Tests that touch the culture, the working directory, the
 * settings file or the loaded configuration restore them in a finally block.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Brimeto.Ssi.Interfaces.Gnss.NMEAOutput;
using Brimeto.Ssi.Interfaces.Gnss.Positioning;
using Brimeto.Ssi.Interfaces.Gnss.Rtk;
using Brimeto.Ssi.SampleApp;
using Brimeto.Ssi.SampleApp.Controls;
using Brimeto.Ssi.Simulation;
using Xunit;

namespace SampleApp.Tests
{
    /// <summary>
    /// The GNSS panels of issue 5 on the simulated receiver: RTK survey, RTX quick start,
    /// positioning (with its log), tilted measurement and NMEA output.
    /// </summary>
    public class GnssATests
    {
        private static string Cell(ListView list, string name)
        {
            // Looks up the row whose first column equals the name and returns its second column; a
            // missing row gives null, which tests use to assert that a value is not shown.
            var item = list.Items.Cast<ListViewItem>().FirstOrDefault(i => i.Text == name);
            return item == null ? null : item.SubItems[1].Text;
        }

        private static string[] Lines(TextBox box)
        {
            // Empty entries are dropped, so a trailing newline in the box adds no blank line to
            // the count.
            return box.Text.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
        }

        private static double Meters(string text)
        {
            // Strips the " m" unit and parses with the current culture, so "450.000 m" reads as
            // 450 only where the culture uses a point as its decimal separator.
            return double.Parse(text.Replace(" m", string.Empty), CultureInfo.CurrentCulture);
        }

        /// <summary>Handles the next modal dialog that opens while a click runs.</summary>
        private static Timer OnDialog(Action<Form> handle)
        {
            // A Windows Forms timer ticks on the UI thread, and keeps ticking inside the message
            // loop that a modal dialog runs, so it can reach a dialog that blocks the test's
            // click.
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                // The open forms are copied before searching, and only the first modal form found
                // is handled.
                var dialog = Application.OpenForms.Cast<Form>().ToList().FirstOrDefault(f => f.Modal);
                if (dialog != null)
                {
                    // Stopping first means one timer handles one dialog; the caller disposes the
                    // returned timer after its click returns.
                    timer.Stop();
                    handle(dialog);
                }
            };
            timer.Start();
            return timer;
        }

        private static T In<T>(Control root, string name) where T : Control
        {
            // Searches the whole control tree; Single throws when no control or more than one has
            // the name.
            return (T)root.Controls.Find(name, true).Single();
        }

        /// <summary>Types into the editor box of a link or source property.</summary>
        private static void Type(PanelRig rig, string property, string text)
        {
            // The link and source editors name each text box after its property, so the property
            // name finds the box directly.
            rig.Find<TextBox>(property).Text = text;
        }

        /// <summary>The lines of the one position log in the folder; none while it cannot be read.</summary>
        private static string[] Rows(string folder)
        {
            try
            {
                // SingleOrDefault expects at most one matching log in the folder; a second one
                // makes it throw, and that exception is not caught.
                var file = Directory.GetFiles(folder, "positions_*.csv").SingleOrDefault();
                return file == null ? new string[0] : File.ReadAllLines(file);
            }
            catch (IOException)
            {
                // While the logger holds the file open for writing, the read may fail with an
                // IOException; returning no lines lets a WaitFor loop simply try again.
                return new string[0];
            }
        }

        /// <summary>
        /// Sets the application setting in the configuration the runtime has loaded, as if the
        /// config file held it (null removes it).
        /// </summary>
        private static void SetLogPositioning(string value)
        {
            // Reaches the configuration system through the non-public static property of
            // ConfigurationManager, then the single private instance field of type Configuration
            // inside it, which holds the settings already loaded from the config file.
            var system = typeof(ConfigurationManager).GetProperty("ConfigurationSystem", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null, null);
            var loaded = system.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Single(f => f.FieldType == typeof(Configuration));
            var settings = ((Configuration)loaded.GetValue(system)).AppSettings.Settings;
            // Removing first avoids a second entry under the same key; with a null value the key
            // is left absent.
            settings.Remove("LogPositioning");
            if (value != null)
            {
                settings.Add("LogPositioning", value);
            }
        }

        private static PanelRig OpenSurvey(out UCRTKSurvey panel)
        {
            var rig = PanelRig.Gnss();
            // Opens the RTK survey panel in a fresh GNSS rig and hands the panel back so tests can
            // remove or dispose it.
            panel = rig.Open<UCRTKSurvey>(InterfaceConfiguration.SsiRtkSurvey);
            return rig;
        }

        [Fact]
        public void RtkSurveyStartsOverNtripWithTheChosenMountPointFillsTheTabsThenDisconnectsAndEnds()
        {
            UCRTKSurvey panel;
            using (var rig = OpenSurvey(out panel))
            {
                // Defaults on a new panel: controller internet link with an NTRIP source, and no
                // survey started.
                Assert.Equal(LinkParameterType.ControllerInternet, rig.Find<ComboBox>("comboBoxLinkParameterTypes").SelectedItem);
                Assert.Equal(CorrectionDataSourceType.NTRIP, rig.Find<ComboBox>("comboBoxCorrectionDataSourceType").SelectedItem);
                Assert.Equal("Uninitialized", rig.Find<TextBox>("textBoxSurveyState").Text);
                Type(rig, "Host", "localhost");
                Type(rig, "User", "surveyor");
                Type(rig, "Password", "secret");
                In<CheckBox>(rig.Find<GroupBox>("groupBoxRtkFeatures"), "checkBoxXFill").Checked = true;

                // No mount point: the source-table dialog lists the caster's mount points.
                string[] offered = null;
                // With no mount point typed, starting opens the source-table dialog; the handler
                // records the offered list, picks RTCM3_VRS and confirms, so the start then
                // continues with that mount point.
                using (OnDialog(dialog =>
                {
                    var list = In<ListBox>(dialog, "listBoxMountPoints");
                    offered = list.Items.Cast<string>().ToArray();
                    list.SelectedItem = "RTCM3_VRS";
                    In<Button>(dialog, "buttonOk").PerformClick();
                }))
                {
                    rig.Click("buttonStartSurvey");
                    rig.WaitForStatus("RTK Survey start ok");
                }

                Assert.Equal(new[] { "RTCM3_NEAR", "RTCM3_VRS", "CMRX_VRS" }, offered);
                Assert.Equal("Surveying", rig.Find<TextBox>("textBoxSurveyState").Text);
                Assert.Equal("Ready", rig.Find<TextBox>("textBoxXFillState").Text);
                var station = rig.Find<ListView>("listViewReferenceStation");
                // The tabs fill after the start completes, so the test waits up to 3000 ms for the
                // residuals before counting rows on all three lists.
                PanelRig.WaitFor(() => rig.Find<ListView>("listViewResiduals").Items.Count > 0, 3000);
                Assert.Equal(6, station.Items.Count);
                Assert.Equal("RTCM3_VRS", Cell(station, "Name"));
                Assert.Equal(32, rig.Find<ListView>("listViewDatumParameters").Items.Count);
                Assert.Equal(19, rig.Find<ListView>("listViewResiduals").Items.Count);
                Assert.Equal("ETRS89", Cell(rig.Find<ListView>("listViewDatumParameters"), "TargetName"));

                rig.Click("buttonDisconnectCorrectionSource");
                rig.WaitForStatus("Disconnect correction source ok");
                // Once the correction link is dropped, the X-fill state moves from Ready to
                // Active.
                PanelRig.WaitFor(() => rig.Find<TextBox>("textBoxXFillState").Text == "Active");

                rig.Click("buttonEndSurvey");
                rig.WaitForStatus("RTK Survey end ok");
                PanelRig.WaitFor(() => rig.Find<TextBox>("textBoxSurveyState").Text == "Uninitialized");

                // A second disconnect has no link to drop.
                rig.Click("buttonDisconnectCorrectionSource");
                // After the survey ends there is no correction link left, so a further disconnect
                // reports failure.
                rig.WaitForStatus("Disconnect correction source failed");
            }
        }

        [Theory]
        [InlineData("ControllerInternet", "NTRIP", "MountPoint=NOWHERE", "NTRIP connection failed: mount point wrong?")]
        [InlineData("ControllerInternet", "NTRIP", "MountPoint=RTCM3_VRS;Password=", "NTRIP connection failed: authorization parameter faulty?")]
        [InlineData("ReceiverModem", "DirectIP", "Pin=12;Host=localhost;Port=5018", "Sim card locked")]
        [InlineData("ReceiverModem", "DirectIP", "Pin=1234;Host=localhost;Port=5018", "Modem link down")]
        [InlineData("Radio", "RadioBroadcast", "Frequency=900", "RTK Survey start failed: The radio channel")]
        public void RtkSurveyStartFailureIsReportedAndTheStateReturns(string link, string source, string settings, string expected)
        {
            UCRTKSurvey panel;
            using (var rig = OpenSurvey(out panel))
            {
                rig.Find<ComboBox>("comboBoxLinkParameterTypes").SelectedItem = Enum.Parse(typeof(LinkParameterType), link);
                rig.Find<ComboBox>("comboBoxCorrectionDataSourceType").SelectedItem = Enum.Parse(typeof(CorrectionDataSourceType), source);
                if (source == "NTRIP")
                {
                    // NTRIP rows get host, user and password typed first; a later pair with the
                    // same name types over it, so "Password=" at the end leaves the password box
                    // empty.
                    settings = "Host=localhost;User=surveyor;Password=secret;" + settings;
                }

                // Each pair is split on '=', so "Pin=12" types "12" into the Pin box; every pair
                // must hold an '=' or pair[1] is out of range.
                foreach (var pair in settings.Split(';').Select(p => p.Split('=')))
                {
                    Type(rig, pair[0], pair[1]);
                }

                rig.Click("buttonStartSurvey");
                rig.WaitForStatus(expected);
                // Whatever the failure, the survey state must return to Uninitialized.
                PanelRig.WaitFor(() => rig.Find<TextBox>("textBoxSurveyState").Text == "Uninitialized");
            }
        }

        [Fact]
        public void RtkSurveyStartCanBeCancelledWhileConnecting()
        {
            UCRTKSurvey panel;
            using (var rig = OpenSurvey(out panel))
            {
                rig.Find<ComboBox>("comboBoxLinkParameterTypes").SelectedItem = LinkParameterType.Radio;
                rig.Click("buttonCancel");
                // Cancelling before any start is rejected with its own message.
                Assert.Contains("Canceling start failed: No survey start is pending.", rig.Status.Lines);

                // The start is triggered directly on the button so the test can watch the state
                // reach Connecting before cancelling.
                rig.Find<Button>("buttonStartSurvey").PerformClick();
                PanelRig.WaitFor(() => rig.Find<TextBox>("textBoxSurveyState").Text == "Connecting");
                rig.Click("buttonCancel");
                rig.WaitForStatus("RTK Survey start failed: The survey start was cancelled.");
                // A cancel during Connecting both succeeds and makes the pending start fail with
                // the cancellation message, leaving the state Uninitialized.
                Assert.Contains("Canceling start ok", rig.Status.Lines);
                Assert.Equal("Uninitialized", rig.Find<TextBox>("textBoxSurveyState").Text);
            }
        }

        [Fact]
        public void RtkSurveyPanelOpensAfterARadioSurveyAndOffersTheOtherLinksSources()
        {
            UCRTKSurvey panel;
            using (var rig = OpenSurvey(out panel))
            {
                rig.Find<ComboBox>("comboBoxLinkParameterTypes").SelectedItem = LinkParameterType.Radio;
                rig.Click("buttonStartSurvey");
                rig.WaitForStatus("RTK Survey start ok");

                // The panel as the main window opens it again: the last link and source come back.
                rig.Open<UCRTKSurvey>(InterfaceConfiguration.SsiRtkSurvey);
                Assert.Equal(LinkParameterType.Radio, rig.Find<ComboBox>("comboBoxLinkParameterTypes").SelectedItem);
                Assert.Equal(CorrectionDataSourceType.RadioBroadcast, rig.Find<ComboBox>("comboBoxCorrectionDataSourceType").SelectedItem);
                rig.Find<ComboBox>("comboBoxLinkParameterTypes").SelectedItem = LinkParameterType.ReceiverModem;
                // Changing the link to the receiver modem moves the source choice to NTRIP, so the
                // source list follows the link.
                Assert.Equal(CorrectionDataSourceType.NTRIP, rig.Find<ComboBox>("comboBoxCorrectionDataSourceType").SelectedItem);
            }
        }

        [Fact]
        public void RtkSurveyStartsAndEndsAfterAnEarlierPanelWasClosed()
        {
            UCRTKSurvey panel;
            using (var rig = OpenSurvey(out panel))
            {
                // The main window disposes a panel when another node is chosen.
                rig.Host.Controls.Remove(panel);
                panel.Dispose();

                rig.Open<UCRTKSurvey>(InterfaceConfiguration.SsiRtkSurvey);
                rig.Find<ComboBox>("comboBoxLinkParameterTypes").SelectedItem = LinkParameterType.Radio;
                rig.Click("buttonStartSurvey");
                rig.WaitForStatus("RTK Survey start ok");
                rig.Click("buttonEndSurvey");
                rig.WaitForStatus("RTK Survey end ok");
            }
        }

        [Fact]
        public void RtkSurveyAsksForTheMountPointOncePerStart()
        {
            UCRTKSurvey panel;
            using (var rig = OpenSurvey(out panel))
            {
                Type(rig, "Host", "localhost");
                Type(rig, "User", "surveyor");
                Type(rig, "Password", "secret");
                // Collects every distinct dialog seen; HashSet.Add returns false for a dialog
                // already handled, so each dialog is cancelled once even though the timer keeps
                // ticking.
                var dialogs = new System.Collections.Generic.HashSet<Form>();
                using (var timer = new Timer { Interval = 100 })
                {
                    timer.Tick += (s, e) =>
                    {
                        var dialog = Application.OpenForms.Cast<Form>().ToList().FirstOrDefault(f => f.Modal);
                        if (dialog != null && dialogs.Add(dialog))
                        {
                            // Cancelling the source-table dialog leaves the mount point empty,
                            // which makes the start fail with the mount-point message.
                            In<Button>(dialog, "buttonCancel").PerformClick();
                        }
                    };
                    timer.Start();
                    for (int start = 1; start <= 3; start++)
                    {
                        rig.Click("buttonStartSurvey");
                        rig.WaitForStatus("NTRIP connection failed: mount point wrong?");
                        // After the nth start exactly n dialogs have been seen, so each start asks
                        // once and no start asks twice.
                        Assert.Equal(start, dialogs.Count);
                    }
                }
            }
        }

        /// <summary>Saves the panel's link and source under the name (Alt+S); returns the proposed name.</summary>
        private static string SaveConfiguration(PanelRig rig, string name)
        {
            string proposed = null;
            using (OnDialog(dialog =>
            {
                // The save dialog is expected to hold exactly one text box; its first text is the
                // name the panel proposed, which is recorded before the given name replaces it.
                var box = dialog.Controls.OfType<TextBox>().Single();
                proposed = box.Text;
                box.Text = name;
                dialog.Controls.OfType<Button>().Single(b => b.Text.Contains("OK")).PerformClick();
            }))
            {
                // Alt+S, as the control receives it.
                var settings = rig.Find<RtkConnectionSettingsControl>("connectionSettingsControl");
                // ProcessCmdKey is protected, so it is invoked through reflection with an empty
                // message and Alt+S, which opens the save dialog; the invocation returns only
                // after the timer's handler has closed that dialog.
                var message = new Message();
                typeof(RtkConnectionSettingsControl).GetMethod("ProcessCmdKey", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(settings, new object[] { message, Keys.Alt | Keys.S });
            }

            return proposed;
        }

        [Fact]
        public void RtkSurveySavedConfigurationIsListedAndRestoresLinkAndSourceUnderACommaDecimalCulture()
        {
            // The saved configurations live in a per-user file; its bytes are kept and the file is
            // deleted, so the test starts without saved entries and restores the user's file
            // afterwards.
            var file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Brimeto", "SSI Sample Application", "rtkconfiguration.xml");
            var kept = File.Exists(file) ? File.ReadAllBytes(file) : null;
            File.Delete(file);
            var culture = CultureInfo.CurrentCulture;
            // A German culture writes decimals with a comma, so the frequency "433,125" must
            // survive the save and load as typed.
            System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                UCRTKSurvey panel;
                using (var rig = OpenSurvey(out panel))
                {
                    // Without saved configurations the selection box stays hidden.
                    Assert.False(rig.Find<ComboBox>("comboBoxConfigs").Visible);
                    rig.Find<ComboBox>("comboBoxLinkParameterTypes").SelectedItem = LinkParameterType.ReceiverModem;
                    rig.Find<ComboBox>("comboBoxCorrectionDataSourceType").SelectedItem = CorrectionDataSourceType.DirectIP;
                    Type(rig, "AccessPointName", "internet");
                    Type(rig, "Pin", "4321");
                    Type(rig, "Host", "localhost");
                    Type(rig, "Port", "5018");

                    // The proposed name is the link and source joined with underscores and
                    // followed by an index, here ReceiverModem_DirectIP_0; the file then holds the
                    // chosen name.
                    Assert.Equal("ReceiverModem_DirectIP_0", SaveConfiguration(rig, "modem"));
                    Assert.Contains("Name=\"modem\"", File.ReadAllText(file));

                    rig.Find<ComboBox>("comboBoxLinkParameterTypes").SelectedItem = LinkParameterType.Radio;
                    Type(rig, "Frequency", "433,125");
                    SaveConfiguration(rig, "radio");
                }

                // A new panel reads the file: choosing the entry restores link and source.
                using (var rig = OpenSurvey(out panel))
                {
                    var configs = rig.Find<ComboBox>("comboBoxConfigs");
                    Assert.True(configs.Visible);
                    // A new panel reads the file: the box shows both entries in saving order,
                    // while the link remains the default until an entry is chosen.
                    Assert.Equal(new[] { "modem", "radio" }, configs.Items.Cast<object>().Select(o => o.ToString()).ToArray());
                    Assert.Equal(LinkParameterType.ControllerInternet, rig.Find<ComboBox>("comboBoxLinkParameterTypes").SelectedItem);

                    configs.SelectedIndex = 1;
                    // Pumping messages lets the selection handler run and rebuild the link and
                    // source editors before they are read.
                    PanelRig.Pump();
                    Assert.Equal(LinkParameterType.Radio, rig.Find<ComboBox>("comboBoxLinkParameterTypes").SelectedItem);
                    Assert.Equal("433,125", rig.Find<TextBox>("Frequency").Text);

                    configs.SelectedIndex = 0;
                    PanelRig.Pump();
                    Assert.Equal(LinkParameterType.ReceiverModem, rig.Find<ComboBox>("comboBoxLinkParameterTypes").SelectedItem);
                    Assert.Equal(CorrectionDataSourceType.DirectIP, rig.Find<ComboBox>("comboBoxCorrectionDataSourceType").SelectedItem);
                    Assert.Equal("internet", rig.Find<TextBox>("AccessPointName").Text);
                    Assert.Equal("4321", rig.Find<TextBox>("Pin").Text);
                    Assert.Equal("5018", rig.Find<TextBox>("Port").Text);

                    rig.Click("buttonStartSurvey");
                    rig.WaitForStatus("RTK Survey start ok");
                    var station = rig.Find<ListView>("listViewReferenceStation");
                    PanelRig.WaitFor(() => station.Items.Count > 0, 3000);
                    // The reference station is named after the source of the restored entry, so
                    // the restored settings are the ones actually used to start.
                    Assert.Equal("DirectIP", Cell(station, "Name"));
                }
            }
            finally
            {
                // Culture and file are restored even when an assertion fails; kept is null when
                // the user had no file, and then none is written back.
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
                File.Delete(file);
                if (kept != null)
                {
                    File.WriteAllBytes(file, kept);
                }
            }
        }

        [Fact]
        public void RtxQuickStartInitializesWithTypedCoordinatesAndCompletes()
        {
            using (var rig = PanelRig.Gnss())
            {
                rig.Open<UCRtxQuickStart>(InterfaceConfiguration.SsiRtxQuickStart);
                var receiver = (SimGnssReceiver)rig.Instrument;
                // The text box name is used as the panel defines it.
                var state = rig.Find<TextBox>("textBoxRtxInitialzationState");
                Assert.Equal("NotInitialized", state.Text);
                // Angles are typed in degrees, minutes and seconds: 46°30'00" is 46 + 30/60 = 46.5
                // degrees and 7°15'00" is 7.25 degrees.
                rig.Find<TextBox>("textBoxLatitude").Text = "46°30'00\"";
                rig.Find<TextBox>("textBoxLongitude").Text = "7°15'00\"";
                rig.Find<TextBox>("textBoxHeight").Text = "1200.5 m";

                rig.Click("buttonInit");
                rig.WaitForStatus("Initialize RTX position ok");
                // Initialization is two steps: Init moves the state to Initializing, and only
                // Complete moves it to Initialized.
                PanelRig.WaitFor(() => state.Text == "Initializing");

                rig.Click("buttonComplete");
                rig.WaitForStatus("Complete RTX initialization ok");
                PanelRig.WaitFor(() => state.Text == "Initialized");
                // The receiver holds angles in radians, so they are converted to degrees before
                // the nine-digit comparison; the height is in metres as typed.
                Assert.Equal(46.5, receiver.Latitude * 180 / Math.PI, 9);
                Assert.Equal(7.25, receiver.Longitude * 180 / Math.PI, 9);
                Assert.Equal(1200.5, receiver.Height, 9);
            }
        }

        [Fact]
        public void RtxQuickStartTakesTheCurrentPositionOnlyFromARunningStreamAndCancelsAnInitialization()
        {
            using (var rig = PanelRig.Gnss())
            {
                rig.Open<UCRtxQuickStart>(InterfaceConfiguration.SsiRtxQuickStart);
                rig.Click("buttonCurrent");
                // Without a running position stream there are no current coordinates, and the
                // message is written at once rather than after an asynchronous call.
                Assert.Equal("Missing current coordinates from position stream.", rig.Status.Last);

                rig.Click("buttonCancelInit");
                rig.WaitForStatus("Cancel Initialize RTX position failed: No RTX initialization is in progress.");

                rig.Find<TextBox>("textBoxLatitude").Text = "abc";
                rig.Click("buttonInit");
                rig.WaitForStatus("Initialize RTX position failed");
                // An angle that cannot be parsed fails the initialization, and a second status
                // line names the text that was rejected.
                Assert.Contains("'abc' is not a valid angle.", rig.Status.Lines);

                // The positioning panel's stream supplies the current position.
                var positioning = rig.Sensor.GetInterface<ISsiPositioning>();
                // Starts positioning directly through the sensor interface with an empty parameter
                // list; EndStartPositioning waits for the start to finish, and the pump lets
                // positions arrive before the current one is read.
                positioning.EndStartPositioning(positioning.BeginStartPositioning(new PositioningSettings(new System.Collections.Generic.List<IPositioningParameter>()), null));
                PanelRig.Pump(1500);
                rig.Click("buttonCurrent");
                // The streamed latitude of 47.4 degrees appears as 47°24'00, since 0.4 × 60 = 24
                // minutes.
                Assert.StartsWith("47°24'00", rig.Find<TextBox>("textBoxLatitude").Text);
                Assert.StartsWith("8°30'00", rig.Find<TextBox>("textBoxLongitude").Text);

                rig.Click("buttonInit");
                rig.WaitForStatus("Initialize RTX position ok");
                // Cancelling while initialization is in progress succeeds and returns the state to
                // NotInitialized.
                rig.Click("buttonCancelInit");
                rig.WaitForStatus("Cancel Initialize RTX position ok");
                PanelRig.WaitFor(() => rig.Find<TextBox>("textBoxRtxInitialzationState").Text == "NotInitialized");
            }
        }

        [Fact]
        public void PositioningStreamsPositionsWithTheChosenMotionAndRateAndStopClearsTheGrid()
        {
            using (var rig = PanelRig.Gnss())
            {
                rig.Open<UCPositioning>(InterfaceConfiguration.SsiPositioning);
                var receiver = (SimGnssReceiver)rig.Instrument;
                var grid = rig.Find<ListView>("listView");
                Assert.Equal("Stopped", rig.Find<TextBox>("textBoxStreamingState").Text);
                // Motion state and rate reach the receiver only while their check boxes are
                // ticked.
                rig.Find<CheckBox>("checkBoxMotionStateActive").Checked = true;
                rig.Find<ComboBox>("comboBoxMotionState").SelectedItem = MotionState.Kinematic;
                rig.Find<CheckBox>("checkBoxRateActive").Checked = true;
                rig.Find<NumericUpDown>("numericUpDownRate").Value = 0.2m;
                double startLatitude = receiver.Latitude;

                rig.Click("buttonStartStreaming");
                rig.WaitForStatus("Start positioning ok");
                PanelRig.WaitFor(() => rig.Find<TextBox>("textBoxStreamingState").Text == "Started");
                // The grid shows the running epoch count; waiting for "5" gives the stream time to
                // fill every row before the values are checked.
                PanelRig.WaitFor(() => Cell(grid, "Epochs") == "5", 3000);
                Assert.Equal("Autonomous", Cell(grid, "Solution type"));
                Assert.Equal("1.00 m/s", Cell(grid, "Velocity Horizontal"));
                Assert.Equal(450.0, Meters(Cell(grid, "Height")), 3);
                // Under kinematic motion the simulated receiver moves, so its latitude is larger
                // than at the start.
                Assert.True(receiver.Latitude > startLatitude);

                rig.Click("buttonStopStreaming");
                rig.WaitForStatus("Stop positioning. ok");
                PanelRig.WaitFor(() => rig.Find<TextBox>("textBoxStreamingState").Text == "Stopped");
                // Pumping after the stopped state lets any updates still queued run; the grid must
                // be empty afterwards, so stopping clears it.
                PanelRig.Pump(400);
                Assert.Empty(grid.Items);
            }
        }

        [Fact]
        public void PositioningWithInactiveParametersStreamsTheReceiversStaticDefault()
        {
            using (var rig = PanelRig.Gnss())
            {
                rig.Open<UCPositioning>(InterfaceConfiguration.SsiPositioning);
                var receiver = (SimGnssReceiver)rig.Instrument;
                var grid = rig.Find<ListView>("listView");
                rig.Find<ComboBox>("comboBoxMotionState").SelectedItem = MotionState.Kinematic;
                // Values are chosen but their check boxes stay unticked, so none of them should
                // take effect.
                rig.Find<NumericUpDown>("numericUpDownRate").Value = 0.1m;

                // Neither check box is ticked: no parameter goes to the receiver.
                rig.Click("buttonStartStreaming");
                PanelRig.WaitFor(() => Cell(grid, "Epochs") == "2", 3000);
                // The latitude remains at 47.4 degrees, showing the receiver stayed static, and no
                // horizontal velocity row is shown.
                Assert.Equal(47.4, receiver.Latitude * 180 / Math.PI, 12);
                Assert.Null(Cell(grid, "Velocity Horizontal"));
            }
        }

        [Fact]
        public void PositioningWithLogPositioningOnWritesOneRowPerPositionAndEndsItsWriterOnStop()
        {
            // A fresh folder named with a GUID keeps the log of each run apart from every other.
            var folder = Path.Combine(Path.GetTempPath(), "gnssa-log-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var workingDirectory = Environment.CurrentDirectory;
            // No position logger may exist before the setting is turned on, so the one found later
            // is created by this test's streaming.
            Assert.Null(PositionLogger.Instance);
            SetLogPositioning("true");
            try
            {
                // The log is written into the current directory, so the test points it at the
                // temporary folder.
                Environment.CurrentDirectory = folder;
                using (var rig = PanelRig.Gnss())
                {
                    rig.Open<UCPositioning>(InterfaceConfiguration.SsiPositioning);
                    // A stop before any start has no log to stop.
                    rig.Click("buttonStopStreaming");
                    // A stop before any start still reports "Stop positioning." but has no log to
                    // close.
                    rig.WaitForStatus("Stop positioning.");
                    rig.Find<CheckBox>("checkBoxRateActive").Checked = true;
                    rig.Find<NumericUpDown>("numericUpDownRate").Value = 0.1m;
                    rig.Click("buttonStartStreaming");
                    // Waits for more than ten lines, header included, before stopping.
                    PanelRig.WaitFor(() => Rows(folder).Length > 10, 5000);
                    rig.Click("buttonStopStreaming");
                    rig.WaitForStatus("Stop positioning. ok");
                }

                var lines = Rows(folder);
                Assert.StartsWith("Solution Type;UTC Time;GPSTime;", lines[0]);
                var columns = lines[0].Split(';').ToList();
                var rows = lines.Skip(1).Select(l => l.Split(';')).ToList();
                // The Epochs column must count 1, 2, 3 ... up to the number of rows, so no
                // position was dropped or written twice.
                Assert.Equal(Enumerable.Range(1, rows.Count).Select(i => i.ToString()), rows.Select(r => r[columns.IndexOf("Epochs")]));
                Assert.All(rows, r => Assert.Equal("450", r[columns.IndexOf("Height")]));

                // Each stop ends the log's writer thread, also one waiting for a row.
                using (var rig = PanelRig.Gnss())
                {
                    rig.Open<UCPositioning>(InterfaceConfiguration.SsiPositioning);
                    // Counts the process threads before five quick start and stop cycles.
                    var threads = Process.GetCurrentProcess().Threads.Count;
                    for (int run = 0; run < 5; run++)
                    {
                        rig.Click("buttonStartStreaming");
                        rig.WaitForStatus("Start positioning ok");
                        // A 300 ms pump leaves the writer thread running, and possibly waiting for
                        // a row, when the stop arrives.
                        PanelRig.Pump(300);
                        rig.Click("buttonStopStreaming");
                        rig.WaitForStatus("Stop positioning. ok");
                    }

                    // If each stop did not end its writer, five cycles would leave the count at
                    // least five higher; a margin of three allows for unrelated threads.
                    PanelRig.WaitFor(() => Process.GetCurrentProcess().Threads.Count < threads + 3);
                }
            }
            finally
            {
                // Restores the working directory before deleting the folder, then removes the
                // setting so later tests run without logging.
                Environment.CurrentDirectory = workingDirectory;
                SetLogPositioning(null);
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void TiltedMeasurementStreamsTheReducedHeightAndShowsTheCalibrationState()
        {
            using (var rig = PanelRig.Gnss())
            {
                rig.Open<UCTiltedMeasurementBeta>(InterfaceConfiguration.SsiTiltedMeasurement);
                var receiver = (SimGnssReceiver)rig.Instrument;
                var grid = rig.Find<ListView>("listView");
                // The reduced height is the amount subtracted from the antenna height before it is
                // shown.
                rig.Find<NumericUpDown>("numericUpDownReducedHeight").Value = 2.000m;

                rig.Click("buttonStartStreaming");
                rig.WaitForStatus("Start positioning ok");
                PanelRig.WaitFor(() => Cell(grid, "Height") != null, 3000);
                Assert.Equal("Started", rig.Find<TextBox>("textBoxStreamingState").Text);
                // Expects 448.0, which is the 450 m the positioning tests read, less the 2.000 m
                // reduced height.
                Assert.Equal(448.0, Meters(Cell(grid, "Height")), 2);
                // The pitch cell shows the simulated pole pitch formatted in the current culture.
                Assert.Equal(receiver.PolePitch.ToString(), Cell(grid, "Pitch"));

                rig.Click("buttonStopStreaming");
                rig.WaitForStatus("Stop positioning. ok");
                PanelRig.Pump(300);
                Assert.Empty(grid.Items);

                // The calibration state is read only on request: changing it on the receiver shows
                // after the next click, not on its own.
                rig.Click("buttonGetCalibrationState");
                Assert.Equal("Calibrated", rig.Find<TextBox>("textBoxCalibrationState").Text);
                receiver.TiltSensorCalibrationState = TiltSensorCalibrationState.NotCalibrated;
                rig.Click("buttonGetCalibrationState");
                Assert.Equal("NotCalibrated", rig.Find<TextBox>("textBoxCalibrationState").Text);
            }
        }

        [Fact]
        public void NmeaOutputSendsTheConfiguredSentencesIntoTheOutputBox()
        {
            using (var rig = PanelRig.Gnss())
            {
                rig.Open<UCNmeaOutputBeta>(InterfaceConfiguration.SsiNmeaOutputBeta);
                var port = rig.Find<ComboBox>("comboBoxNmeaDevicePort");
                // The NMEA port starts on the second serial port; the serial settings group is
                // shown only for serial ports and hidden for Bluetooth.
                Assert.Equal(NmeaDevicePort.SerialTwo, port.SelectedItem);
                Assert.True(rig.Find<GroupBox>("groupBoxSerialPortSettings").Visible);
                port.SelectedItem = NmeaDevicePort.BluetoothOne;
                Assert.False(rig.Find<GroupBox>("groupBoxSerialPortSettings").Visible);
                port.SelectedItem = NmeaDevicePort.SerialOne;
                Assert.True(rig.Find<GroupBox>("groupBoxSerialPortSettings").Visible);

                // Only GGA and ZDA are given output rates, GGA at ten and ZDA at five per second.
                rig.Find<ComboBox>("comboBoxGGA").SelectedItem = OutputRate.TenHz;
                rig.Find<ComboBox>("comboBoxZDA").SelectedItem = OutputRate.FiveHz;
                // The button name is used as the panel defines it.
                rig.Click("buttoConfigureNmeaOutput");
                rig.WaitForStatus("Configure Nmea Output ok");
                var output = rig.Find<TextBox>("textBoxNmeaOuput");
                // Waiting for two ZDA sentences means the output has run for more than one cycle
                // before it is checked.
                PanelRig.WaitFor(() => Lines(output).Count(l => l.StartsWith("$GPZDA,")) >= 2, 3000);
                var gga = Lines(output).First(l => l.StartsWith("$GPGGA,"));
                // GGA gives latitude as ddmm.mmmm and longitude as dddmm.mmmm, so 47°24' N reads
                // 4724.000000,N and 8°30' E reads 00830.000000,E; the next two fields are fix
                // quality 1 and 12 satellites.
                Assert.Contains(",4724.000000,N,00830.000000,E,1,12,", gga);
                // RMC had no output rate set, so no RMC sentence may appear.
                Assert.DoesNotContain(Lines(output), l => l.StartsWith("$GPRMC"));
            }
        }
    }
}
