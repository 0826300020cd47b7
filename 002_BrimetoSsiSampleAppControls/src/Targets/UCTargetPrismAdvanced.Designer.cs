namespace Brimeto.Ssi.SampleApp.Controls.Targets
{
    partial class UCTargetPrismAdvanced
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
            this._labelPrismConstant = new System.Windows.Forms.Label();
            this._textBoxPrismConstant = new System.Windows.Forms.TextBox();
            this._labelTargetId = new System.Windows.Forms.Label();
            this._textBoxTargetId = new System.Windows.Forms.TextBox();
            this._labelNoSettings = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // _labelPrismConstant
            // 
            this._labelPrismConstant.AutoSize = true;
            this._labelPrismConstant.Location = new System.Drawing.Point(3, 9);
            this._labelPrismConstant.Name = "_labelPrismConstant";
            this._labelPrismConstant.Size = new System.Drawing.Size(98, 13);
            this._labelPrismConstant.TabIndex = 0;
            this._labelPrismConstant.Text = "Prism constant [mm]:";
            // 
            // _textBoxPrismConstant
            // 
            this._textBoxPrismConstant.Location = new System.Drawing.Point(107, 6);
            this._textBoxPrismConstant.Name = "_textBoxPrismConstant";
            this._textBoxPrismConstant.Size = new System.Drawing.Size(126, 20);
            this._textBoxPrismConstant.TabIndex = 1;
            this._textBoxPrismConstant.TextChanged += new System.EventHandler(this._textBoxPrismConstant_TextChanged);
            // 
            // _labelTargetId
            // 
            this._labelTargetId.AutoSize = true;
            this._labelTargetId.Location = new System.Drawing.Point(3, 35);
            this._labelTargetId.Name = "_labelTargetId";
            this._labelTargetId.Size = new System.Drawing.Size(58, 13);
            this._labelTargetId.TabIndex = 2;
            this._labelTargetId.Text = "Target ID:";
            // 
            // _textBoxTargetId
            // 
            this._textBoxTargetId.Location = new System.Drawing.Point(107, 32);
            this._textBoxTargetId.Name = "_textBoxTargetId";
            this._textBoxTargetId.ReadOnly = true;
            this._textBoxTargetId.Size = new System.Drawing.Size(126, 20);
            this._textBoxTargetId.TabIndex = 3;
            // 
            // _labelNoSettings
            // 
            this._labelNoSettings.AutoSize = true;
            this._labelNoSettings.Location = new System.Drawing.Point(3, 9);
            this._labelNoSettings.Name = "_labelNoSettings";
            this._labelNoSettings.Size = new System.Drawing.Size(150, 13);
            this._labelNoSettings.TabIndex = 4;
            this._labelNoSettings.Text = "This target has no settings.";
            // 
            // UCTargetPrismAdvanced
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._labelNoSettings);
            this.Controls.Add(this._textBoxTargetId);
            this.Controls.Add(this._labelTargetId);
            this.Controls.Add(this._textBoxPrismConstant);
            this.Controls.Add(this._labelPrismConstant);
            this.Name = "UCTargetPrismAdvanced";
            this.Size = new System.Drawing.Size(265, 60);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label _labelPrismConstant;
        private System.Windows.Forms.TextBox _textBoxPrismConstant;
        private System.Windows.Forms.Label _labelTargetId;
        private System.Windows.Forms.TextBox _textBoxTargetId;
        private System.Windows.Forms.Label _labelNoSettings;
    }
}
