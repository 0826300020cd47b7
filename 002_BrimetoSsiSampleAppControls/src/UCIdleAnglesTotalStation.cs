/*
 * A user control that shows a total station's idle angles in two ways: as a stream pushed through
 * IdleAnglesChanged into the upper HA/VA boxes, and as a one-off synchronous read into the Manual
 * boxes. OnLoad shows the current streaming state and subscribes to both interface events, and
 * Dispose removes the same handlers. The Start and Stop buttons call Begin methods and return at
 * once. Their callbacks call the matching End method and report success or failure to the shared
 * status display. The event handlers and the stop callback re-enter themselves through Invoke so
 * that controls are only touched on the UI thread.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Brimeto.Ssi.Components.Core;
using Brimeto.Ssi.DriverManagement;
using Brimeto.Ssi.Interfaces.TotalStation;

namespace Brimeto.Ssi.SampleApp.Controls
{
    internal class UCIdleAnglesTotalStation : UCIdleAnglesTotalStationBase
    {
        private IContainer components;
        private GroupBox groupBox1;
        private Label label2;
        private TextBox tbHa;
        private TextBox tbVa;
        private Label label3;
        private Button _btnStopStreaming;
        private Button _btnStartStreaming;
        private GroupBox groupBox2;
        private Label label1;
        private TextBox tbHaManual;
        private TextBox tbVaManual;
        private Label label4;
        private Button _btnGetIdleAngles;
        private Panel panelStreamingState;
        private TextBox textBoxStreamingState;
        private Label labelStreamingState;

        public UCIdleAnglesTotalStation(IStatusDisplay status, ISsiIdleAngles idleAngles)
            : base(status, idleAngles)
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Shows the state already in effect, because StreamingStateChanged only reports later
            // changes.
            textBoxStreamingState.Text = _Interface.CurrentStreamingState.ToString();
            // These subscriptions pair with the removals in Dispose, so the interface stops
            // calling into this control once it is disposed.
            _Interface.IdleAnglesChanged += OnIdleAnglesChanged;
            _Interface.StreamingStateChanged += OnStreamingStateChanged;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_Interface != null)
                {
                    _Interface.IdleAnglesChanged -= OnIdleAnglesChanged;
                    _Interface.StreamingStateChanged -= OnStreamingStateChanged;
                }
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void OnIdleAnglesChanged(object sender, IdleAnglesEventArgs e)
        {
            // The event may be raised on a non-UI thread. Invoke runs this same method again on
            // the UI thread, where InvokeRequired is false, and blocks the raising thread until
            // the text is set.
            if (InvokeRequired)
            {
                Invoke(new EventHandler<IdleAnglesEventArgs>(OnIdleAnglesChanged), new object[] { sender, e });
            }
            else
            {
                tbHa.Text = Formats.Units.Angles.Format(e.Angles.HorizontalAngle);
                tbVa.Text = Formats.Units.Angles.Format(e.Angles.VerticalAngle);
            }
        }

        #region Start/Stop Streaming Idle Angles

        private void BtnStartStreamingOnClick(object sender, EventArgs e)
        {
            _Status.SetOperationBegin("Start streaming idle angles");
            // Returns immediately; success or failure is reported only from
            // OnStartStreamingIdleAnglesCompleted.
            _Interface.BeginStartStreamingIdleAngles(OnStartStreamingIdleAnglesCompleted);
        }

        private void OnStreamingStateChanged(object state, Interfaces.StreamingStateChangedEventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<object, Interfaces.StreamingStateChangedEventArgs>(OnStreamingStateChanged), new object[] { state, e });
            }
            else
            {
                textBoxStreamingState.Text = e.StreamingState.ToString();
            }
        }

        private void OnStartStreamingIdleAnglesCompleted(IAsyncResult asyncResult)
        {
            try
            {
                // End rethrows any failure of the start request, so it reaches the catch and is
                // reported as a failed operation.
                _Interface.EndStartStreamingIdleAngles(asyncResult);
                _Status.SetOperationSuccess("Start streaming idle angles");
            }
            catch (Exception ex)
            {
                _Status.SetOperationFail("Start streaming idle angles", ex);
            }
        }

        private void BtnStopStreamingOnClick(object sender, EventArgs e)
        {
            // Only sets status text; SetOperationSuccess or SetOperationFail follows from the
            // callback.
            _Status.SetStatusText("Stop streaming idle angles ...");
            _Interface.BeginStopStreamingIdleAngles(OnStopStreamingIdleAnglesCompleted);
        }

        private void OnStopStreamingIdleAnglesCompleted(IAsyncResult asyncResult)
        {
            if (InvokeRequired)
            {
                // Marshals to the UI thread because the success branch clears text boxes.
                Invoke(new AsyncCallback(OnStopStreamingIdleAnglesCompleted), new object[] { asyncResult });
            }
            else
            {
                try
                {
                    _Interface.EndStopStreamingIdleAngles(asyncResult);
                    _Status.SetOperationSuccess("Stop streaming idle angles");
                    // Clears the streamed values so angles from the stopped stream are not left on
                    // screen.
                    tbHa.Text = String.Empty;
                    tbVa.Text = String.Empty;
                }
                catch (Exception ex)
                {
                    _Status.SetOperationFail("Stop streaming idle angles", ex);
                }
            }
        }
        
        private void BtnGetIdleAnglesOnClick(object sender, EventArgs e)
        {
            _Status.SetOperationBegin("Getting idle angles");
            try
            {
                // A synchronous call on the UI thread, so the control does not respond until it
                // returns or throws.
                SphericalAngles angles = _Interface.GetIdleAngles();
                _Status.SetOperationSuccess("Getting idle angles");
                tbHaManual.Text = Formats.Units.Angles.Format(angles.HorizontalAngle);
                tbVaManual.Text = Formats.Units.Angles.Format(angles.VerticalAngle);
            }
            catch (Exception ex)
            {
                _Status.SetOperationFail("Getting idle angles", ex);
                // Clears the manual boxes so that a failed read does not leave an earlier result
                // looking current.
                tbHaManual.Text = String.Empty;
                tbVaManual.Text = String.Empty;
            }
        }

#endregion

        /// <summary>
        /// Designer layout: the stream and manual group boxes sit side by side above a
        /// bottom-docked streaming-state panel, and the three button Click events are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this._btnStopStreaming = new System.Windows.Forms.Button();
            this._btnStartStreaming = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.tbHa = new System.Windows.Forms.TextBox();
            this.tbVa = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this._btnGetIdleAngles = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.tbHaManual = new System.Windows.Forms.TextBox();
            this.tbVaManual = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.panelStreamingState = new System.Windows.Forms.Panel();
            this.textBoxStreamingState = new System.Windows.Forms.TextBox();
            this.labelStreamingState = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.panelStreamingState.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this._btnStopStreaming);
            this.groupBox1.Controls.Add(this._btnStartStreaming);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.tbHa);
            this.groupBox1.Controls.Add(this.tbVa);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(185, 120);
            this.groupBox1.TabIndex = 33;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Idle Angles Stream";
            // 
            // _btnStopStreaming
            // 
            this._btnStopStreaming.Location = new System.Drawing.Point(94, 19);
            this._btnStopStreaming.Name = "_btnStopStreaming";
            this._btnStopStreaming.Size = new System.Drawing.Size(75, 23);
            this._btnStopStreaming.TabIndex = 32;
            this._btnStopStreaming.Text = "Stop";
            this._btnStopStreaming.UseVisualStyleBackColor = true;
            this._btnStopStreaming.Click += new System.EventHandler(this.BtnStopStreamingOnClick);
            // 
            // _btnStartStreaming
            // 
            this._btnStartStreaming.Location = new System.Drawing.Point(13, 19);
            this._btnStartStreaming.Name = "_btnStartStreaming";
            this._btnStartStreaming.Size = new System.Drawing.Size(75, 23);
            this._btnStartStreaming.TabIndex = 31;
            this._btnStartStreaming.Text = "Start";
            this._btnStartStreaming.UseVisualStyleBackColor = true;
            this._btnStartStreaming.Click += new System.EventHandler(this.BtnStartStreamingOnClick);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(19, 60);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(25, 13);
            this.label2.TabIndex = 27;
            this.label2.Text = "HA:";
            // 
            // tbHa
            // 
            this.tbHa.Location = new System.Drawing.Point(50, 57);
            this.tbHa.Name = "tbHa";
            this.tbHa.ReadOnly = true;
            this.tbHa.Size = new System.Drawing.Size(100, 20);
            this.tbHa.TabIndex = 28;
            // 
            // tbVa
            // 
            this.tbVa.Location = new System.Drawing.Point(50, 83);
            this.tbVa.Name = "tbVa";
            this.tbVa.ReadOnly = true;
            this.tbVa.Size = new System.Drawing.Size(100, 20);
            this.tbVa.TabIndex = 30;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(20, 86);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(24, 13);
            this.label3.TabIndex = 29;
            this.label3.Text = "VA:";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this._btnGetIdleAngles);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.tbHaManual);
            this.groupBox2.Controls.Add(this.tbVaManual);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Location = new System.Drawing.Point(196, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(185, 120);
            this.groupBox2.TabIndex = 34;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Manual";
            // 
            // _btnGetIdleAngles
            // 
            this._btnGetIdleAngles.Location = new System.Drawing.Point(13, 19);
            this._btnGetIdleAngles.Name = "_btnGetIdleAngles";
            this._btnGetIdleAngles.Size = new System.Drawing.Size(75, 23);
            this._btnGetIdleAngles.TabIndex = 31;
            this._btnGetIdleAngles.Text = "Get";
            this._btnGetIdleAngles.UseVisualStyleBackColor = true;
            this._btnGetIdleAngles.Click += new System.EventHandler(this.BtnGetIdleAnglesOnClick);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(19, 60);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(25, 13);
            this.label1.TabIndex = 27;
            this.label1.Text = "HA:";
            // 
            // tbHaManual
            // 
            this.tbHaManual.Location = new System.Drawing.Point(50, 57);
            this.tbHaManual.Name = "tbHaManual";
            this.tbHaManual.ReadOnly = true;
            this.tbHaManual.Size = new System.Drawing.Size(100, 20);
            this.tbHaManual.TabIndex = 28;
            // 
            // tbVaManual
            // 
            this.tbVaManual.Location = new System.Drawing.Point(50, 83);
            this.tbVaManual.Name = "tbVaManual";
            this.tbVaManual.ReadOnly = true;
            this.tbVaManual.Size = new System.Drawing.Size(100, 20);
            this.tbVaManual.TabIndex = 30;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(20, 86);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(24, 13);
            this.label4.TabIndex = 29;
            this.label4.Text = "VA:";
            // 
            // panelStreamingState
            // 
            this.panelStreamingState.Controls.Add(this.textBoxStreamingState);
            this.panelStreamingState.Controls.Add(this.labelStreamingState);
            this.panelStreamingState.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelStreamingState.Location = new System.Drawing.Point(0, 124);
            this.panelStreamingState.Name = "panelStreamingState";
            this.panelStreamingState.Size = new System.Drawing.Size(386, 26);
            this.panelStreamingState.TabIndex = 35;
            // 
            // textBoxStreamingState
            // 
            this.textBoxStreamingState.Location = new System.Drawing.Point(295, 3);
            this.textBoxStreamingState.Name = "textBoxStreamingState";
            this.textBoxStreamingState.ReadOnly = true;
            this.textBoxStreamingState.Size = new System.Drawing.Size(88, 20);
            this.textBoxStreamingState.TabIndex = 37;
            // 
            // labelStreamingState
            // 
            this.labelStreamingState.AutoSize = true;
            this.labelStreamingState.Location = new System.Drawing.Point(204, 6);
            this.labelStreamingState.Name = "labelStreamingState";
            this.labelStreamingState.Size = new System.Drawing.Size(85, 13);
            this.labelStreamingState.TabIndex = 36;
            this.labelStreamingState.Text = "Streaming State:";
            // 
            // UCIdleAnglesTotalStation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelStreamingState);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "UCIdleAnglesTotalStation";
            this.Size = new System.Drawing.Size(386, 150);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.panelStreamingState.ResumeLayout(false);
            this.panelStreamingState.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
