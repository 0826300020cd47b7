/*
 * Lists a total station's correction values as name/angle rows in a two-column ListView. The
 * constructor builds the controls and then fills the list once through UpdateErrorList. For each
 * correction kind, GetError<T> is queried. A null result drops that kind's rows, and a present
 * result adds one or two rows of angles formatted by Formats.Units.Angles. Any exception stops the
 * filling, is reported through the status display, and keeps the rows already added.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Brimeto.Ssi.Components.Core;
using Brimeto.Ssi.Components.Core.Formats;
using Brimeto.Ssi.DriverManagement;
using Brimeto.Ssi.Interfaces.TotalStation;
using Brimeto.Ssi.Interfaces.TotalStation.Corrections;

namespace Brimeto.Ssi.SampleApp.Controls
{
    internal class UCTotalStationCorrections : UCTotalStationCorrectionsBase
    {
        private IContainer components;

        private ListView listViewErrors;
        private ColumnHeader columnHeaderName;
        private ColumnHeader columnHeaderValue;
        public UCTotalStationCorrections(IStatusDisplay status, ISsiCorrectionValues correctionValues)
            : base(status, correctionValues)
        {
            InitializeComponent();
            // Must follow InitializeComponent, because listViewErrors is created there.
            UpdateErrorList();
        }

        private void UpdateErrorList()
        {
            // Suppresses repainting while rows are added. The finally block's EndUpdate keeps this
            // balanced even when a query throws.
            listViewErrors.BeginUpdate();
            // Starts from an empty list, so a repeated call does not duplicate rows.
            listViewErrors.Items.Clear();

            _Status.SetOperationBegin("Getting error values");
            try
            {
                IOpticalCollimationError opticalCollimationError = _Interface.GetError<IOpticalCollimationError>();
                // A null result skips this kind entirely rather than showing empty rows. For
                // example, if only the trunnion axis error is present, the list holds that single
                // row.
                if (opticalCollimationError != null)
                {
                    listViewErrors.Items.Add(new ListViewItem(new[] { "Optical Collimation HA", Formats.Units.Angles.Format(opticalCollimationError.HorizontalAngle) }));
                    listViewErrors.Items.Add(new ListViewItem(new[] { "Optical Collimation VA", Formats.Units.Angles.Format(opticalCollimationError.VerticalAngle) }));
                }

                ITrunnionAxisError trunnionAxisError = _Interface.GetError<ITrunnionAxisError>();
                if (trunnionAxisError != null)
                {
                    listViewErrors.Items.Add(new ListViewItem(new[] { "Trunnion Axis", Formats.Units.Angles.Format(trunnionAxisError.Angle) }));
                }

                ITrackerCollimationError trackerCollimationError = _Interface.GetError<ITrackerCollimationError>();
                if (trackerCollimationError != null)
                {
                    listViewErrors.Items.Add(new ListViewItem(new[] { "Tracker Collimation HA", Formats.Units.Angles.Format(trackerCollimationError.HorizontalAngle) }));
                    listViewErrors.Items.Add(new ListViewItem(new[] { "Tracker Collimation VA", Formats.Units.Angles.Format(trackerCollimationError.VerticalAngle) }));
                }

                IGreenHighPowerLaserCollimationError greenHighPowerLaserCollimationError = _Interface.GetError<IGreenHighPowerLaserCollimationError>();
                if (greenHighPowerLaserCollimationError != null)
                {
                    listViewErrors.Items.Add(new ListViewItem(new[] { "Green High Power Laser Collimation HA", Formats.Units.Angles.Format(greenHighPowerLaserCollimationError.HorizontalAngle) }));
                    listViewErrors.Items.Add(new ListViewItem(new[] { "Green High Power Laser Collimation VA", Formats.Units.Angles.Format(greenHighPowerLaserCollimationError.VerticalAngle) }));
                }

                ITiltOffset tiltOffset = _Interface.GetError<ITiltOffset>();
                if (tiltOffset != null)
                {
                    listViewErrors.Items.Add(new ListViewItem(new[] { "Tilt Offset Trunnion", Formats.Units.Angles.Format(tiltOffset.Trunnion) }));
                    listViewErrors.Items.Add(new ListViewItem(new[] { "Tilt Offset Sighting", Formats.Units.Angles.Format(tiltOffset.Sighting) }));
                }

                // Reached only when every GetError call returned without throwing, whether or not
                // it found a value.
                _Status.SetOperationSuccess("Getting error values");
            }
            catch (Exception ex)
            {
                // Rows added before the failing query stay in the list, so the list may be
                // partial.
                _Status.SetOperationFail("Getting error values", ex);
            }
            finally
            {
                listViewErrors.EndUpdate();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the list fills the control in Details view, with fixed-width Name and
        /// Value columns and headers that cannot be clicked.
        /// </summary>
        private void InitializeComponent()
        {
            this.listViewErrors = new System.Windows.Forms.ListView();
            this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderValue = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // listViewErrors
            // 
            this.listViewErrors.Columns.AddRange(new ColumnHeader[] { this.columnHeaderName,
                                                                  this.columnHeaderValue});
            this.listViewErrors.Dock = DockStyle.Fill;
            this.listViewErrors.FullRowSelect = true;
            this.listViewErrors.GridLines = true;
            this.listViewErrors.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.listViewErrors.Location = new System.Drawing.Point(0, 0);
            this.listViewErrors.Name = "listViewErrors";
            this.listViewErrors.Size = new System.Drawing.Size(367, 288);
            this.listViewErrors.TabIndex = 0;
            this.listViewErrors.UseCompatibleStateImageBehavior = false;
            this.listViewErrors.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderName
            // 
            this.columnHeaderName.Text = "Name";
            this.columnHeaderName.Width = 136;
            // 
            // columnHeaderValue
            // 
            this.columnHeaderValue.Text = "Value";
            this.columnHeaderValue.Width = 140;
            // 
            // UCTotalStationCorrections
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.listViewErrors);
            this.Name = "UCTotalStationCorrections";
            this.Size = new System.Drawing.Size(367, 288);
            this.ResumeLayout(false);
        }
    }
}
