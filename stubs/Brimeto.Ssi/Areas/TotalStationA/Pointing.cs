// Stand-in for the device SDK's pointing interfaces of a total station
// (Brimeto.Ssi.Interfaces.TotalStation: idle angles, reference circle, face) and their simulated
// implementations on the shared pointing of SimTotalStation.
using System;
using System.Collections.Generic;
using Brimeto.Ssi.Interfaces;
using Brimeto.Ssi.Interfaces.TotalStation;
using Brimeto.Ssi.Simulation;

namespace Brimeto.Ssi.Interfaces.TotalStation
{
    public class IdleAnglesEventArgs : EventArgs
    {
        public IdleAnglesEventArgs(SphericalAngles angles)
        {
            Angles = angles;
        }

        public SphericalAngles Angles { get; private set; }
    }

    /// <summary>The angles of the telescope while no measurement runs.</summary>
    public interface ISsiIdleAngles : ISsiInterface
    {
        event EventHandler<IdleAnglesEventArgs> IdleAnglesChanged;

        event EventHandler<StreamingStateChangedEventArgs> StreamingStateChanged;

        StreamingState CurrentStreamingState { get; }

        IAsyncResult BeginStartStreamingIdleAngles(AsyncCallback callback, object state = null);

        void EndStartStreamingIdleAngles(IAsyncResult asyncResult);

        IAsyncResult BeginStopStreamingIdleAngles(AsyncCallback callback, object state = null);

        void EndStopStreamingIdleAngles(IAsyncResult asyncResult);

        SphericalAngles GetIdleAngles();
    }

    /// <summary>Orients the horizontal circle: the current pointing reads the given angle.</summary>
    public interface ISsiReferenceCircle : ISsiInterface
    {
        IAsyncResult BeginSetHorizontalAngle(double horizontalAngle, AsyncCallback callback, object state = null);

        void EndSetHorizontalAngle(IAsyncResult asyncResult);
    }

    /// <summary>Not used by the application; no instrument offers it.</summary>
    public interface ISsiHorizontalAngleAdjustment : ISsiInterface
    {
    }

    public enum InstrumentFace
    {
        Face1,
        Face2,
    }

    public interface ISsiFace : ISsiInterface
    {
        IEnumerable<InstrumentFace> ListSupportedInstrumentFaces();

        InstrumentFace GetFace();

        IAsyncResult BeginChangeFace(AsyncCallback callback, object state = null);

        void EndChangeFace(IAsyncResult asyncResult);
    }
}

namespace Brimeto.Ssi.Simulation
{
    internal class SimIdleAngles : SimInterface, ISsiIdleAngles
    {
        private readonly SimTotalStation _station;
        private readonly SimStream _stream = new SimStream();

        public SimIdleAngles(SimTotalStation station) : base("ISsiIdleAngles")
        {
            _station = station;
            station.OnClose(_stream.Stop);
        }

        public event EventHandler<IdleAnglesEventArgs> IdleAnglesChanged;

        public event EventHandler<StreamingStateChangedEventArgs> StreamingStateChanged;

        public StreamingState CurrentStreamingState
        {
            get { return _stream.IsRunning ? StreamingState.Started : StreamingState.Stopped; }
        }

        public IAsyncResult BeginStartStreamingIdleAngles(AsyncCallback callback, object state = null)
        {
            return SimAsync.Run(() =>
            {
                if (!_stream.IsRunning)
                {
                    _stream.Start(200, RaiseAngles);
                    RaiseState();
                }
            }, callback, state);
        }

        public void EndStartStreamingIdleAngles(IAsyncResult asyncResult)
        {
            SimAsync.End(asyncResult);
        }

        public IAsyncResult BeginStopStreamingIdleAngles(AsyncCallback callback, object state = null)
        {
            return SimAsync.Run(() =>
            {
                if (_stream.IsRunning)
                {
                    _stream.Stop();
                    RaiseState();
                }
            }, callback, state);
        }

        public void EndStopStreamingIdleAngles(IAsyncResult asyncResult)
        {
            SimAsync.End(asyncResult);
        }

        public SphericalAngles GetIdleAngles()
        {
            return _station.Pointing;
        }

        private void RaiseAngles()
        {
            var handler = IdleAnglesChanged;
            if (handler != null)
            {
                handler(this, new IdleAnglesEventArgs(_station.Pointing));
            }
        }

        private void RaiseState()
        {
            var handler = StreamingStateChanged;
            if (handler != null)
            {
                handler(this, new StreamingStateChangedEventArgs(CurrentStreamingState));
            }
        }
    }

    internal class SimReferenceCircle : SimInterface, ISsiReferenceCircle
    {
        private readonly SimTotalStation _station;

        public SimReferenceCircle(SimTotalStation station) : base("ISsiReferenceCircle")
        {
            _station = station;
        }

        public IAsyncResult BeginSetHorizontalAngle(double horizontalAngle, AsyncCallback callback, object state = null)
        {
            return SimAsync.Run(() => _station.TurnTo(horizontalAngle, _station.VerticalAngle), callback, state);
        }

        public void EndSetHorizontalAngle(IAsyncResult asyncResult)
        {
            SimAsync.End(asyncResult);
        }
    }

    internal class SimFace : SimInterface, ISsiFace
    {
        private readonly SimTotalStation _station;

        public SimFace(SimTotalStation station) : base("ISsiFace")
        {
            _station = station;
        }

        public IEnumerable<InstrumentFace> ListSupportedInstrumentFaces()
        {
            return new[] { InstrumentFace.Face1, InstrumentFace.Face2 };
        }

        public InstrumentFace GetFace()
        {
            return _station.VerticalAngle <= Math.PI ? InstrumentFace.Face1 : InstrumentFace.Face2;
        }

        /// <summary>Plunges the telescope: the same direction is sighted in the other face.</summary>
        public IAsyncResult BeginChangeFace(AsyncCallback callback, object state = null)
        {
            return SimAsync.Run(() => _station.TurnTo(_station.HorizontalAngle + Math.PI, 2 * Math.PI - _station.VerticalAngle), callback, state, 300);
        }

        public void EndChangeFace(IAsyncResult asyncResult)
        {
            SimAsync.End(asyncResult);
        }
    }
}
