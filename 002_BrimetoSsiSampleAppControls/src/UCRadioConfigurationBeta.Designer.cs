namespace Brimeto.Ssi.SampleApp.Controls
{
    partial class UCRadioConfigurationBeta
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button buttonSet;
        private System.Windows.Forms.GroupBox groupBoxSetRadioConfiguration;
        private System.Windows.Forms.GroupBox groupBoxGetRadioConfiguration;
        private System.Windows.Forms.Button buttonGet;
        private System.Windows.Forms.Panel panelSetConfig;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbProtocol;
        private System.Windows.Forms.Panel panelGetConfig;
        private System.Windows.Forms.TextBox tbProtocol;
        private System.Windows.Forms.Label label2;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.buttonSet = new System.Windows.Forms.Button();
            this.groupBoxSetRadioConfiguration = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panelSetConfig = new System.Windows.Forms.Panel();
            this.cbProtocol = new System.Windows.Forms.ComboBox();
            this.groupBoxGetRadioConfiguration = new System.Windows.Forms.GroupBox();
            this.panelGetConfig = new System.Windows.Forms.Panel();
            this.tbProtocol = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonGet = new System.Windows.Forms.Button();
            this.groupBoxSetRadioConfiguration.SuspendLayout();
            this.groupBoxGetRadioConfiguration.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonSet
            // 
            this.buttonSet.Location = new System.Drawing.Point(136, 281);
            this.buttonSet.Name = "buttonSet";
            this.buttonSet.Size = new System.Drawing.Size(75, 23);
            this.buttonSet.TabIndex = 0;
            this.buttonSet.Text = "Set";
            this.buttonSet.UseVisualStyleBackColor = true;
            this.buttonSet.Click += new System.EventHandler(this.ButtonSetOnClick);
            // 
            // groupBoxSetRadioConfiguration
            // 
            this.groupBoxSetRadioConfiguration.Controls.Add(this.label1);
            this.groupBoxSetRadioConfiguration.Controls.Add(this.panelSetConfig);
            this.groupBoxSetRadioConfiguration.Controls.Add(this.cbProtocol);
            this.groupBoxSetRadioConfiguration.Controls.Add(this.buttonSet);
            this.groupBoxSetRadioConfiguration.Location = new System.Drawing.Point(3, 3);
            this.groupBoxSetRadioConfiguration.Name = "groupBoxSetRadioConfiguration";
            this.groupBoxSetRadioConfiguration.Size = new System.Drawing.Size(217, 311);
            this.groupBoxSetRadioConfiguration.TabIndex = 7;
            this.groupBoxSetRadioConfiguration.TabStop = false;
            this.groupBoxSetRadioConfiguration.Text = "Set Radio Configuration";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 31);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(49, 13);
            this.label1.TabIndex = 9;
            this.label1.Text = "Protocol:";
            // 
            // panelSetConfig
            // 
            this.panelSetConfig.Location = new System.Drawing.Point(6, 69);
            this.panelSetConfig.Name = "panelSetConfig";
            this.panelSetConfig.Size = new System.Drawing.Size(205, 206);
            this.panelSetConfig.TabIndex = 3;
            // 
            // cbProtocol
            // 
            this.cbProtocol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbProtocol.FormattingEnabled = true;
            this.cbProtocol.Location = new System.Drawing.Point(62, 28);
            this.cbProtocol.Name = "cbProtocol";
            this.cbProtocol.Size = new System.Drawing.Size(149, 21);
            this.cbProtocol.TabIndex = 10;
            this.cbProtocol.SelectedIndexChanged += new System.EventHandler(this.cbProtocol_SelectedIndexChanged);
            // 
            // groupBoxGetRadioConfiguration
            // 
            this.groupBoxGetRadioConfiguration.Controls.Add(this.panelGetConfig);
            this.groupBoxGetRadioConfiguration.Controls.Add(this.tbProtocol);
            this.groupBoxGetRadioConfiguration.Controls.Add(this.label2);
            this.groupBoxGetRadioConfiguration.Controls.Add(this.buttonGet);
            this.groupBoxGetRadioConfiguration.Location = new System.Drawing.Point(226, 3);
            this.groupBoxGetRadioConfiguration.Name = "groupBoxGetRadioConfiguration";
            this.groupBoxGetRadioConfiguration.Size = new System.Drawing.Size(222, 311);
            this.groupBoxGetRadioConfiguration.TabIndex = 8;
            this.groupBoxGetRadioConfiguration.TabStop = false;
            this.groupBoxGetRadioConfiguration.Text = "Get Radio Configuration";
            // 
            // panelGetConfig
            // 
            this.panelGetConfig.Location = new System.Drawing.Point(9, 69);
            this.panelGetConfig.Name = "panelGetConfig";
            this.panelGetConfig.Size = new System.Drawing.Size(205, 206);
            this.panelGetConfig.TabIndex = 4;
            // 
            // tbProtocol
            // 
            this.tbProtocol.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbProtocol.Enabled = false;
            this.tbProtocol.Location = new System.Drawing.Point(77, 28);
            this.tbProtocol.Name = "tbProtocol";
            this.tbProtocol.ReadOnly = true;
            this.tbProtocol.Size = new System.Drawing.Size(137, 20);
            this.tbProtocol.TabIndex = 6;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 31);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(49, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Protocol:";
            // 
            // buttonGet
            // 
            this.buttonGet.Location = new System.Drawing.Point(139, 281);
            this.buttonGet.Name = "buttonGet";
            this.buttonGet.Size = new System.Drawing.Size(75, 23);
            this.buttonGet.TabIndex = 0;
            this.buttonGet.Text = "Get";
            this.buttonGet.UseVisualStyleBackColor = true;
            this.buttonGet.Click += new System.EventHandler(this.ButtonGetOnClick);
            // 
            // UCRadioConfigurationBeta
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxGetRadioConfiguration);
            this.Controls.Add(this.groupBoxSetRadioConfiguration);
            this.Name = "UCRadioConfigurationBeta";
            this.Size = new System.Drawing.Size(456, 317);
            this.groupBoxSetRadioConfiguration.ResumeLayout(false);
            this.groupBoxSetRadioConfiguration.PerformLayout();
            this.groupBoxGetRadioConfiguration.ResumeLayout(false);
            this.groupBoxGetRadioConfiguration.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
