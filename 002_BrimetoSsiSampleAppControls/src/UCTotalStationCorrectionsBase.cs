/*
 * A correction-values-typed UCBase that forwards the status display and correction interface to
 * it; the public parameterless constructor creates it without either.
 */
using Brimeto.Ssi.Interfaces.TotalStation.Corrections;

namespace Brimeto.Ssi.SampleApp.Controls
{
    internal class UCTotalStationCorrectionsBase : UCBase<ISsiCorrectionValues>
    {
        public UCTotalStationCorrectionsBase()
        {
        }

        protected UCTotalStationCorrectionsBase(IStatusDisplay status, ISsiCorrectionValues correctionValues)
            : base(status, correctionValues)
        {
        }
    }
}
