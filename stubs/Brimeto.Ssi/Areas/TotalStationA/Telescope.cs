// Stand-in for the device SDK's telescope interfaces of a total station
// (Brimeto.Ssi.Interfaces.TotalStation: track light, reticle illumination, servo focus) and their
// simulated implementations, which store the values on SimTotalStation.
using System;
using System.Collections.Generic;
using Brimeto.Ssi.Interfaces.TotalStation;

namespace Brimeto.Ssi.Interfaces.TotalStation
{
    public enum TrackLightState
    {
        Off,
        On,
        Flashing,
    }

    /// <summary>The guide light that helps the rod person find the line of sight.</summary>
    public interface ISsiTrackLight : ISsiInterface
    {
        IEnumerable<TrackLightState> ListSupportedTrackLightStates();

        IAsyncResult BeginSetTrackLightState(TrackLightState trackLightState, AsyncCallback callback, object state = null);

        void EndSetTrackLightState(IAsyncResult asyncResult);

        IAsyncResult BeginGetTrackLightState(AsyncCallback callback, object state = null);

        TrackLightState EndGetTrackLightState(IAsyncResult asyncResult);
    }

    /// <summary>Reticle illumination, in percent (0-100).</summary>
    public interface ISsiReticle : ISsiInterface
    {
        int GetReticleBrightness();

        void SetReticleBrightness(int brightness);
    }

    /// <summary>Motorised focus of the telescope; the distance is in meters.</summary>
    public interface ISsiServoFocus : ISsiInterface
    {
        IAsyncResult BeginSetFocusDistance(double distance, AsyncCallback callback, object state = null);

        void EndSetFocusDistance(IAsyncResult asyncResult);
    }
}

namespace Brimeto.Ssi.Simulation
{
    internal class SimTrackLight : SimInterface, ISsiTrackLight
    {
        private readonly SimTotalStation _station;

        public SimTrackLight(SimTotalStation station) : base("ISsiTrackLight")
        {
            _station = station;
        }

        public IEnumerable<TrackLightState> ListSupportedTrackLightStates()
        {
            return (TrackLightState[])Enum.GetValues(typeof(TrackLightState));
        }

        public IAsyncResult BeginSetTrackLightState(TrackLightState trackLightState, AsyncCallback callback, object state = null)
        {
            return SimAsync.Run(() => { _station.TrackLight = trackLightState; }, callback, state);
        }

        public void EndSetTrackLightState(IAsyncResult asyncResult)
        {
            SimAsync.End(asyncResult);
        }

        public IAsyncResult BeginGetTrackLightState(AsyncCallback callback, object state = null)
        {
            return SimAsync.Run(() => _station.TrackLight, callback, state);
        }

        public TrackLightState EndGetTrackLightState(IAsyncResult asyncResult)
        {
            return SimAsync.End<TrackLightState>(asyncResult);
        }
    }

    internal class SimReticle : SimInterface, ISsiReticle
    {
        private readonly SimTotalStation _station;

        public SimReticle(SimTotalStation station) : base("ISsiReticle")
        {
            _station = station;
        }

        public int GetReticleBrightness()
        {
            return _station.ReticleBrightness;
        }

        public void SetReticleBrightness(int brightness)
        {
            if (brightness < 0 || brightness > 100)
            {
                throw new SsiException("The reticle brightness must be between 0 and 100 %.");
            }

            _station.ReticleBrightness = brightness;
        }
    }

    internal class SimServoFocus : SimInterface, ISsiServoFocus
    {
        /// <summary>The telescope cannot focus closer than this, in meters.</summary>
        public const double MinimumFocusDistance = 1.5;

        private readonly SimTotalStation _station;

        public SimServoFocus(SimTotalStation station) : base("ISsiServoFocus")
        {
            _station = station;
        }

        public IAsyncResult BeginSetFocusDistance(double distance, AsyncCallback callback, object state = null)
        {
            return SimAsync.Run(() =>
            {
                if (distance < MinimumFocusDistance)
                {
                    throw new SsiException(string.Format("The telescope cannot focus closer than {0} m.", MinimumFocusDistance));
                }

                _station.FocusDistance = distance;
            }, callback, state);
        }

        public void EndSetFocusDistance(IAsyncResult asyncResult)
        {
            SimAsync.End(asyncResult);
        }
    }
}
