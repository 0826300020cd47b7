using System.Windows.Forms;

namespace Brimeto.Ssi.SampleApp.Controls
{
    partial class UCCurrentTarget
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
            this._gbCurrentTarget = new System.Windows.Forms.GroupBox();
            this._tbCurrentTargetType = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this._PanelCurrentTarget = new System.Windows.Forms.Panel();
            this._gbCurrentTarget.SuspendLayout();
            this.SuspendLayout();
            // 
            // _gbCurrentTarget
            // 
            this._gbCurrentTarget.Controls.Add(this._tbCurrentTargetType);
            this._gbCurrentTarget.Controls.Add(this.label1);
            this._gbCurrentTarget.Controls.Add(this._PanelCurrentTarget);
            this._gbCurrentTarget.Dock = System.Windows.Forms.DockStyle.Fill;
            this._gbCurrentTarget.Location = new System.Drawing.Point(0, 0);
            this._gbCurrentTarget.Name = "_gbCurrentTarget";
            this._gbCurrentTarget.Size = new System.Drawing.Size(312, 218);
            this._gbCurrentTarget.TabIndex = 32;
            this._gbCurrentTarget.TabStop = false;
            this._gbCurrentTarget.Text = "Current Target";
            // 
            // _tbCurrentTargetType
            // 
            this._tbCurrentTargetType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._tbCurrentTargetType.Location = new System.Drawing.Point(77, 29);
            this._tbCurrentTargetType.Name = "_tbCurrentTargetType";
            this._tbCurrentTargetType.ReadOnly = true;
            this._tbCurrentTargetType.Size = new System.Drawing.Size(229, 20);
            this._tbCurrentTargetType.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Target Type:";
            // 
            // _PanelCurrentTarget
            // 
            this._PanelCurrentTarget.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._PanelCurrentTarget.AutoScroll = true;
            this._PanelCurrentTarget.AutoSize = true;
            this._PanelCurrentTarget.Location = new System.Drawing.Point(6, 57);
            this._PanelCurrentTarget.Name = "_PanelCurrentTarget";
            this._PanelCurrentTarget.Size = new System.Drawing.Size(300, 155);
            this._PanelCurrentTarget.TabIndex = 2;
            // 
            // UCCurrentTarget
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._gbCurrentTarget);
            this.Name = "UCCurrentTarget";
            this.Size = new System.Drawing.Size(312, 218);
            this._gbCurrentTarget.ResumeLayout(false);
            this._gbCurrentTarget.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private GroupBox _gbCurrentTarget;
        private TextBox _tbCurrentTargetType;
        private Label label1;
        private Panel _PanelCurrentTarget;
    }
}
