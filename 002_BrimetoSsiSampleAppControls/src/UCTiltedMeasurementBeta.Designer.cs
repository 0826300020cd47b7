namespace Brimeto.Ssi.SampleApp.Controls
{
	partial class UCTiltedMeasurementBeta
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
            this.buttonStartStreaming = new System.Windows.Forms.Button();
            this.buttonStopStreaming = new System.Windows.Forms.Button();
            this.positioningGrid = new Brimeto.Ssi.SampleApp.Controls.UCPositioningGrid();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelStreamingState = new System.Windows.Forms.Panel();
            this.textBoxStreamingState = new System.Windows.Forms.TextBox();
            this.labelStreamingState = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.buttonGetCalibrationState = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxCalibrationState = new System.Windows.Forms.TextBox();
            this.numericUpDownReducedHeight = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panelStreamingState.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownReducedHeight)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonStartStreaming
            // 
            this.buttonStartStreaming.Location = new System.Drawing.Point(3, 3);
            this.buttonStartStreaming.Name = "buttonStartStreaming";
            this.buttonStartStreaming.Size = new System.Drawing.Size(75, 23);
            this.buttonStartStreaming.TabIndex = 0;
            this.buttonStartStreaming.Text = "Start";
            this.buttonStartStreaming.UseVisualStyleBackColor = true;
            this.buttonStartStreaming.Click += new System.EventHandler(this.ButtonStartStreamingOnClick);
            // 
            // buttonStopStreaming
            // 
            this.buttonStopStreaming.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonStopStreaming.Location = new System.Drawing.Point(315, 3);
            this.buttonStopStreaming.Name = "buttonStopStreaming";
            this.buttonStopStreaming.Size = new System.Drawing.Size(75, 23);
            this.buttonStopStreaming.TabIndex = 1;
            this.buttonStopStreaming.Text = "Stop";
            this.buttonStopStreaming.UseVisualStyleBackColor = true;
            this.buttonStopStreaming.Click += new System.EventHandler(this.ButtonStopStreamingOnClick);
            // 
            // positioningGrid
            // 
            this.positioningGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.positioningGrid.Location = new System.Drawing.Point(0, 62);
            this.positioningGrid.Name = "positioningGrid";
            this.positioningGrid.Size = new System.Drawing.Size(393, 292);
            this.positioningGrid.TabIndex = 2;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.positioningGrid);
            this.panel1.Controls.Add(this.panelStreamingState);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(393, 378);
            this.panel1.TabIndex = 3;
            // 
            // panelStreamingState
            // 
            this.panelStreamingState.Controls.Add(this.textBoxStreamingState);
            this.panelStreamingState.Controls.Add(this.labelStreamingState);
            this.panelStreamingState.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelStreamingState.Location = new System.Drawing.Point(0, 354);
            this.panelStreamingState.Name = "panelStreamingState";
            this.panelStreamingState.Size = new System.Drawing.Size(393, 24);
            this.panelStreamingState.TabIndex = 0;
            // 
            // textBoxStreamingState
            // 
            this.textBoxStreamingState.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxStreamingState.Location = new System.Drawing.Point(302, 1);
            this.textBoxStreamingState.Name = "textBoxStreamingState";
            this.textBoxStreamingState.ReadOnly = true;
            this.textBoxStreamingState.Size = new System.Drawing.Size(88, 20);
            this.textBoxStreamingState.TabIndex = 4;
            // 
            // labelStreamingState
            // 
            this.labelStreamingState.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelStreamingState.AutoSize = true;
            this.labelStreamingState.Location = new System.Drawing.Point(211, 4);
            this.labelStreamingState.Name = "labelStreamingState";
            this.labelStreamingState.Size = new System.Drawing.Size(85, 13);
            this.labelStreamingState.TabIndex = 1;
            this.labelStreamingState.Text = "Streaming State:";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.buttonGetCalibrationState);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.textBoxCalibrationState);
            this.panel2.Controls.Add(this.numericUpDownReducedHeight);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.buttonStartStreaming);
            this.panel2.Controls.Add(this.buttonStopStreaming);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(393, 62);
            this.panel2.TabIndex = 3;
            // 
            // buttonGetCalibrationState
            // 
            this.buttonGetCalibrationState.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonGetCalibrationState.Location = new System.Drawing.Point(315, 30);
            this.buttonGetCalibrationState.Name = "buttonGetCalibrationState";
            this.buttonGetCalibrationState.Size = new System.Drawing.Size(75, 23);
            this.buttonGetCalibrationState.TabIndex = 6;
            this.buttonGetCalibrationState.Text = "Get";
            this.buttonGetCalibrationState.UseVisualStyleBackColor = true;
            this.buttonGetCalibrationState.Click += new System.EventHandler(this.ButtonGetCalibrationStateOnClick);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 35);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(120, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Sensor calibration state:";
            // 
            // textBoxCalibrationState
            // 
            this.textBoxCalibrationState.Location = new System.Drawing.Point(129, 32);
            this.textBoxCalibrationState.Name = "textBoxCalibrationState";
            this.textBoxCalibrationState.ReadOnly = true;
            this.textBoxCalibrationState.Size = new System.Drawing.Size(180, 20);
            this.textBoxCalibrationState.TabIndex = 4;
            this.textBoxCalibrationState.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // numericUpDownReducedHeight
            // 
            this.numericUpDownReducedHeight.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.numericUpDownReducedHeight.DecimalPlaces = 3;
            this.numericUpDownReducedHeight.Location = new System.Drawing.Point(218, 6);
            this.numericUpDownReducedHeight.Name = "numericUpDownReducedHeight";
            this.numericUpDownReducedHeight.Size = new System.Drawing.Size(91, 20);
            this.numericUpDownReducedHeight.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(84, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(128, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Reduced antenna height:";
            // 
            // UCTiltedMeasurementBeta
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "UCTiltedMeasurementBeta";
            this.Size = new System.Drawing.Size(617, 378);
            this.panel1.ResumeLayout(false);
            this.panelStreamingState.ResumeLayout(false);
            this.panelStreamingState.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownReducedHeight)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion

        private System.Windows.Forms.Button buttonStartStreaming;
        private System.Windows.Forms.Button buttonStopStreaming;
        private UCPositioningGrid positioningGrid;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panelStreamingState;
        private System.Windows.Forms.Label labelStreamingState;
        private System.Windows.Forms.TextBox textBoxStreamingState;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown numericUpDownReducedHeight;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxCalibrationState;
        private System.Windows.Forms.Button buttonGetCalibrationState;
    }
}
