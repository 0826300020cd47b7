// Stand-in for the total station's measurements and tracking: an observation is taken along the
// instrument's pointing; a reflector gives the prism's distance when the prism is in view, any
// other target the distance to a wall that surrounds the station. Precisions follow the mode.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Brimeto.Ssi.Interfaces.TotalStation.Observations;
using Brimeto.Ssi.Interfaces.TotalStation.Targets;

namespace Brimeto.Ssi.Simulation
{
    public partial class SimTotalStation
    {
        /// <summary>Horizontal distance (m) of the wall around the station, seen without a reflector.</summary>
        public double WallDistance { get; set; } = 50.0;

        internal const double MaximumRange = 2000.0;

        /// <summary>Angle precision and accuracy: one arc second.</summary>
        internal const double AnglePrecision = Math.PI / 648000;

        /// <summary>The slope distance along the pointing to the target, or NaN when nothing answers.</summary>
        internal double DistanceTo(ITarget target)
        {
            var prism = target as IPrismTarget;
            if (prism != null)
            {
                return IsPrismWithin(FieldOfView, FieldOfView) ? PrismDistance + prism.PrismConstant : double.NaN;
            }

            double distance = WallDistance / Math.Abs(Math.Sin(VerticalAngle));
            return distance > MaximumRange ? double.NaN : distance;
        }

        /// <summary>An observation along the pointing; the distance is left out when NaN.</summary>
        internal SimObservationContainer Observe(double distance, double distancePrecision)
        {
            var observations = new SimObservationContainer
            {
                Angles = Pointing,
                HorizontalAnglePrecision = AnglePrecision,
                VerticalAnglePrecision = AnglePrecision,
                HorizontalAngleAccuracy = AnglePrecision,
                VerticalAngleAccuracy = AnglePrecision,
                TimeUtc = DateTime.UtcNow,
            };
            if (!double.IsNaN(distance))
            {
                observations.HasDistance = true;
                observations.SlopeDistance = distance;
                observations.SlopeDistancePrecision = distancePrecision;
                observations.SlopeDistanceAccuracy = distancePrecision + 2e-6 * distance;
                observations.DirectionalPrecision = distance * AnglePrecision;
            }

            return observations;
        }
    }

    internal class SimObservationContainer : IObservationContainer, IAngleObservation, IAnglePrecisionObservation,
        IAngleAccuracyObservation, ITiltObservation, ITimeObservation, IDistanceObservation, IDistancePrecisionObservation,
        IDistanceAccuracyObservation, IDirectionalPrecisionObservation
    {
        private static readonly Type[] DistanceKinds =
        {
            typeof(IDistanceObservation), typeof(IDistancePrecisionObservation), typeof(IDistanceAccuracyObservation), typeof(IDirectionalPrecisionObservation),
        };

        public bool HasDistance { get; set; }

        public SphericalAngles Angles { get; set; }

        public double HorizontalAnglePrecision { get; set; }

        public double VerticalAnglePrecision { get; set; }

        public double HorizontalAngleAccuracy { get; set; }

        public double VerticalAngleAccuracy { get; set; }

        public double Trunnion { get; set; }

        public double Sighting { get; set; }

        public DateTime TimeUtc { get; set; }

        public double SlopeDistance { get; set; }

        public double SlopeDistancePrecision { get; set; }

        public double SlopeDistanceAccuracy { get; set; }

        public double DirectionalPrecision { get; set; }

        public bool HasObservation<T>() where T : class, IObservation
        {
            return this is T && (HasDistance || !DistanceKinds.Contains(typeof(T)));
        }

        public T GetObservation<T>() where T : class, IObservation
        {
            return HasObservation<T>() ? (T)(object)this : null;
        }
    }

    internal class SimPrecisionParameter : IMeasurementParameterDistancePrecision, IMeasurementParameterDirectionalPrecision
    {
        private double _standardDeviation;

        public SimPrecisionParameter(MeasurementParameterType parameterType, double standardDeviation)
        {
            ParameterType = parameterType;
            _standardDeviation = standardDeviation;
        }

        public MeasurementParameterType ParameterType { get; private set; }

