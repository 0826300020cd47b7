// Stand-in for the device SDK's calibration interface (Brimeto.Ssi.Interfaces.Calibration, with the
// total-station and vision parts in ...TotalStation.Calibration, ...Vision.Calibration,
// ...Vision.Camera, ...Vision and the laser pointer failure in ...TotalStation.Targets), and the
// simulated calibrations of SimTotalStation: each checks the instrument's state against its
// requirements and, when it succeeds, stores the error values it determined.
using System;
using System.Collections.Generic;
using System.Linq;
using Brimeto.Ssi.Interfaces.Calibration;
using Brimeto.Ssi.Interfaces.Joystick;
using Brimeto.Ssi.Interfaces.TotalStation.Calibration;
using Brimeto.Ssi.Interfaces.TotalStation.Corrections;

namespace Brimeto.Ssi.Interfaces.Calibration
{
    /// <summary>A kind of calibration; compared by reference.</summary>
    public class CalibrationType
    {
        public static readonly CalibrationType None = new CalibrationType("None");
        public static readonly CalibrationType TiltSensorCalibration = new CalibrationType("TiltSensorCalibration");
        public static readonly CalibrationType MagnetometerCalibration = new CalibrationType("MagnetometerCalibration");
        public static readonly CalibrationType MagnetometerAlignment = new CalibrationType("MagnetometerAlignment");

        public CalibrationType(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public override string ToString()
        {
            return Name;
        }
    }

    public class CalibrationTypeEventArgs : EventArgs
    {
        public CalibrationTypeEventArgs(CalibrationType calibrationType)
        {
            CalibrationType = calibrationType;
        }

        public CalibrationType CalibrationType { get; private set; }
    }

    /// <summary>A kind of optional parameter of a calibration run; compared by reference.</summary>
    public class CalibrationParameterType
    {
        public static readonly CalibrationParameterType IgnoreWarning = new CalibrationParameterType("IgnoreWarning");

        public CalibrationParameterType(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public override string ToString()
        {
            return Name;
        }
    }

    public interface ICalibrationParameter
    {
        CalibrationParameterType Type { get; }
    }

    /// <summary>When set, a result beyond the instrument's warning limits is accepted.</summary>
    public interface ICalibrationParameterIgnoreWarning : ICalibrationParameter
    {
        bool Ignore { get; set; }
    }

    /// <summary>A kind of condition the instrument must meet to calibrate; compared by reference.</summary>
    public class CalibrationRequirementType
    {
        public CalibrationRequirementType(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public override string ToString()
        {
            return Name;
        }
    }

    public enum CalibrationStepType
    {
        Automatic,
        Manual,
        Result,
    }

    /// <summary>One step of a calibration, in the order the calibration runs them.</summary>
    public interface ICalibrationStep
    {
        CalibrationStepType Type { get; }

        string Description { get; }
    }

    /// <summary>A step the user does; the run needs it confirmed.</summary>
    public interface ICalibrationStepManual : ICalibrationStep
    {
        bool IsConfirmed { get; }

        void Confirm();
    }

    /// <summary>The values the calibration determined; the instrument's current ones until it runs.</summary>
    public interface ICalibrationStepResult : ICalibrationStep
    {
        /// <summary>Named angles, in radians.</summary>
        IEnumerable<KeyValuePair<string, double>> GetValues();
    }

    /// <summary>One calibration of the instrument: its steps, parameters and requirements.</summary>
    public abstract class CalibrationContainer
    {
        public abstract CalibrationType Type { get; }

        public abstract IEnumerable<ICalibrationStep> Steps { get; }

        public abstract bool IsSupported(CalibrationParameterType parameterType);

        public abstract ICalibrationParameter CreateParameter(CalibrationParameterType parameterType);

        public T CreateParameter<T>(CalibrationParameterType parameterType) where T : class, ICalibrationParameter
        {
            return (T)CreateParameter(parameterType);
        }

        public abstract IEnumerable<CalibrationRequirementType> ListSupportedCalibrationRequirementTypes();

        public abstract T GetCalibrationRequirement<T>(CalibrationRequirementType requirementType) where T : class;

        public abstract IAsyncResult BeginRunCalibration(ICalibrationParameter[] parameters, AsyncCallback callback, object state = null);

