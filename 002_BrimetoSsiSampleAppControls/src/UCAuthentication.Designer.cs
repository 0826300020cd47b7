namespace Brimeto.Ssi.SampleApp.Controls
{
    internal partial class UCAuthentication
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBoxSetConfig;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.GroupBox groupBoxGetConfig;
        private Authentication.AuthenticationControl AuthenticationControlSet;
        private System.Windows.Forms.Button buttonSet;
        private System.Windows.Forms.Button buttonGet;
        private Authentication.AuthenticationControl AuthenticationControlGet;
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
            this.groupBoxSetConfig = new System.Windows.Forms.GroupBox();
            this.AuthenticationControlSet = new Authentication.AuthenticationControl(false);
            this.buttonSet = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxGetConfig = new System.Windows.Forms.GroupBox();
            this.AuthenticationControlGet = new Authentication.AuthenticationControl(true);
            this.buttonGet = new System.Windows.Forms.Button();
            this.groupBoxSetConfig.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBoxGetConfig.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxSetConfig
            // 
            this.groupBoxSetConfig.Controls.Add(this.AuthenticationControlSet);
            this.groupBoxSetConfig.Controls.Add(this.buttonSet);
            this.groupBoxSetConfig.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxSetConfig.Location = new System.Drawing.Point(3, 3);
            this.groupBoxSetConfig.Name = "groupBoxSetConfig";
            this.groupBoxSetConfig.Size = new System.Drawing.Size(258, 146);
            this.groupBoxSetConfig.TabIndex = 0;
            this.groupBoxSetConfig.TabStop = false;
            this.groupBoxSetConfig.Text = "Set Authentication";
            // 
            // AuthenticationControlSet
            // 
            this.AuthenticationControlSet.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.AuthenticationControlSet.Location = new System.Drawing.Point(6, 28);
            this.AuthenticationControlSet.Name = "AuthenticationControlSet";
            this.AuthenticationControlSet.Pin = "";
            this.AuthenticationControlSet.Size = new System.Drawing.Size(246, 69);
            this.AuthenticationControlSet.TabIndex = 3;
            // 
            // buttonSet
            // 
            this.buttonSet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSet.Location = new System.Drawing.Point(177, 103);
            this.buttonSet.Name = "buttonSet";
            this.buttonSet.Size = new System.Drawing.Size(75, 23);
            this.buttonSet.TabIndex = 1;
            this.buttonSet.Text = "Set";
            this.buttonSet.UseVisualStyleBackColor = true;
            this.buttonSet.Click += new System.EventHandler(this.ButtonSetOnClick);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.groupBoxGetConfig, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.groupBoxSetConfig, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(529, 175);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // groupBoxGetConfig
            // 
            this.groupBoxGetConfig.Controls.Add(this.AuthenticationControlGet);
            this.groupBoxGetConfig.Controls.Add(this.buttonGet);
            this.groupBoxGetConfig.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxGetConfig.Location = new System.Drawing.Point(267, 3);
            this.groupBoxGetConfig.Name = "groupBoxGetConfig";
            this.groupBoxGetConfig.Size = new System.Drawing.Size(259, 146);
            this.groupBoxGetConfig.TabIndex = 1;
            this.groupBoxGetConfig.TabStop = false;
            this.groupBoxGetConfig.Text = "Get Authentication";
            // 
            // AuthenticationControlGet
            // 
            this.AuthenticationControlGet.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.AuthenticationControlGet.Location = new System.Drawing.Point(7, 28);
            this.AuthenticationControlGet.Name = "AuthenticationControlGet";
            this.AuthenticationControlGet.Pin = "";
            this.AuthenticationControlGet.Size = new System.Drawing.Size(246, 69);
            this.AuthenticationControlGet.TabIndex = 4;
            // 
            // buttonGet
            // 
            this.buttonGet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonGet.Location = new System.Drawing.Point(177, 103);
            this.buttonGet.Name = "buttonGet";
            this.buttonGet.Size = new System.Drawing.Size(75, 23);
            this.buttonGet.TabIndex = 2;
            this.buttonGet.Text = "Get";
            this.buttonGet.UseVisualStyleBackColor = true;
            this.buttonGet.Click += new System.EventHandler(this.ButtonGetOnClick);
            // 
            // UCAuthentication
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "UCAuthentication";
            this.Size = new System.Drawing.Size(529, 175);
            this.groupBoxSetConfig.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.groupBoxGetConfig.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
