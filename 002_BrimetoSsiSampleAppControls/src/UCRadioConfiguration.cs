using Brimeto.Ssi.Interfaces.RadioConfiguration;

namespace Brimeto.Ssi.SampleApp.Controls
{
    /// <summary>
    /// Closes UCBase over the radio configuration interface; the parameterless constructor exists
    /// for designer use.
    /// </summary>
    internal class UCRadioConfigurationBase : UCBase<ISsiRadioConfiguration>
    {
        public UCRadioConfigurationBase()
        {
        }

        protected UCRadioConfigurationBase(IStatusDisplay status, ISsiRadioConfiguration radioConfiguration)
            : base(status, radioConfiguration)
        {
        }
    }

    /// <summary>
    /// Panel of the radio configuration interface; the interface offers nothing to show yet.
    /// </summary>
    internal class UCRadioConfiguration : UCRadioConfigurationBase
    {
        public UCRadioConfiguration(IStatusDisplay statusDisplay, ISsiRadioConfiguration radioConfiguration)
            : base(statusDisplay, radioConfiguration)
        {
            Name = "UCRadioConfiguration";
        }
    }
}
