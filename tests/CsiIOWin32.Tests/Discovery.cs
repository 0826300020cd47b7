using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using Brimeto.Csi.IO.StandIns;
using Microsoft.Win32;
using Xunit;

// The stand-ins are one machine: registry, WLAN service and instrument endpoint are shared.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Brimeto.Csi.IO.Win32.Tests
{
    internal static class Discovery
    {
        /// <summary>Runs discovery through a new DeviceManager and gives what it found after waiting.</summary>
        public static List<IDevice> Run(int waitMilliseconds = 0)
        {
            // The lock guards the list because DeviceDiscovered may be raised on another thread.
            // ToList hands back a copy, so devices reported after the wait do not change the
            // caller's list.
            var found = new List<IDevice>();
            var manager = new DeviceManager();
            manager.DeviceDiscovered += d => { lock (found) found.Add(d); };
            manager.StartDiscovery();
            Thread.Sleep(waitMilliseconds);
            lock (found) return found.ToList();
        }
    }

    public class DiscoveryTests
    {
        /// <summary>
        /// Each subkey under this key is a lowercase Bluetooth address, and its Name value holds
        /// the device name as bytes.
        /// </summary>
        private const string PairedKey = @"SYSTEM\CurrentControlSet\services\BTHPORT\Parameters\Devices";

        [Fact]
        public void PairedBluetoothDevicesWithASerialPortAreFound()
        {
            // COM5 and COM6 both map to 00A0961234AB, so that device should list ports 5 and 6.
            // COM8 maps to 77EE66DD55CC, which has no Name.
            StandInSettings.Set(StandInSettings.SerialPortsKey, "COM5=00A0961234AB;COM6=00A0961234AB;COM8=77EE66DD55CC");
            using (var devices = Registry.LocalMachine.CreateSubKey(PairedKey))
            {
                devices.CreateSubKey("00a0961234ab").SetValue("Name", Encoding.ASCII.GetBytes("TotalStation7"), RegistryValueKind.Binary);
                // The headset has a Name but no serial port in the mapping, so it is expected to
                // be left out.
                devices.CreateSubKey("0011aa22bb33").SetValue("Name", Encoding.ASCII.GetBytes("Headset"), RegistryValueKind.Binary);
                devices.CreateSubKey("77ee66dd55cc"); // no Name: skipped though it has a port
            }
            try
            {
                // With no wait, only devices reported by the time StartDiscovery returns are
                // included.
                var paired = Discovery.Run().OfType<IBluetoothDevice>().Where(d => d.LinkType == LinkType.BluetoothPaired).ToList();

                // Addresses are reported uppercase although the registry keys are lowercase.
                var ts = Assert.Single(paired, d => d.Address == "00A0961234AB");
                Assert.Equal("TotalStation7", ts.Name);
                Assert.Equal(new[] { 5, 6 }, ts.Ports.OrderBy(p => p));
                Assert.True(ts.IsPaired);
                Assert.DoesNotContain(paired, d => d.Address == "0011AA22BB33" || d.Address == "77EE66DD55CC");
            }
            finally
            {
                using (var devices = Registry.LocalMachine.OpenSubKey(PairedKey, true))
                {
                    foreach (var name in new[] { "00a0961234ab", "0011aa22bb33", "77ee66dd55cc" })
                    {
                        // Passing false stops DeleteSubKeyTree from throwing when a key is already
                        // gone, so the cleanup also works after a partial setup.
                        devices.DeleteSubKeyTree(name, false);
                    }
                }
            }
        }

        [Fact]
        public void BluetoothDevicesInRangeAreFound()
        {
            // Entries are separated by ';' and written as Name@Address. A name may contain a
            // space, as "GnssRover3 Rover" does.
            StandInSettings.Set(StandInSettings.BluetoothInRangeKey, "GnssRover3 Rover@0C61CFA0B1C2;Controller@5CF3709A1B2C");

            var inRange = Discovery.Run().OfType<IBluetoothDevice>().Where(d => d.LinkType == LinkType.BluetoothScan).ToList();

            Assert.Equal(new[] { "GnssRover3 Rover:0C61CFA0B1C2", "Controller:5CF3709A1B2C" }, inRange.Select(d => d.Name + ":" + d.Address));
        }

        [Fact]
        public void NetworkInstrumentsAnsweringEitherSearchTargetAreFound()
        {
            StandInSettings.Set(StandInSettings.InstrumentEndpointKey, "127.0.0.1:37021");
            using (var instruments = new SimulatedNetworkInstruments())
            {
                // Add returns the port the simulated instrument answers on. The printer answers
                // another search target and must not be found.
                var surveyPort = instruments.Add("TotalStation7", "urn:brimeto-com:device:survey");
                var maintainPort = instruments.Add("GnssRover3", "urn:brimeto-com:device:maintain");
                instruments.Add("Printer", "urn:other:device:printer");

                // The 2500 ms wait lets the network answers arrive. Sorting by name makes the
                // order stable for the comparison.
                var network = Discovery.Run(2500).OfType<INetworkDevice>().OrderBy(d => d.Name).ToList();

                // Answers arrive over loopback, which is neither Ethernet nor WiFi.
                Assert.Equal(new[] { "GnssRover3 127.0.0.1:" + maintainPort + " Unknown", "TotalStation7 127.0.0.1:" + surveyPort + " Unknown" },
                    network.Select(d => d.Name + " " + d.Address + ":" + d.Port + " " + d.AdapterType));
            }
        }

        [Fact]
        public void AccessPointsAreFoundOncePerSsidWithSignalAndEncryption()
        {
            // Fields of an entry, in order: SSID, cipher, authentication, BSS type, key, IP
            // address, signal. Lab appears twice, with 80 and 60, and one entry has an empty SSID.
            StandInSettings.Set(StandInSettings.AccessPointsKey,
                "Lab,TKIP,WPA_PSK,Infrastructure,lab-secret,127.0.0.2,80;Lab,TKIP,WPA_PSK,Infrastructure,lab-secret,127.0.0.2,60;" +
                ",CCMP,WPA_PSK,Infrastructure,hidden-key,127.0.0.5,45;Office,CCMP,WPA_PSK,Infrastructure,office-key,127.0.0.6,50;" +
                "Field,WEP104,IEEE80211_SharedKey,Independent,0A1B2C3D4E,127.0.0.4,40;Guest,None,IEEE80211_Open,Infrastructure,,127.0.0.3,90");

            var wifi = Discovery.Run().OfType<IWifiDevice>().ToList();

            // Lab appears once, with 80, the first and stronger of its two entries. The entry with
            // the empty SSID is absent. TKIP with WPA_PSK shows as WPA, CCMP with WPA_PSK as
            // WPA_PSK, WEP104 as WEP, and None as OPEN.
            Assert.Equal(new[] { "Lab 80 WPA", "Office 50 WPA_PSK", "Field 40 WEP", "Guest 90 OPEN" },
                wifi.Select(d => d.Name + " " + d.SignalStrength + " " + d.Encryption));
        }
    }
}
