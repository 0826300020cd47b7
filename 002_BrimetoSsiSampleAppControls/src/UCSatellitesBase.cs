/*
 * Base for satellite controls: passes the status display and satellites interface to UCBase and
 * adds nothing else.
 */
using Brimeto.Ssi.Interfaces.Gnss.Satellites;

namespace Brimeto.Ssi.SampleApp.Controls
{
    internal class UCSatellitesBase : UCBase<ISsiSatellites>
    {
        public UCSatellitesBase()
        {
        }
        protected UCSatellitesBase(IStatusDisplay status,ISsiSatellites satellites)
            : base(status, satellites)
        {
        }
    }
}
