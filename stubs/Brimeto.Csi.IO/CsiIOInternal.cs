// Stand-in for the instrument base library's Brimeto.Csi.IO.Internal namespace (DeviceManagerBase,
// DeviceProviderBase and the device classes): discovery runs each provider and hands on what it finds.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Brimeto.Csi.IO.Internal
{
    public abstract class DeviceManagerBase
    {
        protected abstract IEnumerable<IDeviceProvider> Providers { get; }

        /// <summary>Raised for each device that a provider finds, on the provider's thread.</summary>
        public event Action<IDevice> DeviceDiscovered;

        /// <summary>
        /// Runs each provider's discovery in turn; a failing provider is reported and the others
        /// still run. Answers that arrive later (network) are handed on as they come.
        /// </summary>
        public void StartDiscovery()
        {
            foreach (var provider in Providers)
            {
                try
                {
                    provider.StartDiscovery();
                }
                catch (Exception e)
                {
                    Console.WriteLine(provider.LinkType + " discovery failed: " + e.Message);
                }
            }
        }

        protected void OnDeviceDiscovered(IDevice device)
        {
            var handler = DeviceDiscovered;
            if (handler != null)
            {
                handler(device);
            }
        }
    }

    public abstract class DeviceProviderBase : IDeviceProvider
    {
        private readonly List<IDevice> _devices = new List<IDevice>();

        public abstract LinkType LinkType { get; }

        public event Action<IDevice> DeviceDiscovered;

        protected abstract void StartDiscoveryInternal();

        /// <summary>Forgets the devices of the previous pass and starts a new one.</summary>
        public void StartDiscovery()
        {
            lock (_devices)
            {
                _devices.Clear();
            }
            StartDiscoveryInternal();
        }

        protected void OnDiscoverDevice(IDevice device)
        {
            lock (_devices)
            {
                _devices.Add(device);
            }
            var handler = DeviceDiscovered;
            if (handler != null)
            {
                handler(device);
            }
        }

        /// <summary>The machine's adapters changed: discovery runs again on a worker thread.</summary>
        protected void OnAdpaterChanges()
        {
            ThreadPool.QueueUserWorkItem(_ =>
            {
                try
                {
                    StartDiscovery();
                }
                catch (Exception e)
                {
                    Console.WriteLine(LinkType + " discovery failed: " + e.Message);
                }
            });
        }

        /// <summary>The device of the last pass with the same link type and name, or null.</summary>
        public IDevice GetDevice(IDeviceInfo info)
        {
            lock (_devices)
            {
                return _devices.LastOrDefault(d => d.LinkType == info.LinkType && d.Name == info.Name);
            }
        }
    }

    public class BluetoothDevice : IBluetoothDevice
    {
        public BluetoothDevice(string name, string address, LinkType linkType)
        {
            Name = name;
            Address = address;
            LinkType = linkType;
            Ports = new List<int>();
        }

        public string Name { get; private set; }
        public LinkType LinkType { get; private set; }
        public string Address { get; private set; }
        public ICollection<int> Ports { get; private set; }
        public bool IsPaired { get; set; }
    }

    public class NetworkDevice : INetworkDevice
    {
        public NetworkDevice(string name, NetworkAdapterType adapterType, string address, int port)
        {
            Name = name;
            AdapterType = adapterType;
            Address = address;
            Port = port;
        }

        public string Name { get; private set; }
        public LinkType LinkType { get { return LinkType.Network; } }
        public NetworkAdapterType AdapterType { get; private set; }
        public string Address { get; private set; }
        public int Port { get; private set; }
    }

    public abstract class WifiDevice : IWifiDevice
    {
        private WifiConnectionStatus _connectionStatus = new WifiConnectionStatus(ConnectionState.Disconnected);

        protected WifiDevice(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
        public LinkType LinkType { get { return LinkType.Wifi; } }
        public abstract UpdateRate ConnectionStatusUpdateRate { get; set; }
        public abstract int SignalStrength { get; }
        public abstract Encryption Encryption { get; }
        public abstract void Connect(ApplicationDoEvents doEventsDelegate);
        public abstract void Disconnect();

        public event EventHandler ConnectionStatusChanged;

        public Func<string> KeyProvider { get; set; }

        public WifiConnectionStatus ConnectionStatus
        {
            get { return _connectionStatus; }
            protected set
            {
                _connectionStatus = value;
                var handler = ConnectionStatusChanged;
                if (handler != null)
                {
                    handler(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>Asks the application for the key; empty when it gives none.</summary>
        protected string RequestKey()
        {
            return KeyProvider != null ? KeyProvider() ?? string.Empty : string.Empty;
        }
    }
}
