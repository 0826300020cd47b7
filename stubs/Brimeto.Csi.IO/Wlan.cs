// Stand-in for the Windows WLAN service (Native Wifi) behind the WLAN wrapper that the library's
// WifiInternal files use in their own namespace: WlanClient, WlanClient.WlanInterface and Wlan.*.
// One wireless interface serves the access points of the setting csi.accessPoints, keeps the
// profiles stored on it, raises the notifications (scan complete, connection start/complete/failed,
// disconnecting/disconnected) from worker threads, and connects only when the profile's key is the
// access point's key (an open access point needs none). Like the real service, its state is one
// per machine (process), shared by every WlanClient.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Brimeto.Csi.IO.StandIns;

namespace Brimeto.Csi.IO.Win32.WifiInternal
{
    public static class Wlan
    {
        public enum WlanNotificationSource { ACM, MSM }

        public enum WlanNotificationCodeAcm
        {
            BackgroundScanEnabled, ScanComplete, ConnectionStart, ConnectionComplete, ConnectionAttemptFail,
            Disconnecting, Disconnected, AdhocNetworkStateChange
        }

        public enum WlanNotificationCodeMsm { SignalQualityChange, PeerJoin, PeerLeave }

        public enum Dot11CipherAlgorithm { None, WEP40, WEP104, WEP, TKIP, CCMP }

        public enum Dot11AuthAlgorithm { IEEE80211_Open, IEEE80211_SharedKey, WPA, WPA_PSK, RSNA, RSNA_PSK }

        public enum Dot11BssType { Infrastructure, Independent }

        public enum WlanConnectionMode { Profile }

        public enum WlanInterfaceState { Disconnected, Connected }

        public struct WlanNotificationData
        {
            public WlanNotificationSource notificationSource;
            public int NotificationCode;
            public IntPtr dataPtr;
        }

        public struct WlanConnectionNotificationData
        {
            public string profileName;
        }

        public struct Dot11Ssid
        {
            public uint SSIDLength;
            public byte[] SSID;
        }

        public struct WlanAvailableNetwork
        {
            public string profileName;
            public Dot11Ssid dot11Ssid;
            public Dot11BssType dot11BssType;
            public int wlanSignalQuality;
            public bool securityEnabled;
            public Dot11AuthAlgorithm dot11DefaultAuthAlgorithm;
            public Dot11CipherAlgorithm dot11DefaultCipherAlgorithm;
        }

        public struct WlanConnectionAttributes
        {
            public string profileName;
        }

        public struct WlanProfileInfo
        {
            public string profileName;
        }
    }

    public class WlanClient
    {
        private static readonly List<WlanClient> Clients = new List<WlanClient>();
        private static readonly InterfaceState Service = new InterfaceState();

        public delegate void WlanNotificationHandler(Wlan.WlanNotificationData notifyData);
        public delegate void WlanConnectionNotificationHandler(Wlan.WlanNotificationData notifyData, Wlan.WlanConnectionNotificationData connNotifyData);

        public event WlanNotificationHandler WlanNotification;
        public event WlanConnectionNotificationHandler WlanConnectionNotification;

        public WlanClient()
        {
            lock (Clients)
            {
                Clients.Add(this);
            }
        }

        public WlanInterface[] GetInterfaces()
        {
            return new[] { new WlanInterface(this, Service) };
        }

        private static void Notify(Wlan.WlanNotificationCodeAcm code, string profileName)
        {
            WlanClient[] clients;
            lock (Clients)
            {
                clients = Clients.ToArray();
            }
            var data = new Wlan.WlanNotificationData { notificationSource = Wlan.WlanNotificationSource.ACM, NotificationCode = (int)code };
            foreach (var client in clients)
            {
                var handler = client.WlanNotification;
                if (handler != null)
                {
                    handler(data);
                }
                var connectionHandler = client.WlanConnectionNotification;
                if (profileName != null && connectionHandler != null)
                {
                    connectionHandler(data, new Wlan.WlanConnectionNotificationData { profileName = profileName });
                }
            }
        }

        private static void Later(int milliseconds, Action action)
        {
            new Thread(() =>
            {
                Thread.Sleep(milliseconds);
                action();
            }) { IsBackground = true, Name = "WLAN service" }.Start();
        }

        public class WlanInterface
        {
            private readonly InterfaceState _state;

            internal WlanInterface(WlanClient client, InterfaceState state)
            {
                Client = client;
                _state = state;
            }

