// Stand-in for the device SDK's RTK survey (Brimeto.Ssi.Interfaces.Gnss.Rtk): the survey
// interface, its link parameters and correction data sources, the events of a running survey and
// the failures a start reports.
using System;
using System.Collections.Generic;
using Brimeto.Ssi.Interfaces.Gnss;

namespace Brimeto.Ssi.Interfaces.Gnss.Rtk
{
    public interface ISsiRtkSurvey : ISsiInterface
    {
        event EventHandler<SurveyStateChangedEventArgs> SurveyStateChanged;

        event EventHandler<ReferenceStationUpdateEventArgs> ReferenceStationUpdated;

        event EventHandler<XFillStateChangedEventArgs> XFillStateChanged;

        event EventHandler<DatumRtcmParametersEventArgs> DatumRTCMParametersUpdate;

        event EventHandler<DatumRtcmGridResidualsEventArgs> DatumRTCMGridResidualsUpdate;

        SurveyState SurveyState { get; }

        /// <summary>The settings of the last start; null before the first one.</summary>
        SurveySettings SurveySettings { get; }

        IEnumerable<LinkParameterType> ListSupportedLinkParameterTypes();

        IEnumerable<CorrectionDataSourceType> ListSupportedCorrectionDataSourceTypes(LinkParameterType linkParameterType);

        IEnumerable<RtkFeatureType> ListSupportedRtkFeatureTypes(CorrectionDataSourceType correctionDataSourceType);

        ILinkParameter CreateLinkParameter(LinkParameterType linkParameterType);

        ICorrectionDataSource CreateCorrectionDataSource(CorrectionDataSourceType correctionDataSourceType);

        IAsyncResult BeginStartSurvey(SurveySettings settings, AsyncCallback callback, object state = null);

        void EndStartSurvey(IAsyncResult asyncResult);

        void CancelStartSurvey();

        IAsyncResult BeginEndSurvey(AsyncCallback callback, object state = null);

        void EndEndSurvey(IAsyncResult asyncResult);

        IAsyncResult BeginDisconnectCorrectionSource(LinkParameterType linkParameterType, AsyncCallback callback, object state = null);

        void EndDisconnectCorrectionSource(IAsyncResult asyncResult);
    }

    public enum SurveyState
    {
        Uninitialized,
        Connecting,
        Surveying,
    }

    public enum LinkParameterType
    {
        ControllerInternet,
        ReceiverModem,
        Radio,
    }

    public enum CorrectionDataSourceType
    {
        NTRIP,
        DirectIP,
        RadioBroadcast,
    }

    public enum RtkFeatureType
    {
        XFill,
    }

    public enum XFillState
    {
        Inactive,
        Ready,
        Active,
    }

    public interface ILinkParameter
    {
        LinkParameterType Type { get; }
    }

    public interface ICorrectionDataSource
    {
        CorrectionDataSourceType Type { get; }
    }

    public interface IRtkFeature
    {
        RtkFeatureType Type { get; }
    }

    /// <summary>A feature switched on by its presence in the survey settings.</summary>
    public class RtkFeature : IRtkFeature
    {
        public RtkFeature(RtkFeatureType type)
        {
            Type = type;
        }

        public RtkFeatureType Type { get; private set; }
    }

    /// <summary>The controller's own internet connection carries the corrections.</summary>
    public interface ILinkParameterControllerInternetSettings : ILinkParameter
    {
        event EventHandler ConnectionLost;
    }

    /// <summary>The receiver's modem carries the corrections.</summary>
    public interface ILinkParameterReceiverModemSettings : ILinkParameter
    {
        string AccessPointName { get; set; }

        string Pin { get; set; }
    }

    public interface ILinkParameterRadioSettings : ILinkParameter
    {
        int Channel { get; set; }

        decimal Frequency { get; set; }
    }

    public interface ICorrectionDataSourceNTRIPSettings : ICorrectionDataSource
    {
        /// <summary>Raised on the starting thread when no mount point is set.</summary>
        event EventHandler<MountPointRequestedEventArgs> MountPointRequested;

        string Host { get; set; }

        int Port { get; set; }

        string MountPoint { get; set; }

        string User { get; set; }

        string Password { get; set; }
    }

    public interface ICorrectionDataSourceDirectIPSettings : ICorrectionDataSource
    {
        string Host { get; set; }

        int Port { get; set; }
    }

    public interface ICorrectionDataSourceRadioBroadcastSettings : ICorrectionDataSource
    {
        int BaseStationId { get; set; }
    }

    public class MountPointRequestedEventArgs : EventArgs
    {
        public MountPointRequestedEventArgs(Func<IEnumerable<string>> loadMountPointSourceTable)
        {
            LoadMountPointSourceTable = loadMountPointSourceTable;
        }

        /// <summary>Reads the caster's source table: the names of its mount points.</summary>
        public Func<IEnumerable<string>> LoadMountPointSourceTable { get; private set; }

        /// <summary>The mount point to use; set by the handler.</summary>
        public string MountPoint { get; set; }
    }

    public class SurveySettings
    {
        public SurveySettings(ILinkParameter linkParameter, ICorrectionDataSource correctionDataSource, IEnumerable<IRtkFeature> rtkFeatures)
        {
            LinkParameter = linkParameter;
            CorrectionDataSource = correctionDataSource;
            RtkFeatures = rtkFeatures ?? new IRtkFeature[0];
        }

