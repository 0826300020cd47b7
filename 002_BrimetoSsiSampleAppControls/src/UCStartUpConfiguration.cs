/*
 * Startup mode panel that, on load, fills the list with the modes the service supports and then
 * selects the current mode. Get reads the mode synchronously. Set sends the selected mode
 * asynchronously and reports the result from a callback that is moved to the UI thread. Each step
 * reports begin, success or failure to the status display.
 */
using System;
using Brimeto.Ssi.Interfaces.StartupConfiguration;

namespace Brimeto.Ssi.SampleApp.Controls
{
    internal partial class UCStartUpConfiguration : UCStartUpConfigurationBase
    {
        public UCStartUpConfiguration(IStatusDisplay statusDisplay, ISsiStartupConfiguration startUpConfiguration) : base(statusDisplay, startUpConfiguration)
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The list must be filled before the current mode is read, so that setting the
            // selected item can find a matching entry.
            foreach (StartupMode mode in _Interface.ListSupportedStartupModes())
            {
                _listBoxStartUpModes.Items.Add(mode);
            }

            GetStartUpMode();
        }

        private void ButtonGetStartUpModeOnClick(object sender, EventArgs e)
        {
            GetStartUpMode();
        }

        private void GetStartUpMode()
        {
            _Status.SetOperationBegin("Getting StartupMode");

            try
            {
                StartupMode mode = _Interface.GetStartupMode();
                _listBoxStartUpModes.SelectedItem = mode;
                _Status.SetOperationSuccess("Get StartupMode");
            }
            catch (Exception ex)
            {
                _Status.SetOperationFail("Get StartupMode", ex);
            }
        }

        private void ButtonSetStartUpModeOnClick(object sender, EventArgs e)
        {
            _Status.SetOperationBegin("Set StartupMode");
            // With nothing selected, the operation fails without calling the service, after the
            // begin message has already been shown.
            if (_listBoxStartUpModes.SelectedItem == null)
            {
                _Status.SetOperationFail("Set StartupMode");
                return;
            }
            // The cast holds because the list only contains StartupMode values added in OnLoad.
            _Interface.BeginSetStartupMode((StartupMode) _listBoxStartUpModes.SelectedItem, OnSetStartUpModeCompleted);
        }

        private void OnSetStartUpModeCompleted(IAsyncResult asyncResult)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new AsyncCallback(OnSetStartUpModeCompleted), asyncResult);
                return;
            }

            try
            {
                _Interface.EndSetStartupMode(asyncResult);
                _Status.SetOperationSuccess("Set StartupMode");
            }
            catch (Exception ex)
            {
                _Status.SetOperationFail("Set StartupMode", ex);
            }
        }
    }
}
