namespace Brimeto.Ssi.SampleApp.Controls.Vision {
    partial class UCProperties {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this._tbProperties = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _tbProperties
            // 
            this._tbProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tbProperties.Location = new System.Drawing.Point(3, 16);
            this._tbProperties.Multiline = true;
            this._tbProperties.Name = "_tbProperties";
            this._tbProperties.ReadOnly = true;
            this._tbProperties.Size = new System.Drawing.Size(198, 193);
            this._tbProperties.TabIndex = 14;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this._tbProperties);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(204, 212);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Properties";
            // 
            // UCProperties
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "UCProperties";
            this.Size = new System.Drawing.Size(204, 212);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TextBox _tbProperties;
        private System.Windows.Forms.GroupBox groupBox1;
    }
}
