// Stand-in for the device SDK's servo and joystick interfaces (Brimeto.Ssi.Interfaces.Servo,
// Brimeto.Ssi.Interfaces.Joystick, Brimeto.Ssi.Core) and their simulated implementations, which
// turn the shared pointing of SimTotalStation.
using System;
using System.Collections.Generic;
using Brimeto.Ssi.Core;
using Brimeto.Ssi.Interfaces.Joystick;
using Brimeto.Ssi.Interfaces.Servo;

namespace Brimeto.Ssi.Interfaces.Servo
{
    public enum TurnToParameterType
    {
        ParamHorizontalAngle,
        ParamVerticalAngle,
        ParamSphericalAngles,
    }

    /// <summary>Where a turn-to goes; made by ISsiServo.CreateTurnToParameter.</summary>
    public interface ITurnToParameter
    {
        TurnToParameterType Type { get; }
    }

    public interface ITurnToParameterAngle : ITurnToParameter
    {
        SphericalAngles Angles { get; set; }
    }

    public interface ITurnToParameterHorizontalAngle : ITurnToParameter
    {
        double HorizontalAngle { get; set; }
    }

    public interface ITurnToParameterVerticalAngle : ITurnToParameter
    {
        double VerticalAngle { get; set; }
    }

    public interface ISsiServo : ISsiInterface
    {
        IEnumerable<TurnToParameterType> ListSupportedTurnToParameterTypes();

        ITurnToParameter CreateTurnToParameter(TurnToParameterType type);

        /// <summary>Turns the telescope to where the parameter says.</summary>
        IAsyncResult BeginTurnTo(ITurnToParameter parameter, AsyncCallback callback, object state = null);

        void EndTurnTo(IAsyncResult asyncResult);
    }
}

namespace Brimeto.Ssi.Core
{
    /// <summary>A fixed direction of a turn, as seen through the telescope.</summary>
    public enum DirectionPreset
    {
        Up,
        Down,
        Left,
        Right,
        UpLeft,
        UpRight,
        DownLeft,
        DownRight,
    }
}

namespace Brimeto.Ssi.Interfaces.Joystick
{
    public enum JoystickTurnType
    {
        variable,
        preset,
    }

    public enum TurningState
    {
        Stopped,
        Turning,
    }

    public class TurningStateChangedEventArgs : EventArgs
    {
        public TurningStateChangedEventArgs(TurningState turningState)
        {
            TurningState = turningState;
        }

        public TurningState TurningState { get; private set; }
    }

    /// <summary>A turn for the joystick; speeds are in radians per second.</summary>
    public interface IJoystickTurn
    {
        JoystickTurnType Type { get; }

        double MaximumSpeed { get; }
    }

    public interface IJoystickTurnVariableDirection : IJoystickTurn
    {
        double HorizontalSpeed { get; set; }

        double VerticalSpeed { get; set; }
    }

    public interface IJoystickTurnPresetDirection : IJoystickTurn
    {
        DirectionPreset Preset { get; set; }

        double Speed { get; set; }
    }

    public interface ISsiJoystick : ISsiInterface
    {
        event EventHandler<TurningStateChangedEventArgs> TurningStateChanged;

        TurningState TurningState { get; }

        IEnumerable<JoystickTurnType> ListSupportedTurnTypes();

        IJoystickTurn CreateTurn(JoystickTurnType type);

        void StartJoystick(IJoystickTurn turn);

        void StopJoystick();
    }
}

namespace Brimeto.Ssi.Simulation
{
    /// <summary>
    /// Where a turn goes; NaN for an angle that stays. Each kind below is its own type, so that it
    /// offers only the interface of its angles.
    /// </summary>
    internal abstract class SimTurnToParameter : ITurnToParameter
    {
        protected SimTurnToParameter(TurnToParameterType type)
        {
            Type = type;
            HorizontalAngle = double.NaN;
            VerticalAngle = double.NaN;
        }

        public TurnToParameterType Type { get; private set; }

        public double HorizontalAngle { get; set; }

        public double VerticalAngle { get; set; }
    }

    internal sealed class SimTurnToHorizontalAngle : SimTurnToParameter, ITurnToParameterHorizontalAngle
    {
        public SimTurnToHorizontalAngle() : base(TurnToParameterType.ParamHorizontalAngle)
        {
        }
    }

    internal sealed class SimTurnToVerticalAngle : SimTurnToParameter, ITurnToParameterVerticalAngle
    {
        public SimTurnToVerticalAngle() : base(TurnToParameterType.ParamVerticalAngle)
        {
        }
    }

    internal sealed class SimTurnToAngles : SimTurnToParameter, ITurnToParameterAngle
    {
        public SimTurnToAngles() : base(TurnToParameterType.ParamSphericalAngles)
        {
        }

        public SphericalAngles Angles
        {
            get { return new SphericalAngles(HorizontalAngle, VerticalAngle); }
            set
            {
                HorizontalAngle = value.HorizontalAngle;
                VerticalAngle = value.VerticalAngle;
            }
        }
    }

    internal class SimServo : SimInterface, ISsiServo
    {
        private readonly SimTotalStation _station;

        public SimServo(SimTotalStation station) : base("ISsiServo")
        {
            _station = station;
        }

