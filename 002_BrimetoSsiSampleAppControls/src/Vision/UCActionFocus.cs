/*
 * Provides a Windows Forms panel that drives a camera's focus feature. Assigning Camera fetches
 * that camera's focus feature into _focus, subscribes to its state changes and fills the mode list
 * and stepper limits. The buttons start asynchronous Begin/End operations and report begin,
 * success or failure to StatusDisplay under the command names below. Callbacks that write into
 * controls first re-post themselves to the UI thread with BeginInvoke. Camera must be assigned
 * before any button or the combo box is used, because the handlers use _focus without a null
 * check.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Windows.Forms;
using Brimeto.Ssi.Interfaces.Vision.Camera;
using Brimeto.Ssi.Interfaces.Vision.Focus;

#endregion

namespace Brimeto.Ssi.SampleApp.Controls.Vision
{
  internal class UCActionFocus : UCActionBase
  {
    #region Constants

    /// <summary>
    /// These command names are passed to StatusDisplay so that each operation's begin, success and
    /// failure reports share one name.
    /// </summary>
    private const string ComandFocusToDistance = "Focus to distance";
    private const string ComandGetFocusDistance = "Get Focus distance";
    private const string ComandSetFocusStep = "Set Focus to Step";
    private const string ComandGetFocusStep = "Get Focus to Step";

    #endregion

    #region Fields

    /// <summary>
    /// Stays null until Camera is first assigned; the setter and Dispose use it to detach the state
    /// handler.
    /// </summary>
    private ICameraFeatureFocus _focus;

    #endregion

    #region UI Components

    private System.Windows.Forms.Button buttonFocusToDistance;
    private System.Windows.Forms.NumericUpDown numericUpDownDistance;
    private System.Windows.Forms.TextBox textBoxFocusState;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.ComboBox comboBox1;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.NumericUpDown numericUpDownFocusStep;
    private System.Windows.Forms.Button buttonSetFocusStep;
    private System.Windows.Forms.Button buttonGetFocusStep;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.TextBox tbMinFocus;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.TextBox tbMaxFocus;
    private System.Windows.Forms.Button buttonGetFocusDistance;
    private IContainer components;

    #endregion

    // ---------------------------------------------------------------------------------------------

    #region Constructors

    public UCActionFocus()
    {
      InitializeComponent();
    }

    #endregion

    #region Properties

    public override string Title
    {
      get { return "Focus"; }
    }

    public override ICamera Camera
    {
      get
      {
        return base.Camera;
      }
      set
      {
        // The old feature's handler is detached, so a previous camera no longer updates this
        // control.
        if (_focus != null)
          _focus.FocusStateChanged -= FocusOnFocusStateChanged;
        base.Camera = value;
        // Once the new feature is fetched, the new camera's state handler is attached and its
        // state, mode and limits are read into the controls.
        _focus = Camera.GetFeature<ICameraFeatureFocus>(CameraFeatureType.Focus);
        _focus.FocusStateChanged += FocusOnFocusStateChanged;
        ChangeFocusState(_focus.CurrentFocusState);
        comboBox1.Items.Clear();
        comboBox1.Items.Add(FocusMode.AutoFocus);
        comboBox1.Items.Add(FocusMode.FreeFocus);
        // Selecting the item raises SelectedValueChanged, so ComboBox1SelectedValueChanged writes
        // this same mode back to the feature.
        comboBox1.SelectedItem = _focus.FocusMode;
        // Invariant culture gives the same digits and separators on any system locale.
        tbMaxFocus.Text = _focus.MaximalStepperPosition.ToString( global::System.Globalization.CultureInfo.InvariantCulture );
        tbMinFocus.Text = _focus.MinimalStepperPosition.ToString( global::System.Globalization.CultureInfo.InvariantCulture );

      }
    }
    /// <summary>
    /// The feature may raise this event off the UI thread, so the handler re-posts itself with
    /// BeginInvoke before touching the text box.
    /// </summary>
    private void FocusOnFocusStateChanged(object sender, FocusStateChangedEventArgs e)
    {
      if (InvokeRequired)
      {
        BeginInvoke(new Action<object, FocusStateChangedEventArgs>(FocusOnFocusStateChanged), sender, e);
        return;
      }

      ChangeFocusState(e.State);
    }
    private void ChangeFocusState(FocusState state)
    {
      textBoxFocusState.Text = state.ToString();
    }

    #endregion

    #region Event Handling

    private void ButtonFocusToDistanceOnClick(object sender, EventArgs e)
    {
      // The designer limits this value to -9999 through 9999 with two decimal places.
      double distance = (double) numericUpDownDistance.Value;

      _focus.BeginFocusToDistance(distance, OnFocusToDistanceCompleted);
      StatusDisplay.SetOperationBegin(ComandFocusToDistance);
    }

    /// <summary>
    /// No marshalling happens here, because this callback only calls EndFocusToDistance and
    /// StatusDisplay and writes no control.
    /// </summary>
    private void OnFocusToDistanceCompleted(IAsyncResult ar)
    {
      try
      {
        _focus.EndFocusToDistance( ar );
        StatusDisplay.SetOperationSuccess(ComandFocusToDistance);
      }
      catch (Exception exception)
      {
        StatusDisplay.SetOperationFail(ComandFocusToDistance, exception);
      }
    }

    private void ComboBox1SelectedValueChanged(object sender, EventArgs e)
    {
      _focus.FocusMode = (FocusMode) comboBox1.SelectedItem;
    }

    private void ButtonSetFocusStepClick(object sender, EventArgs e)
    {
      // The control has no decimal places and a range of ±9999, so the cast fits in an int without
      // loss.
      int step = (int)numericUpDownFocusStep.Value;

      _focus.BeginSetFocus( step, OnSetFocusCompleted );
      StatusDisplay.SetOperationBegin(ComandSetFocusStep);
    }

    private void OnSetFocusCompleted( IAsyncResult ar )
    {
      try
      {
        _focus.EndSetFocus( ar );
        StatusDisplay.SetOperationSuccess(ComandSetFocusStep);
      }
      catch (Exception exception)
      {
        StatusDisplay.SetOperationFail(ComandSetFocusStep, exception);
      }
    }

    private void ButtonGetFocusStepClick(object sender, EventArgs e)
    {
      _focus.BeginGetFocus(OnGetFocusCompleted);
      StatusDisplay.SetOperationBegin(ComandGetFocusStep);
    }

    /// <summary>
    /// EndGetFocus is called only after the callback is back on the UI thread, because its result
    /// is written into numericUpDownFocusStep.
    /// </summary>
    private void OnGetFocusCompleted(IAsyncResult ar)
    {
      if (InvokeRequired)
      {
        BeginInvoke(new Action<IAsyncResult>(OnGetFocusCompleted), ar);
        return;
      }
      try
      {
        // A position outside ±9999 makes the Value setter throw ArgumentOutOfRangeException. For
        // example, 12000 is reported as a failure through the catch below.
        numericUpDownFocusStep.Value = _focus.EndGetFocus(ar);
        StatusDisplay.SetOperationSuccess(ComandGetFocusStep);
      }
      catch (Exception exception)
      {
        StatusDisplay.SetOperationFail(ComandGetFocusStep, exception);
      }
    }

    private void ButtonGetFocusDistance_Click(object sender, EventArgs e)
    {
      _focus.BeginGetCurrentFocusDistance(OnGetFocusDistanceCompleted);
      StatusDisplay.SetOperationBegin(ComandGetFocusDistance);
    }

    private void OnGetFocusDistanceCompleted(IAsyncResult ar)
    {
      if (InvokeRequired)
      {
        BeginInvoke(new Action<IAsyncResult>(OnGetFocusDistanceCompleted), ar);
        return;
      }
      try
      {
        // The double result is converted to decimal. A distance beyond ±9999 throws and is
        // reported as a failure instead of being clamped.
        numericUpDownDistance.Value = (decimal) _focus.EndGetCurrentFocusDistance(ar);
        StatusDisplay.SetOperationSuccess(ComandGetFocusDistance);
      }
      catch (Exception exception)
      {
        StatusDisplay.SetOperationFail(ComandGetFocusDistance, exception);
      }
    }

    #endregion

    #region Initialization

    /// <summary>
    /// Disposes all used resources.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Detaching the handler stops the camera feature from calling back into a disposed control.
      if (disposing && (_focus != null))
        _focus.FocusStateChanged -= FocusOnFocusStateChanged;
      if (disposing && (components != null))
        components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// In the decimal constructors below, the fourth int holds the sign flag. Its sign bit makes
    /// Minimum -9999, the mirror of Maximum.
    /// </summary>
    private void InitializeComponent()
    {
      this.buttonFocusToDistance = new System.Windows.Forms.Button();
      this.numericUpDownDistance = new System.Windows.Forms.NumericUpDown();
      this.textBoxFocusState = new System.Windows.Forms.TextBox();
      this.label1 = new System.Windows.Forms.Label();
      this.comboBox1 = new System.Windows.Forms.ComboBox();
      this.label2 = new System.Windows.Forms.Label();
      this.numericUpDownFocusStep = new System.Windows.Forms.NumericUpDown();
      this.buttonSetFocusStep = new System.Windows.Forms.Button();
      this.buttonGetFocusStep = new System.Windows.Forms.Button();
      this.label3 = new System.Windows.Forms.Label();
      this.tbMinFocus = new System.Windows.Forms.TextBox();
      this.label4 = new System.Windows.Forms.Label();
      this.label5 = new System.Windows.Forms.Label();
      this.tbMaxFocus = new System.Windows.Forms.TextBox();
      this.buttonGetFocusDistance = new System.Windows.Forms.Button();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDistance)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFocusStep)).BeginInit();
      this.SuspendLayout();
      // 
      // buttonFocusToDistance
      // 
      this.buttonFocusToDistance.Location = new System.Drawing.Point(3, 3);
      this.buttonFocusToDistance.Name = "buttonFocusToDistance";
      this.buttonFocusToDistance.Size = new System.Drawing.Size(120, 23);
      this.buttonFocusToDistance.TabIndex = 0;
      this.buttonFocusToDistance.Text = "Focus to Distance";
      this.buttonFocusToDistance.UseVisualStyleBackColor = true;
      this.buttonFocusToDistance.Click += new System.EventHandler(this.ButtonFocusToDistanceOnClick);
      // 
      // numericUpDownDistance
      // 
      this.numericUpDownDistance.DecimalPlaces = 2;
      this.numericUpDownDistance.Location = new System.Drawing.Point(55, 35);
      this.numericUpDownDistance.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
      this.numericUpDownDistance.Minimum = new decimal(new int[] {
            9999,
            0,
            0,
            -2147483648});
      this.numericUpDownDistance.Name = "numericUpDownDistance";
      this.numericUpDownDistance.Size = new System.Drawing.Size(68, 20);
      this.numericUpDownDistance.TabIndex = 10;
      // 
      // textBoxFocusState
      // 
      this.textBoxFocusState.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.textBoxFocusState.Location = new System.Drawing.Point(374, 99);
      this.textBoxFocusState.Name = "textBoxFocusState";
      this.textBoxFocusState.ReadOnly = true;
      this.textBoxFocusState.Size = new System.Drawing.Size(100, 20);
      this.textBoxFocusState.TabIndex = 11;
      // 
      // label1
      // 
      this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(304, 102);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(64, 13);
      this.label1.TabIndex = 12;
      this.label1.Text = "FocusState:";
      // 
      // comboBox1
      // 
      this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBox1.FormattingEnabled = true;
      this.comboBox1.Location = new System.Drawing.Point(6, 85);
      this.comboBox1.Name = "comboBox1";
      this.comboBox1.Size = new System.Drawing.Size(120, 21);
      this.comboBox1.TabIndex = 13;
      this.comboBox1.SelectedValueChanged += new System.EventHandler(this.ComboBox1SelectedValueChanged);
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(3, 67);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(68, 13);
      this.label2.TabIndex = 14;
      this.label2.Text = "Focus mode:";
      // 
      // numericUpDownFocusStep
      // 
      this.numericUpDownFocusStep.Location = new System.Drawing.Point(233, 32);
      this.numericUpDownFocusStep.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
      this.numericUpDownFocusStep.Minimum = new decimal(new int[] {
            9999,
            0,
            0,
            -2147483648});
      this.numericUpDownFocusStep.Name = "numericUpDownFocusStep";
      this.numericUpDownFocusStep.Size = new System.Drawing.Size(59, 20);
      this.numericUpDownFocusStep.TabIndex = 16;
      // 
      // buttonSetFocusStep
      // 
      this.buttonSetFocusStep.Location = new System.Drawing.Point(232, 3);
      this.buttonSetFocusStep.Name = "buttonSetFocusStep";
      this.buttonSetFocusStep.Size = new System.Drawing.Size(60, 23);
      this.buttonSetFocusStep.TabIndex = 15;
      this.buttonSetFocusStep.Text = "Set";
      this.buttonSetFocusStep.UseVisualStyleBackColor = true;
      this.buttonSetFocusStep.Click += new System.EventHandler(this.ButtonSetFocusStepClick);
      // 
      // buttonGetFocusStep
      // 
      this.buttonGetFocusStep.Location = new System.Drawing.Point(166, 3);
      this.buttonGetFocusStep.Name = "buttonGetFocusStep";
      this.buttonGetFocusStep.Size = new System.Drawing.Size(60, 23);
      this.buttonGetFocusStep.TabIndex = 17;
      this.buttonGetFocusStep.Text = "Get";
      this.buttonGetFocusStep.UseVisualStyleBackColor = true;
      this.buttonGetFocusStep.Click += new System.EventHandler(this.ButtonGetFocusStepClick);
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.Location = new System.Drawing.Point(163, 34);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(64, 13);
      this.label3.TabIndex = 18;
      this.label3.Text = "Focus Step:";
      // 
      // tbMinFocus
      // 
      this.tbMinFocus.Location = new System.Drawing.Point(232, 58);
      this.tbMinFocus.Name = "tbMinFocus";
      this.tbMinFocus.ReadOnly = true;
      this.tbMinFocus.Size = new System.Drawing.Size(60, 20);
      this.tbMinFocus.TabIndex = 19;
      // 
      // label4
      // 
      this.label4.AutoSize = true;
      this.label4.Location = new System.Drawing.Point(168, 61);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(58, 13);
      this.label4.TabIndex = 20;
      this.label4.Text = "min Focus:";
      // 
      // label5
      // 
      this.label5.AutoSize = true;
      this.label5.Location = new System.Drawing.Point(166, 85);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(61, 13);
      this.label5.TabIndex = 21;
      this.label5.Text = "max Focus:";
      // 
      // tbMaxFocus
      // 
      this.tbMaxFocus.Location = new System.Drawing.Point(232, 82);
      this.tbMaxFocus.Name = "tbMaxFocus";
      this.tbMaxFocus.ReadOnly = true;
      this.tbMaxFocus.Size = new System.Drawing.Size(59, 20);
      this.tbMaxFocus.TabIndex = 22;
      // 
      // buttonGetFocusDistance
      // 
      this.buttonGetFocusDistance.Location = new System.Drawing.Point(3, 32);
      this.buttonGetFocusDistance.Name = "buttonGetFocusDistance";
      this.buttonGetFocusDistance.Size = new System.Drawing.Size(46, 23);
      this.buttonGetFocusDistance.TabIndex = 23;
      this.buttonGetFocusDistance.Text = "Get";
      this.buttonGetFocusDistance.UseVisualStyleBackColor = true;
      this.buttonGetFocusDistance.Click += new System.EventHandler(this.ButtonGetFocusDistance_Click);
      // 
      // UCActionFocus
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.buttonGetFocusDistance);
      this.Controls.Add(this.tbMaxFocus);
      this.Controls.Add(this.label5);
      this.Controls.Add(this.label4);
      this.Controls.Add(this.tbMinFocus);
      this.Controls.Add(this.label3);
      this.Controls.Add(this.buttonGetFocusStep);
      this.Controls.Add(this.numericUpDownFocusStep);
      this.Controls.Add(this.buttonSetFocusStep);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.comboBox1);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.textBoxFocusState);
      this.Controls.Add(this.numericUpDownDistance);
      this.Controls.Add(this.buttonFocusToDistance);
      this.Name = "UCActionFocus";
      this.Size = new System.Drawing.Size(477, 122);
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDistance)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFocusStep)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion
  }
}
