/*
 * Shows the carrier wavelength and refractive index of an ISsiPpmCorrectionParameter in read-only
 * boxes. It is built on UCUpdate, which calls UpdateData when the control loads and on each Update
 * click. The designer code moves the inherited button, label and timestamp box below the two
 * fields.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

using Brimeto.Ssi.Interfaces;

namespace Brimeto.Ssi.SampleApp.Controls
{
    internal class UCPpmCorrectionParameter : UCUpdate
    {
        private IContainer components = null;
        private TextBox tbRefractive;
        private Label label7;
        private TextBox tbCarrier;
        private Label label6;

        public UCPpmCorrectionParameter(IStatusDisplay status, ISsiPpmCorrectionParameter correctionParameter)
            : base(status, correctionParameter)
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Typed view of _Interface used for both readings.
        /// </summary>
        public ISsiPpmCorrectionParameter CorrectionParameter
        {
            get
            {
                return (ISsiPpmCorrectionParameter)this._Interface;
            }
        }

        /// <summary>
        /// The base call stamps the time first, so the timestamp changes even when a read fails.
        /// Only failures go to the status display. Values are formatted with the current culture,
        /// so a locale may show a decimal comma.
        /// </summary>
        protected override void UpdateData()
        {
            base.UpdateData();
            try
            {
                this.tbCarrier.Text = CorrectionParameter.CarrierWaveLength.ToString(CultureInfo.CurrentCulture);
                this.tbRefractive.Text = CorrectionParameter.RefractiveIndex.ToString(CultureInfo.CurrentCulture);
            }
            catch (Exception ex)
            {
                this._Status.SetOperationFail("Getting PPM correction paramaters", ex);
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
            this.tbRefractive = new TextBox();
            this.label7 = new Label();
            this.tbCarrier = new TextBox();
            this.label6 = new Label();
            this.SuspendLayout();
            // 
            // btnUpdate
            // 
            this.btnUpdate.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnUpdate.Location = new System.Drawing.Point(176, 81);
            // 
            // lblLastUpdated
            // 
            this.lblLastUpdated.Location = new System.Drawing.Point(3, 58);
            // 
            // tbLastUpdated
            // 
            this.tbLastUpdated.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.tbLastUpdated.Location = new System.Drawing.Point(133, 55);
            this.tbLastUpdated.Size = new System.Drawing.Size(118, 20);
            // 
            // tbRefractive
            // 
            this.tbRefractive.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.tbRefractive.Location = new System.Drawing.Point(133, 29);
            this.tbRefractive.Name = "tbRefractive";
            this.tbRefractive.ReadOnly = true;
            this.tbRefractive.Size = new System.Drawing.Size(118, 20);
            this.tbRefractive.TabIndex = 18;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(3, 32);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(87, 13);
            this.label7.TabIndex = 17;
            this.label7.Text = "Refractive index:";
            // 
            // tbCarrier
            // 
            this.tbCarrier.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.tbCarrier.Location = new System.Drawing.Point(133, 3);
            this.tbCarrier.Name = "tbCarrier";
            this.tbCarrier.ReadOnly = true;
            this.tbCarrier.Size = new System.Drawing.Size(118, 20);
            this.tbCarrier.TabIndex = 16;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(3, 6);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(98, 13);
            this.label6.TabIndex = 15;
            this.label6.Text = "Carrier wavelength:";
            // 
            // UCPpmCorrectionParameter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tbRefractive);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.tbCarrier);
            this.Controls.Add(this.label6);
            this.Name = "UCPpmCorrectionParameter";
            this.Size = new System.Drawing.Size(254, 107);
            this.Controls.SetChildIndex(this.tbLastUpdated, 0);
            this.Controls.SetChildIndex(this.btnUpdate, 0);
            this.Controls.SetChildIndex(this.lblLastUpdated, 0);
            this.Controls.SetChildIndex(this.label6, 0);
            this.Controls.SetChildIndex(this.tbCarrier, 0);
            this.Controls.SetChildIndex(this.label7, 0);
            this.Controls.SetChildIndex(this.tbRefractive, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
