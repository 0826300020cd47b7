/*
 * Holds one lazily created instance that owns a WlanClient and the interface list read from it. It
 * turns ACM connection and scan notifications into one ConnectionStatusChanged event. Callers
 * request scans with ScanAccessPoints, wait for ScanFinished, then call RefreshAccessPoints, which
 * rebuilds the cached AccessPoint list from each interface's available networks. GetAccessPoints
 * hands back that cached list without querying anything. Old entries get Cleanup called on them
 * before the list is replaced.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Brimeto.Csi.IO.Win32.WifiInternal
{
    /// <summary>
    /// Singleton for accessing wlan functionality. Handles
    /// - listing and scanning access points
    /// - track connection status
    /// </summary>
    public class WiFi
    {
        private WlanClient _client;
        private static WiFi wifiModel = null;

        public static WiFi Instance
        {
            // The first access runs the constructor, which opens the WlanClient, attaches both
            // notification handlers and reads the interfaces.
            get { return wifiModel ?? (wifiModel = new WiFi()); }
        }

        /// <summary>
        /// False when there is no client or it reported no interfaces; Interfaces is filled only by
        /// RefreshInterfaces, which is called from the constructor.
        /// </summary>
        public bool WifiAvailiable { get { return _client != null && Interfaces.Any(); } }
        private WlanClient.WlanInterface[] Interfaces { get; set; }

        private void RefreshInterfaces()
        {
            Interfaces = _client.GetInterfaces();
        }

        private WiFi()
        {
            _client = new WlanClient();
            _client.WlanConnectionNotification +=
                InterfaceOnWlanConnectionNotification;
            _client.WlanNotification += InterfaceOnWlanNotification;
            RefreshInterfaces();
        }

        private void InterfaceOnWlanConnectionNotification(Wlan.WlanNotificationData notifyData,
            Wlan.WlanConnectionNotificationData connNotifyData)
        {
            // Only ACM-sourced notifications are handled; the code is cast to the ACM enum, and
            // any code other than the four listed raises nothing.
            if (notifyData.notificationSource == Wlan.WlanNotificationSource.ACM)
            {
                switch (((Wlan.WlanNotificationCodeAcm)notifyData.NotificationCode))
                {
                    case Wlan.WlanNotificationCodeAcm.ConnectionStart:
                        OnConnectionStatusChanged(WifiStatus.Connecting);
                        break;
                    case Wlan.WlanNotificationCodeAcm.Disconnecting:
                        OnConnectionStatusChanged(WifiStatus.Disconnecting);
                        break;
                    case Wlan.WlanNotificationCodeAcm.ConnectionComplete:
                        OnConnectionStatusChanged(WifiStatus.Connected);
                        break;
                    case Wlan.WlanNotificationCodeAcm.Disconnected:
                        OnConnectionStatusChanged(WifiStatus.Disconnected);
                        break;
                }
            }
        }

        /// <summary>
        /// Scan progress arrives through the general notification event rather than the connection
        /// one; BackgroundScanEnabled is reported as Scanning.
        /// </summary>
        private void InterfaceOnWlanNotification(Wlan.WlanNotificationData notifyData)
        {
            if (notifyData.notificationSource == Wlan.WlanNotificationSource.ACM)
            {
                switch (((Wlan.WlanNotificationCodeAcm)notifyData.NotificationCode))
                {

                    case Wlan.WlanNotificationCodeAcm.BackgroundScanEnabled:
                        OnConnectionStatusChanged(WifiStatus.Scanning);
                        break;
                    case Wlan.WlanNotificationCodeAcm.ScanComplete:
                        OnConnectionStatusChanged(WifiStatus.ScanFinished);
                        break;
                }
            }
        }

        public event EventHandler<WifiStatusEventArgs> ConnectionStatusChanged;

        private void OnConnectionStatusChanged(WifiStatus newStatus)
        {
            // The delegate is copied to a local so that a handler removed between the null check
            // and the call cannot cause a NullReferenceException.
            var handler = ConnectionStatusChanged;
            if (handler != null)
            {
                handler(this, new WifiStatusEventArgs(newStatus));
            }
        }

        #region Wifi_Access

        /// <summary>
        /// Cached result of the last RefreshAccessPoints call, shared with GetAccessPoints.
        /// </summary>
        private List<AccessPoint> accessPoints = new List<AccessPoint>();

        /// <summary>
        /// Call this method to receive an up to date list of all available wlan networks for this computers 
        /// interfaces.
        /// </summary>
        /// <returns>
        /// A collection of AccessPoint instances representing the available wlans.
        /// </returns>
        public IEnumerable<AccessPoint> RefreshAccessPoints()
        {
            // Without a usable client, the previous list is returned unchanged and nothing is
            // cleaned up.
            if (!WifiAvailiable)
                return accessPoints;
            foreach (var ap in accessPoints)
            {
                ap.Cleanup();
            }
            var newList = new List<AccessPoint>();
            foreach (var wlanIface in Interfaces)
            {
                // lists all networks with at least one bss. 
                // may be some hidden networks, they dont broadcast ssid.
                var networks = wlanIface.GetAvailableNetworkList(0);
                var networkList = new List<Wlan.WlanAvailableNetwork>();
                foreach (var network in networks)
                {
                    var name = Encoding.ASCII.GetString(network.dot11Ssid.SSID, 0, (int)network.dot11Ssid.SSIDLength);
                    // Networks with an empty SSID are skipped.
                    var hasName = !String.IsNullOrEmpty(name);
                    // Duplicates are removed by SSID text within one interface, and the first
                    // entry wins. Two entries named "Lab" on the same adapter give one
                    // AccessPoint, but the same name on two adapters gives one per adapter.
                    var containsNetworkName = networkList.Any(n => GetStringForSSID(n.dot11Ssid).Equals(name));
                    if (!containsNetworkName && hasName)
                    {
                        networkList.Add(network);
                    }
                }
                newList.AddRange(networkList.Select(network => new AccessPoint(wlanIface, network)));
            }
            // The new list replaces the old one only after all interfaces are read.
            accessPoints = newList;
            return accessPoints;
        }

        /// <summary>
        /// Requests a scan on each interface and returns without waiting; completion comes later as
        /// a ScanComplete notification raised as ScanFinished.
        /// </summary>
        public void ScanAccessPoints()
        {
            foreach (var iface in Interfaces)
            {
                iface.Scan();
            }
        }

        public List<AccessPoint> GetAccessPoints()
        {
            return accessPoints;
        }

        /// <summary>
        /// Decodes the same way as the SSID decoding in RefreshAccessPoints, so duplicate checks
        /// compare like with like.
        /// </summary>
        private string GetStringForSSID(Wlan.Dot11Ssid ssid)
        {
            return Encoding.ASCII.GetString(ssid.SSID, 0, (int)ssid.SSIDLength);
        }

        private void scanNetworks()
        {
            if (!WifiAvailiable)
                return;
            foreach (var iface in Interfaces)
            {
                iface.Scan();
            }
        }

        #endregion

        /// <summary>
        /// Carries the status value passed to ConnectionStatusChanged handlers.
        /// </summary>
        public class WifiStatusEventArgs : EventArgs
        {
            public WifiStatus NewStatus { get; private set; }

            internal WifiStatusEventArgs(WifiStatus status)
            {
                NewStatus = status;
            }
        }

        /// <summary>
        /// WiFi itself raises only Connecting, Disconnecting, Disconnected, Connected, Scanning and
        /// ScanFinished.
        /// </summary>
        public enum WifiStatus
        {
            PossibleLinkDown,
            PossibleLinkUp,
            SignalQualityChange,
            BpsChange,
            ScanFinished,
            Disconnecting,
            Disconnected,
            Connecting,
            Connected,
            Scanning
        }
    }
}
