/*
 * Lets the user pick a measurement type, shows only the parameter panels that the interface
 * supports for that type, and starts or cancels an asynchronous measurement on the interface
 * inherited from the base class. OnLoad fills the type list and subscribes to state changes.
 * Selecting a type recreates the parameter objects, which OnMeasure later fills from the controls
 * and wraps in MeasurementSettings. The completion callbacks re-invoke themselves on the UI thread
 * before calling EndMeasure or EndCancelMeasure and reporting through the status display.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Brimeto.Ssi.Components.Core.Formats;
using Brimeto.Ssi.Interfaces.TotalStation.Observations;
using Brimeto.Ssi.Interfaces.TotalStation.Targets;

namespace Brimeto.Ssi.SampleApp.Controls
{
    internal partial class UCMeasurementBasic : UCMeasurementBasicBase
    {
        /// <summary>
        /// Kept from construction until OnLoad passes it to the current-target control.
        /// </summary>
        private readonly ISsiTargets _targets;

        /// <summary>
        /// The three parameter fields are null whenever the selected type does not support that
        /// parameter, and OnMeasure relies on that null check to leave them out.
        /// </summary>
        private IMeasurementParameterDistancePrecision _distancePrecisionParameter;
        private IMeasurementParameterDirectionalPrecision _directionalPresicionParameter;
        private IMeasurementParameterMode _modeParameter;

        public UCMeasurementBasic(
            IStatusDisplay status,
            ISsiMeasurement measurement,
            ISsiTargets targets)
            : base(status, measurement)
        {
            InitializeComponent();
            _targets = targets;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            _CurrentTarget.SetTargets(_targets);
            _cbMeasurementType.ValueMember = "Name";

            foreach (var measurementType in _Interface.ListSupportedMeasurementTypes())
            {
                _cbMeasurementType.Items.Add(measurementType);                
            }

            // Setting index 0 raises SelectedIndexChanged, which sets up the panels and parameters
            // for the first type. With no types, the fields stay null and the panels keep their
            // designer visibility.
            if (_cbMeasurementType.Items.Count > 0)
                _cbMeasurementType.SelectedIndex = 0;

            // The handler is removed again in Dispose. The text box is seeded with the current
            // state because no event reports a state that already holds.
            _Interface.MeasurementStateChanged += OnMeasurementStateChanged;

            textBoxMeasurementState.Text = _Interface.MeasurementState.ToString();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Unhooks the handler so the interface no longer calls into a disposed control.
                _Interface.MeasurementStateChanged -= OnMeasurementStateChanged;

                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void OnMeasurementStateChanged(object state, MeasurementStateChangedEventArgs e)
        {
            // The event may be raised on another thread. Invoke re-enters this handler
            // synchronously on the UI thread with the same arguments.
            if (InvokeRequired)
            {
                this.Invoke(new Action<object, MeasurementStateChangedEventArgs>(OnMeasurementStateChanged),
                    state, e);
                return;
            }

            textBoxMeasurementState.Text = e.MeasurementState.ToString();
        }

        private void ComboBoxMeasurementTypeOnSelectedIndexChanged(object sender, EventArgs e)
        {
            var measurementType = (MeasurementType)_cbMeasurementType.SelectedItem;

            var isDistancePrecisionSupported = _Interface.IsSupported(measurementType, MeasurementParameterType.DistancePrecision);

            var isSpeedSupported = _Interface.IsSupported(measurementType, MeasurementParameterType.Mode);

            var isDirectionalPrecisionSupported = _Interface.IsSupported(measurementType, MeasurementParameterType.DirectionalPrecision);

            _panelDistancePrecisionSettings.Visible = isDistancePrecisionSupported;

            _panelSpeedSettings.Visible = isSpeedSupported;

            panelDirectionalPrecisionSettings.Visible = isDirectionalPrecisionSupported;

            // Every type change creates fresh parameter objects, so values entered for an earlier
            // type are dropped and the text box shows the new parameter's own standard deviation.
            if (isDistancePrecisionSupported)
            {
                _distancePrecisionParameter = (IMeasurementParameterDistancePrecision) _Interface.CreateMeasurementParameter(
                    MeasurementParameterType.DistancePrecision);

                _textBoxStdDev.Text =
                    Units.StandardDeviations.Format(_distancePrecisionParameter.StandardDeviation);
            }
            else
                _distancePrecisionParameter = null;

            if (isDirectionalPrecisionSupported)
            {
                _directionalPresicionParameter = (IMeasurementParameterDirectionalPrecision)_Interface.CreateMeasurementParameter(
                    MeasurementParameterType.DirectionalPrecision);

                textBoxDirectionalStdDev.Text =
                    Units.StandardDeviations.Format(_directionalPresicionParameter.StandardDeviation);
            }
            else
                _directionalPresicionParameter = null;

            if (isSpeedSupported)
            {
                _modeParameter = (IMeasurementParameterMode) _Interface.CreateMeasurementParameter(MeasurementParameterType.Mode);

                // Clearing stops modes of an earlier type from piling up. Setting index 0 fires
                // ComboBoxModeOnSelectedIndexChanged, which writes the first mode into
                // _modeParameter, so the field must already hold the new object.
                comboBoxMode.Items.Clear();

                foreach (var mode in _modeParameter.ListSupportedMeasurementModes())
                    comboBoxMode.Items.Add(mode);

                comboBoxMode.SelectedIndex = 0;
            }
            else
                _modeParameter = null;
        }

        private void OnMeasure(object sender, EventArgs e)
        {
            // The operation is reported as begun before any parsing, so the catch below must
            // report it as failed before returning.
            _Status.SetOperationBegin("Measurement");

            _ucObservations.Clear();

            var measurementType = (MeasurementType) _cbMeasurementType.SelectedItem;
            var parameters = new List<IMeasurementParameter>();

            try
            {
                // A parameter is parsed and sent only when it is supported and its box is ticked.
                // For example, unparsable text in an unticked standard-deviation box does not stop
                // the measurement.
                if (_distancePrecisionParameter != null && _checkBoxStdDev.Checked)
                {
                    _distancePrecisionParameter.StandardDeviation = Units.StandardDeviations.Parse(_textBoxStdDev.Text);
                    parameters.Add(_distancePrecisionParameter);
                }

                if (_directionalPresicionParameter != null && checkBoxDirectionalStdDev.Checked)
                {
                    _directionalPresicionParameter.StandardDeviation = Units.StandardDeviations.Parse(textBoxDirectionalStdDev.Text);
                    parameters.Add(_directionalPresicionParameter);
                }

                if (_modeParameter != null && checkBoxMode.Checked)
                {
                    // The mode itself was already stored by the mode combo handler, so it only
                    // needs adding here.
                    parameters.Add(_modeParameter);
                }
            }
            catch (Exception ex)
            {
                // The operation was already marked as begun, so it is marked failed here.
                _Status.SetOperationFail("Measurement", ex);
                MessageBox.Show(string.Format("Unable to create measurement parameter: {0}", ex.Message),
                    "Cannot start measurement", MessageBoxButtons.OK, MessageBoxIcon.Hand);

                return;
            }

            var settings = new MeasurementSettings(measurementType, parameters);

            // Returns at once; observations or errors arrive in OnStartMeasurementCompleted.
            _Interface.BeginMeasure(settings, OnStartMeasurementCompleted);
        }

        private void OnCancelMeasure(object sender, EventArgs e)
        {
            _Status.SetOperationBegin("Canceling measurement");
            _Interface.BeginCancelMeasure(OnCancelMeasureCompleted);
        }

        private void OnStartMeasurementCompleted(IAsyncResult result)
        {
            if (InvokeRequired)
            {
                // The callback may run on a worker thread, and the controls below must be touched
                // on the UI thread.
                this.Invoke(new AsyncCallback(OnStartMeasurementCompleted), result);
                return;
            }

            try
            {
                var observations = _Interface.EndMeasure(result);
                _Status.SetOperationSuccess("Measurement");
                _ucObservations.SetObservations(observations);
            }
            catch (InvalidMeasurementException ex)
            {
                _ucObservations.SetObservations(ex.Measurement);

                var invalidMeasurementInformation = new List<string>();

                if (ex.IsStdDevNotReached)
                {
                    invalidMeasurementInformation.Add("Standard deviation not reached");
                }

                if (ex.IsTiltOutOfRange)
                {
                    invalidMeasurementInformation.Add("Tilt out of range");
                }

                if (ex.IsWrongTargetDistance)
                {
                    invalidMeasurementInformation.Add("Targets distance is not between defined limits");
                }

                // This path reports only status text and calls neither SetOperationSuccess nor
                // SetOperationFail.
                _Status.SetStatusText(string.Format("Measurement is invalid ({0})", string.Join("| ", invalidMeasurementInformation.ToArray())));
            }
            catch (Exception ex)
            {
                _Status.SetOperationFail("Measurement", ex);
            }
        }

        private void OnCancelMeasureCompleted(IAsyncResult asyncResult)
        {
            if (InvokeRequired)
            {
                // Same UI-thread hand-off as in OnStartMeasurementCompleted.
                this.Invoke(new AsyncCallback(OnCancelMeasureCompleted), asyncResult);
                return;
            }

            try
            {
                // The cancel counts as successful only if EndCancelMeasure returns without
                // throwing.
                _Interface.EndCancelMeasure(asyncResult);
                _Status.SetOperationSuccess("Cancel measurement");
            }
            catch (Exception ex)
            {
                _Status.SetOperationFail("Cancel measurement", ex);
            }
        }

        private void CheckBoxStdDevOnCheckedChanged(object sender, EventArgs e)
        {
            // The box can be edited only while the option is ticked. The designer starts it
            // read-only and unticked, so the value shown is the parameter's own until the user
            // opts in.
            _textBoxStdDev.ReadOnly = !_checkBoxStdDev.Checked;
        }

        private void ComboBoxModeOnSelectedIndexChanged(object sender, EventArgs e)
        {
            // Unlike the standard deviations, which are parsed only at measure time, the mode is
            // written into the parameter as soon as it is selected. The parameter is used only
            // when checkBoxMode is ticked.
            _modeParameter.Mode = (MeasurementMode) comboBoxMode.SelectedItem;
        }

        private void CheckBoxModeOnCheckedChanged(object sender, EventArgs e)
        {
            // Only enables or disables the selector. The chosen mode stays stored in the parameter
            // even while the box is unticked.
            comboBoxMode.Enabled = checkBoxMode.Checked;
        }

        private void CheckBoxDirectionalStdDevOnCheckedChanged(object sender, EventArgs e)
        {
            textBoxDirectionalStdDev.ReadOnly = !checkBoxDirectionalStdDev.Checked;
        }
    }
}
