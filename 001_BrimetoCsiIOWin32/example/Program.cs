/*
 * Seeds the registry with two paired Bluetooth devices and registers two simulated network
 * instruments, then runs one discovery pass through DeviceManager. Each discovered device is
 * printed and collected in a list that is guarded by a lock. The program then picks the WiFi
 * device whose name matches the configured access point, connects with the configured key, prints
 * the status, disconnects and polls until the link reports Disconnected. Main removes the registry
 * entries in a finally block, and the simulated instruments are disposed when Run returns. The
 * exit code is 0 only when the access point ends disconnected; it is 1 when the access point is
 * not found, when Connect throws, or when the disconnect does not complete in time.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Text;
using System.Threading;
using Brimeto.Csi.IO.StandIns;
using Microsoft.Win32;

namespace Brimeto.Csi.IO.Win32.Example
{
    /// <summary>
    /// Does the instrument framework's part: discovers devices, prints them, then connects to one
    /// WiFi access point with its key, prints the status and disconnects.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// Writing under HKEY_LOCAL_MACHINE needs administrative rights; without them CreateSubKey
        /// throws before any discovery starts.
        /// </summary>
        private const string PairedDevicesKey = @"SYSTEM\CurrentControlSet\services\BTHPORT\Parameters\Devices";

        // Paired devices as Windows records them; the second has no serial port and is not reported.
        private static readonly string[][] PairedDevices =
        {
            new[] { "00a0961234ab", "TotalStation7 Bluetooth" },
            new[] { "0011aa22bb33", "Headset" }
        };

        private static int Main()
        {
            // This runs before the try, so if it throws, neither Run nor the cleanup in finally
            // runs.
            WritePairedDevices();
            try
            {
                using (var instruments = new SimulatedNetworkInstruments())
                {
                    // Both are registered before Run so that discovery can find them, and they
                    // stay available only until the using block disposes them.
                    instruments.Add("TotalStation7 Survey", "urn:brimeto-com:device:survey");
                    instruments.Add("GnssRover3 Maintenance", "urn:brimeto-com:device:maintain");
                    return Run();
                }
            }
            finally
            {
                RemovePairedDevices();
            }
        }

        private static int Run()
        {
            // The DeviceDiscovered handler can run on other threads, so found is touched only
            // while holding a lock on the list itself.
            var found = new List<IDevice>();
            var manager = new DeviceManager();
            manager.DeviceDiscovered += device =>
            {
                lock (found)
                {
                    found.Add(device);
                }
                Console.WriteLine(Describe(device));
            };

            Console.WriteLine("Discovering devices...");
            manager.StartDiscovery();
            // Devices reported after this sleep are still added to found, but the lookup below
            // never sees them.
            Thread.Sleep(2000); // network answers come in after StartDiscovery returns

            var ssid = ConfigurationManager.AppSettings["example.accessPoint"];
            IWifiDevice wifi;
            lock (found)
            {
                // The name must match exactly and case-sensitively; a missing setting gives a null
                // ssid, which matches only a device whose Name is null.
                wifi = found.OfType<IWifiDevice>().FirstOrDefault(d => d.Name == ssid);
            }
            if (wifi == null)
            {
                Console.WriteLine("Access point " + ssid + " not found.");
                return 1;
            }

            // The key is read from the configuration each time the delegate is invoked, not here.
            wifi.KeyProvider = () => ConfigurationManager.AppSettings["example.key"];
            wifi.ConnectionStatusChanged += (s, e) => Console.WriteLine("  " + wifi.Name + " status: " + wifi.ConnectionStatus);
            Console.WriteLine("Connecting to " + ssid + "...");
            try
            {
                // Connect receives a callback that sleeps 20 ms each time it is invoked.
                wifi.Connect(() => Thread.Sleep(20));
            }
            catch (Exception e)
            {
                Console.WriteLine("Connect failed: " + e.Message);
                return 1;
            }
            var status = wifi.ConnectionStatus;
            Console.WriteLine("Connected to {0}: IP {1}, signal {2}", ssid, status.IPAddress, status.Rssi);

            Console.WriteLine("Disconnecting...");
            wifi.Disconnect();
            // Polls up to 50 times at 100 ms intervals, about 5 seconds in all, for the state to
            // reach Disconnected.
            for (var i = 0; i < 50 && wifi.ConnectionStatus.ConnectionState != ConnectionState.Disconnected; i++)
            {
                Thread.Sleep(100);
            }
            Console.WriteLine(ssid + ": " + wifi.ConnectionStatus);
            // The state is read again here, so a disconnect that lands after the loop's last check
            // still counts as success.
            return wifi.ConnectionStatus.ConnectionState == ConnectionState.Disconnected ? 0 : 1;
        }

        /// <summary>
        /// Tests for Bluetooth first, then network; any other device is cast to IWifiDevice, which
        /// throws InvalidCastException for a device of none of the three kinds. For example, a
        /// Bluetooth device with ports 3 and 5 shows "ports COM3, COM5", and one with no ports
        /// shows "none".
        /// </summary>
        private static string Describe(IDevice device)
        {
            var bluetooth = device as IBluetoothDevice;
            if (bluetooth != null)
            {
                return string.Format("[{0}] {1}, address {2}, ports {3}", device.LinkType, device.Name, bluetooth.Address,
                    bluetooth.Ports.Any() ? string.Join(", ", bluetooth.Ports.Select(p => "COM" + p)) : "none");
            }
            var network = device as INetworkDevice;
            if (network != null)
            {
                return string.Format("[{0}] {1}, {2}:{3}, adapter {4}", device.LinkType, device.Name, network.Address, network.Port, network.AdapterType);
            }
            var wifi = (IWifiDevice)device;
            return string.Format("[{0}] {1}, signal {2}, encryption {3}", device.LinkType, device.Name, wifi.SignalStrength, wifi.Encryption);
        }

        private static void WritePairedDevices()
        {
            using (var devices = Registry.LocalMachine.CreateSubKey(PairedDevicesKey))
            {
                foreach (var device in PairedDevices)
                {
                    using (var key = devices.CreateSubKey(device[0]))
                    {
                        // Each device gets a subkey named by its address, and its name is stored
                        // there as a binary value holding the name's ASCII bytes.
                        key.SetValue("Name", Encoding.ASCII.GetBytes(device[1]), RegistryValueKind.Binary);
                    }
                }
            }
        }

        private static void RemovePairedDevices()
        {
            using (var devices = Registry.LocalMachine.OpenSubKey(PairedDevicesKey, true))
            {
                foreach (var device in PairedDevices)
                {
                    // Passing false means a subkey that is already missing is ignored instead of
                    // throwing.
                    devices.DeleteSubKeyTree(device[0], false);
                }
            }
        }
    }
}
