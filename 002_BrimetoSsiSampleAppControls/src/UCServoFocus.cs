/*
 * Lets the user send a slope distance to an ISsiServoFocus interface as a focus distance.
 * UCServoFocusBase closes UCBase over ISsiServoFocus, with a parameterless constructor for the
 * designer and a protected one that hands status display and interface to UCBase. Clicking Focus
 * reports the operation as begun and starts the asynchronous call, and the completion callback
 * ends it and reports success or failure.
 */
using System;
using System.Windows.Forms;
using Brimeto.Ssi.Interfaces.TotalStation;

namespace Brimeto.Ssi.SampleApp.Controls
{
    /// <summary>
    /// Base class of the ServoFocus display class
    /// </summary>
    internal class UCServoFocusBase : UCBase<ISsiServoFocus>
    {
        public UCServoFocusBase()
        {
            // needed for Designer support
        }

        protected UCServoFocusBase(IStatusDisplay status, ISsiServoFocus servoFocus)
			: base(status, servoFocus)
        {
        }
    }

    /// <summary>
    /// Sample display for ISsiServoFocus
    /// </summary>
    internal partial class UCServoFocus : UCServoFocusBase
    {
        /// <summary>
        /// One label is shared by the begin, success and fail reports, so all three status entries
        /// for a focus change match.
        /// </summary>
        private const string operation = "Change focus distance";

        public UCServoFocus(IStatusDisplay statusDisplay, ISsiServoFocus servoFocus)
            : base(statusDisplay, servoFocus)
        {
            InitializeComponent();
        }
        private void ButtonFocusOnClick(object sender, EventArgs e)
        {
            _Status.SetOperationBegin(operation);
            // The control allows 0 to 1,000,000 with two decimal places, so a decimal such as
            // 12.34 is passed as the double 12.34.
            _Interface.BeginSetFocusDistance((double)numericUpDownFocusValue.Value, OnFocusDistanceComplete);
        }

        private void OnFocusDistanceComplete(IAsyncResult ar)
        {
            // Any exception from EndSetFocusDistance is reported as a failure instead of leaving
            // the callback.
            try
            {
                _Interface.EndSetFocusDistance(ar);
                _Status.SetOperationSuccess(operation);
            }
            catch (Exception exception)
            {
                _Status.SetOperationFail(operation, exception);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
