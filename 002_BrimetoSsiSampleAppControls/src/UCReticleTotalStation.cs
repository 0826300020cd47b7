/*
 * Shows the reticle brightness read from the instrument and lets the user pick a new value on a 0
 * to 100 track bar and write it back. On load, the current brightness goes into the read-only box,
 * the preview box and the bar. Moving the bar only updates the preview text. Set sends the bar's
 * value and then reads the brightness again, so the controls show what the instrument reports.
 * Each read and write is wrapped in begin, success or fail calls on the status display.
 */
using System;
using System.Windows.Forms;
using Brimeto.Ssi.Components.Core.Formats;
using Brimeto.Ssi.Interfaces.TotalStation;

namespace Brimeto.Ssi.SampleApp.Controls
{
    internal class UCReticleTotalStation : UCReticleBase
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbBrightness;
        private System.Windows.Forms.Button btSet;
        private System.Windows.Forms.GroupBox _newBox;
        private System.Windows.Forms.TrackBar _barBrightness;
        private System.Windows.Forms.TextBox _tbNewValue;

        public UCReticleTotalStation(IStatusDisplay statusDisplay, ISsiReticle reticle)
            : base(statusDisplay, reticle)
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The read runs after the base load handling, each time the control loads.
            UpdateBrightness();
        }

        #region Action Handler

        private void UpdateBrightness()
        {
            _Status.SetOperationBegin("Getting reticle brightness");
            try
            {
                int brightness = _Interface.GetReticleBrightness();
                _Status.SetOperationSuccess("Getting reticle brightness");
                tbBrightness.Text = Brimeto.Ssi.Components.Core.Formats.Units.Percentage.Format(brightness);
                _tbNewValue.Text = Brimeto.Ssi.Components.Core.Formats.Units.Percentage.Format(brightness);
                // TrackBar.Value throws ArgumentOutOfRangeException for values outside 0 to 100.
                // The catch below would report that as a failed read, with both text boxes already
                // updated.
                _barBrightness.Value = brightness;
            }
            catch (Exception ex)
            {
                _Status.SetOperationFail("Getting reticle brightness", ex);
            }
        }

        private void OnSet(object sender, EventArgs e)
        {
            string caption = "Setting reticle brightness to " + _barBrightness.Value;
            _Status.SetOperationBegin(caption);
            try
            {
                _Interface.SetReticleBrightness(_barBrightness.Value);
                _Status.SetOperationSuccess(caption);
                // Reading back after a successful write refreshes all three controls. A failed
                // write skips this and leaves them unchanged.
                UpdateBrightness();
            }
            catch (Exception ex)
            {
                _Status.SetOperationFail(caption, ex);
            }
        }

        #endregion

        #region Auto generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.tbBrightness = new System.Windows.Forms.TextBox();
            this.btSet = new System.Windows.Forms.Button();
            this._newBox = new System.Windows.Forms.GroupBox();
            this._barBrightness = new System.Windows.Forms.TrackBar();
            this._tbNewValue = new System.Windows.Forms.TextBox();
            this._newBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._barBrightness)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(94, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Reticle brightness:";
            // 
            // tbBrightness
            // 
            this.tbBrightness.Location = new System.Drawing.Point(112, 9);
            this.tbBrightness.Name = "tbBrightness";
            this.tbBrightness.ReadOnly = true;
            this.tbBrightness.Size = new System.Drawing.Size(100, 20);
            this.tbBrightness.TabIndex = 1;
            // 
            // btSet
            // 
            this.btSet.Location = new System.Drawing.Point(81, 127);
            this.btSet.Name = "btSet";
            this.btSet.Size = new System.Drawing.Size(75, 23);
            this.btSet.TabIndex = 4;
            this.btSet.Text = "Set";
            this.btSet.UseVisualStyleBackColor = true;
            this.btSet.Click += new System.EventHandler(this.OnSet);
            // 
            // _newBox
            // 
            this._newBox.Controls.Add(this._barBrightness);
            this._newBox.Controls.Add(this.btSet);
            this._newBox.Controls.Add(this._tbNewValue);
            this._newBox.Location = new System.Drawing.Point(15, 35);
            this._newBox.Name = "_newBox";
            this._newBox.Size = new System.Drawing.Size(237, 191);
            this._newBox.TabIndex = 12;
            this._newBox.TabStop = false;
            this._newBox.Text = "New Value";
            // 
            // _barBrightness
            // 
            this._barBrightness.LargeChange = 10;
            this._barBrightness.Location = new System.Drawing.Point(6, 45);
            this._barBrightness.Maximum = 100;
            this._barBrightness.Name = "_barBrightness";
            this._barBrightness.Size = new System.Drawing.Size(225, 45);
            this._barBrightness.TabIndex = 9;
            this._barBrightness.TickFrequency = 5;
            this._barBrightness.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this._barBrightness.Value = 20;
            this._barBrightness.Scroll += new System.EventHandler(this.OnBrightnessChanged);
            // 
            // _tbNewValue
            // 
            this._tbNewValue.Location = new System.Drawing.Point(81, 19);
            this._tbNewValue.Name = "_tbNewValue";
            this._tbNewValue.ReadOnly = true;
            this._tbNewValue.Size = new System.Drawing.Size(75, 20);
            this._tbNewValue.TabIndex = 10;
            this._tbNewValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // UCReticleTotalStation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._newBox);
            this.Controls.Add(this.tbBrightness);
            this.Controls.Add(this.label1);
            this.Name = "UCReticleTotalStation";
            this.Size = new System.Drawing.Size(300, 229);
            this._newBox.ResumeLayout(false);
            this._newBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._barBrightness)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Bound to the bar's Scroll event, so it only refreshes the preview. Nothing is sent until
        /// Set is pressed.
        /// </summary>
        private void OnBrightnessChanged(object sender, EventArgs e)
        {
            _tbNewValue.Text = Brimeto.Ssi.Components.Core.Formats.Units.Percentage.Format(_barBrightness.Value);
        }
        #endregion
    }
}
