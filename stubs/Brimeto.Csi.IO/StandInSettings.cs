// Stand-in support: the settings that point the stand-ins at their access points, devices and
// endpoint. Read from the program's app.config (appSettings); a test may set a value in code.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Net;

namespace Brimeto.Csi.IO.StandIns
{
    public static class StandInSettings
    {
        /// <summary>UDP endpoint the instrument finder sends its queries to, "address:port". Loopback only.</summary>
        public const string InstrumentEndpointKey = "csi.instrumentEndpoint";
        /// <summary>Access points in range: "ssid,cipher,auth,bssType,key,ipv4,signal;…" (cipher, auth and bssType name Wlan enum members).</summary>
        public const string AccessPointsKey = "csi.accessPoints";
        /// <summary>Bluetooth devices in range: "name@address;…".</summary>
        public const string BluetoothInRangeKey = "csi.bluetoothInRange";
        /// <summary>Serial ports of Bluetooth devices: "COMn=address;…".</summary>
        public const string SerialPortsKey = "csi.serialPorts";

        private static readonly Dictionary<string, string> Values = new Dictionary<string, string>();

        public static string Get(string key)
        {
            lock (Values)
            {
                string value;
                return Values.TryGetValue(key, out value) ? value : ConfigurationManager.AppSettings[key] ?? string.Empty;
            }
        }

        public static void Set(string key, string value)
        {
            lock (Values)
            {
                Values[key] = value;
            }
        }

        /// <summary>Entries of a list setting, separated by ';', empty ones dropped.</summary>
        public static string[] GetList(string key)
        {
            return Get(key).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
        }

        public static IPEndPoint InstrumentEndpoint
        {
            get
            {
                var text = Get(InstrumentEndpointKey);
                var colon = text.LastIndexOf(':');
                var endpoint = colon > 0
                    ? new IPEndPoint(IPAddress.Parse(text.Substring(0, colon)), int.Parse(text.Substring(colon + 1)))
                    : new IPEndPoint(IPAddress.Loopback, 37020);
                if (!IPAddress.IsLoopback(endpoint.Address))
                {
                    throw new ConfigurationErrorsException(InstrumentEndpointKey + " must be a loopback address.");
                }
                return endpoint;
            }
        }
    }
}
