/*
 * Reads the device temperature on each refresh and shows it, formatted, in a read-only text box,
 * reporting the start, success or failure to the status display. The designer code in the same
 * class adds the temperature label and box and moves the update button and last-updated controls
 * inherited from UCUpdate.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Brimeto.Ssi.Components.Core.Formats;
using Brimeto.Ssi.Interfaces;

namespace Brimeto.Ssi.SampleApp.Controls
{
    internal class UCTemperature : UCUpdate
    {
        public UCTemperature(IStatusDisplay status, ISsiTemperature temperature)
            : base(status, temperature)
        {
            InitializeComponent();
        }

        protected override void UpdateData()
        {
            base.UpdateData();

            _Status.SetOperationBegin("Get Temperature");
            try
            {
                // get the device temperature
                double temp = ((ISsiTemperature)_Interface).GetTemperature();
                // Units.Temperature.Format turns the raw double into the displayed text.
                tbTemperature.Text = Brimeto.Ssi.Components.Core.Formats.Units.Temperature.Format(temp);
                _Status.SetOperationSuccess("Get Temperature");
            }
            catch (Exception exc)
            {
                // On failure the text box keeps whatever value it showed before.
                _Status.SetOperationFail("Get Temperature", exc);
            }
        }

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// components is only ever null here, so this override just defers to UCUpdate's disposal.
        /// </summary>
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
            this.tbTemperature = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnUpdate
            // 
            this.btnUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUpdate.Location = new System.Drawing.Point(175, 55);
            // 
            // lblLastUpdated
            // 
            this.lblLastUpdated.Location = new System.Drawing.Point(3, 32);
            // 
            // tbLastUpdated
            // 
            this.tbLastUpdated.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbLastUpdated.Location = new System.Drawing.Point(98, 29);
            this.tbLastUpdated.Size = new System.Drawing.Size(152, 20);
            // 
            // tbTemperature
            // 
            this.tbTemperature.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbTemperature.Location = new System.Drawing.Point(98, 3);
            this.tbTemperature.Name = "tbTemperature";
            this.tbTemperature.ReadOnly = true;
            this.tbTemperature.Size = new System.Drawing.Size(152, 20);
            this.tbTemperature.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(70, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Temperature:";
            // 
            // UCTemperature
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbTemperature);
            this.Name = "UCTemperature";
            this.Size = new System.Drawing.Size(254, 82);
            this.Controls.SetChildIndex(this.tbTemperature, 0);
            this.Controls.SetChildIndex(this.tbLastUpdated, 0);
            this.Controls.SetChildIndex(this.lblLastUpdated, 0);
            this.Controls.SetChildIndex(this.btnUpdate, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox tbTemperature;
        private System.Windows.Forms.Label label1;

        
    }
}
