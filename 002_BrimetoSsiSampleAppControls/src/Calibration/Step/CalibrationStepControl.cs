using System.Windows.Forms;
using Brimeto.Ssi.Interfaces.Calibration;

namespace Brimeto.Ssi.SampleApp.Controls.Calibration.Step
{
    /// <summary>
    /// Shows one calibration step. CalibrationControl picks the derived control by the step's type,
    /// sets the status display, then calls Init. Step controls subscribe to nothing; they are
    /// disposed when CalibrationControl shows another calibration.
    /// </summary>
    internal class CalibrationStepControl : UserControl
    {
        protected IStatusDisplay _Status;
        protected ICalibrationStep _Step;
        protected Label labelDescription;

        public CalibrationStepControl()
        {
            InitializeComponent();
        }

        public void SetStatusDisplay(IStatusDisplay statusDisplay)
        {
            _Status = statusDisplay;
        }

        public virtual void Init(ICalibrationStep step)
        {
            _Step = step;
            labelDescription.Text = string.Format("{0}: {1}", step.Type, step.Description);
        }

        private void InitializeComponent()
        {
            this.labelDescription = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelDescription
            // 
            this.labelDescription.AutoEllipsis = true;
            this.labelDescription.Location = new System.Drawing.Point(3, 6);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(400, 13);
            this.labelDescription.TabIndex = 0;
            // 
            // CalibrationStepControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelDescription);
            this.Name = "CalibrationStepControl";
            this.Size = new System.Drawing.Size(500, 26);
            this.ResumeLayout(false);
        }
    }
}
