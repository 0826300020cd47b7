/*
 * Shows the values a calibration determined as "key: formatted angle" pairs joined by " | " in one
 * read-only line. The values are read in Init and again on every Show click. Any exception from
 * the cast, from GetValues or from formatting clears the box and is reported to the status
 * display.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Brimeto.Ssi.Interfaces.Calibration;

namespace Brimeto.Ssi.SampleApp.Controls.Calibration.Step
{
    /// <summary>
    /// The values the calibration determines, read when the step is shown and again on Show (after
    /// a run).
    /// </summary>
    internal class CalibrationStepControlResult : CalibrationStepControl
    {
        private Button buttonShow;
        private TextBox textBoxValues;

        public CalibrationStepControlResult()
        {
            this.textBoxValues = new System.Windows.Forms.TextBox();
            this.textBoxValues.Location = new System.Drawing.Point(3, 26);
            this.textBoxValues.Name = "textBoxValues";
            this.textBoxValues.ReadOnly = true;
            this.textBoxValues.Size = new System.Drawing.Size(400, 20);
            this.textBoxValues.TabIndex = 1;
            this.buttonShow = new System.Windows.Forms.Button();
            this.buttonShow.Location = new System.Drawing.Point(409, 24);
            this.buttonShow.Name = "buttonShow";
            this.buttonShow.Size = new System.Drawing.Size(75, 23);
            this.buttonShow.TabIndex = 2;
            this.buttonShow.Text = "Show";
            this.buttonShow.UseVisualStyleBackColor = true;
            this.buttonShow.Click += new System.EventHandler(this.ButtonShowOnClick);
            this.Controls.Add(this.textBoxValues);
            this.Controls.Add(this.buttonShow);
            // Height 50 replaces the base's 26 to make room for the second row; the values box
            // starts at y 26 and is 20 high, so it ends at 46.
            this.Height = 50;
        }

        public override void Init(ICalibrationStep step)
        {
            base.Init(step);
            ShowValues();
        }

        private void ButtonShowOnClick(object sender, EventArgs e)
        {
            ShowValues();
        }

        private void ShowValues()
        {
            try
            {
                // Formatting is lazy and happens at ToArray, which is still inside the try. Two
                // pairs with keys A and B give "A: x | B: y", where x and y are whatever
                // Angles.Format returns.
                var values = ((ICalibrationStepResult)_Step).GetValues()
                    .Select(v => v.Key + ": " + Brimeto.Ssi.Components.Core.Formats.Units.Angles.Format(v.Value));
                textBoxValues.Text = string.Join(" | ", values.ToArray());
            }
            catch (Exception ex)
            {
                // The box is cleared so that values from an earlier read are not left showing
                // beside the failure.
                textBoxValues.Text = string.Empty;
                // SetStatusDisplay must run before Init, because Init calls ShowValues and a
                // failure there uses _Status.
                _Status.SetOperationFail("Getting calibration result", ex);
            }
        }
    }
}