        public abstract void EndRunCalibration(IAsyncResult asyncResult);
    }

    public interface ISsiCalibration : ISsiInterface
    {
        /// <summary>Raised when a calibration starts and when it ends (then with None).</summary>
        event EventHandler<CalibrationTypeEventArgs> ActiveCalibrationTypeChanged;

        CalibrationType ActiveCalibrationType { get; }

        bool HasCalibration(CalibrationType calibrationType);

        CalibrationContainer GetCalibration(CalibrationType calibrationType);
    }

    /// <summary>The instrument's working mode does not allow the operation.</summary>
    public class WorkingModeException : SsiException
    {
        public WorkingModeException(string message) : base(message)
        {
        }
    }

    /// <summary>The calibration's result lies beyond the instrument's limits.</summary>
    public class CalibrationResultException : SsiException
    {
        public CalibrationResultException(string message) : base(message)
        {
        }
    }
}

namespace Brimeto.Ssi.Interfaces.TotalStation.Calibration
{
    public static class CalibrationTypeTotalStation
    {
        public static readonly CalibrationType Compensator = new CalibrationType("Compensator");
        public static readonly CalibrationType CollimationError = new CalibrationType("CollimationError");
        public static readonly CalibrationType TrunnionAxisError = new CalibrationType("TrunnionAxisError");
        public static readonly CalibrationType Autolock = new CalibrationType("Autolock");
        public static readonly CalibrationType AutolockAutomatic = new CalibrationType("AutolockAutomatic");
        public static readonly CalibrationType GreenHighPowerLaser = new CalibrationType("GreenHighPowerLaser");
        public static readonly CalibrationType AutoFocus = new CalibrationType("AutoFocus");
    }

    public static class CalibrationRequirementTypeTotalstation
    {
        public static readonly CalibrationRequirementType SlopeDistance = new CalibrationRequirementType("SlopeDistance");
        public static readonly CalibrationRequirementType VerticalAngle = new CalibrationRequirementType("VerticalAngle");
    }

    /// <summary>The distance to the target must lie in this range, in meters.</summary>
    public interface ICalibrationRequirementSlopeDistance
    {
        double SlopeDistanceMin { get; }

        double SlopeDistanceMax { get; }
    }

    /// <summary>The vertical angle (face 1) must lie in this range, in radians.</summary>
    public interface ICalibrationRequirementVerticalAngle
    {
        double VerticalAngleMin { get; }

        double VerticalAngleMax { get; }
    }

    public class CompensatorCalibrationException : SsiException
    {
        public CompensatorCalibrationException(string message) : base(message)
        {
        }

        public bool ServoTurnFailed { get; set; }

        public bool IsTiltNotStable { get; set; }

        public bool IsTiltOutOfRange { get; set; }
    }

    public class InvalidCalibrationPositionException : SsiException
    {
        public InvalidCalibrationPositionException(string message) : base(message)
        {
        }

        public bool IsDistanceOutOfRange { get; set; }

        public bool IsVerticalAngleOutOfRange { get; set; }

        public bool IsInternalAccuracyOutOfRange { get; set; }

        public bool IsTargetTooSmall { get; set; }

        public bool IsTargetEnvironmentDisturbed { get; set; }
    }
}

namespace Brimeto.Ssi.Interfaces.TotalStation.Targets
{
    /// <summary>The laser pointer is on where the operation needs it off.</summary>
    public class LaserPointerException : SsiException
    {
        public LaserPointerException(string message) : base(message)
        {
        }
    }
}

namespace Brimeto.Ssi.Interfaces.Vision.Calibration
{
    public static class CalibrationTypeVision
    {
        public static readonly CalibrationType Camera = new CalibrationType("Camera");
    }
}

namespace Brimeto.Ssi.Interfaces.Vision
{
    public static class CalibrationParameterTypeVision
    {
        public static readonly CalibrationParameterType CameraInformation = new CalibrationParameterType("CameraInformation");
    }
}

namespace Brimeto.Ssi.Interfaces.Vision.Camera
{
    /// <summary>
    /// Which camera a camera calibration is for; no simulated instrument offers a camera
    /// calibration.
    /// </summary>
    public interface ICalibrationParameterCameraInformation : ICalibrationParameter
    {
        IEnumerable<CameraInformation> ListSupportedCameras();