        public double StandardDeviation
        {
            get { return _standardDeviation; }
            set
            {
                if (double.IsNaN(value) || value <= 0)
                {
                    throw new ArgumentOutOfRangeException("StandardDeviation", value, "The standard deviation must be greater than 0.");
                }

                _standardDeviation = value;
            }
        }
    }

    internal class SimModeParameter : IMeasurementParameterMode
    {
        public MeasurementParameterType ParameterType { get { return MeasurementParameterType.Mode; } }

        public MeasurementMode Mode { get; set; }

        public IEnumerable<MeasurementMode> ListSupportedMeasurementModes()
        {
            return (MeasurementMode[])Enum.GetValues(typeof(MeasurementMode));
        }
    }

    internal class SimMeasurement : SimInterface, ISsiMeasurement
    {
        private readonly SimTotalStation _station;
        private readonly ManualResetEvent _cancel = new ManualResetEvent(false);
        private readonly object _lock = new object();
        private MeasurementState _measurementState = MeasurementState.Idle;

        public SimMeasurement(SimTotalStation station) : base("ISsiMeasurement")
        {
            _station = station;
        }

        public event EventHandler<MeasurementStateChangedEventArgs> MeasurementStateChanged;

        public MeasurementState MeasurementState { get { return _measurementState; } }

        public IEnumerable<MeasurementType> ListSupportedMeasurementTypes()
        {
            return new[] { MeasurementType.AnglesAndDistance, MeasurementType.AnglesOnly };
        }

        public bool IsSupported(MeasurementType measurementType, MeasurementParameterType parameterType)
        {
            return measurementType == MeasurementType.AnglesAndDistance;
        }

        public IMeasurementParameter CreateMeasurementParameter(MeasurementParameterType parameterType)
        {
            switch (parameterType)
            {
                case MeasurementParameterType.DistancePrecision:
                    return new SimPrecisionParameter(parameterType, 0.002);
                case MeasurementParameterType.DirectionalPrecision:
                    return new SimPrecisionParameter(parameterType, 0.001);
                default:
                    return new SimModeParameter();
            }
        }

        /// <summary>Slope distance standard deviation (m) reached in the mode.</summary>
        internal static double DistancePrecision(MeasurementMode mode)
        {
            return mode == MeasurementMode.Precise ? 0.001 : mode == MeasurementMode.Fast ? 0.005 : 0.002;
        }

        public IAsyncResult BeginMeasure(MeasurementSettings settings, AsyncCallback callback, object state = null)
        {
            _cancel.Reset();
            return SimAsync.Run(() => Measure(settings), callback, state);
        }

        private IObservationContainer Measure(MeasurementSettings settings)
        {
            if (settings == null || !ListSupportedMeasurementTypes().Contains(settings.MeasurementType))
            {
                throw new SsiException("The measurement type is not supported.");
            }

            lock (_lock)
            {
                if (_measurementState == MeasurementState.Measuring)
                {
                    throw new SsiException("A measurement is already running.");
                }

                _measurementState = MeasurementState.Measuring;
            }

            RaiseStateChanged();
            try
            {
                return MeasureNow(settings);
            }
            finally
            {
                _measurementState = MeasurementState.Idle;
                RaiseStateChanged();
            }
        }

        private IObservationContainer MeasureNow(MeasurementSettings settings)
        {
            var mode = settings.Parameters.OfType<IMeasurementParameterMode>().Select(p => p.Mode).DefaultIfEmpty(MeasurementMode.Standard).First();
            bool withDistance = settings.MeasurementType == MeasurementType.AnglesAndDistance;
            int duration = !withDistance || mode == MeasurementMode.Fast ? 100 : mode == MeasurementMode.Precise ? 600 : 300;
            if (_cancel.WaitOne(duration))
            {
                throw new OperationCanceledException("The measurement was cancelled.");
            }

            double distance = double.NaN;
            if (withDistance)
            {
                distance = _station.DistanceTo(_station.CurrentTarget);
                if (double.IsNaN(distance))
                {
                    throw new SsiException("No target found along the line of sight.");
                }
            }

            var observations = _station.Observe(distance, DistancePrecision(mode));
            bool notReached = settings.Parameters.OfType<IMeasurementParameterDistancePrecision>().Any(p => p.StandardDeviation < observations.SlopeDistancePrecision)
                              || settings.Parameters.OfType<IMeasurementParameterDirectionalPrecision>().Any(p => p.StandardDeviation < observations.DirectionalPrecision);
            if (notReached)
            {
                throw new InvalidMeasurementException("The standard deviation was not reached.", observations) { IsStdDevNotReached = true };
            }

            return observations;
        }

