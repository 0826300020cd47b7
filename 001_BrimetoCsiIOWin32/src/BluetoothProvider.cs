/*
 * Finds Bluetooth devices for one link type and reports each one through OnDiscoverDevice. For the
 * paired link type it reads device names and addresses from registry subkeys. It then asks WMI for
 * serial ports whose PNP device ID contains each address. It attaches the COM numbers and reports
 * only devices whose address matched a port. Other link types report the results of
 * BluetoothDevicesApi.GetBluetoothDevices directly.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Win32;
using System.Management;
using Brimeto.Csi.IO.Internal;

namespace Brimeto.Csi.IO.Win32
{
	internal class BluetoothProvider : DeviceProviderBase, IDeviceProvider<IBluetoothDevice>
	{
		/// <summary>
		/// Fixed at construction; it picks the discovery source in Discover and is returned by
		/// LinkType.
		/// </summary>
		private LinkType<IBluetoothDevice> _linkType;

		public BluetoothProvider(LinkType<IBluetoothDevice> linkType)
		{
            _linkType = linkType;
		}

		private static List<IBluetoothDevice> GetBluetoothDevicesFromReg()
		{
			var blueToothDevices = new List<IBluetoothDevice>();
			// Each subkey name is taken as a device address and uppercased. Its "Name" value is
			// cast to bytes and decoded as ASCII. If the key is missing, the result is an empty
			// list.
			RegistryKey rkey = Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\services\\BTHPORT\\Parameters\\Devices");
			if (rkey == null)
			{
				return blueToothDevices;
			}

			foreach (var subKeyName in rkey.GetSubKeyNames())
			{
				var key = rkey.OpenSubKey(subKeyName);
				if (key == null)
				{
					continue;
				}

				var val = key.GetValue("Name");
				key.Close();
				if (val == null)
				{
					continue;
				}
				var device = new BluetoothDevice(Encoding.ASCII.GetString((byte[])val), subKeyName.ToUpper(), LinkType.BluetoothPaired);
                blueToothDevices.Add(device);
			}
			rkey.Close();
			return blueToothDevices;
		}

		private static string EscapeWql(string value)
		{
			// Doubles backslashes and escapes single quotes so an address can sit inside a quoted
			// WQL pattern; null stays null.
			return value == null ? null : value.Replace("\\", "\\\\").Replace("'", "\\'");
		}

		private void PopulatePortsUsingWmi(IEnumerable<IBluetoothDevice> list)
		{
			// Joins one like-clause per device with "or"; for example, two addresses A and B give
			// " PNPDeviceID like '%&A_%' or PNPDeviceID like '%&B_%'". An empty list returns
			// before any query runs.
			var where = "";
			foreach (var item in list)
			{
				if (!string.IsNullOrEmpty(where))
				{
					where += " or";
				}
				where += $" PNPDeviceID like '%&{EscapeWql(item.Address)}_%'";
			}

			if (string.IsNullOrEmpty(where))
			{
				return;
			}

			var query = new SelectQuery($"select DeviceID,PNPDeviceID from Win32_SerialPort where" + where);
			var searcher = new ManagementObjectSearcher(query);
			var deviceIDs = new Dictionary<string, string>();

			// Takes the 12-character segment between '&' and '_' as the address key. Ports sharing
			// an address are joined with ';', e.g. "COM3;COM5".
			var regMac = new Regex(@"&\w{12}_");
			foreach (var item in searcher.Get())
			{
				var obj = (ManagementObject)item;
				var pnpDeviceId = obj.GetPropertyValue("PNPDeviceID").ToString();
				var match = regMac.Match(pnpDeviceId);
				var mac = match.Value.Replace("&", string.Empty).Replace("_", string.Empty);
				var deviceId = obj.GetPropertyValue("DeviceID").ToString();

				if (deviceIDs.ContainsKey(mac))
				{
					deviceIDs[mac] += ";" + deviceId;
				}
				else
				{
					deviceIDs.Add(mac, deviceId);
				}
			}
			foreach (var item in list)
			{
				// Dictionary lookup is exact, so only devices whose Address equals an extracted
				// key get ports and are reported.
				if (!deviceIDs.ContainsKey(item.Address))
				{
					continue;
				}
				var ports = deviceIDs[item.Address].Split(';');
				// Strips "COM" and parses the rest, so "COM3;COM5" adds 3 and 5.
				var intPorts = ports.Select(port => int.Parse(port.Replace("COM", ""))).ToList();
				foreach (var intPort in intPorts)
				{
					item.Ports.Add(intPort);
				}

				if(item.Ports.Any())
				{
					item.IsPaired = true;
				}

				OnDiscoverDevice(item);
			}
		}

        private void Discover()
        {
			if (_linkType == LinkType.BluetoothPaired)
			{
				var devices = GetBluetoothDevicesFromReg();
				PopulatePortsUsingWmi(devices);
			}
			else
			{
				var devices = BluetoothDevicesApi.GetBluetoothDevices();
				foreach (var device in devices)
				{
					OnDiscoverDevice(device);
				}
			}
		}

		public override LinkType LinkType
		{
			get { return _linkType; }
		}

		protected override void StartDiscoveryInternal()
		{
			Discover();
		}

		/// <summary>
		/// Gets the device for a given device info.
		/// </summary>
		/// <param name="info">The device info.</param>
		/// <returns></returns>
		public new IBluetoothDevice GetDevice(IDeviceInfo info)
		{
			// Hides the base method so callers get the Bluetooth-typed device; the cast relies on
			// the base returning one.
			return (IBluetoothDevice)base.GetDevice(info);
		}
	}
}