        public IEnumerable<TurnToParameterType> ListSupportedTurnToParameterTypes()
        {
            return (TurnToParameterType[])Enum.GetValues(typeof(TurnToParameterType));
        }

        public ITurnToParameter CreateTurnToParameter(TurnToParameterType type)
        {
            switch (type)
            {
                case TurnToParameterType.ParamHorizontalAngle:
                    return new SimTurnToHorizontalAngle();
                case TurnToParameterType.ParamVerticalAngle:
                    return new SimTurnToVerticalAngle();
                case TurnToParameterType.ParamSphericalAngles:
                    return new SimTurnToAngles();
                default:
                    throw new NotSupportedException(type.ToString());
            }
        }

        public IAsyncResult BeginTurnTo(ITurnToParameter parameter, AsyncCallback callback, object state = null)
        {
            var target = parameter as SimTurnToParameter;
            return SimAsync.Run(() =>
            {
                if (target == null)
                {
                    throw new ArgumentException("The parameter was not made by this servo.", "parameter");
                }

                // An angle the parameter does not set stays where it is.
                _station.TurnTo(
                    double.IsNaN(target.HorizontalAngle) ? _station.HorizontalAngle : target.HorizontalAngle,
                    double.IsNaN(target.VerticalAngle) ? _station.VerticalAngle : target.VerticalAngle);
            }, callback, state, 300);
        }

        public void EndTurnTo(IAsyncResult asyncResult)
        {
            SimAsync.End(asyncResult);
        }
    }

    internal class SimJoystickTurn : IJoystickTurnVariableDirection, IJoystickTurnPresetDirection
    {
        public SimJoystickTurn(JoystickTurnType type)
        {
            Type = type;
        }

        public JoystickTurnType Type { get; private set; }

        public double MaximumSpeed { get { return SimJoystick.MaximumSpeed; } }

        public double HorizontalSpeed { get; set; }

        public double VerticalSpeed { get; set; }

        public DirectionPreset Preset { get; set; }

        public double Speed { get; set; }
    }

    internal class SimJoystick : SimInterface, ISsiJoystick
    {
        /// <summary>Fastest turn of either axis: 90° per second.</summary>
        public const double MaximumSpeed = Math.PI / 2;

        private const int IntervalMs = 100;
        private readonly SimTotalStation _station;
        private readonly SimStream _stream = new SimStream();

        public SimJoystick(SimTotalStation station) : base("ISsiJoystick")
        {
            _station = station;
            station.OnClose(_stream.Stop);
        }

        public event EventHandler<TurningStateChangedEventArgs> TurningStateChanged;

        public TurningState TurningState
        {
            get { return _stream.IsRunning ? TurningState.Turning : TurningState.Stopped; }
        }

        public IEnumerable<JoystickTurnType> ListSupportedTurnTypes()
        {
            return new[] { JoystickTurnType.variable, JoystickTurnType.preset };
        }

        public IJoystickTurn CreateTurn(JoystickTurnType type)
        {
            return new SimJoystickTurn(type);
        }

        public void StartJoystick(IJoystickTurn turn)
        {
            var simTurn = turn as SimJoystickTurn;
            if (simTurn == null)
            {
                throw new ArgumentException("The turn was not made by this joystick.", "turn");
            }

            double horizontal, vertical;
            if (simTurn.Type == JoystickTurnType.variable)
            {
                horizontal = simTurn.HorizontalSpeed;
                vertical = simTurn.VerticalSpeed;
            }
            else
            {
                horizontal = simTurn.Speed * Direction(simTurn.Preset, DirectionPreset.Right, DirectionPreset.Left);
                vertical = simTurn.Speed * Direction(simTurn.Preset, DirectionPreset.Down, DirectionPreset.Up);
                if (simTurn.Speed < 0)
                {
                    throw new SsiException("The speed must not be negative.");
                }
            }

            if (Math.Abs(horizontal) > MaximumSpeed || Math.Abs(vertical) > MaximumSpeed)
            {
                throw new SsiException(string.Format("The speed exceeds the maximum of {0:0.####} rad/s.", MaximumSpeed));
            }

            bool wasTurning = _stream.IsRunning;
            _stream.Start(IntervalMs, () => _station.TurnTo(
                _station.HorizontalAngle + horizontal * IntervalMs / 1000.0,
                _station.VerticalAngle + vertical * IntervalMs / 1000.0));
            if (!wasTurning)
            {
                RaiseTurningState();
            }
        }

        public void StopJoystick()
        {
            if (_stream.IsRunning)
            {
                _stream.Stop();
                RaiseTurningState();
            }
        }

        /// <summary>+1 when the preset heads to the positive side, -1 to the negative side, else 0.</summary>
        private static int Direction(DirectionPreset preset, DirectionPreset positive, DirectionPreset negative)
        {
            var name = preset.ToString();
            return name.Contains(positive.ToString()) ? 1 : name.Contains(negative.ToString()) ? -1 : 0;
        }

        private void RaiseTurningState()
        {
            var handler = TurningStateChanged;
            if (handler != null)
            {
                handler(this, new TurningStateChangedEventArgs(TurningState));
            }
        }
    }
}