        public ILinkParameter LinkParameter { get; private set; }

        public ICorrectionDataSource CorrectionDataSource { get; private set; }

        public IEnumerable<IRtkFeature> RtkFeatures { get; private set; }
    }

    public class SurveyStateChangedEventArgs : EventArgs
    {
        public SurveyStateChangedEventArgs(SurveyState surveyState)
        {
            SurveyState = surveyState;
        }

        public SurveyState SurveyState { get; private set; }
    }

    public class XFillStateChangedEventArgs : EventArgs
    {
        public XFillStateChangedEventArgs(XFillState state)
        {
            State = state;
        }

        public XFillState State { get; private set; }
    }

    public class AdvancedBaseData
    {
        public string Code { get; set; }

        public int AntennaId { get; set; }
    }

    public class ReferenceStation
    {
        public Coordinates Coordinates { get; set; }

        public string Name { get; set; }

        public int ID { get; set; }

        public double AntennaHeight { get; set; }

        /// <summary>Null when the base sends no advanced data.</summary>
        public AdvancedBaseData AdvancedBaseData { get; set; }
    }

    public class ReferenceStationUpdateEventArgs : EventArgs
    {
        public ReferenceStationUpdateEventArgs(ReferenceStation referenceStation)
        {
            ReferenceStation = referenceStation;
        }

        public ReferenceStation ReferenceStation { get; private set; }
    }

    /// <summary>Datum transformation parameters broadcast by the correction source (RTCM 1021/1022).</summary>
    public interface IDatumRtcmParameters
    {
        int MessageNumber { get; }
        int SourceNameCounter { get; }
        string SourceName { get; }
        string SourceKey { get; }
        int TargetNameCounter { get; }
        string TargetName { get; }
        string TargetKey { get; }
        int SystemIDNumber { get; }
        int InvolvedTransformationMessages { get; }
        int PlateNumber { get; }
        int ComputationIndicator { get; }
        int HeightIndicator { get; }
        double ValidAreaLatOrigin { get; }
        double ValidAreaLongOrigin { get; }
        double ValidAreaLatExtents { get; }
        double ValidAreaLongExtents { get; }
        double DX { get; }
        double DY { get; }
        double DZ { get; }
        double RX { get; }
        double RY { get; }
        double RZ { get; }
        double SF { get; }
        double MoloBadekasX { get; }
        double MoloBadekasY { get; }
        double MoloBadekasZ { get; }
        double SourceSemiMajorAxis { get; }
        double SourceSemiMinorAxis { get; }
        double TargetSemiMajorAxis { get; }
        double TargetSemiMinorAxis { get; }
        int Horz7PQualityIndicator { get; }
        int Vert7PQualityIndicator { get; }
    }

    /// <summary>Datum grid residuals broadcast by the correction source (RTCM 1023).</summary>
    public interface IDatumRtcmGridResiduals
    {
        int MessageNumber { get; }
        int SystemIDNumber { get; }
        int HorizontalShiftIndicator { get; }
        int VerticalShiftIndicator { get; }
        double GridAreaLatOrigin { get; }
        double GridAreaLongOrigin { get; }
        double GridAreaLatSpacing { get; }
        double GridAreaLongSpacing { get; }
        double MeanLatOffset { get; }
        double MeanLongOffset { get; }
        double MeanAltOffset { get; }
        IEnumerable<double> LatOffsets { get; }
        IEnumerable<double> LongOffsets { get; }
        IEnumerable<double> AltOffsets { get; }
        int HorizontalInterpolationMethod { get; }
        int VerticalInterpolationMethod { get; }
        int HorizontalGridQualityIndicator { get; }
        int VerticalGridQualityIndicator { get; }
        int ModifiedJulianDate { get; }
    }

    public class DatumRtcmParametersEventArgs : EventArgs
    {
        public DatumRtcmParametersEventArgs(IDatumRtcmParameters parameters)
        {
            DatumRTCMParameters = parameters;
        }

        public IDatumRtcmParameters DatumRTCMParameters { get; private set; }
    }

    public class DatumRtcmGridResidualsEventArgs : EventArgs
    {
        public DatumRtcmGridResidualsEventArgs(IDatumRtcmGridResiduals residuals)
        {
            DatumRTCMGridResiduals = residuals;
        }

        public IDatumRtcmGridResiduals DatumRTCMGridResiduals { get; private set; }
    }

    /// <summary>The controller has no internet connection.</summary>
    public class InternetNotConnectedException : SsiException
    {
        public InternetNotConnectedException(string message) : base(message)
        {
        }
    }

    public class GSMModemException : SsiException
    {
        public GSMModemException(string message) : base(message)
        {
        }

        public bool IsLinkDown { get; set; }

        public bool IsSimCardNotDetected { get; set; }

        public bool IsSimCardLocked { get; set; }
    }

    public class NTRIPSetupException : SsiException
    {
        public NTRIPSetupException(string message) : base(message)
        {
        }

        public bool HasSetupFailed { get; set; }

        public bool IsAuthorizationFaulty { get; set; }

        public bool IsMountpointWrong { get; set; }
    }
}
