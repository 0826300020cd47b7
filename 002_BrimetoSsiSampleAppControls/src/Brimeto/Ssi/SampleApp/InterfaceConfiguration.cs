/*
 * Builds named groupings of device interface entries and a fixed catalog of those entries for the
 * sample app. Each catalog field pairs one or two interface types with a display name and a
 * delegate that constructs the matching user control from the `Brimeto.Ssi.SampleApp.Controls`
 * namespaces. An `InterfaceConfiguration` instance starts with an empty list, and callers fill it
 * with entries from the catalog. The catalog fields are static and read-only, so the same entry
 * objects are shared by every configuration that lists them.
 */
using System.Collections.Generic;
using Brimeto.Ssi.SampleApp.Controls;
using Brimeto.Ssi.SampleApp.Controls.Scanner;
using Brimeto.Ssi.SampleApp.Controls.Subscriptions;
using Brimeto.Ssi.SampleApp.Controls.Vision;

namespace Brimeto.Ssi.SampleApp
{
  internal class InterfaceConfiguration
  {
    /// <summary>
    /// The list is created here, so `Interfaces` is never null on a new instance, even when no
    /// entries are added; `name` is stored as given, with no check for null or empty.
    /// </summary>
    public InterfaceConfiguration(string name)
    {
      Name = name;
      Interfaces = new List<InterfaceInfo>();
    }

    /// <summary>
    /// The private setter fixes the name once construction finishes; only code inside this class
    /// could replace it.
    /// </summary>
    public string Name { get; private set; }

    /// <summary>
    /// Only the list reference is fixed: any holder can add, remove or reorder entries through
    /// `IList`, and the backing `List&lt;T&gt;` accepts duplicates and null without complaint.
    /// </summary>
    public IList<InterfaceInfo> Interfaces { get; private set; }

    #region Interface infos

