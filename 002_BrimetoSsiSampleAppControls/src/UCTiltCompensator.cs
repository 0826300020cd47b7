/*
 * A user control that shows whether the instrument's tilt compensator is enabled and lets the user
 * enable or disable it. Each action reports its begin, success or failure to the status display
 * held by the base class. The text box is filled only by UpdateState, which runs on load and on
 * Get, so Enable and Disable do not refresh it.
 */
using System;
using Brimeto.Ssi.Interfaces.Tilt;

namespace Brimeto.Ssi.SampleApp.Controls
{
    /// <summary>
    ///   User control representing a the tilt compensator unit of the instrument
    /// </summary>
    internal partial class UCTiltCompensator : UCTiltCompensatorBase
    {
        public UCTiltCompensator(IStatusDisplay statusDisplay, ISsiTiltCompensator comp)
            : base(statusDisplay, comp)
        {
            // Creates the designer controls; it must run before any handler or UpdateState touches
            // _textBoxActive.
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Reads the state once when the control first loads, so the text box is filled without
            // pressing Get.
            UpdateState();
        }

        private void ButtonDisableOnClick(object sender, EventArgs e)
        {
            _Status.SetOperationBegin("Disabling compensator");
            try
            {
                // Runs synchronously on the UI thread; if it throws, the success report is skipped
                // and the failure is reported instead.
                _Interface.DisableCompensator();
                _Status.SetOperationSuccess("Disabling compensator");
            }
            catch (Exception ex)
            {
                _Status.SetOperationFail("Disabling compensator", ex);
            }
        }

        private void ButtonEnableOnClick(object sender, EventArgs e)
        {
            _Status.SetOperationBegin("Enabling compensator");
            try
            {
                _Interface.EnableCompensator();
                _Status.SetOperationSuccess("Enabling compensator");
            }
            catch (Exception ex)
            {
                _Status.SetOperationFail("Enabling compensator", ex);
            }
        }

        private void ButtonGetOnClick(object sender, EventArgs e)
        {
            UpdateState();
        }

        private void UpdateState()
        {
            _Status.SetOperationBegin("Getting compensator state");
            try
            {
                // Boolean formatting ignores the culture and gives "True" or "False"; if the
                // property throws, the text box keeps its previous text.
                _textBoxActive.Text = _Interface.IsCompensatorEnabled.ToString(System.Globalization.CultureInfo.CurrentCulture);
                _Status.SetOperationSuccess("Getting compensator state");
            }
            catch (Exception ex)
            {
                _Status.SetOperationFail("Getting compensator state", ex);
            }
        }
    }
}
