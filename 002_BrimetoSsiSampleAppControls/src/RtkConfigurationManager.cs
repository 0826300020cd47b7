/*
 * Saves and loads an RtkConfigurationList as XML in a fixed file under the application's local
 * data folder. Loading wraps the file stream in an XmlConfigurationReader so that each
 * configuration's ReadXml can reach the survey object that creates its nested objects. Both
 * methods swallow exceptions. Loading returns null when the file is missing or cannot be read, and
 * saving reports nothing.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using Brimeto.Ssi.Interfaces.Gnss.Rtk;

namespace Brimeto.Ssi.SampleApp.Controls
{
  /// <summary>
  /// Stores and loads the RTK configuration list as XML in a file in the application's local data
  /// folder.
  /// </summary>
  internal class RtkConfigurationManager
  {
    private readonly string _path;

    public RtkConfigurationManager()
    {
        _path = Path.Combine(Program.TheApplication.LocalDataFolder, "rtkconfiguration.xml");
    }

    public void SaveToXml(RtkConfigurationList rtkConfigurations)
    {
      try
      {
        var serializer = new XmlSerializer(typeof (RtkConfigurationList));
        // FileMode.Create replaces any existing file before serialization begins.
        var stream = new FileStream(_path, FileMode.Create);
        try
        {
          serializer.Serialize(stream, rtkConfigurations);
        }
        finally
        {
          stream.Close();
        }
      }
      catch (Exception)
      {
      }
    }

    public RtkConfigurationList LoadFromXml(ISsiRtkSurvey rtkSurvey)
    {
      // A missing file gives null, the same result as a failed load.
      if (!File.Exists(_path))
      {
        return null;
      }

      try
      {
        var stream = new FileStream(_path, FileMode.Open);
        try
        {
          var reader = new XmlConfigurationReader(stream, rtkSurvey);
          var serializer = new XmlSerializer(typeof (RtkConfigurationList));
          var rtkConfigurations = (RtkConfigurationList) serializer.Deserialize(reader);
          return rtkConfigurations;
        }
        finally
        {
          stream.Close();
        }
      }
      catch (Exception)
      {
      }

      return null;
    }
  }
}
