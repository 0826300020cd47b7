/*
 * Keeps the sample application's shared state: a list of interface configurations seeded with one
 * default configuration, the ISV details, a driver manager built from those details on first use,
 * and a per-user data folder. The driver manager depends on the ISV details, so setting IsvDetails
 * drops the cached manager, and the next DriverManager read builds a new one. LocalDataFolder
 * creates any missing folders on each read, so they exist once the getter returns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Brimeto.Ssi.DriverManagement;
using Brimeto.Ssi.Interfaces;
using Brimeto.Ssi.Interfaces.Gnss;
using Brimeto.Ssi.Interfaces.Scanner;
using Brimeto.Ssi.Interfaces.TotalStation;
using Brimeto.Ssi.Interfaces.Vision;

namespace Brimeto.Ssi.SampleApp
{
  internal class MyApplication
  {
    private readonly List<InterfaceConfiguration> _configurations = new List<InterfaceConfiguration>();
    /// <summary>
    /// Null until DriverManager is first read, and set back to null whenever IsvDetails is
    /// assigned.
    /// </summary>
    private IDriverManager _driverManager;
    /// <summary>
    /// Starts as the developer details from the driver management namespace. Assigning other
    /// details later still takes effect, because the setter discards any manager already built.
    /// </summary>
    private IIsvDetails _isvDetails = DriverManagement.IsvDetails.Developer;

    /// <summary>
    /// After construction the list holds exactly one entry, the default configuration.
    /// </summary>
    public MyApplication()
    {
      // Load or define configurations

      // Here, a default config is used
      _configurations.Add(CreateDefaultConfig());
    }

    /// <summary>
    /// ISV details which are used to identify which software drivers to use
    /// </summary>
    public IIsvDetails IsvDetails
    {
      get
      {
        return _isvDetails;
      }
      set
      {
        _isvDetails = value;
        // Clearing the cache ties the manager to the current details. Without it, DriverManager
        // would keep returning a manager built for the previous details.
        _driverManager = null;
      }
    }

    public IDriverManager DriverManager
    {
      // The manager is created from the IsvDetails property on first read and then cached. For
      // example, if you set IsvDetails, read DriverManager, and set IsvDetails again, the next
      // read creates a second manager.
      get { return _driverManager ?? (_driverManager = new DriverManager(IsvDetails)); }
    }

    public string LocalDataFolder
    {
      get
      {
        // The base folder under the per-user local application data path is checked and created
        // first. The application folder nested beneath it is then handled the same way.
        var baseDataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Brimeto");
        if (!Directory.Exists(baseDataFolder))
        {
          Directory.CreateDirectory(baseDataFolder);
        }

        // The returned folder is always the per-user local data path with the "Brimeto" and "SSI
        // Sample Application" folders beneath it.
        var appDataFolder = Path.Combine(baseDataFolder, "SSI Sample Application");
        if (!Directory.Exists(appDataFolder))
        {
          Directory.CreateDirectory(appDataFolder);
        }

        return appDataFolder;
      }
    }

    /// <summary>
    /// The current list of interface configurations
    /// </summary>
    public IEnumerable<InterfaceConfiguration> Configurations
    {
      // Exposes the internal list itself as an enumerable, so enumeration reflects whatever the
      // list currently contains.
      get { return _configurations; }
    }

    private static InterfaceConfiguration CreateDefaultConfig()
    {
      // The collection initializer adds each listed interface, in the order shown, to the
      // configuration's existing Interfaces collection rather than assigning a new collection.
      return new InterfaceConfiguration("Default")
      {
        Interfaces = { 
                InterfaceConfiguration.SsiSensorProperties,
                InterfaceConfiguration.SsiDebugProcedures,
                InterfaceConfiguration.SsiServiceInfo,
                InterfaceConfiguration.SsiFirmwareUpdateBeta,
                InterfaceConfiguration.SsiPpmCorrectionParameter,
                InterfaceConfiguration.SsiInstrumentErrors,
                InterfaceConfiguration.SsiRadioConfiguration,
                InterfaceConfiguration.SsiWifiConfiguration,
                InterfaceConfiguration.SsiRadioConfigurationBeta,
                InterfaceConfiguration.SsiAuthentication,
                InterfaceConfiguration.SsiStartupConfiguration,
                InterfaceConfiguration.SsiAntenna,
                InterfaceConfiguration.SsiCommunicationQualityBeta,
                
                InterfaceConfiguration.SsiDisplay,
                InterfaceConfiguration.SsiPower,
                InterfaceConfiguration.SsiPressure,
                InterfaceConfiguration.SsiTemperature,
                InterfaceConfiguration.SsiOptionCode,
                InterfaceConfiguration.SsiSubscriptions,
                InterfaceConfiguration.SsiSatellites,
                
                InterfaceConfiguration.SsiIdleAnglesTotalStation,
                InterfaceConfiguration.SsiTilt,
                InterfaceConfiguration.SsiTiltCompensator,
                InterfaceConfiguration.SsiCalibration,
                InterfaceConfiguration.SsiElectronicBubble,
                InterfaceConfiguration.SsiStatusLight,
                InterfaceConfiguration.SsiTrackLightTotalStation,
                InterfaceConfiguration.SsiReticleTotalStation,
                InterfaceConfiguration.SsiReferenceCircle,
                InterfaceConfiguration.SsiHorizontalAngleAdjustment,
                InterfaceConfiguration.SsiServoFocus,
                InterfaceConfiguration.SsiServoTotalStation,
                InterfaceConfiguration.SsiFace,
                InterfaceConfiguration.SsiJoystick,

                InterfaceConfiguration.SsiTargets,
                InterfaceConfiguration.SsiTargetAiming,
                InterfaceConfiguration.SsiSearchTotalStation,
                InterfaceConfiguration.SsiMultiTargetSearch,
                
                InterfaceConfiguration.SsiMeasurementBasic,
                InterfaceConfiguration.SsiTrackingBasic,
                
                InterfaceConfiguration.SsiRtkSurvey,
                InterfaceConfiguration.SsiRtkInitialization,
                InterfaceConfiguration.SsiRtxQuickStart,
                InterfaceConfiguration.SsiRtkSurveyLog,

                InterfaceConfiguration.SsiFiles,
                InterfaceConfiguration.SsiSessionInfo,
                InterfaceConfiguration.SsiPositioning,
                
                InterfaceConfiguration.SsiTiltedMeasurement,

                InterfaceConfiguration.SsiNmeaOutputBeta,
                InterfaceConfiguration.SsiVision,
                InterfaceConfiguration.SsiScan,
            }
      };
    }
  }
}
