// Stand-in for the device SDK's GNSS receiver interfaces other than data logging
// (Brimeto.Ssi.Interfaces.Gnss, its ReceiverFiles, SessionInfo, Satellites, Antenna and
// ElectronicBubble namespaces, Brimeto.Ssi.Interfaces.Subscriptions), the contract type of tilt
// values (Brimeto.Contracts) and the translation namespace (Brimeto.Ssi.Core.Translation).
using System;
using System.Collections.Generic;
using Brimeto.Contracts;
using Brimeto.Ssi.Interfaces.Gnss.DataLog;

namespace Brimeto.Ssi.Interfaces.Gnss
{
    /// <summary>Free memory of the receiver, in bytes.</summary>
    public interface IAvailableMemory
    {
        long Bytes { get; }
    }

    /// <summary>Installs receiver option codes.</summary>
    public interface ISsiOptionCode : ISsiInterface
    {
        IAsyncResult BeginInstallOptionCode(string optionCode, AsyncCallback callback, object state = null);

        void EndInstallOptionCode(IAsyncResult asyncResult);
    }
}

namespace Brimeto.Ssi.Interfaces.Gnss.ReceiverFiles
{
    public interface IReceiverFileInfo
    {
        string FileName { get; }

        DateTime Created { get; }

        /// <summary>Size in bytes.</summary>
        long Size { get; }
    }

    public interface IReceiverFileList
    {
        IEnumerable<IReceiverFileInfo> ReceiverFiles { get; }

        /// <summary>Free memory, in bytes.</summary>
        long AvailableMemory { get; }
    }

    public class FileImportProgressEventArgs : EventArgs
    {
        public FileImportProgressEventArgs(int progress)
        {
            Progress = progress;
        }

        /// <summary>Percent done, 0 to 100.</summary>
        public int Progress { get; private set; }
    }

    public class DeleteFilesProgressEventArgs : EventArgs
    {
        public DeleteFilesProgressEventArgs(int progress)
        {
            Progress = progress;
        }

        /// <summary>Percent done, 0 to 100.</summary>
        public int Progress { get; private set; }
    }

    public interface ISsiReceiverFiles : ISsiInterface
    {
        event EventHandler<FileImportProgressEventArgs> FileImportProgress;

        event EventHandler<DeleteFilesProgressEventArgs> DeleteFilesProgress;

        IAsyncResult BeginReadFileList(AsyncCallback callback, object state = null);

        IReceiverFileList EndReadFileList(IAsyncResult asyncResult);

        /// <summary>Copies a file of the receiver into a folder of this computer.</summary>
        IAsyncResult BeginImportFile(IReceiverFileInfo file, string folder, AsyncCallback callback, object state = null);

        void EndImportFile(IAsyncResult asyncResult);

        IAsyncResult BeginCancelImport(AsyncCallback callback, object state = null);

        void EndCancelImport(IAsyncResult asyncResult);

        IAsyncResult BeginDeleteFile(IReceiverFileInfo file, AsyncCallback callback, object state = null);

        void EndDeleteFile(IAsyncResult asyncResult);

        IAsyncResult BeginDeleteAllFiles(AsyncCallback callback, object state = null);

        void EndDeleteAllFiles(IAsyncResult asyncResult);

        IAsyncResult BeginCancelDeleteAllFiles(AsyncCallback callback, object state = null);

        void EndCancelDeleteAllFiles(IAsyncResult asyncResult);
    }
}

namespace Brimeto.Ssi.Interfaces.Gnss.SessionInfo
{
    /// <summary>The logged sessions, each a set of log information.</summary>
    public class SessionListContainer
    {
        public SessionListContainer(IEnumerable<ILogInfoContainer> sessionInfo)
        {
            SessionInfo = sessionInfo;
        }

        public IEnumerable<ILogInfoContainer> SessionInfo { get; private set; }
    }

    public interface ISsiSessionInfo : ISsiInterface
    {
        IAsyncResult BeginReadSessionList(AsyncCallback callback, object state = null);

        SessionListContainer EndReadSessionList(IAsyncResult asyncResult);

        IAsyncResult BeginDeleteSession(ILogSessionName session, AsyncCallback callback, object state = null);

        void EndDeleteSession(IAsyncResult asyncResult);
    }
}

namespace Brimeto.Ssi.Interfaces.Gnss.Satellites
{
    public enum SatelliteType
    {
        GPS,
        Glonass,
        Galileo,
        BeiDou,
        QZSS,
    }

