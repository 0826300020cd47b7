namespace Brimeto.Ssi.SampleApp.Controls
{
    partial class UCFace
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
            this._buttonChangeFace = new System.Windows.Forms.Button();
            this._buttonGetFace = new System.Windows.Forms.Button();
            this._labelInstrumentFace = new System.Windows.Forms.Label();
            this._listBoxFaces = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // _buttonChangeFace
            // 
            this._buttonChangeFace.Location = new System.Drawing.Point(6, 58);
            this._buttonChangeFace.Name = "_buttonChangeFace";
            this._buttonChangeFace.Size = new System.Drawing.Size(83, 23);
            this._buttonChangeFace.TabIndex = 0;
            this._buttonChangeFace.Text = "Change";
            this._buttonChangeFace.UseVisualStyleBackColor = true;
            this._buttonChangeFace.Click += new System.EventHandler(this.ButtonChangeFaceOnClick);
            // 
            // _buttonGetFace
            // 
            this._buttonGetFace.Location = new System.Drawing.Point(6, 29);
            this._buttonGetFace.Name = "_buttonGetFace";
            this._buttonGetFace.Size = new System.Drawing.Size(83, 23);
            this._buttonGetFace.TabIndex = 8;
            this._buttonGetFace.Text = "Get";
            this._buttonGetFace.UseVisualStyleBackColor = true;
            this._buttonGetFace.Click += new System.EventHandler(this.ButtonGetFaceOnClick);
            // 
            // _labelInstrumentFace
            // 
            this._labelInstrumentFace.AutoSize = true;
            this._labelInstrumentFace.Location = new System.Drawing.Point(3, 6);
            this._labelInstrumentFace.Name = "_labelInstrumentFace";
            this._labelInstrumentFace.Size = new System.Drawing.Size(86, 13);
            this._labelInstrumentFace.TabIndex = 6;
            this._labelInstrumentFace.Text = "Instrument Face:";
            // 
            // _listBoxFaces
            // 
            this._listBoxFaces.Enabled = false;
            this._listBoxFaces.FormattingEnabled = true;
            this._listBoxFaces.Location = new System.Drawing.Point(95, 6);
            this._listBoxFaces.Name = "_listBoxFaces";
            this._listBoxFaces.Size = new System.Drawing.Size(103, 69);
            this._listBoxFaces.TabIndex = 9;
            // 
            // UCFace
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._listBoxFaces);
            this.Controls.Add(this._buttonGetFace);
            this.Controls.Add(this._labelInstrumentFace);
            this.Controls.Add(this._buttonChangeFace);
            this.Name = "UCFace";
            this.Size = new System.Drawing.Size(201, 150);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button _buttonChangeFace;

        private System.Windows.Forms.Button _buttonGetFace;
        private System.Windows.Forms.Label _labelInstrumentFace;
        private System.Windows.Forms.ListBox _listBoxFaces;
    }
}
