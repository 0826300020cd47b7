// Stand-in for the GNSS receiver behind the device SDK's positioning, tilted measurement, RTK
// survey, RTX quick start and NMEA output interfaces: a plain simulated receiver whose position
// (SimGnssReceiver.Latitude/Longitude/Height) and survey state are shared by these interfaces.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Brimeto.Ssi.Interfaces;
using Brimeto.Ssi.Interfaces.Gnss;
using Brimeto.Ssi.Interfaces.Gnss.NMEAOutput;
using Brimeto.Ssi.Interfaces.Gnss.Positioning;
using Brimeto.Ssi.Interfaces.Gnss.Rtk;
using Brimeto.Ssi.Interfaces.Gnss.RtxQuickStart;

namespace Brimeto.Ssi.Simulation
{
    public partial class SimGnssReceiver
    {
        internal const double EarthRadius = 6378137.0;

        private SimRtkSurvey _rtk;
        private SimRtxQuickStart _rtx;

        /// <summary>Mount points in the source table of the simulated NTRIP caster.</summary>
        public readonly List<string> NtripMountPoints = new List<string> { "RTCM3_NEAR", "RTCM3_VRS", "CMRX_VRS" };

        /// <summary>Tilt of the pole, in radians, seen by the tilt sensor.</summary>
        public double PolePitch = 0.02;

        public double PoleRoll = -0.01;

        public TiltSensorCalibrationState TiltSensorCalibrationState = TiltSensorCalibrationState.Calibrated;

        public int NumberOfSatellites = 12;

        partial void AddGnssInterfacesA()
        {
            _rtk = new SimRtkSurvey(this);
            _rtx = new SimRtxQuickStart(this);
            Add<ISsiPositioning>(new SimPositioning(this));
            Add<ISsiTiltedMeasurementBeta>(new SimTiltedMeasurement(this));
            Add<ISsiRtkSurvey>(_rtk);
            Add<ISsiRtxQuickStartBeta>(_rtx);
            Add<ISsiNmeaOutputBeta>(new SimNmeaOutput(this));
        }

        internal SolutionType CurrentSolution
        {
            get
            {
                if (_rtk.HasCorrections)
                {
                    return SolutionType.RtkFixed;
                }

                if (_rtk.XFillState == XFillState.Active)
                {
                    return SolutionType.RtkFloat;
                }

                return _rtx.CurrentState == RtxInitializationState.Initialized ? SolutionType.Rtx : SolutionType.Autonomous;
            }
        }

        /// <summary>Horizontal and vertical precision of the current solution, in meters.</summary>
        internal double[] CurrentPrecision
        {
            get
            {
                switch (CurrentSolution)
                {
                    case SolutionType.RtkFixed:
                        return new[] { 0.01, 0.02 };
                    case SolutionType.RtkFloat:
                        return new[] { 0.2, 0.4 };
                    case SolutionType.Rtx:
                        return new[] { 0.04, 0.08 };
                    default:
                        return new[] { 1.5, 3.0 };
                }
            }
        }

        /// <summary>The observations of one epoch at the given position.</summary>
        internal ObservationContainer CreateObservations(int epoch, Coordinates position)
        {
            var container = new ObservationContainer();
            var solution = CurrentSolution;
            var precision = CurrentPrecision;
            container.Add(ObservationType.SolutionType, new Observation { SolutionType = solution });
            container.Add(ObservationType.GpsTime, new Observation { GpsTime = DateTime.UtcNow.AddSeconds(18), GpsUtcOffset = 18 });
            container.Add(ObservationType.Precision, new Observation { HorizontalPrecision = precision[0], VerticalPrecision = precision[1] });
            container.Add(ObservationType.Coordinate, new Observation { Coordinates = position });
            container.Add(ObservationType.DilutionOfPrecision, new Observation { HDOP = 0.9, VDOP = 1.4, PDOP = 1.7 });
            container.Add(ObservationType.Epoch, new Observation { Epoch = epoch });
            container.Add(ObservationType.Satellites, new Observation { NumberOfSatellites = NumberOfSatellites });
            if (solution == SolutionType.RtkFixed || solution == SolutionType.RtkFloat)
            {
                container.Add(ObservationType.CorrectionAge, new Observation { Age = 1.0 });
            }

            if (solution == SolutionType.Rtx)
            {
                container.Add(ObservationType.RTXPositioningType, new Observation { RtxPositionType = RtxPositionType.Fast });
            }

            return container;
        }

