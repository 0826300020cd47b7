/*
 * Shows a device's service information as name/value rows in a two-column list view, rebuilt each
 * time UpdateData runs. For each item it first asks the service-info interface whether that item
 * exists, and only then fetches and formats it, so unsupported items are left out. Progress goes
 * to the shared status display as a begin call, then success, or failure with the caught
 * exception.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Brimeto.Ssi.Interfaces.ServiceInfo;
using Brimeto.Ssi.Interfaces.TotalStation.ServiceInfo;

namespace Brimeto.Ssi.SampleApp.Controls
{
    internal class UCServiceInfo : UCUpdate
    {
        /// <summary>
        /// The same service-info object is passed to the base and kept in _serviceInfo so that
        /// UpdateData can query it.
        /// </summary>
        public UCServiceInfo(IStatusDisplay status, ISsiServiceInfo serviceInfo)
            : base(status, serviceInfo)
        {
            _serviceInfo = serviceInfo;
            InitializeComponent();
        }

        protected override void UpdateData()
        {
            base.UpdateData();
            // Clearing first makes each refresh rebuild the list rather than add duplicate rows;
            // after a failure the list holds only the rows added before the exception.
            listViewServiceInfo.Items.Clear();
            _Status.SetOperationBegin("Getting service information");
            try
            {
                if (_serviceInfo.HasInfo(ServiceInfoType.NextServiceDate))
                    listViewServiceInfo.Items.Add(new ListViewItem(new[] { "Next Service Date", _serviceInfo.GetInfo<INextServiceDateInfo>(ServiceInfoType.NextServiceDate).Value.ToShortDateString() }));
                if (_serviceInfo.HasInfo(ServiceInfoType.RuntimeLeft))
                {
                    // Durations are shown as whole hours rounded by F0: a TimeSpan of 12 h 40 min
                    // has TotalHours 12.67 and shows as "13 h".
                    string value = string.Format("{0:F0} h", _serviceInfo.GetInfo<IRuntimeLeftInfo>(ServiceInfoType.RuntimeLeft).Value.TotalHours);
                    listViewServiceInfo.Items.Add(new ListViewItem(new[] { "Runtime Left", value }));
                }
                if (_serviceInfo.HasInfo(ServiceInfoType.Runtime))
                {
                    string value = string.Format("{0:F0} h", _serviceInfo.GetInfo<IRuntimeInfo>(ServiceInfoType.Runtime).Value.TotalHours);
                    listViewServiceInfo.Items.Add(new ListViewItem(new[] { "Runtime", value }));
                }
                if (_serviceInfo.HasInfo(ServiceInfoType.ServiceRequired))
                {
                    string value = _serviceInfo.GetInfo<IServiceRequiredInfo>(ServiceInfoType.ServiceRequired).Value ? "Yes" : "No";
                    listViewServiceInfo.Items.Add(new ListViewItem(new[] { "Is Service Required", value }));
                }
                // The laser items use ServiceInfoTypeTotalStation keys but the same HasInfo and
                // GetInfo calls.
                if (_serviceInfo.HasInfo(ServiceInfoTypeTotalStation.LaserNeedsService))
                {
                    string value = _serviceInfo.GetInfo<ILaserNeedsServiceInfo>(ServiceInfoTypeTotalStation.LaserNeedsService).Value ? "Yes" : "No";
                    listViewServiceInfo.Items.Add(new ListViewItem(new[] { "Is Laser Service Required", value }));
                }
                if (_serviceInfo.HasInfo(ServiceInfoTypeTotalStation.LaserLowPowerRuntime))
                {
                    string value = string.Format("{0:F0} h", _serviceInfo.GetInfo<ILaserLowPowerRuntimeInfo>(ServiceInfoTypeTotalStation.LaserLowPowerRuntime).Value.TotalHours);
                    listViewServiceInfo.Items.Add(new ListViewItem(new[] { "Laser Low Power Runtime", value }));
                }
                if (_serviceInfo.HasInfo(ServiceInfoTypeTotalStation.LaserHighPowerRuntime))
                {
                    string value = string.Format("{0:F0} h", _serviceInfo.GetInfo<ILaserHighPowerRuntimeInfo>(ServiceInfoTypeTotalStation.LaserHighPowerRuntime).Value.TotalHours);
                    listViewServiceInfo.Items.Add(new ListViewItem(new[] { "Laser High Power Runtime", value }));
                }
                _Status.SetOperationSuccess("Getting service information");
            }
            catch (Exception ex)
            {
                // An exception from any lookup or formatting step skips the remaining items and is
                // reported here rather than rethrown.
                _Status.SetOperationFail("Getting service information", ex);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The null check lets disposal proceed when no component container was ever created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Anchoring the list view to all four edges makes it resize with the control; the
        /// inherited update button and last-updated label and box are also repositioned here.
        /// </summary>
        private void InitializeComponent()
        {
            this.listViewServiceInfo = new System.Windows.Forms.ListView();
            this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderValue = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();

            // 
            // btnUpdate
            // 
            this.btnUpdate.Location = new System.Drawing.Point(202, 3);
            // 
            // lblLastUpdated
            // 
            this.lblLastUpdated.Location = new System.Drawing.Point(4, 8);
            // 
            // tbLastUpdated
            // 
            this.tbLastUpdated.Location = new System.Drawing.Point(84, 5);
            this.tbLastUpdated.Text = "04.01.2012 15:12:37";
            // 
            // listViewServiceInfo
            // 
            this.listViewServiceInfo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.listViewServiceInfo.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderName,
            this.columnHeaderValue});
            this.listViewServiceInfo.FullRowSelect = true;
            this.listViewServiceInfo.GridLines = true;
            this.listViewServiceInfo.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewServiceInfo.Location = new System.Drawing.Point(3, 31);
            this.listViewServiceInfo.Name = "listViewServiceInfo";
            this.listViewServiceInfo.Size = new System.Drawing.Size(340, 197);
            this.listViewServiceInfo.TabIndex = 8;
            this.listViewServiceInfo.UseCompatibleStateImageBehavior = false;
            this.listViewServiceInfo.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderName
            // 
            this.columnHeaderName.Text = "Name";
            this.columnHeaderName.Width = 127;
            // 
            // columnHeaderValue
            // 
            this.columnHeaderValue.Text = "Value";
            this.columnHeaderValue.Width = 175;
            // 
            // UCServiceInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.listViewServiceInfo);
            this.Name = "UCServiceInfo";
            this.Size = new System.Drawing.Size(346, 231);
            this.Controls.SetChildIndex(this.tbLastUpdated, 0);
            this.Controls.SetChildIndex(this.lblLastUpdated, 0);
            this.Controls.SetChildIndex(this.btnUpdate, 0);
            this.Controls.SetChildIndex(this.listViewServiceInfo, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Fields

        private readonly ISsiServiceInfo _serviceInfo;
        private IContainer components;
        private ListView listViewServiceInfo;
        private ColumnHeader columnHeaderName;
        private ColumnHeader columnHeaderValue;

        #endregion
    }
}
