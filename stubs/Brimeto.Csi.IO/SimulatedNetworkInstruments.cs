// Stand-in support: simulated network instruments for the InstrumentFinder stand-in. They listen on
// the endpoint of the setting csi.instrumentEndpoint (loopback) and each answers the queries for its
// search target from a socket of its own, so its ip:port is that socket's.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Brimeto.Xnp.Common.HelpClasses;

namespace Brimeto.Csi.IO.StandIns
{
    public sealed class SimulatedNetworkInstruments : IDisposable
    {
        private readonly UdpClient _listener;
        private readonly List<Instrument> _instruments = new List<Instrument>();
        private volatile bool _disposed;

        public SimulatedNetworkInstruments()
        {
            _listener = new UdpClient(StandInSettings.InstrumentEndpoint);
            new Thread(Listen) { IsBackground = true, Name = "SimulatedNetworkInstruments" }.Start();
        }

        /// <summary>Adds an instrument answering the search target; returns the port it answers from.</summary>
        public int Add(string name, string searchTarget)
        {
            var instrument = new Instrument { Name = name, Target = searchTarget, Socket = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)) };
            lock (_instruments)
            {
                _instruments.Add(instrument);
            }
            return ((IPEndPoint)instrument.Socket.Client.LocalEndPoint).Port;
        }

        private void Listen()
        {
            while (true)
            {
                IPEndPoint querier = null;
                byte[] query;
                try
                {
                    query = _listener.Receive(ref querier);
                }
                catch (Exception) when (!_disposed)
                {
                    continue;
                }
                catch (Exception)
                {
                    return;
                }
                string target;
                if (!InstrumentFinder.ParseHeaders(Encoding.ASCII.GetString(query)).TryGetValue("ST", out target))
                {
                    continue;
                }
                Instrument[] answering;
                lock (_instruments)
                {
                    answering = _instruments.Where(i => i.Target == target).ToArray();
                }
                foreach (var instrument in answering)
                {
                    var answer = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nST: " + target + "\r\nNAME: " + instrument.Name + "\r\n\r\n");
                    instrument.Socket.Send(answer, answer.Length, querier);
                }
            }
        }

        public void Dispose()
        {
            _disposed = true;
            _listener.Close();
            lock (_instruments)
            {
                _instruments.ForEach(i => i.Socket.Close());
            }
        }

        private class Instrument
        {
            public string Name;
            public string Target;
            public UdpClient Socket;
        }
    }
}
