namespace Brimeto.Ssi.SampleApp
{
    partial class MainForm
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.StatusStrip _StatusBar;
        private System.Windows.Forms.ToolStrip _ToolStrip;
        private System.Windows.Forms.SplitContainer _SplitContainer;
        private System.Windows.Forms.TreeView _Sensors;
        private System.Windows.Forms.ToolStripComboBox _tsDrivers;
        private System.Windows.Forms.ToolStripButton _tsRemove;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton _tsImport;
        private System.Windows.Forms.ToolStripButton _tsAbout;
        private System.Windows.Forms.OpenFileDialog _ImportDriverDlg;
        private System.Windows.Forms.ToolStripStatusLabel _StatusLabel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton _tsNewSensor;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton _tsChangeIsv;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = 
                new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this._StatusBar = new System.Windows.Forms.StatusStrip();
            this._StatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this._ToolStrip = new System.Windows.Forms.ToolStrip();
            this._tsImport = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this._tsDrivers = new System.Windows.Forms.ToolStripComboBox();
            this._tsNewSensor = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this._tsRemove = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this._tsAbout = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this._SplitContainer = new System.Windows.Forms.SplitContainer();
            this._Sensors = new System.Windows.Forms.TreeView();
            this._ImportDriverDlg = new System.Windows.Forms.OpenFileDialog();
            this._tsChangeIsv = new System.Windows.Forms.ToolStripButton();
            this._StatusBar.SuspendLayout();
            this._ToolStrip.SuspendLayout();
            this._SplitContainer.Panel1.SuspendLayout();
            this._SplitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // _StatusBar
            // 
            this._StatusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this._StatusLabel });
            this._StatusBar.Location = new System.Drawing.Point(0, 415);
            this._StatusBar.Name = "_StatusBar";
            this._StatusBar.Size = new System.Drawing.Size(947, 22);
            this._StatusBar.TabIndex = 0;
            this._StatusBar.Text = "statusStrip1";
            // 
            // _StatusLabel
            // 
            this._StatusLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this._StatusLabel.Name = "_StatusLabel";
            this._StatusLabel.Size = new System.Drawing.Size(932, 17);
            this._StatusLabel.Spring = true;
            this._StatusLabel.Text = "Ready";
            this._StatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _ToolStrip
            // 
            this._ToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._tsImport,
            this.toolStripSeparator1,
            this._tsDrivers,
            this._tsNewSensor,
            this.toolStripSeparator5,
            this._tsRemove,
            this.toolStripSeparator2,
            this._tsChangeIsv,
            this.toolStripSeparator3,
            this._tsAbout});
            this._ToolStrip.Location = new System.Drawing.Point(0, 0);
            this._ToolStrip.Name = "_ToolStrip";
            this._ToolStrip.Size = new System.Drawing.Size(947, 25);
            this._ToolStrip.TabIndex = 1;
            this._ToolStrip.Text = "toolStrip1";
            // 
            // _tsImport
            // 
            this._tsImport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this._tsImport.DoubleClickEnabled = true;
            this._tsImport.Image = ((System.Drawing.Image)(resources.GetObject("_tsImport.Image")));
            this._tsImport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._tsImport.Name = "_tsImport";
            this._tsImport.Size = new System.Drawing.Size(56, 22);
            this._tsImport.Text = "Import...";
            this._tsImport.Click += new System.EventHandler(this.OnImport);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // _tsDrivers
            // 
            this._tsDrivers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._tsDrivers.Name = "_tsDrivers";
            this._tsDrivers.Size = new System.Drawing.Size(250, 25);
            // 
            // _tsNewSensor
            // 
            this._tsNewSensor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this._tsNewSensor.Image = ((System.Drawing.Image)(resources.GetObject("_tsNewSensor.Image")));
            this._tsNewSensor.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._tsNewSensor.Name = "_tsNewSensor";
            this._tsNewSensor.Size = new System.Drawing.Size(73, 22);
            this._tsNewSensor.Text = "New Sensor";
            this._tsNewSensor.Click += new System.EventHandler(this.OnNewSensor);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // _tsRemove
            // 
            this._tsRemove.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this._tsRemove.Enabled = false;
            this._tsRemove.Image = ((System.Drawing.Image)(resources.GetObject("_tsRemove.Image")));
            this._tsRemove.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._tsRemove.Name = "_tsRemove";
            this._tsRemove.Size = new System.Drawing.Size(92, 22);
            this._tsRemove.Text = "Remove Sensor";
            this._tsRemove.Click += new System.EventHandler(this.OnRemove);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // _tsAbout
            // 
            this._tsAbout.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this._tsAbout.Image = ((System.Drawing.Image)(resources.GetObject("_tsAbout.Image")));
            this._tsAbout.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._tsAbout.Name = "_tsAbout";
            this._tsAbout.Size = new System.Drawing.Size(23, 22);
            this._tsAbout.Text = "?";
            this._tsAbout.ToolTipText = "About";
            this._tsAbout.Click += new System.EventHandler(this.OnAbout);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // _SplitContainer
            // 
            this._SplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this._SplitContainer.Location = new System.Drawing.Point(0, 25);
            this._SplitContainer.Name = "_SplitContainer";
            // 
            // _SplitContainer.Panel1
            // 
            this._SplitContainer.Panel1.Controls.Add(this._Sensors);
            this._SplitContainer.Size = new System.Drawing.Size(947, 390);
            this._SplitContainer.SplitterDistance = 315;
            this._SplitContainer.TabIndex = 2;
            // 
            // _Sensors
            // 
            this._Sensors.Dock = System.Windows.Forms.DockStyle.Fill;
            this._Sensors.HideSelection = false;
            this._Sensors.Location = new System.Drawing.Point(0, 0);
            this._Sensors.Name = "_Sensors";
            this._Sensors.Size = new System.Drawing.Size(315, 390);
            this._Sensors.TabIndex = 0;
            this._Sensors.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.OnInterfaceSelected);
            // 
            // _ImportDriverDlg
            // 
            this._ImportDriverDlg.Filter = "Driver|*.dll|All files (*.*)|*.*";
            this._ImportDriverDlg.Title = "Import Driver";
            // 
            // _tsChangeIsv
            // 
            this._tsChangeIsv.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this._tsChangeIsv.Image = ((System.Drawing.Image)(resources.GetObject("_tsChangeIsv.Image")));
            this._tsChangeIsv.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._tsChangeIsv.Name = "_tsChangeIsv";
            this._tsChangeIsv.Size = new System.Drawing.Size(109, 22);
            this._tsChangeIsv.Text = "Change ISV Details";
            this._tsChangeIsv.Click += new System.EventHandler(this.OnChangeIsvDetails);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(947, 437);
            this.Controls.Add(this._SplitContainer);
            this.Controls.Add(this._ToolStrip);
            this.Controls.Add(this._StatusBar);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainForm";
            this.Text = "SSI Sample Application";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnFormClosed);
            this._StatusBar.ResumeLayout(false);
            this._StatusBar.PerformLayout();
            this._ToolStrip.ResumeLayout(false);
            this._ToolStrip.PerformLayout();
            this._SplitContainer.Panel1.ResumeLayout(false);
            this._SplitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
