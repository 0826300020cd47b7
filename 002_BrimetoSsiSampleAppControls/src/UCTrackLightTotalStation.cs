/*
 * A user control that lists the track light states the instrument supports, sets the selected one
 * and reads the current one. Both calls use the Begin/End asynchronous pattern, and each
 * completion callback marshals itself onto the UI thread with Invoke before touching controls or
 * the status display. The set operation's status text travels as the async state, so its
 * completion reports under the same text.
 */
using System;
using Brimeto.Ssi.Interfaces.TotalStation;

namespace Brimeto.Ssi.SampleApp.Controls
{
    /// <summary>
    ///   User control representing the tackLight (see <see cref="ISsiTrackLight" /> ) of the total Station
    /// </summary>
    /// <remarks>The SSI interface used as parameter cannot be changed later on, it needs to be defined via constructor</remarks>
    internal partial class UCTrackLightTotalStation : UCTrackLightTotalStationBase
    {
        /// <summary>
        /// One shared text keeps the begin, success and failure messages of the get operation
        /// identical.
        /// </summary>
        private const string GetTrackLightOperation = "Getting track light state";

        public UCTrackLightTotalStation(IStatusDisplay statusDisplay, ISsiTrackLight trackLight)
            : base(statusDisplay, trackLight)
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The list holds the state values themselves, which is what lets the Set handler cast
            // SelectedItem back to TrackLightState.
            foreach (var state in _Interface.ListSupportedTrackLightStates())
            {
                _listBoxTrackLightStates.Items.Add(state);
            }
        }

        private void ButtonSetTrackLightOnClick(object sender, EventArgs e)
        {
            // With nothing selected the click does nothing, and no status is reported.
            if (_listBoxTrackLightStates.SelectedItem == null)
            {
                return;
            }
            var state = (TrackLightState) _listBoxTrackLightStates.SelectedItem;
            // The state's ToString fills the text, so the message names the chosen state.
            string operation = string.Format("Setting track light to {0}", state);

            _Status.SetOperationBegin(operation);
            // The operation text is passed as the async state and read back from ar.AsyncState in
            // the callback.
            _Interface.BeginSetTrackLightState(state, SetTrackLightStateCompleted, operation);
        }

        private void SetTrackLightStateCompleted(IAsyncResult ar)
        {
            // The callback may run on a worker thread; Invoke re-enters this method on the UI
            // thread with the same result, where the else branch runs, and blocks the caller until
            // then.
            if (InvokeRequired)
            {
                Invoke(new AsyncCallback(SetTrackLightStateCompleted), ar);
            }
            else
            {
                var operation = (String) ar.AsyncState;
                try
                {
                    // End surfaces any error from the operation as an exception, sending it to the
                    // failure report.
                    _Interface.EndSetTrackLightState(ar);
                    _Status.SetOperationSuccess(operation);
                }
                catch (Exception ex)
                {
                    _Status.SetOperationFail(operation, ex);
                }
            }
        }

        private void ButtonGetTrackLightOnClick(object sender, EventArgs e)
        {
            _Status.SetOperationBegin(GetTrackLightOperation);
            _Interface.BeginGetTrackLightState(GetTrackLightStateCompleted);
        }

        private void GetTrackLightStateCompleted(IAsyncResult ar)
        {
            if (InvokeRequired)
            {
                Invoke(new AsyncCallback(GetTrackLightStateCompleted), ar);
            }
            else
            {
                try
                {
                    var state = _Interface.EndGetTrackLightState(ar);
                    _textBoxTrackLightState.Text = state.ToString();
                    // Selecting the read state in the list lets a following Set reuse it.
                    _listBoxTrackLightStates.SelectedItem = state;
                    _Status.SetOperationSuccess(GetTrackLightOperation);
                }
                catch (Exception ex)
                {
                    _Status.SetOperationFail(GetTrackLightOperation, ex);
                }
            }
        }
    }
}
