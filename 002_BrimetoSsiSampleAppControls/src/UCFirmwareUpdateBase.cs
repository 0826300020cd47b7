/*
 * Specializes the shared control base for the firmware update service, passing the status display
 * and service from the protected constructor to the base.
 */
using Brimeto.Ssi.Interfaces;

namespace Brimeto.Ssi.SampleApp.Controls
{
    internal class UCFirmwareUpdateBase : UCBase<ISsiFirmwareUpdateBeta>
    {
        public UCFirmwareUpdateBase()
        {
        }

        protected UCFirmwareUpdateBase(IStatusDisplay status, ISsiFirmwareUpdateBeta firmwareUpdateBeta) : base(status,
            firmwareUpdateBeta)
        {
        }
    }
}
