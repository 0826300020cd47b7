/*
 * Fixes the generic base control to the tracking interface, giving UCTrackingBasic a closed base
 * type with both constructors.
 */
using Brimeto.Ssi.Interfaces.TotalStation.Observations;

namespace Brimeto.Ssi.SampleApp.Controls
{
    // Hide from code behind designer
    internal class UCTrackingBasicBase : UCBase<ISsiTracking>
    {
        public UCTrackingBasicBase()
        {}

        protected UCTrackingBasicBase(IStatusDisplay status, ISsiTracking tracking)
            :
                base(status, tracking)
        {}
    }
}
