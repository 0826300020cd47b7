/*
 * An XmlTextReader over a stream that also carries the RTK survey object, so
 * RtkConfiguration.ReadXml can create nested objects during deserialization.
 */
using System.IO;
using System.Xml;
using Brimeto.Ssi.Interfaces.Gnss.Rtk;

namespace Brimeto.Ssi.SampleApp.Controls
{
  internal class XmlConfigurationReader : XmlTextReader
  {
    private readonly ISsiRtkSurvey _rtk;

    public XmlConfigurationReader(Stream stream, ISsiRtkSurvey rtk) : base(stream)
    {
      // With no resolver, external resources such as DTDs are not fetched.
      XmlResolver = null;
      _rtk = rtk;
    }

    public ISsiRtkSurvey Rtk
    {
      get { return _rtk; }
    }
  }
}
