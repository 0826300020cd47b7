// Stand-in for the GNSS receiver behind the device SDK, second group of interfaces: data logging,
// receiver files, session info, satellites, antenna, option codes, subscriptions and the
// electronic bubble. Plain shared state of the simulated receiver; streams run on timer threads.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Brimeto.Contracts;
using Brimeto.Ssi.Interfaces;
using Brimeto.Ssi.Interfaces.Gnss;
using Brimeto.Ssi.Interfaces.Gnss.Antenna;
using Brimeto.Ssi.Interfaces.Gnss.DataLog;
using Brimeto.Ssi.Interfaces.Gnss.ElectronicBubble;
using Brimeto.Ssi.Interfaces.Gnss.ReceiverFiles;
using Brimeto.Ssi.Interfaces.Gnss.Satellites;
using Brimeto.Ssi.Interfaces.Gnss.SessionInfo;
using Brimeto.Ssi.Interfaces.Subscriptions;
using Brimeto.Ssi.Simulation.GnssB;

namespace Brimeto.Ssi.Simulation
{
    public partial class SimGnssReceiver
    {
        /// <summary>State of the logging, satellite, antenna and bubble interfaces.</summary>
        internal GnssBState GnssB { get; private set; }

        partial void AddGnssInterfacesB()
        {
            GnssB = new GnssBState(this);
            var store = new SimLogStore(this);
            var satellites = new SimSatellites(this);
            var bubble = new SimElectronicBubble();
            Add<ISsiDataLogSurvey>(new SimDataLogSurvey(store));
            Add<ISsiReceiverFiles>(new SimReceiverFiles(store));
            Add<ISsiSessionInfo>(new SimSessionInfo(store));
            Add<ISsiSatellites>(satellites);
            Add<ISsiAntenna>(new SimAntenna(this));
            Add<ISsiOptionCode>(new SimOptionCode());
            Add<ISsiSubscriptions>(new SimSubscriptions(this));
            Add<ISsiElectronicBubbleBeta>(bubble);
            OnClose(() =>
            {
                var running = store.Running;
                if (running != null)
                {
                    running.Stop();
                }

                satellites.Close();
                bubble.Close();
            });
        }
    }
}

namespace Brimeto.Ssi.Simulation.GnssB
{
    /// <summary>The receiver's state that several interfaces share.</summary>
    internal class GnssBState
    {
        public GnssBState(SimGnssReceiver receiver)
        {
            InternalAntenna = new SimAntennaInfo { Type = AntennaType.Internal, ID = 101, SerialNumber = receiver.SerialNumber + "-A" };
            ExternalAntenna = new SimAntennaInfo { Type = AntennaType.External, ID = 0, SerialNumber = string.Empty };
            AntennaInUse = InternalAntenna;
            MinElevation = 10;
            Tracked = new HashSet<SatelliteMaskParameterType>
            {
                SatelliteMaskParameterType.TrackGPS, SatelliteMaskParameterType.TrackGlonass, SatelliteMaskParameterType.TrackGalileo,
                SatelliteMaskParameterType.TrackBeiDou, SatelliteMaskParameterType.TrackQZSS, SatelliteMaskParameterType.TrackL2C,
                SatelliteMaskParameterType.TrackL5,
            };
        }

        public SimAntennaInfo InternalAntenna { get; private set; }

        /// <summary>The external antenna last set.</summary>
        public SimAntennaInfo ExternalAntenna { get; set; }

        /// <summary>The antenna a survey logs with: the internal one until an external one is set.</summary>
        public SimAntennaInfo AntennaInUse { get; set; }

        /// <summary>Elevation mask, in degrees.</summary>
        public double MinElevation { get; set; }

        /// <summary>The tracking switches of the satellite mask that are on.</summary>
        public HashSet<SatelliteMaskParameterType> Tracked { get; private set; }
    }

    internal class SimAntennaInfo : IAntennaInternal, IAntennaExternal
    {
        public AntennaType Type { get; set; }