        /// <summary>Moves the receiver by the given distances (m) to the north and east.</summary>
        internal void Move(double north, double east)
        {
            Latitude += north / EarthRadius;
            Longitude += east / (EarthRadius * Math.Cos(Latitude));
        }
    }

    /// <summary>One observation record; each observation interface reads its own members.</summary>
    internal class Observation : ISolutionTypeObservation, IGpsTimeObservation, IPrecisionObservation, ICoordinateObservation,
        IDilutionOfPrecisionObservation, IEpochObservation, ISatellitesObservation, ICorrectionAgeObservation,
        IVelocityObservation, ITiltObservation, IRTXPositionTypeObservation
    {
        public SolutionType SolutionType { get; set; }
        public DateTime GpsTime { get; set; }
        public int GpsUtcOffset { get; set; }
        public double HorizontalPrecision { get; set; }
        public double VerticalPrecision { get; set; }
        public Coordinates Coordinates { get; set; }
        public double HDOP { get; set; }
        public double VDOP { get; set; }
        public double PDOP { get; set; }
        public int Epoch { get; set; }
        public int NumberOfSatellites { get; set; }
        public double Age { get; set; }
        public double Heading { get; set; }
        public double Horizontal { get; set; }
        public double Vertical { get; set; }
        public double Pitch { get; set; }
        public double Roll { get; set; }
        public double Yaw { get; set; }
        public RtxPositionType RtxPositionType { get; set; }
    }

    /// <summary>Streaming state and position events shared by the two position streams.</summary>
    internal abstract class SimPositionStream : SimInterface
    {
        protected readonly SimGnssReceiver Receiver;
        private readonly SimStream _stream = new SimStream();
        private readonly object _lock = new object();
        private int _epoch;

        protected SimPositionStream(string name, SimGnssReceiver receiver) : base(name)
        {
            Receiver = receiver;
            receiver.OnClose(_stream.Stop);
        }

        public event EventHandler<PositioningObservationEventArgs> NewPositioningObservations;

        public event EventHandler<StreamingStateChangedEventArgs> StreamingStateChanged;

        public StreamingState CurrentStreamingState { get; private set; }

        /// <summary>Builds the observations of the next epoch.</summary>
        protected abstract ObservationContainer NextEpoch(int epoch);

        protected void Start(int intervalMs)
        {
            lock (_lock)
            {
                _epoch = 0;
                _stream.Start(intervalMs, Tick);
            }

            SetState(StreamingState.Started);
        }

        protected void Stop()
        {
            _stream.Stop();
            SetState(StreamingState.Stopped);
        }

        private void Tick()
        {
            ObservationContainer observations;
            lock (_lock)
            {
                observations = NextEpoch(++_epoch);
            }

            var handler = NewPositioningObservations;
            if (handler != null)
            {
                handler(this, new PositioningObservationEventArgs(observations));
            }
        }

        private void SetState(StreamingState state)
        {
            bool changed = CurrentStreamingState != state;
            CurrentStreamingState = state;
            var handler = StreamingStateChanged;
            if (changed && handler != null)
            {
                handler(this, new StreamingStateChangedEventArgs(state));
            }
        }

        public IAsyncResult BeginStopPositioning(AsyncCallback callback, object state = null)
        {
            return SimAsync.Run(Stop, callback, state);
        }

        public void EndStopPositioning(IAsyncResult asyncResult)
        {
            SimAsync.End(asyncResult);
        }

        public void EndStartPositioning(IAsyncResult asyncResult)
        {
            SimAsync.End(asyncResult);
        }
    }

