/*
 * Fixes UCBase's generic argument to ISsiReticle, giving reticle controls a non-generic base
 * class.
 */
using Brimeto.Ssi.Interfaces.TotalStation;

namespace Brimeto.Ssi.SampleApp.Controls
{
    internal class UCReticleBase : UCBase<ISsiReticle>
    {
        public UCReticleBase()
        { }

        protected UCReticleBase(IStatusDisplay status, ISsiReticle reticle)
            : base(status, reticle)
        { }
    }
}
