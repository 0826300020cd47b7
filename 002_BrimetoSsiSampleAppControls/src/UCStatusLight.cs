/*
 * Lets the user pick a status light type, edit a configuration for it and send it to the device,
 * and read back the device's current configuration for that type. On load the type box is filled
 * from the interface's supported types, the first is selected, and a read starts at once. Set and
 * Get both use Begin/End pairs: the status display is told the operation began, and the completion
 * callback hops onto the UI thread before calling End and reporting success or failure under the
 * same command text. The editable Set control holds what is sent, and the read-only Get control
 * shows what came back.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Brimeto.Ssi.Interfaces.StatusLight;

namespace Brimeto.Ssi.SampleApp.Controls
{
    class UCStatusLightBase : UCBase<ISsiStatusLight>
    {
        public UCStatusLightBase()
        {
        }

        protected UCStatusLightBase(IStatusDisplay status, ISsiStatusLight statusLight) : base(status, statusLight)
        {
        }
    }

    class UCStatusLight : UCStatusLightBase
    {
        private const string CmdSet = "Setting Status Light Configuration";
        private const string CmdGet = "Getting Status Light Configuration";
        private IContainer components;
        private GroupBox groupBoxSetConfig;
        private TableLayoutPanel tableLayoutPanel1;
        private GroupBox groupBoxGetConfig;
        private StatusLightControl StatusLightControlSet;
        private Label labelMode;
        private ComboBox comboBoxStatusLightType;
        private Button buttonSet;
        private Button buttonGet;
        private StatusLightControl StatusLightControlGet;

        public UCStatusLight(IStatusDisplay statusDisplay, ISsiStatusLight statusLight) : base(statusDisplay, statusLight)
        {
            InitializeComponent();

            // The designer leaves both editors writable; the Get side only shows device results,
            // so it is locked here after InitializeComponent.
            StatusLightControlGet.ReadOnly = true;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            foreach (var statusLightMode in _Interface.ListSupportedStatusLightTypes())
            {
                comboBoxStatusLightType.Items.Add(statusLightMode);
            }

            // Selecting index 0 raises SelectedIndexChanged, which fills the Set editor with a
            // fresh configuration for the first type; with no supported types this assignment
            // throws ArgumentOutOfRangeException.
            comboBoxStatusLightType.SelectedIndex = 0;

            // The initial read uses the type just selected, so it must follow the filling of the
            // combo box.
            UpdateCurrentStatusLightConfiguration();
        }

        private void ButtonSetOnClick(object sender, EventArgs e)
        {
            var isc = StatusLightControlSet.StatusLightConfiguration;

            _Status.SetOperationBegin(CmdSet);
            _Interface.BeginSetStatusLightConfiguration(isc, OnSetStatusLightConfigurationCompleted);
        }

        private void OnSetStatusLightConfigurationCompleted(IAsyncResult ar)
        {
            if (this.InvokeRequired)
            {
                // Invoke runs this method again on the UI thread and blocks until it returns, so
                // End, the status update and any control access happen there.
                this.Invoke((new Action<IAsyncResult>(OnSetStatusLightConfigurationCompleted)), new object[] { ar });
                return;
            }

            try
            {
                // Any failure of the operation surfaces from End and is reported as a failed set.
                _Interface.EndSetStatusLightConfiguration(ar);
                _Status.SetOperationSuccess(CmdSet);
            }
            catch (Exception e)
            {
                _Status.SetOperationFail(CmdSet, e);
            }
        }

        private void ButtonGetOnClick(object sender, EventArgs e)
        {
            UpdateCurrentStatusLightConfiguration();
        }

        private void UpdateCurrentStatusLightConfiguration()
        {
            _Status.SetOperationBegin(CmdGet);
            // The read targets whatever type is chosen in the Set group, so Get follows that box;
            // the cast relies on the items being the StatusLightType values added on load.
            var statusLightType = (StatusLightType)comboBoxStatusLightType.SelectedItem;
            _Interface.BeginGetStatusLightConfiguration(statusLightType, OnGetStatusLightConfigurationCompleted);
        }

        private void OnGetStatusLightConfigurationCompleted(IAsyncResult ar)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((new Action<IAsyncResult>(OnGetStatusLightConfigurationCompleted)), new object[] { ar });
                return;
            }

            try
            {
                var sc = _Interface.EndGetStatusLightConfiguration(ar);
                // Only reached when End succeeds, so a failed read leaves the previous result on
                // screen.
                StatusLightControlGet.StatusLightConfiguration = sc;
                _Status.SetOperationSuccess(CmdGet);
            }
            catch (Exception e)
            {
                _Status.SetOperationFail(CmdGet, e);
            }
        }

        private void ComboBoxStatusLightStateOnSelectedIndexChanged(object sender, EventArgs e)
        {
            var statusLightMode = (StatusLightType) comboBoxStatusLightType.SelectedItem;

            // Changing type replaces the Set editor's content with a new configuration from the
            // interface, discarding any edits made for the old type.
            StatusLightControlSet.StatusLightConfiguration = _Interface.CreateStatusLightConfiguration(statusLightMode);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxSetConfig = new System.Windows.Forms.GroupBox();
            this.StatusLightControlSet = new Brimeto.Ssi.SampleApp.Controls.StatusLightControl();
            this.labelMode = new System.Windows.Forms.Label();
            this.comboBoxStatusLightType = new System.Windows.Forms.ComboBox();
            this.buttonSet = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxGetConfig = new System.Windows.Forms.GroupBox();
            this.buttonGet = new System.Windows.Forms.Button();
            this.StatusLightControlGet = new Brimeto.Ssi.SampleApp.Controls.StatusLightControl();
            this.groupBoxSetConfig.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBoxGetConfig.SuspendLayout();
            this.SuspendLayout();
            // groupBoxSetConfig
            this.groupBoxSetConfig.Controls.Add(this.StatusLightControlSet);
            this.groupBoxSetConfig.Controls.Add(this.labelMode);
            this.groupBoxSetConfig.Controls.Add(this.comboBoxStatusLightType);
            this.groupBoxSetConfig.Controls.Add(this.buttonSet);
            this.groupBoxSetConfig.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxSetConfig.Location = new System.Drawing.Point(3, 3);
            this.groupBoxSetConfig.Name = "groupBoxSetConfig";
            this.groupBoxSetConfig.Size = new System.Drawing.Size(258, 159);
            this.groupBoxSetConfig.TabIndex = 0;
            this.groupBoxSetConfig.TabStop = false;
            this.groupBoxSetConfig.Text = "Set StatusLight Configuration";
            // StatusLightControlSet
            this.StatusLightControlSet.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.StatusLightControlSet.Location = new System.Drawing.Point(6, 44);
            this.StatusLightControlSet.Name = "StatusLightControlSet";
            this.StatusLightControlSet.ReadOnly = false;
            this.StatusLightControlSet.Size = new System.Drawing.Size(246, 86);
            this.StatusLightControlSet.TabIndex = 3;
            // labelMode
            this.labelMode.AutoSize = true;
            this.labelMode.Location = new System.Drawing.Point(7, 20);
            this.labelMode.Name = "labelMode";
            this.labelMode.Size = new System.Drawing.Size(93, 13);
            this.labelMode.TabIndex = 2;
            this.labelMode.Text = "StatusLight Mode:";
            // comboBoxStatusLightType
            this.comboBoxStatusLightType.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.comboBoxStatusLightType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxStatusLightType.FormattingEnabled = true;
            this.comboBoxStatusLightType.Location = new System.Drawing.Point(106, 17);
            this.comboBoxStatusLightType.Name = "comboBoxStatusLightType";
            this.comboBoxStatusLightType.Size = new System.Drawing.Size(146, 21);
            this.comboBoxStatusLightType.TabIndex = 0;
            this.comboBoxStatusLightType.SelectedIndexChanged += new System.EventHandler(this.ComboBoxStatusLightStateOnSelectedIndexChanged);
            // buttonSet
            this.buttonSet.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.buttonSet.Location = new System.Drawing.Point(177, 130);
            this.buttonSet.Name = "buttonSet";
            this.buttonSet.Size = new System.Drawing.Size(75, 23);
            this.buttonSet.TabIndex = 1;
            this.buttonSet.Text = "Set";
            this.buttonSet.UseVisualStyleBackColor = true;
            this.buttonSet.Click += new System.EventHandler(this.ButtonSetOnClick);
            // tableLayoutPanel1
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.groupBoxGetConfig, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.groupBoxSetConfig, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(529, 402);
            this.tableLayoutPanel1.TabIndex = 1;
            // groupBoxGetConfig
            this.groupBoxGetConfig.Controls.Add(this.buttonGet);
            this.groupBoxGetConfig.Controls.Add(this.StatusLightControlGet);
            this.groupBoxGetConfig.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxGetConfig.Location = new System.Drawing.Point(267, 3);
            this.groupBoxGetConfig.Name = "groupBoxGetConfig";
            this.groupBoxGetConfig.Size = new System.Drawing.Size(259, 159);
            this.groupBoxGetConfig.TabIndex = 1;
            this.groupBoxGetConfig.TabStop = false;
            this.groupBoxGetConfig.Text = "Get StatusLight Configuration";
            // buttonGet
            this.buttonGet.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.buttonGet.Location = new System.Drawing.Point(178, 130);
            this.buttonGet.Name = "buttonGet";
            this.buttonGet.Size = new System.Drawing.Size(75, 23);
            this.buttonGet.TabIndex = 2;
            this.buttonGet.Text = "Get";
            this.buttonGet.UseVisualStyleBackColor = true;
            this.buttonGet.Click += new System.EventHandler(this.ButtonGetOnClick);
            // StatusLightControlGet
            this.StatusLightControlGet.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.StatusLightControlGet.Location = new System.Drawing.Point(6, 44);
            this.StatusLightControlGet.Name = "StatusLightControlGet";
            this.StatusLightControlGet.ReadOnly = false;
            this.StatusLightControlGet.Size = new System.Drawing.Size(253, 85);
            this.StatusLightControlGet.TabIndex = 4;
            // UCStatusLight
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "UCStatusLight";
            this.Size = new System.Drawing.Size(529, 402);
            this.groupBoxSetConfig.ResumeLayout(false);
            this.groupBoxSetConfig.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.groupBoxGetConfig.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
