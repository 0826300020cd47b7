/*
 * Shows tilt readings from three sources: values streamed through TiltChanged, a one-off GetTilt
 * reading, and TiltStateChanged events, along with the streaming state. OnLoad fills the list of
 * supported states and subscribes to three interface events. Dispose removes those handlers and
 * sets _Interface to null, and OnTiltChanged checks for that null so events arriving late are
 * dropped. Each event handler re-runs itself on the UI thread through Invoke before touching
 * controls.
 */
using System;
using System.Windows.Forms;
using Brimeto.Ssi.Components.Core.Formats;
using Brimeto.Ssi.Interfaces.Tilt;

namespace Brimeto.Ssi.SampleApp.Controls
{
    partial class UCTilt : UCTiltBase
    {
        public UCTilt(IStatusDisplay status, ISsiTilt tilt)
            : base(status, tilt)
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The list is disabled in the designer, so it only works as an indicator: handlers
            // select the state that matches the latest reading.
            foreach (TiltState state in _Interface.ListSupportedTiltStates())
            {
                _lbLevelStates.Items.Add(state);
            }

            // These subscriptions are made on load and removed in Dispose; the interface holds
            // this control through them until then.
            this._Interface.TiltStateChanged += OnTiltStateChanged;
            this._Interface.TiltChanged += OnTiltChanged;
            this._Interface.StreamingStateChanged += OnStreamingStateChanged;
            // Shows the state as it is at load time; after that only the event updates this box.
            textBoxStreamingState.Text = _Interface.StreamingState.ToString();
        }

        private void OnStreamingStateChanged(object state, Interfaces.StreamingStateChangedEventArgs e)
        {
            // Invoke runs this same handler again on the UI thread with the same arguments, and
            // the return keeps the body from running twice.
            if (InvokeRequired  )
            {
                Invoke(new Action<object, Interfaces.StreamingStateChangedEventArgs>(OnStreamingStateChanged), new object[] { state, e }); 
                return;
            } 

            textBoxStreamingState.Text = e.StreamingState.ToString();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Handlers are removed first so the interface stops calling into a control that is
            // being torn down.
            if (disposing)
            {
                if (_Interface != null)
                {
                    _Interface.TiltStateChanged -= OnTiltStateChanged;
                    _Interface.StreamingStateChanged -= OnStreamingStateChanged;
                    _Interface.TiltChanged -= OnTiltChanged;
                    // Clearing the field makes OnTiltChanged ignore any event raised after
                    // disposal.
                    _Interface = null;
                }
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void OnTiltStateChanged(object sender, TiltStateChangedEventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new EventHandler<TiltStateChangedEventArgs>(OnTiltStateChanged), new Object[] { sender, e });
                return;
            }

            tbStateEventLevelState.Text = e.TiltState.ToString();
        }

        private void OnTiltChanged(object sender, TiltChangedEventArgs e)
        {
            // Checked before marshalling, so an event that arrives after Dispose does nothing.
            if (_Interface == null)
            {
                return;
            }

            if (InvokeRequired)
            {
                Invoke(new EventHandler<TiltChangedEventArgs>(OnTiltChanged), new Object[] { sender, e });
                return;
            }

            // The streamed values go to the Stream boxes, kept apart from the boxes the Get button
            // fills.
            _lbLevelStates.SelectedItem = e.Tilt.State;
            tbSightingStream.Text = Brimeto.Ssi.Components.Core.Formats.Units.Angles.Format(e.Tilt.Sighting);
            tbTrunnionStream.Text = Brimeto.Ssi.Components.Core.Formats.Units.Angles.Format(e.Tilt.Trunnion);
            tbLevelStateStream.Text = e.Tilt.State.ToString();
        }

        private void OnStartLeveling(object sender, EventArgs e)
        {
            _Status.SetOperationBegin("Start streaming");
            try
            {
                _Interface.StartStreamingTiltValues();
                _Status.SetOperationSuccess("Start streaming");
            }
            catch (Exception exc)
            {
                _Status.SetOperationFail("Start streaming", exc);
            }
        }

        private void OnStopLeveling(object sender, EventArgs e)
        {
            _Status.SetOperationBegin("Stop streaming");
            try
            {
                // The inner catch reports a failure, and the finally clears the streamed boxes
                // whether or not the stop succeeded.
                try
                {
                    _Interface.StopStreamingTiltValues();
                    _Status.SetOperationSuccess("Stop streaming");
                }
                catch (Exception exc)
                {
                    _Status.SetOperationFail("Stop streaming", exc);
                }
            }
            finally
            {
                tbSightingStream.Text = string.Empty;
                tbTrunnionStream.Text = string.Empty;
                tbLevelStateStream.Text = string.Empty;
            }
        }

        private void OnGetLeveling(object sender, EventArgs e)
        {
            _Status.SetOperationBegin("Getting tilt");
            try
            {
                // One-off reading that fills the Manual boxes; streaming does not need to be
                // running.
                LevelTilt lvl = _Interface.GetTilt();
                _Status.SetOperationSuccess("Getting tilt");
                _lbLevelStates.SelectedItem = lvl.State;

                tbSightingManual.Text = Brimeto.Ssi.Components.Core.Formats.Units.Angles.Format(lvl.Sighting);
                tbTrunnionManual.Text = Brimeto.Ssi.Components.Core.Formats.Units.Angles.Format(lvl.Trunnion);
                tbLevelStateManual.Text = lvl.State.ToString();
            }
            catch (Exception exc)
            {
                // The manual boxes are cleared on failure so they do not show an older reading as
                // current.
                _Status.SetOperationFail("Getting tilt", exc);
                tbSightingManual.Text = string.Empty;
                tbTrunnionManual.Text = string.Empty;
                tbLevelStateManual.Text = string.Empty;
            }
        }

    }
}