        CameraInformation CameraInformation { get; set; }
    }
}

namespace Brimeto.Ssi.Simulation
{
    internal class SimIgnoreWarning : ICalibrationParameterIgnoreWarning
    {
        public CalibrationParameterType Type { get { return CalibrationParameterType.IgnoreWarning; } }

        public bool Ignore { get; set; }
    }

    internal class SimRequirement : ICalibrationRequirementSlopeDistance, ICalibrationRequirementVerticalAngle
    {
        public SimRequirement(double min, double max)
        {
            Min = min;
            Max = max;
        }

        public double Min { get; private set; }

        public double Max { get; private set; }

        public bool Contains(double value)
        {
            return value >= Min && value <= Max;
        }

        double ICalibrationRequirementSlopeDistance.SlopeDistanceMin { get { return Min; } }

        double ICalibrationRequirementSlopeDistance.SlopeDistanceMax { get { return Max; } }

        double ICalibrationRequirementVerticalAngle.VerticalAngleMin { get { return Min; } }

        double ICalibrationRequirementVerticalAngle.VerticalAngleMax { get { return Max; } }
    }

    internal class SimCalibrationStep : ICalibrationStepManual, ICalibrationStepResult
    {
        private readonly Func<IEnumerable<KeyValuePair<string, double>>> _values;

        public SimCalibrationStep(CalibrationStepType type, string description, Func<IEnumerable<KeyValuePair<string, double>>> values = null)
        {
            Type = type;
            Description = description;
            _values = values;
        }

        public CalibrationStepType Type { get; private set; }

        public string Description { get; private set; }

        /// <summary>Lasts as long as the calibration object the step belongs to.</summary>
        public bool IsConfirmed { get; private set; }

        public void Confirm()
        {
            IsConfirmed = true;
        }

        public IEnumerable<KeyValuePair<string, double>> GetValues()
        {
            return _values == null ? Enumerable.Empty<KeyValuePair<string, double>>() : _values().ToArray();
        }
    }

    /// <summary>
    /// A calibration of the simulated total station: checks its requirements against the
    /// instrument's state, then stores what it determined.
    /// </summary>
    internal class SimCalibrationContainer : CalibrationContainer
    {
        private readonly SimCalibration _owner;
        private readonly CalibrationType _type;
        private readonly SimCalibrationStep[] _steps;
        private readonly Dictionary<CalibrationRequirementType, SimRequirement> _requirements;
        private readonly bool _ignoreWarningSupported;
        private readonly Action<SimTotalStation, bool> _run;

        public SimCalibrationContainer(SimCalibration owner, CalibrationType type, SimCalibrationStep[] steps,
            Dictionary<CalibrationRequirementType, SimRequirement> requirements, bool ignoreWarningSupported,
            Action<SimTotalStation, bool> run)
        {
            _owner = owner;
            _type = type;
            _steps = steps;
            _requirements = requirements;
            _ignoreWarningSupported = ignoreWarningSupported;
            _run = run;
        }

        public override CalibrationType Type { get { return _type; } }

        public override IEnumerable<ICalibrationStep> Steps { get { return _steps; } }

        public override bool IsSupported(CalibrationParameterType parameterType)
        {
            return _ignoreWarningSupported && parameterType == CalibrationParameterType.IgnoreWarning;
        }

        public override ICalibrationParameter CreateParameter(CalibrationParameterType parameterType)
        {
            if (!IsSupported(parameterType))
            {
                throw new NotSupportedException(string.Format("{0} calibration has no parameter {1}.", _type, parameterType));
            }

            return new SimIgnoreWarning();
        }

        public override IEnumerable<CalibrationRequirementType> ListSupportedCalibrationRequirementTypes()
        {
            return _requirements.Keys.ToArray();
        }

        public override T GetCalibrationRequirement<T>(CalibrationRequirementType requirementType)
        {
            SimRequirement requirement;
            return _requirements.TryGetValue(requirementType, out requirement) ? requirement as T : null;
        }

