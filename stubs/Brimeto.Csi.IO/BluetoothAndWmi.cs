// Stand-ins for the Windows Bluetooth API behind BluetoothDevicesApi (devices in range, from the
// setting csi.bluetoothInRange) and for WMI's Win32_SerialPort query, which Mono does not implement
// (SelectQuery, ManagementObjectSearcher, ManagementObject; serial ports from the setting
// csi.serialPorts). They live in the library's namespace, where its files find them before the
// System.Management types.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Brimeto.Csi.IO.Internal;
using Brimeto.Csi.IO.StandIns;

namespace Brimeto.Csi.IO.Win32
{
    public static class BluetoothDevicesApi
    {
        /// <summary>The devices in range ("name@address"), as an inquiry reports them: unpaired, without ports.</summary>
        public static IEnumerable<IBluetoothDevice> GetBluetoothDevices()
        {
            return StandInSettings.GetList(StandInSettings.BluetoothInRangeKey)
                .Select(entry => entry.Split('@'))
                .Select(f => (IBluetoothDevice)new BluetoothDevice(f[0].Trim(), f[1].Trim().ToUpper(), LinkType.BluetoothScan))
                .ToList();
        }
    }

    public class SelectQuery
    {
        public SelectQuery(string queryString)
        {
            QueryString = queryString;
        }

        public string QueryString { get; private set; }
    }

    public class ManagementObject
    {
        private readonly Dictionary<string, object> _properties;

        internal ManagementObject(Dictionary<string, object> properties)
        {
            _properties = properties;
        }

        public object GetPropertyValue(string propertyName)
        {
            return _properties[propertyName];
        }
    }

    public class ManagementObjectSearcher
    {
        private readonly SelectQuery _query;

        public ManagementObjectSearcher(SelectQuery query)
        {
            _query = query;
        }

        /// <summary>
        /// The serial ports ("COMn=address") of Bluetooth devices, as Windows names them, that
        /// satisfy any "PNPDeviceID like '…'" condition of the query.
        /// </summary>
        public IEnumerable<ManagementObject> Get()
        {
            var from = Regex.Match(_query.QueryString, @"\bfrom\s+(\w+)", RegexOptions.IgnoreCase);
            if (!from.Success || !from.Groups[1].Value.Equals("Win32_SerialPort", StringComparison.OrdinalIgnoreCase))
            {
                throw new NotSupportedException("Only Win32_SerialPort is stood in for: " + _query.QueryString);
            }
            var patterns = Regex.Matches(_query.QueryString, @"PNPDeviceID\s+like\s+'((?:[^'\\]|\\.)*)'", RegexOptions.IgnoreCase)
                .Cast<Match>().Select(m => LikeToRegex(Regex.Replace(m.Groups[1].Value, @"\\(.)", "$1"))).ToList();
            var result = new List<ManagementObject>();
            foreach (var entry in StandInSettings.GetList(StandInSettings.SerialPortsKey))
            {
                var f = entry.Split('=');
                var pnpDeviceId = @"BTHENUM\{00001101-0000-1000-8000-00805F9B34FB}_LOCALMFG&0002\7&1A2B3C4D&0&" + f[1].Trim().ToUpper() + "_C00000000";
                if (patterns.Count == 0 || patterns.Any(p => p.IsMatch(pnpDeviceId)))
                {
                    result.Add(new ManagementObject(new Dictionary<string, object> { { "DeviceID", f[0].Trim() }, { "PNPDeviceID", pnpDeviceId } }));
                }
            }
            return result;
        }

        /// <summary>WQL LIKE: % is any run of characters, _ any one character, case ignored.</summary>
        private static Regex LikeToRegex(string pattern)
        {
            var regex = string.Concat(pattern.Select(c => c == '%' ? ".*" : c == '_' ? "." : Regex.Escape(c.ToString())));
            return new Regex("^" + regex + "$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        }
    }
}
