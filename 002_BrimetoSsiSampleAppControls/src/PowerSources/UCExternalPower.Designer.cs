using System.Windows.Forms;
using Brimeto.Ssi.Interfaces.Power;

namespace Brimeto.Ssi.SampleApp.Controls.PowerSources
{
    internal partial class UCExternalPower
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Label _labelName;
        private Label _labelState;
        private TextBox _textBoxName;
        private TextBox _textBoxState;
        private GroupBox _groupBoxType;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            this._labelName = new System.Windows.Forms.Label();
            this._labelState = new System.Windows.Forms.Label();
            this._textBoxName = new System.Windows.Forms.TextBox();
            this._textBoxState = new System.Windows.Forms.TextBox();
            this._groupBoxType = new System.Windows.Forms.GroupBox();
            this._groupBoxType.SuspendLayout();
            this.SuspendLayout();
            // 
            // _labelName
            // 
            this._labelName.AutoSize = true;
            this._labelName.Location = new System.Drawing.Point(7, 22);
            this._labelName.Name = "_labelName";
            this._labelName.Size = new System.Drawing.Size(38, 13);
            this._labelName.TabIndex = 0;
            this._labelName.Text = "Name:";
            // 
            // _labelState
            // 
            this._labelState.AutoSize = true;
            this._labelState.Location = new System.Drawing.Point(7, 48);
            this._labelState.Name = "_labelState";
            this._labelState.Size = new System.Drawing.Size(35, 13);
            this._labelState.TabIndex = 1;
            this._labelState.Text = "State:";
            // 
            // _textBoxName
            // 
            this._textBoxName.Location = new System.Drawing.Point(48, 19);
            this._textBoxName.Name = "_textBoxName";
            this._textBoxName.ReadOnly = true;
            this._textBoxName.Size = new System.Drawing.Size(100, 20);
            this._textBoxName.TabIndex = 2;
            // 
            // _textBoxState
            // 
            this._textBoxState.Location = new System.Drawing.Point(48, 45);
            this._textBoxState.Name = "_textBoxState";
            this._textBoxState.ReadOnly = true;
            this._textBoxState.Size = new System.Drawing.Size(100, 20);
            this._textBoxState.TabIndex = 3;
            // 
            // _groupBoxType
            // 
            this._groupBoxType.Controls.Add(this._textBoxName);
            this._groupBoxType.Controls.Add(this._textBoxState);
            this._groupBoxType.Controls.Add(this._labelName);
            this._groupBoxType.Controls.Add(this._labelState);
            this._groupBoxType.Location = new System.Drawing.Point(3, 3);
            this._groupBoxType.Name = "_groupBoxType";
            this._groupBoxType.Size = new System.Drawing.Size(154, 73);
            this._groupBoxType.TabIndex = 4;
            this._groupBoxType.TabStop = false;
            this._groupBoxType.Text = "External Power";
            // 
            // UCExternalPower
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this._groupBoxType);
            this.Name = "UCExternalPower";
            this.Size = new System.Drawing.Size(160, 79);
            this._groupBoxType.ResumeLayout(false);
            this._groupBoxType.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