            public WlanClient Client { get; private set; }

            /// <summary>The interface's IP side; null while disconnected.</summary>
            public NetworkInterface NetworkInterface { get { return _state.Nic; } }

            public int RSSI { get { return _state.Connected != null ? _state.Connected.Signal : 0; } }

            public Wlan.WlanInterfaceState InterfaceState
            {
                get { return _state.Connected != null ? Wlan.WlanInterfaceState.Connected : Wlan.WlanInterfaceState.Disconnected; }
            }

            public Wlan.WlanConnectionAttributes CurrentConnection
            {
                get { return new Wlan.WlanConnectionAttributes { profileName = _state.Connected != null ? _state.Connected.Ssid : string.Empty }; }
            }

            /// <summary>Starts a scan; ScanComplete follows.</summary>
            public void Scan()
            {
                Later(300, () => Notify(Wlan.WlanNotificationCodeAcm.ScanComplete, null));
            }

            public Wlan.WlanAvailableNetwork[] GetAvailableNetworkList(int flags)
            {
                // The flags argument is ignored and profileName is always empty here, whereas
                // Windows fills in profileName on the entry of a visible network that has a stored
                // profile.
                return SimulatedAccessPoint.InRange().Select(ap => ap.ToNetwork()).ToArray();
            }

            public Wlan.WlanProfileInfo[] GetProfiles()
            {
                lock (_state.Profiles)
                {
                    return _state.Profiles.Keys.Select(name => new Wlan.WlanProfileInfo { profileName = name }).ToArray();
                }
            }

            public string GetProfileXml(string profileName)
            {
                lock (_state.Profiles)
                {
                    string xml;
                    if (!_state.Profiles.TryGetValue(profileName, out xml))
                    {
                        throw new ArgumentException("No profile named " + profileName, "profileName");
                    }
                    // The XML comes back exactly as stored, with the key in plain text, whereas
                    // Windows' WlanGetProfile called without the plain-text flag returns the key
                    // material encrypted.
                    return xml;
                }
            }

            /// <summary>Stores (or replaces) the profile under the given name.</summary>
            public void SetProfile(string profileName, string profileXml)
            {
                // Only well-formedness is checked, and the profile is stored under the name
                // argument whatever its own name element says, whereas Windows' WlanSetProfile
                // takes the name from the profile XML and rejects a profile that does not match
                // its schema.
                XDocument.Parse(profileXml);
                lock (_state.Profiles)
                {
                    _state.Profiles[profileName] = profileXml;
                }
            }

            public void DeleteProfile(string profileName)
            {
                lock (_state.Profiles)
                {
                    // A name with no stored profile is ignored silently here, whereas Windows'
                    // WlanDeleteProfile fails with a not-found error for it.
                    _state.Profiles.Remove(profileName);
                }
            }

            /// <summary>
            /// Starts connecting with the stored profile and returns. An access point out of range
            /// gives no answer; a missing profile or a wrong key gives ConnectionAttemptFail.
            /// </summary>
            public void Connect(Wlan.WlanConnectionMode mode, Wlan.Dot11BssType bssType, string profile)
            {
                Later(50, () =>
                {
                    Notify(Wlan.WlanNotificationCodeAcm.ConnectionStart, profile);
                    var ap = SimulatedAccessPoint.InRange().FirstOrDefault(a => a.Ssid == profile && a.BssType == bssType);
                    if (ap == null)
                    {
                        return;
                    }
                    string xml;
                    lock (_state.Profiles)
                    {
                        _state.Profiles.TryGetValue(profile, out xml);
                    }
                    Thread.Sleep(300);
                    if (xml == null || KeyOf(xml) != ap.Key)
                    {
                        Notify(Wlan.WlanNotificationCodeAcm.ConnectionAttemptFail, profile);
                        return;
                    }
                    // The IP side exists only from here until Disconnect clears it, whereas on
                    // Windows the wireless adapter is listed by the system whether it is connected
                    // or not.
                    _state.Nic = new SimulatedNetworkInterface(ap.Address);
                    _state.Connected = ap;
                    Notify(Wlan.WlanNotificationCodeAcm.ConnectionComplete, profile);
                });
            }