    internal class SimPositioning : SimPositionStream, ISsiPositioning
    {
        private bool _kinematic;
        private double _intervalSeconds;

        public SimPositioning(SimGnssReceiver receiver) : base("ISsiPositioning", receiver)
        {
        }

        public IEnumerable<PositioningParameterType> ListSupportedPositioningParameterTypes()
        {
            return new[] { PositioningParameterType.MotionState, PositioningParameterType.Rate };
        }

        public IPositioningParameter CreatePositioningParameter(PositioningParameterType type)
        {
            switch (type)
            {
                case PositioningParameterType.MotionState:
                    return new MotionStateParameter();
                case PositioningParameterType.Rate:
                    return new RateParameter();
                default:
                    throw new ArgumentOutOfRangeException("type", type, "The positioning parameter type is not supported.");
            }
        }

        public IAsyncResult BeginStartPositioning(PositioningSettings settings, AsyncCallback callback, object state = null)
        {
            return SimAsync.Run(() =>
            {
                if (settings == null)
                {
                    throw new ArgumentNullException("settings");
                }

                var motion = settings.Parameters.OfType<IPositioningParameterMotionState>().LastOrDefault();
                var rate = settings.Parameters.OfType<IPositioningParameterRate>().LastOrDefault();
                var interval = rate == null ? TimeSpan.FromSeconds(1) : rate.Interval;
                if (interval < TimeSpan.FromMilliseconds(100) || interval > TimeSpan.FromSeconds(60))
                {
                    throw new ArgumentOutOfRangeException("settings", interval, "The rate must lie between 0.1 s and 60 s.");
                }

                _kinematic = motion != null && motion.State == MotionState.Kinematic;
                _intervalSeconds = interval.TotalSeconds;
                Start((int)interval.TotalMilliseconds);
            }, callback, state);
        }

        /// <summary>A kinematic receiver walks north at 1 m/s; a static one stays where it is.</summary>
        protected override ObservationContainer NextEpoch(int epoch)
        {
            const double speed = 1.0;
            if (_kinematic)
            {
                Receiver.Move(speed * _intervalSeconds, 0);
            }

            var observations = Receiver.CreateObservations(epoch, new Coordinates(Receiver.Latitude, Receiver.Longitude, Receiver.Height));
            if (_kinematic)
            {
                observations.Add(ObservationType.Velocity, new Observation { Heading = 0, Horizontal = speed, Vertical = 0 });
            }

            return observations;
        }

        private class MotionStateParameter : IPositioningParameterMotionState
        {
            public PositioningParameterType Type { get { return PositioningParameterType.MotionState; } }

            public MotionState State { get; set; }
        }

        private class RateParameter : IPositioningParameterRate
        {
            public RateParameter()
            {
                Interval = TimeSpan.FromSeconds(1);
            }

            public PositioningParameterType Type { get { return PositioningParameterType.Rate; } }

            public TimeSpan Interval { get; set; }
        }
    }

    /// <summary>Positions of the pole tip: the antenna position reduced along the tilted pole.</summary>
    internal class SimTiltedMeasurement : SimPositionStream, ISsiTiltedMeasurementBeta
    {
        private double _reducedHeight;

        public SimTiltedMeasurement(SimGnssReceiver receiver) : base("ISsiTiltedMeasurementBeta", receiver)
        {
        }

        public IAsyncResult BeginStartPositioning(double reducedAntennaHeight, AsyncCallback callback, object state = null)
        {
            return SimAsync.Run(() =>
            {
                if (reducedAntennaHeight < 0 || double.IsNaN(reducedAntennaHeight))
                {
                    throw new ArgumentOutOfRangeException("reducedAntennaHeight", reducedAntennaHeight, "The reduced antenna height must not be negative.");
                }

                if (Receiver.TiltSensorCalibrationState != TiltSensorCalibrationState.Calibrated)
                {
                    throw new SsiException("The tilt sensor is not calibrated.");
                }

                _reducedHeight = reducedAntennaHeight;
                Start(1000);
            }, callback, state);
        }

