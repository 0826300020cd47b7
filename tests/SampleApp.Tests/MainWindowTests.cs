/*
 * Drives the application's main form end to end against the simulated drivers, as a user would.
 * xUnit builds a new instance for each test, so each test gets its own MainForm, shown in the
 * constructor and disposed in Dispose. The tests reach the form's private controls by reflection
 * through Field, and they keep the message loop running with PanelRig's Pump and WaitFor so that
 * asynchronous work and status-line updates can land. Modal dialogs are answered by WhileDialogs,
 * whose timer ticks inside the dialog's own modal loop. NewSensor and Connect chain the driver
 * selection, the toolbar button, the tree selection and the panel's connect button, then wait on
 * the status label.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Brimeto.Ssi.Components.Controls.Connection;
using Brimeto.Ssi.DriverManagement;
using Brimeto.Ssi.SampleApp;
using Brimeto.Ssi.SampleApp.Controls;
using Xunit;

namespace SampleApp.Tests
{
    /// <summary>The main window's jobs, on the simulated instruments, as the program starts it.</summary>
    public class MainWindowTests : IDisposable
    {
        private readonly MainForm _form = new MainForm();
        /// <summary>
        /// Collects "caption: control texts" for every modal dialog that WhileDialogs sees during
        /// the test. It is never cleared, so counts cover every action in the test.
        /// </summary>
        private readonly List<string> _dialogs = new List<string>();

        public MainWindowTests()
        {
            // Showing the form raises Load, and the 200 ms pump lets queued startup messages run
            // before any test reads the driver list or toolbar state.
            _form.Show();
            PanelRig.Pump(200);
        }

        public void Dispose()
        {
            // TheApplication is reached through the type, so it is static state that outlives this
            // form; resetting it keeps a test that changes the ISV identity from affecting the
            // tests after it.
            Program.TheApplication.IsvDetails = IsvDetails.Developer;
            _form.Dispose();
        }

        private T Field<T>(string name)
        {
            // Looks the field up by its exact private name. If the name is wrong, GetField returns
            // null and GetValue throws; if the type is wrong, the cast throws.
            return (T)typeof(MainForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(_form);
        }

        private ToolStripComboBox Drivers { get { return Field<ToolStripComboBox>("_tsDrivers"); } }

        private TreeView Sensors { get { return Field<TreeView>("_Sensors"); } }

        private string StatusText { get { return Field<ToolStripStatusLabel>("_StatusLabel").Text; } }

        /// <summary>
        /// The right pane holds the panel for the selected tree node; Single throws unless exactly
        /// one control is there.
        /// </summary>
        private Control Shown { get { return Field<SplitContainer>("_SplitContainer").Panel2.Controls.Cast<Control>().Single(); } }

        /// <summary>Answers the modal dialogs that the next action opens, while the action runs.</summary>
        private void WhileDialogs(Func<Form, bool> answer, Action action)
        {
            // This is a Windows Forms timer, so Tick runs on the UI thread. A modal ShowDialog
            // keeps pumping that thread's messages, so the handler can reach a dialog while the
            // action is still blocked inside it.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // The list is a snapshot because answering a dialog can close forms while the loop
                // runs. Only modal forms other than the main window count as dialogs.
                foreach (var dialog in Application.OpenForms.Cast<Form>().Where(f => f != _form && f.Modal).ToList())
                {
                    // Only direct child controls are read, so nested texts are not recorded.
                    _dialogs.Add(dialog.Text + ": " + string.Join(" ", dialog.Controls.Cast<Control>().Select(c => c.Text)));
                    // The answer returns true when it has already closed the dialog itself, as
                    // Import does by clicking Open; on false, setting OK ends the modal loop. Each
                    // 50 ms tick scans again, so a dialog opened from another dialog is answered
                    // too.
                    if (!answer(dialog))
                    {
                        dialog.DialogResult = DialogResult.OK;
                    }
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                // Stopping in finally, even when the action throws, keeps later ticks from
                // answering dialogs that belong to a later step.
                timer.Stop();
            }
        }

        private void Press(string button)
        {
            // PerformClick runs the handler synchronously; the pump that follows lets posted
            // updates land.
            Field<ToolStripButton>(button).PerformClick();
            PanelRig.Pump();
        }

        private TreeNode NewSensor(string driverName)
        {
            // The match is a substring of the displayed name, and Single throws unless exactly one
            // driver matches.
            Drivers.SelectedItem = Drivers.Items.Cast<object>().Single(d => Drivers.ComboBox.GetItemText(d).Contains(driverName));
            Press("_tsNewSensor");
            // The new sensor is taken to be the last root node.
            return Sensors.Nodes.Cast<TreeNode>().Last();
        }

        private void Connect(TreeNode sensorNode, string host = "localhost")
        {
            // Selecting the node puts its panel in the right pane, so Shown is the sensor panel.
            Sensors.SelectedNode = sensorNode;
            var connect = Shown.Controls.Find("_btnConnect", true).Single();
            WhileDialogs(
                dialog =>
                {
                    // Only the connection settings dialog gets its Host field overwritten; every
                    // dialog is then closed with OK.
                    if (dialog is ConnectionSettingsDialog)
                    {
                        dialog.Controls.Find("Host", true).Single().Text = host;
                    }

                    return false;
                },
                () => ((Button)connect).PerformClick());
            // Waits, for up to WaitFor's default of 5 seconds, for either outcome, so the tests
            // for success and for failure both use this helper.
            PanelRig.WaitFor(() => StatusText.Contains("Connect succeeded") || StatusText.Contains("Connect sensor failed"));
        }

        [Fact]
        public void StartListsBothDriversAndTitleShowsVersionAndBitness()
        {
            // The title must end with a four-part version and the process bitness.
            Assert.Matches(@" - \d+\.\d+\.\d+\.\d+ - (32|64)bit$", _form.Text);
            var names = Drivers.Items.Cast<object>().Select(d => Drivers.ComboBox.GetItemText(d)).ToList();
            Assert.Equal(new[] { "Simulated GNSS Receiver (1.0.0)", "Simulated Total Station (1.0.0)" }, names);
            Assert.True(Field<ToolStripButton>("_tsNewSensor").Enabled);
        }

        [Fact]
        public void ConnectListsInterfacesNotLicensedAndRenamesNode_DisconnectAndRemove()
        {
            var node = NewSensor("Total Station");
            Assert.Equal("Simulated Total Station", node.Text);
            Assert.IsType<UCSensor>(Shown);

            Connect(node);
            // The elapsed time has two decimals, for example "Connect succeeded in 0.42sec".
            Assert.Matches(@"Connect succeeded in \d+\.\d\dsec", StatusText);
            Assert.Equal("Total Station (TS-10001)", node.Text);
            Assert.Contains("ISsiIdleAngles (Not licensed)", node.Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.DoesNotContain(node.Nodes.Cast<TreeNode>(), n => n.Text.StartsWith("ISsiPositioning"));
            Sensors.SelectedNode = node;
            var parameters = (ListView)Shown.Controls.Find("_lvParameters", true).Single();
            Assert.Equal("TcpIp", parameters.Items[0].SubItems[1].Text);
            Assert.Equal("localhost", parameters.Items.Cast<ListViewItem>().Single(i => i.Text == "Host:").SubItems[1].Text);
            // Remove stays disabled while the sensor is connected.
            Assert.False(Field<ToolStripButton>("_tsRemove").Enabled);

            ((Button)Shown.Controls.Find("_btnDisconnect", true).Single()).PerformClick();
            PanelRig.WaitFor(() => StatusText.StartsWith("Disconnect succeeded in"));
            Assert.Empty(node.Nodes);
            // Clearing the selection first makes the next line a real selection change, so the
            // toolbar state is worked out again after the disconnect.
            Sensors.SelectedNode = null;
            Sensors.SelectedNode = node;
            Assert.True(Field<ToolStripButton>("_tsRemove").Enabled);
            Press("_tsRemove");
            Assert.Empty(Sensors.Nodes);
        }

        [Fact]
        public void ConnectWithEmptyHostFails()
        {
            var node = NewSensor("GNSS");
            Connect(node, string.Empty);
            Assert.StartsWith("Connect sensor failed", StatusText);
            Assert.Empty(node.Nodes);
        }

        [Fact]
        public void SensorPropertiesPanelListsTheReceiversProperties()
        {
            var node = NewSensor("GNSS");
            Connect(node);
            Sensors.SelectedNode = node.Nodes.Cast<TreeNode>().Single(n => n.Text.StartsWith("ISsiSensorProperties"));
            var rows = ((ListView)Shown.Controls.OfType<ListView>().Single()).Items.Cast<ListViewItem>()
                .ToDictionary(i => i.Text, i => i.SubItems[1].Text);
            Assert.Equal("GNSS Receiver", rows["Name"]);
            Assert.Equal("GR-20001", rows["Serial Number"]);
            Assert.Equal("336", rows["Number Of Channels"]);
            Assert.Contains("Firmware Warranty Date", rows.Keys);
        }

        [Fact]
        public void ChangeIsvDetailsRefusesEveryDriverForAnotherIdentity()
        {
            // The first change, made with an empty identity, leaves both drivers listed.
            WhileDialogs(d => { d.Controls.OfType<TextBox>().Single().Text = string.Empty; return false; }, () => Press("_tsChangeIsv"));
            Assert.Equal(2, Drivers.Items.Count);

            WhileDialogs(
                d =>
                {
                    // Message boxes that follow may have no text box, so only the identity dialog
                    // gets the new text.
                    var box = d.Controls.OfType<TextBox>().SingleOrDefault();
                    if (box != null)
                    {
                        box.Text = "customer-app";
                    }

                    return false;
                },
                () => Press("_tsChangeIsv"));
            Assert.Empty(Drivers.Items);
            // Each simulated driver refused under the new identity shows its own licence dialog,
            // so two of them are expected.
            Assert.Equal(2, _dialogs.Count(d => d.StartsWith("Invalid License for driver 'Simulated")));
        }

        [Fact]
        public void AboutOpensTheAboutBox()
        {
            // Answering false closes the About box with OK.
            WhileDialogs(d => false, () => Press("_tsAbout"));
            Assert.Contains(_dialogs, d => d.StartsWith("About: "));
        }

        /// <summary>Imports a file through the import dialog; returns the message boxes shown.</summary>
        private List<string> Import(string path)
        {
            var messages = new List<string>();
            // Starts the file dialog in the file's folder.
            Field<OpenFileDialog>("_ImportDriverDlg").InitialDirectory = System.IO.Path.GetDirectoryName(path);
            WhileDialogs(
                d =>
                {
                    // The file dialog is recognised by an Open button, compared with any mnemonic
                    // ampersand removed. The path is typed into the editable combo, Open is
                    // clicked, and true is returned so that WhileDialogs does not also set OK.
                    var open = AllControls(d).OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", string.Empty) == "Open");
                    if (open != null)
                    {
                        AllControls(d).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                        open.PerformClick();
                        return true;
                    }

                    // Message box text is read from a private field named msgbox_text; when that
                    // field is absent, only the caption is recorded.
                    var text = d.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    messages.Add(d.Text + ": " + (text == null ? string.Empty : text.GetValue(d)));
                    return false;
                },
                () => Press("_tsImport"));
            return messages;
        }

        private static IEnumerable<Control> AllControls(Control parent)
        {
            // Depth first, with each parent listed before its descendants.
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(AllControls(c)));
        }

        [Fact]
        public void ImportReportsNoAssemblyUnsupportedAndNotLicensed()
        {
            // A new temporary file is not an assembly, so no driver loads.
            var notAssembly = System.IO.Path.GetTempFileName();
            Assert.Contains(Import(notAssembly), m => m.StartsWith("No Driver Loaded: "));
            System.IO.File.Delete(notAssembly);
            // The test assembly itself loads but holds no driver, so it is reported as
            // unsupported.
            Assert.Contains("No New Driver Loaded: Unsupported Driver.", Import(typeof(MainWindowTests).Assembly.Location));
            Assert.Contains("No New Driver Loaded: Driver not licensed.", Import(typeof(Brimeto.Ssi.ISensor).Assembly.Location));
            // None of the three imports adds a driver, so the list still holds the two drivers it
            // started with.
            Assert.Equal(2, Drivers.Items.Count);
        }

        [Fact]
        public void StopDuringAPendingConnectCancelsIt()
        {
            var node = NewSensor("Total Station");
            // The connect click returns while the connection is still pending, so the stop button
            // can be pressed before the connection completes.
            WhileDialogs(d => false, () => ((Button)Shown.Controls.Find("_btnConnect", true).Single()).PerformClick());
            ((Button)Shown.Controls.Find("_btnStopConnect", true).Single()).PerformClick();
            PanelRig.WaitFor(() => StatusText.StartsWith("Connect sensor failed"));
            Assert.Empty(node.Nodes);
        }

        [Fact]
        public void ClosingTheWindowDisconnectsTheSensorsAndDisposesTheDrivers()
        {
            var node = NewSensor("Total Station");
            Connect(node);
            // The node's Tag exposes a Sensor property, which is read by reflection.
            var sensor = (Brimeto.Ssi.ISensor)node.Tag.GetType().GetProperty("Sensor").GetValue(node.Tag);
            _form.Close();
            Assert.Equal(Brimeto.Ssi.Connection.ConnectionState.Disconnected, sensor.ConnectionState);
            Assert.Empty(Drivers.Items);
            Assert.Empty(Sensors.Nodes);
        }
    }
}
