namespace Brimeto.Ssi.SampleApp.Controls.RadioConfigurationBetaControls
{
    partial class UCRadioConfigurationBetaPacificCrest
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        private void InitializeComponent()
        {
            this.cbAirLinkSpeed = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.labelOutputPower = new System.Windows.Forms.Label();
            this.cbOutputPower = new System.Windows.Forms.ComboBox();
            this.rbScrambler = new System.Windows.Forms.CheckBox();
            this.cbSensitivity = new System.Windows.Forms.ComboBox();
            this.labelSensitivity = new System.Windows.Forms.Label();
            this.rbErrorCorrection = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // cbAirLinkSpeed
            // 
            this.cbAirLinkSpeed.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbAirLinkSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAirLinkSpeed.FormattingEnabled = true;
            this.cbAirLinkSpeed.Location = new System.Drawing.Point(108, 20);
            this.cbAirLinkSpeed.Name = "cbAirLinkSpeed";
            this.cbAirLinkSpeed.Size = new System.Drawing.Size(155, 21);
            this.cbAirLinkSpeed.TabIndex = 12;
            this.cbAirLinkSpeed.SelectedIndexChanged += new System.EventHandler(this.cbAirLinkSpeed_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(73, 13);
            this.label1.TabIndex = 11;
            this.label1.Text = "Air link speed:";
            // 
            // labelOutputPower
            // 
            this.labelOutputPower.AutoSize = true;
            this.labelOutputPower.Location = new System.Drawing.Point(14, 165);
            this.labelOutputPower.Name = "labelOutputPower";
            this.labelOutputPower.Size = new System.Drawing.Size(74, 13);
            this.labelOutputPower.TabIndex = 9;
            this.labelOutputPower.Text = "Output power:";
            // 
            // cbOutputPower
            // 
            this.cbOutputPower.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbOutputPower.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOutputPower.FormattingEnabled = true;
            this.cbOutputPower.Location = new System.Drawing.Point(108, 162);
            this.cbOutputPower.Name = "cbOutputPower";
            this.cbOutputPower.Size = new System.Drawing.Size(155, 21);
            this.cbOutputPower.TabIndex = 10;
            this.cbOutputPower.SelectedIndexChanged += new System.EventHandler(this.cbOutputPower_SelectedIndexChanged);
            // 
            // rbScrambler
            // 
            this.rbScrambler.AutoSize = true;
            this.rbScrambler.Location = new System.Drawing.Point(17, 100);
            this.rbScrambler.Name = "rbScrambler";
            this.rbScrambler.Size = new System.Drawing.Size(98, 17);
            this.rbScrambler.TabIndex = 15;
            this.rbScrambler.Text = "Use scrambling";
            this.rbScrambler.UseVisualStyleBackColor = true;
            this.rbScrambler.CheckedChanged += new System.EventHandler(this.rbScrambler_CheckedChanged);
            // 
            // cbSensitivity
            // 
            this.cbSensitivity.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbSensitivity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSensitivity.FormattingEnabled = true;
            this.cbSensitivity.Location = new System.Drawing.Point(108, 60);
            this.cbSensitivity.Name = "cbSensitivity";
            this.cbSensitivity.Size = new System.Drawing.Size(155, 21);
            this.cbSensitivity.TabIndex = 18;
            this.cbSensitivity.SelectedIndexChanged += new System.EventHandler(this.cbSensitivity_SelectedIndexChanged);
            // 
            // labelSensitivity
            // 
            this.labelSensitivity.AutoSize = true;
            this.labelSensitivity.Location = new System.Drawing.Point(14, 63);
            this.labelSensitivity.Name = "labelSensitivity";
            this.labelSensitivity.Size = new System.Drawing.Size(57, 13);
            this.labelSensitivity.TabIndex = 14;
            this.labelSensitivity.Text = "Sensitivity:";
            // 
            // rbErrorCorrection
            // 
            this.rbErrorCorrection.AutoSize = true;
            this.rbErrorCorrection.Location = new System.Drawing.Point(17, 132);
            this.rbErrorCorrection.Name = "rbErrorCorrection";
            this.rbErrorCorrection.Size = new System.Drawing.Size(157, 17);
            this.rbErrorCorrection.TabIndex = 13;
            this.rbErrorCorrection.Text = "Use forward error correction";
            this.rbErrorCorrection.UseVisualStyleBackColor = true;
            this.rbErrorCorrection.CheckedChanged += new System.EventHandler(this.rbErrorCorrection_CheckedChanged);
            // 
            // UCRadioConfigurationBetaPacificCrest
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rbScrambler);
            this.Controls.Add(this.cbSensitivity);
            this.Controls.Add(this.labelSensitivity);
            this.Controls.Add(this.rbErrorCorrection);
            this.Controls.Add(this.cbAirLinkSpeed);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.labelOutputPower);
            this.Controls.Add(this.cbOutputPower);
            this.Name = "UCRadioConfigurationBetaPacificCrest";
            this.Size = new System.Drawing.Size(282, 199);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox cbAirLinkSpeed;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelOutputPower;
        private System.Windows.Forms.ComboBox cbOutputPower;
        private System.Windows.Forms.CheckBox rbScrambler;
        private System.Windows.Forms.ComboBox cbSensitivity;
        private System.Windows.Forms.Label labelSensitivity;
        private System.Windows.Forms.CheckBox rbErrorCorrection;
    }
}
