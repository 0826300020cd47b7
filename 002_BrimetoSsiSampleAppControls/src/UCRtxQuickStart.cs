/*
 * Provides the RTX quick start controls: a thin base that hands the status display and quick-start
 * interface to UCBase, and the working control. In its constructor the working control subscribes
 * to positioning observations, keeping the latest coordinate, and to initialization state changes,
 * which it shows in a text box. Dispose removes both handlers. The Initialize, Complete and
 * CancelInit buttons each start an asynchronous Begin call, and a callback reports the End result
 * through the status display. The Current button copies the last received coordinates into the
 * editor that Initialize reads from.
 */
using System;
using System.Linq;
using Brimeto.Ssi.Interfaces.Gnss;
using Brimeto.Ssi.Interfaces.Gnss.Positioning;
using Brimeto.Ssi.Interfaces.Gnss.RtxQuickStart;

namespace Brimeto.Ssi.SampleApp.Controls
{
    using System.ComponentModel;
    using System.Windows.Forms;

    internal class UCRtxQuickStartBase : UCBase<ISsiRtxQuickStartBeta>
    {
        /// <summary>
        /// This public parameterless constructor sits alongside the protected one and passes
        /// nothing to the base.
        /// </summary>
        public UCRtxQuickStartBase()
        {
        }
        protected UCRtxQuickStartBase(IStatusDisplay status, ISsiRtxQuickStartBeta rtxQuickStartBeta)
            : base(status, rtxQuickStartBeta)
        {
        }
    }

    internal class UCRtxQuickStart : UCRtxQuickStartBase
    {
        #region fields

        /// <summary>
        /// Latest coordinate from the position stream. It is null until an observation carrying a
        /// coordinate arrives, and observations without one leave it unchanged.
        /// </summary>
        private Coordinates _lastCurrent;
        private readonly ISsiPositioning _positioning;
        private IContainer components;
        private GroupBox groupBoxRtxState;
        private TextBox textBoxRtxInitialzationState;
        private GroupBox groupBoxInit;
        private Button buttonInit;
        private Button buttonComplete;
        private Button buttonCurrent;
        private Brimeto.Ssi.Components.Controls.Windows.Common.CoordinatesControl coordinatesControl;
        private Button buttonCancelInit;

        #endregion

        public UCRtxQuickStart(IStatusDisplay status, ISsiRtxQuickStartBeta quickStartBeta, ISsiPositioning positioning)
            : base(status, quickStartBeta)
        {
            InitializeComponent();

            _positioning = positioning;
            // Paired with the unsubscribe in Dispose. The handler only stores a reference and
            // touches no control, so it needs no thread marshalling.
            _positioning.NewPositioningObservations += PositioningOnNewPositioningObservations;

            // Fills the box with the state at construction, before any change event arrives.
            textBoxRtxInitialzationState.Text = _Interface.CurrentState.ToString();
            _Interface.RtxInitializationStateChanged += InterfaceOnRtxInitializationStateChanged;

            // Replaces the null that InitializeComponent assigns, so the editor starts at zero
            // coordinates.
            coordinatesControl.Coordinates = new Coordinates(0, 0, 0);
            // Conversion errors from the editor are shown as status text.
            coordinatesControl.ConversionError += (sender, args) => _Status.SetStatusText(args.Message);
        }

