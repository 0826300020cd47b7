// Stand-in for the device SDK's instrument error values (Brimeto.Ssi.Interfaces.TotalStation.Corrections)
// and PPM correction parameters (Brimeto.Ssi.Interfaces), with simulated implementations that read
// the values SimTotalStation holds (the calibrations update them).
using System;
using Brimeto.Ssi.Interfaces;
using Brimeto.Ssi.Interfaces.TotalStation.Corrections;

namespace Brimeto.Ssi.Interfaces.TotalStation.Corrections
{
    /// <summary>Collimation error of the telescope optics, in radians.</summary>
    public interface IOpticalCollimationError
    {
        double HorizontalAngle { get; }

        double VerticalAngle { get; }
    }

    /// <summary>Collimation error of the tracker, in radians.</summary>
    public interface ITrackerCollimationError
    {
        double HorizontalAngle { get; }

        double VerticalAngle { get; }
    }

    /// <summary>Collimation error of the green high-power laser, in radians.</summary>
    public interface IGreenHighPowerLaserCollimationError
    {
        double HorizontalAngle { get; }

        double VerticalAngle { get; }
    }

    /// <summary>Trunnion axis error, in radians.</summary>
    public interface ITrunnionAxisError
    {
        double Angle { get; }
    }

    /// <summary>Zero offsets of the tilt sensor, in radians.</summary>
    public interface ITiltOffset
    {
        double Trunnion { get; }

        double Sighting { get; }
    }

    public interface ISsiCorrectionValues : ISsiInterface
    {
        /// <summary>The error of the given kind, or null when the instrument has none of it.</summary>
        T GetError<T>() where T : class;
    }
}

namespace Brimeto.Ssi.Interfaces
{
    /// <summary>Parameters of the atmospheric (PPM) correction of distances.</summary>
    public interface ISsiPpmCorrectionParameter : ISsiInterface
    {
        /// <summary>Carrier wavelength of the distance meter, in meters.</summary>
        double CarrierWaveLength { get; }

        /// <summary>Group refractive index of the reference atmosphere.</summary>
        double RefractiveIndex { get; }
    }
}

namespace Brimeto.Ssi.Simulation
{
    /// <summary>One pair of angle errors; serves every error kind the instrument has.</summary>
    internal class SimAngleError : IOpticalCollimationError, ITrackerCollimationError, ITrunnionAxisError, ITiltOffset
    {
        public SimAngleError(double first, double second)
        {
            HorizontalAngle = first;
            VerticalAngle = second;
        }

        public double HorizontalAngle { get; private set; }

        public double VerticalAngle { get; private set; }

        double ITrunnionAxisError.Angle { get { return HorizontalAngle; } }

        double ITiltOffset.Trunnion { get { return HorizontalAngle; } }

        double ITiltOffset.Sighting { get { return VerticalAngle; } }
    }

    internal class SimCorrectionValues : SimInterface, ISsiCorrectionValues
    {
        private readonly SimTotalStation _station;

        public SimCorrectionValues(SimTotalStation station) : base("ISsiCorrectionValues")
        {
            _station = station;
        }

        public T GetError<T>() where T : class
        {
            SimAngleError error;
            if (typeof(T) == typeof(IOpticalCollimationError))
            {
                error = _station.CollimationError;
            }
            else if (typeof(T) == typeof(ITrackerCollimationError))
            {
                error = _station.TrackerCollimationError;
            }
            else if (typeof(T) == typeof(ITrunnionAxisError))
            {
                error = _station.TrunnionAxisError;
            }
            else if (typeof(T) == typeof(ITiltOffset))
            {
                error = _station.TiltOffset;
            }
            else
            {
                // No green high-power laser, nor any other kind.
                return null;
            }

            return error as T;
        }
    }

    internal class SimPpmCorrectionParameter : SimInterface, ISsiPpmCorrectionParameter
    {
        public SimPpmCorrectionParameter() : base("ISsiPpmCorrectionParameter")
        {
        }

        public double CarrierWaveLength
        {
            get { return 658e-9; }
        }

        public double RefractiveIndex
        {
            get { return 1.0002863; }
        }
    }
}
