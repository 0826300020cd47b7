// Stand-in for the total station behind the device SDK (pointing, tilt, telescope, calibration,
// status light, servo and joystick interfaces): the state these interfaces share, kept plain on
// SimTotalStation, and the interfaces it offers.
using System;
using System.Collections.Generic;
using Brimeto.Ssi.Interfaces;
using Brimeto.Ssi.Interfaces.Calibration;
using Brimeto.Ssi.Interfaces.Joystick;
using Brimeto.Ssi.Interfaces.Servo;
using Brimeto.Ssi.Interfaces.StatusLight;
using Brimeto.Ssi.Interfaces.Tilt;
using Brimeto.Ssi.Interfaces.TotalStation;
using Brimeto.Ssi.Interfaces.TotalStation.Corrections;

namespace Brimeto.Ssi.Simulation
{
    public partial class SimTotalStation
    {
        /// <summary>Tilt the compensator can correct, in radians (6').</summary>
        public const double CompensatorRange = 6 / 60.0 * Math.PI / 180;

        /// <summary>Tilt up to which the instrument counts as leveled, in radians (1').</summary>
        public const double LevelLimit = 1 / 60.0 * Math.PI / 180;

        private const double Second = Math.PI / 180 / 3600;
        private readonly object _pointingLock = new object();

        /// <summary>The pointing as one pair, read consistently.</summary>
        public SphericalAngles Pointing
        {
            get { lock (_pointingLock) { return new SphericalAngles(HorizontalAngle, VerticalAngle); } }
        }

        /// <summary>Turns the telescope; both angles are kept within one full turn.</summary>
        public void TurnTo(double horizontalAngle, double verticalAngle)
        {
            lock (_pointingLock)
            {
                HorizontalAngle = Normalize(horizontalAngle);
                VerticalAngle = Normalize(verticalAngle);
            }
        }

        public bool CompensatorEnabled { get; set; } = true;

        /// <summary>Physical tilt of the instrument along the sighting and the trunnion axis, in radians.</summary>
        public double TiltSighting { get; set; } = 12 * Second;

        public double TiltTrunnion { get; set; } = -8 * Second;

        public TrackLightState TrackLight { get; set; }

        public int ReticleBrightness { get; set; } = 50;

        /// <summary>Distance the telescope is focused at, in meters.</summary>
        public double FocusDistance { get; set; } = 20;

        // Error values in use (the last calibration's), and the ones a calibration determines.
        internal SimAngleError CollimationError { get; set; } = new SimAngleError(4 * Second, -3 * Second);

        internal SimAngleError TrueCollimationError { get; set; } = new SimAngleError(11 * Second, -6 * Second);

        internal SimAngleError TrackerCollimationError { get; set; } = new SimAngleError(5 * Second, 2 * Second);

        internal SimAngleError TrunnionAxisError { get; set; } = new SimAngleError(20 * Second, 0);

        internal SimAngleError TrueTrunnionAxisError { get; set; } = new SimAngleError(124 * Second, 0);

        internal SimAngleError TiltOffset { get; set; } = new SimAngleError(2 * Second, -1 * Second);

        internal SimAngleError TrueTiltOffset { get; set; } = new SimAngleError(5 * Second, 3 * Second);

        /// <summary>What the tilt sensor measures (trunnion, sighting): the tilt plus its zero offset and some noise.</summary>
        internal KeyValuePair<double, double> RawTilt()
        {
            double noiseTrunnion, noiseSighting;
            lock (Random)
            {
                noiseTrunnion = (Random.NextDouble() - 0.5) * Second;
                noiseSighting = (Random.NextDouble() - 0.5) * Second;
            }

            return new KeyValuePair<double, double>(
                TiltTrunnion + TrueTiltOffset.HorizontalAngle + noiseTrunnion,
                TiltSighting + TrueTiltOffset.VerticalAngle + noiseSighting);
        }

        /// <summary>The tilt as reported: the sensor's reading less the calibrated offset.</summary>
        internal LevelTilt ReadTilt()
        {
            var raw = RawTilt();
            var offset = TiltOffset;
            double trunnion = raw.Key - offset.HorizontalAngle;
            double sighting = raw.Value - offset.VerticalAngle;
            double largest = Math.Max(Math.Abs(trunnion), Math.Abs(sighting));
            var state = largest <= LevelLimit ? TiltState.Leveled : largest <= CompensatorRange ? TiltState.NotLeveled : TiltState.OutOfRange;
            return new LevelTilt(sighting, trunnion, state);
        }

        private static double Normalize(double angle)
        {
            angle %= 2 * Math.PI;
            return angle < 0 ? angle + 2 * Math.PI : angle;
        }

        partial void AddTotalStationInterfacesA()
        {
            Add<ISsiIdleAngles>(new SimIdleAngles(this));
            Add<ISsiTilt>(new SimTilt(this));
            Add<ISsiTiltCompensator>(new SimTiltCompensator(this));
            Add<ISsiCalibration>(new SimCalibration(this));
            Add<ISsiStatusLight>(new SimStatusLight());
            Add<ISsiTrackLight>(new SimTrackLight(this));
            Add<ISsiReticle>(new SimReticle(this));
            Add<ISsiReferenceCircle>(new SimReferenceCircle(this));
            Add<ISsiServoFocus>(new SimServoFocus(this));
            Add<ISsiServo>(new SimServo(this));
            Add<ISsiFace>(new SimFace(this));
            Add<ISsiJoystick>(new SimJoystick(this));
            Add<ISsiCorrectionValues>(new SimCorrectionValues(this));
            Add<ISsiPpmCorrectionParameter>(new SimPpmCorrectionParameter());
        }
    }
}
