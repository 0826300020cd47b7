/*
 * Lists Wi-Fi access points as devices and turns a scan into a blocking discovery pass. The
 * constructor subscribes to the shared WiFi instance, and the handler sets an auto-reset event
 * when ScanFinished arrives. StartDiscoveryInternal requests a scan and waits up to five seconds
 * for that signal. It then refreshes the list and reports a new WifiDevice for each access point.
 */
using System.Threading;
using Brimeto.Csi.IO.Internal;
using Brimeto.Csi.IO.Win32.WifiInternal;

namespace Brimeto.Csi.IO.Win32
{
    internal class WifiProvider : DeviceProviderBase, IDeviceProvider<IWifiDevice>
    {
        private readonly AutoResetEvent _scanCompleteEvent = new AutoResetEvent(false);

        public WifiProvider()
        {
            WiFi.Instance.ConnectionStatusChanged += InstanceOnConnectionStatusChanged;
        }

        private void InstanceOnConnectionStatusChanged(object sender, WiFi.WifiStatusEventArgs e)
        {
            if (e.NewStatus == WiFi.WifiStatus.ScanFinished)
            {
                _scanCompleteEvent.Set();
            }
        }

        public override LinkType LinkType { get { return LinkType.Wifi; } }

        public new IWifiDevice GetDevice(IDeviceInfo info)
        {
            return (IWifiDevice)base.GetDevice(info);
        }

        protected override void StartDiscoveryInternal()
        {
            if (WiFi.Instance.WifiAvailiable)
            {
                // A signal left from an earlier scan is cleared, so the wait is for this scan.
                _scanCompleteEvent.Reset();
                WiFi.Instance.ScanAccessPoints();
                // The wait result is not checked, so after a 5000 ms timeout the list is refreshed
                // anyway from whatever the interfaces already report.
                _scanCompleteEvent.WaitOne(5000);
                foreach (AccessPoint accessPoint in WiFi.Instance.RefreshAccessPoints())
                {
                    OnDiscoverDevice(new WifiInternal.WifiDevice(accessPoint));
                }
            }
        }
    }
}