        public int ID { get; set; }

        public string SerialNumber { get; set; }

        public SimAntennaInfo Copy()
        {
            return new SimAntennaInfo { Type = Type, ID = ID, SerialNumber = SerialNumber };
        }
    }

    internal class SimAntenna : SimInterface, ISsiAntenna
    {
        private readonly SimGnssReceiver _receiver;

        public SimAntenna(SimGnssReceiver receiver) : base("ISsiAntenna")
        {
            _receiver = receiver;
        }

        public IEnumerable<AntennaType> ListSupportedAntennaTypes()
        {
            return new[] { AntennaType.Internal, AntennaType.External };
        }

        public IAsyncResult BeginGetAntenna(AntennaType type, AsyncCallback callback, object state = null)
        {
            return SimAsync.Run<IAntenna>(() =>
            {
                lock (_receiver.GnssB)
                {
                    return type == AntennaType.Internal ? _receiver.GnssB.InternalAntenna.Copy() : _receiver.GnssB.ExternalAntenna.Copy();
                }
            }, callback, state);
        }

        public IAntenna EndGetAntenna(IAsyncResult asyncResult)
        {
            return SimAsync.End<IAntenna>(asyncResult);
        }

        public IAsyncResult BeginSetAntenna(IAntennaExternal antenna, AsyncCallback callback, object state = null)
        {
            return SimAsync.Run(() =>
            {
                if (antenna == null || string.IsNullOrWhiteSpace(antenna.SerialNumber))
                {
                    throw new SsiException("The external antenna needs a serial number.");
                }

                lock (_receiver.GnssB)
                {
                    _receiver.GnssB.ExternalAntenna = new SimAntennaInfo { Type = AntennaType.External, ID = antenna.ID, SerialNumber = antenna.SerialNumber };
                    _receiver.GnssB.AntennaInUse = _receiver.GnssB.ExternalAntenna;
                }
            }, callback, state);
        }

        public void EndSetAntenna(IAsyncResult asyncResult)
        {
            SimAsync.End(asyncResult);
        }
    }

    internal class SimSatellite : ISatellite
    {
        public SatelliteType SatelliteType { get; set; }

        public char SatelliteTypeChar { get; set; }

        public int Number { get; set; }

        public double Azimuth { get; set; }

        public double Elevation { get; set; }

        public bool Enabled { get; set; }
    }

    internal class SimSatelliteContainer : ISatelliteContainer
    {
        public IList<ISatellite> Satellites { get; set; }
    }

    /// <summary>A mask parameter of any type; the type says which of its values is meant.</summary>
    internal class SimSatelliteMaskParameter : ISatelliteMaskParameterMinElevation, ISatelliteMaskParameterTrackGPS,
        ISatelliteMaskParameterTrackGlonass, ISatelliteMaskParameterTrackGalileo, ISatelliteMaskParameterTrackBeiDou,
        ISatelliteMaskParameterTrackQZSS, ISatelliteMaskParameterTrackL2C, ISatelliteMaskParameterTrackL5
    {
        public SimSatelliteMaskParameter(SatelliteMaskParameterType type, GnssBState state)
        {
            Type = type;
            MinElevation = state.MinElevation;
            var on = state.Tracked.Contains(type);
            TrackGPS = TrackGlonass = TrackGalileo = TrackBeiDou = TrackQZSS = TrackL2C = TrackL5 = on;
        }

        public SatelliteMaskParameterType Type { get; private set; }

        public double MinElevation { get; set; }

        public double MinElevationMinimum { get { return 0; } }

        public double MinElevationMaximum { get { return 90; } }

        public bool TrackGPS { get; set; }

        public bool TrackGlonass { get; set; }

        public bool TrackGalileo { get; set; }

        public bool TrackBeiDou { get; set; }

        public bool TrackQZSS { get; set; }

        public bool TrackL2C { get; set; }

        public bool TrackL5 { get; set; }
    }

