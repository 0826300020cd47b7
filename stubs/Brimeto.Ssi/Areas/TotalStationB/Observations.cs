// Stand-in for the device SDK's total station observations
// (Brimeto.Ssi.Interfaces.TotalStation.Observations): single measurements, tracking, and the
// observation container they deliver. Angles are in radians, distances in meters.
using System;
using System.Collections.Generic;
using Brimeto.Ssi.Interfaces.TotalStation.Targets;

namespace Brimeto.Ssi.Interfaces.TotalStation.Observations
{
    public interface IObservation
    {
    }

    public interface IAngleObservation : IObservation
    {
        SphericalAngles Angles { get; }
    }

    public interface IDistanceObservation : IObservation
    {
        double SlopeDistance { get; }
    }

    public interface IAnglePrecisionObservation : IObservation
    {
        double HorizontalAnglePrecision { get; }

        double VerticalAnglePrecision { get; }
    }

    public interface IAngleAccuracyObservation : IObservation
    {
        double HorizontalAngleAccuracy { get; }

        double VerticalAngleAccuracy { get; }
    }

    /// <summary>Precision across the line of sight at the target, in meters.</summary>
    public interface IDirectionalPrecisionObservation : IObservation
    {
        double DirectionalPrecision { get; }
    }

    public interface IDistancePrecisionObservation : IObservation
    {
        double SlopeDistancePrecision { get; }
    }

    public interface IDistanceAccuracyObservation : IObservation
    {
        double SlopeDistanceAccuracy { get; }
    }

    public interface ITiltObservation : IObservation
    {
        double Trunnion { get; }

        double Sighting { get; }
    }

    public interface ITimeObservation : IObservation
    {
        DateTime TimeUtc { get; }
    }

    /// <summary>The observations of one measurement, looked up by their interface.</summary>
    public interface IObservationContainer
    {
        bool HasObservation<T>() where T : class, IObservation;

        /// <summary>The observation, or null when the container has none of the kind.</summary>
        T GetObservation<T>() where T : class, IObservation;
    }

    public sealed class MeasurementType
    {
        public static readonly MeasurementType AnglesAndDistance = new MeasurementType("Angles and distance");
        public static readonly MeasurementType AnglesOnly = new MeasurementType("Angles only");

        private MeasurementType(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public override string ToString()
        {
            return Name;
        }
    }

    public enum MeasurementParameterType
    {
        DistancePrecision,
        DirectionalPrecision,
        Mode,
    }

    public enum MeasurementMode
    {
        Standard,
        Fast,
        Precise,
    }

    public enum MeasurementState
    {
        Idle,
        Measuring,
    }

    public interface IMeasurementParameter
    {
        MeasurementParameterType ParameterType { get; }
    }

    /// <summary>Requested slope distance standard deviation (m); the setter refuses values &lt;= 0.</summary>
    public interface IMeasurementParameterDistancePrecision : IMeasurementParameter
    {
        double StandardDeviation { get; set; }
    }

    /// <summary>Requested directional standard deviation (m); the setter refuses values &lt;= 0.</summary>
    public interface IMeasurementParameterDirectionalPrecision : IMeasurementParameter
    {
        double StandardDeviation { get; set; }
    }

    public interface IMeasurementParameterMode : IMeasurementParameter
    {
        IEnumerable<MeasurementMode> ListSupportedMeasurementModes();

        MeasurementMode Mode { get; set; }
    }

    public class MeasurementSettings
    {
        public MeasurementSettings(MeasurementType measurementType, List<IMeasurementParameter> parameters)
        {
            MeasurementType = measurementType;
            Parameters = parameters ?? new List<IMeasurementParameter>();
        }

        public MeasurementType MeasurementType { get; private set; }

        public List<IMeasurementParameter> Parameters { get; private set; }
    }

    public class MeasurementStateChangedEventArgs : EventArgs
    {
        public MeasurementStateChangedEventArgs(MeasurementState measurementState)
        {
            MeasurementState = measurementState;
        }

        public MeasurementState MeasurementState { get; private set; }
    }

    /// <summary>The measurement was made but does not meet the request; it is still delivered.</summary>
    public class InvalidMeasurementException : SsiException
    {
        public InvalidMeasurementException(string message, IObservationContainer measurement) : base(message)
        {
            Measurement = measurement;
        }

        public IObservationContainer Measurement { get; private set; }

        public bool IsStdDevNotReached { get; set; }

        public bool IsTiltOutOfRange { get; set; }

        public bool IsWrongTargetDistance { get; set; }
    }

    public interface ISsiMeasurement : ISsiInterface
    {
        event EventHandler<MeasurementStateChangedEventArgs> MeasurementStateChanged;

        MeasurementState MeasurementState { get; }

        IEnumerable<MeasurementType> ListSupportedMeasurementTypes();

        bool IsSupported(MeasurementType measurementType, MeasurementParameterType parameterType);

        IMeasurementParameter CreateMeasurementParameter(MeasurementParameterType parameterType);

        IAsyncResult BeginMeasure(MeasurementSettings settings, AsyncCallback callback, object state = null);

        /// <summary>Throws InvalidMeasurementException for a measurement that misses the request.</summary>
        IObservationContainer EndMeasure(IAsyncResult asyncResult);

        IAsyncResult BeginCancelMeasure(AsyncCallback callback, object state = null);

        void EndCancelMeasure(IAsyncResult asyncResult);
    }

    public enum TrackingMode
    {
        Standard,
        Fast,
        Slow,
    }

    public enum TrackingState
    {
        Stopped,
        Tracking,
    }

    public class TrackingStateChangedEventArgs : EventArgs
    {
        public TrackingStateChangedEventArgs(TrackingState trackingState)
        {
            TrackingState = trackingState;
        }

        public TrackingState TrackingState { get; private set; }
    }

    public class InvalidTrackingObservationsException : SsiException
    {
        public InvalidTrackingObservationsException(string message, IObservationContainer measurement) : base(message)
        {
            Measurement = measurement;
        }

        public IObservationContainer Measurement { get; private set; }

        public bool IsTiltOutOfRange { get; set; }

        public bool IsWrongTargetDistance { get; set; }

        public bool IsTargetLostOnMeasurement { get; set; }
    }

    public class TrackingObservationsEventArgs : EventArgs
    {
        private readonly IObservationContainer _measurement;
        private readonly Exception _failure;

        public TrackingObservationsEventArgs(IObservationContainer measurement, Exception failure = null)
        {
            _measurement = measurement;
            _failure = failure;
        }

        /// <summary>The observation; throws InvalidTrackingObservationsException when it is invalid.</summary>
        public IObservationContainer GetMeasurement()
        {
            if (_failure != null)
            {
                throw _failure;
            }

            return _measurement;
        }
    }

    public interface ISsiTracking : ISsiInterface
    {
        event EventHandler<TrackingStateChangedEventArgs> TrackingStateChanged;

        event EventHandler<TrackingObservationsEventArgs> NewTrackingObservations;

        TrackingState TrackingState { get; }

        IEnumerable<TrackingMode> ListSupportedTrackingModes();

        bool IsTargetSupported(ITarget target);

        bool IsTargetSupported(ITarget target, TrackingMode trackingMode);

        IAsyncResult BeginStartTracking(TrackingMode trackingMode, AsyncCallback callback, object state = null);

        IAsyncResult BeginStartTracking(AsyncCallback callback, object state = null);

        void EndStartTracking(IAsyncResult asyncResult);

        IAsyncResult BeginStopTracking(AsyncCallback callback, object state = null);

        void EndStopTracking(IAsyncResult asyncResult);
    }
}
