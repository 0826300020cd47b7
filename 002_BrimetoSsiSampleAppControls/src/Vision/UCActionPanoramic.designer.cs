namespace Brimeto.Ssi.SampleApp.Controls.Vision
{
	partial class UCActionPanoramic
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

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this._btnParameters = new System.Windows.Forms.Button();
			this._btnStart = new System.Windows.Forms.Button();
			this._btnStop = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this._pnlEstimate = new System.Windows.Forms.Panel();
			this._tbRemaining = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.labelStatus = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this._tbElapsed = new System.Windows.Forms.TextBox();
			this._tbEstimated = new System.Windows.Forms.TextBox();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.label4 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this._tbTotal = new System.Windows.Forms.TextBox();
			this._tbCompleted = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this._btnEstimate = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this._pnlEstimate.SuspendLayout();
			this.SuspendLayout();
			// 
			// _btnParameters
			// 
			this._btnParameters.Location = new System.Drawing.Point(13, 16);
			this._btnParameters.Name = "_btnParameters";
			this._btnParameters.Size = new System.Drawing.Size(85, 23);
			this._btnParameters.TabIndex = 0;
			this._btnParameters.Text = "Parameters ...";
			this._btnParameters.UseVisualStyleBackColor = true;
			this._btnParameters.Click += new System.EventHandler(this.BtnParametersClick);
			// 
			// _btnStart
			// 
			this._btnStart.Location = new System.Drawing.Point(13, 45);
			this._btnStart.Name = "_btnStart";
			this._btnStart.Size = new System.Drawing.Size(85, 23);
			this._btnStart.TabIndex = 1;
			this._btnStart.Text = "Start";
			this._btnStart.UseVisualStyleBackColor = true;
			this._btnStart.Click += new System.EventHandler(this.BtnStartClick);
			// 
			// _btnStop
			// 
			this._btnStop.Location = new System.Drawing.Point(104, 45);
			this._btnStop.Name = "_btnStop";
			this._btnStop.Size = new System.Drawing.Size(85, 23);
			this._btnStop.TabIndex = 2;
			this._btnStop.Text = "Stop";
			this._btnStop.UseVisualStyleBackColor = true;
			this._btnStop.Click += new System.EventHandler(this.BtnStopClick);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this._pnlEstimate);
			this.groupBox1.Location = new System.Drawing.Point(204, 3);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(283, 134);
			this.groupBox1.TabIndex = 5;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Status";
			// 
			// _pnlEstimate
			// 
			this._pnlEstimate.Controls.Add(this._tbRemaining);
			this._pnlEstimate.Controls.Add(this.label7);
			this._pnlEstimate.Controls.Add(this.labelStatus);
			this._pnlEstimate.Controls.Add(this.label6);
			this._pnlEstimate.Controls.Add(this.label5);
			this._pnlEstimate.Controls.Add(this._tbElapsed);
			this._pnlEstimate.Controls.Add(this._tbEstimated);
			this._pnlEstimate.Controls.Add(this.progressBar);
			this._pnlEstimate.Controls.Add(this.label4);
			this._pnlEstimate.Controls.Add(this.label1);
			this._pnlEstimate.Controls.Add(this._tbTotal);
			this._pnlEstimate.Controls.Add(this._tbCompleted);
			this._pnlEstimate.Controls.Add(this.label3);
			this._pnlEstimate.Controls.Add(this.label2);
			this._pnlEstimate.Dock = System.Windows.Forms.DockStyle.Fill;
			this._pnlEstimate.Location = new System.Drawing.Point(3, 16);
			this._pnlEstimate.Name = "_pnlEstimate";
			this._pnlEstimate.Size = new System.Drawing.Size(277, 115);
			this._pnlEstimate.TabIndex = 2;
			// 
			// _tbRemaining
			// 
			this._tbRemaining.Location = new System.Drawing.Point(187, 90);
			this._tbRemaining.Name = "_tbRemaining";
			this._tbRemaining.ReadOnly = true;
			this._tbRemaining.Size = new System.Drawing.Size(83, 20);
			this._tbRemaining.TabIndex = 15;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(125, 93);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(60, 13);
			this.label7.TabIndex = 14;
			this.label7.Text = "Remaining:";
			// 
			// labelStatus
			// 
			this.labelStatus.AutoSize = true;
			this.labelStatus.Location = new System.Drawing.Point(8, 13);
			this.labelStatus.Name = "labelStatus";
			this.labelStatus.Size = new System.Drawing.Size(37, 13);
			this.labelStatus.TabIndex = 13;
			this.labelStatus.Text = "Status";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(209, 22);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(44, 13);
			this.label6.TabIndex = 12;
			this.label6.Text = "Time [s]";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(75, 22);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(41, 13);
			this.label5.TabIndex = 11;
			this.label5.Text = "Images";
			// 
			// _tbElapsed
			// 
			this._tbElapsed.Location = new System.Drawing.Point(187, 38);
			this._tbElapsed.Name = "_tbElapsed";
			this._tbElapsed.ReadOnly = true;
			this._tbElapsed.Size = new System.Drawing.Size(83, 20);
			this._tbElapsed.TabIndex = 10;
			// 
			// _tbEstimated
			// 
			this._tbEstimated.Location = new System.Drawing.Point(187, 64);
			this._tbEstimated.Name = "_tbEstimated";
			this._tbEstimated.ReadOnly = true;
			this._tbEstimated.Size = new System.Drawing.Size(83, 20);
			this._tbEstimated.TabIndex = 9;
			// 
			// progressBar
			// 
			this.progressBar.Location = new System.Drawing.Point(74, 3);
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(196, 16);
			this.progressBar.TabIndex = 6;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(125, 67);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(56, 13);
			this.label4.TabIndex = 8;
			this.label4.Text = "Estimated:";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(125, 41);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(48, 13);
			this.label1.TabIndex = 7;
			this.label1.Text = "Elapsed:";
			// 
			// _tbTotal
			// 
			this._tbTotal.Location = new System.Drawing.Point(74, 64);
			this._tbTotal.Name = "_tbTotal";
			this._tbTotal.ReadOnly = true;
			this._tbTotal.Size = new System.Drawing.Size(45, 20);
			this._tbTotal.TabIndex = 4;
			// 
			// _tbCompleted
			// 
			this._tbCompleted.Location = new System.Drawing.Point(74, 38);
			this._tbCompleted.Name = "_tbCompleted";
			this._tbCompleted.ReadOnly = true;
			this._tbCompleted.Size = new System.Drawing.Size(45, 20);
			this._tbCompleted.TabIndex = 3;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(8, 67);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(34, 13);
			this.label3.TabIndex = 1;
			this.label3.Text = "Total:";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(8, 41);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(60, 13);
			this.label2.TabIndex = 0;
			this.label2.Text = "Completed:";
			// 
			// _btnEstimate
			// 
			this._btnEstimate.Location = new System.Drawing.Point(104, 16);
			this._btnEstimate.Name = "_btnEstimate";
			this._btnEstimate.Size = new System.Drawing.Size(85, 23);
			this._btnEstimate.TabIndex = 6;
			this._btnEstimate.Text = "Estimate";
			this._btnEstimate.UseVisualStyleBackColor = true;
			this._btnEstimate.Click += new System.EventHandler(this.BtnEstimateOnClick);
			// 
			// UCActionPanoramic
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._btnEstimate);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this._btnStop);
			this.Controls.Add(this._btnStart);
			this.Controls.Add(this._btnParameters);
			this.Name = "UCActionPanoramic";
			this.Size = new System.Drawing.Size(491, 140);
			this.groupBox1.ResumeLayout(false);
			this._pnlEstimate.ResumeLayout(false);
			this._pnlEstimate.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Button _btnParameters;
		private System.Windows.Forms.Button _btnStart;
		private System.Windows.Forms.Button _btnStop;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Panel _pnlEstimate;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox _tbTotal;
		private System.Windows.Forms.TextBox _tbCompleted;
        private System.Windows.Forms.ProgressBar progressBar;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button _btnEstimate;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox _tbElapsed;
		private System.Windows.Forms.TextBox _tbEstimated;
		private System.Windows.Forms.Label labelStatus;
		private System.Windows.Forms.TextBox _tbRemaining;
		private System.Windows.Forms.Label label7;
	}
}
