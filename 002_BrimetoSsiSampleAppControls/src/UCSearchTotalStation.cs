/*
 * A Windows Forms control for starting and cancelling a total-station search through the
 * ISsiSearch interface passed to its base. The Search button checks the current target from
 * ISsiTargets and builds a search parameter from the selected tab. It reports the start to the
 * status display and begins an asynchronous search. Stop begins an asynchronous cancel, and both
 * completion callbacks report success or failure. OnLoad subscribes to search-state changes, which
 * refresh a read-only text box, and Dispose removes that subscription.
 */
using System;
using System.Windows.Forms;
using Brimeto.Ssi.Components.Core.Formats;
using Brimeto.Ssi.Interfaces.TotalStation.Search;
using Brimeto.Ssi.Interfaces.TotalStation.Targets;

namespace Brimeto.Ssi.SampleApp.Controls
{
  /// <summary>
  /// Fixes UCBase's interface type to ISsiSearch, so the search control derives from a single
  /// non-generic class.
  /// </summary>
  class UCSearchTotalStationBase : UCBase<ISsiSearch>
  {
    public UCSearchTotalStationBase()
    {
    }

    protected UCSearchTotalStationBase(IStatusDisplay status, ISsiSearch search) : base(status, search)
    {
    }
  }

  class UCSearchTotalStation : UCSearchTotalStationBase
  {
    private readonly ISsiTargets _targets;
    private System.ComponentModel.IContainer components = null;
    private UCCurrentTarget _ucCurrentTarget;
    private GroupBox _groupBoxParameters;
    private TabControl _tabControlParameters;
    private TabPage _tabPageRelativeAngles;
    private Label _labelRelativeVA;
    private Label _labelRelativeHA;
    private TextBox _textBoxRelativeVA;
    private TextBox _textBoxRelativeHA;
    private Button _buttonSearch;
    private Button _buttonStop;
    private TextBox textBoxSearchState;
    private Label labelSearchState;
    private TabPage _tabPageHorizontalAngle;
    private Label label1;
    private TextBox _textBoxHorizontalOnly;

    public UCSearchTotalStation(IStatusDisplay status, ISsiSearch search, ISsiTargets targets)
      : base(status, search)
    {
      _targets = targets;
      InitializeComponent();
      // Must follow InitializeComponent, because _ucCurrentTarget is only created there.
      _ucCurrentTarget.SetTargets(targets);
      // Default values for the three angle boxes; OnSearch parses only the boxes on the selected
      // tab.
      _textBoxRelativeHA.Text = "15°";
      _textBoxRelativeVA.Text = "15°";
      _textBoxHorizontalOnly.Text = "15°";
    }

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      // Only the relative tab depends on support; the horizontal tab stays enabled either way.
      bool zupported = _Interface.IsSupported(SearchParameterType.RelativeAngles);
      _tabPageRelativeAngles.Enabled = zupported;

