// Stand-in for the device SDK's communication quality interface
// (Brimeto.Ssi.Interfaces.CommunicationQuality): no member is used; neither instrument offers it.
namespace Brimeto.Ssi.Interfaces.CommunicationQuality
{
    public interface ISsiCommunicationQualityBeta : ISsiInterface
    {
    }
}
