// Stand-in for the GNSS receiver's data logging, logged sessions and receiver files: a survey
// writes a log file (a header of the session's settings, then one line per epoch) into the
// receiver's file folder under SimInstrument.DataFolder; the session list is read from those
// headers, and the file list from the folder.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Brimeto.Ssi.Interfaces.Gnss;
using Brimeto.Ssi.Interfaces.Gnss.Antenna;
using Brimeto.Ssi.Interfaces.Gnss.DataLog;
using Brimeto.Ssi.Interfaces.Gnss.ReceiverFiles;
using Brimeto.Ssi.Interfaces.Gnss.SessionInfo;

namespace Brimeto.Ssi.Simulation.GnssB
{
    /// <summary>One log parameter of any type; the type says which of its values is meant.</summary>
    internal class SimLogParameter : ILogStartTimeParameter, ILogDurationParameter, ILogIntervalParameter,
        ILogPointNameParameter, ILogPointCodeParameter, ILogAntennaHeightParameter, ILogFastStaticTimeParameter
    {
        public SimLogParameter(LogParameterType type)
        {
            Type = type;
            Name = string.Empty;
            Code = string.Empty;
            HeightConfiguration = new AntennaHeightConfiguration(0, MeasurementMethod.Vertical);
        }

        public LogParameterType Type { get; private set; }

        public DateTime StartTime { get; set; }

        public uint Duration { get; set; }

        public double Interval { get; set; }

        public string Name { get; set; }

        public string Code { get; set; }

        public AntennaHeightConfiguration HeightConfiguration { get; set; }

        public uint Time4SV { get; set; }

        public uint Time5SV { get; set; }

        public uint Time6SV { get; set; }

        public static T Create<T>(LogParameterType type) where T : class, ILogParameter
        {
            var parameter = new SimLogParameter(type) as T;
            if (parameter == null || !IsOfType(type, typeof(T)))
            {
                throw new SsiException("A " + type + " parameter is no " + typeof(T).Name + ".");
            }

            return parameter;
        }

        private static bool IsOfType(LogParameterType type, Type requested)
        {
            var types = new Dictionary<LogParameterType, Type>
            {
                { LogParameterType.LogStartTime, typeof(ILogStartTimeParameter) },
                { LogParameterType.LogDuration, typeof(ILogDurationParameter) },
                { LogParameterType.LogInterval, typeof(ILogIntervalParameter) },
                { LogParameterType.LogPointName, typeof(ILogPointNameParameter) },
                { LogParameterType.LogPointCode, typeof(ILogPointCodeParameter) },
                { LogParameterType.LogAntennaHeight, typeof(ILogAntennaHeightParameter) },
                { LogParameterType.LogFastStaticTime, typeof(ILogFastStaticTimeParameter) },
            };
            return requested.IsAssignableFrom(types[type]);
        }
    }

    /// <summary>One item of log information; the container's key says which of its values is meant.</summary>
    internal class SimLogInfo : ILogState, ILogSessionState, ILogSurveyMode, ILogSurveyType, ILogSurveyMotionState,
        ILogPointName, ILogSessionName, ILogAntennaHeight, ILogFileInfo, ILogStartTime, ILogStaticEpochs, ILogTime,
        ILogTimeToGo, ILogTimeFastStatic, ILogInterval, ILogElevationMask, ILogAntenna, IAvailableMemory
    {
        public LogActivityState LogActivityState { get; set; }

        public LogSessionState SessionState { get; set; }

        public SurveyMode SurveyMode { get; set; }

        public SurveyLogSessionType SurveyType { get; set; }

        public SurveyMotionState SurveyMotionState { get; set; }

        public string Name { get; set; }

        public AntennaHeightConfiguration HeightConfiguration { get; set; }

        public IReceiverFileInfo ReceiverFileInfo { get; set; }

        public DateTime StartTime { get; set; }

        public uint Epochs { get; set; }

        public double Time { get; set; }

        public uint Time4SV { get; set; }

        public uint Time5SV { get; set; }

        public uint Time6SV { get; set; }

        public double Interval { get; set; }

        public double ElevationMask { get; set; }

        public IAntenna Antenna { get; set; }

        public long Bytes { get; set; }
    }

    internal class SimLogInfoContainer : ILogInfoContainer
    {
        private readonly Dictionary<LoggingInfoType, SimLogInfo> _items = new Dictionary<LoggingInfoType, SimLogInfo>();

