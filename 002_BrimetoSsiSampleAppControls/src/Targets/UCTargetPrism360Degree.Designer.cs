namespace Brimeto.Ssi.SampleApp.Controls.Targets
{
    partial class UCTargetPrism360Degree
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
            this.label3 = new System.Windows.Forms.Label();
            this._nudTargetSize = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this._cbTargetLockMode = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this._nudTargetSize)).BeginInit();
            this.SuspendLayout();
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 64);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(64, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Target Size:";
            // 
            // _nudTargetSize
            // 
            this._nudTargetSize.DecimalPlaces = 3;
            this._nudTargetSize.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this._nudTargetSize.Location = new System.Drawing.Point(107, 61);
            this._nudTargetSize.Name = "_nudTargetSize";
            this._nudTargetSize.Size = new System.Drawing.Size(126, 20);
            this._nudTargetSize.TabIndex = 7;
            this._nudTargetSize.Value = new decimal(new int[] {
            2,
            0,
            0,
            131072});
            this._nudTargetSize.ValueChanged += new System.EventHandler(this._nudTargetSize_ValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(-3, 105);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(93, 13);
            this.label1.TabIndex = 8;
            this.label1.Text = "Target lock mode:";
            // 
            // _cbTargetLockMode
            // 
            this._cbTargetLockMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbTargetLockMode.Enabled = false;
            this._cbTargetLockMode.FormattingEnabled = true;
            this._cbTargetLockMode.Location = new System.Drawing.Point(107, 102);
            this._cbTargetLockMode.Name = "_cbTargetLockMode";
            this._cbTargetLockMode.Size = new System.Drawing.Size(155, 21);
            this._cbTargetLockMode.TabIndex = 9;
            this._cbTargetLockMode.SelectedIndexChanged += new System.EventHandler(this._cbTargetLockMode_SelectedIndexChanged);
            // 
            // UCTargetPrism360Degree
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._cbTargetLockMode);
            this.Controls.Add(this.label1);
            this.Controls.Add(this._nudTargetSize);
            this.Controls.Add(this.label3);
            this.Name = "UCTargetPrism360Degree";
            this.Size = new System.Drawing.Size(265, 145);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this._nudTargetSize, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this._cbTargetLockMode, 0);
            ((System.ComponentModel.ISupportInitialize)(this._nudTargetSize)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown _nudTargetSize;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox _cbTargetLockMode;
    }
}
