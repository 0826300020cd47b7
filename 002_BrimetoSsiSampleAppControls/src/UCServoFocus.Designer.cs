namespace Brimeto.Ssi.SampleApp.Controls
{
	partial class UCServoFocus
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.numericUpDownFocusValue = new System.Windows.Forms.NumericUpDown();
            this.labelSlopeDistance = new System.Windows.Forms.Label();
            this.buttonFocus = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFocusValue)).BeginInit();
            this.SuspendLayout();
            // 
            // numericUpDownFocusValue
            // 
            this.numericUpDownFocusValue.DecimalPlaces = 2;
            this.numericUpDownFocusValue.Location = new System.Drawing.Point(98, 7);
            this.numericUpDownFocusValue.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numericUpDownFocusValue.Name = "numericUpDownFocusValue";
            this.numericUpDownFocusValue.Size = new System.Drawing.Size(120, 20);
            this.numericUpDownFocusValue.TabIndex = 0;
            // 
            // labelSlopeDistance
            // 
            this.labelSlopeDistance.AutoSize = true;
            this.labelSlopeDistance.Location = new System.Drawing.Point(12, 9);
            this.labelSlopeDistance.Name = "labelSlopeDistance";
            this.labelSlopeDistance.Size = new System.Drawing.Size(80, 13);
            this.labelSlopeDistance.TabIndex = 1;
            this.labelSlopeDistance.Text = "Slope distance:";
            // 
            // buttonFocus
            // 
            this.buttonFocus.Location = new System.Drawing.Point(224, 4);
            this.buttonFocus.Name = "buttonFocus";
            this.buttonFocus.Size = new System.Drawing.Size(75, 23);
            this.buttonFocus.TabIndex = 2;
            this.buttonFocus.Text = "Focus";
            this.buttonFocus.UseVisualStyleBackColor = true;
            this.buttonFocus.Click += new System.EventHandler(this.ButtonFocusOnClick);
            // 
            // UCServoFocus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonFocus);
            this.Controls.Add(this.labelSlopeDistance);
            this.Controls.Add(this.numericUpDownFocusValue);
            this.Name = "UCServoFocus";
            this.Size = new System.Drawing.Size(318, 81);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFocusValue)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

        private System.Windows.Forms.NumericUpDown numericUpDownFocusValue;
		private System.Windows.Forms.Label labelSlopeDistance;
		private System.Windows.Forms.Button buttonFocus;
	}
}
