// Stand-in for the device SDK's GNSS data logging (Brimeto.Ssi.Interfaces.Gnss.DataLog): survey log
// sessions, their settings and parameters, and the log information a session reports.
using System;
using System.Collections.Generic;
using System.Linq;
using Brimeto.Ssi.Interfaces.Gnss.Antenna;
using Brimeto.Ssi.Interfaces.Gnss.ReceiverFiles;

namespace Brimeto.Ssi.Interfaces.Gnss.DataLog
{
    public enum SurveyLogSessionType
    {
        Static,
        StaticSingle,
        FastStatic,
        UnoccupiedExteriorOrientation,
        OccupiedExteriorOrientation,
    }

    public enum LogParameterType
    {
        LogStartTime,
        LogDuration,
        LogInterval,
        LogPointName,
        LogPointCode,
        LogAntennaHeight,
        LogFastStaticTime,
    }

    public enum MeasurementMethod
    {
        Vertical,
        POLE,
    }

    public class AntennaHeightConfiguration
    {
        public AntennaHeightConfiguration(double antennaHeight, MeasurementMethod measurementMethod)
        {
            AntennaHeight = antennaHeight;
            MeasurementMethod = measurementMethod;
        }

        /// <summary>Antenna height in meters.</summary>
        public double AntennaHeight { get; private set; }

        public MeasurementMethod MeasurementMethod { get; private set; }
    }

    public interface ILogParameter
    {
        LogParameterType Type { get; }
    }

    public interface ILogStartTimeParameter : ILogParameter
    {
        /// <summary>Start of logging, UTC.</summary>
        DateTime StartTime { get; set; }
    }

    public interface ILogDurationParameter : ILogParameter
    {
        /// <summary>Logging duration in seconds; 0 logs until the survey ends.</summary>
        uint Duration { get; set; }
    }

    public interface ILogIntervalParameter : ILogParameter
    {
        /// <summary>Epoch interval in seconds.</summary>
        double Interval { get; set; }
    }

    public interface ILogPointNameParameter : ILogParameter
    {
        string Name { get; set; }
    }

    public interface ILogPointCodeParameter : ILogParameter
    {
        string Code { get; set; }
    }

    public interface ILogAntennaHeightParameter : ILogParameter
    {
        AntennaHeightConfiguration HeightConfiguration { get; set; }
    }

    public interface ILogFastStaticTimeParameter : ILogParameter
    {
        uint Time4SV { get; set; }

        uint Time5SV { get; set; }

        uint Time6SV { get; set; }
    }

    /// <summary>The settings a survey or a measurement is started with: its type and parameters.</summary>
    public class LogSettings
    {
        private readonly List<ILogParameter> _parameters = new List<ILogParameter>();

        public LogSettings(SurveyLogSessionType logSessionType)
        {
            LogSessionType = logSessionType;
        }

        public LogSettings(SurveyLogSessionType logSessionType, ILogIntervalParameter interval)
            : this(logSessionType)
        {
            Add(interval);
        }

        public SurveyLogSessionType LogSessionType { get; private set; }

        /// <summary>Adds a parameter; one of the same type replaces it.</summary>
        public void Add(ILogParameter parameter)
        {
            _parameters.RemoveAll(p => p.Type == parameter.Type);
            _parameters.Add(parameter);
        }

        public bool HasLogParameter<T>(LogParameterType type) where T : class, ILogParameter
        {
            return _parameters.Any(p => p.Type == type && p is T);
        }

        public T GetLogParameter<T>(LogParameterType type) where T : class, ILogParameter
        {
            var parameter = _parameters.FirstOrDefault(p => p.Type == type) as T;
            if (parameter == null)
            {
                throw new SsiException("The settings have no parameter " + type + ".");
            }

            return parameter;
        }
    }

    public enum LoggingInfoType
    {
        LogState,
        PointName,
        AntennaHeight,
        SessionState,
        SurveyMode,
        SurveyType,
        LogFileInfo,
        LogStartTime,
        StaticEpochs,
        LoggingTime,
        LoggingTimeFastStatic,
        LogTimeToGo,
        SurveyMotionState,
        AvailableMemory,
        SessionName,
        EpochInterval,
        ElevationMask,
        Antenna,
    }

    public enum LogActivityState
    {
        Idle,
        Waiting,
        Logging,
    }

    public enum LogSessionState
    {
        Waiting,
        Running,
        Finished,
    }

    public enum SurveyMode
    {
        Static,
        Kinematic,
    }

    public enum SurveyMotionState
    {
        Static,
        Moving,
    }

