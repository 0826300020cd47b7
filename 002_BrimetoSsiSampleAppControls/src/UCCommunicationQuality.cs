using Brimeto.Ssi.Interfaces.CommunicationQuality;

namespace Brimeto.Ssi.SampleApp.Controls
{
    /// <summary>
    /// Closes UCBase over the communication quality interface; the parameterless constructor
    /// exists for designer use.
    /// </summary>
    internal class UCCommunicationQualityBase : UCBase<ISsiCommunicationQualityBeta>
    {
        public UCCommunicationQualityBase()
        {
        }

        protected UCCommunicationQualityBase(IStatusDisplay status, ISsiCommunicationQualityBeta communicationQuality)
            : base(status, communicationQuality)
        {
        }
    }

    /// <summary>
    /// Panel of the communication quality interface; the interface offers nothing to show yet.
    /// </summary>
    internal class UCCommunicationQuality : UCCommunicationQualityBase
    {
        public UCCommunicationQuality(IStatusDisplay statusDisplay, ISsiCommunicationQualityBeta communicationQuality)
            : base(statusDisplay, communicationQuality)
        {
            Name = "UCCommunicationQuality";
        }
    }
}
