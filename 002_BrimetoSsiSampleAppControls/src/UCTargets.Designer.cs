namespace Brimeto.Ssi.SampleApp.Controls
{
    partial class UCTargets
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
            this._gbNewTarget = new System.Windows.Forms.GroupBox();
            this._cbTargetTypes = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this._PanelNewTarget = new System.Windows.Forms.Panel();
            this._btnSetTarget = new System.Windows.Forms.Button();
            this._CurrentTarget = new Brimeto.Ssi.SampleApp.Controls.UCCurrentTarget();
            this._gbNewTarget.SuspendLayout();
            this.SuspendLayout();
            // 
            // _gbNewTarget
            // 
            this._gbNewTarget.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left))));
            this._gbNewTarget.Controls.Add(this._cbTargetTypes);
            this._gbNewTarget.Controls.Add(this.label1);
            this._gbNewTarget.Controls.Add(this._PanelNewTarget);
            this._gbNewTarget.Controls.Add(this._btnSetTarget);
            this._gbNewTarget.Location = new System.Drawing.Point(3, 3);
            this._gbNewTarget.Name = "_gbNewTarget";
            this._gbNewTarget.Size = new System.Drawing.Size(275, 296);
            this._gbNewTarget.TabIndex = 1;
            this._gbNewTarget.TabStop = false;
            this._gbNewTarget.Text = "Define New Target";
            // 
            // _cbTargetTypes
            // 
            this._cbTargetTypes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._cbTargetTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbTargetTypes.FormattingEnabled = true;
            this._cbTargetTypes.Location = new System.Drawing.Point(77, 27);
            this._cbTargetTypes.Name = "_cbTargetTypes";
            this._cbTargetTypes.Size = new System.Drawing.Size(192, 21);
            this._cbTargetTypes.TabIndex = 3;
            this._cbTargetTypes.SelectedIndexChanged += new System.EventHandler(this.OnTargetTypeChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Target Type:";
            // 
            // _PanelNewTarget
            // 
            this._PanelNewTarget.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._PanelNewTarget.Location = new System.Drawing.Point(6, 68);
            this._PanelNewTarget.Name = "_PanelNewTarget";
            this._PanelNewTarget.Size = new System.Drawing.Size(263, 193);
            this._PanelNewTarget.TabIndex = 1;
            // 
            // _btnSetTarget
            // 
            this._btnSetTarget.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnSetTarget.Location = new System.Drawing.Point(194, 267);
            this._btnSetTarget.Name = "_btnSetTarget";
            this._btnSetTarget.Size = new System.Drawing.Size(75, 23);
            this._btnSetTarget.TabIndex = 0;
            this._btnSetTarget.Text = "Set";
            this._btnSetTarget.UseVisualStyleBackColor = true;
            this._btnSetTarget.Click += new System.EventHandler(this.OnSetTarget);
            // 
            // _CurrentTarget
            // 
            this._CurrentTarget.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._CurrentTarget.Location = new System.Drawing.Point(284, 3);
            this._CurrentTarget.Name = "_CurrentTarget";
            this._CurrentTarget.Size = new System.Drawing.Size(286, 296);
            this._CurrentTarget.TabIndex = 2;
            // 
            // UCTargets
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._CurrentTarget);
            this.Controls.Add(this._gbNewTarget);
            this.Name = "UCTargets";
            this.Size = new System.Drawing.Size(582, 316);
            this._gbNewTarget.ResumeLayout(false);
            this._gbNewTarget.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox _gbNewTarget;
        private System.Windows.Forms.Panel _PanelNewTarget;
        private System.Windows.Forms.Button _btnSetTarget;
        private System.Windows.Forms.ComboBox _cbTargetTypes;
        private System.Windows.Forms.Label label1;
        private UCCurrentTarget _CurrentTarget;
    }
}
