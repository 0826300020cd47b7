namespace Brimeto.Ssi.SampleApp.Controls.DataLog
{
    partial class UCFastStaticSession
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.TextBox textBoxPointName;
        private System.Windows.Forms.TextBox textBoxPointCode;
        private System.Windows.Forms.Label labelCode;
        private System.Windows.Forms.Button buttonStoreFastStatic;
        private System.Windows.Forms.GroupBox groupBoxPoint;
        private System.Windows.Forms.Button buttonStartMeasurement;
        private System.Windows.Forms.Button buttonCancelMeasurement;
        private System.Windows.Forms.Label labelMeasuredTo;
        protected System.Windows.Forms.ComboBox comboBoxMethods;
        protected System.Windows.Forms.NumericUpDown numericAntennaHeight;
        private System.Windows.Forms.Label labelAntnaHeight;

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
            this.buttonStoreFastStatic = new System.Windows.Forms.Button();
            this.textBoxPointCode = new System.Windows.Forms.TextBox();
            this.labelCode = new System.Windows.Forms.Label();
            this.textBoxPointName = new System.Windows.Forms.TextBox();
            this.labelName = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBoxPoint = new System.Windows.Forms.GroupBox();
            this.labelMeasuredTo = new System.Windows.Forms.Label();
            this.comboBoxMethods = new System.Windows.Forms.ComboBox();
            this.numericAntennaHeight = new System.Windows.Forms.NumericUpDown();
            this.labelAntnaHeight = new System.Windows.Forms.Label();
            this.buttonStartMeasurement = new System.Windows.Forms.Button();
            this.buttonCancelMeasurement = new System.Windows.Forms.Button();
            this.groupBoxPoint.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericAntennaHeight)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonStoreFastStatic
            // 
            this.buttonStoreFastStatic.Location = new System.Drawing.Point(323, 87);
            this.buttonStoreFastStatic.Name = "buttonStoreFastStatic";
            this.buttonStoreFastStatic.Size = new System.Drawing.Size(115, 23);
            this.buttonStoreFastStatic.TabIndex = 2;
            this.buttonStoreFastStatic.Text = "Store Measurement";
            this.buttonStoreFastStatic.UseVisualStyleBackColor = true;
            this.buttonStoreFastStatic.Click += new System.EventHandler(this.ButtonStoreFastStaticClick);
            // 
            // textBoxPointCode
            // 
            this.textBoxPointCode.Location = new System.Drawing.Point(11, 71);
            this.textBoxPointCode.Name = "textBoxPointCode";
            this.textBoxPointCode.Size = new System.Drawing.Size(109, 20);
            this.textBoxPointCode.TabIndex = 3;
            // 
            // labelCode
            // 
            this.labelCode.AutoSize = true;
            this.labelCode.Location = new System.Drawing.Point(3, 55);
            this.labelCode.Name = "labelCode";
            this.labelCode.Size = new System.Drawing.Size(62, 13);
            this.labelCode.TabIndex = 2;
            this.labelCode.Text = "Point Code:";
            // 
            // textBoxPointName
            // 
            this.textBoxPointName.Location = new System.Drawing.Point(11, 32);
            this.textBoxPointName.Name = "textBoxPointName";
            this.textBoxPointName.Size = new System.Drawing.Size(109, 20);
            this.textBoxPointName.TabIndex = 1;
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(3, 16);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(65, 13);
            this.labelName.TabIndex = 0;
            this.labelName.Text = "Point Name:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(91, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Logging LogDuration:";
            // 
            // groupBoxPoint
            // 
            this.groupBoxPoint.Controls.Add(this.labelMeasuredTo);
            this.groupBoxPoint.Controls.Add(this.comboBoxMethods);
            this.groupBoxPoint.Controls.Add(this.numericAntennaHeight);
            this.groupBoxPoint.Controls.Add(this.labelAntnaHeight);
            this.groupBoxPoint.Controls.Add(this.labelName);
            this.groupBoxPoint.Controls.Add(this.textBoxPointCode);
            this.groupBoxPoint.Controls.Add(this.labelCode);
            this.groupBoxPoint.Controls.Add(this.textBoxPointName);
            this.groupBoxPoint.Location = new System.Drawing.Point(0, 29);
            this.groupBoxPoint.Name = "groupBoxPoint";
            this.groupBoxPoint.Size = new System.Drawing.Size(317, 111);
            this.groupBoxPoint.TabIndex = 0;
            this.groupBoxPoint.TabStop = false;
            // 
            // labelMeasuredTo
            // 
            this.labelMeasuredTo.AutoSize = true;
            this.labelMeasuredTo.Location = new System.Drawing.Point(126, 55);
            this.labelMeasuredTo.Name = "labelMeasuredTo";
            this.labelMeasuredTo.Size = new System.Drawing.Size(73, 13);
            this.labelMeasuredTo.TabIndex = 6;
            this.labelMeasuredTo.Text = "Measured To:";
            // 
            // comboBoxMethods
            // 
            this.comboBoxMethods.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMethods.FormattingEnabled = true;
            this.comboBoxMethods.Location = new System.Drawing.Point(135, 71);
            this.comboBoxMethods.Name = "comboBoxMethods";
            this.comboBoxMethods.Size = new System.Drawing.Size(174, 21);
            this.comboBoxMethods.TabIndex = 7;
            // 
            // numericAntennaHeight
            // 
            this.numericAntennaHeight.DecimalPlaces = 2;
            this.numericAntennaHeight.Location = new System.Drawing.Point(135, 32);
            this.numericAntennaHeight.Name = "numericAntennaHeight";
            this.numericAntennaHeight.Size = new System.Drawing.Size(174, 20);
            this.numericAntennaHeight.TabIndex = 5;
            // 
            // labelAntnaHeight
            // 
            this.labelAntnaHeight.AutoSize = true;
            this.labelAntnaHeight.Location = new System.Drawing.Point(126, 16);
            this.labelAntnaHeight.Name = "labelAntnaHeight";
            this.labelAntnaHeight.Size = new System.Drawing.Size(84, 13);
            this.labelAntnaHeight.TabIndex = 4;
            this.labelAntnaHeight.Text = "Antenna Height:";
            // 
            // buttonStartMeasurement
            // 
            this.buttonStartMeasurement.Location = new System.Drawing.Point(323, 61);
            this.buttonStartMeasurement.Name = "buttonStartMeasurement";
            this.buttonStartMeasurement.Size = new System.Drawing.Size(115, 23);
            this.buttonStartMeasurement.TabIndex = 1;
            this.buttonStartMeasurement.Text = "Start Measurement";
            this.buttonStartMeasurement.UseVisualStyleBackColor = true;
            this.buttonStartMeasurement.Click += new System.EventHandler(this.ButtonStartMeasurementClick);
            // 
            // buttonCancelMeasurement
            // 
            this.buttonCancelMeasurement.Location = new System.Drawing.Point(323, 116);
            this.buttonCancelMeasurement.Name = "buttonCancelMeasurement";
            this.buttonCancelMeasurement.Size = new System.Drawing.Size(115, 23);
            this.buttonCancelMeasurement.TabIndex = 3;
            this.buttonCancelMeasurement.Text = "Cancel Measurement";
            this.buttonCancelMeasurement.UseVisualStyleBackColor = true;
            this.buttonCancelMeasurement.Click += new System.EventHandler(this.ButtonCancelMeasurementClick);
            // 
            // UCFastStaticSession
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonCancelMeasurement);
            this.Controls.Add(this.buttonStartMeasurement);
            this.Controls.Add(this.groupBoxPoint);
            this.Controls.Add(this.buttonStoreFastStatic);
            this.Name = "UCFastStaticSession";
            this.Size = new System.Drawing.Size(446, 419);
            this.Controls.SetChildIndex(this.buttonStoreFastStatic, 0);
            this.Controls.SetChildIndex(this.groupBoxPoint, 0);
            this.Controls.SetChildIndex(this.buttonStartMeasurement, 0);
            this.Controls.SetChildIndex(this.buttonCancelMeasurement, 0);
            this.groupBoxPoint.ResumeLayout(false);
            this.groupBoxPoint.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericAntennaHeight)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