    /// <summary>
    /// Satellites of five systems crossing the sky slowly; the stream shows those of the tracked
    /// systems above the elevation mask, each enabled unless it was disabled.
    /// </summary>
    internal class SimSatellites : SimInterface, ISsiSatellites
    {
        private static readonly Dictionary<SatelliteType, SatelliteMaskParameterType> TrackOf = new Dictionary<SatelliteType, SatelliteMaskParameterType>
        {
            { SatelliteType.GPS, SatelliteMaskParameterType.TrackGPS },
            { SatelliteType.Glonass, SatelliteMaskParameterType.TrackGlonass },
            { SatelliteType.Galileo, SatelliteMaskParameterType.TrackGalileo },
            { SatelliteType.BeiDou, SatelliteMaskParameterType.TrackBeiDou },
            { SatelliteType.QZSS, SatelliteMaskParameterType.TrackQZSS },
        };

        private readonly SimGnssReceiver _receiver;
        private readonly SimStream _stream = new SimStream();
        private readonly HashSet<string> _disabled = new HashSet<string>();
        private readonly DateTime _epoch = DateTime.UtcNow;
        private StreamingState _streamingState;

        public SimSatellites(SimGnssReceiver receiver) : base("ISsiSatellites")
        {
            _receiver = receiver;
        }

        public event EventHandler<StreamingStateChangedEventArgs> StreamingStateChanged;

        public event EventHandler<SatelliteUpdateEventArgs> SatellitesUpdate;

        public StreamingState CurrentStreamingState { get { return _streamingState; } }

        public IEnumerable<SatelliteType> ListSupportedSatelliteTypes()
        {
            return TrackOf.Keys.ToList();
        }

        public IEnumerable<SatelliteMaskParameterType> ListSupportedSatelliteMaskParameterTypes()
        {
            return (SatelliteMaskParameterType[])Enum.GetValues(typeof(SatelliteMaskParameterType));
        }

        public ISatelliteMaskParameter CreateSatelliteMaskParameter(SatelliteMaskParameterType type)
        {
            lock (_receiver.GnssB)
            {
                return new SimSatelliteMaskParameter(type, _receiver.GnssB);
            }
        }

        public void StartSatelliteStreaming()
        {
            if (_streamingState == StreamingState.Started)
            {
                return;
            }

            _streamingState = StreamingState.Started;
            _stream.Start(1000, () => SimEvents.Raise(SatellitesUpdate, this, new SatelliteUpdateEventArgs(Current())));
            SimEvents.Raise(StreamingStateChanged, this, new StreamingStateChangedEventArgs(StreamingState.Started));
        }

        public void StopSatelliteStreaming()
        {
            if (_streamingState == StreamingState.Stopped)
            {
                return;
            }

            _stream.Stop();
            _streamingState = StreamingState.Stopped;
            SimEvents.Raise(StreamingStateChanged, this, new StreamingStateChangedEventArgs(StreamingState.Stopped));
        }

        public void SetSatelliteEnabled(ISatellite satellite, bool enabled)
        {
            if (satellite == null || !TrackOf.ContainsKey(satellite.SatelliteType))
            {
                throw new SsiException("The receiver sees no such satellite.");
            }

            lock (_disabled)
            {
                if (enabled)
                {
                    _disabled.Remove(KeyOf(satellite.SatelliteType, satellite.Number));
                }
                else
                {
                    _disabled.Add(KeyOf(satellite.SatelliteType, satellite.Number));
                }
            }
        }

        public IAsyncResult BeginGetSatelliteMask(AsyncCallback callback, object state)
        {
            return SimAsync.Run(() => new SatelliteMask(ListSupportedSatelliteMaskParameterTypes().Select(CreateSatelliteMaskParameter).ToList()), callback, state);
        }

        public SatelliteMask EndGetSatelliteMask(IAsyncResult asyncResult)
        {
            return SimAsync.End<SatelliteMask>(asyncResult);
        }

        public IAsyncResult BeginSetSatelliteMask(SatelliteMask mask, AsyncCallback callback, object state)
        {
            return SimAsync.Run(() => SetMask(mask), callback, state);
        }

