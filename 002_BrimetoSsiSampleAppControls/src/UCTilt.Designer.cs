namespace Brimeto.Ssi.SampleApp.Controls
{
    partial class UCTilt
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox tbLevelStateStream;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox tbTrunnionStream;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox tbSightingStream;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ListBox _lbLevelStates;
        private System.Windows.Forms.Button _btnStopLevelling;
        private System.Windows.Forms.Button _btnStartLevelling;
        private System.Windows.Forms.Button _btnGetLevelling;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox tbStateEventLevelState;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox tbSightingManual;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox tbLevelStateManual;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbTrunnionManual;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label labelStreamingState;
        private System.Windows.Forms.TextBox textBoxStreamingState;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tbLevelStateStream = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.tbTrunnionStream = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tbSightingStream = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this._lbLevelStates = new System.Windows.Forms.ListBox();
            this._btnStopLevelling = new System.Windows.Forms.Button();
            this._btnStartLevelling = new System.Windows.Forms.Button();
            this._btnGetLevelling = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tbStateEventLevelState = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tbSightingManual = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.tbLevelStateManual = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tbTrunnionManual = new System.Windows.Forms.TextBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.labelStreamingState = new System.Windows.Forms.Label();
            this.textBoxStreamingState = new System.Windows.Forms.TextBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbLevelStateStream
            // 
            this.tbLevelStateStream.Location = new System.Drawing.Point(96, 100);
            this.tbLevelStateStream.Name = "tbLevelStateStream";
            this.tbLevelStateStream.ReadOnly = true;
            this.tbLevelStateStream.Size = new System.Drawing.Size(94, 20);
            this.tbLevelStateStream.TabIndex = 25;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(5, 103);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(62, 13);
            this.label19.TabIndex = 24;
            this.label19.Text = "Level state:";
            // 
            // tbTrunnionStream
            // 
            this.tbTrunnionStream.Location = new System.Drawing.Point(96, 74);
            this.tbTrunnionStream.Name = "tbTrunnionStream";
            this.tbTrunnionStream.ReadOnly = true;
            this.tbTrunnionStream.Size = new System.Drawing.Size(94, 20);
            this.tbTrunnionStream.TabIndex = 23;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(5, 77);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(52, 13);
            this.label5.TabIndex = 22;
            this.label5.Text = "Trunnion:";
            // 
            // tbSightingStream
            // 
            this.tbSightingStream.Location = new System.Drawing.Point(96, 48);
            this.tbSightingStream.Name = "tbSightingStream";
            this.tbSightingStream.ReadOnly = true;
            this.tbSightingStream.Size = new System.Drawing.Size(94, 20);
            this.tbSightingStream.TabIndex = 21;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(5, 52);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(48, 13);
            this.label6.TabIndex = 20;
            this.label6.Text = "Sighting:";
            // 
            // _lbLevelStates
            // 
            this._lbLevelStates.Enabled = false;
            this._lbLevelStates.FormattingEnabled = true;
            this._lbLevelStates.Location = new System.Drawing.Point(6, 19);
            this._lbLevelStates.Name = "_lbLevelStates";
            this._lbLevelStates.Size = new System.Drawing.Size(188, 95);
            this._lbLevelStates.TabIndex = 27;
            // 
            // _btnStopLevelling
            // 
            this._btnStopLevelling.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnStopLevelling.Location = new System.Drawing.Point(87, 19);
            this._btnStopLevelling.Name = "_btnStopLevelling";
            this._btnStopLevelling.Size = new System.Drawing.Size(75, 23);
            this._btnStopLevelling.TabIndex = 29;
            this._btnStopLevelling.Text = "Stop";
            this._btnStopLevelling.UseVisualStyleBackColor = true;
            this._btnStopLevelling.Click += new System.EventHandler(this.OnStopLeveling);
            // 
            // _btnStartLevelling
            // 
            this._btnStartLevelling.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnStartLevelling.Location = new System.Drawing.Point(6, 19);
            this._btnStartLevelling.Name = "_btnStartLevelling";
            this._btnStartLevelling.Size = new System.Drawing.Size(75, 23);
            this._btnStartLevelling.TabIndex = 30;
            this._btnStartLevelling.Text = "Start";
            this._btnStartLevelling.UseVisualStyleBackColor = true;
            this._btnStartLevelling.Click += new System.EventHandler(this.OnStartLeveling);
            // 
            // _btnGetLevelling
            // 
            this._btnGetLevelling.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnGetLevelling.Location = new System.Drawing.Point(6, 19);
            this._btnGetLevelling.Name = "_btnGetLevelling";
            this._btnGetLevelling.Size = new System.Drawing.Size(75, 23);
            this._btnGetLevelling.TabIndex = 31;
            this._btnGetLevelling.Text = "Get";
            this._btnGetLevelling.UseVisualStyleBackColor = true;
            this._btnGetLevelling.Click += new System.EventHandler(this.OnGetLeveling);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tbStateEventLevelState);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Location = new System.Drawing.Point(14, 178);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(200, 50);
            this.groupBox1.TabIndex = 33;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Tilt State Event";
            // 
            // tbStateEventLevelState
            // 
            this.tbStateEventLevelState.Location = new System.Drawing.Point(96, 19);
            this.tbStateEventLevelState.Name = "tbStateEventLevelState";
            this.tbStateEventLevelState.ReadOnly = true;
            this.tbStateEventLevelState.Size = new System.Drawing.Size(94, 20);
            this.tbStateEventLevelState.TabIndex = 33;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(62, 13);
            this.label2.TabIndex = 32;
            this.label2.Text = "Level state:";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.tbSightingManual);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this._btnGetLevelling);
            this.groupBox2.Controls.Add(this.tbLevelStateManual);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.tbTrunnionManual);
            this.groupBox2.Location = new System.Drawing.Point(220, 21);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(200, 132);
            this.groupBox2.TabIndex = 34;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Manual";
            // 
            // tbSightingManual
            // 
            this.tbSightingManual.Location = new System.Drawing.Point(90, 48);
            this.tbSightingManual.Name = "tbSightingManual";
            this.tbSightingManual.ReadOnly = true;
            this.tbSightingManual.Size = new System.Drawing.Size(100, 20);
            this.tbSightingManual.TabIndex = 32;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(5, 51);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(48, 13);
            this.label3.TabIndex = 31;
            this.label3.Text = "Sighting:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(5, 102);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(62, 13);
            this.label7.TabIndex = 35;
            this.label7.Text = "Level state:";
            // 
            // tbLevelStateManual
            // 
            this.tbLevelStateManual.Location = new System.Drawing.Point(90, 100);
            this.tbLevelStateManual.Name = "tbLevelStateManual";
            this.tbLevelStateManual.ReadOnly = true;
            this.tbLevelStateManual.Size = new System.Drawing.Size(100, 20);
            this.tbLevelStateManual.TabIndex = 36;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(5, 76);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(52, 13);
            this.label4.TabIndex = 33;
            this.label4.Text = "Trunnion:";
            // 
            // tbTrunnionManual
            // 
            this.tbTrunnionManual.Location = new System.Drawing.Point(90, 74);
            this.tbTrunnionManual.Name = "tbTrunnionManual";
            this.tbTrunnionManual.ReadOnly = true;
            this.tbTrunnionManual.Size = new System.Drawing.Size(100, 20);
            this.tbTrunnionManual.TabIndex = 34;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.textBoxStreamingState);
            this.groupBox3.Controls.Add(this.labelStreamingState);
            this.groupBox3.Controls.Add(this._btnStopLevelling);
            this.groupBox3.Controls.Add(this._btnStartLevelling);
            this.groupBox3.Controls.Add(this.tbSightingStream);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.tbTrunnionStream);
            this.groupBox3.Controls.Add(this.tbLevelStateStream);
            this.groupBox3.Controls.Add(this.label19);
            this.groupBox3.Location = new System.Drawing.Point(14, 21);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(200, 151);
            this.groupBox3.TabIndex = 35;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Tilt Stream";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this._lbLevelStates);
            this.groupBox4.Location = new System.Drawing.Point(220, 159);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(200, 125);
            this.groupBox4.TabIndex = 36;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "All tilt states";
            // 
            // labelStreamingState
            // 
            this.labelStreamingState.AutoSize = true;
            this.labelStreamingState.Location = new System.Drawing.Point(5, 129);
            this.labelStreamingState.Name = "labelStreamingState";
            this.labelStreamingState.Size = new System.Drawing.Size(85, 13);
            this.labelStreamingState.TabIndex = 37;
            this.labelStreamingState.Text = "Streaming State:";
            // 
            // textBoxStreamingState
            // 
            this.textBoxStreamingState.Location = new System.Drawing.Point(96, 126);
            this.textBoxStreamingState.Name = "textBoxStreamingState";
            this.textBoxStreamingState.ReadOnly = true;
            this.textBoxStreamingState.Size = new System.Drawing.Size(94, 20);
            this.textBoxStreamingState.TabIndex = 38;
            // 
            // UCTilt
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "UCTilt";
            this.Size = new System.Drawing.Size(443, 306);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