        public override IAsyncResult BeginRunCalibration(ICalibrationParameter[] parameters, AsyncCallback callback, object state = null)
        {
            bool ignoreWarning = (parameters ?? new ICalibrationParameter[0]).OfType<ICalibrationParameterIgnoreWarning>().Any(p => p.Ignore);
            var station = _owner.Station;
            // The calibration is active from this call until the run ends; when another one runs,
            // End reports it.
            Exception busy = null;
            try
            {
                _owner.Activate(_type);
            }
            catch (WorkingModeException x)
            {
                busy = x;
            }

            return SimAsync.Run(() =>
            {
                if (busy != null)
                {
                    throw busy;
                }

                try
                {
                    var unconfirmed = _steps.FirstOrDefault(s => s.Type == CalibrationStepType.Manual && !s.IsConfirmed);
                    if (unconfirmed != null)
                    {
                        throw new SsiException("Manual step not done: " + unconfirmed.Description);
                    }

                    if (station.GetInterface<ISsiJoystick>().TurningState == TurningState.Turning)
                    {
                        throw new WorkingModeException("The instrument is turning by joystick.");
                    }

                    CheckRequirements(station);
                    _run(station, ignoreWarning);
                }
                finally
                {
                    _owner.Activate(CalibrationType.None);
                }
            }, callback, state, 500);
        }

        public override void EndRunCalibration(IAsyncResult asyncResult)
        {
            SimAsync.End(asyncResult);
        }

        private void CheckRequirements(SimTotalStation station)
        {
            SimRequirement requirement;
            if (_requirements.TryGetValue(CalibrationRequirementTypeTotalstation.SlopeDistance, out requirement)
                && !requirement.Contains(station.FocusDistance))
            {
                throw new InvalidCalibrationPositionException("The target distance is out of range.") { IsDistanceOutOfRange = true };
            }

            // Both faces sight the same zenith angle range; face 2 reads 2π - VA.
            double verticalAngle = station.VerticalAngle > Math.PI ? 2 * Math.PI - station.VerticalAngle : station.VerticalAngle;
            if (_requirements.TryGetValue(CalibrationRequirementTypeTotalstation.VerticalAngle, out requirement)
                && !requirement.Contains(verticalAngle))
            {
                throw new InvalidCalibrationPositionException("The vertical angle is out of range.") { IsVerticalAngleOutOfRange = true };
            }
        }
    }

    internal class SimCalibration : SimInterface, ISsiCalibration
    {
        private const double Degree = Math.PI / 180;

        /// <summary>A trunnion axis error beyond this is reported unless the warning is ignored.</summary>
        private const double TrunnionAxisWarningLimit = 100 / 3600.0 * Degree;

        private readonly object _lock = new object();
        private CalibrationType _active = CalibrationType.None;

        public SimCalibration(SimTotalStation station) : base("ISsiCalibration")
        {
            Station = station;
        }

        public event EventHandler<CalibrationTypeEventArgs> ActiveCalibrationTypeChanged;

        public SimTotalStation Station { get; private set; }

        public CalibrationType ActiveCalibrationType
        {
            get { lock (_lock) { return _active; } }
        }

        public bool HasCalibration(CalibrationType calibrationType)
        {
            return calibrationType == CalibrationTypeTotalStation.Compensator
                   || calibrationType == CalibrationTypeTotalStation.CollimationError
                   || calibrationType == CalibrationTypeTotalStation.TrunnionAxisError
                   || calibrationType == CalibrationTypeTotalStation.AutoFocus;
        }