            public void Disconnect()
            {
                Later(50, () =>
                {
                    var ap = _state.Connected;
                    var profile = ap != null ? ap.Ssid : string.Empty;
                    Notify(Wlan.WlanNotificationCodeAcm.Disconnecting, profile);
                    _state.Connected = null;
                    _state.Nic = null;
                    Notify(Wlan.WlanNotificationCodeAcm.Disconnected, profile);
                });
            }

            private static string KeyOf(string profileXml)
            {
                var key = XDocument.Parse(profileXml).Descendants().FirstOrDefault(e => e.Name.LocalName == "keyMaterial");
                return key != null ? key.Value : string.Empty;
            }
        }

        internal class InterfaceState
        {
            public readonly Dictionary<string, string> Profiles = new Dictionary<string, string>();
            public volatile SimulatedAccessPoint Connected;
            public volatile NetworkInterface Nic;
        }
    }

    /// <summary>An access point of the setting csi.accessPoints: "ssid,cipher,auth,bssType,key,ipv4,signal"; ipv4 is the address an interface connected to it is given.</summary>
    internal class SimulatedAccessPoint
    {
        public string Ssid;
        public Wlan.Dot11CipherAlgorithm Cipher;
        public Wlan.Dot11AuthAlgorithm Auth;
        public Wlan.Dot11BssType BssType;
        public string Key;
        public IPAddress Address;
        public int Signal;

        public static IEnumerable<SimulatedAccessPoint> InRange()
        {
            foreach (var entry in StandInSettings.GetList(StandInSettings.AccessPointsKey))
            {
                var f = entry.Split(',');
                yield return new SimulatedAccessPoint
                {
                    Ssid = f[0].Trim(),
                    Cipher = (Wlan.Dot11CipherAlgorithm)Enum.Parse(typeof(Wlan.Dot11CipherAlgorithm), f[1].Trim()),
                    Auth = (Wlan.Dot11AuthAlgorithm)Enum.Parse(typeof(Wlan.Dot11AuthAlgorithm), f[2].Trim()),
                    BssType = (Wlan.Dot11BssType)Enum.Parse(typeof(Wlan.Dot11BssType), f[3].Trim()),
                    Key = f[4],
                    Address = IPAddress.Parse(f[5].Trim()),
                    Signal = int.Parse(f[6].Trim())
                };
            }
        }

        public Wlan.WlanAvailableNetwork ToNetwork()
        {
            var ssid = new byte[32];
            var length = Encoding.ASCII.GetBytes(Ssid, 0, Ssid.Length, ssid, 0);
            return new Wlan.WlanAvailableNetwork
            {
                profileName = string.Empty,
                dot11Ssid = new Wlan.Dot11Ssid { SSID = ssid, SSIDLength = (uint)length },
                dot11BssType = BssType,
                wlanSignalQuality = Signal,
                securityEnabled = Cipher != Wlan.Dot11CipherAlgorithm.None,
                dot11DefaultAuthAlgorithm = Auth,
                dot11DefaultCipherAlgorithm = Cipher
            };
        }
    }

    /// <summary>The IP side of the connected interface: it holds the address it was given on the network, and bytes keep arriving.</summary>
    internal class SimulatedNetworkInterface : NetworkInterface
    {
        private readonly Properties _properties;
        private readonly DateTime _since = DateTime.UtcNow;

        public SimulatedNetworkInterface(IPAddress address)
        {
            _properties = new Properties(address);
        }

        public override string Name { get { return "wlan0"; } }
        /// <summary>
        /// On Windows, Id is the adapter's GUID in braces, not a short name like this one.
        /// </summary>
        public override string Id { get { return "wlan0"; } }
        public override NetworkInterfaceType NetworkInterfaceType { get { return NetworkInterfaceType.Wireless80211; } }
        public override OperationalStatus OperationalStatus { get { return OperationalStatus.Up; } }
        public override IPInterfaceProperties GetIPProperties() { return _properties; }
        /// <summary>
        /// BytesReceived grows by 12500 per second since the connection was made, so after 2
        /// seconds it reads 25000, and every other counter in Statistics is 0, whereas a real
        /// adapter counts its actual traffic.
        /// </summary>
        public override IPv4InterfaceStatistics GetIPv4Statistics() { return new Statistics((long)((DateTime.UtcNow - _since).TotalSeconds * 12500)); }

        private class Addresses : IPAddressCollection
        {
            private readonly IPAddress[] _addresses;
            public Addresses(params IPAddress[] addresses) { _addresses = addresses; }
            public override int Count { get { return _addresses.Length; } }
            public override IPAddress this[int index] { get { return _addresses[index]; } }
            public override IEnumerator<IPAddress> GetEnumerator() { return ((IEnumerable<IPAddress>)_addresses).GetEnumerator(); }
        }

