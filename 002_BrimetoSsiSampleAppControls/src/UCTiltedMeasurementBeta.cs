/*
 * Streams tilted positioning observations from an ISsiTiltedMeasurementBeta interface into a grid,
 * and shows its streaming state and tilt sensor calibration state. The constructor subscribes to
 * new observations and OnLoad shows the current streaming state and subscribes to its changes, and
 * Dispose removes both handlers. Start passes the reduced antenna height to BeginStartPositioning,
 * and Stop calls BeginStopPositioning and clears the grid once that completes. Each operation
 * reports begin, success or failure through the shared status display. The calibration state is
 * read synchronously on a button click.
 */
using System;
using Brimeto.Ssi.Interfaces.Gnss.Positioning;

namespace Brimeto.Ssi.SampleApp.Controls
{
    /// <summary>
    /// Base class of the UCTiltedMeasurementBeta control
    /// </summary>
    internal class UCTiltedMeasurementBetaBase : UCBase<ISsiTiltedMeasurementBeta>
    {
        public UCTiltedMeasurementBetaBase()
        {
            // needed for Designer support
        }

        protected UCTiltedMeasurementBetaBase(IStatusDisplay status, ISsiTiltedMeasurementBeta tiltedMeasurement)
            : base(status, tiltedMeasurement)
        {
        }
    }

    /// <summary>
    /// Displays streaming observations
    /// </summary>
    internal partial class UCTiltedMeasurementBeta : UCTiltedMeasurementBetaBase
    {
        public UCTiltedMeasurementBeta(IStatusDisplay statusDisplay, ISsiTiltedMeasurementBeta tiltedMeasurement)
            : base(statusDisplay, tiltedMeasurement)
        {
            InitializeComponent();
            // The handler is removed again in Dispose, so a disposed control no longer receives
            // observation batches.
            tiltedMeasurement.NewPositioningObservations += PositioningOnNewPositioningObservations;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The streaming state handler was added in OnLoad, and removing both handlers
                // keeps the interface from calling back into a disposed control.
                _Interface.StreamingStateChanged -= OnStreamingStateChanged;
                _Interface.NewPositioningObservations -= PositioningOnNewPositioningObservations;
				if (components != null)
				{
					components.Dispose();
				}
            }
            base.Dispose(disposing);
        }

		private void PositioningOnNewPositioningObservations(object sender, PositioningObservationEventArgs e)
		{
			// Each batch replaces the grid contents instead of appending to them, because the grid
			// is cleared before the new observations are set.
			positioningGrid.Clear();
			positioningGrid.SetObservations(e.GetObservations());
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// The textbox starts with the state current at load time, and later changes overwrite
			// it through OnStreamingStateChanged.
			textBoxStreamingState.Text = _Interface.CurrentStreamingState.ToString();
			_Interface.StreamingStateChanged += OnStreamingStateChanged;
			positioningGrid.Clear();
		}

        private void OnStreamingStateChanged(object state, Interfaces.StreamingStateChangedEventArgs e)
        {
            // Invoke waits until the UI thread has run the handler with the same arguments, and
            // the early return keeps the textbox from being written off the UI thread.
            if (InvokeRequired)
            {
                // The async callback is not called on the UI thread. Move to the UI thread if invoke is required.
                Invoke(new Action<object, Interfaces.StreamingStateChangedEventArgs>(OnStreamingStateChanged), state, e);
				return;
            }
			textBoxStreamingState.Text = e.StreamingState.ToString();
        }

        /// <summary>
        /// Callback for StartPositioning Async operation
        /// </summary>
        private void OnStartPositioningCompleted(IAsyncResult asyncResult)
        {
            try
            {
                // A failed start surfaces as an exception from the End call, which is reported
                // below instead of leaving the callback.
                _Interface.EndStartPositioning(asyncResult);
                _Status.SetOperationSuccess("Start positioning");
            }
            catch (Exception exception)
            {
                _Status.SetOperationFail("Start positioning", exception);
            }
        }

        /// <summary>
        /// Asynchronously start positioning
        /// </summary>
        private void ButtonStartStreamingOnClick(object sender, EventArgs e)
		{
			_Status.SetOperationBegin("Start positioning");
		    // The control has three decimal places and the default 0 to 100 range, so a value such
		    // as 1.855 is passed as the double 1.855.
		    double reducedHeight = (double) numericUpDownReducedHeight.Value;
			_Interface.BeginStartPositioning(reducedHeight, OnStartPositioningCompleted);
		}

        /// <summary>
        /// Callback for StopPositioning Async operation
        /// </summary>
        private void OnStopPositioningCompleted(IAsyncResult asyncResult)
        {
            try
            {
                _Interface.EndStopPositioning(asyncResult);
				// The grid is cleared only after a successful stop, so a failed stop leaves the
				// last observations shown.
				positioningGrid.Clear();
                _Status.SetOperationSuccess("Stop positioning.");
            }
            catch (Exception exception)
            {
                _Status.SetOperationFail("Stop positioning.", exception);
            }
        }

        /// <summary>
        /// Asynchronously stop positioning
        /// </summary>
        private void ButtonStopStreamingOnClick(object sender, EventArgs e)
        {
            _Status.SetOperationBegin("Stop positioning");
            _Interface.BeginStopPositioning(OnStopPositioningCompleted);
        }

        private void ButtonGetCalibrationStateOnClick(object sender, EventArgs e)
        {
            try
            {
                _Status.SetOperationBegin("Getting calibration state");
                // This call runs on the UI thread and blocks it until the calibration state is
                // returned, then shows that state's ToString text.
                textBoxCalibrationState.Text = _Interface.GetTiltSensorCalibrationState().ToString();
                _Status.SetOperationSuccess("Getting calibration state");

            }
            catch (Exception exception)
            {
                _Status.SetOperationFail("Getting calibration state", exception);
            }
            
        }
    }
}
