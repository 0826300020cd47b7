/*
 * A user control that runs a fast-static survey measurement on an IFastStaticSurveyLogSession. The
 * Start, Store and Cancel buttons each build a LogSettings from the form and pass it to the
 * session's asynchronous Begin call, reporting progress through the inherited _Status display.
 * OnLoad fills the form from the session's CurrentLogSettings, and GetLogSettings reads it back.
 * Each completion callback moves to the UI thread with BeginInvoke, then calls the matching End
 * method, so any failure arrives as an exception and is reported as a failed operation.
 */
using System;
using Brimeto.Ssi.Interfaces.Gnss.DataLog;

namespace Brimeto.Ssi.SampleApp.Controls.DataLog
{
    public partial class UCFastStaticSession : UCSurveyLogSession
    {
        #region Members

        /// <summary>
        /// Only the two-argument constructor sets this. The parameterless constructor leaves it
        /// null, and then OnLoad skips restoring stored settings.
        /// </summary>
        private readonly IFastStaticSurveyLogSession _surveyLogSession;

        /// <summary>
        /// Builds a new LogSettings for the session's type and adds only the parameter kinds the
        /// session reports as supported, in the order antenna height, point name, point code. An
        /// unsupported kind is simply left out, so the result can be empty.
        /// </summary>
        protected LogSettings GetLogSettings()
        {
            var logSettings = new LogSettings(_surveyLogSession.SurveyLogSessionType);
            
            // Antenna Height parameter
            if (_surveyLogSession.IsSupportedSessionLogParameterType(LogParameterType.LogAntennaHeight))
            {
                var antennaParameter = _surveyLogSession.CreateSessionLogParameter<ILogAntennaHeightParameter>(LogParameterType.LogAntennaHeight);

                // The cast of SelectedItem depends on OnLoad having filled the list and selected
                // an entry. The decimal control value is converted to double, so 1.50 becomes 1.5.
                antennaParameter.HeightConfiguration = new AntennaHeightConfiguration(
                    (double)numericAntennaHeight.Value, (MeasurementMethod)comboBoxMethods.SelectedItem);
                logSettings.Add(antennaParameter);
            }

            //// Point Name parameter
            if (_surveyLogSession.IsSupportedSessionLogParameterType(LogParameterType.LogPointName))
            {
                var pointNameParamter = _surveyLogSession.CreateSessionLogParameter<ILogPointNameParameter>(LogParameterType.LogPointName);

                pointNameParamter.Name = textBoxPointName.Text;
                logSettings.Add(pointNameParamter);
            }

            //// Point name code parameter
            if (_surveyLogSession.IsSupportedSessionLogParameterType(LogParameterType.LogPointCode))
            {
                var pointNameCodeParameter = _surveyLogSession.CreateSessionLogParameter<ILogPointCodeParameter>(LogParameterType.LogPointCode);

                pointNameCodeParameter.Code = textBoxPointCode.Text;
                logSettings.Add(pointNameCodeParameter);
            }

            return logSettings;
        }

        #endregion

        #region Constructors

        public UCFastStaticSession()
        {
            InitializeComponent();
        }

        public UCFastStaticSession(IFastStaticSurveyLogSession surveyLogSession, IStatusDisplay status)
            : base (surveyLogSession, status)
        {
            _surveyLogSession = surveyLogSession;
            InitializeComponent();
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Refills the method list from every MeasurementMethod value and selects POLE as the
        /// default. Then, if a session with current settings exists, it overwrites the defaults
        /// with each supported stored parameter.
        /// </summary>
        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);

            comboBoxMethods.Items.Clear();
            foreach (object item in Enum.GetValues(typeof (MeasurementMethod)))
            {
                comboBoxMethods.Items.Add(item);
            }

            comboBoxMethods.SelectedItem = MeasurementMethod.POLE;