        public CalibrationContainer GetCalibration(CalibrationType calibrationType)
        {
            var none = new Dictionary<CalibrationRequirementType, SimRequirement>();
            if (calibrationType == CalibrationTypeTotalStation.Compensator)
            {
                return new SimCalibrationContainer(this, calibrationType, new[]
                {
                    new SimCalibrationStep(CalibrationStepType.Automatic, "Measure the tilt in the current position"),
                    new SimCalibrationStep(CalibrationStepType.Automatic, "Turn by 180° and measure the tilt again"),
                    new SimCalibrationStep(CalibrationStepType.Result, "Tilt sensor offsets",
                        () => Pair("Trunnion", Station.TiltOffset.HorizontalAngle, "Sighting", Station.TiltOffset.VerticalAngle)),
                }, none, false, RunCompensator);
            }

            if (calibrationType == CalibrationTypeTotalStation.CollimationError)
            {
                return new SimCalibrationContainer(this, calibrationType, new[]
                {
                    new SimCalibrationStep(CalibrationStepType.Manual, "Aim at a well-defined target near the horizon (VA 80° - 100°)"),
                    new SimCalibrationStep(CalibrationStepType.Automatic, "Measure the target in both faces"),
                    new SimCalibrationStep(CalibrationStepType.Result, "Collimation errors",
                        () => Pair("HA", Station.CollimationError.HorizontalAngle, "VA", Station.CollimationError.VerticalAngle)),
                }, VerticalAngle(80, 100), false, (s, ignore) => s.CollimationError = s.TrueCollimationError);
            }

            if (calibrationType == CalibrationTypeTotalStation.TrunnionAxisError)
            {
                return new SimCalibrationContainer(this, calibrationType, new[]
                {
                    new SimCalibrationStep(CalibrationStepType.Manual, "Aim at a steep target (VA 45° - 75°)"),
                    new SimCalibrationStep(CalibrationStepType.Automatic, "Measure the target in both faces"),
                    new SimCalibrationStep(CalibrationStepType.Result, "Trunnion axis error",
                        () => new[] { new KeyValuePair<string, double>("Trunnion axis", Station.TrunnionAxisError.HorizontalAngle) }),
                }, VerticalAngle(45, 75), true, RunTrunnionAxis);
            }

            if (calibrationType == CalibrationTypeTotalStation.AutoFocus)
            {
                return new SimCalibrationContainer(this, calibrationType, new[]
                {
                    new SimCalibrationStep(CalibrationStepType.Manual, "Aim at a target 5 m - 50 m away and focus on it"),
                    new SimCalibrationStep(CalibrationStepType.Automatic, "Calibrate the focus motor"),
                }, new Dictionary<CalibrationRequirementType, SimRequirement>
                {
                    { CalibrationRequirementTypeTotalstation.SlopeDistance, new SimRequirement(5, 50) },
                }, false, (s, ignore) => { });
            }

            throw new NotSupportedException(string.Format("The instrument has no {0} calibration.", calibrationType));
        }

        internal void Activate(CalibrationType type)
        {
            lock (_lock)
            {
                if (type != CalibrationType.None && _active != CalibrationType.None)
                {
                    throw new WorkingModeException(string.Format("The {0} calibration is running.", _active));
                }

                _active = type;
            }

            var handler = ActiveCalibrationTypeChanged;
            if (handler != null)
            {
                handler(this, new CalibrationTypeEventArgs(type));
            }
        }

        private static Dictionary<CalibrationRequirementType, SimRequirement> VerticalAngle(double minDegrees, double maxDegrees)
        {
            return new Dictionary<CalibrationRequirementType, SimRequirement>
            {
                { CalibrationRequirementTypeTotalstation.VerticalAngle, new SimRequirement(minDegrees * Degree, maxDegrees * Degree) },
            };
        }

        private static IEnumerable<KeyValuePair<string, double>> Pair(string first, double firstValue, string second, double secondValue)
        {
            return new[] { new KeyValuePair<string, double>(first, firstValue), new KeyValuePair<string, double>(second, secondValue) };
        }

        private static void RunCompensator(SimTotalStation station, bool ignoreWarning)
        {
            var raw = station.RawTilt();
            if (Math.Abs(raw.Key) > SimTotalStation.CompensatorRange || Math.Abs(raw.Value) > SimTotalStation.CompensatorRange)
            {
                throw new CompensatorCalibrationException("The tilt is out of the compensator's range.") { IsTiltOutOfRange = true };
            }

            station.TiltOffset = station.TrueTiltOffset;
        }

        private static void RunTrunnionAxis(SimTotalStation station, bool ignoreWarning)
        {
            var found = station.TrueTrunnionAxisError;
            if (Math.Abs(found.HorizontalAngle) > TrunnionAxisWarningLimit && !ignoreWarning)
            {
                throw new CalibrationResultException("The trunnion axis error exceeds the warning limit.");
            }

            station.TrunnionAxisError = found;
        }
    }
}
