namespace Brimeto.Ssi.SampleApp.Controls {
    partial class UCReferenceCircle {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button _btnSetHorizontalAngles;
        private System.Windows.Forms.TextBox tbHa;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox1;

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
            this._btnSetHorizontalAngles = new System.Windows.Forms.Button();
            this.tbHa = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _btnSetHorizontalAngles
            // 
            this._btnSetHorizontalAngles.Location = new System.Drawing.Point(62, 49);
            this._btnSetHorizontalAngles.Name = "_btnSetHorizontalAngles";
            this._btnSetHorizontalAngles.Size = new System.Drawing.Size(75, 23);
            this._btnSetHorizontalAngles.TabIndex = 31;
            this._btnSetHorizontalAngles.Text = "Set";
            this._btnSetHorizontalAngles.UseVisualStyleBackColor = true;
            this._btnSetHorizontalAngles.Click += new System.EventHandler(this.BtnSetHorizontalAngle);
            // 
            // tbHa
            // 
            this.tbHa.Location = new System.Drawing.Point(37, 23);
            this.tbHa.Name = "tbHa";
            this.tbHa.Size = new System.Drawing.Size(100, 20);
            this.tbHa.TabIndex = 28;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 26);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(25, 13);
            this.label2.TabIndex = 27;
            this.label2.Text = "HA:";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this._btnSetHorizontalAngles);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.tbHa);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(153, 99);
            this.groupBox1.TabIndex = 33;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Reference Circle";
            // 
            // UCReferenceCircle
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "UCReferenceCircle";
            this.Size = new System.Drawing.Size(165, 113);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
