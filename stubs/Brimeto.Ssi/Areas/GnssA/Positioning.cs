// Stand-in for the device SDK's GNSS positioning (Brimeto.Ssi.Interfaces.Gnss and
// Brimeto.Ssi.Interfaces.Gnss.Positioning): coordinates, the positioning and tilted-measurement
// interfaces, their parameters and the keyed observation container.
using System;
using System.Collections.Generic;

namespace Brimeto.Ssi.Interfaces.Gnss
{
    /// <summary>A geodetic position: latitude and longitude in radians, height in meters.</summary>
    public class Coordinates
    {
        public Coordinates(double latitude, double longitude, double height)
        {
            Latitude = latitude;
            Longitude = longitude;
            Height = height;
        }

        public double Latitude { get; private set; }

        public double Longitude { get; private set; }

        public double Height { get; private set; }
    }
}

namespace Brimeto.Ssi.Interfaces.Gnss.Positioning
{
    public interface ISsiPositioning : ISsiInterface
    {
        event EventHandler<PositioningObservationEventArgs> NewPositioningObservations;

        event EventHandler<StreamingStateChangedEventArgs> StreamingStateChanged;

        StreamingState CurrentStreamingState { get; }

        /// <summary>Supported parameter types, highest priority first.</summary>
        IEnumerable<PositioningParameterType> ListSupportedPositioningParameterTypes();

        IPositioningParameter CreatePositioningParameter(PositioningParameterType type);

        IAsyncResult BeginStartPositioning(PositioningSettings settings, AsyncCallback callback, object state = null);

        void EndStartPositioning(IAsyncResult asyncResult);

        IAsyncResult BeginStopPositioning(AsyncCallback callback, object state = null);

        void EndStopPositioning(IAsyncResult asyncResult);
    }

    public interface ISsiTiltedMeasurementBeta : ISsiInterface
    {
        event EventHandler<PositioningObservationEventArgs> NewPositioningObservations;

        event EventHandler<StreamingStateChangedEventArgs> StreamingStateChanged;

        StreamingState CurrentStreamingState { get; }

        /// <summary>Starts positions of the ground point below an antenna at the given reduced height (m).</summary>
        IAsyncResult BeginStartPositioning(double reducedAntennaHeight, AsyncCallback callback, object state = null);

        void EndStartPositioning(IAsyncResult asyncResult);

        IAsyncResult BeginStopPositioning(AsyncCallback callback, object state = null);

        void EndStopPositioning(IAsyncResult asyncResult);

        TiltSensorCalibrationState GetTiltSensorCalibrationState();
    }

    public enum TiltSensorCalibrationState
    {
        NotCalibrated,
        Calibrated,
    }

    public enum PositioningParameterType
    {
        MotionState,
        Rate,
    }

    public interface IPositioningParameter
    {
        PositioningParameterType Type { get; }
    }

    public enum MotionState
    {
        Static,
        Kinematic,
    }

    public interface IPositioningParameterMotionState : IPositioningParameter
    {
        MotionState State { get; set; }
    }

    /// <summary>The position rate, as the time between two positions.</summary>
    public interface IPositioningParameterRate : IPositioningParameter
    {
        TimeSpan Interval { get; set; }
    }

    public class PositioningSettings
    {
        public PositioningSettings(List<IPositioningParameter> parameters)
        {
            Parameters = parameters ?? new List<IPositioningParameter>();
        }

        public List<IPositioningParameter> Parameters { get; private set; }
    }

    public class PositioningObservationEventArgs : EventArgs
    {
        private readonly IObservationContainer _observations;

        public PositioningObservationEventArgs(IObservationContainer observations)
        {
            _observations = observations;
        }

        public IObservationContainer GetObservations()
        {
            return _observations;
        }
    }

    /// <summary>Marker of every observation kind.</summary>
    public interface IObservation
    {
    }

    /// <summary>Key of one observation kind in a container.</summary>
    public class ObservationType<T> where T : class, IObservation
    {
        public ObservationType(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public override string ToString()
        {
            return Name;
        }
    }

    public interface IObservationContainer
    {
        bool HasObservation<T>(ObservationType<T> type) where T : class, IObservation;

        T GetObservation<T>(ObservationType<T> type) where T : class, IObservation;
    }

