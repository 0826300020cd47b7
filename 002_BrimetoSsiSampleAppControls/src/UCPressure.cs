/*
 * Reads the current pressure from an ISsiPressure and shows it formatted in a read-only box,
 * refreshed through UCUpdate on load and on each Update click. Each read reports begin, success or
 * failure to the status display.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Brimeto.Ssi.Components.Core.Formats;
using Brimeto.Ssi.Interfaces;

namespace Brimeto.Ssi.SampleApp.Controls
{
    internal class UCPressure : UCUpdate
    {
        private IContainer components = null;
        private TextBox tbPressure;
        private Label label2;
        /// <summary>
        /// Built once with the default PressureTypes value and the argument 1, then reused for
        /// every read.
        /// </summary>
        private readonly UnitsPressure _pressureUnits = new UnitsPressure(default(PressureTypes), 1);

        public UCPressure(IStatusDisplay status, Interfaces.ISsiPressure pressure)
            : base(status, pressure)
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The base call updates the timestamp before the read, so a failed read still changes it.
        /// </summary>
        protected override void UpdateData()
        {
            base.UpdateData();

            this._Status.SetOperationBegin("Get Pressure");

            try
            {
                var currentPressure = ((ISsiPressure)this._Interface).GetPressure();
                this.tbPressure.Text = this._pressureUnits.Format(currentPressure);
                this._Status.SetOperationSuccess("Get Pressure");
            }
            catch (Exception exc)
            {
                this._Status.SetOperationFail("Get Pressure", exc);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.tbPressure = new TextBox();
            this.label2 = new Label();
            this.SuspendLayout();
            // 
            // btnUpdate
            // 
            this.btnUpdate.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnUpdate.Location = new System.Drawing.Point(176, 55);
            // 
            // lblLastUpdated
            // 
            this.lblLastUpdated.Location = new System.Drawing.Point(3, 32);
            // 
            // tbLastUpdated
            // 
            this.tbLastUpdated.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.tbLastUpdated.Location = new System.Drawing.Point(98, 29);
            this.tbLastUpdated.Size = new System.Drawing.Size(153, 20);
            // 
            // tbPressure
            // 
            this.tbPressure.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.tbPressure.Location = new System.Drawing.Point(98, 3);
            this.tbPressure.Name = "tbPressure";
            this.tbPressure.ReadOnly = true;
            this.tbPressure.Size = new System.Drawing.Size(153, 20);
            this.tbPressure.TabIndex = 8;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 6);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(51, 13);
            this.label2.TabIndex = 9;
            this.label2.Text = "Pressure:";
            // 
            // UCPressure
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tbPressure);
            this.Controls.Add(this.label2);
            this.Name = "UCPressure";
            this.Size = new System.Drawing.Size(254, 82);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.btnUpdate, 0);
            this.Controls.SetChildIndex(this.tbLastUpdated, 0);
            this.Controls.SetChildIndex(this.lblLastUpdated, 0);
            this.Controls.SetChildIndex(this.tbPressure, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