    /// <summary>
    /// Each entry's `Name` is a plain string that repeats the simple name of its first type
    /// argument. Renaming an interface therefore does not update the string, so the two must be
    /// kept in step by hand. `Control` is a lambda, so no user control is built when these static
    /// fields initialize; a `UC*` instance is created only each time the delegate is invoked.
    /// </summary>
    internal static readonly InterfaceInfo SsiSensorProperties = new InterfaceInfo<Interfaces.SensorProperties.ISsiSensorProperties> { Name = "ISsiSensorProperties", Control = (s, i) => new UCSensorProperties(s, i) };
    internal static readonly InterfaceInfo SsiFirmwareUpdateBeta = new InterfaceInfo<Interfaces.ISsiFirmwareUpdateBeta> { Name = "ISsiFirmwareUpdateBeta", Control = (s, i) => new UCFirmwareUpdate(s, i) };
    /// <summary>
    /// The field name and the `Name` string can differ: here the field is `SsiScan`, while the
    /// string and type are `ISsiScanner`. Search by either one when looking for usages.
    /// </summary>
    internal static readonly InterfaceInfo SsiScan = new InterfaceInfo<Interfaces.Scanner.ISsiScanner> { Name = "ISsiScanner", Control = (s, i) => new UCScanBasic(s, i) };
    internal static readonly InterfaceInfo SsiVision = new InterfaceInfo<Interfaces.Vision.ISsiVision> { Name = "ISsiVision", Control = (s, i) => new UCVision(s, i) };
    internal static readonly InterfaceInfo SsiDebugProcedures = new InterfaceInfo<Interfaces.Debug.ISsiDebugProcedures> { Name = "ISsiDebugProcedures", Control = (s, i) => new UCDebugProcedures(s, i) };
    internal static readonly InterfaceInfo SsiTilt = new InterfaceInfo<Interfaces.Tilt.ISsiTilt> { Name = "ISsiTilt", Control = (s, i) => new UCTilt(s, i) };
    internal static readonly InterfaceInfo SsiTargets = new InterfaceInfo<Interfaces.TotalStation.Targets.ISsiTargets> { Name = "ISsiTargets", Control = (s, i) => new UCTargets(s, i) };
    /// <summary>
    /// The `TotalStation` suffix on the field marks the total station variant, but the string is
    /// just `ISsiIdleAngles`. Any lookup by `Name` must not expect the field's suffix.
    /// </summary>
    internal static readonly InterfaceInfo SsiIdleAnglesTotalStation = new InterfaceInfo<Interfaces.TotalStation.ISsiIdleAngles> { Name = "ISsiIdleAngles", Control = (s, i) => new UCIdleAnglesTotalStation(s, i) };
    /// <summary>
    /// This is the two-type form. The factory takes a third argument `j`, which corresponds to the
    /// second type argument, here `ISsiTargets`. This entry and the next two all pair with
    /// `ISsiTargets`, so their controls are built with both the observation interface and the
    /// targets interface.
    /// </summary>
    internal static readonly InterfaceInfo SsiMeasurementBasic = new InterfaceInfo<Interfaces.TotalStation.Observations.ISsiMeasurement, Interfaces.TotalStation.Targets.ISsiTargets> { Name = "ISsiMeasurement", Control = (s, i, j) => new UCMeasurementBasic(s, i, j) };
    internal static readonly InterfaceInfo SsiTrackingBasic = new InterfaceInfo<Interfaces.TotalStation.Observations.ISsiTracking, Interfaces.TotalStation.Targets.ISsiTargets> { Name = "ISsiTracking", Control = (s, i, j) => new UCTrackingBasic(s, i, j) };
    internal static readonly InterfaceInfo SsiSearchTotalStation = new InterfaceInfo<Interfaces.TotalStation.Search.ISsiSearch, Interfaces.TotalStation.Targets.ISsiTargets> { Name = "ISsiSearch", Control = (s, i, j) => new UCSearchTotalStation(s, i, j) };
    /// <summary>
    /// Unlike `ISsiSearch` above, multi-target search uses the single-type form, so
    /// `UCMultiTargetSearch` receives no `ISsiTargets` argument.
    /// </summary>
    internal static readonly InterfaceInfo SsiMultiTargetSearch = new InterfaceInfo<Interfaces.TotalStation.Search.ISsiMultiTargetSearch> { Name = "ISsiMultiTargetSearch", Control = (s, i) => new UCMultiTargetSearch(s, i) };
    internal static readonly InterfaceInfo SsiTemperature = new InterfaceInfo<Interfaces.ISsiTemperature> { Name = "ISsiTemperature", Control = (s, i) => new UCTemperature(s, i) };
    internal static readonly InterfaceInfo SsiPressure = new InterfaceInfo<Interfaces.ISsiPressure> { Name = "ISsiPressure", Control = (s, i) => new UCPressure(s, i) };
    internal static readonly InterfaceInfo SsiPpmCorrectionParameter = new InterfaceInfo<Interfaces.ISsiPpmCorrectionParameter> { Name = "ISsiPpmCorrectionParameter", Control = (s, i) => new UCPpmCorrectionParameter(s, i) };
    /// <summary>
    /// Two separate radio configuration entries exist, this one and `SsiRadioConfigurationBeta`
    /// further down. They use different interface types and controls, so both can appear side by
    /// side in one configuration.
    /// </summary>
    internal static readonly InterfaceInfo SsiRadioConfiguration = new InterfaceInfo<Interfaces.RadioConfiguration.ISsiRadioConfiguration> { Name = "ISsiRadioConfiguration", Control = (s, i) => new UCRadioConfiguration(s, i) };
    internal static readonly InterfaceInfo SsiServoTotalStation = new InterfaceInfo<Interfaces.Servo.ISsiServo> { Name = "ISsiServo", Control = (s, i) => new UCServoTotalStation(s, i) };
    internal static readonly InterfaceInfo SsiOptionCode = new InterfaceInfo<Interfaces.Gnss.ISsiOptionCode> { Name = "ISsiOptionCode", Control = (s, i) => new UCOptionCode(s, i) };
    internal static readonly InterfaceInfo SsiSubscriptions = new InterfaceInfo<Interfaces.Subscriptions.ISsiSubscriptions> { Name = "ISsiSubscriptions", Control = (s, i) => new UCSubscriptions(s, i)};
    internal static readonly InterfaceInfo SsiSatellites = new InterfaceInfo<Interfaces.Gnss.Satellites.ISsiSatellites> { Name = "ISsiSatellites", Control = (s, i) => new UCSatellites(s, i) };
    internal static readonly InterfaceInfo SsiPositioning = new InterfaceInfo<Interfaces.Gnss.Positioning.ISsiPositioning> { Name = "ISsiPositioning", Control = (s, i) => new UCPositioning(s, i) };
    /// <summary>
    /// The field drops the `Beta` suffix, while the type and `Name` keep it as
    /// `ISsiTiltedMeasurementBeta`.
    /// </summary>
    internal static readonly InterfaceInfo SsiTiltedMeasurement = new InterfaceInfo<Interfaces.Gnss.Positioning.ISsiTiltedMeasurementBeta> { Name = "ISsiTiltedMeasurementBeta", Control = (s, i) => new UCTiltedMeasurementBeta(s, i) };
    /// <summary>
    /// Like the total station pairs, this entry uses the two-type form, but the second type is
    /// `ISsiPositioning`. `UCRTKSurvey` is therefore built with both the RTK survey interface and
    /// the positioning interface. The RTX quick start entry that follows does the same.
    /// </summary>
    internal static readonly InterfaceInfo SsiRtkSurvey = new InterfaceInfo<Interfaces.Gnss.Rtk.ISsiRtkSurvey, Interfaces.Gnss.Positioning.ISsiPositioning> { Name = "ISsiRtkSurvey", Control = (s, i, j) => new UCRTKSurvey(s, i, j) };
    internal static readonly InterfaceInfo SsiRtxQuickStart = new InterfaceInfo<Interfaces.Gnss.RtxQuickStart.ISsiRtxQuickStartBeta, Interfaces.Gnss.Positioning.ISsiPositioning> { Name = "ISsiRtxQuickStartBeta", Control = (s, i, j) => new UCRtxQuickStart(s, i, j) };
    /// <summary>
    /// RTK initialization uses the single-type form and gets no positioning interface, unlike the
    /// RTK survey entry above it.
    /// </summary>
    internal static readonly InterfaceInfo SsiRtkInitialization = new InterfaceInfo<Interfaces.Gnss.RtkInitialization.ISsiRtkInitialization> { Name = "ISsiRtkInitialization", Control = (s, i) => new UCRtkInitialization(s, i) };
    internal static readonly InterfaceInfo SsiAntenna = new InterfaceInfo<Interfaces.Gnss.Antenna.ISsiAntenna> { Name = "ISsiAntenna", Control = (s, i) => new UCAntenna(s, i) };
    internal static readonly InterfaceInfo SsiElectronicBubble = new InterfaceInfo<Interfaces.Gnss.ElectronicBubble.ISsiElectronicBubbleBeta> { Name = "ISsiElectronicBubbleBeta", Control = (s, i) => new UCElectronicBubble(s, i) };
    internal static readonly InterfaceInfo SsiFace = new InterfaceInfo<Interfaces.TotalStation.ISsiFace> { Name = "ISsiFace", Control = (s, i) => new UCFace(s, i) };
    internal static readonly InterfaceInfo SsiStartupConfiguration = new InterfaceInfo<Interfaces.StartupConfiguration.ISsiStartupConfiguration> { Name = "ISsiStartupConfiguration", Control = (s, i) => new UCStartUpConfiguration(s, i) };
    internal static readonly InterfaceInfo SsiJoystick = new InterfaceInfo<Interfaces.Joystick.ISsiJoystick> { Name = "ISsiJoystick", Control = (s, i) => new UCJoystick(s, i) };
    internal static readonly InterfaceInfo SsiTrackLightTotalStation = new InterfaceInfo<Interfaces.TotalStation.ISsiTrackLight> { Name = "ISsiTrackLight", Control = (s, i) => new UCTrackLightTotalStation(s, i) };
    internal static readonly InterfaceInfo SsiReticleTotalStation = new InterfaceInfo<Interfaces.TotalStation.ISsiReticle> { Name = "ISsiReticle", Control = (s, i) => new UCReticleTotalStation(s, i) };
    internal static readonly InterfaceInfo SsiServoFocus = new InterfaceInfo<Interfaces.TotalStation.ISsiServoFocus> { Name = "ISsiServoFocus", Control = (s, i) => new UCServoFocus(s, i) };
    internal static readonly InterfaceInfo SsiReferenceCircle = new InterfaceInfo<Interfaces.TotalStation.ISsiReferenceCircle> { Name = "ISsiReferenceCircle", Control = (s, i) => new UCReferenceCircle(s, i) };
    internal static readonly InterfaceInfo SsiHorizontalAngleAdjustment = new InterfaceInfo<Interfaces.TotalStation.ISsiHorizontalAngleAdjustment> { Name = "ISsiHorizontalAngleAdjustment", Control = (s, i) => new UCHorizontalAngleAdjustment(s, i) };
    internal static readonly InterfaceInfo SsiPower = new InterfaceInfo<Interfaces.Power.ISsiPower> { Name = "ISsiPower", Control = (s, i) => new UCPower(s, i) };
    internal static readonly InterfaceInfo SsiTiltCompensator = new InterfaceInfo<Interfaces.Tilt.ISsiTiltCompensator> { Name = "ISsiTiltCompensator", Control = (s, i) => new UCTiltCompensator(s, i) };
    /// <summary>
    /// The field is named `SsiInstrumentErrors`, but the type and string are `ISsiCorrectionValues`
    /// and the control is `UCTotalStationCorrections`. Searching for the interface name will not
    /// find this field by its own name.
    /// </summary>
    internal static readonly InterfaceInfo SsiInstrumentErrors = new InterfaceInfo<Interfaces.TotalStation.Corrections.ISsiCorrectionValues> { Name = "ISsiCorrectionValues", Control = (s, i) => new UCTotalStationCorrections(s, i) };
    internal static readonly InterfaceInfo SsiServiceInfo = new InterfaceInfo<Interfaces.ServiceInfo.ISsiServiceInfo> { Name = "ISsiServiceInfo", Control = (s, i) => new UCServiceInfo(s, i) };
        /// <summary>
        /// The field name `SsiRtkSurveyLog` differs from the type and string `ISsiDataLogSurvey`,
        /// and the control is `UCDataLog`.
        /// </summary>
        internal static readonly InterfaceInfo SsiRtkSurveyLog = new InterfaceInfo<Interfaces.Gnss.DataLog.ISsiDataLogSurvey> { Name = "ISsiDataLogSurvey", Control = (s, i) => new UCDataLog(s, i) };
    /// <summary>
    /// The short field name `SsiFiles` maps to `ISsiReceiverFiles` and `UCReceiverFiles`.
    /// </summary>
    internal static readonly InterfaceInfo SsiFiles = new InterfaceInfo<Interfaces.Gnss.ReceiverFiles.ISsiReceiverFiles> { Name = "ISsiReceiverFiles", Control = (s, i) => new UCReceiverFiles(s, i) };
    internal static readonly InterfaceInfo SsiSessionInfo = new InterfaceInfo<Interfaces.Gnss.SessionInfo.ISsiSessionInfo> { Name = "ISsiSessionInfo", Control = (s, i) => new UCSessionInfo(s, i) };
    internal static readonly InterfaceInfo SsiCalibration = new InterfaceInfo<Interfaces.Calibration.ISsiCalibration> { Name = "ISsiCalibration", Control = (s, i) => new UCCalibration(s, i) };
    internal static readonly InterfaceInfo SsiWifiConfiguration = new InterfaceInfo<Interfaces.WifiConfiguration.ISsiWifiConfiguration> { Name = "ISsiWifiConfiguration", Control = (s, i) => new UCWifiConfiguration(s, i) };
    internal static readonly InterfaceInfo SsiRadioConfigurationBeta = new InterfaceInfo<Interfaces.RadioConfigurationBeta.ISsiRadioConfigurationBeta> { Name = "ISsiRadioConfigurationBeta", Control = (s, i) => new UCRadioConfigurationBeta(s, i) };
    internal static readonly InterfaceInfo SsiAuthentication = new InterfaceInfo<Interfaces.Authentication.ISsiAuthentication> { Name = "ISsiAuthentication", Control = (s, i) => new UCAuthentication(s, i) };
    /// <summary>
    /// The NMEA output entry keeps `Beta` in both the field and the string. By contrast, the
    /// communication quality control drops it in `UCCommunicationQuality`, while its type and
    /// string keep it.
    /// </summary>
    internal static readonly InterfaceInfo SsiNmeaOutputBeta = new InterfaceInfo<Interfaces.Gnss.NMEAOutput.ISsiNmeaOutputBeta> { Name = "ISsiNmeaOutputBeta", Control = (s, i) => new UCNmeaOutputBeta(s, i) };
    internal static readonly InterfaceInfo SsiCommunicationQualityBeta = new InterfaceInfo<Interfaces.CommunicationQuality.ISsiCommunicationQualityBeta> { Name = "ISsiCommunicationQualityBeta", Control = (s, i) => new UCCommunicationQuality(s, i) };
    internal static readonly InterfaceInfo SsiStatusLight = new InterfaceInfo<Interfaces.StatusLight.ISsiStatusLight> { Name = "ISsiStatusLight", Control = (s, i) => new UCStatusLight(s, i) };
    internal static readonly InterfaceInfo SsiTargetAiming = new InterfaceInfo<Interfaces.TotalStation.TargetAiming.ISsiTargetAimingBeta> { Name = "ISsiTargetAimingBeta", Control = (s, i) => new UCTargetAiming(s, i) };
    /// <summary>
    /// The display entry ends the catalog. As with the others, adding a new entry means supplying
    /// the interface type, a matching `Name` string and a factory whose constructor signature fits
    /// the one-type or two-type form.
    /// </summary>
    internal static readonly InterfaceInfo SsiDisplay = new InterfaceInfo<Interfaces.Display.ISsiDisplayBeta> { Name = "ISsiDisplayBeta", Control = (s, i) => new UCDisplay(s, i) };
    #endregion
  }
}