        private class Unicast : UnicastIPAddressInformationCollection
        {
            private readonly UnicastIPAddressInformation[] _addresses;
            public Unicast(IPAddress address) { _addresses = new UnicastIPAddressInformation[] { new UnicastAddress(address) }; }
            public override int Count { get { return _addresses.Length; } }
            public override UnicastIPAddressInformation this[int index] { get { return _addresses[index]; } }
            public override IEnumerator<UnicastIPAddressInformation> GetEnumerator() { return ((IEnumerable<UnicastIPAddressInformation>)_addresses).GetEnumerator(); }
        }

        private class UnicastAddress : UnicastIPAddressInformation
        {
            private readonly IPAddress _address;
            public UnicastAddress(IPAddress address) { _address = address; }
            public override IPAddress Address { get { return _address; } }
            /// <summary>
            /// These properties throw NotSupportedException here, whereas on Windows they return
            /// the address's real mask, lifetimes and origins.
            /// </summary>
            public override IPAddress IPv4Mask { get { throw new NotSupportedException(); } }
            public override bool IsDnsEligible { get { throw new NotSupportedException(); } }
            public override bool IsTransient { get { throw new NotSupportedException(); } }
            public override long AddressPreferredLifetime { get { throw new NotSupportedException(); } }
            public override long AddressValidLifetime { get { throw new NotSupportedException(); } }
            public override long DhcpLeaseLifetime { get { throw new NotSupportedException(); } }
            public override DuplicateAddressDetectionState DuplicateAddressDetectionState { get { throw new NotSupportedException(); } }
            public override PrefixOrigin PrefixOrigin { get { throw new NotSupportedException(); } }
            public override SuffixOrigin SuffixOrigin { get { throw new NotSupportedException(); } }
        }

        private class Properties : IPInterfaceProperties
        {
            private readonly IPAddress _address;
            public Properties(IPAddress address) { _address = address; }
            /// <summary>
            /// The DHCP, anycast, gateway and multicast lists and both GetIPv4Properties and
            /// GetIPv6Properties throw here, and DNS and WINS lists are empty, whereas a real
            /// adapter reports its configured values.
            /// </summary>
            public override IPAddressCollection DhcpServerAddresses { get { throw new NotSupportedException(); } }
            public override IPAddressCollection DnsAddresses { get { return new Addresses(); } }
            public override IPAddressCollection WinsServersAddresses { get { return new Addresses(); } }
            public override string DnsSuffix { get { return string.Empty; } }
            public override bool IsDnsEnabled { get { return false; } }
            public override bool IsDynamicDnsEnabled { get { return false; } }
            public override IPAddressInformationCollection AnycastAddresses { get { throw new NotSupportedException(); } }
            public override GatewayIPAddressInformationCollection GatewayAddresses { get { throw new NotSupportedException(); } }
            public override MulticastIPAddressInformationCollection MulticastAddresses { get { throw new NotSupportedException(); } }
            public override UnicastIPAddressInformationCollection UnicastAddresses { get { return new Unicast(_address); } }
            public override IPv4InterfaceProperties GetIPv4Properties() { throw new NotSupportedException(); }
            public override IPv6InterfaceProperties GetIPv6Properties() { throw new NotSupportedException(); }
        }

        private class Statistics : IPv4InterfaceStatistics
        {
            private readonly long _bytesReceived;
            public Statistics(long bytesReceived) { _bytesReceived = bytesReceived; }
            public override long BytesReceived { get { return _bytesReceived; } }
            public override long BytesSent { get { return 0; } }
            public override long IncomingPacketsDiscarded { get { return 0; } }
            public override long IncomingPacketsWithErrors { get { return 0; } }
            public override long IncomingUnknownProtocolPackets { get { return 0; } }
            public override long NonUnicastPacketsReceived { get { return 0; } }
            public override long NonUnicastPacketsSent { get { return 0; } }
            public override long OutgoingPacketsDiscarded { get { return 0; } }
            public override long OutgoingPacketsWithErrors { get { return 0; } }
            public override long OutputQueueLength { get { return 0; } }
            public override long UnicastPacketsReceived { get { return 0; } }
            public override long UnicastPacketsSent { get { return 0; } }
        }
    }
}
