namespace Brimeto.Ssi.SampleApp.Controls.Vision
{
	partial class UCActionImage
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

		#region Windows Form Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this._btnCaptureImage = new System.Windows.Forms.Button();
            this._btnParameters = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // _btnCaptureImage
            // 
            this._btnCaptureImage.Location = new System.Drawing.Point(13, 45);
            this._btnCaptureImage.Name = "_btnCaptureImage";
            this._btnCaptureImage.Size = new System.Drawing.Size(85, 23);
            this._btnCaptureImage.TabIndex = 0;
            this._btnCaptureImage.Text = "Capture Image";
            this._btnCaptureImage.UseVisualStyleBackColor = true;
            this._btnCaptureImage.Click += new System.EventHandler(this.BtnCaptureImageClick);
            // 
            // _btnParameters
            // 
            this._btnParameters.Location = new System.Drawing.Point(13, 16);
            this._btnParameters.Name = "_btnParameters";
            this._btnParameters.Size = new System.Drawing.Size(85, 23);
            this._btnParameters.TabIndex = 1;
            this._btnParameters.Text = "Parameters ...";
            this._btnParameters.UseVisualStyleBackColor = true;
            this._btnParameters.Click += new System.EventHandler(this.BtnParametersClick);
            // 
            // UCActionBasic
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._btnParameters);
            this.Controls.Add(this._btnCaptureImage);
            this.Name = "UCActionBasic";
            this.Size = new System.Drawing.Size(96, 62);
            this.ResumeLayout(false);

		}

		#endregion

        private System.Windows.Forms.Button _btnCaptureImage;
        private System.Windows.Forms.Button _btnParameters;
    }
}
