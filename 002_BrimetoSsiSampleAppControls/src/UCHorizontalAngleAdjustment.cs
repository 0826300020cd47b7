using Brimeto.Ssi.Interfaces.TotalStation;

namespace Brimeto.Ssi.SampleApp.Controls
{
    /// <summary>
    /// Panel for the horizontal angle adjustment interface. The interface has no member the
    /// application uses, so the panel shows nothing of it.
    /// </summary>
    internal class UCHorizontalAngleAdjustment : UCHorizontalAngleAdjustmentBase
    {
        public UCHorizontalAngleAdjustment(IStatusDisplay status, ISsiHorizontalAngleAdjustment horizontalAngleAdjustment)
            : base(status, horizontalAngleAdjustment)
        {
        }
    }
}