        protected override ObservationContainer NextEpoch(int epoch)
        {
            double pitch = Receiver.PolePitch, roll = Receiver.PoleRoll, h = _reducedHeight;
            // The tip lies below the antenna, offset against the tilt.
            double north = -h * Math.Sin(pitch), east = -h * Math.Sin(roll) * Math.Cos(pitch);
            var tip = new Coordinates(
                Receiver.Latitude + north / SimGnssReceiver.EarthRadius,
                Receiver.Longitude + east / (SimGnssReceiver.EarthRadius * Math.Cos(Receiver.Latitude)),
                Receiver.Height - h * Math.Cos(pitch) * Math.Cos(roll));
            var observations = Receiver.CreateObservations(epoch, tip);
            observations.Add(ObservationType.Tilt, new Observation { Pitch = pitch, Roll = roll, Yaw = 0 });
            return observations;
        }

        public TiltSensorCalibrationState GetTiltSensorCalibrationState()
        {
            return Receiver.TiltSensorCalibrationState;
        }
    }

    internal class SimRtxQuickStart : SimInterface, ISsiRtxQuickStartBeta
    {
        private readonly SimGnssReceiver _receiver;
        private readonly object _lock = new object();
        private Coordinates _reference;

        public SimRtxQuickStart(SimGnssReceiver receiver) : base("ISsiRtxQuickStartBeta")
        {
            _receiver = receiver;
        }

        public event EventHandler<RtxInitializationStateChangedEventArgs> RtxInitializationStateChanged;

        public RtxInitializationState CurrentState { get; private set; }

        public IAsyncResult BeginInitRtxReferencePosition(Coordinates referencePosition, AsyncCallback callback, object state = null)
        {
            return SimAsync.Run(() =>
            {
                if (referencePosition == null)
                {
                    throw new ArgumentNullException("referencePosition");
                }

                if (Math.Abs(referencePosition.Latitude) > Math.PI / 2 || Math.Abs(referencePosition.Longitude) > Math.PI)
                {
                    throw new ArgumentOutOfRangeException("referencePosition", "The reference position lies outside the valid latitude or longitude range.");
                }

                lock (_lock)
                {
                    _reference = referencePosition;
                }

                Change(RtxInitializationState.Initializing);
            }, callback, state);
        }

        public void EndInitRtxReferencePosition(IAsyncResult asyncResult)
        {
            SimAsync.End(asyncResult);
        }

        /// <summary>Completing takes the reference position as the receiver's position.</summary>
        public IAsyncResult BeginCompleteInitialization(AsyncCallback callback, object state = null)
        {
            return SimAsync.Run(() =>
            {
                Coordinates reference;
                lock (_lock)
                {
                    RequireInitializing();
                    reference = _reference;
                }

                _receiver.Latitude = reference.Latitude;
                _receiver.Longitude = reference.Longitude;
                _receiver.Height = reference.Height;
                Change(RtxInitializationState.Initialized);
            }, callback, state);
        }

        public void EndCompleteInitialization(IAsyncResult asyncResult)
        {
            SimAsync.End(asyncResult);
        }

        public IAsyncResult BeginCancelInitRtxReferencePosition(AsyncCallback callback, object state = null)
        {
            return SimAsync.Run(() =>
            {
                lock (_lock)
                {
                    RequireInitializing();
                    _reference = null;
                }

                Change(RtxInitializationState.NotInitialized);
            }, callback, state);
        }

        public void EndCancelInitRtxReferencePosition(IAsyncResult asyncResult)
        {
            SimAsync.End(asyncResult);
        }

        private void RequireInitializing()
        {
            if (CurrentState != RtxInitializationState.Initializing)
            {
                throw new InvalidOperationException("No RTX initialization is in progress.");
            }
        }

        private void Change(RtxInitializationState state)
        {
            CurrentState = state;
            var handler = RtxInitializationStateChanged;
            if (handler != null)
            {
                handler(this, new RtxInitializationStateChangedEventArgs(state));
            }
        }
    }
}
