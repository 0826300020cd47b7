/*
 * Shows a manual calibration step. Init disables Done when the step is already confirmed. A click
 * confirms the step through ICalibrationStepManual, disables the button on success and reports the
 * outcome to the status display set through the base class.
 */
using System;
using System.Windows.Forms;
using Brimeto.Ssi.Interfaces.Calibration;

namespace Brimeto.Ssi.SampleApp.Controls.Calibration.Step
{
    /// <summary>
    /// A step the user does (e.g. aiming at a target): its instruction, and a Done button that
    /// confirms it to the instrument.
    /// </summary>
    internal class CalibrationStepControlManual : CalibrationStepControl
    {
        private Button buttonDone;

        public CalibrationStepControlManual()
        {
            this.buttonDone = new System.Windows.Forms.Button();
            this.buttonDone.Location = new System.Drawing.Point(409, 1);
            this.buttonDone.Name = "buttonDone";
            this.buttonDone.Size = new System.Drawing.Size(75, 23);
            this.buttonDone.TabIndex = 1;
            this.buttonDone.Text = "Done";
            this.buttonDone.UseVisualStyleBackColor = true;
            this.buttonDone.Click += new System.EventHandler(this.ButtonDoneOnClick);
            this.Controls.Add(this.buttonDone);
            this.buttonDone.BringToFront();
        }

        public override void Init(ICalibrationStep step)
        {
            base.Init(step);
            // The cast throws InvalidCastException for a step that is not an
            // ICalibrationStepManual, so this control fits only manual steps.
            buttonDone.Enabled = !((ICalibrationStepManual)step).IsConfirmed;
        }

        /// <summary>
        /// If Confirm throws, the button stays enabled so the user can retry. SetStatusDisplay must
        /// have been called before any click, since both branches use _Status.
        /// </summary>
        private void ButtonDoneOnClick(object sender, EventArgs e)
        {
            string operation = "Calibration step '" + _Step.Description + "'";
            try
            {
                ((ICalibrationStepManual)_Step).Confirm();
                buttonDone.Enabled = false;
                _Status.SetOperationSuccess(operation);
            }
            catch (Exception ex)
            {
                _Status.SetOperationFail(operation, ex);
            }
        }
    }
}
