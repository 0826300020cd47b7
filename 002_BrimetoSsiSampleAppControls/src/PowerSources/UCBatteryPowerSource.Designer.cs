using System;
using System.Windows.Forms;
using Brimeto.Ssi.Interfaces.Power;

namespace Brimeto.Ssi.SampleApp.Controls.PowerSources
{
    /// <summary>
    /// Battery Power Source User Control
    /// </summary>
    partial class UCBatteryPowerSource
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Label _labelName;
        private Label _labelLevel;
        private Label _labelState;
        private Label _labelChargingState;
        private TextBox _textBoxName;
        private TextBox _textBoxLevel;
        private TextBox _textBoxState;
        private TextBox _textBoxChargingState;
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
            this._labelLevel = new System.Windows.Forms.Label();
            this._labelState = new System.Windows.Forms.Label();
            this._labelChargingState = new System.Windows.Forms.Label();
            this._textBoxName = new System.Windows.Forms.TextBox();
            this._textBoxLevel = new System.Windows.Forms.TextBox();
            this._textBoxState = new System.Windows.Forms.TextBox();
            this._textBoxChargingState = new System.Windows.Forms.TextBox();
            this._groupBoxType = new System.Windows.Forms.GroupBox();
            this._groupBoxType.SuspendLayout();
            this.SuspendLayout();
            // 
            // _labelName
            // 
            this._labelName.AutoSize = true;
            this._labelName.Location = new System.Drawing.Point(25, 22);
            this._labelName.Name = "_labelName";
            this._labelName.Size = new System.Drawing.Size(35, 13);
            this._labelName.TabIndex = 0;
            this._labelName.Text = "Name";
            // 
            // _labelLevel
            // 
            this._labelLevel.AutoSize = true;
            this._labelLevel.Location = new System.Drawing.Point(24, 48);
            this._labelLevel.Name = "_labelLevel";
            this._labelLevel.Size = new System.Drawing.Size(36, 13);
            this._labelLevel.TabIndex = 1;
            this._labelLevel.Text = "Level:";
            // 
            // _labelState
            // 
            this._labelState.AutoSize = true;
            this._labelState.Location = new System.Drawing.Point(25, 74);
            this._labelState.Name = "_labelState";
            this._labelState.Size = new System.Drawing.Size(35, 13);
            this._labelState.TabIndex = 2;
            this._labelState.Text = "State:";
            // 
            // _labelChargingState
            // 
            this._labelChargingState.AutoSize = true;
            this._labelChargingState.Location = new System.Drawing.Point(8, 100);
            this._labelChargingState.Name = "_labelChargingState";
            this._labelChargingState.Size = new System.Drawing.Size(52, 13);
            this._labelChargingState.TabIndex = 3;
            this._labelChargingState.Text = "Charging:";
            // 
            // _textBoxName
            // 
            this._textBoxName.Location = new System.Drawing.Point(66, 19);
            this._textBoxName.Name = "_textBoxName";
            this._textBoxName.ReadOnly = true;
            this._textBoxName.Size = new System.Drawing.Size(100, 20);
            this._textBoxName.TabIndex = 4;
            // 
            // _textBoxLevel
            // 
            this._textBoxLevel.Location = new System.Drawing.Point(66, 45);
            this._textBoxLevel.Name = "_textBoxLevel";
            this._textBoxLevel.ReadOnly = true;
            this._textBoxLevel.Size = new System.Drawing.Size(100, 20);
            this._textBoxLevel.TabIndex = 5;
            // 
            // _textBoxState
            // 
            this._textBoxState.Location = new System.Drawing.Point(66, 71);
            this._textBoxState.Name = "_textBoxState";
            this._textBoxState.ReadOnly = true;
            this._textBoxState.Size = new System.Drawing.Size(100, 20);
            this._textBoxState.TabIndex = 6;
            // 
            // _textBoxChargingState
            // 
            this._textBoxChargingState.Location = new System.Drawing.Point(66, 97);
            this._textBoxChargingState.Name = "_textBoxChargingState";
            this._textBoxChargingState.ReadOnly = true;
            this._textBoxChargingState.Size = new System.Drawing.Size(100, 20);
            this._textBoxChargingState.TabIndex = 7;
            // 
            // _groupBoxType
            // 
            this._groupBoxType.Controls.Add(this._textBoxName);
            this._groupBoxType.Controls.Add(this._textBoxChargingState);
            this._groupBoxType.Controls.Add(this._labelName);
            this._groupBoxType.Controls.Add(this._textBoxState);
            this._groupBoxType.Controls.Add(this._labelLevel);
            this._groupBoxType.Controls.Add(this._textBoxLevel);
            this._groupBoxType.Controls.Add(this._labelState);
            this._groupBoxType.Controls.Add(this._labelChargingState);
            this._groupBoxType.Location = new System.Drawing.Point(3, 3);
            this._groupBoxType.Name = "_groupBoxType";
            this._groupBoxType.Size = new System.Drawing.Size(173, 125);
            this._groupBoxType.TabIndex = 8;
            this._groupBoxType.TabStop = false;
            this._groupBoxType.Text = "[Type]";
            // 
            // UCBatteryPowerSource
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this._groupBoxType);
            this.Name = "UCBatteryPowerSource";
            this.Size = new System.Drawing.Size(179, 131);
            this._groupBoxType.ResumeLayout(false);
            this._groupBoxType.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

    }
}
