// Stand-in for Brimeto.Xnp.Common.HelpClasses (InstrumentFinder, DiscoverArgs, AdapterArgs): sends
// each added search target as a UDP query to the endpoint of the setting csi.instrumentEndpoint
// (loopback only) and raises Discover for each answer, with the local interface it came in on.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Brimeto.Csi.IO.StandIns;

namespace Brimeto.Xnp.Common.HelpClasses
{
    public class DiscoverArgs : EventArgs
    {
        public DiscoverArgs(string name, NetworkInterface sourceIf, IPEndPoint remoteEP)
        {
            Name = name;
            SourceIf = sourceIf;
            RemoteEP = remoteEP;
        }

        public string Name { get; private set; }
        public NetworkInterface SourceIf { get; private set; }
        public IPEndPoint RemoteEP { get; private set; }
    }

    public class AdapterArgs : EventArgs
    {
        public AdapterArgs(NetworkInterface[] added, NetworkInterface[] removed)
        {
            Added = added;
            Removed = removed;
        }

        public NetworkInterface[] Added { get; private set; }
        public NetworkInterface[] Removed { get; private set; }
    }

    public class InstrumentFinder
    {
        /// <summary>How long answers to one search are awaited.</summary>
        private const int AnswerWindowMs = 1500;

        private readonly List<string> _targets = new List<string>();
        private NetworkInterface[] _adapters;

        public event EventHandler<DiscoverArgs> Discover;
        public event EventHandler<AdapterArgs> AdapterChanged;

        /// <summary>When set, a search runs by itself whenever an adapter comes or goes.</summary>
        public bool AutoSearch { get; set; }

        public InstrumentFinder()
        {
            _adapters = NetworkInterface.GetAllNetworkInterfaces();
            NetworkChange.NetworkAddressChanged += OnNetworkAddressChanged;
        }

        public void AddSearch(string searchTarget)
        {
            lock (_targets)
            {
                if (!_targets.Contains(searchTarget))
                {
                    _targets.Add(searchTarget);
                }
            }
        }

        /// <summary>Sends the queries and returns; answers are raised from a worker thread.</summary>
        public void Search()
        {
            string[] targets;
            lock (_targets)
            {
                targets = _targets.ToArray();
            }
            var endpoint = StandInSettings.InstrumentEndpoint;
            var client = new UdpClient(new IPEndPoint(IPAddress.Any, 0));
            foreach (var target in targets)
            {
                var query = Encoding.ASCII.GetBytes("M-SEARCH * HTTP/1.1\r\nHOST: " + endpoint +
                    "\r\nMAN: \"ssdp:discover\"\r\nMX: 1\r\nST: " + target + "\r\n\r\n");
                client.Send(query, query.Length, endpoint);
            }
            new Thread(() => ReceiveAnswers(client, targets)) { IsBackground = true, Name = "InstrumentFinder" }.Start();
        }

        private void ReceiveAnswers(UdpClient client, string[] targets)
        {
            var until = DateTime.UtcNow.AddMilliseconds(AnswerWindowMs);
            using (client)
            {
                while (true)
                {
                    var left = (int)(until - DateTime.UtcNow).TotalMilliseconds;
                    if (left <= 0)
                    {
                        return;
                    }
                    client.Client.ReceiveTimeout = left;
                    IPEndPoint remote = null;
                    byte[] data;
                    try
                    {
                        data = client.Receive(ref remote);
                    }
                    catch (SocketException e)
                    {
                        if (e.SocketErrorCode == SocketError.ConnectionReset || e.SocketErrorCode == SocketError.ConnectionRefused)
                        {
                            continue;
                        }
                        return;
                    }
                    var headers = ParseHeaders(Encoding.ASCII.GetString(data));
                    string target, name;
                    if (!headers.TryGetValue("ST", out target) || !targets.Contains(target))
                    {
                        continue;
                    }
                    var handler = Discover;
                    if (handler != null)
                    {
                        handler(this, new DiscoverArgs(headers.TryGetValue("NAME", out name) ? name : remote.Address.ToString(), InterfaceTowards(remote.Address), remote));
                    }
                }
            }
        }

        internal static Dictionary<string, string> ParseHeaders(string message)
        {
            var headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (var line in message.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                var colon = line.IndexOf(':');
                if (colon > 0)
                {
                    headers[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
                }
            }
            return headers;
        }

        /// <summary>The local interface whose address the machine uses towards the answering instrument.</summary>
        private static NetworkInterface InterfaceTowards(IPAddress remote)
        {
            IPAddress local;
            using (var probe = new Socket(remote.AddressFamily, SocketType.Dgram, ProtocolType.Udp))
            {
                probe.Connect(remote, 9);
                local = ((IPEndPoint)probe.LocalEndPoint).Address;
            }
            return NetworkInterface.GetAllNetworkInterfaces()
                .FirstOrDefault(n => n.GetIPProperties().UnicastAddresses.Any(u => u.Address.Equals(local)));
        }

        private void OnNetworkAddressChanged(object sender, EventArgs e)
        {
            var current = NetworkInterface.GetAllNetworkInterfaces();
            var added = current.Where(n => _adapters.All(a => a.Id != n.Id)).ToArray();
            var removed = _adapters.Where(a => current.All(n => n.Id != a.Id)).ToArray();
            _adapters = current;
            var handler = AdapterChanged;
            if (handler != null)
            {
                handler(this, new AdapterArgs(added, removed));
            }
            if (AutoSearch && (added.Length > 0 || removed.Length > 0))
            {
                Search();
            }
        }
    }
}
