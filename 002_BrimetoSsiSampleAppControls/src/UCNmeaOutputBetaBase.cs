using Brimeto.Ssi.Interfaces.Gnss.NMEAOutput;

namespace Brimeto.Ssi.SampleApp.Controls
{
    /// <summary>
    /// Closes UCBase over the NMEA output interface; the parameterless constructor exists for
    /// designer use.
    /// </summary>
    internal class UCNmeaOutputBetaBase : UCBase<ISsiNmeaOutputBeta>
    {
        public UCNmeaOutputBetaBase()
        {
        }

        protected UCNmeaOutputBetaBase(IStatusDisplay status, ISsiNmeaOutputBeta nmeaOutputBeta)
            : base(status, nmeaOutputBeta)
        {
        }
    }
}
