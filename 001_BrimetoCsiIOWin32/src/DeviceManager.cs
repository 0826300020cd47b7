/*
 * Creates a paired and a scanning Bluetooth provider, a network provider and a Wi-Fi provider.
 * Each provider's DeviceDiscovered event is forwarded into OnDeviceDiscovered. Each group is built
 * in its own try block, so a failure only leaves that provider's field null. Providers then yields
 * the ones that exist, in a fixed order.
 */
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Management;
using Brimeto.Csi.IO.Internal;

namespace Brimeto.Csi.IO.Win32
{
	public class DeviceManager : DeviceManagerBase
	{
		readonly BluetoothProvider _btProviderPaired;
        readonly BluetoothProvider _btProviderScan;
        private readonly NetworkProvider _ntProvider;
		private readonly WifiProvider _wifiProvider;
		public DeviceManager()
		{
			// If the paired provider succeeds but the scan provider throws, the paired one stays
			// subscribed and is still yielded.
			try
			{
				_btProviderPaired = new BluetoothProvider(LinkType.BluetoothPaired);
				_btProviderPaired.DeviceDiscovered += OnDeviceDiscovered;

                _btProviderScan = new BluetoothProvider(LinkType.BluetoothScan);
                _btProviderScan.DeviceDiscovered += OnDeviceDiscovered;
            }
			catch (Exception e) 
			{
				Console.WriteLine("BluetoothProvider not instancable. " + e);
			}

			try
			{
				_ntProvider = new NetworkProvider();
				_ntProvider.DeviceDiscovered += OnDeviceDiscovered;
			}
			catch(Exception e)
			{
                Console.WriteLine("DevicesProvider not instancable. " + e);
            }

			try				
			{
				_wifiProvider = new WifiProvider();
				_wifiProvider.DeviceDiscovered += OnDeviceDiscovered;
			}
			catch (Exception e)
			{
                Console.WriteLine("DevicesProvider not instancable. " + e);
            }
		}

		protected override IEnumerable<IDeviceProvider> Providers
		{
			get 
			{
				// Null checks skip providers whose construction failed.
				if(_btProviderPaired != null) yield return _btProviderPaired;
                if (_btProviderScan != null) yield return _btProviderScan;
				if (_ntProvider != null) yield return _ntProvider;
                if (_wifiProvider != null) yield return _wifiProvider;
			}
		}
	}
}
