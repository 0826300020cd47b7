namespace Brimeto.Ssi.SampleApp.Controls
{
    partial class UCStartUpConfiguration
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
            this._buttonSetStartUpMode = new System.Windows.Forms.Button();
            this._buttonGetStartUpMode = new System.Windows.Forms.Button();
            this._labelStartUpMode = new System.Windows.Forms.Label();
            this._listBoxStartUpModes = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // _buttonSetStartUpMode
            // 
            this._buttonSetStartUpMode.Location = new System.Drawing.Point(6, 58);
            this._buttonSetStartUpMode.Name = "_buttonSetStartUpMode";
            this._buttonSetStartUpMode.Size = new System.Drawing.Size(83, 23);
            this._buttonSetStartUpMode.TabIndex = 0;
            this._buttonSetStartUpMode.Text = "Set";
            this._buttonSetStartUpMode.UseVisualStyleBackColor = true;
            this._buttonSetStartUpMode.Click += new System.EventHandler(this.ButtonSetStartUpModeOnClick);
            // 
            // _buttonGetStartUpMode
            // 
            this._buttonGetStartUpMode.Location = new System.Drawing.Point(6, 29);
            this._buttonGetStartUpMode.Name = "_buttonGetStartUpMode";
            this._buttonGetStartUpMode.Size = new System.Drawing.Size(83, 23);
            this._buttonGetStartUpMode.TabIndex = 8;
            this._buttonGetStartUpMode.Text = "Get";
            this._buttonGetStartUpMode.UseVisualStyleBackColor = true;
            this._buttonGetStartUpMode.Click += new System.EventHandler(this.ButtonGetStartUpModeOnClick);
            // 
            // _labelStartUpMode
            // 
            this._labelStartUpMode.AutoSize = true;
            this._labelStartUpMode.Location = new System.Drawing.Point(3, 6);
            this._labelStartUpMode.Name = "_labelStartUpMode";
            this._labelStartUpMode.Size = new System.Drawing.Size(73, 13);
            this._labelStartUpMode.TabIndex = 6;
            this._labelStartUpMode.Text = "StartUpMode:";
            // 
            // _listBoxStartUpModes
            // 
            this._listBoxStartUpModes.FormattingEnabled = true;
            this._listBoxStartUpModes.Location = new System.Drawing.Point(95, 6);
            this._listBoxStartUpModes.Name = "_listBoxStartUpModes";
            this._listBoxStartUpModes.Size = new System.Drawing.Size(103, 69);
            this._listBoxStartUpModes.TabIndex = 9;
            // 
            // UCStartUpConfiguration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._listBoxStartUpModes);
            this.Controls.Add(this._buttonGetStartUpMode);
            this.Controls.Add(this._labelStartUpMode);
            this.Controls.Add(this._buttonSetStartUpMode);
            this.Name = "UCStartUpConfiguration";
            this.Size = new System.Drawing.Size(201, 150);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button _buttonSetStartUpMode;
        private System.Windows.Forms.Button _buttonGetStartUpMode;
        private System.Windows.Forms.Label _labelStartUpMode;
        private System.Windows.Forms.ListBox _listBoxStartUpModes;
    }
}