    public interface ISatellite
    {
        SatelliteType SatelliteType { get; }

        char SatelliteTypeChar { get; }

        int Number { get; }

        /// <summary>Azimuth, in radians.</summary>
        double Azimuth { get; }

        /// <summary>Elevation, in radians.</summary>
        double Elevation { get; }

        bool Enabled { get; }
    }

    public interface ISatelliteContainer
    {
        IList<ISatellite> Satellites { get; }
    }

    public class SatelliteUpdateEventArgs : EventArgs
    {
        public SatelliteUpdateEventArgs(ISatelliteContainer satelliteContainer)
        {
            SatelliteContainer = satelliteContainer;
        }

        public ISatelliteContainer SatelliteContainer { get; private set; }
    }

    public enum SatelliteMaskParameterType
    {
        MinElevation,
        TrackGPS,
        TrackGlonass,
        TrackGalileo,
        TrackBeiDou,
        TrackQZSS,
        TrackL2C,
        TrackL5,
    }

    public interface ISatelliteMaskParameter
    {
        SatelliteMaskParameterType Type { get; }
    }

    /// <summary>Lowest elevation tracked, in degrees.</summary>
    public interface ISatelliteMaskParameterMinElevation : ISatelliteMaskParameter
    {
        double MinElevation { get; set; }

        double MinElevationMinimum { get; }

        double MinElevationMaximum { get; }
    }

    public interface ISatelliteMaskParameterTrackGPS : ISatelliteMaskParameter
    {
        bool TrackGPS { get; set; }
    }

    public interface ISatelliteMaskParameterTrackGlonass : ISatelliteMaskParameter
    {
        bool TrackGlonass { get; set; }
    }

    public interface ISatelliteMaskParameterTrackGalileo : ISatelliteMaskParameter
    {
        bool TrackGalileo { get; set; }
    }

    public interface ISatelliteMaskParameterTrackBeiDou : ISatelliteMaskParameter
    {
        bool TrackBeiDou { get; set; }
    }

    public interface ISatelliteMaskParameterTrackQZSS : ISatelliteMaskParameter
    {
        bool TrackQZSS { get; set; }
    }

    public interface ISatelliteMaskParameterTrackL2C : ISatelliteMaskParameter
    {
        bool TrackL2C { get; set; }
    }

    public interface ISatelliteMaskParameterTrackL5 : ISatelliteMaskParameter
    {
        bool TrackL5 { get; set; }
    }

    public class SatelliteMask
    {
        public SatelliteMask(List<ISatelliteMaskParameter> parameters)
        {
            Parameters = parameters;
        }

        public List<ISatelliteMaskParameter> Parameters { get; private set; }
    }

    public interface ISsiSatellites : ISsiInterface
    {
        event EventHandler<StreamingStateChangedEventArgs> StreamingStateChanged;

        event EventHandler<SatelliteUpdateEventArgs> SatellitesUpdate;

        StreamingState CurrentStreamingState { get; }

        IEnumerable<SatelliteType> ListSupportedSatelliteTypes();

        IEnumerable<SatelliteMaskParameterType> ListSupportedSatelliteMaskParameterTypes();

        /// <summary>A parameter of the type holding the receiver's current value.</summary>
        ISatelliteMaskParameter CreateSatelliteMaskParameter(SatelliteMaskParameterType type);

        void StartSatelliteStreaming();

        void StopSatelliteStreaming();

        void SetSatelliteEnabled(ISatellite satellite, bool enabled);

        IAsyncResult BeginGetSatelliteMask(AsyncCallback callback, object state);

        SatelliteMask EndGetSatelliteMask(IAsyncResult asyncResult);

        IAsyncResult BeginSetSatelliteMask(SatelliteMask mask, AsyncCallback callback, object state);

        void EndSetSatelliteMask(IAsyncResult asyncResult);
    }
}

namespace Brimeto.Ssi.Interfaces.Gnss.Antenna
{
    public enum AntennaType
    {
        Internal,
        External,
    }

    public interface IAntenna
    {
        AntennaType Type { get; }
    }

    public interface IAntennaInternal : IAntenna
    {
        int ID { get; }

        string SerialNumber { get; }
    }

    public interface IAntennaExternal : IAntenna
    {
        int ID { get; set; }

        string SerialNumber { get; set; }
    }