        public void EndSetSatelliteMask(IAsyncResult asyncResult)
        {
            SimAsync.End(asyncResult);
        }

        public void Close()
        {
            _stream.Stop();
            _streamingState = StreamingState.Stopped;
        }

        private void SetMask(SatelliteMask mask)
        {
            var parameters = mask == null ? new List<ISatelliteMaskParameter>() : mask.Parameters;
            foreach (var elevation in parameters.OfType<ISatelliteMaskParameterMinElevation>().Where(p => p.Type == SatelliteMaskParameterType.MinElevation))
            {
                if (elevation.MinElevation < elevation.MinElevationMinimum || elevation.MinElevation > elevation.MinElevationMaximum)
                {
                    throw new SsiException("The minimum elevation must lie between 0 and 90 degrees.");
                }
            }

            lock (_receiver.GnssB)
            {
                var state = _receiver.GnssB;
                foreach (var parameter in parameters)
                {
                    var simulated = parameter as SimSatelliteMaskParameter;
                    if (parameter.Type == SatelliteMaskParameterType.MinElevation)
                    {
                        state.MinElevation = ((ISatelliteMaskParameterMinElevation)parameter).MinElevation;
                    }
                    else if (simulated != null && IsTracked(simulated))
                    {
                        state.Tracked.Add(parameter.Type);
                    }
                    else
                    {
                        state.Tracked.Remove(parameter.Type);
                    }
                }
            }
        }

        private static bool IsTracked(SimSatelliteMaskParameter parameter)
        {
            switch (parameter.Type)
            {
                case SatelliteMaskParameterType.TrackGPS: return parameter.TrackGPS;
                case SatelliteMaskParameterType.TrackGlonass: return parameter.TrackGlonass;
                case SatelliteMaskParameterType.TrackGalileo: return parameter.TrackGalileo;
                case SatelliteMaskParameterType.TrackBeiDou: return parameter.TrackBeiDou;
                case SatelliteMaskParameterType.TrackQZSS: return parameter.TrackQZSS;
                case SatelliteMaskParameterType.TrackL2C: return parameter.TrackL2C;
                default: return parameter.TrackL5;
            }
        }

        private static string KeyOf(SatelliteType type, int number)
        {
            return type + "/" + number.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>The satellites seen now, after the mask.</summary>
        private ISatelliteContainer Current()
        {
            var hours = (DateTime.UtcNow - _epoch).TotalHours;
            var counts = new[] { 10, 7, 7, 6, 2 };
            var letters = new[] { 'G', 'R', 'E', 'C', 'J' };
            var satellites = new List<ISatellite>();
            lock (_receiver.GnssB)
            {
                lock (_disabled)
                {
                    foreach (SatelliteType type in TrackOf.Keys)
                    {
                        if (!_receiver.GnssB.Tracked.Contains(TrackOf[type]))
                        {
                            continue;
                        }

                        for (var number = 1; number <= counts[(int)type]; number++)
                        {
                            // Each satellite rises and sets once an hour, on its own track.
                            var phase = (number * 2.4) + ((int)type * 0.7);
                            var elevation = (2 + (83 * (0.5 + (0.5 * Math.Sin(phase + (hours * 2 * Math.PI)))))) * Math.PI / 180;
                            var azimuth = (phase + (hours * Math.PI)) % (2 * Math.PI);
                            if (elevation * 180 / Math.PI < _receiver.GnssB.MinElevation)
                            {
                                continue;
                            }

                            satellites.Add(new SimSatellite
                            {
                                SatelliteType = type,
                                SatelliteTypeChar = letters[(int)type],
                                Number = number,
                                Azimuth = azimuth,
                                Elevation = elevation,
                                Enabled = !_disabled.Contains(KeyOf(type, number)),
                            });
                        }
                    }
                }
            }

            return new SimSatelliteContainer { Satellites = satellites };
        }
    }

