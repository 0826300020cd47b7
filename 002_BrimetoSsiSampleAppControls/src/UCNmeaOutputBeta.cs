/*
 * A Windows Forms user control lets the user pick an NMEA output port, an output rate for each
 * message type and, for serial ports, a baud rate and parity. It sends these choices to _Interface
 * in one asynchronous configure call. The constructor fills every combo box and subscribes to
 * NmeaOutputEvent, and Dispose unsubscribes. Both incoming output text and the configure
 * completion can arrive off the UI thread, so each handler re-enters itself through Invoke before
 * touching controls. _Status reports the operation: begin on click, then success or fail on
 * completion.
 */
namespace Brimeto.Ssi.SampleApp.Controls
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Brimeto.Ssi.Interfaces;
    using Brimeto.Ssi.Interfaces.Gnss.NMEAOutput;

    /// <summary>
    /// Test ISsiNmeaOutputBeta interface
    /// </summary>
    internal class UCNmeaOutputBeta : UCNmeaOutputBetaBase
    {
        /// <summary>
        /// The constructor preselects 9600, so that value must stay in this list for the default to
        /// take effect.
        /// </summary>
        private static readonly int[] BaudRates = { 9600, 19200, 38400, 57600, 115200 };

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;
        private Label _lbBaudRate;
        private ComboBox comboBoxBaudRate;
        private ComboBox comboBoxParity;
        private Label _lbParity;
        private GroupBox groupBoxSerialPortSettings;
        private GroupBox groupBoxMessageType;
        private Label labelGGA;
        private Label labelGSV;
        private Label labelGST;
        private ComboBox comboBoxGGA;
        private ComboBox comboBoxGST;
        private ComboBox comboBoxGSV;
        private GroupBox groupBoxType;
        private Button buttoConfigureNmeaOutput;
        private ComboBox comboBoxNmeaDevicePort;
        private Label labelRMC;
        private ComboBox comboBoxRMC;
        private GroupBox groupBox1;
        private Panel panel1;

        private Label labelNmeaOutput;
        private TextBox textBoxNmeaOuput;
        private Label labelZDA;
        private ComboBox comboBoxZDA;
        private Label labelGGK;
        private Label labelVTG;
        private ComboBox comboBoxGGK;
        private ComboBox comboBoxVTG;
        private Label labelGSA;
        private ComboBox comboBoxGSA;
        private Label labelGNS;
        private ComboBox comboBoxGNS;
        private Label labelGLL;
        private ComboBox comboBoxGLL;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // This detaches the handler so the interface no longer calls into this control's
                // text box after disposal.
                _Interface.NmeaOutputEvent -= this.OnNmeaOutputEvent;

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        public UCNmeaOutputBeta(IStatusDisplay statusDisplay, ISsiNmeaOutputBeta nmeaOutputBeta)
            : base(statusDisplay, nmeaOutputBeta)
        {
            this.InitializeComponent();

            // Each box gets its own array from a separate GetValues call. Binding several boxes to
            // one list object would share one currency position, and therefore one selection.
            this.comboBoxGGA.DataSource = Enum.GetValues(typeof (OutputRate));
            this.comboBoxGST.DataSource = Enum.GetValues(typeof(OutputRate));
            this.comboBoxGSV.DataSource = Enum.GetValues(typeof(OutputRate));
            this.comboBoxRMC.DataSource = Enum.GetValues(typeof(OutputRate));
            this.comboBoxGGK.DataSource = Enum.GetValues(typeof(OutputRate));
            this.comboBoxVTG.DataSource = Enum.GetValues(typeof(OutputRate));
            this.comboBoxZDA.DataSource = Enum.GetValues(typeof(OutputRate));
            this.comboBoxGLL.DataSource = Enum.GetValues(typeof(OutputRate));
            this.comboBoxGNS.DataSource = Enum.GetValues(typeof(OutputRate));
            this.comboBoxGSA.DataSource = Enum.GetValues(typeof(OutputRate));

            _Interface.NmeaOutputEvent += this.OnNmeaOutputEvent;
            // Filling the port box and selecting an entry raises SelectedIndexChanged, which shows
            // or hides the serial settings group to match the port.
            this.InitComboBoxNmeaDevicePort(this.comboBoxNmeaDevicePort);

            // Items are stored as Parity values, so the click handler can cast SelectedItem
            // straight back to Parity.
            comboBoxParity.Items.Add(Parity.Even);
            comboBoxParity.Items.Add(Parity.Odd);
            comboBoxParity.Items.Add(Parity.None);
            comboBoxParity.SelectedItem = Parity.Even;

            foreach(var item in BaudRates)
            {
                comboBoxBaudRate.Items.Add(item);
            }
            // The boxed int is matched against the added items by value, so the 9600 entry is
            // selected.
            comboBoxBaudRate.SelectedItem = 9600;

        }
        /// <summary>
        /// When raised on another thread, the same method is re-run on the UI thread with the same
        /// arguments. The return stops the rest from also running on the calling thread.
        /// </summary>
        private void OnNmeaOutputEvent(object sender, NmeaOutputEventArgs nmeaOutputEventArgs)
        {

            if (InvokeRequired)
            {
                Invoke(new Action<object, NmeaOutputEventArgs>(OnNmeaOutputEvent), sender, nmeaOutputEventArgs);
                return;
            }

            // Growth is capped by clearing everything rather than trimming. For example, at 1001
            // lines the next event clears the box and then appends only its own text.
            if (textBoxNmeaOuput.Lines.Length > 1000)
            {
                textBoxNmeaOuput.Clear();
            }

            // Output is appended as given, so any line breaks must come from the event text
            // itself.
            textBoxNmeaOuput.AppendText(nmeaOutputEventArgs.Output);
        }

        private void InitComboBoxNmeaDevicePort(ComboBox comboBox)
        {
            foreach(object item in _Interface.ListSupportedNmeaDevicePort())
            {
                comboBox.Items.Add(item);
            }

            // The second entry becomes the default only when at least two ports exist. With zero
            // or one port nothing is preselected.
            if (comboBox.Items.Count >1 )
                comboBox.SelectedIndex = 1;
        }

        /// <summary>
        /// The settings object is built from the current selections. Any exception thrown while
        /// creating it, casting selections or starting the call is reported as a failure, and
        /// completion is handled later by OnNmeaOutputCompleted.
        /// </summary>
        private void ButtonStartNmeaOutputClick(object sender, EventArgs e)
        {
            try
            {
                _Status.SetOperationBegin("Configure Nmea Output");
                var settings = _Interface.CreateNmeaOutputSettings((NmeaDevicePort)comboBoxNmeaDevicePort.SelectedItem);
                // Only the two serial ports get baud rate and parity. The cast below expects
                // CreateNmeaOutputSettings to return serial settings for them.
                if( Equals(comboBoxNmeaDevicePort.SelectedItem, NmeaDevicePort.SerialOne)
                    || Equals(comboBoxNmeaDevicePort.SelectedItem, NmeaDevicePort.SerialTwo) )
                {
                    var nmeaSerialOutputSettings = (INmeaSerialOutputSettings)settings;
                    nmeaSerialOutputSettings.Baudrate = (int)comboBoxBaudRate.SelectedItem;
                    nmeaSerialOutputSettings.Parity = (Parity)comboBoxParity.SelectedItem;
                }


                settings.GGAOutputRate = (OutputRate)comboBoxGGA.SelectedItem;
                settings.GSTOutputRate = (OutputRate)comboBoxGST.SelectedItem;
                settings.GSVOutputRate = (OutputRate)comboBoxGSV.SelectedItem;
                settings.RMCOutputRate = (OutputRate)comboBoxRMC.SelectedItem;
                settings.GGKOutputRate = (OutputRate)comboBoxGGK.SelectedItem;
                settings.VTGOutputRate = (OutputRate)comboBoxVTG.SelectedItem;
                settings.ZDAOutputRate = (OutputRate)comboBoxZDA.SelectedItem;
                settings.GLLOutputRate = (OutputRate)comboBoxGLL.SelectedItem;
                settings.GNSOutputRate = (OutputRate)comboBoxGNS.SelectedItem;
                settings.GSAOutputRate = (OutputRate)comboBoxGSA.SelectedItem;
                settings.DevicePort = (NmeaDevicePort)comboBoxNmeaDevicePort.SelectedItem;

                // This call returns immediately. The callback passed here finishes the operation.
                _Interface.BeginConfigureNmeaOutput(settings, OnNmeaOutputCompleted);
            }
            catch( Exception exception )
            {
                _Status.SetOperationFail("Operation", exception);
            }
            
        }

        /// <summary>
        /// EndConfigureNmeaOutput is what surfaces the outcome, so any error from the device
        /// configuration is caught here and reported as a failure.
        /// </summary>
        private void OnNmeaOutputCompleted(IAsyncResult ar)
        {
            if( InvokeRequired )
            {
                Invoke(new Action<IAsyncResult>(OnNmeaOutputCompleted), ar);
                return;
            }

            try
            {
                _Interface.EndConfigureNmeaOutput(ar);
                _Status.SetOperationSuccess("Configure Nmea Output");
            }
            catch( Exception exception )
            {
                _Status.SetOperationFail("Configure Nmea Output", exception);
            }
        }

        private void comboBoxNmeaDevicePort_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ports not named in either test leave the group's visibility unchanged.
            if (Equals(comboBoxNmeaDevicePort.SelectedItem, NmeaDevicePort.SerialOne)
                   || Equals(comboBoxNmeaDevicePort.SelectedItem, NmeaDevicePort.SerialTwo))
            {
                this.groupBoxSerialPortSettings.Show();
            }

            if (Equals(comboBoxNmeaDevicePort.SelectedItem, NmeaDevicePort.BluetoothOne)
                 || Equals(comboBoxNmeaDevicePort.SelectedItem, NmeaDevicePort.BluetoothTwo)
                 || Equals(comboBoxNmeaDevicePort.SelectedItem, NmeaDevicePort.BluetoothThree)
                 || Equals(comboBoxNmeaDevicePort.SelectedItem, NmeaDevicePort.ControllerEvent) )
            {
                this.groupBoxSerialPortSettings.Hide();
            }
        }

        #region Component Designer generated code

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            this._lbBaudRate = new System.Windows.Forms.Label();
            this.comboBoxBaudRate = new System.Windows.Forms.ComboBox();
            this.comboBoxParity = new System.Windows.Forms.ComboBox();
            this._lbParity = new System.Windows.Forms.Label();
            this.groupBoxSerialPortSettings = new System.Windows.Forms.GroupBox();
            this.groupBoxMessageType = new System.Windows.Forms.GroupBox();
            this.labelGSA = new System.Windows.Forms.Label();
            this.comboBoxGSA = new System.Windows.Forms.ComboBox();
            this.labelGNS = new System.Windows.Forms.Label();
            this.comboBoxGNS = new System.Windows.Forms.ComboBox();
            this.labelGLL = new System.Windows.Forms.Label();
            this.comboBoxGLL = new System.Windows.Forms.ComboBox();
            this.labelZDA = new System.Windows.Forms.Label();
            this.comboBoxZDA = new System.Windows.Forms.ComboBox();
            this.labelGGK = new System.Windows.Forms.Label();
            this.labelVTG = new System.Windows.Forms.Label();
            this.comboBoxGGK = new System.Windows.Forms.ComboBox();
            this.comboBoxVTG = new System.Windows.Forms.ComboBox();
            this.labelRMC = new System.Windows.Forms.Label();
            this.comboBoxRMC = new System.Windows.Forms.ComboBox();
            this.labelGST = new System.Windows.Forms.Label();
            this.labelGGA = new System.Windows.Forms.Label();
            this.labelGSV = new System.Windows.Forms.Label();
            this.comboBoxGGA = new System.Windows.Forms.ComboBox();
            this.comboBoxGST = new System.Windows.Forms.ComboBox();
            this.comboBoxGSV = new System.Windows.Forms.ComboBox();
            this.groupBoxType = new System.Windows.Forms.GroupBox();
            this.comboBoxNmeaDevicePort = new System.Windows.Forms.ComboBox();
            this.buttoConfigureNmeaOutput = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelNmeaOutput = new System.Windows.Forms.Label();
            this.textBoxNmeaOuput = new System.Windows.Forms.TextBox();
            this.groupBoxSerialPortSettings.SuspendLayout();
            this.groupBoxMessageType.SuspendLayout();
            this.groupBoxType.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _lbBaudRate
            // 
            this._lbBaudRate.AutoSize = true;
            this._lbBaudRate.Location = new System.Drawing.Point(7, 16);
            this._lbBaudRate.Name = "_lbBaudRate";
            this._lbBaudRate.Size = new System.Drawing.Size(61, 13);
            this._lbBaudRate.TabIndex = 6;
            this._lbBaudRate.Text = "Baud Rate:";
            // 
            // comboBoxBaudRate
            // 
            this.comboBoxBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBaudRate.FormattingEnabled = true;
            this.comboBoxBaudRate.Location = new System.Drawing.Point(74, 13);
            this.comboBoxBaudRate.Name = "comboBoxBaudRate";
            this.comboBoxBaudRate.Size = new System.Drawing.Size(134, 21);
            this.comboBoxBaudRate.TabIndex = 20;
            // 
            // comboBoxParity
            // 
            this.comboBoxParity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxParity.FormattingEnabled = true;
            this.comboBoxParity.Location = new System.Drawing.Point(74, 40);
            this.comboBoxParity.Name = "comboBoxParity";
            this.comboBoxParity.Size = new System.Drawing.Size(134, 21);
            this.comboBoxParity.TabIndex = 21;
            // 
            // _lbParity
            // 
            this._lbParity.AutoSize = true;
            this._lbParity.Location = new System.Drawing.Point(7, 43);
            this._lbParity.Name = "_lbParity";
            this._lbParity.Size = new System.Drawing.Size(36, 13);
            this._lbParity.TabIndex = 23;
            this._lbParity.Text = "Parity:";
            // 
            // groupBoxSerialPortSettings
            // 
            this.groupBoxSerialPortSettings.Controls.Add(this._lbBaudRate);
            this.groupBoxSerialPortSettings.Controls.Add(this._lbParity);
            this.groupBoxSerialPortSettings.Controls.Add(this.comboBoxParity);
            this.groupBoxSerialPortSettings.Controls.Add(this.comboBoxBaudRate);
            this.groupBoxSerialPortSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxSerialPortSettings.Location = new System.Drawing.Point(3, 346);
            this.groupBoxSerialPortSettings.Name = "groupBoxSerialPortSettings";
            this.groupBoxSerialPortSettings.Size = new System.Drawing.Size(214, 69);
            this.groupBoxSerialPortSettings.TabIndex = 25;
            this.groupBoxSerialPortSettings.TabStop = false;
            this.groupBoxSerialPortSettings.Text = "Serial Port Settings:";
            // 
            // groupBoxMessageType
            // 
            this.groupBoxMessageType.Controls.Add(this.labelGSA);
            this.groupBoxMessageType.Controls.Add(this.comboBoxGSA);
            this.groupBoxMessageType.Controls.Add(this.labelGNS);
            this.groupBoxMessageType.Controls.Add(this.comboBoxGNS);
            this.groupBoxMessageType.Controls.Add(this.labelGLL);
            this.groupBoxMessageType.Controls.Add(this.comboBoxGLL);
            this.groupBoxMessageType.Controls.Add(this.labelZDA);
            this.groupBoxMessageType.Controls.Add(this.comboBoxZDA);
            this.groupBoxMessageType.Controls.Add(this.labelGGK);
            this.groupBoxMessageType.Controls.Add(this.labelVTG);
            this.groupBoxMessageType.Controls.Add(this.comboBoxGGK);
            this.groupBoxMessageType.Controls.Add(this.comboBoxVTG);
            this.groupBoxMessageType.Controls.Add(this.labelRMC);
            this.groupBoxMessageType.Controls.Add(this.comboBoxRMC);
            this.groupBoxMessageType.Controls.Add(this.labelGST);
            this.groupBoxMessageType.Controls.Add(this.labelGGA);
            this.groupBoxMessageType.Controls.Add(this.labelGSV);
            this.groupBoxMessageType.Controls.Add(this.comboBoxGGA);
            this.groupBoxMessageType.Controls.Add(this.comboBoxGST);
            this.groupBoxMessageType.Controls.Add(this.comboBoxGSV);
            this.groupBoxMessageType.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxMessageType.Location = new System.Drawing.Point(3, 60);
            this.groupBoxMessageType.Name = "groupBoxMessageType";
            this.groupBoxMessageType.Size = new System.Drawing.Size(214, 286);
            this.groupBoxMessageType.TabIndex = 27;
            this.groupBoxMessageType.TabStop = false;
            this.groupBoxMessageType.Text = "Message Type:";
            // 
            // labelGSA
            // 
            this.labelGSA.AutoSize = true;
            this.labelGSA.Location = new System.Drawing.Point(8, 259);
            this.labelGSA.Name = "labelGSA";
            this.labelGSA.Size = new System.Drawing.Size(32, 13);
            this.labelGSA.TabIndex = 55;
            this.labelGSA.Text = "GSA:";
            // 
            // comboBoxGSA
            // 
            this.comboBoxGSA.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxGSA.FormattingEnabled = true;
            this.comboBoxGSA.Location = new System.Drawing.Point(46, 256);
            this.comboBoxGSA.Name = "comboBoxGSA";
            this.comboBoxGSA.Size = new System.Drawing.Size(162, 21);
            this.comboBoxGSA.TabIndex = 56;
            // 
            // labelGNS
            // 
            this.labelGNS.AutoSize = true;
            this.labelGNS.Location = new System.Drawing.Point(8, 233);
            this.labelGNS.Name = "labelGNS";
            this.labelGNS.Size = new System.Drawing.Size(33, 13);
            this.labelGNS.TabIndex = 53;
            this.labelGNS.Text = "GNS:";
            // 
            // comboBoxGNS
            // 
            this.comboBoxGNS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxGNS.FormattingEnabled = true;
            this.comboBoxGNS.Location = new System.Drawing.Point(47, 229);
            this.comboBoxGNS.Name = "comboBoxGNS";
            this.comboBoxGNS.Size = new System.Drawing.Size(162, 21);
            this.comboBoxGNS.TabIndex = 54;
            // 
            // labelGLL
            // 
            this.labelGLL.AutoSize = true;
            this.labelGLL.Location = new System.Drawing.Point(8, 205);
            this.labelGLL.Name = "labelGLL";
            this.labelGLL.Size = new System.Drawing.Size(30, 13);
            this.labelGLL.TabIndex = 51;
            this.labelGLL.Text = "GLL:";
            // 
            // comboBoxGLL
            // 
            this.comboBoxGLL.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxGLL.FormattingEnabled = true;
            this.comboBoxGLL.Location = new System.Drawing.Point(46, 202);
            this.comboBoxGLL.Name = "comboBoxGLL";
            this.comboBoxGLL.Size = new System.Drawing.Size(162, 21);
            this.comboBoxGLL.TabIndex = 52;
            // 
            // labelZDA
            // 
            this.labelZDA.AutoSize = true;
            this.labelZDA.Location = new System.Drawing.Point(7, 178);
            this.labelZDA.Name = "labelZDA";
            this.labelZDA.Size = new System.Drawing.Size(32, 13);
            this.labelZDA.TabIndex = 49;
            this.labelZDA.Text = "ZDA:";
            // 
            // comboBoxZDA
            // 
            this.comboBoxZDA.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxZDA.FormattingEnabled = true;
            this.comboBoxZDA.Location = new System.Drawing.Point(45, 175);
            this.comboBoxZDA.Name = "comboBoxZDA";
            this.comboBoxZDA.Size = new System.Drawing.Size(162, 21);
            this.comboBoxZDA.TabIndex = 50;
            // 
            // labelGGK
            // 
            this.labelGGK.AutoSize = true;
            this.labelGGK.Location = new System.Drawing.Point(7, 97);
            this.labelGGK.Name = "labelGGK";
            this.labelGGK.Size = new System.Drawing.Size(33, 13);
            this.labelGGK.TabIndex = 46;
            this.labelGGK.Text = "GGK:";
            // 
            // labelVTG
            // 
            this.labelVTG.AutoSize = true;
            this.labelVTG.Location = new System.Drawing.Point(8, 151);
            this.labelVTG.Name = "labelVTG";
            this.labelVTG.Size = new System.Drawing.Size(32, 13);
            this.labelVTG.TabIndex = 45;
            this.labelVTG.Text = "VTG:";
            // 
            // comboBoxGGK
            // 
            this.comboBoxGGK.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxGGK.FormattingEnabled = true;
            this.comboBoxGGK.Location = new System.Drawing.Point(45, 94);
            this.comboBoxGGK.Name = "comboBoxGGK";
            this.comboBoxGGK.Size = new System.Drawing.Size(162, 21);
            this.comboBoxGGK.TabIndex = 47;
            // 
            // comboBoxVTG
            // 
            this.comboBoxVTG.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxVTG.FormattingEnabled = true;
            this.comboBoxVTG.Location = new System.Drawing.Point(46, 148);
            this.comboBoxVTG.Name = "comboBoxVTG";
            this.comboBoxVTG.Size = new System.Drawing.Size(162, 21);
            this.comboBoxVTG.TabIndex = 48;
            // 
            // labelRMC
            // 
            this.labelRMC.AutoSize = true;
            this.labelRMC.Location = new System.Drawing.Point(7, 124);
            this.labelRMC.Name = "labelRMC";
            this.labelRMC.Size = new System.Drawing.Size(34, 13);
            this.labelRMC.TabIndex = 43;
            this.labelRMC.Text = "RMC:";
            // 
            // comboBoxRMC
            // 
            this.comboBoxRMC.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRMC.FormattingEnabled = true;
            this.comboBoxRMC.Location = new System.Drawing.Point(45, 121);
            this.comboBoxRMC.Name = "comboBoxRMC";
            this.comboBoxRMC.Size = new System.Drawing.Size(162, 21);
            this.comboBoxRMC.TabIndex = 44;
            // 
            // labelGST
            // 
            this.labelGST.AutoSize = true;
            this.labelGST.Location = new System.Drawing.Point(7, 43);
            this.labelGST.Name = "labelGST";
            this.labelGST.Size = new System.Drawing.Size(32, 13);
            this.labelGST.TabIndex = 37;
            this.labelGST.Text = "GST:";
            // 
            // labelGGA
            // 
            this.labelGGA.AutoSize = true;
            this.labelGGA.Location = new System.Drawing.Point(6, 16);
            this.labelGGA.Name = "labelGGA";
            this.labelGGA.Size = new System.Drawing.Size(33, 13);
            this.labelGGA.TabIndex = 28;
            this.labelGGA.Text = "GGA:";
            // 
            // labelGSV
            // 
            this.labelGSV.AutoSize = true;
            this.labelGSV.Location = new System.Drawing.Point(7, 70);
            this.labelGSV.Name = "labelGSV";
            this.labelGSV.Size = new System.Drawing.Size(32, 13);
            this.labelGSV.TabIndex = 29;
            this.labelGSV.Text = "GSV:";
            // 
            // comboBoxGGA
            // 
            this.comboBoxGGA.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxGGA.FormattingEnabled = true;
            this.comboBoxGGA.Location = new System.Drawing.Point(45, 13);
            this.comboBoxGGA.Name = "comboBoxGGA";
            this.comboBoxGGA.Size = new System.Drawing.Size(162, 21);
            this.comboBoxGGA.TabIndex = 37;
            // 
            // comboBoxGST
            // 
            this.comboBoxGST.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxGST.FormattingEnabled = true;
            this.comboBoxGST.Location = new System.Drawing.Point(45, 40);
            this.comboBoxGST.Name = "comboBoxGST";
            this.comboBoxGST.Size = new System.Drawing.Size(162, 21);
            this.comboBoxGST.TabIndex = 41;
            // 
            // comboBoxGSV
            // 
            this.comboBoxGSV.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxGSV.FormattingEnabled = true;
            this.comboBoxGSV.Location = new System.Drawing.Point(45, 67);
            this.comboBoxGSV.Name = "comboBoxGSV";
            this.comboBoxGSV.Size = new System.Drawing.Size(162, 21);
            this.comboBoxGSV.TabIndex = 42;
            // 
            // groupBoxType
            // 
            this.groupBoxType.Controls.Add(this.comboBoxNmeaDevicePort);
            this.groupBoxType.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxType.Location = new System.Drawing.Point(3, 16);
            this.groupBoxType.Name = "groupBoxType";
            this.groupBoxType.Size = new System.Drawing.Size(214, 44);
            this.groupBoxType.TabIndex = 28;
            this.groupBoxType.TabStop = false;
            this.groupBoxType.Text = "General Settings";
            // 
            // comboBoxNmeaDevicePort
            // 
            this.comboBoxNmeaDevicePort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxNmeaDevicePort.FormattingEnabled = true;
            this.comboBoxNmeaDevicePort.Location = new System.Drawing.Point(10, 17);
            this.comboBoxNmeaDevicePort.Name = "comboBoxNmeaDevicePort";
            this.comboBoxNmeaDevicePort.Size = new System.Drawing.Size(198, 21);
            this.comboBoxNmeaDevicePort.TabIndex = 0;
            this.comboBoxNmeaDevicePort.SelectedIndexChanged += new System.EventHandler(this.comboBoxNmeaDevicePort_SelectedIndexChanged);
            // 
            // buttoConfigureNmeaOutput
            // 
            this.buttoConfigureNmeaOutput.Location = new System.Drawing.Point(0, 3);
            this.buttoConfigureNmeaOutput.Name = "buttoConfigureNmeaOutput";
            this.buttoConfigureNmeaOutput.Size = new System.Drawing.Size(75, 23);
            this.buttoConfigureNmeaOutput.TabIndex = 29;
            this.buttoConfigureNmeaOutput.Text = "Configure";
            this.buttoConfigureNmeaOutput.UseVisualStyleBackColor = true;
            this.buttoConfigureNmeaOutput.Click += new System.EventHandler(this.ButtonStartNmeaOutputClick);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.panel1);
            this.groupBox1.Controls.Add(this.groupBoxSerialPortSettings);
            this.groupBox1.Controls.Add(this.groupBoxMessageType);
            this.groupBox1.Controls.Add(this.groupBoxType);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(220, 511);
            this.groupBox1.TabIndex = 30;
            this.groupBox1.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.buttoConfigureNmeaOutput);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(3, 415);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(214, 29);
            this.panel1.TabIndex = 29;
            // 
            // labelNmeaOutput
            // 
            this.labelNmeaOutput.AutoSize = true;
            this.labelNmeaOutput.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelNmeaOutput.Location = new System.Drawing.Point(220, 0);
            this.labelNmeaOutput.Name = "labelNmeaOutput";
            this.labelNmeaOutput.Size = new System.Drawing.Size(70, 13);
            this.labelNmeaOutput.TabIndex = 32;
            this.labelNmeaOutput.Text = "Nmea Ouput:";
            // 
            // textBoxNmeaOuput
            // 
            this.textBoxNmeaOuput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxNmeaOuput.Location = new System.Drawing.Point(220, 13);
            this.textBoxNmeaOuput.Multiline = true;
            this.textBoxNmeaOuput.Name = "textBoxNmeaOuput";
            this.textBoxNmeaOuput.ReadOnly = true;
            this.textBoxNmeaOuput.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxNmeaOuput.Size = new System.Drawing.Size(541, 498);
            this.textBoxNmeaOuput.TabIndex = 33;
            // 
            // UCNmeaOutputBeta
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textBoxNmeaOuput);
            this.Controls.Add(this.labelNmeaOutput);
            this.Controls.Add(this.groupBox1);
            this.Name = "UCNmeaOutputBeta";
            this.Size = new System.Drawing.Size(761, 511);
            this.groupBoxSerialPortSettings.ResumeLayout(false);
            this.groupBoxSerialPortSettings.PerformLayout();
            this.groupBoxMessageType.ResumeLayout(false);
            this.groupBoxMessageType.PerformLayout();
            this.groupBoxType.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
