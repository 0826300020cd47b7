// Stand-in for the instrument base library Brimeto.Csi.IO (link types, device interfaces,
// connection status, Encryption, UpdateRate, ApplicationDoEvents): only the members that
// 001_BrimetoCsiIOWin32 and its callers use.
using System;
using System.Collections.Generic;
using System.Net;

namespace Brimeto.Csi.IO
{
    public enum Encryption { WEP, WPA_PSK, OPEN, WPA }

    public enum UpdateRate { Off, AsFastAsPossible }

    public enum ConnectionState { Connected, LinkDown, Disconnected, WaitForLink, ConnectionStarting }

    public enum NetworkAdapterType { Ethernet, Wifi, Unknown }

    /// <summary>The application's message pump, called while a connection is awaited.</summary>
    public delegate void ApplicationDoEvents();

    /// <summary>How a device is reached. The instances below are the only ones, compared by reference.</summary>
    public class LinkType
    {
        public static readonly LinkType<IBluetoothDevice> BluetoothPaired = new LinkType<IBluetoothDevice>("Bluetooth (paired)");
        public static readonly LinkType<IBluetoothDevice> BluetoothScan = new LinkType<IBluetoothDevice>("Bluetooth (in range)");
        public static readonly LinkType<INetworkDevice> Network = new LinkType<INetworkDevice>("Network");
        public static readonly LinkType<IWifiDevice> Wifi = new LinkType<IWifiDevice>("WiFi");

        internal LinkType(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public override string ToString()
        {
            return Name;
        }
    }

    public sealed class LinkType<T> : LinkType where T : IDevice
    {
        internal LinkType(string name) : base(name)
        {
        }
    }

    /// <summary>What identifies a device: its link type and name.</summary>
    public interface IDeviceInfo
    {
        string Name { get; }
        LinkType LinkType { get; }
    }

    public interface IDevice : IDeviceInfo
    {
    }

    public interface IBluetoothDevice : IDevice
    {
        string Address { get; }
        ICollection<int> Ports { get; }
        bool IsPaired { get; set; }
    }

    public interface INetworkDevice : IDevice
    {
        NetworkAdapterType AdapterType { get; }
        string Address { get; }
        int Port { get; }
    }

    public interface IWifiDevice : IDevice
    {
        int SignalStrength { get; }
        Encryption Encryption { get; }
        WifiConnectionStatus ConnectionStatus { get; }
        event EventHandler ConnectionStatusChanged;
        /// <summary>The application's answer when a key is needed to connect.</summary>
        Func<string> KeyProvider { get; set; }
        void Connect(ApplicationDoEvents doEventsDelegate);
        void Disconnect();
    }

    public class WifiConnectionStatus
    {
        public WifiConnectionStatus(IPAddress ip, int rssi, long bps)
        {
            ConnectionState = ConnectionState.Connected;
            IPAddress = ip;
            Rssi = rssi;
            BitsPerSecond = bps;
        }

        public WifiConnectionStatus(ConnectionState state)
        {
            ConnectionState = state;
        }

        public ConnectionState ConnectionState { get; private set; }
        public IPAddress IPAddress { get; private set; }
        public int Rssi { get; private set; }
        public long BitsPerSecond { get; private set; }

        public override string ToString()
        {
            return ConnectionState == ConnectionState.Connected
                ? string.Format("Connected, IP {0}, signal {1}, {2} B/s", IPAddress, Rssi, BitsPerSecond)
                : ConnectionState.ToString();
        }
    }

    public interface IDeviceProvider
    {
        LinkType LinkType { get; }
        void StartDiscovery();
    }

    public interface IDeviceProvider<out T> : IDeviceProvider where T : IDevice
    {
    }
}