        public SimLogInfoContainer Add(LoggingInfoType type, SimLogInfo info)
        {
            _items[type] = info;
            return this;
        }

        public bool HasLogInfo<T>(LoggingInfoType type) where T : class
        {
            return _items.ContainsKey(type);
        }

        public T GetLogInfo<T>(LoggingInfoType type) where T : class
        {
            SimLogInfo info;
            if (!_items.TryGetValue(type, out info))
            {
                throw new SsiException("No log information " + type + ".");
            }

            return (T)(object)info;
        }
    }

    internal class SimReceiverFileInfo : IReceiverFileInfo, IReceiverFileList
    {
        public string FileName { get; set; }

        public DateTime Created { get; set; }

        public long Size { get; set; }

        public IEnumerable<IReceiverFileInfo> ReceiverFiles { get; set; }

        public long AvailableMemory { get; set; }

        public static SimReceiverFileInfo Of(string path)
        {
            var info = new FileInfo(path);
            return new SimReceiverFileInfo { FileName = info.Name, Created = info.CreationTime, Size = info.Length };
        }
    }

    /// <summary>The header of a log file: the session's settings as key=value lines starting with '#'.</summary>
    internal class SimLogHeader
    {
        public readonly Dictionary<string, string> Values = new Dictionary<string, string>();

        public string this[string key]
        {
            get { string value; return Values.TryGetValue(key, out value) ? value : string.Empty; }
            set { Values[key] = value ?? string.Empty; }
        }

