/*
 * Turns an InstrumentFinder's discovery and adapter-change events into the DeviceProviderBase
 * device model for network links. The constructor wires both handlers, registers two search
 * targets and switches automatic searching off, so searching depends on the base class calling
 * StartDiscoveryInternal. Each discovery result becomes a NetworkDevice with the name, the mapped
 * adapter type, and the remote address and port, and is handed to OnDiscoverDevice. Adapter
 * changes are passed on through OnAdpaterChanges only when something was added or removed.
 */
using System;
using System.Net.NetworkInformation;
using Brimeto.Csi.IO.Internal;
using Brimeto.Xnp.Common.HelpClasses;

namespace Brimeto.Csi.IO.Win32
{
    internal class NetworkProvider : DeviceProviderBase, IDeviceProvider<INetworkDevice>
    {
        private readonly InstrumentFinder _finder;

        public NetworkProvider()
        {
            _finder = new InstrumentFinder();
            _finder.Discover += FinderOnDiscover;
            _finder.AdapterChanged += FinderOnAdapterChanged;
            _finder.AddSearch("urn:brimeto-com:device:survey");
            _finder.AddSearch("urn:brimeto-com:device:maintain");
            // With AutoSearch false, the only Search call in this class is the one in
            // StartDiscoveryInternal.
            _finder.AutoSearch = false;
        }

        void FinderOnDiscover(object sender, DiscoverArgs e)
        {

            var adapterType = MapAdapterType(e.SourceIf.NetworkInterfaceType);
            OnDiscoverDevice(new NetworkDevice(e.Name, adapterType, e.RemoteEP.Address.ToString(), e.RemoteEP.Port));
        }

        /// <summary>
        /// The five Ethernet variants collapse to Ethernet and 802.11 to Wifi; any other interface
        /// type yields Unknown rather than an error.
        /// </summary>
        private NetworkAdapterType MapAdapterType(NetworkInterfaceType networkInterfaceType)
        {
            switch (networkInterfaceType)
            {
                case NetworkInterfaceType.Ethernet:
                case NetworkInterfaceType.Ethernet3Megabit:
                case NetworkInterfaceType.FastEthernetT:
                case NetworkInterfaceType.FastEthernetFx:
                case NetworkInterfaceType.GigabitEthernet:
                    return NetworkAdapterType.Ethernet;

                case NetworkInterfaceType.Wireless80211:
                    return NetworkAdapterType.Wifi;

                default:
                    return NetworkAdapterType.Unknown;
            }
        }

        /// <summary>
        /// Hides the base GetDevice behind a typed cast, so a non-null device that is not an
        /// INetworkDevice raises InvalidCastException.
        /// </summary>
        public new INetworkDevice GetDevice(IDeviceInfo info)
        {
            return (INetworkDevice)base.GetDevice(info);
        }

        public override LinkType LinkType { get { return LinkType.Network; } }

        protected override void StartDiscoveryInternal()
        {
            _finder.Search();
        }

        void FinderOnAdapterChanged(object sender, AdapterArgs e)
        {
            // Notifications whose Added and Removed arrays are both empty are dropped, so
            // listeners hear only real changes.
            if (e.Added.Length > 0 || e.Removed.Length > 0)
            {
                Console.WriteLine(e.Added.Length + "|" + e.Removed.Length);
                OnAdpaterChanges();
            }
        }
    }
}
