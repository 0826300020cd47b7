/*
 * Fixes UCBase's interface type to ISsiTiltCompensator; the protected constructor passes the
 * status display and compensator interface on to UCBase.
 */
using Brimeto.Ssi.Interfaces.Tilt;

namespace Brimeto.Ssi.SampleApp.Controls
{
    class UCTiltCompensatorBase : UCBase<ISsiTiltCompensator>
    {
        public UCTiltCompensatorBase()
        {
        }

        protected UCTiltCompensatorBase(IStatusDisplay status, ISsiTiltCompensator tiltCompensator)
            : base(status, tiltCompensator)
        {
        }
    }
}
