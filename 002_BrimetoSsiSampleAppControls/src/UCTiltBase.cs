/*
 * Fixes UCBase's interface type to ISsiTilt; the protected constructor passes the status display
 * and tilt interface on to UCBase.
 */
using System.Windows.Forms;
using Brimeto.Ssi.Interfaces.Tilt;

namespace Brimeto.Ssi.SampleApp.Controls
{
    class UCTiltBase : UCBase<ISsiTilt>
    {
        public UCTiltBase()
        {
        }

        protected UCTiltBase(IStatusDisplay status, ISsiTilt tilt)
            : base(status, tilt)
        {
        }
    }
}
