namespace Brimeto.Ssi.SampleApp.Controls
{
	partial class UCTrackingBasic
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
		    if (disposing)
		    {
		        if (_Interface != null)
		        {
		            _Interface.TrackingStateChanged -= OnTrackingStateChanged;
		            _Interface.NewTrackingObservations -= InterfaceOnNewTrackingObservations;
		        }
		        if (components != null)
		        {
		            components.Dispose();
		        }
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
	        this._btnStartTracking = new System.Windows.Forms.Button();
	        this._btnStopTracking = new System.Windows.Forms.Button();
	        this._CurrentTarget = new Brimeto.Ssi.SampleApp.Controls.UCCurrentTarget();
	        this._ucObservations = new Brimeto.Ssi.SampleApp.Controls.UCObservations();
	        this.checkBoxTrackingMode = new System.Windows.Forms.CheckBox();
	        this.comboBoxTrackingMode = new System.Windows.Forms.ComboBox();
	        this.panelTrackingState = new System.Windows.Forms.Panel();
	        this.textBoxTrackingState = new System.Windows.Forms.TextBox();
	        this.labelStreamingState = new System.Windows.Forms.Label();
	        this.splitContainer1 = new System.Windows.Forms.SplitContainer();
	        this.panelTrackingState.SuspendLayout();
	        this.splitContainer1.Panel1.SuspendLayout();
	        this.splitContainer1.Panel2.SuspendLayout();
	        this.splitContainer1.SuspendLayout();
	        this.SuspendLayout();
	        // 
	        // _btnStartTracking
	        // 
	        this._btnStartTracking.Location = new System.Drawing.Point(0, 3);
	        this._btnStartTracking.Name = "_btnStartTracking";
	        this._btnStartTracking.Size = new System.Drawing.Size(111, 23);
	        this._btnStartTracking.TabIndex = 19;
	        this._btnStartTracking.Text = "Start Tracking";
	        this._btnStartTracking.UseVisualStyleBackColor = true;
	        this._btnStartTracking.Click += new System.EventHandler(this.OnStartTracking);
	        // 
	        // _btnStopTracking
	        // 
	        this._btnStopTracking.Location = new System.Drawing.Point(117, 3);
	        this._btnStopTracking.Name = "_btnStopTracking";
	        this._btnStopTracking.Size = new System.Drawing.Size(111, 23);
	        this._btnStopTracking.TabIndex = 20;
	        this._btnStopTracking.Text = "Stop Tracking";
	        this._btnStopTracking.UseVisualStyleBackColor = true;
	        this._btnStopTracking.Click += new System.EventHandler(this.OnStopTracking);
	        // 
	        // _CurrentTarget
	        // 
	        this._CurrentTarget.Dock = System.Windows.Forms.DockStyle.Fill;
	        this._CurrentTarget.Location = new System.Drawing.Point(0, 0);
	        this._CurrentTarget.Name = "_CurrentTarget";
	        this._CurrentTarget.Size = new System.Drawing.Size(256, 429);
	        this._CurrentTarget.TabIndex = 22;
	        // 
	        // _ucObservations
	        // 
	        this._ucObservations.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
					| System.Windows.Forms.AnchorStyles.Left)));
	        this._ucObservations.Location = new System.Drawing.Point(3, 65);
	        this._ucObservations.Name = "_ucObservations";
	        this._ucObservations.Size = new System.Drawing.Size(351, 393);
	        this._ucObservations.TabIndex = 23;
	        // 
	        // checkBoxTrackingMode
	        // 
	        this.checkBoxTrackingMode.AutoSize = true;
	        this.checkBoxTrackingMode.Location = new System.Drawing.Point(6, 40);
	        this.checkBoxTrackingMode.Name = "checkBoxTrackingMode";
	        this.checkBoxTrackingMode.Size = new System.Drawing.Size(103, 17);
	        this.checkBoxTrackingMode.TabIndex = 24;
	        this.checkBoxTrackingMode.Text = "Tracking speed:";
	        this.checkBoxTrackingMode.UseVisualStyleBackColor = true;
	        // 
	        // comboBoxTrackingMode
	        // 
	        this.comboBoxTrackingMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
	        this.comboBoxTrackingMode.FormattingEnabled = true;
	        this.comboBoxTrackingMode.Location = new System.Drawing.Point(123, 38);
	        this.comboBoxTrackingMode.Name = "comboBoxTrackingMode";
	        this.comboBoxTrackingMode.Size = new System.Drawing.Size(231, 21);
	        this.comboBoxTrackingMode.TabIndex = 25;
	        // 
	        // panelTrackingState
	        // 
	        this.panelTrackingState.Controls.Add(this.textBoxTrackingState);
	        this.panelTrackingState.Controls.Add(this.labelStreamingState);
	        this.panelTrackingState.Dock = System.Windows.Forms.DockStyle.Fill;
	        this.panelTrackingState.Location = new System.Drawing.Point(0, 0);
	        this.panelTrackingState.Name = "panelTrackingState";
	        this.panelTrackingState.Size = new System.Drawing.Size(256, 28);
	        this.panelTrackingState.TabIndex = 26;
	        // 
	        // textBoxTrackingState
	        // 
	        this.textBoxTrackingState.Location = new System.Drawing.Point(89, 3);
	        this.textBoxTrackingState.Name = "textBoxTrackingState";
	        this.textBoxTrackingState.ReadOnly = true;
	        this.textBoxTrackingState.Size = new System.Drawing.Size(88, 20);
	        this.textBoxTrackingState.TabIndex = 28;
	        // 
	        // labelStreamingState
	        // 
	        this.labelStreamingState.AutoSize = true;
	        this.labelStreamingState.Location = new System.Drawing.Point(3, 5);
	        this.labelStreamingState.Name = "labelStreamingState";
	        this.labelStreamingState.Size = new System.Drawing.Size(80, 13);
	        this.labelStreamingState.TabIndex = 27;
	        this.labelStreamingState.Text = "Tracking State:";
	        // 
	        // splitContainer1
	        // 
	        this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Right;
	        this.splitContainer1.Location = new System.Drawing.Point(360, 0);
	        this.splitContainer1.Name = "splitContainer1";
	        this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
	        // 
	        // splitContainer1.Panel1
	        // 
	        this.splitContainer1.Panel1.Controls.Add(this.panelTrackingState);
	        // 
	        // splitContainer1.Panel2
	        // 
	        this.splitContainer1.Panel2.Controls.Add(this._CurrentTarget);
	        this.splitContainer1.Size = new System.Drawing.Size(256, 461);
	        this.splitContainer1.SplitterDistance = 28;
	        this.splitContainer1.TabIndex = 27;
	        // 
	        // UCTrackingBasic
	        // 
	        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
	        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
	        this.Controls.Add(this.splitContainer1);
	        this.Controls.Add(this.comboBoxTrackingMode);
	        this.Controls.Add(this.checkBoxTrackingMode);
	        this.Controls.Add(this._ucObservations);
	        this.Controls.Add(this._btnStopTracking);
	        this.Controls.Add(this._btnStartTracking);
	        this.Name = "UCTrackingBasic";
	        this.Size = new System.Drawing.Size(616, 461);
	        this.panelTrackingState.ResumeLayout(false);
	        this.panelTrackingState.PerformLayout();
	        this.splitContainer1.Panel1.ResumeLayout(false);
	        this.splitContainer1.Panel2.ResumeLayout(false);
	        this.splitContainer1.ResumeLayout(false);
	        this.ResumeLayout(false);
	        this.PerformLayout();

		}

    #endregion

	    private System.Windows.Forms.Button _btnStartTracking;
	    private System.Windows.Forms.Button _btnStopTracking;
	    private UCCurrentTarget _CurrentTarget;
        private UCObservations _ucObservations;
	    private System.Windows.Forms.CheckBox checkBoxTrackingMode;
	    private System.Windows.Forms.ComboBox comboBoxTrackingMode;
	    private System.Windows.Forms.Panel panelTrackingState;
	    private System.Windows.Forms.TextBox textBoxTrackingState;
	    private System.Windows.Forms.Label labelStreamingState;
	    private System.Windows.Forms.SplitContainer splitContainer1;
	}
}
