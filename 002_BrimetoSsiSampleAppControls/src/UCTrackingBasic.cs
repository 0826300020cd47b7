/*
 * A user control that starts and stops tracking, shows the tracking state and displays each
 * tracking observation the instrument delivers. OnLoad passes the targets to the current-target
 * view, subscribes to the state-change and observation events and fills the tracking mode list;
 * the designer's Dispose unsubscribes both handlers. Starting first checks that the current target
 * is supported, asking the user whether to go on if not. Start and stop use the Begin/End
 * asynchronous pattern with completion callbacks that report to the status display.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Brimeto.Ssi.Interfaces.TotalStation.Observations;
using Brimeto.Ssi.Interfaces.TotalStation.Targets;

namespace Brimeto.Ssi.SampleApp.Controls
{
    /// <summary>
    /// User control that allows to start and stop tracking
    /// </summary>
    internal partial class UCTrackingBasic : UCTrackingBasicBase
    {
        private const string StartTrackingOperation = "Start tracking";
        private const string StopTrackingOperation = "Stop tracking";
        private const string TrackingUpdateEvent = "Tracking update event";

        /// <summary>
        /// Kept for OnLoad and for the support check made before each start.
        /// </summary>
        private readonly ISsiTargets _targets;

        public UCTrackingBasic(IStatusDisplay status, ISsiTracking tracking, ISsiTargets targets)
            :
                base(status, tracking)
        {
            InitializeComponent();
            _targets = targets;
        }

        /// <summary>
        /// The event may be raised off the UI thread; Invoke re-calls this handler on the UI thread
        /// with the same sender and arguments.
        /// </summary>
        private void OnTrackingStateChanged(object sender, TrackingStateChangedEventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<object, TrackingStateChangedEventArgs>(OnTrackingStateChanged), sender, e);
            }
            else
            {
                textBoxTrackingState.Text = e.TrackingState.ToString();
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            _CurrentTarget.SetTargets(_targets);

            // Subscribing before reading the current state means a change that happens in between
            // still reaches the text box.
            _Interface.TrackingStateChanged += OnTrackingStateChanged;

            textBoxTrackingState.Text = _Interface.TrackingState.ToString();

            _Interface.NewTrackingObservations += InterfaceOnNewTrackingObservations;
            foreach (var mode in _Interface.ListSupportedTrackingModes())
            {
                comboBoxTrackingMode.Items.Add(mode);
            }
            // Preselecting the first mode keeps SelectedItem non-null for the cast in
            // OnStartTracking; with no supported modes this assignment throws
            // ArgumentOutOfRangeException.
            comboBoxTrackingMode.SelectedIndex = 0;
        }

        /// <summary>
        /// Three outcomes: a valid observation is shown and reported as success, an invalid one is
        /// still shown with its reasons in the status text, and any other error clears the
        /// observation view and returns.
        /// </summary>
        private void InterfaceOnNewTrackingObservations(object sender, TrackingObservationsEventArgs e)
        {
            IObservationContainer observation;
            try
            {
                observation = e.GetMeasurement();
                // A valid observation is reported under the start tracking operation name.
                _Status.SetOperationSuccess(StartTrackingOperation);
            }
            catch (InvalidTrackingObservationsException ex)
            {
                // The exception still carries the measurement, so invalid observations are
                // displayed too.
                observation = ex.Measurement;
                var invalidReason = new List<string>();
                if (ex.IsTiltOutOfRange)
                {
                    invalidReason.Add("Tilt out of range");
                }
                if (ex.IsWrongTargetDistance)
                {
                    invalidReason.Add("Wrong target distance");
                }
                if (ex.IsTargetLostOnMeasurement)
                {
                    invalidReason.Add("Target lost on measurement");
                }
                // For example, tilt out of range plus target lost gives "Observation is invalid
                // (Tilt out of range| Target lost on measurement)"; with no flag set it reads
                // "Observation is invalid ()".
                _Status.SetStatusText(string.Format("Observation is invalid ({0})",
                                                    String.Join("| ", invalidReason.ToArray())));
            }
            catch (Exception ex)
            {
                // Returning here skips SetObservations, so the cleared view stays empty.
                _Status.SetOperationFail(TrackingUpdateEvent, ex);
                _ucObservations.Clear();
                return;
            }
            _ucObservations.SetObservations(observation);
        }

        private void OnStartTracking(object sender, EventArgs e)
        {
            // The checkbox decides whether the selected mode is used in both the support check and
            // the start call.
            var acceptTrackingMode = checkBoxTrackingMode.Checked;

            bool isSupportedTarget = acceptTrackingMode
                                         ? _Interface.IsTargetSupported(_targets.GetTarget(),
                                                                        (TrackingMode) comboBoxTrackingMode.SelectedItem)
                                         : _Interface.IsTargetSupported(_targets.GetTarget());

            if (!isSupportedTarget)
            {
                var result = MessageBox.Show("The current target is not supported. Do you want to proceed?",
                                             "Unsuitable target", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                // Any answer but Yes aborts before the status display is told anything.
                if (result != DialogResult.Yes)
                {
                    return;
                }
            }

            _Status.SetOperationBegin(StartTrackingOperation);

            if (acceptTrackingMode)
            {
                _Interface.BeginStartTracking((TrackingMode) comboBoxTrackingMode.SelectedItem,
                                              StartTrackingCompleted);
            }
            else
            {
                _Interface.BeginStartTracking(StartTrackingCompleted);
            }
        }

        private void StartTrackingCompleted(IAsyncResult ar)
        {
            try
            {
                // End surfaces any error from starting as an exception, routing it to the failure
                // report.
                _Interface.EndStartTracking(ar);
                _Status.SetOperationSuccess(StartTrackingOperation);
            }
            catch (Exception ex)
            {
                _Status.SetOperationFail(StartTrackingOperation, ex);
            }
        }

        private void OnStopTracking(object sender, EventArgs e)
        {
            _Status.SetOperationBegin(StopTrackingOperation);
            _Interface.BeginStopTracking(StopTrackingCompleted);
        }

        private void StopTrackingCompleted(IAsyncResult ar)
        {
            // Clearing before End means the view is emptied even when stopping fails.
            _ucObservations.Clear();
            try
            {
                _Interface.EndStopTracking(ar);
                _Status.SetOperationSuccess(StopTrackingOperation);
            }
            catch (Exception ex)
            {
                _Status.SetOperationFail(StopTrackingOperation, ex);
            }
        }
    }
}
