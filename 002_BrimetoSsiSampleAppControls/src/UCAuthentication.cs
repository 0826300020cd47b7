/*
 * Shows and changes the authentication PIN through an ISsiAuthentication interface, and reports
 * the begin, success or failure of each operation to the inherited status display. On load, it
 * reads the Puk and the PIN one after the other, synchronously, into the get-side control. The Set
 * button sends the PIN typed in the set-side control using the asynchronous Begin/End pattern. The
 * Get button reads the PIN the same way. Each completion callback moves itself onto the UI thread
 * before it calls End or touches a control.
 */
using System;
using Brimeto.Ssi.Interfaces.Authentication;

namespace Brimeto.Ssi.SampleApp.Controls
{
    partial class UCAuthentication : UCAuthenticationBase
    {
        /// <summary>
        /// Both dependencies are passed to the base class, which this class then uses as _Status
        /// and _Interface.
        /// </summary>
        public UCAuthentication(IStatusDisplay statusDisplay, ISsiAuthentication authentication) : base(statusDisplay, authentication)
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            InitParameters();
        }

        private void InitParameters()
        {
            _Status.SetOperationBegin("Getting Authentication Puk");
            // Each read has its own try block, so a failed Puk read is reported and the PIN read
            // still runs.
            try
            {
                AuthenticationControlGet.Puk = this._Interface.GetAuthenticationPuk();
                _Status.SetOperationSuccess("Getting Authentication Puk");
            }
            catch (Exception ex)
            {
                _Status.SetOperationFail("Getting Authentication Puk", ex);
            }

            _Status.SetOperationBegin("Getting Authentication Pin");
            try
            {
                AuthenticationControlGet.Pin = this._Interface.GetAuthenticationPin();
                _Status.SetOperationSuccess("Getting Authentication Pin");
            }
            catch (Exception ex)
            {
                _Status.SetOperationFail("Getting Authentication Pin", ex);
            }
        }

        private void ButtonSetOnClick(object sender, EventArgs e)
        {
            _Status.SetOperationBegin("Setting Authentication Pin");

            // This returns at once, and the outcome is reported only when
            // OnSetAuthenticationPinCompleted runs.
            this._Interface.BeginSetAuthenticationPin(AuthenticationControlSet.Pin, OnSetAuthenticationPinCompleted);
        }

        private void OnSetAuthenticationPinCompleted(IAsyncResult ar)
        {
            // The callback may arrive on a worker thread, so it re-invokes itself on the UI
            // thread, where InvokeRequired is false, before it calls End or updates the status.
            if (InvokeRequired)
            {
                Invoke(new Action<IAsyncResult>(OnSetAuthenticationPinCompleted), ar);
                return;
            }

            try
            {
                // An exception from End is reported as a failed operation instead of escaping the
                // callback.
                _Interface.EndSetAuthenticationPin(ar);
                _Status.SetOperationSuccess("Setting Authentication Pin");
            }
            catch (Exception ex)
            {
                _Status.SetOperationFail("Setting Authentication Pin", ex);
            }
        }

        private void ButtonGetOnClick(object sender, EventArgs e)
        {
            UpdateAuthenticationPin();
        }

        private void UpdateAuthenticationPin()
        {
            _Status.SetOperationBegin("Getting Authentication Pin");

            this._Interface.BeginGetAuthenticationPin(OnGetAuthenticationPinCompleted);
        }

        private void OnGetAuthenticationPinCompleted(IAsyncResult ar)
        {
            // This uses the same marshalling as the set callback, which is needed here because the
            // result is written into a control.
            if (InvokeRequired)
            {
                Invoke(new Action<IAsyncResult>(OnGetAuthenticationPinCompleted), ar);
                return;
            }

            try
            {
                var pin = _Interface.EndGetAuthenticationPin(ar);
                // The control changes only on success, so after a failed read it still shows the
                // previous PIN.
                AuthenticationControlGet.Pin = pin;
                _Status.SetOperationSuccess("Getting Authentication Pin");
            }
            catch (Exception ex)
            {
                _Status.SetOperationFail("Getting Authentication Pin", ex);
            }
        }
    }
}
