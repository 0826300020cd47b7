/*
 * Hosts the main window of a sample application that loads sensor drivers, creates sensors from
 * them and shows a user control for each interface a connected sensor supports. Drivers come from
 * the driver manager at startup, after an import or after the ISV details change, and fill the
 * driver combo box. New Sensor turns the selected driver into a sensor shown as a top-level tree
 * node, and a Connected state change adds one child node per configured interface. Selecting a
 * node builds the matching control in the right panel. Two dictionaries keyed by sensor hold the
 * previous connection state and the last status text, and the IStatusDisplay methods let controls
 * report operations timed by one shared stopwatch.
 */
namespace Brimeto.Ssi.SampleApp
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Reflection;
    using System.Threading;
    using System.Windows.Forms;
    using Brimeto.Ssi.Connection;
    using Brimeto.Ssi.SampleApp.Controls;

    /// <summary>
    /// The main form of the application.
    /// </summary>
    public partial class MainForm : Form, IStatusDisplay
    {
        /// <summary>
        /// Previous connection state per sensor, which OnConnectionStateChanged compares with the
        /// new state to choose its message and action. RemoveSensorInterfaces deletes a sensor's
        /// entry, so a missing key is read as Disconnected.
        /// </summary>
        private readonly Dictionary<ISensor, ConnectionState> _lastConnectionStates =
            new Dictionary<ISensor, ConnectionState>();

        /// <summary>
        /// Last status text per sensor. UpdateStatusText stores it under the selected sensor and
        /// OnInterfaceSelected shows it again when that sensor's node is selected; every sensor
        /// gets an empty entry when it is created, because the indexer read in OnInterfaceSelected
        /// needs the key.
        /// </summary>
        private readonly Dictionary<ISensor, string> _lastStatusOutputs = new Dictionary<ISensor, string>();

        /// <summary>
        /// One stopwatch shared by all operations: a new SetOperationBegin restarts it, so when
        /// operations overlap only the latest start is timed.
        /// </summary>
        private readonly Stopwatch _watch = new Stopwatch();

        /// <summary>
        /// Initializes a new instance of MainForm.
        /// </summary>
        public MainForm()
        {
            // Designer setup must run first, because the driver combo box used below is created
            // there.
            this.InitializeComponent();

            if (_tsDrivers.ComboBox == null)
            {
                return;
            }

            // Formatting is switched on so that the Format handler turns each IDriver item into
            // its display text, such as "DisplayName (Version)", and the combo box does not fall
            // back to the item's ToString.
            _tsDrivers.ComboBox.FormattingEnabled = true;
            _tsDrivers.ComboBox.Format += this.ToolStripComboboxDriversOnFormat;
        }

        /// <summary>
        /// Maps the selected tree node to its sensor: a root node carries the SensorRootNodeData in
        /// its Tag, and an interface node takes it from its parent. With no node selected it throws
        /// InvalidOperationException, so every caller, including UpdateStatusText, needs a selected
        /// node.
        /// </summary>
        private ISensor SelectedSensor
        {
            get
            {
                if (_Sensors.SelectedNode == null)
                {
                    throw new InvalidOperationException();
                }

                if (_Sensors.SelectedNode.Parent != null)
                {
                    return ((SensorRootNodeData)_Sensors.SelectedNode.Parent.Tag).Sensor;
                }

                return ((SensorRootNodeData)_Sensors.SelectedNode.Tag).Sensor;
            }
        }

        #region Imp. of IStatusDisplay

        /// <summary>
        /// Sets the status text in the GUI
        /// </summary>
        /// <param name="status">The status text.</param>
        public void SetStatusText(string status)
        {
            // Goes through UpdateStatusText, which moves the call onto the UI thread and also
            // stores the text as the selected sensor's last status.
            this.UpdateStatusText(status);
        }

        /// <summary>
        /// Signals an failed operation. The GUI should stop any time measurement for this operation.
        /// </summary>
        /// <param name="operation">The failed operation.</param>
        /// <param name="exception">Optional exception caused by the operation failed</param>
        public void SetOperationFail(string operation, Exception exception)
        {
            // The stopwatch is stopped without being read, so a failed operation shows no elapsed
            // time.
            this._watch.Stop();
            string msgException = string.Empty;
            if (exception != null)
            {
                // The exception text is formatted as "(Type: Message)"; with a null exception it
                // stays empty, leaving a trailing space after "failed".
                msgException = string.Format("({0}: {1})", exception.GetType(), exception.Message);
            }

            this.UpdateStatusText(string.Format("{0} failed {1}", operation, msgException));
        }

        /// <summary>
        /// Signals an failed operation. The GUI should stop any time measurement for this operation.
        /// </summary>
        /// <param name="operation">The failed operation.</param>
        public void SetOperationFail(string operation)
        {
            // Unlike the other overload, the text is shown as given, without a "failed" suffix.
            this._watch.Stop();
            this.UpdateStatusText(operation);
        }

        /// <summary>
        /// Signals an successful operation. The GUI should stop any time measurement for this operation and print out an status message
        /// </summary>
        /// <param name="operation">The successfully ended operation.</param>
        public void SetOperationSuccess(string operation)
        {
            // stop timer
            TimeSpan elapsed = this._watch.Elapsed;
            // Elapsed is read before Stop; stopping does not change the reading. For example,
            // 1.234 seconds prints "Connect ok in 1.23 sec" when the operation is "Connect".
            this._watch.Stop();
            string msgElapsedTime = string.Format(" in {0:0.00} sec", elapsed.TotalSeconds);
            this.UpdateStatusText(string.Format("{0} ok{1}", operation, msgElapsedTime));
        }

        /// <summary>
        /// Signals an operation start. The GUI restarts any time measurement for this operation.
        /// </summary>
        /// <param name="operation">The starting operation.</param>
        public void SetOperationBegin(string operation)
        {
            // Reset followed by Start measures from zero, which drops any time still left over
            // from an earlier operation that never reported success or failure.
            this._watch.Reset();
            this._watch.Start();

            this.UpdateStatusText(string.Format("{0} ...", operation));
        }

        #endregion

        /// <summary>
        /// Occurs when the form is loaded. Appends the library version and the process bitness to the title.
        /// </summary>
        /// <param name="e">Eventarguments.</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // A 4-byte pointer means the process runs as 32-bit; any other size is reported as
            // 64bit.
            bool is32Bit = IntPtr.Size == 4;
            string bitness = is32Bit ? "32bit" : "64bit";
            FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(typeof(ISensor).Assembly.Location);
            this.Text += string.Format(" - {0} - {1}", versionInfo.FileVersion, bitness);
        }

        /// <summary>
        /// Occurs after the form is shown.
        /// </summary>
        /// <param name="e">Eventarguments.</param>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            try
            {
                // Drivers whose creation fails for licensing or validity reasons are skipped
                // inside CreateDrivers with their own message; exceptions that reach these
                // handlers come from listing the drivers or from later steps.
                this.PopulateDriverList();
            }
            catch (LicenseException x)
            {
                this.ShowLicenseErrorMessage(x);
            }
            catch (Exception x)
            {
                MessageBox.Show(this, x.Message, "PopulateDriverList", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // Runs in finally so the combo box and import button match whatever drivers did
                // get added, even after a failure.
                this.UpdateToolStrip();
            }
        }

        /// <summary>
        /// Adds a new sensor based on the specified driver.
        /// </summary>
        /// <param name="driver">The driver.</param>
        private void AddNewSensor(IDriver driver)
        {
            // Each sensor gets its own handlers and dictionary entries; Add throws on a duplicate
            // key, which does not happen here because CreateSensor is expected to return a new
            // object.
            ISensor newSensor = driver.CreateSensor();
            newSensor.ConnectionStateChanged += this.OnConnectionStateChanged;
            newSensor.ErrorOccurred += this.SensorOnErrorOccurred;
            // Both entries must exist before the node is selected below: selecting fires
            // AfterSelect, and OnInterfaceSelected reads _lastStatusOutputs for this sensor.
            this._lastConnectionStates.Add(newSensor, ConnectionState.Disconnected);
            this._lastStatusOutputs.Add(newSensor, string.Empty);
            TreeNode sensorNode = new TreeNode(driver.Information.DisplayName)
                {
                    Tag = new SensorRootNodeData() { Driver = driver, Sensor = newSensor }
                };
            this._Sensors.Nodes.Add(sensorNode);
            // Selecting the new node shows its UCSensor control and makes it the sensor that later
            // status texts are stored under.
            this._Sensors.SelectedNode = sensorNode;

            // Builds a licence summary from the driver, e.g. "Advanced:+TS +GNSS " when both
            // advanced options are allowed; with neither, the status text is left as it is.
            if (driver.License.IsTotalStationAdvancedAllowed() || driver.License.IsGNSSAdvancedAllowed())
            {
                var status = "Advanced:";
                if (driver.License.IsTotalStationAdvancedAllowed())
                {
                    status += "+TS ";
                }

                if (driver.License.IsGNSSAdvancedAllowed())
                {
                    status += "+GNSS ";
                }

                this.UpdateStatusText(status);
            }

            this.UpdateToolStrip();
        }

        /// <summary>
        /// Sensor errors can be raised off the UI thread, so the handler calls itself again through
        /// Invoke; Invoke is synchronous, so the raising thread waits until the message box is
        /// closed.
        /// </summary>
        private void SensorOnErrorOccurred(object sender, SensorErrorEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<object, SensorErrorEventArgs>(this.SensorOnErrorOccurred), sender, e);
                return;
            }

            // The root node's text, the driver name or the name set by AddSensor, appears in the
            // message box title.
            TreeNode node = this.FindSensorRoot(e.Sensor);
            MessageBox.Show(
                this,
                e.Exception.Message,
                string.Format("{0}: Error occurred", node.Text),
                MessageBoxButtons.OK,
                MessageBoxIcon.Error);
        }

        /// <summary>
        /// Clears the interface control at the right of the split container and dispose it.
        /// </summary>
        private void ClearAndDisposeInterfaceUc()
        {
            // Only UserControl instances are disposed; any other control in the panel is just
            // removed by Clear below.
            foreach (Control ctrl in this._SplitContainer.Panel2.Controls)
            {
                if (ctrl is UserControl)
                {
                    ctrl.Dispose();
                }
            }

            this._SplitContainer.Panel2.Controls.Clear();
        }

        /// <summary>
        /// Every item in the driver combo box is expected to be an IDriver, because the cast here
        /// runs for each item shown.
        /// </summary>
        private void ToolStripComboboxDriversOnFormat(object sender, ListControlConvertEventArgs e)
        {
            var driver = (IDriver)e.ListItem;
            e.Value = string.Format("{0} ({1})", driver.Information.DisplayName, driver.Information.Version);
        }

        /// <summary>
        /// Occurs when the about menu entry is pressed. Displays the about dialog.
        /// </summary>
        /// <param name="sender">Event sender object.</param>
        /// <param name="e">Event arguments.</param>
        private void OnAbout(object sender, EventArgs e)
        {
            using (var aboutBox = new AboutBox())
            {
                aboutBox.ShowDialog(this);
            }
        }

        /// <summary>
        /// Occurs when the user creates a new sensor.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        private void OnNewSensor(object sender, EventArgs e)
        {
            // The driver shown in the combo box is used; only SensorCreationException is turned
            // into a message box here.
            var selectedDriver = (IDriver)_tsDrivers.SelectedItem;
            try
            {
                this.AddNewSensor(selectedDriver);
            }
            catch (SensorCreationException x)
            {
                MessageBox.Show(this, x.Message, "Create sensor failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Removes the selected sensor, or the sensor owning the selected interface node, but only
        /// while it is disconnected; otherwise the click does nothing.
        /// </summary>
        private void OnRemove(object sender, EventArgs e)
        {
            ISensor sensor = this.SelectedSensor;
            if (sensor.ConnectionState != ConnectionState.Disconnected)
            {
                return;
            }

            // The selection is cleared before the node goes, and the root is then found by
            // reference through FindSensorRoot.
            this._Sensors.SelectedNode = null;
            TreeNode node = this.FindSensorRoot(sensor);
            var rootNodeData = (SensorRootNodeData)node.Tag;
            this._Sensors.Nodes.Remove(node);
            this.ClearAndDisposeInterfaceUc();
            this._lastConnectionStates.Remove(sensor);
            this._lastStatusOutputs.Remove(sensor);
            // The driver is told last, after the tree node, the panel control and both dictionary
            // entries are gone.
            rootNodeData.Driver.RemoveSensor(sensor);

            if (this._Sensors.Nodes.Count > 0)
            {
                // Selecting the first remaining root fires AfterSelect, whose handler shows that
                // sensor's control and sets the Remove button from its connection state.
                this._Sensors.SelectedNode = this._Sensors.Nodes[0];
            }
            else
            {
                this._tsRemove.Enabled = false;
            }
        }

        /// <summary>
        /// Asks for an application id in a small modal dialog, stores new ISV details with it and
        /// rebuilds the driver list from scratch.
        /// </summary>
        private void OnChangeIsvDetails(object sender, EventArgs e)
        {
            var prompt = new Form()
            {
                Width = 270,
                Height = 120,
                FormBorderStyle = FormBorderStyle.FixedDialog,
                Text = "IsvDetails",
                StartPosition = FormStartPosition.CenterScreen
            };
            var textLabel = new Label() { Left = 10, Top = 10, Text = "ApplicationId" };
            var textBox = new TextBox() { Left = 10, Top = 30, Width = 250 };
            var confirmation = new Button()
            {
                Text = "Ok",
                Left = 160,
                Width = 100,
                Top = 50,
                DialogResult = DialogResult.OK
            };
            // The button's DialogResult already closes a modal dialog; closing the window any
            // other way returns Cancel, and the method stops there.
            confirmation.Click += (sender1, e1) => { prompt.Close(); };
            prompt.Controls.Add(textBox);
            prompt.Controls.Add(confirmation);
            prompt.Controls.Add(textLabel);
            prompt.AcceptButton = confirmation;

            string appId;
            using (prompt)
            {
                if (prompt.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                appId = textBox.Text;
            }
            // An empty id leaves the current ISV details and drivers unchanged.
            if (string.IsNullOrEmpty(appId))
            {
                return;
            }

            var isvDetails = new DriverManagement.IsvDetails("Customer", appId);

            // Set before the drivers are recreated below, so PopulateDriverList works with the new
            // details.
            Program.TheApplication.IsvDetails = isvDetails;

            // The items are copied into a list first, because removing from the combo box while
            // enumerating its Items would fail.
            List<IDriver> drivers = this._tsDrivers.Items.Cast<IDriver>().ToList();
            foreach (var driver in drivers)
            {
                this._tsDrivers.Items.Remove(driver);
                driver.Dispose();
            }

            try
            {
                this.PopulateDriverList();
            }
            catch (LicenseException x)
            {
                this.ShowLicenseErrorMessage(x);
            }
            catch (Exception x)
            {
                MessageBox.Show(this, x.Message, "PopulateDriverList", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // As in OnShown, the tool strip is updated whatever happened while populating.
                this.UpdateToolStrip();
            }


        }

        /// <summary>
        /// Occurs when the driver import menu entry is pressed. Displays the open driver dialog.
        /// </summary>
        /// <param name="sender">Event sender object.</param>
        /// <param name="e">Event arguments.</param>
        private void OnImport(object sender, EventArgs e)
        {
            // Cancelling the file dialog leaves everything as it was.
            if (this._ImportDriverDlg.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            string errorMessage = null;
            try
            {
                try
                {
                    // The chosen file is loaded into the process and then checked by the driver
                    // manager for support and licence before any driver is registered; the early
                    // returns after those checks skip the tool strip update at the end.
                    Assembly driverAssembly = Assembly.LoadFrom(this._ImportDriverDlg.FileName);
                    if (!Program.TheApplication.DriverManager.IsSupported(driverAssembly))
                    {
                        MessageBox.Show(
                            this,
                            "Unsupported Driver.",
                            "No New Driver Loaded",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        return;
                    }

                    if (!Program.TheApplication.DriverManager.IsLicensed(driverAssembly))
                    {
                        MessageBox.Show(
                            this,
                            "Driver not licensed.",
                            "No New Driver Loaded",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        return;
                    }

                    IDriverInformation[] discoveredDrivers =
                        Program.TheApplication.DriverManager.RegisterDriverAssembly(driverAssembly);
                    // An empty result from registration is reported as an assembly that is already
                    // loaded; otherwise the discovered drivers are created and merged into the
                    // combo box.
                    if (discoveredDrivers.Length == 0)
                    {
                        MessageBox.Show(
                            this,
                            "Driver already loaded.",
                            "No New Driver Loaded",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                    }
                    else
                    {
                        IEnumerable<IDriver> newDrivers = this.CreateDrivers(discoveredDrivers);
                        this.AddToDriverList(newDrivers);
                    }
                }
                catch (LicenseException x)
                {
                    this.ShowLicenseErrorMessage(x);
                }
                catch (Exception x)
                {
                    // All other errors from loading, checking or creating drivers are collected
                    // here and shown in a single message box below.
                    errorMessage = x.Message;
                }
            }
            catch (ArgumentException x)
            {
                errorMessage = x.Message;
            }
            catch (DriverManagement.InvalidDriverException x)
            {
                errorMessage = x.Message;
            }

            if (!string.IsNullOrEmpty(errorMessage))
            {
                MessageBox.Show(this, errorMessage, "No Driver Loaded", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            this.UpdateToolStrip();
        }

        /// <summary>
        /// Rebuilds the right panel for the selected node: a root node shows UCSensor for its
        /// sensor, and an interface node shows the control built from its InterfaceInfo.
        /// </summary>
        private void OnInterfaceSelected(object sender, TreeViewEventArgs e)
        {
            // The previous control is disposed first, so the panel only ever holds the control for
            // the current node.
            this.ClearAndDisposeInterfaceUc();

            TreeNode node = this._Sensors.SelectedNode;
            ISensor currentSensor;
            UserControl control;
            if (node.Parent == null)
            {
                var root = node.Tag as SensorRootNodeData;
                // A root node without SensorRootNodeData leaves the panel empty.
                if (root == null) return;
                control = new UCSensor(this, root.Sensor);
                currentSensor = root.Sensor;
            }
            else
            {
                currentSensor = ((SensorRootNodeData)node.Parent.Tag).Sensor;
                var interfaceInfo = (InterfaceInfo)node.Tag;
                var interfaces = new List<ISsiInterface>();

                try
                {
                    // Each generic type argument of the InterfaceInfo's runtime type names one SSI
                    // interface, which is fetched from the sensor by reflection, in the same order
                    // as the arguments.
                    interfaces.AddRange(
                        interfaceInfo.GetType().GetGenericArguments().Select(
                            interfaceType => InvokeGetInterface(currentSensor, interfaceType)));
                }
                catch (TargetInvocationException x)
                {
                    // Reflection wraps exceptions thrown by GetInterface in
                    // TargetInvocationException; the inner message is shown, and the panel stays
                    // empty.
                    SetStatusText(string.Format("Error while invoking interface {0}: {1}", 
                        interfaceInfo.Name,
                        x.InnerException.Message));
                    return;
                }

                //// Create an instance of the corresponding user control
                control = interfaceInfo.CreateControl(this, interfaces.ToArray());
            }

            // Restores the text last shown for this sensor, so switching between sensors brings
            // back each one's own status.
            UpdateStatusText(_lastStatusOutputs[currentSensor]);
            this._SplitContainer.Panel2.Controls.Add(control);
            control.Visible = true;
            control.Dock = DockStyle.Fill;

            // A sensor can only be removed while disconnected, matching the check in OnRemove.
            this._tsRemove.Enabled = currentSensor.ConnectionState == ConnectionState.Disconnected;
        }

        /// <summary>
        /// Occurs when the connection of the current sensor changed.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        private void OnConnectionStateChanged(object sender, ConnectionStateChangedEventArgs e)
        {
            // Chooses a message and action from the previous and the new state. Connected adds
            // interface nodes unless the sensor was ReconnectPending, and says "connected again"
            // after ConnectionPending. Disconnected after Pending does nothing; after
            // ReconnectPending it only clears the interface nodes; after ConnectionPending it
            // reports "could not recover", otherwise "lost connection", and then clears.
            // ConnectionPending reports a temporary loss and clears. The status, AddSensor and
            // RemoveSensorInterfaces calls each move to the UI thread on their own.
            TreeNode node = this.FindSensorRoot(e.Sensor);

            // The key can be missing because RemoveSensorInterfaces deletes it, so the first event
            // afterwards treats the previous state as Disconnected.
            if (!this._lastConnectionStates.ContainsKey(e.Sensor))
            {
                this._lastConnectionStates.Add(e.Sensor, ConnectionState.Disconnected);
            }

            ConnectionState lastConnectionState = this._lastConnectionStates[e.Sensor];

            if (e.ConnectionState == ConnectionState.Connected)
            {
                if (lastConnectionState == ConnectionState.ConnectionPending)
                {
                    this.SetStatusText(string.Format("Sensor {0} is now connected again", node.Text));
                }

                if (lastConnectionState != ConnectionState.ReconnectPending)
                {
                    this.AddSensor(e.Sensor);
                }
            }
            else if (e.ConnectionState == ConnectionState.Disconnected)
            {
                if (lastConnectionState != ConnectionState.Pending)
                {
                    if (lastConnectionState != ConnectionState.ReconnectPending)
                    {
                        if (lastConnectionState == ConnectionState.ConnectionPending)
                        {
                            this.SetStatusText(string.Format("Sensor {0} could not recover connection.", node.Text));
                        }
                        else
                        {
                            this.SetStatusText(string.Format("Sensor {0} lost connection.", node.Text));
                        }
                    }

                    this.RemoveSensorInterfaces(e.Sensor);
                }
            }
            else if (e.ConnectionState == ConnectionState.ConnectionPending)
            {
                this.SetStatusText(string.Format("Sensor {0} has temporary disconnected. Trying to recover.", node.Text));

                this.RemoveSensorInterfaces(e.Sensor);
            }

            // The new state is stored in every case, which also restores the entry that
            // RemoveSensorInterfaces deleted above.
            this._lastConnectionStates[e.Sensor] = e.ConnectionState;

            if (!this.IsDisposed)
            {
                // throws an exception while closing.
                this.UpdateToolStrip();
            }
        }

        /// <summary>
        /// Populates the driver list.
        /// </summary>
        private void PopulateDriverList()
        {
            // Every available driver is created and merged, so drivers already listed with the
            // same id and version are kept and not added again.
            IList<IDriverInformation> driverInformations = Program.TheApplication.DriverManager.ListAvailableDrivers();
            var newDrivers = this.CreateDrivers(driverInformations);
            this.AddToDriverList(newDrivers);
        }

        /// <summary>
        /// An iterator: drivers are created only as AddToDriverList enumerates the result, so
        /// licence or validity errors appear one by one during that loop and the failing drivers
        /// are skipped. Other exceptions go up through AddToDriverList to its caller.
        /// </summary>
        private IEnumerable<IDriver> CreateDrivers(IEnumerable<IDriverInformation> newDrivers)
        {
            foreach (var driverInformation in newDrivers)
            {
                IDriver driver = null;
                try
                {
                    driver = Program.TheApplication.DriverManager.CreateDriver(driverInformation);
                }
                catch (LicenseException x)
                {
                    MessageBox.Show(
                        this,
                        x.Message,
                        string.Format("Invalid License for driver '{0}'", driverInformation.DisplayName),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
                catch (DriverManagement.InvalidDriverException x)
                {
                    MessageBox.Show(
                        this,
                        x.Message,
                        string.Format("Invalid driver: {0}", driverInformation.DisplayName),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }

                if (driver != null)
                {
                    yield return driver;
                }
            }
        }

        /// <summary>
        /// Adds to driver list.
        /// </summary>
        /// <param name="newDrivers">The new drivers.</param>
        private void AddToDriverList(IEnumerable<IDriver> newDrivers)
        {
            // Merges new drivers into the combo box and selects the first driver of the batch,
            // whether it was added now or already listed. For example, with A already listed and B
            // new, B is appended and A becomes selected; an empty batch leaves the selection
            // unchanged.
            IDriver newSelectedDriver = null;

            foreach (IDriver newDriver in newDrivers)
            {
                // Matches on both unique id and version; this method adds only unmatched drivers,
                // so there is at most one match, as SingleOrDefault requires.
                IDriver found =
                    this._tsDrivers.Items.OfType<IDriver>().SingleOrDefault(
                        currentDriver => currentDriver.Information.UniqueId == newDriver.Information.UniqueId
                                         && currentDriver.Information.Version == newDriver.Information.Version);
                if (found == null)
                {
                    this._tsDrivers.Items.Add(newDriver);
                    found = newDriver;
                }

                if (newSelectedDriver == null)
                {
                    newSelectedDriver = found;
                }
            }

            bool isAnyDriverExisting = this._tsDrivers.Items.Count > 0;
            // New Sensor is usable exactly when the combo box holds at least one driver.
            this._tsNewSensor.Enabled = isAnyDriverExisting;
            if (newSelectedDriver != null)
            {
                this._tsDrivers.SelectedItem = newSelectedDriver;
            }

            this.UpdateToolStrip();
        }

        /// <summary>
        /// Updates the tool strip button states.
        /// </summary>
        private void UpdateToolStrip()
        {
            // Can be reached from sensor events on other threads, so it calls itself again on the
            // UI thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(this.UpdateToolStrip));
                return;
            }

            this._SplitContainer.Enabled = true;
            // Import always stays enabled; the driver combo box is enabled only while it has
            // entries.
            if (this._tsDrivers.Items.Count == 0)
            {
                this._tsDrivers.Enabled = false;
                this._tsImport.Enabled = true;
            }
            else
            {
                this._tsDrivers.Enabled = true;
                this._tsImport.Enabled = true;
            }
        }

        /// <summary>
        /// Updates the toolstrip status text.
        /// </summary>
        /// <param name="status">The status.</param>
        private void UpdateStatusText(string status)
        {
            // Moves the call onto the UI thread before touching the label and the status
            // dictionary.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<string>(this.UpdateStatusText), status);
                return;
            }

            // Stored under the sensor of the selected node; see the precondition on
            // SelectedSensor.
            this._lastStatusOutputs[this.SelectedSensor] = status;
            this._StatusLabel.Text = status;
            this._StatusLabel.Invalidate();
            // Update repaints the status bar at once, so the text also appears while the UI thread
            // is still busy with the operation.
            this._StatusBar.Update();
        }

        private void ShowLicenseErrorMessage(LicenseException x)
        {
            MessageBox.Show(this, x.Message, "Invalid License", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Calls the generic, parameterless GetInterface&lt;T&gt;() with a type only known at run
        /// time, by closing the method over ssiInterface. A null result comes back as null;
        /// exceptions thrown inside arrive wrapped in TargetInvocationException.
        /// </summary>
        private static ISsiInterface InvokeGetInterface(ISsiInterfaceProvider interfaceProvider, Type ssiInterface)
        {
            MethodInfo getInterface = typeof(ISsiInterfaceProvider).GetMethod("GetInterface", new Type[0]);
            getInterface = getInterface.MakeGenericMethod(ssiInterface);
            return (ISsiInterface)getInterface.Invoke(interfaceProvider, null);
        }

        /// <summary>
        /// Adds a child node for the interface set only if the sensor supplies every interface in
        /// it; any one missing means no node. The licence flags are combined with AND, so with two
        /// interfaces of which one is unlicensed the node reads "Name (Not licensed)".
        /// </summary>
        private void AddInterfaceControl(TreeNode sensorRoot, InterfaceInfo ssiInterfaceInfo)
        {
            ISensor sensor = ((SensorRootNodeData)sensorRoot.Tag).Sensor;
            bool isLicensed = true;

            foreach (Type interfaceType in ssiInterfaceInfo.GetType().GetGenericArguments())
            {
                ISsiInterface ssiInterface = InvokeGetInterface(sensor, interfaceType);
                if (ssiInterface == null)
                {
                    // The control is not listed if any of its interfaces is not supported
                    return;
                }

                isLicensed &= sensor.IsLicensed(ssiInterface.InterfaceType);
            }

            sensorRoot.Nodes.Add(
                new TreeNode(ssiInterfaceInfo.Name + (isLicensed ? string.Empty : " (Not licensed)"))
                    { Tag = ssiInterfaceInfo });
        }

        /// <summary>
        /// Adds a sensor to the list of known sensors.
        /// </summary>
        /// <param name="sensor">The sensor to add.</param>
        private void AddSensor(ISensor sensor)
        {
            // The state is checked on the calling thread, before the call moves to the UI thread.
            if (sensor.ConnectionState != ConnectionState.Connected)
            {
                throw new InvalidOperationException();
            }

            if (this.InvokeRequired)
            {
                this.Invoke(new Action<ISensor>(this.AddSensor), sensor);
                return;
            }

            // Clearing the selection first means the Expand and select below fire AfterSelect
            // again, which rebuilds the sensor's control with the new child nodes in place.
            this._Sensors.SelectedNode = null;
            TreeNode sensorRoot = this.FindSensorRoot(sensor);

            if (sensorRoot == null)
            {
                throw new InvalidOperationException();
            }

            // Read the defined user interfaces from the application configuration
            InterfaceConfiguration ssiConfiguration = Program.TheApplication.Configurations.First();

            // Create a node for each user interface and add it to the node of the specified sensor.
            foreach (InterfaceInfo interfaceInfo in ssiConfiguration.Interfaces)
            {
                this.AddInterfaceControl(sensorRoot, interfaceInfo);
            }

            sensorRoot.Expand();
            this._Sensors.SelectedNode = sensorRoot;

            // If the sensor has no properties interface, the node keeps its current text.
            var sensorProperties = sensor.GetInterface<Brimeto.Ssi.Interfaces.SensorProperties.ISsiSensorProperties>(
                    new InterfaceType<Brimeto.Ssi.Interfaces.SensorProperties.ISsiSensorProperties>("SensorProperties"));
            if (sensorProperties == null)
                return;

            var name = sensorProperties.GetProperty<Brimeto.Ssi.Interfaces.SensorProperties.ISensorNameProperty>(
                Brimeto.Ssi.Interfaces.SensorProperties.SensorPropertyType.Name);

            var model = sensorProperties.GetProperty<Brimeto.Ssi.Interfaces.SensorProperties.ISensorModelProperty>(
                    Brimeto.Ssi.Interfaces.SensorProperties.SensorPropertyType.Model);

            var serialNumber = sensorProperties.GetProperty<Brimeto.Ssi.Interfaces.SensorProperties.ISensorSerialNumberProperty>(
                    Brimeto.Ssi.Interfaces.SensorProperties.SensorPropertyType.SerialNumber);

            // Label rule: the name if present, else the model, else empty, followed by " (serial)"
            // when a serial number exists; for example no name, model M and serial S give "M (S)".
            var nameToDisplay = (name != null) ? name.Value : (model != null) ? model.Value : string.Empty;
            sensorRoot.Text = nameToDisplay + ((serialNumber == null) ? string.Empty : string.Format(" ({0})", serialNumber.Value));
        }

        /// <summary>
        /// Finds the sensor root.
        /// </summary>
        /// <param name="sensor">The sensor.</param>
        /// <returns>The found treenode. Null if not found.</returns>
        private TreeNode FindSensorRoot(ISensor sensor)
        {
            // Searches only the top-level nodes and compares by reference, returning null when the
            // sensor has no node.
            foreach (TreeNode node in this._Sensors.Nodes)
            {
                var nodeData = node.Tag as SensorRootNodeData;
                if (nodeData != null && ReferenceEquals(sensor, nodeData.Sensor))
                {
                    return node;
                }
            }

            return null;
        }

        /// <summary>
        /// Removes the sensor interfaces.
        /// </summary>
        /// <param name="sensor">The sensor.</param>
        private void RemoveSensorInterfaces(ISensor sensor)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<ISensor>(this.RemoveSensorInterfaces), sensor);
                return;
            }

            // Deleting the state entry makes the next connection event start from Disconnected.
            this._lastConnectionStates.Remove(sensor);

            if (sensor.ConnectionState == ConnectionState.Connected)
            {
                // A still-connected sensor is disconnected here before its interface nodes are
                // removed.
                sensor.Disconnect();
            }

            // Remove Sensor 
            this._Sensors.SelectedNode = null;

            // With the children cleared, selecting the root again shows UCSensor in place of any
            // interface control.
            TreeNode node = this.FindSensorRoot(sensor);
            node.Nodes.Clear();

            this._Sensors.SelectedNode = node;
        }

        /// <summary>
        /// Called when [form closed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="FormClosedEventArgs"/> instance containing the event data.</param>
        private void OnFormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs on the UI thread while the form still exists: a pool thread's Invoke could come
            // after the form is disposed and end the process with an error. Sensors are
            // disconnected before their drivers are disposed.
            foreach (TreeNode node in this._Sensors.Nodes)
            {
                var driver = (SensorRootNodeData)node.Tag;
                this.RemoveSensorInterfaces(driver.Sensor);
                // The reference is cleared only after RemoveSensorInterfaces, which looks the root
                // up by that same sensor reference.
                driver.Sensor = null;
            }

            this._Sensors.Nodes.Clear();
            List<IDriver> driverList = this._tsDrivers.Items.Cast<IDriver>().ToList();
            foreach (var driver in driverList)
            {
                // Each driver leaves the combo box before it is disposed, working on a copied list
                // so Items is not changed while it is being enumerated.
                this._tsDrivers.Items.Remove(driver);
                driver.Dispose();
            }
        }

        /// <summary>
        /// Keeps driver and sensor for every node
        /// </summary>
        private class SensorRootNodeData
        {
            /// <summary>
            /// The driver that created the sensor; OnRemove hands the sensor back to it through
            /// RemoveSensor.
            /// </summary>
            public IDriver Driver { get; set; }

            public ISensor Sensor { get; set; }
        }
    }
}