        private void RaiseStateChanged()
        {
            SimEvents.Raise(MeasurementStateChanged, this, new MeasurementStateChangedEventArgs(_measurementState));
        }

        public IObservationContainer EndMeasure(IAsyncResult asyncResult)
        {
            return SimAsync.End<IObservationContainer>(asyncResult);
        }

        public IAsyncResult BeginCancelMeasure(AsyncCallback callback, object state = null)
        {
            return SimAsync.Run(() => { _cancel.Set(); }, callback, state, 0);
        }

        public void EndCancelMeasure(IAsyncResult asyncResult)
        {
            SimAsync.End(asyncResult);
        }
    }

    internal class SimTracking : SimInterface, ISsiTracking
    {
        private readonly SimTotalStation _station;
        private readonly SimStream _stream = new SimStream();

        public SimTracking(SimTotalStation station) : base("ISsiTracking")
        {
            _station = station;
            station.OnClose(_stream.Stop);
        }

        public event EventHandler<TrackingStateChangedEventArgs> TrackingStateChanged;

        public event EventHandler<TrackingObservationsEventArgs> NewTrackingObservations;

        public TrackingState TrackingState
        {
            get { return _stream.IsRunning ? TrackingState.Tracking : TrackingState.Stopped; }
        }

        public IEnumerable<TrackingMode> ListSupportedTrackingModes()
        {
            return (TrackingMode[])Enum.GetValues(typeof(TrackingMode));
        }

        /// <summary>Only reflectors can be tracked.</summary>
        public bool IsTargetSupported(ITarget target)
        {
            return target is IPrismTarget;
        }

        public bool IsTargetSupported(ITarget target, TrackingMode trackingMode)
        {
            return IsTargetSupported(target);
        }

        public IAsyncResult BeginStartTracking(TrackingMode trackingMode, AsyncCallback callback, object state = null)
        {
            return SimAsync.Run(() => Start(trackingMode), callback, state);
        }

        public IAsyncResult BeginStartTracking(AsyncCallback callback, object state = null)
        {
            return BeginStartTracking(TrackingMode.Standard, callback, state);
        }

        private void Start(TrackingMode trackingMode)
        {
            int interval = trackingMode == TrackingMode.Fast ? 100 : trackingMode == TrackingMode.Slow ? 500 : 200;
            double precision = trackingMode == TrackingMode.Fast ? 0.01 : trackingMode == TrackingMode.Slow ? 0.003 : 0.005;
            _stream.Start(interval, () => Tick(precision));
            RaiseState();
        }

        private void Tick(double precision)
        {
            double distance = _station.DistanceTo(_station.CurrentTarget);
            var observations = _station.Observe(distance, precision);
            Exception failure = null;
            if (double.IsNaN(distance))
            {
                failure = new InvalidTrackingObservationsException("The target was lost.", observations) { IsTargetLostOnMeasurement = true };
            }

            SimEvents.Raise(NewTrackingObservations, this, new TrackingObservationsEventArgs(observations, failure));
        }

        public void EndStartTracking(IAsyncResult asyncResult)
        {
            SimAsync.End(asyncResult);
        }

        public IAsyncResult BeginStopTracking(AsyncCallback callback, object state = null)
        {
            return SimAsync.Run(() =>
            {
                _stream.Stop();
                RaiseState();
            }, callback, state);
        }

        public void EndStopTracking(IAsyncResult asyncResult)
        {
            SimAsync.End(asyncResult);
        }

        private void RaiseState()
        {
            SimEvents.Raise(TrackingStateChanged, this, new TrackingStateChangedEventArgs(TrackingState));
        }
    }
}
