/*
 * A Windows Forms control that lets a user start and stop positioning on an ISsiPositioning
 * interface, choose its parameters, and watch the streaming state and incoming observations. On
 * load it shows the current streaming state, subscribes to state changes, and builds one parameter
 * control per supported parameter type. The Start button gathers those controls' parameters into
 * settings and starts positioning asynchronously. A completion callback reports the result to the
 * status display. Observation events replace the grid contents, and state events update the
 * read-only text box on the UI thread. When PositionLogger.Instance exists, logging starts on
 * Start and stops on Stop or when the start fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Brimeto.Ssi.Interfaces;
using Brimeto.Ssi.Interfaces.Gnss.Positioning;
using Brimeto.Ssi.SampleApp.Controls.PositioningParameterControls;

namespace Brimeto.Ssi.SampleApp.Controls
{
  /// <summary>
  /// Binds UCBase to ISsiPositioning; the protected constructor hands the status display and
  /// interface down as the inherited _Status and _Interface that UCPositioning uses.
  /// </summary>
  class UCPositioningBase : UCBase<ISsiPositioning>
  {
    public UCPositioningBase()
    {
    }

    protected UCPositioningBase(IStatusDisplay status, ISsiPositioning positioning)
      : base(status, positioning)
    {
    }
  }

  /// <summary>
  /// UCPositioning encapsulates all SSI functionality related to Positioning Services.
  /// </summary>
  class UCPositioning : UCPositioningBase
  {
    public UCPositioning(IStatusDisplay statusDisplay, ISsiPositioning positioning)
      : base(statusDisplay, positioning)
    {
      InitializeComponent();

      // The observation handler is attached here and the state handler in OnLoad; Dispose detaches
      // both.
      positioning.NewPositioningObservations += PositioningOnNewPositioningObservations;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        _Interface.StreamingStateChanged -= OnStreamingStateChanged;
        _Interface.NewPositioningObservations -= PositioningOnNewPositioningObservations;

        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Each event replaces the grid with the new batch instead of appending to earlier ones.
    /// </summary>
    private void PositioningOnNewPositioningObservations(object sender, PositioningObservationEventArgs e)
    {
        positioningGrid.Clear();
        positioningGrid.SetObservations(e.GetObservations());
    }

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);

      textBoxStreamingState.Text = _Interface.CurrentStreamingState.ToString();
      _Interface.StreamingStateChanged += OnStreamingStateChanged;

      positioningGrid.Clear();

      // Supported parameters are returned sorted with highest priority first.
      foreach (var type in _Interface.ListSupportedPositioningParameterTypes().Reverse())
      {
        // Adding in reverse makes the highest-priority type the last one added, and among
        // Top-docked siblings the last added sits topmost, so it shows first.
        InitParameterControls(type);
      }
    }

    private void OnStreamingStateChanged(object state, StreamingStateChangedEventArgs e)
    {
      // State changes may be raised off the UI thread, so the handler re-runs itself through
      // Invoke with the same arguments and returns, touching the text box only on the UI thread.
      if (InvokeRequired)
      {
        Invoke(new Action<object, StreamingStateChangedEventArgs>(OnStreamingStateChanged), state, e);
        return;
      }
      
      textBoxStreamingState.Text = e.StreamingState.ToString();
    }

    private void InitParameterControls(PositioningParameterType positioningParameterType)
    {
      _Interface.CreatePositioningParameter(positioningParameterType);

      UserControl newControl;
      // Only MotionState and Rate get a control; any other supported type throws here, which
      // leaves OnLoad's loop without controls for the remaining types.
      switch (positioningParameterType)
      {
        case PositioningParameterType.MotionState:
          newControl = new MotionStateControl { Parameter = (IPositioningParameterMotionState)_Interface.CreatePositioningParameter(positioningParameterType) };
          break;

        case PositioningParameterType.Rate:
          newControl = new RateControl { Parameter = (IPositioningParameterRate)_Interface.CreatePositioningParameter(positioningParameterType) };
          break;
        default:
          throw new ArgumentException("Positioning parameter type is not supported.", "Positioning parameter type");
      }
      // Associate the parameter with the UI
      newControl.Dock = DockStyle.Top;
      groupBoxPositioningSettings.Controls.Add(newControl);
    }

    private void OnStartPositioningCompleted(IAsyncResult asyncResult)
    {
      try
      {
        // The caller should always call EndXxx for anynchronous calls (like this one) and the try-catch statement.
        // Calling the EndXxx method ensures that the async operation has completed before the callback is issued.
        _Interface.EndStartPositioning(asyncResult);
        _Status.SetOperationSuccess("Start positioning");
      }
      catch (Exception ex)
      {
        _Status.SetOperationFail("Start positioning", ex);
        // Positioning did not start, so the log started with it stops again.
        if (PositionLogger.Instance != null)
          PositionLogger.Instance.StopLogging();
      }
    }

    private void ButtonStartStreamingOnClick(object sender, EventArgs e)
    {
      _Status.SetOperationBegin("Start positioning");

      PositioningSettings settings = GetSettingsFromControls();
      // The start completes later through the callback, while logging starts right away below;
      // the callback stops it again if the start fails.
      _Interface.BeginStartPositioning(settings, OnStartPositioningCompleted);

      if(PositionLogger.Instance != null)
        PositionLogger.Instance.StartLogging(_Interface);      
    }

    private PositioningSettings GetSettingsFromControls()
    {
      var list = new List<IPositioningParameter>();

      // Children are read in collection order, and a control whose Parameter is null adds nothing.
      // Any child other than the two parameter controls throws, so the group box must hold only
      // those.
      foreach (Control c in groupBoxPositioningSettings.Controls)
      {
        if (c is MotionStateControl)
        {
          IPositioningParameter p = ((MotionStateControl)c).Parameter;
          if (p != null) list.Add(p);
        }
        else if (c is RateControl)
        {
          IPositioningParameter p = ((RateControl)c).Parameter;
          if (p != null) list.Add(p);
        }
        else
          throw new Exception(
            "Unexpected user control found in positioning settings group box.");
      }

      // With no parameter controls, or all parameters null, the settings are built from an empty
      // list.
      return new PositioningSettings(list);
    }

    private void OnStopPositioningCompleted(IAsyncResult asyncResult)
    {
      try
      {
        // The caller should always call EndXxx for anynchronous calls (like this one) and the try-catch statement.
        // Calling the EndXxx method ensures that the async operation has completed before the callback is issued.
        _Interface.EndStopPositioning(asyncResult);

        // The grid is cleared only once the stop has succeeded; after a failed stop the last
        // observations stay visible.
        positioningGrid.Clear();

        _Status.SetOperationSuccess("Stop positioning.");
      }
      catch (Exception ex)
      {
        _Status.SetOperationFail("Stop positioning.", ex);
      }
    }

    private void ButtonStopStreamingOnClick(object sender, EventArgs e)
    {
      _Status.SetOperationBegin("Stop positioning");
      _Interface.BeginStopPositioning(OnStopPositioningCompleted);

      // Logging stops at once, without waiting for the asynchronous stop to complete or succeed.
      if (PositionLogger.Instance != null)
        PositionLogger.Instance.StopLogging();
    }

    #region Windows Form Designer generated code

    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private Button buttonStartStreaming;
    private Button buttonStopStreaming;
    /// <summary>
    /// Filled into the area right of the 293-pixel-wide left panel that holds the buttons, the
    /// parameter group box and the streaming-state line.
    /// </summary>
    private UCPositioningGrid positioningGrid;
    private Panel panel1;
    private GroupBox groupBoxPositioningSettings;
    private Panel panel2;
    private Panel panelStreamingState;
    private Label labelStreamingState;
    private TextBox textBoxStreamingState;

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.buttonStartStreaming = new System.Windows.Forms.Button();
      this.buttonStopStreaming = new System.Windows.Forms.Button();
      this.positioningGrid = new UCPositioningGrid();
      this.panel1 = new System.Windows.Forms.Panel();
      this.groupBoxPositioningSettings = new System.Windows.Forms.GroupBox();
      this.panelStreamingState = new System.Windows.Forms.Panel();
      this.textBoxStreamingState = new System.Windows.Forms.TextBox();
      this.labelStreamingState = new System.Windows.Forms.Label();
      this.panel2 = new System.Windows.Forms.Panel();
      this.panel1.SuspendLayout();
      this.panelStreamingState.SuspendLayout();
      this.panel2.SuspendLayout();
      this.SuspendLayout();
      // 
      // buttonStartStreaming
      // 
      this.buttonStartStreaming.Location = new System.Drawing.Point(3, 3);
      this.buttonStartStreaming.Name = "buttonStartStreaming";
      this.buttonStartStreaming.Size = new System.Drawing.Size(75, 23);
      this.buttonStartStreaming.TabIndex = 0;
      this.buttonStartStreaming.Text = "Start";
      this.buttonStartStreaming.UseVisualStyleBackColor = true;
      this.buttonStartStreaming.Click += new System.EventHandler(this.ButtonStartStreamingOnClick);
      // 
      // buttonStopStreaming
      // 
      this.buttonStopStreaming.Location = new System.Drawing.Point(84, 3);
      this.buttonStopStreaming.Name = "buttonStopStreaming";
      this.buttonStopStreaming.Size = new System.Drawing.Size(75, 23);
      this.buttonStopStreaming.TabIndex = 1;
      this.buttonStopStreaming.Text = "Stop";
      this.buttonStopStreaming.UseVisualStyleBackColor = true;
      this.buttonStopStreaming.Click += new System.EventHandler(this.ButtonStopStreamingOnClick);
      //  
      // positioningGrid
      // 
      this.positioningGrid.Dock = System.Windows.Forms.DockStyle.Fill;
      this.positioningGrid.Location = new System.Drawing.Point(293, 0);
      this.positioningGrid.Name = "positioningGrid";
      this.positioningGrid.Size = new System.Drawing.Size(324, 378);
      this.positioningGrid.TabIndex = 2;
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.groupBoxPositioningSettings);
      this.panel1.Controls.Add(this.panelStreamingState);
      this.panel1.Controls.Add(this.panel2);
      this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
      this.panel1.Location = new System.Drawing.Point(0, 0);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(293, 378);
      this.panel1.TabIndex = 3;
      // 
      // groupBoxPositioningSettings
      // 
      this.groupBoxPositioningSettings.Dock = System.Windows.Forms.DockStyle.Fill;
      this.groupBoxPositioningSettings.Location = new System.Drawing.Point(0, 30);
      this.groupBoxPositioningSettings.Name = "groupBoxPositioningSettings";
      this.groupBoxPositioningSettings.Size = new System.Drawing.Size(293, 324);
      this.groupBoxPositioningSettings.TabIndex = 2;
      this.groupBoxPositioningSettings.TabStop = false;
      this.groupBoxPositioningSettings.Text = "Positioning Parameter";
      // 
      // panelStreamingState
      // 
      this.panelStreamingState.Controls.Add(this.textBoxStreamingState);
      this.panelStreamingState.Controls.Add(this.labelStreamingState);
      this.panelStreamingState.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.panelStreamingState.Location = new System.Drawing.Point(0, 354);
      this.panelStreamingState.Name = "panelStreamingState";
      this.panelStreamingState.Size = new System.Drawing.Size(293, 24);
      this.panelStreamingState.TabIndex = 0;
      // 
      // textBoxStreamingState
      // 
      this.textBoxStreamingState.Location = new System.Drawing.Point(196, 3);
      this.textBoxStreamingState.Name = "textBoxStreamingState";
      this.textBoxStreamingState.ReadOnly = true;
      this.textBoxStreamingState.Size = new System.Drawing.Size(88, 20);
      this.textBoxStreamingState.TabIndex = 4;
      // 
      // labelStreamingState
      // 
      this.labelStreamingState.AutoSize = true;
      this.labelStreamingState.Location = new System.Drawing.Point(105, 6);
      this.labelStreamingState.Name = "labelStreamingState";
      this.labelStreamingState.Size = new System.Drawing.Size(85, 13);
      this.labelStreamingState.TabIndex = 1;
      this.labelStreamingState.Text = "Streaming State:";
      // 
      // panel2
      // 
      this.panel2.Controls.Add(this.buttonStartStreaming);
      this.panel2.Controls.Add(this.buttonStopStreaming);
      this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
      this.panel2.Location = new System.Drawing.Point(0, 0);
      this.panel2.Name = "panel2";
      this.panel2.Size = new System.Drawing.Size(293, 30);
      this.panel2.TabIndex = 3;
      //  
      // UCPositioning
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.positioningGrid);
      this.Controls.Add(this.panel1);
      this.Name = "UCPositioning";
      this.Size = new System.Drawing.Size(617, 378);
      this.panel1.ResumeLayout(false);
      this.panelStreamingState.ResumeLayout(false);
      this.panelStreamingState.PerformLayout();
      this.panel2.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    #endregion
  }
}