    /// <summary>The observations of one epoch, keyed by their type.</summary>
    public class ObservationContainer : IObservationContainer
    {
        private readonly Dictionary<object, IObservation> _observations = new Dictionary<object, IObservation>();

        public void Add<T>(ObservationType<T> type, T observation) where T : class, IObservation
        {
            _observations[type] = observation;
        }

        public bool HasObservation<T>(ObservationType<T> type) where T : class, IObservation
        {
            return _observations.ContainsKey(type);
        }

        public T GetObservation<T>(ObservationType<T> type) where T : class, IObservation
        {
            IObservation observation;
            return _observations.TryGetValue(type, out observation) ? (T)observation : null;
        }
    }

    public static class ObservationType
    {
        public static readonly ObservationType<ISolutionTypeObservation> SolutionType = new ObservationType<ISolutionTypeObservation>("SolutionType");
        public static readonly ObservationType<IHDSolutionTypeObservation> HDSolutionType = new ObservationType<IHDSolutionTypeObservation>("HDSolutionType");
        public static readonly ObservationType<IGpsTimeObservation> GpsTime = new ObservationType<IGpsTimeObservation>("GpsTime");
        public static readonly ObservationType<ICorrectionAgeObservation> CorrectionAge = new ObservationType<ICorrectionAgeObservation>("CorrectionAge");
        public static readonly ObservationType<IRmsObservation> Rms = new ObservationType<IRmsObservation>("Rms");
        public static readonly ObservationType<IRatioAtInitializationObservation> RatioAtInitialization = new ObservationType<IRatioAtInitializationObservation>("RatioAtInitialization");
        public static readonly ObservationType<IPrecisionObservation> Precision = new ObservationType<IPrecisionObservation>("Precision");
        public static readonly ObservationType<IGroundPrecisionObservation> GroundPrecision = new ObservationType<IGroundPrecisionObservation>("GroundPrecision");
        public static readonly ObservationType<IVCVObservation> VCV = new ObservationType<IVCVObservation>("VCV");
        public static readonly ObservationType<ICoordinateObservation> Coordinate = new ObservationType<ICoordinateObservation>("Coordinate");
        public static readonly ObservationType<IGroundCoordinateObservation> GroundCoordinate = new ObservationType<IGroundCoordinateObservation>("GroundCoordinate");
        public static readonly ObservationType<IGeoidUndulationObservation> GeoidUndulation = new ObservationType<IGeoidUndulationObservation>("GeoidUndulation");
        public static readonly ObservationType<IVelocityObservation> Velocity = new ObservationType<IVelocityObservation>("Velocity");
        public static readonly ObservationType<IMagneticDisturbanceObservation> MagneticDisturbance = new ObservationType<IMagneticDisturbanceObservation>("MagneticDisturbance");
        public static readonly ObservationType<IDilutionOfPrecisionObservation> DilutionOfPrecision = new ObservationType<IDilutionOfPrecisionObservation>("DilutionOfPrecision");
        public static readonly ObservationType<IExtendedDilutionOfPrecisionObservation> ExtendedDilutionOfPrecision = new ObservationType<IExtendedDilutionOfPrecisionObservation>("ExtendedDilutionOfPrecision");
        public static readonly ObservationType<IEpochObservation> Epoch = new ObservationType<IEpochObservation>("Epoch");
        public static readonly ObservationType<ISatellitesObservation> Satellites = new ObservationType<ISatellitesObservation>("Satellites");
        public static readonly ObservationType<ITiltObservation> Tilt = new ObservationType<ITiltObservation>("Tilt");
        public static readonly ObservationType<ITiltPrecisionObservation> TiltPrecision = new ObservationType<ITiltPrecisionObservation>("TiltPrecision");
        public static readonly ObservationType<IRtkStatusObservation> RtkStatus = new ObservationType<IRtkStatusObservation>("RtkStatus");
        public static readonly ObservationType<IReferenceSystemObservation> ReferenceSystem = new ObservationType<IReferenceSystemObservation>("ReferenceSystem");
        public static readonly ObservationType<IITRFObservation> ITRF = new ObservationType<IITRFObservation>("ITRF");
        public static readonly ObservationType<IRTXPositionTypeObservation> RTXPositioningType = new ObservationType<IRTXPositionTypeObservation>("RTXPositioningType");
        public static readonly ObservationType<IRTXVelocityObservation> RTXVelocity = new ObservationType<IRTXVelocityObservation>("RTXVelocity");
        public static readonly ObservationType<IPositionSigmaObservation> PositionSigma = new ObservationType<IPositionSigmaObservation>("PositionSigma");
    }