        private void PositioningOnNewPositioningObservations(object sender, PositioningObservationEventArgs e)
        {
            var observations = e.GetObservations();

            if (observations.HasObservation<ICoordinateObservation>(ObservationType.Coordinate))
            {
                _lastCurrent = observations.GetObservation<ICoordinateObservation>(ObservationType.Coordinate).Coordinates;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _positioning.NewPositioningObservations -= PositioningOnNewPositioningObservations;
                _Interface.RtxInitializationStateChanged -= InterfaceOnRtxInitializationStateChanged;

                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        private void InterfaceOnRtxInitializationStateChanged(object sender, RtxInitializationStateChangedEventArgs e)
        {
            // The event may arrive off the UI thread. Invoke re-runs this method on the control's
            // thread and waits for it, and the return keeps the first call from writing the text
            // box.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<object, RtxInitializationStateChangedEventArgs>(InterfaceOnRtxInitializationStateChanged), sender, e);
                return;
            }

            textBoxRtxInitialzationState.Text = e.State.ToString();
        }

        private void ButtonInitOnClick(object sender, EventArgs e)
        {
            _Status.SetOperationBegin("Initialize RTX position");
            // Sends whatever the editor holds, whether typed in or copied by the Current button.
            // The outcome arrives in OnInitRtxReferencePositionCompleted.
            _Interface.BeginInitRtxReferencePosition(coordinatesControl.Coordinates, OnInitRtxReferencePositionCompleted);
        }

        private void OnInitRtxReferencePositionCompleted(IAsyncResult ar)
        {
            try
            {
                // Failures of the operation surface through End and are reported by the catch.
                // This callback calls only the status display.
                _Interface.EndInitRtxReferencePosition(ar);
                _Status.SetOperationSuccess("Initialize RTX position");
            }
            catch (Exception ex)
            {
                _Status.SetOperationFail("Initialize RTX position", ex);
            }
        }

        private void ButtonCompleteOnClick(object sender, EventArgs e)
        {
            _Status.SetOperationBegin("Complete RTX initialization");
            // The outcome is reported in OnCompleteInitializationCompleted, using the same
            // End-and-catch handling as initialization.
            _Interface.BeginCompleteInitialization(OnCompleteInitializationCompleted);
            
        }

        private void OnCompleteInitializationCompleted(IAsyncResult ar)
        {
            try
            {
                _Interface.EndCompleteInitialization(ar);
                _Status.SetOperationSuccess("Complete RTX initialization");
            }
            catch (Exception ex)
            {
                _Status.SetOperationFail("Complete RTX initialization", ex);
            }
        }

        private void ButtonCurrentOnClick(object sender, EventArgs e)
        {
            // Until a coordinate observation has arrived there is nothing to copy, so the editor
            // keeps its value and the status text says why.
            if (_lastCurrent != null)
            {
                coordinatesControl.Coordinates = _lastCurrent;
            }
            else
            {
                _Status.SetStatusText("Missing current coordinates from position stream.");
            }
        }

        private void ButtonCancelInitOnClick(object sender, EventArgs e)
        {
            _Status.SetOperationBegin("Cancel Initialize RTX position");
            // Cancel follows the same Begin/End pattern, with its outcome reported in
            // OnCancelInitializationCompleted.
            _Interface.BeginCancelInitRtxReferencePosition(OnCancelInitializationCompleted);
        }

        private void OnCancelInitializationCompleted(IAsyncResult ar)
        {
            try
            {
                _Interface.EndCancelInitRtxReferencePosition(ar);
                _Status.SetOperationSuccess("Cancel Initialize RTX position");
            }
            catch (Exception ex)
            {
                _Status.SetOperationFail("Cancel Initialize RTX position", ex);
            }
        }

        /// <summary>
        /// Designer layout. The Current button sits outside the Initialization group, to the right
        /// of the coordinates editor it fills.
        /// </summary>
        private void InitializeComponent()
        {
            groupBoxRtxState = new GroupBox();
            textBoxRtxInitialzationState = new TextBox();
            groupBoxInit = new GroupBox();
            coordinatesControl = new Brimeto.Ssi.Components.Controls.Windows.Common.CoordinatesControl();
            buttonInit = new Button();
            buttonComplete = new Button();
            buttonCurrent = new Button();
            buttonCancelInit = new Button();
            groupBoxRtxState.SuspendLayout();
            groupBoxInit.SuspendLayout();
            SuspendLayout();
            // 
            // groupBoxRtxState
            // 
            groupBoxRtxState.Controls.Add(textBoxRtxInitialzationState);
            groupBoxRtxState.Location = new System.Drawing.Point(4, 4);
            groupBoxRtxState.Name = "groupBoxRtxState";
            groupBoxRtxState.Size = new System.Drawing.Size(217, 47);
            groupBoxRtxState.TabIndex = 0;
            groupBoxRtxState.TabStop = false;
            groupBoxRtxState.Text = "RtxInitialization state";
            // 
            // textBoxRtxInitialzationState
            // 
            textBoxRtxInitialzationState.Location = new System.Drawing.Point(7, 20);
            textBoxRtxInitialzationState.Name = "textBoxRtxInitialzationState";
            textBoxRtxInitialzationState.Size = new System.Drawing.Size(204, 20);
            textBoxRtxInitialzationState.TabIndex = 0;
            // 
            // groupBoxInit
            // 
            groupBoxInit.Controls.Add(coordinatesControl);
            groupBoxInit.Controls.Add(buttonCancelInit);
            groupBoxInit.Controls.Add(buttonInit);
            groupBoxInit.Controls.Add(buttonComplete);
            groupBoxInit.Location = new System.Drawing.Point(4, 58);
            groupBoxInit.Name = "groupBoxInit";
            groupBoxInit.Size = new System.Drawing.Size(217, 153);
            groupBoxInit.TabIndex = 1;
            groupBoxInit.TabStop = false;
            groupBoxInit.Text = "Initialization";
            // 
            // coordinatesControl
            // 
            coordinatesControl.Coordinates = null;
            coordinatesControl.HeightLabel = "Height";
            coordinatesControl.Location = new System.Drawing.Point(6, 19);
            coordinatesControl.Name = "coordinatesControl";
            coordinatesControl.Size = new System.Drawing.Size(205, 73);
            coordinatesControl.TabIndex = 8;
            // 
            // buttonInit
            // 
            buttonInit.Location = new System.Drawing.Point(9, 98);
            buttonInit.Name = "buttonInit";
            buttonInit.Size = new System.Drawing.Size(95, 23);
            buttonInit.TabIndex = 7;
            buttonInit.Text = "Initialize";
            buttonInit.UseVisualStyleBackColor = true;
            buttonInit.Click += ButtonInitOnClick;
            // 
            // buttonComplete
            // 
            buttonComplete.Location = new System.Drawing.Point(110, 98);
            buttonComplete.Name = "buttonComplete";
            buttonComplete.Size = new System.Drawing.Size(101, 49);
            buttonComplete.TabIndex = 6;
            buttonComplete.Text = "Complete";
            buttonComplete.UseVisualStyleBackColor = true;
            buttonComplete.Click += ButtonCompleteOnClick;
            // 
            // buttonCurrent
            // 
            buttonCurrent.Location = new System.Drawing.Point(227, 102);
            buttonCurrent.Name = "buttonCurrent";
            buttonCurrent.Size = new System.Drawing.Size(67, 23);
            buttonCurrent.TabIndex = 2;
            buttonCurrent.Text = "<- Current";
            buttonCurrent.UseVisualStyleBackColor = true;
            buttonCurrent.Click += ButtonCurrentOnClick;
            // 
            // buttonCancelInit
            // 
            buttonCancelInit.Location = new System.Drawing.Point(9, 124) ;
            buttonCancelInit.Name = "buttonCancelInit";
            buttonCancelInit.Size = new System.Drawing.Size(95, 23);
            buttonCancelInit.TabIndex = 7;
            buttonCancelInit.Text = "CancelInit";
            buttonCancelInit.UseVisualStyleBackColor = true;
            buttonCancelInit.Click += ButtonCancelInitOnClick;
            // 
            // UCRtxQuickStart
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(buttonCurrent);
            Controls.Add(groupBoxInit);
            Controls.Add(groupBoxRtxState);
            Name = "UCRtxQuickStart";
            Size = new System.Drawing.Size(343, 246);
            groupBoxRtxState.ResumeLayout(false);
            groupBoxRtxState.PerformLayout();
            groupBoxInit.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
