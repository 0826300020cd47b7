/*
 * Binds UCBase to ISsiRadioConfigurationBeta, so that UCRadioConfigurationBeta passes its status
 * display and radio configuration interface through to the shared base.
 */
using Brimeto.Ssi.Interfaces.RadioConfigurationBeta;

namespace Brimeto.Ssi.SampleApp.Controls
{
    internal class UCRadioConfigurationBetaBase : UCBase<ISsiRadioConfigurationBeta>
    {
        public UCRadioConfigurationBetaBase()
        {            
        }

        protected UCRadioConfigurationBetaBase(IStatusDisplay status, ISsiRadioConfigurationBeta radioConfigurationBeta)
            : base(status, radioConfigurationBeta)
        {            
        }
    }
}
