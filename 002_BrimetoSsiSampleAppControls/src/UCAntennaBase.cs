using Brimeto.Ssi.Interfaces.Gnss.Antenna;

namespace Brimeto.Ssi.SampleApp.Controls
{
    /// <summary>
    /// Base for antenna panels; the parameterless constructor lets the designer create it.
    /// </summary>
    internal class UCAntennaBase : UCBase<ISsiAntenna>
    {
        public UCAntennaBase()
        {
        }

        protected UCAntennaBase(IStatusDisplay status, ISsiAntenna antenna)
            : base(status, antenna)
        {
        }
    }
}
