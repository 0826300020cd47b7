namespace Brimeto.Ssi.SampleApp.Controls.Calibration.Step
{
    /// <summary>
    /// A step the instrument does by itself while the calibration runs: only its description is
    /// shown.
    /// </summary>
    internal class CalibrationStepControlAutomatic : CalibrationStepControl
    {
    }
}