    /// <summary>
    /// Takes option codes of letters and digits (dashes between groups allowed), 12 to 40 of them,
    /// each once. A code unlocks nothing in the simulation.
    /// </summary>
    internal class SimOptionCode : SimInterface, ISsiOptionCode
    {
        private readonly HashSet<string> _installed = new HashSet<string>();

        public SimOptionCode() : base("ISsiOptionCode")
        {
        }

        public IAsyncResult BeginInstallOptionCode(string optionCode, AsyncCallback callback, object state = null)
        {
            return SimAsync.Run(() =>
            {
                var code = (optionCode ?? string.Empty).Trim().Replace("-", string.Empty).ToUpperInvariant();
                if (code.Length < 12 || code.Length > 40 || !code.All(c => (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9')))
                {
                    throw new SsiException("The option code is invalid.");
                }

                lock (_installed)
                {
                    if (!_installed.Add(code))
                    {
                        throw new SsiException("The option code is installed already.");
                    }
                }
            }, callback, state);
        }

        public void EndInstallOptionCode(IAsyncResult asyncResult)
        {
            SimAsync.End(asyncResult);
        }
    }

    internal class SimSubscription : ISubscription
    {
        public SubscriptionType Type { get; set; }

        public DateTime StartDate { get; set; }

        public DateTime ExpirationDate { get; set; }
    }

    /// <summary>The receiver has one subscription: firmware updates until its firmware warranty date.</summary>
    internal class SimSubscriptions : SimInterface, ISsiSubscriptions
    {
        private readonly SimGnssReceiver _receiver;

        public SimSubscriptions(SimGnssReceiver receiver) : base("ISsiSubscriptions")
        {
            _receiver = receiver;
        }

        public IEnumerable<SubscriptionType> ListSupportedSubscriptionTypes()
        {
            return (SubscriptionType[])Enum.GetValues(typeof(SubscriptionType));
        }

        public bool HasSubscription(SubscriptionType type)
        {
            return type == SubscriptionType.FirmwareUpdates;
        }

        public ISubscription GetSubscription(SubscriptionType type)
        {
            if (!HasSubscription(type))
            {
                throw new SsiException("The receiver has no " + type + " subscription.");
            }

            var end = _receiver.FirmwareWarrantyDate;
            return new SimSubscription { Type = type, StartDate = end.AddYears(-2), ExpirationDate = end };
        }
    }

    /// <summary>
    /// A bubble that sways slightly around level. Its state is CalibrationExpired once the last
    /// calibration is older than the limit, else Level or NotLevel by the size of the tilt.
    /// </summary>
    internal class SimElectronicBubble : SimInterface, ISsiElectronicBubbleBeta
    {
        private const double LevelLimit = 0.0015;
        private readonly object _sync = new object();
        private readonly SimStream _stream = new SimStream();
        private readonly DateTime _lastCalibration = DateTime.UtcNow.Date.AddDays(-20);
        private int _limitHours = 720;
        private ElectronicBubbleState _state;
        private StreamingState _streamingState;

        public SimElectronicBubble() : base("ISsiElectronicBubbleBeta")
        {
            _state = StateOf(Tilt());
        }

        public event EventHandler<ElectronicBubbleStateChangedEventArgs> ElectronicBubbleStateChanged;

        public event EventHandler<TiltValuesChangedEventArgs> TiltValuesChanged;

        public event EventHandler<StreamingStateChangedEventArgs> StreamingStateChanged;

        public ElectronicBubbleState ElectronicBubbleState { get { return _state; } }

        public StreamingState StreamingState { get { return _streamingState; } }

        public IAsyncResult BeginStartStreamingTiltValues(TiltRate rate, AsyncCallback callback, object state = null)
        {
            return SimAsync.Run(() =>
            {
                var interval = rate == TiltRate.Rate10Hz ? 100 : rate == TiltRate.Rate5Hz ? 200 : 1000;
                bool started;
                lock (_sync)
                {
                    started = _streamingState == StreamingState.Stopped;
                    _streamingState = StreamingState.Started;
                    _stream.Start(interval, Tick);
                }

                if (started)
                {
                    SimEvents.Raise(StreamingStateChanged, this, new StreamingStateChangedEventArgs(StreamingState.Started));
                }
            }, callback, state);
        }

        public void EndStartStreamingTiltValues(IAsyncResult asyncResult)
        {
            SimAsync.End(asyncResult);
        }

        public IAsyncResult BeginStopStreamingTiltValues(AsyncCallback callback, object state = null)
        {
            return SimAsync.Run(() =>
            {
                bool stopped;
                lock (_sync)
                {
                    stopped = _streamingState == StreamingState.Started;
                    _streamingState = StreamingState.Stopped;
                    _stream.Stop();
                }

                if (stopped)
                {
                    SimEvents.Raise(StreamingStateChanged, this, new StreamingStateChangedEventArgs(StreamingState.Stopped));
                }
            }, callback, state);
        }

        public void EndStopStreamingTiltValues(IAsyncResult asyncResult)
        {
            SimAsync.End(asyncResult);
        }

        public IAsyncResult BeginGetTiltValues(AsyncCallback callback, object state = null)
        {
            return SimAsync.Run(() => Tilt(), callback, state);
        }

        public TiltXY EndGetTiltValues(IAsyncResult asyncResult)
        {
            return SimAsync.End<TiltXY>(asyncResult);
        }

        public IAsyncResult BeginGetCalibrationAgeInformation(AsyncCallback callback, object state = null)
        {
            return SimAsync.Run(() =>
            {
                lock (_sync)
                {
                    return new CalibrationAgeInformation(_lastCalibration, _limitHours);
                }
            }, callback, state);
        }

        public CalibrationAgeInformation EndGetCalibrationAgeInformation(IAsyncResult asyncResult)
        {
            return SimAsync.End<CalibrationAgeInformation>(asyncResult);
        }

        public IAsyncResult BeginSetCalibrationAgeLimit(int hours, AsyncCallback callback, object state = null)
        {
            return SimAsync.Run(() =>
            {
                if (hours <= 0)
                {
                    throw new SsiException("The calibration age limit must be at least one hour.");
                }

                lock (_sync)
                {
                    _limitHours = hours;
                }

                Update(Tilt());
            }, callback, state);
        }

        public void EndSetCalibrationAgeLimit(IAsyncResult asyncResult)
        {
            SimAsync.End(asyncResult);
        }

        public void Close()
        {
            lock (_sync)
            {
                _stream.Stop();
                _streamingState = StreamingState.Stopped;
            }
        }

        private void Tick()
        {
            var tilt = Tilt();
            SimEvents.Raise(TiltValuesChanged, this, new TiltValuesChangedEventArgs(tilt));
            Update(tilt);
        }

        /// <summary>Takes the state for the tilt and raises its change, outside the lock.</summary>
        private void Update(TiltXY tilt)
        {
            ElectronicBubbleState state;
            lock (_sync)
            {
                state = StateOf(tilt);
                if (state == _state)
                {
                    return;
                }

                _state = state;
            }

            SimEvents.Raise(ElectronicBubbleStateChanged, this, new ElectronicBubbleStateChangedEventArgs(state));
        }

        private ElectronicBubbleState StateOf(TiltXY tilt)
        {
            if ((DateTime.UtcNow - _lastCalibration).TotalHours > _limitHours)
            {
                return ElectronicBubbleState.CalibrationExpired;
            }

            return Math.Sqrt((tilt.X * tilt.X) + (tilt.Y * tilt.Y)) > LevelLimit ? ElectronicBubbleState.NotLevel : ElectronicBubbleState.Level;
        }

        private static TiltXY Tilt()
        {
            var seconds = DateTime.UtcNow.TimeOfDay.TotalSeconds;
            return new TiltXY(0.0004 * Math.Sin(seconds * 1.3), 0.0003 * Math.Cos(seconds * 0.9));
        }
    }
}