    public interface ISsiAntenna : ISsiInterface
    {
        IEnumerable<AntennaType> ListSupportedAntennaTypes();

        IAsyncResult BeginGetAntenna(AntennaType type, AsyncCallback callback, object state = null);

        IAntenna EndGetAntenna(IAsyncResult asyncResult);

        /// <summary>Stores the external antenna; it is used from then on.</summary>
        IAsyncResult BeginSetAntenna(IAntennaExternal antenna, AsyncCallback callback, object state = null);

        void EndSetAntenna(IAsyncResult asyncResult);
    }
}

namespace Brimeto.Ssi.Interfaces.Subscriptions
{
    public enum SubscriptionType
    {
        FirmwareUpdates,
        CorrectionService,
    }

    public interface ISubscription
    {
        SubscriptionType Type { get; }

        DateTime StartDate { get; }

        DateTime ExpirationDate { get; }
    }

    public interface ISsiSubscriptions : ISsiInterface
    {
        IEnumerable<SubscriptionType> ListSupportedSubscriptionTypes();

        bool HasSubscription(SubscriptionType type);

        ISubscription GetSubscription(SubscriptionType type);
    }
}

namespace Brimeto.Contracts
{
    /// <summary>Tilt about the X and Y axes, in radians.</summary>
    public class TiltXY
    {
        public TiltXY(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; private set; }

        public double Y { get; private set; }
    }
}

namespace Brimeto.Ssi.Interfaces.Gnss.ElectronicBubble
{
    public enum ElectronicBubbleState
    {
        Level,
        NotLevel,
        CalibrationExpired,
    }

    public enum TiltRate
    {
        Rate1Hz,
        Rate5Hz,
        Rate10Hz,
    }

    public class ElectronicBubbleStateChangedEventArgs : EventArgs
    {
        public ElectronicBubbleStateChangedEventArgs(ElectronicBubbleState electronicBubbleState)
        {
            ElectronicBubbleState = electronicBubbleState;
        }

        public ElectronicBubbleState ElectronicBubbleState { get; private set; }
    }

    public class TiltValuesChangedEventArgs : EventArgs
    {
        public TiltValuesChangedEventArgs(TiltXY tiltValues)
        {
            TiltValues = tiltValues;
        }

        public TiltXY TiltValues { get; private set; }
    }

    public class CalibrationAgeInformation
    {
        public CalibrationAgeInformation(DateTime lastCalibration, int calibrationAgeLimit)
        {
            LastCalibration = lastCalibration;
            CalibrationAgeLimit = calibrationAgeLimit;
        }

        /// <summary>Time of the last calibration (GPS time).</summary>
        public DateTime LastCalibration { get; private set; }

        /// <summary>Age after which the calibration expires, in hours.</summary>
        public int CalibrationAgeLimit { get; private set; }
    }

    public interface ISsiElectronicBubbleBeta : ISsiInterface
    {
        event EventHandler<ElectronicBubbleStateChangedEventArgs> ElectronicBubbleStateChanged;

        event EventHandler<TiltValuesChangedEventArgs> TiltValuesChanged;

        event EventHandler<StreamingStateChangedEventArgs> StreamingStateChanged;

        ElectronicBubbleState ElectronicBubbleState { get; }

        StreamingState StreamingState { get; }

        IAsyncResult BeginStartStreamingTiltValues(TiltRate rate, AsyncCallback callback, object state = null);

        void EndStartStreamingTiltValues(IAsyncResult asyncResult);

        IAsyncResult BeginStopStreamingTiltValues(AsyncCallback callback, object state = null);

        void EndStopStreamingTiltValues(IAsyncResult asyncResult);

        IAsyncResult BeginGetTiltValues(AsyncCallback callback, object state = null);

        TiltXY EndGetTiltValues(IAsyncResult asyncResult);

        IAsyncResult BeginGetCalibrationAgeInformation(AsyncCallback callback, object state = null);

        CalibrationAgeInformation EndGetCalibrationAgeInformation(IAsyncResult asyncResult);

        IAsyncResult BeginSetCalibrationAgeLimit(int hours, AsyncCallback callback, object state = null);

        void EndSetCalibrationAgeLimit(IAsyncResult asyncResult);
    }
}

namespace Brimeto.Ssi.Core.Translation
{
    /// <summary>Placeholder: the application imports this namespace and uses nothing of it.</summary>
    internal static class TranslationNamespace
    {
    }
}
