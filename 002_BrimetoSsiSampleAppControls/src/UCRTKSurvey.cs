/*
 * Shows live RTK survey data from an ISsiRtkSurvey source in a WinForms user control. The
 * constructor builds the layout, passes the rtk and positioning objects to the connection settings
 * panel, and subscribes five handlers to the source's events. Dispose removes those handlers
 * again. Each handler first moves onto the UI thread, then rewrites one tab: reference station,
 * datum parameters, grid residuals or XFill state. A survey state change to anything but
 * Uninitialized empties the first three tabs. Every list is a two-column name/value view that is
 * rebuilt from scratch on each update.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Brimeto.Ssi.Components.Core.Formats;
using Brimeto.Ssi.Components.Core.MVVM;
using Brimeto.Ssi.Interfaces.Gnss.Positioning;
using Brimeto.Ssi.Interfaces.Gnss.Rtk;

namespace Brimeto.Ssi.SampleApp.Controls
{
  internal class UCRTKSurvey : UCRTKBase
  {
    private System.ComponentModel.IContainer components;
    private RtkConnectionSettingsControl connectionSettingsControl;
    private System.Windows.Forms.TabControl tabControlEvents;
    private System.Windows.Forms.TabPage tabPageReferenceStation;
    private System.Windows.Forms.TabPage tabPageDatumParameters;
    private System.Windows.Forms.TabPage tabPageResiduals;
    private System.Windows.Forms.ListView listViewDatumParameters;
    private System.Windows.Forms.ListView listViewResiduals;
    private System.Windows.Forms.TabPage tabPageXFill;
    private System.Windows.Forms.TextBox textBoxXFillState;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.ListView listViewReferenceStation;

    /// <summary>
    /// InitializeComponent must run first, because it creates connectionSettingsControl and the
    /// list views. Subscribing to the events before that could let a handler reach a null control.
    /// _Status is supplied by the base class.
    /// </summary>
    public UCRTKSurvey(IStatusDisplay statusDisplay, ISsiRtkSurvey rtk, ISsiPositioning positioning) : base(statusDisplay, rtk)
    {
      InitializeComponent();
      connectionSettingsControl.SetRtkContext(rtk, positioning, _Status);
      rtk.ReferenceStationUpdated += OnReferenceStationUpdated;
      rtk.SurveyStateChanged += OnSurveyStateChanged;
      rtk.XFillStateChanged += OnXFillStateChanged;
      rtk.DatumRTCMParametersUpdate += OnDatumRTCMParametersUpdate;
      rtk.DatumRTCMGridResidualsUpdate += OnDatumRTCMGridResidualsUpdate;
    }

    /// <summary>
    /// Removes the five handlers from _Interface so the RTK object stops calling into this control
    /// after disposal and no longer keeps it reachable through its event lists.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        _Interface.ReferenceStationUpdated -= OnReferenceStationUpdated;
        _Interface.SurveyStateChanged -= OnSurveyStateChanged;
        _Interface.XFillStateChanged -= OnXFillStateChanged;
        _Interface.DatumRTCMGridResidualsUpdate -= OnDatumRTCMGridResidualsUpdate;
        _Interface.DatumRTCMParametersUpdate -= OnDatumRTCMParametersUpdate;

        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// RTK events may be raised on a worker thread. When InvokeRequired is true, the handler calls
    /// itself again through Invoke with the same arguments and returns. Invoke blocks the raising
    /// thread until the second pass has run on the UI thread, where InvokeRequired is false and the
    /// control can be updated.
    /// </summary>
    private void OnXFillStateChanged(object sender, XFillStateChangedEventArgs xFillStateChangedEventArgs)
    {
      if (InvokeRequired)
      {
        // Because sender is typed object, the array is inferred as object[], which is the argument
        // list that Invoke expects.
        Invoke(new Action<object, XFillStateChangedEventArgs>(OnXFillStateChanged), new[] { sender, xFillStateChangedEventArgs });
        return;
      }
      textBoxXFillState.Text = xFillStateChangedEventArgs.State.ToString();
    }

    private void OnDatumRTCMGridResidualsUpdate(object sender, DatumRtcmGridResidualsEventArgs e)
    {
      if (InvokeRequired)
      {
        Invoke(new Action<object, DatumRtcmGridResidualsEventArgs>(OnDatumRTCMGridResidualsUpdate), new[] { sender, e });
        return;
      }
      SetResidualsListView(e.DatumRTCMGridResiduals);
    }

    private void OnDatumRTCMParametersUpdate(object sender, DatumRtcmParametersEventArgs e)
    {
      if (InvokeRequired)
      {
        Invoke(new Action<object, DatumRtcmParametersEventArgs>(OnDatumRTCMParametersUpdate), new[] { sender, e });
        return;
      }
      SetParametersListView(e.DatumRTCMParameters);
    }

    private void OnSurveyStateChanged(object sender, SurveyStateChangedEventArgs e)
    {
      if (InvokeRequired)
      {
        Invoke(new Action<object, SurveyStateChangedEventArgs>(OnSurveyStateChanged), new[] { sender, e });
        return;
      }
      // Any other state discards the reference station, parameters and residuals shown so far.
      // Uninitialized leaves the current display untouched.
      if (e.SurveyState != SurveyState.Uninitialized)
      {
        listViewReferenceStation.Items.Clear();
        // Passing null makes the setters clear their list and stop, with nothing added.
        SetParametersListView(null);
        SetResidualsListView(null);
      }
    }

    /// <summary>
    /// Unlike the other handlers, this one returns early once the control is disposed, so an event
    /// arriving after disposal does not try to Invoke onto a destroyed control.
    /// </summary>
    private void OnReferenceStationUpdated(object sender, ReferenceStationUpdateEventArgs e)
    {
      if (IsDisposed)
        return;

      if (InvokeRequired)
      {
        // An EventHandler delegate is used here instead of Action. It has the same parameter
        // shape, so the re-entry works the same way.
        Invoke(new EventHandler<ReferenceStationUpdateEventArgs>(OnReferenceStationUpdated), new[] { sender, e });
        return;
      }
      // Rows are replaced rather than updated in place. Six rows are always written, and two more
      // are added when AdvancedBaseData is present, for eight in total.
      listViewReferenceStation.Items.Clear();
      listViewReferenceStation.Items.Add(new ListViewItem(new[] {"Latitude", Units.Angles.Format(e.ReferenceStation.Coordinates.Latitude)}));
      listViewReferenceStation.Items.Add(new ListViewItem(new[] {"Longitude", Units.Angles.Format(e.ReferenceStation.Coordinates.Longitude)}));
      listViewReferenceStation.Items.Add(new ListViewItem(new[] {"Altitude", Units.Distances.Format(e.ReferenceStation.Coordinates.Height)}));
      listViewReferenceStation.Items.Add(new ListViewItem(new[] {"Name", e.ReferenceStation.Name}));
      listViewReferenceStation.Items.Add(new ListViewItem(new[] {"ID", e.ReferenceStation.ID.ToString(CultureInfo.CurrentCulture)}));
      listViewReferenceStation.Items.Add(new ListViewItem(new[] {"AntennaHeight", Units.Distances.Format(e.ReferenceStation.AntennaHeight)}));
      if (e.ReferenceStation.AdvancedBaseData != null)
      {
        listViewReferenceStation.Items.Add(new ListViewItem(new[] { "Code", e.ReferenceStation.AdvancedBaseData.Code }));
        listViewReferenceStation.Items.Add(new ListViewItem(new[] { "AntennaID", e.ReferenceStation.AdvancedBaseData.AntennaId.ToString(CultureInfo.CurrentCulture) }));
      }
    }

    /// <summary>
    /// Clears first, so both a null argument and a new message start from an empty list. A non-null
    /// argument gives 19 rows. Angular fields go through Units.Angles.Format, while MeanAltOffset
    /// and the enum and counter fields use plain ToString.
    /// </summary>
    private void SetResidualsListView(IDatumRtcmGridResiduals residuals)
    {
      listViewResiduals.Items.Clear();
      if (residuals == null)
        return;

      listViewResiduals.Items.Add(new ListViewItem(new[] {"MessageNumber", residuals.MessageNumber.ToString()}));
      listViewResiduals.Items.Add(new ListViewItem(new[] {"SystemIDNumber", residuals.SystemIDNumber.ToString()}));
      listViewResiduals.Items.Add(new ListViewItem(new[] {"HorizontalShiftIndicator", residuals.HorizontalShiftIndicator.ToString()}));
      listViewResiduals.Items.Add(new ListViewItem(new[] {"VerticalShiftIndicator", residuals.VerticalShiftIndicator.ToString()}));
      listViewResiduals.Items.Add(new ListViewItem(new[] {"GridAreaLatOrigin", Units.Angles.Format(residuals.GridAreaLatOrigin)}));
      listViewResiduals.Items.Add(new ListViewItem(new[] {"GridAreaLongOrigin", Units.Angles.Format(residuals.GridAreaLongOrigin)}));
      listViewResiduals.Items.Add(new ListViewItem(new[] {"GridAreaLatSpacing", Units.Angles.Format(residuals.GridAreaLatSpacing)}));
      listViewResiduals.Items.Add(new ListViewItem(new[] {"GridAreaLongSpacing", Units.Angles.Format(residuals.GridAreaLongSpacing)}));
      listViewResiduals.Items.Add(new ListViewItem(new[] {"MeanLatOffset", Units.Angles.Format(residuals.MeanLatOffset)}));
      listViewResiduals.Items.Add(new ListViewItem(new[] {"MeanLongOffset", Units.Angles.Format(residuals.MeanLongOffset)}));
      listViewResiduals.Items.Add(new ListViewItem(new[] {"MeanAltOffset", residuals.MeanAltOffset.ToString()}));
      // The offset arrays are flattened into a single cell, with items separated by "; ".
      listViewResiduals.Items.Add(new ListViewItem(new[] {"LatOffsets", ToAnglesString(residuals.LatOffsets, Units.Angles.Format, "; " )}));
      listViewResiduals.Items.Add(new ListViewItem(new[] {"LongOffsets", ToAnglesString(residuals.LongOffsets, Units.Angles.Format, "; " )}));
      // The same joiner is reused for altitudes. Passing ToString instead of the angle formatter
      // keeps these values as plain numbers.
      listViewResiduals.Items.Add(new ListViewItem(new[] { "AltOffsets", ToAnglesString(residuals.AltOffsets, x => x.ToString(), "; ") }));
      listViewResiduals.Items.Add(new ListViewItem(new[] {"HorizontalInterpolationMethod", residuals.HorizontalInterpolationMethod.ToString()}));
      listViewResiduals.Items.Add(new ListViewItem(new[] {"VerticalInterpolationMethod", residuals.VerticalInterpolationMethod.ToString()}));
      listViewResiduals.Items.Add(new ListViewItem(new[] {"HorizontalGridQualityIndicator", residuals.HorizontalGridQualityIndicator.ToString()}));
      listViewResiduals.Items.Add(new ListViewItem(new[] {"VerticalGridQualityIndicator", residuals.VerticalGridQualityIndicator.ToString()}));
      listViewResiduals.Items.Add(new ListViewItem(new[] {"ModifiedJulianDate", residuals.ModifiedJulianDate.ToString()}));
    }

    /// <summary>
    /// Joins the converted items with the delimiter. The Any check is needed because Aggregate
    /// without a seed throws InvalidOperationException on an empty sequence. For example, [1.5,
    /// 2.0] with ToString and "; " gives "1.5; 2" under a culture that uses "." as its decimal
    /// separator. The sequence is enumerated twice, once by Any and once by Select. A null sequence
    /// throws ArgumentNullException from Any.
    /// </summary>
    private string ToAnglesString(IEnumerable<double> arrayEnumerable, Func<double, string> itemConvert, string delimiter)
    {
      if (!arrayEnumerable.Any())
        return string.Empty;

      // Repeated string concatenation in Aggregate grows with the square of the item count. This
      // is acceptable for the short offset arrays shown in a single cell.
      return arrayEnumerable.Select(itemConvert)
                            .Aggregate((a, b) => a + delimiter + b);
    }

    /// <summary>
    /// Same clear-then-fill pattern as the residuals list, producing 32 rows for a non-null
    /// message. Only the four valid-area fields are formatted as angles; the shifts, rotations,
    /// scale, Molodensky-Badekas point and ellipsoid axes use plain ToString.
    /// </summary>
    private void SetParametersListView(IDatumRtcmParameters parameters)
    {
      listViewDatumParameters.Items.Clear();
      if (parameters == null)
        return;

      listViewDatumParameters.Items.Add(new ListViewItem(new[] {"MessageNumber", parameters.MessageNumber.ToString()}));
      listViewDatumParameters.Items.Add(new ListViewItem(new[] { "SourceNameCounter", parameters.SourceNameCounter.ToString() }));
      listViewDatumParameters.Items.Add(new ListViewItem(new[] { "SourceName", parameters.SourceName }));
      listViewDatumParameters.Items.Add(new ListViewItem(new[] { "SourceKey", parameters.SourceKey }));
      listViewDatumParameters.Items.Add(new ListViewItem(new[] { "TargetNameCounter", parameters.TargetNameCounter.ToString() }));
      listViewDatumParameters.Items.Add(new ListViewItem(new[] { "TargetName", parameters.TargetName }));
      listViewDatumParameters.Items.Add(new ListViewItem(new[] { "TargetKey", parameters.TargetKey }));
      listViewDatumParameters.Items.Add(new ListViewItem(new[] {"SystemIDNumber", parameters.SystemIDNumber.ToString()}));
      listViewDatumParameters.Items.Add(new ListViewItem(new[] { "InvolvedTransformationMessages", parameters.InvolvedTransformationMessages.ToString() }));
      listViewDatumParameters.Items.Add(new ListViewItem(new[] { "PlateNumber", parameters.PlateNumber.ToString() }));
      listViewDatumParameters.Items.Add(new ListViewItem(new[] { "ComputationIndicator", parameters.ComputationIndicator.ToString() }));
      listViewDatumParameters.Items.Add(new ListViewItem(new[] { "HeightIndicator", parameters.HeightIndicator.ToString() }));
      listViewDatumParameters.Items.Add(new ListViewItem(new[] {"ValidAreaLatOrigin", Units.Angles.Format(parameters.ValidAreaLatOrigin)}));
      listViewDatumParameters.Items.Add(new ListViewItem(new[] {"ValidAreaLongOrigin", Units.Angles.Format(parameters.ValidAreaLongOrigin)}));
      listViewDatumParameters.Items.Add(new ListViewItem(new[] {"ValidAreaLatExtents", Units.Angles.Format(parameters.ValidAreaLatExtents)}));
      listViewDatumParameters.Items.Add(new ListViewItem(new[] {"ValidAreaLongExtents", Units.Angles.Format(parameters.ValidAreaLongExtents)}));
      listViewDatumParameters.Items.Add(new ListViewItem(new[] { "DX", parameters.DX.ToString() }));
      listViewDatumParameters.Items.Add(new ListViewItem(new[] { "DY", parameters.DY.ToString() }));
      listViewDatumParameters.Items.Add(new ListViewItem(new[] { "DZ", parameters.DZ.ToString() }));
      listViewDatumParameters.Items.Add(new ListViewItem(new[] { "RX", parameters.RX.ToString() }));
      listViewDatumParameters.Items.Add(new ListViewItem(new[] { "RY", parameters.RY.ToString() }));
      listViewDatumParameters.Items.Add(new ListViewItem(new[] { "RZ", parameters.RZ.ToString() }));
      listViewDatumParameters.Items.Add(new ListViewItem(new[] { "SF", parameters.SF.ToString() }));
      listViewDatumParameters.Items.Add(new ListViewItem(new[] { "MoloBadekasX", parameters.MoloBadekasX.ToString() }));
      listViewDatumParameters.Items.Add(new ListViewItem(new[] { "MoloBadekasY", parameters.MoloBadekasY.ToString() }));
      listViewDatumParameters.Items.Add(new ListViewItem(new[] { "MoloBadekasZ", parameters.MoloBadekasZ.ToString() }));
      listViewDatumParameters.Items.Add(new ListViewItem(new[] { "SourceSemiMajorAxis", parameters.SourceSemiMajorAxis.ToString() }));
      listViewDatumParameters.Items.Add(new ListViewItem(new[] { "SourceSemiMinorAxis", parameters.SourceSemiMinorAxis.ToString() }));
      listViewDatumParameters.Items.Add(new ListViewItem(new[] { "TargetSemiMajorAxis", parameters.TargetSemiMajorAxis.ToString() }));
      listViewDatumParameters.Items.Add(new ListViewItem(new[] { "TargetSemiMinorAxis", parameters.TargetSemiMinorAxis.ToString() }));
      listViewDatumParameters.Items.Add(new ListViewItem(new[] { "Horz7PQualityIndicator", parameters.Horz7PQualityIndicator.ToString() }));
      listViewDatumParameters.Items.Add(new ListViewItem(new[] { "Vert7PQualityIndicator", parameters.Vert7PQualityIndicator.ToString() }));
    }

    /// <summary>
    /// Lays out the control with layout suspended, then resumes it at the end. The tab control is
    /// docked right at 200 pixels wide and the settings panel fills what remains. WinForms docks
    /// children in reverse collection order, so the later-added tab control claims its strip first
    /// and Fill gets the rest. Each list view is put in Details view with two 90-pixel columns,
    /// Name and Value, to match the two-string ListViewItems the setters add.
    /// </summary>
    private void InitializeComponent()
    {
      this.connectionSettingsControl = new RtkConnectionSettingsControl();
      this.tabControlEvents = new System.Windows.Forms.TabControl();
      this.tabPageReferenceStation = new System.Windows.Forms.TabPage();
      this.listViewReferenceStation = new System.Windows.Forms.ListView();
      this.tabPageDatumParameters = new System.Windows.Forms.TabPage();
      this.listViewDatumParameters = new System.Windows.Forms.ListView();
      this.tabPageResiduals = new System.Windows.Forms.TabPage();
      this.listViewResiduals = new System.Windows.Forms.ListView();
      this.tabPageXFill = new System.Windows.Forms.TabPage();
      this.textBoxXFillState = new System.Windows.Forms.TextBox();
      this.label1 = new System.Windows.Forms.Label();
      this.tabControlEvents.SuspendLayout();
      this.tabPageReferenceStation.SuspendLayout();
      this.tabPageDatumParameters.SuspendLayout();
      this.tabPageResiduals.SuspendLayout();
      this.tabPageXFill.SuspendLayout();
      this.SuspendLayout();
      // 
      // connectionSettingsControl
      // 
      this.connectionSettingsControl.AutoSize = true;
      this.connectionSettingsControl.Dock = System.Windows.Forms.DockStyle.Fill;
      this.connectionSettingsControl.Location = new System.Drawing.Point(0, 0);
      this.connectionSettingsControl.Name = "connectionSettingsControl";
      this.connectionSettingsControl.Size = new System.Drawing.Size(385, 341);
      this.connectionSettingsControl.TabIndex = 0;
      // 
      // tabControlEvents
      // 
      this.tabControlEvents.Controls.Add(this.tabPageReferenceStation);
      this.tabControlEvents.Controls.Add(this.tabPageDatumParameters);
      this.tabControlEvents.Controls.Add(this.tabPageResiduals);
      this.tabControlEvents.Controls.Add(this.tabPageXFill);
      this.tabControlEvents.Dock = System.Windows.Forms.DockStyle.Right;
      this.tabControlEvents.Location = new System.Drawing.Point(385, 0);
      this.tabControlEvents.Name = "tabControlEvents";
      this.tabControlEvents.SelectedIndex = 0;
      this.tabControlEvents.Size = new System.Drawing.Size(200, 341);
      this.tabControlEvents.TabIndex = 12;
      // 
      // tabPageReferenceStation
      // 
      this.tabPageReferenceStation.Controls.Add(this.listViewReferenceStation);
      this.tabPageReferenceStation.Location = new System.Drawing.Point(4, 22);
      this.tabPageReferenceStation.Name = "tabPageReferenceStation";
      this.tabPageReferenceStation.Padding = new System.Windows.Forms.Padding(3);
      this.tabPageReferenceStation.Size = new System.Drawing.Size(192, 315);
      this.tabPageReferenceStation.TabIndex = 0;
      this.tabPageReferenceStation.Text = "RefStation";
      this.tabPageReferenceStation.UseVisualStyleBackColor = true;
      // 
      // listViewReferenceStation
      // 
      this.listViewReferenceStation.Dock = System.Windows.Forms.DockStyle.Fill;
      this.listViewReferenceStation.Location = new System.Drawing.Point(3, 3);
      this.listViewReferenceStation.Name = "listViewReferenceStation";
      this.listViewReferenceStation.Size = new System.Drawing.Size(186, 309);
      this.listViewReferenceStation.TabIndex = 13;
      this.listViewReferenceStation.UseCompatibleStateImageBehavior = false;
      this.listViewReferenceStation.View = System.Windows.Forms.View.Details;
      this.listViewReferenceStation.Columns.Add("Name", 90, System.Windows.Forms.HorizontalAlignment.Left);
      this.listViewReferenceStation.Columns.Add("Value", 90, System.Windows.Forms.HorizontalAlignment.Left);
      // 
      // tabPageDatumParameters
      // 
      this.tabPageDatumParameters.Controls.Add(this.listViewDatumParameters);
      this.tabPageDatumParameters.Location = new System.Drawing.Point(4, 22);
      this.tabPageDatumParameters.Name = "tabPageDatumParameters";
      this.tabPageDatumParameters.Padding = new System.Windows.Forms.Padding(3);
      this.tabPageDatumParameters.Size = new System.Drawing.Size(192, 315);
      this.tabPageDatumParameters.TabIndex = 1;
      this.tabPageDatumParameters.Text = "Parameters";
      this.tabPageDatumParameters.UseVisualStyleBackColor = true;
      // 
      // listViewDatumParameters
      // 
      this.listViewDatumParameters.Dock = System.Windows.Forms.DockStyle.Fill;
      this.listViewDatumParameters.Location = new System.Drawing.Point(3, 3);
      this.listViewDatumParameters.Name = "listViewDatumParameters";
      this.listViewDatumParameters.Size = new System.Drawing.Size(186, 309);
      this.listViewDatumParameters.TabIndex = 1;
      this.listViewDatumParameters.View = System.Windows.Forms.View.Details;
      this.listViewDatumParameters.Columns.Add("Name", 90, System.Windows.Forms.HorizontalAlignment.Left);
      this.listViewDatumParameters.Columns.Add("Value", 90, System.Windows.Forms.HorizontalAlignment.Left);
      // 
      // tabPageResiduals
      // 
      this.tabPageResiduals.Controls.Add(this.listViewResiduals);
      this.tabPageResiduals.Location = new System.Drawing.Point(4, 22);
      this.tabPageResiduals.Name = "tabPageResiduals";
      this.tabPageResiduals.Padding = new System.Windows.Forms.Padding(3);
      this.tabPageResiduals.Size = new System.Drawing.Size(192, 315);
      this.tabPageResiduals.TabIndex = 2;
      this.tabPageResiduals.Text = "Residuals";
      this.tabPageResiduals.UseVisualStyleBackColor = true;
      // 
      // listViewResiduals
      // 
      this.listViewResiduals.Dock = System.Windows.Forms.DockStyle.Fill;
      this.listViewResiduals.Location = new System.Drawing.Point(3, 3);
      this.listViewResiduals.Name = "listViewResiduals";
      this.listViewResiduals.Size = new System.Drawing.Size(186, 309);
      this.listViewResiduals.TabIndex = 1;
      this.listViewResiduals.View = System.Windows.Forms.View.Details;
      this.listViewResiduals.Columns.Add("Name", 90, System.Windows.Forms.HorizontalAlignment.Left);
      this.listViewResiduals.Columns.Add("Value", 90, System.Windows.Forms.HorizontalAlignment.Left);
      // 
      // tabPageXFill
      // 
      this.tabPageXFill.Controls.Add(this.textBoxXFillState);
      this.tabPageXFill.Controls.Add(this.label1);
      this.tabPageXFill.Location = new System.Drawing.Point(4, 22);
      this.tabPageXFill.Name = "tabPageXFill";
      this.tabPageXFill.Padding = new System.Windows.Forms.Padding(3);
      this.tabPageXFill.Size = new System.Drawing.Size(192, 315);
      this.tabPageXFill.TabIndex = 3;
      this.tabPageXFill.Text = "XFill";
      this.tabPageXFill.UseVisualStyleBackColor = true;
      // 
      // textBoxXFillState
      // 
      this.textBoxXFillState.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.textBoxXFillState.Location = new System.Drawing.Point(69, 6);
      this.textBoxXFillState.Name = "textBoxXFillState";
      this.textBoxXFillState.ReadOnly = true;
      this.textBoxXFillState.Size = new System.Drawing.Size(117, 20);
      this.textBoxXFillState.TabIndex = 1;
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(6, 9);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(57, 13);
      this.label1.TabIndex = 0;
      this.label1.Text = "XFill State:";
      // 
      // UCRTKSurvey
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.connectionSettingsControl);
      this.Controls.Add(this.tabControlEvents);
      this.Name = "UCRTKSurvey";
      this.Size = new System.Drawing.Size(585, 341);
      this.tabControlEvents.ResumeLayout(false);
      this.tabPageReferenceStation.ResumeLayout(false);
      this.tabPageDatumParameters.ResumeLayout(false);
      this.tabPageResiduals.ResumeLayout(false);
      this.tabPageXFill.ResumeLayout(false);
      this.tabPageXFill.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