    public enum SolutionType
    {
        Autonomous,
        RtkFloat,
        RtkFixed,
        Rtx,
    }

    public enum HDSolutionType
    {
        Autonomous,
        Rtx,
    }

    public enum RtkErrorStatus
    {
        NoError,
        NoCorrections,
    }

    public enum ReferenceSystem
    {
        WGS84,
        ITRF2014,
    }

    public enum TectonicPlate
    {
        Unknown,
        Eurasian,
    }

    public enum RtxPositionType
    {
        Standard,
        Fast,
    }

    public interface ISolutionTypeObservation : IObservation { SolutionType SolutionType { get; } }

    public interface IHDSolutionTypeObservation : IObservation { HDSolutionType HDSolutionType { get; } }

    public interface IGpsTimeObservation : IObservation
    {
        DateTime GpsTime { get; }

        /// <summary>Leap seconds between GPS time and UTC.</summary>
        int GpsUtcOffset { get; }
    }

    public interface ICorrectionAgeObservation : IObservation { double Age { get; } }

    public interface IRmsObservation : IObservation { double Rms { get; } }

    public interface IRatioAtInitializationObservation : IObservation { double Ratio { get; } }

    public interface IPrecisionObservation : IObservation
    {
        double HorizontalPrecision { get; }

        double VerticalPrecision { get; }
    }

    public interface IGroundPrecisionObservation : IObservation
    {
        double HorizontalPrecision { get; }

        double VerticalPrecision { get; }
    }

    public interface IVCVObservation : IObservation
    {
        double VCVxx { get; }

        double VCVxy { get; }

        double VCVxz { get; }

        double VCVyy { get; }

        double VCVyz { get; }

        double VCVzz { get; }

        double UnitVariance { get; }
    }

    public interface ICoordinateObservation : IObservation { Coordinates Coordinates { get; } }

    public interface IGroundCoordinateObservation : IObservation { Coordinates Coordinates { get; } }

    public interface IGeoidUndulationObservation : IObservation { double Deviation { get; } }

    public interface IVelocityObservation : IObservation
    {
        /// <summary>Radians.</summary>
        double Heading { get; }

        double Horizontal { get; }

        double Vertical { get; }
    }

    public interface IMagneticDisturbanceObservation : IObservation
    {
        double MagneticDirectionDisturbance { get; }

        double MagneticStrengthDisturbance { get; }
    }

    public interface IDilutionOfPrecisionObservation : IObservation
    {
        double HDOP { get; }

        double VDOP { get; }

        double PDOP { get; }
    }

    public interface IExtendedDilutionOfPrecisionObservation : IDilutionOfPrecisionObservation
    {
        double TDOP { get; }

        double GDOP { get; }
    }

    public interface IEpochObservation : IObservation { int Epoch { get; } }

    public interface ISatellitesObservation : IObservation { int NumberOfSatellites { get; } }

    public interface ITiltObservation : IObservation
    {
        double Pitch { get; }

        double Roll { get; }

        double Yaw { get; }
    }

    public interface ITiltPrecisionObservation : IObservation
    {
        double PitchPrecision { get; }

        double RollPrecision { get; }

        double YawPrecision { get; }
    }

    public interface IRtkStatusObservation : IObservation { RtkErrorStatus RTKErrorStatus { get; } }

    public interface IReferenceSystemObservation : IObservation { ReferenceSystem ReferenceSystem { get; } }

    public interface IITRFObservation : IObservation
    {
        TectonicPlate TectonicPlate { get; }

        /// <summary>Epoch as a decimal year.</summary>
        double Epoch { get; }
    }

    public interface IRTXPositionTypeObservation : IObservation { RtxPositionType RtxPositionType { get; } }

    public interface IRTXVelocityObservation : IObservation
    {
        double X { get; }

        double Y { get; }

        double Z { get; }
    }

    public interface IPositionSigmaObservation : IObservation
    {
        double SigmaNorth { get; }

        double SigmaEast { get; }

        double SigmaHeight { get; }

        double CovarianceNE { get; }

        double SemiMajorAxis { get; }

        double SemiMinorAxis { get; }

        double Orientation { get; }
    }
}
