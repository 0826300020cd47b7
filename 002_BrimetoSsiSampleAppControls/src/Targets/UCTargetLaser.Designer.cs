using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Brimeto.Ssi.SampleApp.Controls.Targets
{
    partial class UCTargetLaser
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
            this.labelLaserMode = new System.Windows.Forms.Label();
            this.comboBoxLaserMode = new System.Windows.Forms.ComboBox();
            this.textBoxLaserState = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.numericUpDownDistance = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDistance)).BeginInit();
            this.SuspendLayout();
            // 
            // labelLaserMode
            // 
            this.labelLaserMode.AutoSize = true;
            this.labelLaserMode.Location = new System.Drawing.Point(13, 6);
            this.labelLaserMode.Name = "labelLaserMode";
            this.labelLaserMode.Size = new System.Drawing.Size(65, 13);
            this.labelLaserMode.TabIndex = 0;
            this.labelLaserMode.Text = "Laser mode:";
            // 
            // comboBoxLaserMode
            // 
            this.comboBoxLaserMode.FormattingEnabled = true;
            this.comboBoxLaserMode.Location = new System.Drawing.Point(84, 3);
            this.comboBoxLaserMode.Name = "comboBoxLaserMode";
            this.comboBoxLaserMode.Size = new System.Drawing.Size(164, 21);
            this.comboBoxLaserMode.TabIndex = 1;
            this.comboBoxLaserMode.SelectedIndexChanged += new System.EventHandler(this.comboBoxLaserMode_SelectedIndexChanged);
            // 
            // textBoxLaserState
            // 
            this.textBoxLaserState.Location = new System.Drawing.Point(84, 56);
            this.textBoxLaserState.Name = "textBoxLaserState";
            this.textBoxLaserState.ReadOnly = true;
            this.textBoxLaserState.Size = new System.Drawing.Size(164, 20);
            this.textBoxLaserState.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 59);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(62, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Laser state:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(13, 33);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(52, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Distance:";
            // 
            // numericUpDownDistance
            // 
            this.numericUpDownDistance.DecimalPlaces = 3;
            this.numericUpDownDistance.Location = new System.Drawing.Point(84, 31);
            this.numericUpDownDistance.Name = "numericUpDownDistance";
            this.numericUpDownDistance.Size = new System.Drawing.Size(164, 20);
            this.numericUpDownDistance.TabIndex = 6;
            this.numericUpDownDistance.ValueChanged += new System.EventHandler(this.numericUpDownDistance_ValueChanged);
            // 
            // UCTargetLaser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.numericUpDownDistance);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxLaserState);
            this.Controls.Add(this.comboBoxLaserMode);
            this.Controls.Add(this.labelLaserMode);
            this.Name = "UCTargetLaser";
            this.Size = new System.Drawing.Size(411, 148);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDistance)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Label labelLaserMode;
        private ComboBox comboBoxLaserMode;
        private TextBox textBoxLaserState;
        private Label label1;
        private Label label2;
        private NumericUpDown numericUpDownDistance;
    }
}
