/*
 * Lets the user choose a WiFi mode, fill in the parameters that mode supports and send them, and
 * read back the current settings into a disabled view. The constructor creates two
 * WifiSettingsControl editors over the same interface and docks them into the Set and Get panels.
 * On load both mode boxes are bound to the supported modes, and the Set box's handler rebuilds the
 * editable parameter list for each mode. Set and Get each report begin to the status display,
 * start a Begin call, and report success or failure from the completion callback after End.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Brimeto.Ssi.Interfaces.WifiConfiguration;

namespace Brimeto.Ssi.SampleApp.Controls
{
    internal class UCWifiConfigurationBase : UCBase<ISsiWifiConfiguration>
    {
        public UCWifiConfigurationBase()
        {
        }

        protected UCWifiConfigurationBase(IStatusDisplay status, ISsiWifiConfiguration wifiConfiguration) : base(status, wifiConfiguration)
        {
        }
    }

    internal class UCWifiConfiguration : UCWifiConfigurationBase
    {
        private const string CmdGet = "Get WiFi configuration";
        private const string CmdSet = "Set WiFi configuration";
        private readonly WifiSettingsControl _paramControlGet;
        private readonly WifiSettingsControl _paramControlSet;
        private IContainer components;
        private Button buttonSet;
        private GroupBox groupBox1;
        private GroupBox groupBoxGetWiFiConfiguration;
        private Button buttonGet;
        private Label label2;
        private Label label1;
        private ComboBox comboBoxModeSet;
        private ComboBox comboBoxModeGet;
        private Panel panelSetConfig;
        private Panel panelGetConfig;

        public UCWifiConfiguration(IStatusDisplay statusDisplay, ISsiWifiConfiguration wifiConfiguration) : base(
            statusDisplay, wifiConfiguration)
        {
            InitializeComponent();

            // Separate editors keep a read from overwriting parameters the user is still editing
            // on the Set side.
            _paramControlGet = new WifiSettingsControl(wifiConfiguration)
            {
                Dock = DockStyle.Fill
            };
            _paramControlSet = new WifiSettingsControl(wifiConfiguration) {Dock = DockStyle.Fill};

            panelGetConfig.Controls.Add(_paramControlGet);
            panelSetConfig.Controls.Add(_paramControlSet);
        } 

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Each box gets its own array, so each has its own binding and selection; one shared
            // source would make both boxes move together.
            comboBoxModeGet.DataSource = _Interface.ListSupportedWifiModes().ToArray();
            comboBoxModeSet.DataSource = _Interface.ListSupportedWifiModes().ToArray();

            // The Get side is display-only: its mode box and editor change only when a read
            // completes.
            comboBoxModeGet.Enabled = false;
            _paramControlGet.Enabled = false;

            // Subscribed after the DataSource is bound, so the change raised by binding does not
            // reach this handler; it is called once here for the mode the box already shows.
            comboBoxModeSet.SelectedIndexChanged += ComboBoxModeSetOnSelectedIndexChanged;
            ComboBoxModeSetOnSelectedIndexChanged(comboBoxModeSet, EventArgs.Empty);
        }

        private void ComboBoxModeSetOnSelectedIndexChanged(object sender, EventArgs e)
        {
            // The cast relies on the bound items being WifiMode values.
            var mode = (WifiMode) comboBoxModeSet.SelectedItem;

            _paramControlSet.Mode = mode;
            // Each supported parameter type gets a new parameter from the interface, so switching
            // mode drops earlier edits; Select is deferred, so CreateWifiParameter runs whenever
            // the sequence is enumerated.
            _paramControlSet.Parameters =
                _Interface.ListSupportedWifiParameterTypes(mode).Select(p => _Interface.CreateWifiParameter(p));
        }

        private void SetConfig()
        {
            // Built from the editor's mode and parameters at the moment Set is clicked.
            var wifiSetting = new WifiSettings(_paramControlSet.Mode, _paramControlSet.Parameters);

            _Status.SetOperationBegin(CmdSet);
            _Interface.BeginSetWifiSettings(wifiSetting, OnSetConfigCompleted);
        }

        private void OnSetConfigCompleted(IAsyncResult ar)
        {
            try
            {
                // Failures of the request surface here and are reported as a failed set.
                _Interface.EndSetWifiSettings(ar);
                _Status.SetOperationSuccess(CmdSet);
            }
            catch (Exception e)
            {
                _Status.SetOperationFail(CmdSet, e);
            }
        }

        private void GetConfig()
        {
            _Status.SetOperationBegin(CmdGet);
            _Interface.BeginGetWifiSettings(OnGetconfigCompleted);
        }

        private void OnGetconfigCompleted(IAsyncResult ar)
        {
            if (this.InvokeRequired)
            {
                // Re-enters on the UI thread and blocks until done, so the Get controls and status
                // display are only touched there.
                this.Invoke((new AsyncCallback(this.OnGetconfigCompleted)), new object[] { ar });
                return;
            }
            try
            {
                var wifiConfig = _Interface.EndGetWifiSettings(ar);

                // comboBoxModeGet has no SelectedIndexChanged handler, so selecting the returned
                // mode only changes what it shows.
                comboBoxModeGet.SelectedItem = wifiConfig.Mode;
                _paramControlGet.Mode = wifiConfig.Mode;
                // Only reached when End succeeds, so a failed read leaves the previous settings on
                // screen.
                _paramControlGet.Parameters = wifiConfig.Parameters;

                _Status.SetOperationSuccess(CmdGet);
            }
            catch (Exception e)
            {
                _Status.SetOperationFail(CmdGet, e);
            }
        }

        private void ButtonSetOnClick(object sender, EventArgs e)
        {
            SetConfig();
        }

        private void ButtonGetOnClick(object sender, EventArgs e)
        {
            GetConfig();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Places the Set group on the left and the Get group on the right, each holding a mode
        /// box, a Mode label, a button and an empty panel that the constructor fills with an
        /// editor. Only the buttons get handlers here; the Set mode box is wired in OnLoad.
        /// </summary>
        private void InitializeComponent()
        {
            buttonSet = new Button();
            groupBox1 = new GroupBox();
            panelSetConfig = new Panel();
            label1 = new Label();
            comboBoxModeSet = new ComboBox();
            groupBoxGetWiFiConfiguration = new GroupBox();
            panelGetConfig = new Panel();
            label2 = new Label();
            comboBoxModeGet = new ComboBox();
            buttonGet = new Button();
            groupBox1.SuspendLayout();
            groupBoxGetWiFiConfiguration.SuspendLayout();
            SuspendLayout();
            // buttonSet
            buttonSet.Location = new System.Drawing.Point(136, 177);
            buttonSet.Name = "buttonSet";
            buttonSet.Size = new System.Drawing.Size(75, 23);
            buttonSet.TabIndex = 0;
            buttonSet.Text = "Set";
            buttonSet.UseVisualStyleBackColor = true;
            buttonSet.Click += ButtonSetOnClick;
            // groupBox1
            groupBox1.Controls.Add(panelSetConfig);
            groupBox1.Controls.Add(label1);
            groupBox1.Controls.Add(comboBoxModeSet);
            groupBox1.Controls.Add(buttonSet);
            groupBox1.Location = new System.Drawing.Point(3, 3);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(217, 206);
            groupBox1.TabIndex = 7;
            groupBox1.TabStop = false;
            groupBox1.Text = "Set WiFi Configuration";
            // panelSetConfig
            panelSetConfig.Location = new System.Drawing.Point(6, 46);
            panelSetConfig.Name = "panelSetConfig";
            panelSetConfig.Size = new System.Drawing.Size(205, 125);
            panelSetConfig.TabIndex = 3;
            // label1
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(6, 22);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(37, 13);
            label1.TabIndex = 2;
            label1.Text = "Mode:";
            // comboBoxModeSet
            comboBoxModeSet.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxModeSet.FormattingEnabled = true;
            comboBoxModeSet.Location = new System.Drawing.Point(73, 19);
            comboBoxModeSet.Name = "comboBoxModeSet";
            comboBoxModeSet.Size = new System.Drawing.Size(121, 21);
            comboBoxModeSet.TabIndex = 1;
            // groupBoxGetWiFiConfiguration
            groupBoxGetWiFiConfiguration.Controls.Add(panelGetConfig);
            groupBoxGetWiFiConfiguration.Controls.Add(label2);
            groupBoxGetWiFiConfiguration.Controls.Add(comboBoxModeGet);
            groupBoxGetWiFiConfiguration.Controls.Add(buttonGet);
            groupBoxGetWiFiConfiguration.Location = new System.Drawing.Point(226, 3);
            groupBoxGetWiFiConfiguration.Name = "groupBoxGetWIFIConfiguration";
            groupBoxGetWiFiConfiguration.Size = new System.Drawing.Size(217, 206);
            groupBoxGetWiFiConfiguration.TabIndex = 8;
            groupBoxGetWiFiConfiguration.TabStop = false;
            groupBoxGetWiFiConfiguration.Text = "Get WiFi Configuration";
            // panelGetConfig
            panelGetConfig.Location = new System.Drawing.Point(6, 46);
            panelGetConfig.Name = "panelGetConfig";
            panelGetConfig.Size = new System.Drawing.Size(205, 125);
            panelGetConfig.TabIndex = 4;
            // label2
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(6, 22);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(37, 13);
            label2.TabIndex = 3;
            label2.Text = "Mode:";
            // comboBoxModeGet
            comboBoxModeGet.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxModeGet.FormattingEnabled = true;
            comboBoxModeGet.Location = new System.Drawing.Point(76, 19);
            comboBoxModeGet.Name = "comboBoxModeGet";
            comboBoxModeGet.Size = new System.Drawing.Size(121, 21);
            comboBoxModeGet.TabIndex = 2;
            // buttonGet
            buttonGet.Location = new System.Drawing.Point(136, 177);
            buttonGet.Name = "buttonGet";
            buttonGet.Size = new System.Drawing.Size(75, 23);
            buttonGet.TabIndex = 0;
            buttonGet.Text = "Get";
            buttonGet.UseVisualStyleBackColor = true;
            buttonGet.Click += ButtonGetOnClick;
            // UCWifiConfiguration
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(groupBoxGetWiFiConfiguration);
            Controls.Add(groupBox1);
            Name = "UCWIFIConfiguration";
            Size = new System.Drawing.Size(447, 212);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            groupBoxGetWiFiConfiguration.ResumeLayout(false);
            groupBoxGetWiFiConfiguration.PerformLayout();
            ResumeLayout(false);
        }
    }
}
