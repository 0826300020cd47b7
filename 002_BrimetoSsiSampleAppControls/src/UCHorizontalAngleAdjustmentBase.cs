/*
 * Base control that passes a status display and a horizontal angle adjustment interface to UCBase;
 * a public parameterless constructor also exists.
 */
namespace Brimeto.Ssi.SampleApp.Controls
{
    using Brimeto.Ssi.Interfaces.TotalStation;

    internal class UCHorizontalAngleAdjustmentBase : UCBase<ISsiHorizontalAngleAdjustment>
    {
        public UCHorizontalAngleAdjustmentBase()
        {
        }

        protected UCHorizontalAngleAdjustmentBase(IStatusDisplay status, ISsiHorizontalAngleAdjustment horizontalAngleAdjustment) 
            : base(status, horizontalAngleAdjustment)
        {
        }
    }
}
