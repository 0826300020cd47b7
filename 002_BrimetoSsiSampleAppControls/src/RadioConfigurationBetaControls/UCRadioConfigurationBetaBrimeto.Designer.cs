namespace Brimeto.Ssi.SampleApp.Controls.RadioConfigurationBetaControls
{
    partial class UCRadioConfigurationBetaBrimeto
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
            this.labelOutputPower = new System.Windows.Forms.Label();
            this.cbOutputPower = new System.Windows.Forms.ComboBox();
            this.cbAirLinkSpeed = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelOutputPower
            // 
            this.labelOutputPower.AutoSize = true;
            this.labelOutputPower.Location = new System.Drawing.Point(12, 66);
            this.labelOutputPower.Name = "labelOutputPower";
            this.labelOutputPower.Size = new System.Drawing.Size(74, 13);
            this.labelOutputPower.TabIndex = 4;
            this.labelOutputPower.Text = "Output power:";
            // 
            // cbOutputPower
            // 
            this.cbOutputPower.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbOutputPower.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOutputPower.FormattingEnabled = true;
            this.cbOutputPower.Location = new System.Drawing.Point(106, 63);
            this.cbOutputPower.Name = "cbOutputPower";
            this.cbOutputPower.Size = new System.Drawing.Size(151, 21);
            this.cbOutputPower.TabIndex = 5;
            this.cbOutputPower.SelectedIndexChanged += new System.EventHandler(this.cbOutputPower_SelectedIndexChanged);
            // 
            // cbAirLinkSpeed
            // 
            this.cbAirLinkSpeed.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbAirLinkSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAirLinkSpeed.FormattingEnabled = true;
            this.cbAirLinkSpeed.Location = new System.Drawing.Point(106, 19);
            this.cbAirLinkSpeed.Name = "cbAirLinkSpeed";
            this.cbAirLinkSpeed.Size = new System.Drawing.Size(151, 21);
            this.cbAirLinkSpeed.TabIndex = 8;
            this.cbAirLinkSpeed.SelectedIndexChanged += new System.EventHandler(this.cbAirLinkSpeed_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(73, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Air link speed:";
            // 
            // UCRadioConfigurationBetaBrimeto
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbAirLinkSpeed);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.labelOutputPower);
            this.Controls.Add(this.cbOutputPower);
            this.Name = "UCRadioConfigurationBetaBrimeto";
            this.Size = new System.Drawing.Size(260, 116);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelOutputPower;
        private System.Windows.Forms.ComboBox cbOutputPower;
        private System.Windows.Forms.ComboBox cbAirLinkSpeed;
        private System.Windows.Forms.Label label1;
    }
}
