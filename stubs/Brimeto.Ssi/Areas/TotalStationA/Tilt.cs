// Stand-in for the device SDK's tilt interfaces (Brimeto.Ssi.Interfaces.Tilt: tilt sensor and
// tilt compensator) and their simulated implementations on SimTotalStation.
using System;
using System.Collections.Generic;
using Brimeto.Ssi.Interfaces;
using Brimeto.Ssi.Interfaces.Tilt;

namespace Brimeto.Ssi.Interfaces.Tilt
{
    public enum TiltState
    {
        Leveled,
        NotLeveled,
        OutOfRange,
    }

    /// <summary>Tilt of the instrument in radians, along the sighting and the trunnion axis.</summary>
    public class LevelTilt
    {
        public LevelTilt(double sighting, double trunnion, TiltState state)
        {
            Sighting = sighting;
            Trunnion = trunnion;
            State = state;
        }

        public double Sighting { get; private set; }

        public double Trunnion { get; private set; }

        public TiltState State { get; private set; }
    }

    public class TiltChangedEventArgs : EventArgs
    {
        public TiltChangedEventArgs(LevelTilt tilt)
        {
            Tilt = tilt;
        }

        public LevelTilt Tilt { get; private set; }
    }

    public class TiltStateChangedEventArgs : EventArgs
    {
        public TiltStateChangedEventArgs(TiltState tiltState)
        {
            TiltState = tiltState;
        }

        public TiltState TiltState { get; private set; }
    }

    public interface ISsiTilt : ISsiInterface
    {
        event EventHandler<TiltChangedEventArgs> TiltChanged;

        event EventHandler<TiltStateChangedEventArgs> TiltStateChanged;

        event EventHandler<StreamingStateChangedEventArgs> StreamingStateChanged;

        StreamingState StreamingState { get; }

        IEnumerable<TiltState> ListSupportedTiltStates();

        void StartStreamingTiltValues();

        void StopStreamingTiltValues();

        LevelTilt GetTilt();
    }

    public interface ISsiTiltCompensator : ISsiInterface
    {
        bool IsCompensatorEnabled { get; }

        void EnableCompensator();

        void DisableCompensator();
    }
}

namespace Brimeto.Ssi.Simulation
{
    internal class SimTilt : SimInterface, ISsiTilt
    {
        private readonly SimTotalStation _station;
        private readonly SimStream _stream = new SimStream();
        private TiltState? _lastState;

        public SimTilt(SimTotalStation station) : base("ISsiTilt")
        {
            _station = station;
            station.OnClose(_stream.Stop);
        }

        public event EventHandler<TiltChangedEventArgs> TiltChanged;

        public event EventHandler<TiltStateChangedEventArgs> TiltStateChanged;

        public event EventHandler<StreamingStateChangedEventArgs> StreamingStateChanged;

        public StreamingState StreamingState
        {
            get { return _stream.IsRunning ? StreamingState.Started : StreamingState.Stopped; }
        }

        public IEnumerable<TiltState> ListSupportedTiltStates()
        {
            return (TiltState[])Enum.GetValues(typeof(TiltState));
        }

        public void StartStreamingTiltValues()
        {
            if (_stream.IsRunning)
            {
                return;
            }

            _lastState = null;
            _stream.Start(200, Tick);
            RaiseStreamingState();
        }

        public void StopStreamingTiltValues()
        {
            if (!_stream.IsRunning)
            {
                return;
            }

            _stream.Stop();
            RaiseStreamingState();
        }

        public LevelTilt GetTilt()
        {
            return _station.ReadTilt();
        }

        private void Tick()
        {
            var tilt = _station.ReadTilt();
            var changed = TiltChanged;
            if (changed != null)
            {
                changed(this, new TiltChangedEventArgs(tilt));
            }

            if (_lastState != tilt.State)
            {
                _lastState = tilt.State;
                var stateChanged = TiltStateChanged;
                if (stateChanged != null)
                {
                    stateChanged(this, new TiltStateChangedEventArgs(tilt.State));
                }
            }
        }

        private void RaiseStreamingState()
        {
            var handler = StreamingStateChanged;
            if (handler != null)
            {
                handler(this, new StreamingStateChangedEventArgs(StreamingState));
            }
        }
    }

    internal class SimTiltCompensator : SimInterface, ISsiTiltCompensator
    {
        private readonly SimTotalStation _station;

        public SimTiltCompensator(SimTotalStation station) : base("ISsiTiltCompensator")
        {
            _station = station;
        }

        public bool IsCompensatorEnabled
        {
            get { return _station.CompensatorEnabled; }
        }

        public void EnableCompensator()
        {
            _station.CompensatorEnabled = true;
        }

        public void DisableCompensator()
        {
            _station.CompensatorEnabled = false;
        }
    }
}
