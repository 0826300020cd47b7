/*
 * Supplies the refresh pattern shared by simple readout controls. UCUpdateBase fixes UCBase over
 * ISsiInterface. UCUpdate adds an Update button and a last-updated box, and calls UpdateData once
 * on load and again on each click. Subclasses override UpdateData and call the base first to stamp
 * the time. They reposition the protected internal button, label and box in their own designer
 * code.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace Brimeto.Ssi.SampleApp.Controls
{
    internal class UCUpdateBase : UCBase<ISsiInterface>
    {
        public UCUpdateBase()
        { }

        protected UCUpdateBase(IStatusDisplay status, ISsiInterface ssiInterface)
            : base(status, ssiInterface)
        { }
    }
    
    internal class UCUpdate : UCUpdateBase
    {
        private IContainer components = null;
        protected internal Button btnUpdate;
        protected internal Label lblLastUpdated;
        protected internal TextBox tbLastUpdated;

        /// <summary>
        /// Chains to the two-argument constructor with null status and interface, so the child
        /// controls are still created.
        /// </summary>
        public UCUpdate()
            : this(null, null)
        { }

        public UCUpdate(IStatusDisplay status, ISsiInterface ssiInterface)
            : base(status, ssiInterface)
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Writes the local time in the current culture's general format. Overrides call this first
        /// and then read their own values.
        /// </summary>
        protected virtual void UpdateData()
        {
            this.tbLastUpdated.Text = DateTime.Now.ToString(CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// base.OnLoad raises Load first, then the first refresh runs.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.UpdateData();
        }

        private void BtnUpdateOnClick(object sender, EventArgs e)
        {
            this.UpdateData();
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
            this.btnUpdate = new Button();
            this.lblLastUpdated = new Label();
            this.tbLastUpdated = new TextBox();
            this.SuspendLayout();
            // 
            // btnUpdate
            // 
            this.btnUpdate.Location = new System.Drawing.Point(135, 29);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(75, 23);
            this.btnUpdate.TabIndex = 5;
            this.btnUpdate.Text = "Update";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += this.BtnUpdateOnClick;
            //
            // lblLastUpdated
            //
            this.lblLastUpdated.AutoSize = true;
            this.lblLastUpdated.Location = new System.Drawing.Point(3, 6);
            this.lblLastUpdated.Name = "lblLastUpdated";
            this.lblLastUpdated.Size = new System.Drawing.Size(74, 13);
            this.lblLastUpdated.TabIndex = 6;
            this.lblLastUpdated.Text = "Last Updated:";
            // 
            // tbLastUpdated
            // 
            this.tbLastUpdated.Location = new System.Drawing.Point(98, 3);
            this.tbLastUpdated.Name = "tbLastUpdated";
            this.tbLastUpdated.ReadOnly = true;
            this.tbLastUpdated.Size = new System.Drawing.Size(112, 20);
            this.tbLastUpdated.TabIndex = 7;
            // 
            // UCUpdate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tbLastUpdated);
            this.Controls.Add(this.lblLastUpdated);
            this.Controls.Add(this.btnUpdate);
            this.Name = "UCUpdate";
            this.Size = new System.Drawing.Size(214, 56);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }

}
