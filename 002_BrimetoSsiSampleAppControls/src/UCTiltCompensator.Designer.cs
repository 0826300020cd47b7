namespace Brimeto.Ssi.SampleApp.Controls
{
    partial class UCTiltCompensator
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
            this._textBoxActive = new System.Windows.Forms.TextBox();
            this._buttonGet = new System.Windows.Forms.Button();
            this._buttonDisable = new System.Windows.Forms.Button();
            this._buttonEnable = new System.Windows.Forms.Button();
            this._labelEnabled = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // _textBoxActive
            // 
            this._textBoxActive.Location = new System.Drawing.Point(57, 13);
            this._textBoxActive.Name = "_textBoxActive";
            this._textBoxActive.ReadOnly = true;
            this._textBoxActive.Size = new System.Drawing.Size(100, 20);
            this._textBoxActive.TabIndex = 13;
            // 
            // _buttonGet
            // 
            this._buttonGet.Location = new System.Drawing.Point(163, 11);
            this._buttonGet.Name = "_buttonGet";
            this._buttonGet.Size = new System.Drawing.Size(75, 23);
            this._buttonGet.TabIndex = 15;
            this._buttonGet.Text = "Get";
            this._buttonGet.UseVisualStyleBackColor = true;
            this._buttonGet.Click += new System.EventHandler(this.ButtonGetOnClick);
            // 
            // _buttonDisable
            // 
            this._buttonDisable.Location = new System.Drawing.Point(48, 39);
            this._buttonDisable.Name = "_buttonDisable";
            this._buttonDisable.Size = new System.Drawing.Size(75, 23);
            this._buttonDisable.TabIndex = 16;
            this._buttonDisable.Text = "Disable";
            this._buttonDisable.UseVisualStyleBackColor = true;
            this._buttonDisable.Click += new System.EventHandler(this.ButtonDisableOnClick);
            // 
            // _buttonEnable
            // 
            this._buttonEnable.Location = new System.Drawing.Point(130, 40);
            this._buttonEnable.Name = "_buttonEnable";
            this._buttonEnable.Size = new System.Drawing.Size(75, 23);
            this._buttonEnable.TabIndex = 17;
            this._buttonEnable.Text = "Enable";
            this._buttonEnable.UseVisualStyleBackColor = true;
            this._buttonEnable.Click += new System.EventHandler(this.ButtonEnableOnClick);
            // 
            // _labelEnabled
            // 
            this._labelEnabled.AutoSize = true;
            this._labelEnabled.Location = new System.Drawing.Point(11, 16);
            this._labelEnabled.Name = "_labelEnabled";
            this._labelEnabled.Size = new System.Drawing.Size(49, 13);
            this._labelEnabled.TabIndex = 18;
            this._labelEnabled.Text = "Enabled:";
            // 
            // UCTiltCompensator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._labelEnabled);
            this.Controls.Add(this._buttonEnable);
            this.Controls.Add(this._buttonDisable);
            this.Controls.Add(this._buttonGet);
            this.Controls.Add(this._textBoxActive);
            this.Name = "UCTiltCompensator";
            this.Size = new System.Drawing.Size(248, 79);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox _textBoxActive;
        private System.Windows.Forms.Button _buttonGet;
        private System.Windows.Forms.Button _buttonDisable;
        private System.Windows.Forms.Button _buttonEnable;
        private System.Windows.Forms.Label _labelEnabled;
    }
}