    public interface ILogState
    {
        LogActivityState LogActivityState { get; }
    }

    public interface ILogSessionState
    {
        LogSessionState SessionState { get; }
    }

    public interface ILogSurveyMode
    {
        SurveyMode SurveyMode { get; }
    }

    public interface ILogSurveyType
    {
        SurveyLogSessionType SurveyType { get; }
    }

    public interface ILogSurveyMotionState
    {
        SurveyMotionState SurveyMotionState { get; }
    }

    public interface ILogPointName
    {
        string Name { get; }
    }

    public interface ILogSessionName
    {
        string Name { get; }
    }

    public interface ILogAntennaHeight
    {
        AntennaHeightConfiguration HeightConfiguration { get; }
    }

    public interface ILogFileInfo
    {
        IReceiverFileInfo ReceiverFileInfo { get; }
    }

    public interface ILogStartTime
    {
        DateTime StartTime { get; }
    }

    public interface ILogStaticEpochs
    {
        uint Epochs { get; }
    }

    /// <summary>Time logged, in seconds.</summary>
    public interface ILogTime
    {
        double Time { get; }
    }

    /// <summary>Time left to log, in seconds.</summary>
    public interface ILogTimeToGo
    {
        double Time { get; }
    }

    /// <summary>Occupation times needed with 4, 5 and 6+ satellites, in seconds.</summary>
    public interface ILogTimeFastStatic
    {
        uint Time4SV { get; }

        uint Time5SV { get; }

        uint Time6SV { get; }
    }

    /// <summary>Epoch interval, in seconds.</summary>
    public interface ILogInterval
    {
        double Interval { get; }
    }

    /// <summary>Elevation mask, in degrees.</summary>
    public interface ILogElevationMask
    {
        double ElevationMask { get; }
    }

    public interface ILogAntenna
    {
        IAntenna Antenna { get; }
    }

    /// <summary>A set of log information items, each under its type.</summary>
    public interface ILogInfoContainer
    {
        bool HasLogInfo<T>(LoggingInfoType type) where T : class;

        T GetLogInfo<T>(LoggingInfoType type) where T : class;
    }

    public class LogInfoUpdateEventArgs : EventArgs
    {
        public LogInfoUpdateEventArgs(ILogInfoContainer logInfoContainer)
        {
            LogInfoContainer = logInfoContainer;
        }

        public ILogInfoContainer LogInfoContainer { get; private set; }
    }

    public interface ISurveyLogSession
    {
        event EventHandler<LogInfoUpdateEventArgs> LogInfoUpdate;

        SurveyLogSessionType SurveyLogSessionType { get; }
    }

    public interface IStaticSingleSurveyLogSession : ISurveyLogSession
    {
    }

    /// <summary>A fast-static session: points are occupied one by one with start, store and cancel.</summary>
    public interface IFastStaticSurveyLogSession : ISurveyLogSession
    {
        LogSettings CurrentLogSettings { get; }

        bool IsSupportedSessionLogParameterType(LogParameterType type);

        T CreateSessionLogParameter<T>(LogParameterType type) where T : class, ILogParameter;

        IAsyncResult BeginStartMeasurement(LogSettings settings, AsyncCallback callback, object state = null);

        void EndStartMeasurement(IAsyncResult asyncResult);

        IAsyncResult BeginStoreMeasurement(LogSettings settings, AsyncCallback callback, object state = null);

        void EndStoreMeasurement(IAsyncResult asyncResult);

        IAsyncResult BeginCancelMeasurement(LogSettings settings, AsyncCallback callback, object state = null);

        void EndCancelMeasurement(IAsyncResult asyncResult);
    }

    public interface ISsiDataLogSurvey : ISsiInterface
    {
        /// <summary>Settings of the last survey started, or null.</summary>
        LogSettings CurrentLogSettings { get; }

        /// <summary>The survey that is logging, or null.</summary>
        ISurveyLogSession RunningSurveyLogSession { get; }

        IEnumerable<SurveyLogSessionType> ListSupportedSessionTypes();

        bool IsSupported(SurveyLogSessionType sessionType, LogParameterType parameterType);

        T CreateLogParameter<T>(LogParameterType type) where T : class, ILogParameter;

        IAsyncResult BeginStartSurvey(LogSettings settings, AsyncCallback callback, object state = null);

        ISurveyLogSession EndStartSurvey(IAsyncResult asyncResult);

        IAsyncResult BeginEndSurvey(AsyncCallback callback, object state = null);

        void EndEndSurvey(IAsyncResult asyncResult);
    }
}