      // Paired with the unsubscribe in Dispose; the current state is shown at once because the
      // event only reports later changes.
      _Interface.SearchStateChanged += OnSearchStateChanged;
      textBoxSearchState.Text = _Interface.SearchState.ToString();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        // Detaching keeps the search interface from holding a reference to this disposed control
        // through the handler.
        _Interface.SearchStateChanged -= OnSearchStateChanged;
        if (components != null)
          components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void OnSearch(object sender, EventArgs e)
    {
      // An unsupported target asks the user to confirm, and any answer other than Yes stops here.
      bool proceed = _Interface.IsTargetSupported(_targets.GetTarget());
      if (!proceed)
      {
        DialogResult result = MessageBox.Show("The current target is not supported. Do you want to proceed?",
          "Unsuitable target", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

        if (result != DialogResult.Yes)
          return;
      }

      TabPage tab = _tabControlParameters.SelectedTab;
      ISearchParameter param;
      try
      {
        // Any tab other than the two known pages throws, and that error lands in the catch below.
        // Exceptions from CreateParameter or the casts land there too.
        if (tab == _tabPageRelativeAngles)
          param = CreateSearchParameterRelativeAngles();
        else if (tab == _tabPageHorizontalAngle)
          param = CreateSearchParameterHorizontalAngle();
        else
          throw new NotSupportedException("Cannot handle this tab.");
      }
      catch (Exception ex)
      {
        MessageBox.Show($"Unable to create search parameter: {ex.Message}", "Cannot start search", MessageBoxButtons.OK, MessageBoxIcon.Error);
        return;
      }

      // Null means a create method already showed a range message, so nothing starts.
      if (param == null)
        return;

      _Status.SetOperationBegin(GetSearchOperationText());
      _Interface.BeginSearch(param, OnSearchCompleted);
    }

    private void OnSearchStateChanged(object state, SearchStateChangedEventArgs e)
    {
      // The event may arrive on a worker thread; Invoke reruns this handler on the UI thread
      // before the text box is touched.
      if (InvokeRequired)
      {
        Invoke(new Action<object, SearchStateChangedEventArgs>(OnSearchStateChanged), state, e);
        return;
      }

      textBoxSearchState.Text = e.SearchState.ToString();
    }

    private ISearchParameterRelativeAngles CreateSearchParameterRelativeAngles()
    {
      // Only ArgumentOutOfRangeException is handled here; other parse errors reach OnSearch's
      // catch. Limits in the messages come from the parameter's own minimum and maximum.
      var param = (ISearchParameterRelativeAngles) _Interface.CreateParameter(SearchParameterType.RelativeAngles);

      try
      {
        param.HorizontalAngle = Units.Angles.Parse(_textBoxRelativeHA.Text);
      }
      catch (ArgumentOutOfRangeException)
      {
        MessageBox.Show($"Please enter a horizontal angle between {Units.Angles.Format(param.HorizontalAngleMinimum)} and {Units.Angles.Format(param.HorizontalAngleMaximum)}",
          "Horizontal angle out of range", MessageBoxButtons.OK, MessageBoxIcon.Error);
        return null;
      }
      try
      {
        // If the horizontal angle succeeded but this one fails, the whole parameter is dropped.
        param.VerticalAngle = Units.Angles.Parse(_textBoxRelativeVA.Text);
      }
      catch (ArgumentOutOfRangeException)
      {
        MessageBox.Show($"Please enter a vertical angle between {Units.Angles.Format(param.VerticalAngleMinimum)} and {Units.Angles.Format(param.VerticalAngleMaximum)}",
          "Vertical angle out of range", MessageBoxButtons.OK, MessageBoxIcon.Error);
        return null;
      }

      return param;
    }

    private ISearchParameterHorizontalAngle CreateSearchParameterHorizontalAngle()
    {
      var param = (ISearchParameterHorizontalAngle) _Interface.CreateParameter(SearchParameterType.HorizontalAngle);

      try
      {
        param.HorizontalAngle = Units.Angles.Parse(_textBoxHorizontalOnly.Text);
      }
      catch (ArgumentOutOfRangeException)
      {
        MessageBox.Show($"Please enter a horizontal angle between {Units.Angles.Format(param.HorizontalAngleMinimum)} and {Units.Angles.Format(param.HorizontalAngleMaximum)}",
          "Horizontal angle out of range", MessageBoxButtons.OK, MessageBoxIcon.Error);
        return null;
      }

      return param;
    }

    private string GetSearchOperationText()
    {
      string operation = "Search";
      // Re-read on each call, so the completion text follows the target current at that moment.
      // For example, a prism target with ID 3 gives "Search for target with ID 3".
      var target = _targets.GetTarget() as IPrismIdTarget;
      if (target != null)
        operation += $" for target with ID {target.TargetId}";

      return operation;
    }

    private void OnStop(object sender, EventArgs e)
    {
      _Status.SetOperationBegin("Cancel search");
      _Interface.BeginCancelSearch(OnCancelSearchCompleted);
    }

    /// <summary>
    /// If EndSearch or the success report throws, the operation is reported as failed with that
    /// exception.
    /// </summary>
    private void OnSearchCompleted(IAsyncResult asyncResult)
    {
      try
      {
        _Interface.EndSearch(asyncResult);
        _Status.SetOperationSuccess(GetSearchOperationText());
      }
      catch (Exception ex)
      {
        _Status.SetOperationFail(GetSearchOperationText(), ex);
      }
    }

    private void OnCancelSearchCompleted(IAsyncResult asyncResult)
    {
      try
      {
        _Interface.EndCancelSearch(asyncResult);
        _Status.SetOperationSuccess("Cancel search");
      }
      catch (Exception ex)
      {
        _Status.SetOperationFail("Cancel search", ex);
      }
    }

    private void InitializeComponent()
    {
      this._ucCurrentTarget = new Brimeto.Ssi.SampleApp.Controls.UCCurrentTarget();
      this._groupBoxParameters = new System.Windows.Forms.GroupBox();
      this._tabControlParameters = new System.Windows.Forms.TabControl();
      this._tabPageRelativeAngles = new System.Windows.Forms.TabPage();
      this._labelRelativeVA = new System.Windows.Forms.Label();
      this._labelRelativeHA = new System.Windows.Forms.Label();
      this._textBoxRelativeVA = new System.Windows.Forms.TextBox();
      this._textBoxRelativeHA = new System.Windows.Forms.TextBox();
      this._buttonSearch = new System.Windows.Forms.Button();
      this._buttonStop = new System.Windows.Forms.Button();
      this.textBoxSearchState = new System.Windows.Forms.TextBox();
      this.labelSearchState = new System.Windows.Forms.Label();
      this._tabPageHorizontalAngle = new System.Windows.Forms.TabPage();
      this.label1 = new System.Windows.Forms.Label();
      this._textBoxHorizontalOnly = new System.Windows.Forms.TextBox();
      this._groupBoxParameters.SuspendLayout();
      this._tabControlParameters.SuspendLayout();
      this._tabPageRelativeAngles.SuspendLayout();
      this._tabPageHorizontalAngle.SuspendLayout();
      this.SuspendLayout();
      // 
      // _ucCurrentTarget
      // 
      this._ucCurrentTarget.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this._ucCurrentTarget.AutoScroll = true;
      this._ucCurrentTarget.Location = new System.Drawing.Point(3, 3);
      this._ucCurrentTarget.Name = "_ucCurrentTarget";
      this._ucCurrentTarget.Size = new System.Drawing.Size(364, 231);
      this._ucCurrentTarget.TabIndex = 0;
      // 
      // _groupBoxParameters
      // 
      this._groupBoxParameters.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this._groupBoxParameters.Controls.Add(this._tabControlParameters);
      this._groupBoxParameters.Location = new System.Drawing.Point(0, 240);
      this._groupBoxParameters.Name = "_groupBoxParameters";
      this._groupBoxParameters.Size = new System.Drawing.Size(347, 170);
      this._groupBoxParameters.TabIndex = 1;
      this._groupBoxParameters.TabStop = false;
      this._groupBoxParameters.Text = "Search Parameter";
      // 
      // _tabControlParameters
      // 
      this._tabControlParameters.Controls.Add(this._tabPageRelativeAngles);
      this._tabControlParameters.Controls.Add(this._tabPageHorizontalAngle);
      this._tabControlParameters.Dock = System.Windows.Forms.DockStyle.Fill;
      this._tabControlParameters.Location = new System.Drawing.Point(3, 16);
      this._tabControlParameters.Name = "_tabControlParameters";
      this._tabControlParameters.SelectedIndex = 0;
      this._tabControlParameters.Size = new System.Drawing.Size(341, 151);
      this._tabControlParameters.TabIndex = 0;
      // 
      // _tabPageRelativeAngles
      // 
      this._tabPageRelativeAngles.Controls.Add(this._labelRelativeVA);
      this._tabPageRelativeAngles.Controls.Add(this._labelRelativeHA);
      this._tabPageRelativeAngles.Controls.Add(this._textBoxRelativeVA);
      this._tabPageRelativeAngles.Controls.Add(this._textBoxRelativeHA);
      this._tabPageRelativeAngles.Location = new System.Drawing.Point(4, 22);
      this._tabPageRelativeAngles.Name = "_tabPageRelativeAngles";
      this._tabPageRelativeAngles.Padding = new System.Windows.Forms.Padding(3);
      this._tabPageRelativeAngles.Size = new System.Drawing.Size(333, 125);
      this._tabPageRelativeAngles.TabIndex = 0;
      this._tabPageRelativeAngles.Text = "Relative";
      this._tabPageRelativeAngles.UseVisualStyleBackColor = true;
      // 
      // _labelRelativeVA
      // 
      this._labelRelativeVA.AutoSize = true;
      this._labelRelativeVA.Location = new System.Drawing.Point(20, 44);
      this._labelRelativeVA.Name = "_labelRelativeVA";
      this._labelRelativeVA.Size = new System.Drawing.Size(75, 13);
      this._labelRelativeVA.TabIndex = 3;
      this._labelRelativeVA.Text = "Vertical Angle:";
      // 
      // _labelRelativeHA
      // 
      this._labelRelativeHA.AutoSize = true;
      this._labelRelativeHA.Location = new System.Drawing.Point(20, 9);
      this._labelRelativeHA.Name = "_labelRelativeHA";
      this._labelRelativeHA.Size = new System.Drawing.Size(87, 13);
      this._labelRelativeHA.TabIndex = 2;
      this._labelRelativeHA.Text = "Horizontal Angle:";
      // 
      // _textBoxRelativeVA
      // 
      this._textBoxRelativeVA.Location = new System.Drawing.Point(130, 41);
      this._textBoxRelativeVA.Name = "_textBoxRelativeVA";
      this._textBoxRelativeVA.Size = new System.Drawing.Size(100, 20);
      this._textBoxRelativeVA.TabIndex = 1;
      // 
      // _textBoxRelativeHA
      // 
      this._textBoxRelativeHA.Location = new System.Drawing.Point(130, 6);
      this._textBoxRelativeHA.Name = "_textBoxRelativeHA";
      this._textBoxRelativeHA.Size = new System.Drawing.Size(100, 20);
      this._textBoxRelativeHA.TabIndex = 0;
      // 
      // _buttonSearch
      // 
      this._buttonSearch.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this._buttonSearch.Location = new System.Drawing.Point(3, 416);
      this._buttonSearch.Name = "_buttonSearch";
      this._buttonSearch.Size = new System.Drawing.Size(75, 23);
      this._buttonSearch.TabIndex = 2;
      this._buttonSearch.Text = "Search";
      this._buttonSearch.UseVisualStyleBackColor = true;
      this._buttonSearch.Click += new System.EventHandler(this.OnSearch);
      // 
      // _buttonStop
      // 
      this._buttonStop.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this._buttonStop.Location = new System.Drawing.Point(84, 416);
      this._buttonStop.Name = "_buttonStop";
      this._buttonStop.Size = new System.Drawing.Size(75, 23);
      this._buttonStop.TabIndex = 3;
      this._buttonStop.Text = "Stop";
      this._buttonStop.UseVisualStyleBackColor = true;
      this._buttonStop.Click += new System.EventHandler(this.OnStop);
      // 
      // textBoxSearchState
      // 
      this.textBoxSearchState.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.textBoxSearchState.Location = new System.Drawing.Point(243, 416);
      this.textBoxSearchState.Name = "textBoxSearchState";
      this.textBoxSearchState.ReadOnly = true;
      this.textBoxSearchState.Size = new System.Drawing.Size(97, 20);
      this.textBoxSearchState.TabIndex = 4;
      // 
      // labelSearchState
      // 
      this.labelSearchState.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.labelSearchState.AutoSize = true;
      this.labelSearchState.Location = new System.Drawing.Point(165, 419);
      this.labelSearchState.Name = "labelSearchState";
      this.labelSearchState.Size = new System.Drawing.Size(72, 13);
      this.labelSearchState.TabIndex = 5;
      this.labelSearchState.Text = "Search State:";
      // 
      // _tabPageHorizontalAngle
      // 
      this._tabPageHorizontalAngle.Controls.Add(this.label1);
      this._tabPageHorizontalAngle.Controls.Add(this._textBoxHorizontalOnly);
      this._tabPageHorizontalAngle.Location = new System.Drawing.Point(4, 22);
      this._tabPageHorizontalAngle.Name = "_tabPageHorizontalAngle";
      this._tabPageHorizontalAngle.Size = new System.Drawing.Size(333, 125);
      this._tabPageHorizontalAngle.TabIndex = 1;
      this._tabPageHorizontalAngle.Text = "Horizontal only";
      this._tabPageHorizontalAngle.UseVisualStyleBackColor = true;
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(20, 16);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(87, 13);
      this.label1.TabIndex = 4;
      this.label1.Text = "Horizontal Angle:";
      // 
      // _textBoxHorizontalOnly
      // 
      this._textBoxHorizontalOnly.Location = new System.Drawing.Point(130, 13);
      this._textBoxHorizontalOnly.Name = "_textBoxHorizontalOnly";
      this._textBoxHorizontalOnly.Size = new System.Drawing.Size(100, 20);
      this._textBoxHorizontalOnly.TabIndex = 3;
      // 
      // UCSearchTotalStation
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.labelSearchState);
      this.Controls.Add(this.textBoxSearchState);
      this.Controls.Add(this._buttonStop);
      this.Controls.Add(this._buttonSearch);
      this.Controls.Add(this._groupBoxParameters);
      this.Controls.Add(this._ucCurrentTarget);
      this.Name = "UCSearchTotalStation";
      this.Size = new System.Drawing.Size(378, 442);
      this._groupBoxParameters.ResumeLayout(false);
      this._tabControlParameters.ResumeLayout(false);
      this._tabPageRelativeAngles.ResumeLayout(false);
      this._tabPageRelativeAngles.PerformLayout();
      this._tabPageHorizontalAngle.ResumeLayout(false);
      this._tabPageHorizontalAngle.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
  }
}
