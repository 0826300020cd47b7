namespace Brimeto.Ssi.SampleApp.Controls.Vision
{
	partial class UCActionVideo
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
			this._btnParameters = new System.Windows.Forms.Button();
			this._btnStart = new System.Windows.Forms.Button();
			this._btnStop = new System.Windows.Forms.Button();
			this._btnChange = new System.Windows.Forms.Button();
			this.buttonVideoForm = new System.Windows.Forms.Button();
			this.textBoxStreamingState = new System.Windows.Forms.TextBox();
			this.labelStreamingState = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// _btnParameters
			// 
			this._btnParameters.Location = new System.Drawing.Point(12, 35);
			this._btnParameters.Name = "_btnParameters";
			this._btnParameters.Size = new System.Drawing.Size(85, 23);
			this._btnParameters.TabIndex = 0;
			this._btnParameters.Text = "Parameters ...";
			this._btnParameters.UseVisualStyleBackColor = true;
			this._btnParameters.Click += new System.EventHandler(this.BtnParametersClick);
			// 
			// _btnStart
			// 
			this._btnStart.Location = new System.Drawing.Point(12, 64);
			this._btnStart.Name = "_btnStart";
			this._btnStart.Size = new System.Drawing.Size(85, 23);
			this._btnStart.TabIndex = 1;
			this._btnStart.Text = "Start";
			this._btnStart.UseVisualStyleBackColor = true;
			this._btnStart.Click += new System.EventHandler(this.BtnStartClick);
			// 
			// _btnStop
			// 
			this._btnStop.Location = new System.Drawing.Point(103, 64);
			this._btnStop.Name = "_btnStop";
			this._btnStop.Size = new System.Drawing.Size(85, 23);
			this._btnStop.TabIndex = 2;
			this._btnStop.Text = "Stop";
			this._btnStop.UseVisualStyleBackColor = true;
			this._btnStop.Click += new System.EventHandler(this.BtnStopClick);
			// 
			// _btnChange
			// 
			this._btnChange.Location = new System.Drawing.Point(103, 35);
			this._btnChange.Name = "_btnChange";
			this._btnChange.Size = new System.Drawing.Size(85, 23);
			this._btnChange.TabIndex = 3;
			this._btnChange.Text = "Change";
			this._btnChange.UseVisualStyleBackColor = true;
			this._btnChange.Click += new System.EventHandler(this.BtnChangeClick);
			// 
			// buttonVideoForm
			// 
			this.buttonVideoForm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonVideoForm.Location = new System.Drawing.Point(306, 3);
			this.buttonVideoForm.Name = "buttonVideoForm";
			this.buttonVideoForm.Size = new System.Drawing.Size(83, 23);
			this.buttonVideoForm.TabIndex = 4;
			this.buttonVideoForm.Text = "Video Form ...";
			this.buttonVideoForm.UseVisualStyleBackColor = true;
			this.buttonVideoForm.Click += new System.EventHandler(this.ButtonVideoFormOnClick);
			// 
			// textBoxStreamingState
			// 
			this.textBoxStreamingState.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxStreamingState.Location = new System.Drawing.Point(295, 61);
			this.textBoxStreamingState.Name = "textBoxStreamingState";
			this.textBoxStreamingState.ReadOnly = true;
			this.textBoxStreamingState.Size = new System.Drawing.Size(94, 20);
			this.textBoxStreamingState.TabIndex = 40;
			// 
			// labelStreamingState
			// 
			this.labelStreamingState.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.labelStreamingState.AutoSize = true;
			this.labelStreamingState.Location = new System.Drawing.Point(204, 68);
			this.labelStreamingState.Name = "labelStreamingState";
			this.labelStreamingState.Size = new System.Drawing.Size(85, 13);
			this.labelStreamingState.TabIndex = 39;
			this.labelStreamingState.Text = "Streaming State:";
			// 
			// UCActionVideo
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.textBoxStreamingState);
			this.Controls.Add(this.labelStreamingState);
			this.Controls.Add(this.buttonVideoForm);
			this.Controls.Add(this._btnChange);
			this.Controls.Add(this._btnStop);
			this.Controls.Add(this._btnStart);
			this.Controls.Add(this._btnParameters);
			this.Name = "UCActionVideo";
			this.Size = new System.Drawing.Size(432, 96);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Button _btnParameters;
		private System.Windows.Forms.Button _btnStart;
		private System.Windows.Forms.Button _btnStop;
		private System.Windows.Forms.Button _btnChange;
		private System.Windows.Forms.Button buttonVideoForm;
		private System.Windows.Forms.TextBox textBoxStreamingState;
		private System.Windows.Forms.Label labelStreamingState;
	}
}