        public double Number(string key)
        {
            double value;
            return double.TryParse(this[key], NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        /// <summary>Epoch lines after the header.</summary>
        public int Epochs { get; private set; }

        public static SimLogHeader Read(string path)
        {
            var header = new SimLogHeader();
            foreach (var line in File.ReadAllLines(path))
            {
                if (line.StartsWith("#", StringComparison.Ordinal))
                {
                    var split = line.IndexOf('=');
                    if (split > 1 && !header.Values.ContainsKey(line.Substring(1, split - 1)))
                    {
                        header.Values.Add(line.Substring(1, split - 1), line.Substring(split + 1));
                    }
                }
                else if (!line.StartsWith("*", StringComparison.Ordinal) && line.Length > 0)
                {
                    header.Epochs++;
                }
            }

            return header;
        }

        public string Text()
        {
            return string.Concat(Values.Select(v => "#" + v.Key + "=" + v.Value + Environment.NewLine));
        }
    }

    /// <summary>The data logging state of one receiver, shared by its logging, files and session interfaces.</summary>
    internal class SimLogStore
    {
        public readonly object Sync = new object();
        private readonly SimGnssReceiver _receiver;

        public SimLogStore(SimGnssReceiver receiver)
        {
            _receiver = receiver;
        }

        public SimGnssReceiver Receiver { get { return _receiver; } }

        public string Folder
        {
            get
            {
                var folder = Path.Combine(_receiver.DataFolder, "ReceiverFiles");
                Directory.CreateDirectory(folder);
                return folder;
            }
        }

        public SimSurveyLogSession Running { get; set; }

        public LogSettings CurrentLogSettings { get; set; }

        public IEnumerable<string> Files()
        {
            return Directory.GetFiles(Folder).OrderBy(f => f, StringComparer.Ordinal).ToList();
        }

        public long AvailableMemory()
        {
            return _receiver.InstalledMemory - Files().Sum(f => new FileInfo(f).Length);
        }

        public string PathOf(IReceiverFileInfo file)
        {
            if (file == null || string.IsNullOrEmpty(file.FileName) || Path.GetFileName(file.FileName) != file.FileName)
            {
                throw new SsiException("No file given.");
            }

            var path = Path.Combine(Folder, file.FileName);
            if (!File.Exists(path))
            {
                throw new SsiException("The receiver has no file " + file.FileName + ".");
            }

            return path;
        }

        public void CheckNotLogging(string path)
        {
            var running = Running;
            if (running != null && string.Equals(running.FilePath, path, StringComparison.Ordinal))
            {
                throw new SsiException("The file is being logged to; end the survey first.");
            }
        }

        public string NextSessionName()
        {
            for (var n = 1; ; n++)
            {
                var name = "LOG" + n.ToString("0000", CultureInfo.InvariantCulture);
                if (!File.Exists(Path.Combine(Folder, name + ".log")))
                {
                    return name;
                }
            }
        }
    }

    internal class SimDataLogSurvey : SimInterface, ISsiDataLogSurvey
    {
        private static readonly LogParameterType[] StaticParameters =
        {
            LogParameterType.LogStartTime, LogParameterType.LogDuration, LogParameterType.LogInterval,
            LogParameterType.LogPointName, LogParameterType.LogPointCode, LogParameterType.LogAntennaHeight,
        };

        private static readonly LogParameterType[] FastStaticParameters =
        {
            LogParameterType.LogInterval, LogParameterType.LogPointName, LogParameterType.LogPointCode,
            LogParameterType.LogAntennaHeight, LogParameterType.LogFastStaticTime,
        };

        private readonly SimLogStore _store;

        public SimDataLogSurvey(SimLogStore store) : base("ISsiDataLogSurvey")
        {
            _store = store;
        }

        public LogSettings CurrentLogSettings { get { return _store.CurrentLogSettings; } }

        public ISurveyLogSession RunningSurveyLogSession { get { return _store.Running; } }

        public IEnumerable<SurveyLogSessionType> ListSupportedSessionTypes()
        {
            return new[] { SurveyLogSessionType.Static, SurveyLogSessionType.StaticSingle, SurveyLogSessionType.FastStatic };
        }

        public bool IsSupported(SurveyLogSessionType sessionType, LogParameterType parameterType)
        {
            switch (sessionType)
            {
                case SurveyLogSessionType.Static:
                case SurveyLogSessionType.StaticSingle:
                    return StaticParameters.Contains(parameterType);
                case SurveyLogSessionType.FastStatic:
                    return FastStaticParameters.Contains(parameterType);
                default:
                    return false;
            }
        }

        public T CreateLogParameter<T>(LogParameterType type) where T : class, ILogParameter
        {
            return SimLogParameter.Create<T>(type);
        }

        public IAsyncResult BeginStartSurvey(LogSettings settings, AsyncCallback callback, object state = null)
        {
            return SimAsync.Run(() => StartSurvey(settings), callback, state);
        }

        public ISurveyLogSession EndStartSurvey(IAsyncResult asyncResult)
        {
            return SimAsync.End<ISurveyLogSession>(asyncResult);
        }

        public IAsyncResult BeginEndSurvey(AsyncCallback callback, object state = null)
        {
            return SimAsync.Run(EndSurvey, callback, state);
        }

        public void EndEndSurvey(IAsyncResult asyncResult)
        {
            SimAsync.End(asyncResult);
        }

        private ISurveyLogSession StartSurvey(LogSettings settings)
        {
            if (settings == null || !ListSupportedSessionTypes().Contains(settings.LogSessionType))
            {
                throw new SsiException("The receiver does not log this session type.");
            }

            if (!settings.HasLogParameter<ILogIntervalParameter>(LogParameterType.LogInterval)
                || settings.GetLogParameter<ILogIntervalParameter>(LogParameterType.LogInterval).Interval <= 0)
            {
                throw new SsiException("The logging interval must be greater than zero.");
            }

            SimSurveyLogSession session;
            lock (_store.Sync)
            {
                if (_store.Running != null)
                {
                    throw new SsiException("A survey is already running.");
                }

                session = new SimSurveyLogSession(_store, settings);
                _store.Running = session;
                _store.CurrentLogSettings = settings;
            }

            session.Start();
            return session;
        }

        private void EndSurvey()
        {
            SimSurveyLogSession session;
            lock (_store.Sync)
            {
                session = _store.Running;
                if (session == null)
                {
                    throw new SsiException("No survey is running.");
                }

                _store.Running = null;
            }

            session.Stop();
        }
    }

    /// <summary>A running survey: logs an epoch line per interval and reports its log information.</summary>
    internal class SimSurveyLogSession : IStaticSingleSurveyLogSession, IFastStaticSurveyLogSession
    {
        private static readonly LogParameterType[] SessionParameters =
        {
            LogParameterType.LogAntennaHeight, LogParameterType.LogPointName, LogParameterType.LogPointCode,
        };

        private readonly SimLogStore _store;
        private readonly LogSettings _settings;
        private readonly SimStream _stream = new SimStream();
        private readonly string _name;
        private readonly DateTime _start;
        private readonly double _interval;
        private readonly uint _duration;
        private LogSettings _current;
        private bool _measuring;
        private uint _epochs;

        public SimSurveyLogSession(SimLogStore store, LogSettings settings)
        {
            _store = store;
            _settings = settings;
            _current = settings;
            _name = store.NextSessionName();
            FilePath = Path.Combine(store.Folder, _name + ".log");
            _interval = settings.GetLogParameter<ILogIntervalParameter>(LogParameterType.LogInterval).Interval;
            // A start time in the past starts logging now.
            var now = DateTime.UtcNow;
            _start = settings.HasLogParameter<ILogStartTimeParameter>(LogParameterType.LogStartTime)
                ? DateTime.SpecifyKind(settings.GetLogParameter<ILogStartTimeParameter>(LogParameterType.LogStartTime).StartTime, DateTimeKind.Utc)
                : now;
            _start = _start < now ? now : _start;
            _duration = settings.HasLogParameter<ILogDurationParameter>(LogParameterType.LogDuration)
                ? settings.GetLogParameter<ILogDurationParameter>(LogParameterType.LogDuration).Duration
                : 0;

            var receiver = store.Receiver;
            var antenna = receiver.GnssB.AntennaInUse;
            var height = HeightOf(settings);
            var header = new SimLogHeader();
            header["name"] = _name;
            header["type"] = settings.LogSessionType.ToString();
            header["start"] = _start.ToString("s", CultureInfo.InvariantCulture);
            header["interval"] = _interval.ToString("R", CultureInfo.InvariantCulture);
            header["mask"] = receiver.GnssB.MinElevation.ToString("R", CultureInfo.InvariantCulture);
            header["height"] = height.AntennaHeight.ToString("R", CultureInfo.InvariantCulture);
            header["method"] = height.MeasurementMethod.ToString();
            header["point"] = PointNameOf(settings);
            header["antenna"] = antenna.Type.ToString();
            header["antennaId"] = ((IAntennaInternal)antenna).ID.ToString(CultureInfo.InvariantCulture);
            header["antennaSn"] = ((IAntennaInternal)antenna).SerialNumber;
            File.WriteAllText(FilePath, header.Text());
        }

        public event EventHandler<LogInfoUpdateEventArgs> LogInfoUpdate;

        public string FilePath { get; private set; }

        public SurveyLogSessionType SurveyLogSessionType { get { return _settings.LogSessionType; } }

        public LogSettings CurrentLogSettings { get { return _current; } }

        public bool IsSupportedSessionLogParameterType(LogParameterType type)
        {
            return SurveyLogSessionType == SurveyLogSessionType.FastStatic && SessionParameters.Contains(type);
        }

        public T CreateSessionLogParameter<T>(LogParameterType type) where T : class, ILogParameter
        {
            if (!IsSupportedSessionLogParameterType(type))
            {
                throw new SsiException("The session has no parameter " + type + ".");
            }

            return SimLogParameter.Create<T>(type);
        }

        public IAsyncResult BeginStartMeasurement(LogSettings settings, AsyncCallback callback, object state = null)
        {
            return SimAsync.Run(() => Measure(settings, false, "start"), callback, state);
        }

        public void EndStartMeasurement(IAsyncResult asyncResult)
        {
            SimAsync.End(asyncResult);
        }

        public IAsyncResult BeginStoreMeasurement(LogSettings settings, AsyncCallback callback, object state = null)
        {
            return SimAsync.Run(() => Measure(settings, true, "store"), callback, state);
        }

        public void EndStoreMeasurement(IAsyncResult asyncResult)
        {
            SimAsync.End(asyncResult);
        }

        public IAsyncResult BeginCancelMeasurement(LogSettings settings, AsyncCallback callback, object state = null)
        {
            return SimAsync.Run(() => Measure(settings, true, "cancel"), callback, state);
        }

        public void EndCancelMeasurement(IAsyncResult asyncResult)
        {
            SimAsync.End(asyncResult);
        }

        /// <summary>Logs the first epoch when the start time has come, then one update a second.</summary>
        public void Start()
        {
            lock (_store.Sync)
            {
                LogEpochs(DateTime.UtcNow);
            }

            _stream.Start(1000, Tick);
        }

        /// <summary>Logs the epochs due until now and stops.</summary>
        public void Stop()
        {
            _stream.Stop();
            lock (_store.Sync)
            {
                LogEpochs(DateTime.UtcNow);
            }
        }

        /// <summary>Starts, stores or cancels the occupation of a point in a fast-static survey.</summary>
        private void Measure(LogSettings settings, bool mustBeMeasuring, string action)
        {
            lock (_store.Sync)
            {
                if (_store.Running != this || SurveyLogSessionType != SurveyLogSessionType.FastStatic)
                {
                    throw new SsiException("No fast-static survey is running.");
                }

                if (_measuring != mustBeMeasuring)
                {
                    throw new SsiException(_measuring ? "A measurement is already running." : "No measurement is running.");
                }

                _measuring = !mustBeMeasuring;
                if (action == "start")
                {
                    _current = settings;
                }

                var height = HeightOf(settings);
                File.AppendAllText(FilePath, string.Format(CultureInfo.InvariantCulture, "*{0} {1:s} point={2} height={3} method={4}{5}",
                    action, DateTime.UtcNow, PointNameOf(settings), height.AntennaHeight, height.MeasurementMethod, Environment.NewLine));
            }
        }

        private void Tick()
        {
            SimLogInfoContainer info;
            lock (_store.Sync)
            {
                if (_store.Running != this)
                {
                    return;
                }

                info = LogEpochs(DateTime.UtcNow);
            }

            SimEvents.Raise(LogInfoUpdate, this, new LogInfoUpdateEventArgs(info));
        }

        private SimLogInfoContainer LogEpochs(DateTime now)
        {
            var elapsed = (now - _start).TotalSeconds;
            var due = elapsed < 0 ? 0 : (uint)Math.Floor(elapsed / _interval) + 1;
            var finished = _duration > 0 && elapsed >= _duration;
            if (_duration > 0)
            {
                due = Math.Min(due, (uint)Math.Floor(_duration / _interval));
            }

            var receiver = _store.Receiver;
            while (_epochs < due)
            {
                var time = _start.AddSeconds(_epochs * _interval);
                File.AppendAllText(FilePath, string.Format(CultureInfo.InvariantCulture, "{0:s} {1:F9} {2:F9} {3:F3}{4}",
                    time, receiver.Latitude * 180 / Math.PI, receiver.Longitude * 180 / Math.PI, receiver.Height, Environment.NewLine));
                _epochs++;
            }

            var activity = elapsed < 0 ? LogActivityState.Waiting : finished ? LogActivityState.Idle : LogActivityState.Logging;
            var sessionState = elapsed < 0 ? LogSessionState.Waiting : finished ? LogSessionState.Finished : LogSessionState.Running;
            var container = new SimLogInfoContainer()
                .Add(LoggingInfoType.LogState, new SimLogInfo { LogActivityState = activity })
                .Add(LoggingInfoType.SessionName, new SimLogInfo { Name = _name })
                .Add(LoggingInfoType.PointName, new SimLogInfo { Name = PointNameOf(_current) })
                .Add(LoggingInfoType.AntennaHeight, new SimLogInfo { HeightConfiguration = HeightOf(_current) })
                .Add(LoggingInfoType.SessionState, new SimLogInfo { SessionState = sessionState })
                .Add(LoggingInfoType.SurveyMode, new SimLogInfo { SurveyMode = SurveyMode.Static })
                .Add(LoggingInfoType.SurveyType, new SimLogInfo { SurveyType = SurveyLogSessionType })
                .Add(LoggingInfoType.LogFileInfo, new SimLogInfo { ReceiverFileInfo = SimReceiverFileInfo.Of(FilePath) })
                .Add(LoggingInfoType.LogStartTime, new SimLogInfo { StartTime = _start })
                .Add(LoggingInfoType.StaticEpochs, new SimLogInfo { Epochs = _epochs })
                .Add(LoggingInfoType.LoggingTime, new SimLogInfo { Time = _epochs * _interval })
                .Add(LoggingInfoType.SurveyMotionState, new SimLogInfo { SurveyMotionState = SurveyMotionState.Static })
                .Add(LoggingInfoType.AvailableMemory, new SimLogInfo { Bytes = _store.AvailableMemory() });
            if (_duration > 0)
            {
                container.Add(LoggingInfoType.LogTimeToGo, new SimLogInfo { Time = Math.Max(0, Math.Ceiling(_duration - Math.Max(0, elapsed))) });
            }

            if (_settings.HasLogParameter<ILogFastStaticTimeParameter>(LogParameterType.LogFastStaticTime))
            {
                var times = _settings.GetLogParameter<ILogFastStaticTimeParameter>(LogParameterType.LogFastStaticTime);
                container.Add(LoggingInfoType.LoggingTimeFastStatic, new SimLogInfo { Time4SV = times.Time4SV, Time5SV = times.Time5SV, Time6SV = times.Time6SV });
            }

            return container;
        }

        private static AntennaHeightConfiguration HeightOf(LogSettings settings)
        {
            return settings.HasLogParameter<ILogAntennaHeightParameter>(LogParameterType.LogAntennaHeight)
                ? settings.GetLogParameter<ILogAntennaHeightParameter>(LogParameterType.LogAntennaHeight).HeightConfiguration
                : new AntennaHeightConfiguration(0, MeasurementMethod.Vertical);
        }

        private static string PointNameOf(LogSettings settings)
        {
            return settings.HasLogParameter<ILogPointNameParameter>(LogParameterType.LogPointName)
                ? settings.GetLogParameter<ILogPointNameParameter>(LogParameterType.LogPointName).Name
                : string.Empty;
        }
    }

    internal class SimReceiverFiles : SimInterface, ISsiReceiverFiles
    {
        private readonly SimLogStore _store;
        private volatile bool _cancelImport;
        private volatile bool _cancelDeleteAll;

        public SimReceiverFiles(SimLogStore store) : base("ISsiReceiverFiles")
        {
            _store = store;
        }

        public event EventHandler<FileImportProgressEventArgs> FileImportProgress;

        public event EventHandler<DeleteFilesProgressEventArgs> DeleteFilesProgress;

        public IAsyncResult BeginReadFileList(AsyncCallback callback, object state = null)
        {
            return SimAsync.Run<IReceiverFileList>(() =>
            {
                lock (_store.Sync)
                {
                    var files = _store.Files().Select(f => (IReceiverFileInfo)SimReceiverFileInfo.Of(f)).ToList();
                    return new SimReceiverFileInfo { ReceiverFiles = files, AvailableMemory = _store.AvailableMemory() };
                }
            }, callback, state);
        }

        public IReceiverFileList EndReadFileList(IAsyncResult asyncResult)
        {
            return SimAsync.End<IReceiverFileList>(asyncResult);
        }

        public IAsyncResult BeginImportFile(IReceiverFileInfo file, string folder, AsyncCallback callback, object state = null)
        {
            _cancelImport = false;
            return SimAsync.Run(() => Import(file, folder), callback, state);
        }

        public void EndImportFile(IAsyncResult asyncResult)
        {
            SimAsync.End(asyncResult);
        }

        public IAsyncResult BeginCancelImport(AsyncCallback callback, object state = null)
        {
            _cancelImport = true;
            return SimAsync.Run(() => { }, callback, state);
        }

        public void EndCancelImport(IAsyncResult asyncResult)
        {
            SimAsync.End(asyncResult);
        }

        public IAsyncResult BeginDeleteFile(IReceiverFileInfo file, AsyncCallback callback, object state = null)
        {
            return SimAsync.Run(() =>
            {
                lock (_store.Sync)
                {
                    var path = _store.PathOf(file);
                    _store.CheckNotLogging(path);
                    File.Delete(path);
                }
            }, callback, state);
        }

        public void EndDeleteFile(IAsyncResult asyncResult)
        {
            SimAsync.End(asyncResult);
        }

        public IAsyncResult BeginDeleteAllFiles(AsyncCallback callback, object state = null)
        {
            _cancelDeleteAll = false;
            return SimAsync.Run(DeleteAll, callback, state);
        }

        public void EndDeleteAllFiles(IAsyncResult asyncResult)
        {
            SimAsync.End(asyncResult);
        }

        public IAsyncResult BeginCancelDeleteAllFiles(AsyncCallback callback, object state = null)
        {
            _cancelDeleteAll = true;
            return SimAsync.Run(() => { }, callback, state);
        }

        public void EndCancelDeleteAllFiles(IAsyncResult asyncResult)
        {
            SimAsync.End(asyncResult);
        }

        /// <summary>Copies the file in ten steps, reporting progress after each.</summary>
        private void Import(IReceiverFileInfo file, string folder)
        {
            byte[] content;
            lock (_store.Sync)
            {
                content = File.ReadAllBytes(_store.PathOf(file));
            }

            // The application marks the folder with a trailing backslash.
            folder = (folder ?? string.Empty).Replace('\\', Path.DirectorySeparatorChar);
            if (!Directory.Exists(folder))
            {
                throw new SsiException("The folder " + folder + " does not exist.");
            }

            var target = Path.Combine(folder, file.FileName);
            using (var output = File.Create(target))
            {
                for (var step = 1; step <= 10; step++)
                {
                    if (_cancelImport)
                    {
                        output.Close();
                        File.Delete(target);
                        throw new SsiException("The import was cancelled.");
                    }

                    var from = content.Length * (step - 1) / 10;
                    output.Write(content, from, (content.Length * step / 10) - from);
                    SimEvents.Raise(FileImportProgress, this, new FileImportProgressEventArgs(step * 10));
                    Thread.Sleep(20);
                }
            }
        }

        private void DeleteAll()
        {
            List<string> files;
            lock (_store.Sync)
            {
                if (_store.Running != null)
                {
                    throw new SsiException("A survey is logging; end it first.");
                }

                files = _store.Files().ToList();
            }

            for (var i = 0; i < files.Count; i++)
            {
                if (_cancelDeleteAll)
                {
                    throw new SsiException("Deleting all files was cancelled.");
                }

                File.Delete(files[i]);
                SimEvents.Raise(DeleteFilesProgress, this, new DeleteFilesProgressEventArgs((i + 1) * 100 / files.Count));
                Thread.Sleep(20);
            }
        }
    }

    internal class SimSessionInfo : SimInterface, ISsiSessionInfo
    {
        private readonly SimLogStore _store;

        public SimSessionInfo(SimLogStore store) : base("ISsiSessionInfo")
        {
            _store = store;
        }

        public IAsyncResult BeginReadSessionList(AsyncCallback callback, object state = null)
        {
            return SimAsync.Run(() =>
            {
                lock (_store.Sync)
                {
                    return new SessionListContainer(Sessions().Select(s => (ILogInfoContainer)Describe(s.Value)).ToList());
                }
            }, callback, state);
        }

        public SessionListContainer EndReadSessionList(IAsyncResult asyncResult)
        {
            return SimAsync.End<SessionListContainer>(asyncResult);
        }

        public IAsyncResult BeginDeleteSession(ILogSessionName session, AsyncCallback callback, object state = null)
        {
            return SimAsync.Run(() =>
            {
                lock (_store.Sync)
                {
                    var found = Sessions().Where(s => session != null && s.Value["name"] == session.Name).Select(s => s.Key).FirstOrDefault();
                    if (found == null)
                    {
                        throw new SsiException("The receiver has no such session.");
                    }

                    _store.CheckNotLogging(found);
                    File.Delete(found);
                }
            }, callback, state);
        }

        public void EndDeleteSession(IAsyncResult asyncResult)
        {
            SimAsync.End(asyncResult);
        }

        /// <summary>The log files that have a session header, by path.</summary>
        private IEnumerable<KeyValuePair<string, SimLogHeader>> Sessions()
        {
            return _store.Files()
                .Select(f => new KeyValuePair<string, SimLogHeader>(f, SimLogHeader.Read(f)))
                .Where(s => s.Value["name"].Length > 0)
                .ToList();
        }

        private static SimLogInfoContainer Describe(SimLogHeader header)
        {
            MeasurementMethod method;
            Enum.TryParse(header["method"], out method);
            var antenna = new SimAntennaInfo
            {
                Type = header["antenna"] == AntennaType.External.ToString() ? AntennaType.External : AntennaType.Internal,
                ID = (int)header.Number("antennaId"),
                SerialNumber = header["antennaSn"],
            };
            var interval = header.Number("interval");
            return new SimLogInfoContainer()
                .Add(LoggingInfoType.SessionName, new SimLogInfo { Name = header["name"] })
                .Add(LoggingInfoType.PointName, new SimLogInfo { Name = header["point"] })
                .Add(LoggingInfoType.LogStartTime, new SimLogInfo { StartTime = DateTime.Parse(header["start"], CultureInfo.InvariantCulture) })
                .Add(LoggingInfoType.LoggingTime, new SimLogInfo { Time = header.Epochs * interval })
                .Add(LoggingInfoType.EpochInterval, new SimLogInfo { Interval = interval })
                .Add(LoggingInfoType.ElevationMask, new SimLogInfo { ElevationMask = header.Number("mask") })
                .Add(LoggingInfoType.AntennaHeight, new SimLogInfo { HeightConfiguration = new AntennaHeightConfiguration(header.Number("height"), method) })
                .Add(LoggingInfoType.Antenna, new SimLogInfo { Antenna = antenna });
        }
    }
}
