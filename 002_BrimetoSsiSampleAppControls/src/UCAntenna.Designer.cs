using System.Windows.Forms;

namespace Brimeto.Ssi.SampleApp.Controls
{
    partial class UCAntenna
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
            this.comboBoxAntennaTypes = new System.Windows.Forms.ComboBox();
            this.buttonGet = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBoxAntennaExternal = new System.Windows.Forms.GroupBox();
            this.textBoxSnExternal = new System.Windows.Forms.TextBox();
            this.labelSnExternal = new System.Windows.Forms.Label();
            this.numericUpDownIdExternal = new System.Windows.Forms.NumericUpDown();
            this.buttonSet = new System.Windows.Forms.Button();
            this.labelIdExternal = new System.Windows.Forms.Label();
            this.groupBoxInternalAntenna = new System.Windows.Forms.GroupBox();
            this.textBoxSnInternal = new System.Windows.Forms.TextBox();
            this.labelSnInternal = new System.Windows.Forms.Label();
            this.numericUpDownIdInternal = new System.Windows.Forms.NumericUpDown();
            this.labelIDInternal = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.groupBoxAntennaExternal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownIdExternal)).BeginInit();
            this.groupBoxInternalAntenna.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownIdInternal)).BeginInit();
            this.SuspendLayout();
            // 
            // comboBoxAntennaTypes
            // 
            this.comboBoxAntennaTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAntennaTypes.FormattingEnabled = true;
            this.comboBoxAntennaTypes.Location = new System.Drawing.Point(3, 3);
            this.comboBoxAntennaTypes.Name = "comboBoxAntennaTypes";
            this.comboBoxAntennaTypes.Size = new System.Drawing.Size(175, 21);
            this.comboBoxAntennaTypes.TabIndex = 0;
            this.comboBoxAntennaTypes.SelectedIndexChanged += new System.EventHandler(this.ComboBoxAntennaTypesOnSelectedIndexChanged);
            // 
            // buttonGet
            // 
            this.buttonGet.Location = new System.Drawing.Point(4, 31);
            this.buttonGet.Name = "buttonGet";
            this.buttonGet.Size = new System.Drawing.Size(174, 23);
            this.buttonGet.TabIndex = 1;
            this.buttonGet.Text = "Get";
            this.buttonGet.UseVisualStyleBackColor = true;
            this.buttonGet.Click += new System.EventHandler(this.ButtonGetOnClick);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.groupBoxAntennaExternal);
            this.panel1.Controls.Add(this.groupBoxInternalAntenna);
            this.panel1.Location = new System.Drawing.Point(4, 61);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(174, 299);
            this.panel1.TabIndex = 3;
            // 
            // groupBoxAntennaExternal
            // 
            this.groupBoxAntennaExternal.Controls.Add(this.textBoxSnExternal);
            this.groupBoxAntennaExternal.Controls.Add(this.labelSnExternal);
            this.groupBoxAntennaExternal.Controls.Add(this.numericUpDownIdExternal);
            this.groupBoxAntennaExternal.Controls.Add(this.buttonSet);
            this.groupBoxAntennaExternal.Controls.Add(this.labelIdExternal);
            this.groupBoxAntennaExternal.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxAntennaExternal.Location = new System.Drawing.Point(0, 84);
            this.groupBoxAntennaExternal.Name = "groupBoxAntennaExternal";
            this.groupBoxAntennaExternal.Size = new System.Drawing.Size(174, 107);
            this.groupBoxAntennaExternal.TabIndex = 9;
            this.groupBoxAntennaExternal.TabStop = false;
            this.groupBoxAntennaExternal.Text = "External Antenna";
            // 
            // textBoxSnExternal
            // 
            this.textBoxSnExternal.Location = new System.Drawing.Point(34, 52);
            this.textBoxSnExternal.Name = "textBoxSnExternal";
            this.textBoxSnExternal.Size = new System.Drawing.Size(134, 20);
            this.textBoxSnExternal.TabIndex = 13;
            // 
            // labelSnExternal
            // 
            this.labelSnExternal.AutoSize = true;
            this.labelSnExternal.Location = new System.Drawing.Point(7, 57);
            this.labelSnExternal.Name = "labelSnExternal";
            this.labelSnExternal.Size = new System.Drawing.Size(25, 13);
            this.labelSnExternal.TabIndex = 12;
            this.labelSnExternal.Text = "SN:";
            // 
            // numericUpDownIdExternal
            // 
            this.numericUpDownIdExternal.Location = new System.Drawing.Point(34, 20);
            this.numericUpDownIdExternal.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.numericUpDownIdExternal.Name = "numericUpDownIdExternal";
            this.numericUpDownIdExternal.Size = new System.Drawing.Size(134, 20);
            this.numericUpDownIdExternal.TabIndex = 11;
            // 
            // buttonSet
            // 
            this.buttonSet.Location = new System.Drawing.Point(10, 78);
            this.buttonSet.Name = "buttonSet";
            this.buttonSet.Size = new System.Drawing.Size(158, 23);
            this.buttonSet.TabIndex = 14;
            this.buttonSet.Text = "Set";
            this.buttonSet.UseVisualStyleBackColor = true;
            this.buttonSet.Click += new System.EventHandler(this.ButtonSetOnClick);
            // 
            // labelIdExternal
            // 
            this.labelIdExternal.AutoSize = true;
            this.labelIdExternal.Location = new System.Drawing.Point(7, 22);
            this.labelIdExternal.Name = "labelIdExternal";
            this.labelIdExternal.Size = new System.Drawing.Size(21, 13);
            this.labelIdExternal.TabIndex = 10;
            this.labelIdExternal.Text = "ID:";
            // 
            // groupBoxInternalAntenna
            // 
            this.groupBoxInternalAntenna.Controls.Add(this.textBoxSnInternal);
            this.groupBoxInternalAntenna.Controls.Add(this.labelSnInternal);
            this.groupBoxInternalAntenna.Controls.Add(this.numericUpDownIdInternal);
            this.groupBoxInternalAntenna.Controls.Add(this.labelIDInternal);
            this.groupBoxInternalAntenna.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxInternalAntenna.Location = new System.Drawing.Point(0, 0);
            this.groupBoxInternalAntenna.Name = "groupBoxInternalAntenna";
            this.groupBoxInternalAntenna.Size = new System.Drawing.Size(174, 84);
            this.groupBoxInternalAntenna.TabIndex = 4;
            this.groupBoxInternalAntenna.TabStop = false;
            this.groupBoxInternalAntenna.Text = "Internal Antenna";
            // 
            // textBoxSnInternal
            // 
            this.textBoxSnInternal.Location = new System.Drawing.Point(34, 48);
            this.textBoxSnInternal.Name = "textBoxSnInternal";
            this.textBoxSnInternal.ReadOnly = true;
            this.textBoxSnInternal.Size = new System.Drawing.Size(134, 20);
            this.textBoxSnInternal.TabIndex = 8;
            // 
            // labelSnInternal
            // 
            this.labelSnInternal.AutoSize = true;
            this.labelSnInternal.Location = new System.Drawing.Point(7, 53);
            this.labelSnInternal.Name = "labelSnInternal";
            this.labelSnInternal.Size = new System.Drawing.Size(25, 13);
            this.labelSnInternal.TabIndex = 7;
            this.labelSnInternal.Text = "SN:";
            // 
            // numericUpDownIdInternal
            // 
            this.numericUpDownIdInternal.Location = new System.Drawing.Point(34, 21);
            this.numericUpDownIdInternal.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.numericUpDownIdInternal.Name = "numericUpDownIdInternal";
            this.numericUpDownIdInternal.ReadOnly = true;
            this.numericUpDownIdInternal.Size = new System.Drawing.Size(134, 20);
            this.numericUpDownIdInternal.TabIndex = 6;
            // 
            // labelIDInternal
            // 
            this.labelIDInternal.AutoSize = true;
            this.labelIDInternal.Location = new System.Drawing.Point(7, 23);
            this.labelIDInternal.Name = "labelIDInternal";
            this.labelIDInternal.Size = new System.Drawing.Size(21, 13);
            this.labelIDInternal.TabIndex = 5;
            this.labelIDInternal.Text = "ID:";
            // 
            // UCAntenna
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.buttonGet);
            this.Controls.Add(this.comboBoxAntennaTypes);
            this.Name = "UCAntenna";
            this.Size = new System.Drawing.Size(694, 394);
            this.panel1.ResumeLayout(false);
            this.groupBoxAntennaExternal.ResumeLayout(false);
            this.groupBoxAntennaExternal.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownIdExternal)).EndInit();
            this.groupBoxInternalAntenna.ResumeLayout(false);
            this.groupBoxInternalAntenna.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownIdInternal)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private ComboBox comboBoxAntennaTypes;
        private Button buttonGet;
        private Panel panel1;
        private GroupBox groupBoxInternalAntenna;
        private Label labelIDInternal;
        private GroupBox groupBoxAntennaExternal;
        private Button buttonSet;
        private Label labelIdExternal;
        private NumericUpDown numericUpDownIdInternal;
        private NumericUpDown numericUpDownIdExternal;
        private TextBox textBoxSnExternal;
        private Label labelSnExternal;
        private TextBox textBoxSnInternal;
        private Label labelSnInternal;
    }
}