            if ((_surveyLogSession != null) && (_surveyLogSession.CurrentLogSettings != null))
            {
                if (_surveyLogSession.IsSupportedSessionLogParameterType(LogParameterType.LogAntennaHeight))
                {
                    comboBoxMethods.SelectedItem = _surveyLogSession.CurrentLogSettings.GetLogParameter<ILogAntennaHeightParameter>(LogParameterType.LogAntennaHeight).HeightConfiguration.MeasurementMethod;
                    // NumericUpDown.Value must lie between Minimum and Maximum, or the assignment
                    // throws ArgumentOutOfRangeException. The designer leaves these at their
                    // defaults of 0 and 100.
                    numericAntennaHeight.Value = (decimal)_surveyLogSession.CurrentLogSettings.GetLogParameter<ILogAntennaHeightParameter>(LogParameterType.LogAntennaHeight).HeightConfiguration.AntennaHeight;
                }

                if (_surveyLogSession.IsSupportedSessionLogParameterType(LogParameterType.LogPointName))
                {
                    textBoxPointName.Text = _surveyLogSession.CurrentLogSettings.GetLogParameter<ILogPointNameParameter>(LogParameterType.LogPointName).Name;
                }

                if (_surveyLogSession.IsSupportedSessionLogParameterType(LogParameterType.LogPointCode))
                {
                    textBoxPointCode.Text = _surveyLogSession.CurrentLogSettings.GetLogParameter<ILogPointCodeParameter>(LogParameterType.LogPointCode).Code;
                }
            }
        }

        #endregion

        /// <summary>
        /// Reads the form into new settings at click time and starts an asynchronous store. The
        /// result is handled in OnStoreFastStaticMeasurementCompleted.
        /// </summary>
        private void ButtonStoreFastStaticClick(object sender, System.EventArgs e)
        {
            _Status.SetOperationBegin("Store Measurement");
            _surveyLogSession.BeginStoreMeasurement(GetLogSettings(), OnStoreFastStaticMeasurementCompleted);
        }

        private void OnStoreFastStaticMeasurementCompleted(IAsyncResult ar)
        {
            // The callback may run on a worker thread. BeginInvoke queues this same method on the
            // UI thread and returns at once, so controls and _Status are only touched there.
            if (InvokeRequired)
            {
                BeginInvoke(new AsyncCallback(OnStoreFastStaticMeasurementCompleted), ar);
                return;
            }

            try
            {
                // The End call rethrows any error from the store, so success is reported only when
                // it finishes without an exception.
                _surveyLogSession.EndStoreMeasurement(ar);

                _Status.SetOperationSuccess("Store Measurement");
            }
            catch (Exception ex)
            {
                _Status.SetOperationFail("Store Measurement", ex);
            }
        }

        private void ButtonCancelMeasurementClick(object sender, EventArgs e)
        {
            _Status.SetOperationBegin("Cancel Measurement");
            // Cancel also sends the current form settings, built the same way as for start and
            // store.
            _surveyLogSession.BeginCancelMeasurement(GetLogSettings(), OnCancelMeasurementCompleted);
        }

        private void OnCancelMeasurementCompleted(IAsyncResult ar)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new AsyncCallback(OnCancelMeasurementCompleted), ar);
                return;
            }

            try
            {
                _surveyLogSession.EndCancelMeasurement(ar);

                _Status.SetOperationSuccess("Cancel Measurement");
            }
            catch (Exception ex)
            {
                _Status.SetOperationFail("Cancel Measurement", ex);
            }
        }

        /// <summary>
        /// Starts a measurement with the settings now on the form. OnStartMeasurementCompleted
        /// handles completion, using the same move to the UI thread.
        /// </summary>
        private void ButtonStartMeasurementClick(object sender, EventArgs e)
        {
            _Status.SetOperationBegin("Start Measurement");
            _surveyLogSession.BeginStartMeasurement(GetLogSettings(), OnStartMeasurementCompleted);
        }

        private void OnStartMeasurementCompleted(IAsyncResult ar)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new AsyncCallback(OnStartMeasurementCompleted), ar);
                return;
            }

            try
            {
                _surveyLogSession.EndStartMeasurement(ar);

                _Status.SetOperationSuccess("Start Measurement");
            }
            catch (Exception ex)
            {
                _Status.SetOperationFail("Start Measurement", ex);
            }
        }
    }
}
