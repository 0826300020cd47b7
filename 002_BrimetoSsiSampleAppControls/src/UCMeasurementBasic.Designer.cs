using System.Windows.Forms;

namespace Brimeto.Ssi.SampleApp.Controls
{
    partial class UCMeasurementBasic
    {
        private System.ComponentModel.IContainer components = null;
        private Button _btnMeasure;
        private Label _labelMeasurementType;
        private Button _btnStop;
        private ComboBox _cbMeasurementType;
        private UCCurrentTarget _CurrentTarget;
        private Panel _panelMeasurement;
        private Panel _panelActions;
        private Panel _panelDistancePrecisionSettings;
        private UCObservations _ucObservations;
        private TextBox _textBoxStdDev;
        private CheckBox _checkBoxStdDev;
        private Panel _panelSpeedSettings;
        private ComboBox comboBoxMode;
        private CheckBox checkBoxMode;
        private Panel panel1;
        private TextBox textBoxMeasurementState;
        private Label labelMeasurementState;
        private Panel panelDirectionalPrecisionSettings;
        private TextBox textBoxDirectionalStdDev;
        private CheckBox checkBoxDirectionalStdDev;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._btnMeasure = new System.Windows.Forms.Button();
            this._labelMeasurementType = new System.Windows.Forms.Label();
            this._btnStop = new System.Windows.Forms.Button();
            this._cbMeasurementType = new System.Windows.Forms.ComboBox();
            this._CurrentTarget = new Brimeto.Ssi.SampleApp.Controls.UCCurrentTarget();
            this._panelMeasurement = new System.Windows.Forms.Panel();
            this._ucObservations = new Brimeto.Ssi.SampleApp.Controls.UCObservations();
            this._panelSpeedSettings = new System.Windows.Forms.Panel();
            this.checkBoxMode = new System.Windows.Forms.CheckBox();
            this.comboBoxMode = new System.Windows.Forms.ComboBox();
            this.panelDirectionalPrecisionSettings = new System.Windows.Forms.Panel();
            this.textBoxDirectionalStdDev = new System.Windows.Forms.TextBox();
            this.checkBoxDirectionalStdDev = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelMeasurementState = new System.Windows.Forms.Label();
            this.textBoxMeasurementState = new System.Windows.Forms.TextBox();
            this._panelDistancePrecisionSettings = new System.Windows.Forms.Panel();
            this._checkBoxStdDev = new System.Windows.Forms.CheckBox();
            this._textBoxStdDev = new System.Windows.Forms.TextBox();
            this._panelActions = new System.Windows.Forms.Panel();
            this._panelMeasurement.SuspendLayout();
            this._panelSpeedSettings.SuspendLayout();
            this.panelDirectionalPrecisionSettings.SuspendLayout();
            this.panel1.SuspendLayout();
            this._panelDistancePrecisionSettings.SuspendLayout();
            this._panelActions.SuspendLayout();
            this.SuspendLayout();
            // 
            // _btnMeasure
            // 
            this._btnMeasure.Location = new System.Drawing.Point(282, 17);
            this._btnMeasure.Name = "_btnMeasure";
            this._btnMeasure.Size = new System.Drawing.Size(64, 23);
            this._btnMeasure.TabIndex = 23;
            this._btnMeasure.Text = "Measure";
            this._btnMeasure.UseVisualStyleBackColor = true;
            this._btnMeasure.Click += new System.EventHandler(this.OnMeasure);
            // 
            // _labelMeasurementType
            // 
            this._labelMeasurementType.AutoSize = true;
            this._labelMeasurementType.Location = new System.Drawing.Point(3, 3);
            this._labelMeasurementType.Name = "_labelMeasurementType";
            this._labelMeasurementType.Size = new System.Drawing.Size(101, 13);
            this._labelMeasurementType.TabIndex = 22;
            this._labelMeasurementType.Text = "Measurement Type:";
            // 
            // _btnStop
            // 
            this._btnStop.Location = new System.Drawing.Point(352, 17);
            this._btnStop.Name = "_btnStop";
            this._btnStop.Size = new System.Drawing.Size(64, 23);
            this._btnStop.TabIndex = 25;
            this._btnStop.Text = "Stop";
            this._btnStop.UseVisualStyleBackColor = true;
            this._btnStop.Click += new System.EventHandler(this.OnCancelMeasure);
            // 
            // _cbMeasurementType
            // 
            this._cbMeasurementType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbMeasurementType.FormattingEnabled = true;
            this._cbMeasurementType.Location = new System.Drawing.Point(15, 19);
            this._cbMeasurementType.Name = "_cbMeasurementType";
            this._cbMeasurementType.Size = new System.Drawing.Size(261, 21);
            this._cbMeasurementType.TabIndex = 33;
            this._cbMeasurementType.SelectedIndexChanged += new System.EventHandler(this.ComboBoxMeasurementTypeOnSelectedIndexChanged);
            // 
            // _CurrentTarget
            // 
            this._CurrentTarget.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._CurrentTarget.Location = new System.Drawing.Point(428, 7);
            this._CurrentTarget.Name = "_CurrentTarget";
            this._CurrentTarget.Size = new System.Drawing.Size(557, 581);
            this._CurrentTarget.TabIndex = 34;
            // 
            // _panelMeasurement
            // 
            this._panelMeasurement.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this._panelMeasurement.Controls.Add(this._ucObservations);
            this._panelMeasurement.Controls.Add(this._panelSpeedSettings);
            this._panelMeasurement.Controls.Add(this.panelDirectionalPrecisionSettings);
            this._panelMeasurement.Controls.Add(this.panel1);
            this._panelMeasurement.Controls.Add(this._panelDistancePrecisionSettings);
            this._panelMeasurement.Controls.Add(this._panelActions);
            this._panelMeasurement.Location = new System.Drawing.Point(3, 7);
            this._panelMeasurement.Name = "_panelMeasurement";
            this._panelMeasurement.Size = new System.Drawing.Size(419, 581);
            this._panelMeasurement.TabIndex = 36;
            // 
            // _ucObservations
            // 
            this._ucObservations.Dock = System.Windows.Forms.DockStyle.Fill;
            this._ucObservations.Location = new System.Drawing.Point(0, 150);
            this._ucObservations.Name = "_ucObservations";
            this._ucObservations.Size = new System.Drawing.Size(419, 405);
            this._ucObservations.TabIndex = 40;
            // 
            // _panelSpeedSettings
            // 
            this._panelSpeedSettings.Controls.Add(this.checkBoxMode);
            this._panelSpeedSettings.Controls.Add(this.comboBoxMode);
            this._panelSpeedSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this._panelSpeedSettings.Location = new System.Drawing.Point(0, 114);
            this._panelSpeedSettings.Name = "_panelSpeedSettings";
            this._panelSpeedSettings.Size = new System.Drawing.Size(419, 36);
            this._panelSpeedSettings.TabIndex = 3;
            // 
            // checkBoxMode
            // 
            this.checkBoxMode.AutoSize = true;
            this.checkBoxMode.Location = new System.Drawing.Point(6, 8);
            this.checkBoxMode.Name = "checkBoxMode";
            this.checkBoxMode.Size = new System.Drawing.Size(56, 17);
            this.checkBoxMode.TabIndex = 2;
            this.checkBoxMode.Text = "Mode:";
            this.checkBoxMode.UseVisualStyleBackColor = true;
            this.checkBoxMode.CheckedChanged += new System.EventHandler(this.CheckBoxModeOnCheckedChanged);
            // 
            // comboBoxMode
            // 
            this.comboBoxMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMode.FormattingEnabled = true;
            this.comboBoxMode.Location = new System.Drawing.Point(86, 6);
            this.comboBoxMode.Name = "comboBoxMode";
            this.comboBoxMode.Size = new System.Drawing.Size(100, 21);
            this.comboBoxMode.TabIndex = 1;
            this.comboBoxMode.SelectedIndexChanged += new System.EventHandler(this.ComboBoxModeOnSelectedIndexChanged);
            // 
            // panelDirectionalPrecisionSettings
            // 
            this.panelDirectionalPrecisionSettings.Controls.Add(this.textBoxDirectionalStdDev);
            this.panelDirectionalPrecisionSettings.Controls.Add(this.checkBoxDirectionalStdDev);
            this.panelDirectionalPrecisionSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDirectionalPrecisionSettings.Location = new System.Drawing.Point(0, 82);
            this.panelDirectionalPrecisionSettings.Name = "panelDirectionalPrecisionSettings";
            this.panelDirectionalPrecisionSettings.Size = new System.Drawing.Size(419, 32);
            this.panelDirectionalPrecisionSettings.TabIndex = 42;
            // 
            // textBoxDirectionalStdDev
            // 
            this.textBoxDirectionalStdDev.Location = new System.Drawing.Point(105, 6);
            this.textBoxDirectionalStdDev.Name = "textBoxDirectionalStdDev";
            this.textBoxDirectionalStdDev.ReadOnly = true;
            this.textBoxDirectionalStdDev.Size = new System.Drawing.Size(100, 20);
            this.textBoxDirectionalStdDev.TabIndex = 3;
            // 
            // checkBoxDirectionalStdDev
            // 
            this.checkBoxDirectionalStdDev.AutoSize = true;
            this.checkBoxDirectionalStdDev.Location = new System.Drawing.Point(6, 8);
            this.checkBoxDirectionalStdDev.Name = "checkBoxDirectionalStdDev";
            this.checkBoxDirectionalStdDev.Size = new System.Drawing.Size(93, 17);
            this.checkBoxDirectionalStdDev.TabIndex = 3;
            this.checkBoxDirectionalStdDev.Text = "Dir. Std. Dev.:";
            this.checkBoxDirectionalStdDev.UseVisualStyleBackColor = true;
            this.checkBoxDirectionalStdDev.CheckedChanged += new System.EventHandler(this.CheckBoxDirectionalStdDevOnCheckedChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.labelMeasurementState);
            this.panel1.Controls.Add(this.textBoxMeasurementState);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 555);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(419, 26);
            this.panel1.TabIndex = 41;
            // 
            // labelMeasurementState
            // 
            this.labelMeasurementState.AutoSize = true;
            this.labelMeasurementState.Location = new System.Drawing.Point(110, 6);
            this.labelMeasurementState.Name = "labelMeasurementState";
            this.labelMeasurementState.Size = new System.Drawing.Size(102, 13);
            this.labelMeasurementState.TabIndex = 37;
            this.labelMeasurementState.Text = "Measurement State:";
            // 
            // textBoxMeasurementState
            // 
            this.textBoxMeasurementState.Location = new System.Drawing.Point(218, 3);
            this.textBoxMeasurementState.Name = "textBoxMeasurementState";
            this.textBoxMeasurementState.ReadOnly = true;
            this.textBoxMeasurementState.Size = new System.Drawing.Size(198, 20);
            this.textBoxMeasurementState.TabIndex = 37;
            // 
            // _panelDistancePrecisionSettings
            // 
            this._panelDistancePrecisionSettings.Controls.Add(this._checkBoxStdDev);
            this._panelDistancePrecisionSettings.Controls.Add(this._textBoxStdDev);
            this._panelDistancePrecisionSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this._panelDistancePrecisionSettings.Location = new System.Drawing.Point(0, 52);
            this._panelDistancePrecisionSettings.Name = "_panelDistancePrecisionSettings";
            this._panelDistancePrecisionSettings.Size = new System.Drawing.Size(419, 30);
            this._panelDistancePrecisionSettings.TabIndex = 37;
            // 
            // _checkBoxStdDev
            // 
            this._checkBoxStdDev.AutoSize = true;
            this._checkBoxStdDev.Location = new System.Drawing.Point(6, 6);
            this._checkBoxStdDev.Name = "_checkBoxStdDev";
            this._checkBoxStdDev.Size = new System.Drawing.Size(74, 17);
            this._checkBoxStdDev.TabIndex = 2;
            this._checkBoxStdDev.Text = "Std. Dev.:";
            this._checkBoxStdDev.UseVisualStyleBackColor = true;
            this._checkBoxStdDev.CheckedChanged += new System.EventHandler(this.CheckBoxStdDevOnCheckedChanged);
            // 
            // _textBoxStdDev
            // 
            this._textBoxStdDev.Location = new System.Drawing.Point(86, 4);
            this._textBoxStdDev.Name = "_textBoxStdDev";
            this._textBoxStdDev.ReadOnly = true;
            this._textBoxStdDev.Size = new System.Drawing.Size(100, 20);
            this._textBoxStdDev.TabIndex = 1;
            // 
            // _panelActions
            // 
            this._panelActions.Controls.Add(this._labelMeasurementType);
            this._panelActions.Controls.Add(this._btnStop);
            this._panelActions.Controls.Add(this._btnMeasure);
            this._panelActions.Controls.Add(this._cbMeasurementType);
            this._panelActions.Dock = System.Windows.Forms.DockStyle.Top;
            this._panelActions.Location = new System.Drawing.Point(0, 0);
            this._panelActions.Name = "_panelActions";
            this._panelActions.Size = new System.Drawing.Size(419, 52);
            this._panelActions.TabIndex = 39;
            // 
            // UCMeasurementBasic
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._panelMeasurement);
            this.Controls.Add(this._CurrentTarget);
            this.Name = "UCMeasurementBasic";
            this.Size = new System.Drawing.Size(993, 591);
            this._panelMeasurement.ResumeLayout(false);
            this._panelSpeedSettings.ResumeLayout(false);
            this._panelSpeedSettings.PerformLayout();
            this.panelDirectionalPrecisionSettings.ResumeLayout(false);
            this.panelDirectionalPrecisionSettings.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this._panelDistancePrecisionSettings.ResumeLayout(false);
            this._panelDistancePrecisionSettings.PerformLayout();
            this._panelActions.ResumeLayout(false);
            this._panelActions.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
