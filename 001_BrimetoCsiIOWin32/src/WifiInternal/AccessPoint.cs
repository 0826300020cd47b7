using System;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Text;

namespace Brimeto.Csi.IO.Win32.WifiInternal
{
    /// <summary>
    /// Wireless Access Point (sometimes behave as gateway)
    /// </summary>
    public class AccessPoint
    {
        #region internal instance vars

        /// <summary>
        /// Wraps one wireless interface plus a snapshot of one available network. The constructor
        /// subscribes to the client's connection notifications, and only Cleanup removes that
        /// subscription.
        /// </summary>
        private readonly WlanClient.WlanInterface _interface;
        private event EventHandler<WiFi.WifiStatusEventArgs> ConnectionStatusChangedEvent;

        private Wlan.WlanAvailableNetwork _network;
        private readonly PerSecondCounter _perSecondCounter;

        /// <summary>
        /// keeps track of most recent connection status, so we can
        /// publish important changes
        /// </summary>
        private bool _connectFailed;
        #endregion

        #region Construction
        /// <summary>
        /// Create Access point based on a network
        /// </summary>
        /// <param name="interfac"></param>
        /// <param name="network"></param>
        internal AccessPoint(WlanClient.WlanInterface interfac, Wlan.WlanAvailableNetwork network)
        {
            _interface = interfac;
            _network = network;

            // This handler keeps the client referring to this object until Cleanup is called.
            _interface.Client.WlanConnectionNotification += InterfaceOnWlanConnectionNotification;
            // Counts IPv4 bytes received on the interface; reads 0 while the interface has no
            // NetworkInterface.
            _perSecondCounter = new PerSecondCounter(() =>_interface.NetworkInterface != null ? _interface.NetworkInterface.GetIPv4Statistics().BytesReceived : 0, OnLongPerSecondUpdate);
        }

        /// <summary>
        /// The rate value is not passed on; listeners read BitsPerSecond themselves.
        /// </summary>
        private void OnLongPerSecondUpdate(long longPerSecond)
        {
            OnConnectionStatusChanged(WiFi.WifiStatus.BpsChange);
        }
        #endregion

        #region public events

        /// <summary>
        /// trigered when the connection status has changed
        /// only triggered on "important" changed, like connecting or disconnecting
        /// </summary>
        /// <remarks>
        /// this affects the properites of this accesspoint
        /// </remarks>
        public event EventHandler<WiFi.WifiStatusEventArgs> ConnectionStatusChanged
        {
            add
            {
                ConnectionStatusChangedEvent += value;
            }
            remove
            {
                ConnectionStatusChangedEvent -= value;
            }
        }
        private void OnConnectionStatusChanged(WiFi.WifiStatus newStatus)
        {
            // The throughput counter runs only between Connected and Disconnected; other statuses
            // leave it as it is.
            if (newStatus == WiFi.WifiStatus.Connected)
            {
                _perSecondCounter.Start();
            }
            else if(newStatus == WiFi.WifiStatus.Disconnected)
            {
                _perSecondCounter.Stop();
            }

            var handler = ConnectionStatusChangedEvent;
            if (handler != null)
            {
                handler(this, new WiFi.WifiStatusEventArgs(newStatus));
            }
        }
        #endregion

        #region private helper methods

        /// <summary>
        /// check if our connection name is the same as that of received connection 
        /// notification profile name
        /// </summary>
        /// <param name="network"></param>
        /// <param name="profileName"></param>
        /// <returns></returns>
        private static bool IsSameNetwork(Wlan.WlanAvailableNetwork network, string profileName)
        {
            // A null or empty profile name never matches.
            if (string.IsNullOrEmpty(profileName))
            {
                return false;
            }

            // Like ConnectionName, this decodes SSIDLength bytes; the SSID or the network's profile
            // name must equal the profile name.
            return Encoding.ASCII.GetString(network.dot11Ssid.SSID, 0, (int)network.dot11Ssid.SSIDLength).Equals(profileName) || network.profileName.Equals(profileName);
        }
        #endregion

        #region WL Events
        /// <summary>
        /// handles WlanConnection events, currently this is more or less just a summary.
        /// 
        /// it specifically checks messages concerning our current connection profile
        /// </summary>
        /// <param name="notifyData"></param>
        /// <param name="connNotifyData"></param>
        private void InterfaceOnWlanConnectionNotification(Wlan.WlanNotificationData notifyData, Wlan.WlanConnectionNotificationData connNotifyData)
        {
            // MSM notifications are forwarded whatever network they concern; only the ACM ones
            // below are filtered by IsSameNetwork.
            if (notifyData.notificationSource == Wlan.WlanNotificationSource.MSM)
            {
                switch ((Wlan.WlanNotificationCodeMsm) notifyData.NotificationCode)
                {
                    case Wlan.WlanNotificationCodeMsm.SignalQualityChange:
                        OnConnectionStatusChanged(WiFi.WifiStatus.SignalQualityChange);
                        break;

                    case Wlan.WlanNotificationCodeMsm.PeerLeave:
                        OnConnectionStatusChanged(WiFi.WifiStatus.PossibleLinkDown);
                        break;

                    case Wlan.WlanNotificationCodeMsm.PeerJoin:
                        OnConnectionStatusChanged(WiFi.WifiStatus.PossibleLinkUp);
                        break;
                }
            }

            if (IsSameNetwork(_network, connNotifyData.profileName) && notifyData.notificationSource == Wlan.WlanNotificationSource.ACM)
            {
                switch ((Wlan.WlanNotificationCodeAcm) notifyData.NotificationCode)
                {
                    case Wlan.WlanNotificationCodeAcm.ConnectionStart:
                        OnConnectionStatusChanged(WiFi.WifiStatus.Connecting);
                        break;
                    case Wlan.WlanNotificationCodeAcm.Disconnecting:
                        OnConnectionStatusChanged(WiFi.WifiStatus.Disconnecting);
                        break;
                    case Wlan.WlanNotificationCodeAcm.ConnectionAttemptFail:
                        // The flag is set before Disconnected is raised, so the wait loop in
                        // Connect sees the failure on its next pass.
                        _connectFailed = true;
                        OnConnectionStatusChanged(WiFi.WifiStatus.Disconnected);
                        break;
                    case Wlan.WlanNotificationCodeAcm.ConnectionComplete:
                        OnConnectionStatusChanged(WiFi.WifiStatus.Connected);
                        break;
                    case Wlan.WlanNotificationCodeAcm.Disconnected:
                        OnConnectionStatusChanged(WiFi.WifiStatus.Disconnected);
                        break;
                    // for reference - Adhoc network was available. but we probably don't need it
                    case Wlan.WlanNotificationCodeAcm.AdhocNetworkStateChange:
                        switch (((IntPtr) notifyData.dataPtr).ToInt32())
                        {
                            case 0: //WlanAdhocNetworkState.Formed:
                                break;
                            case 1: //WlanAdhocNetworkState.Connected:
                                break;
                        }
                        break;
                }
            }
        }
        #endregion

        #region Public scaling properties


        /// <summary>
        /// ip address assigned to this device, can be IPAddress.None if no connection is
        /// available
        /// </summary>
        public IPAddress ConnectedIP
        {
            get
            {
                // The address comes from the interface's unicast addresses; it is IPAddress.None
                // when there is no usable IPv4 entry. NetworkInterface is dereferenced directly,
                // unlike in the counter's getter.
                var ip = GetIpV4(_interface.NetworkInterface.GetIPProperties().UnicastAddresses) ?? IPAddress.None;
                return ip;
            }
        }

        /// <summary>
        /// name of the connection/ssid 
        /// </summary>
        // ReSharper disable once InconsistentNaming
        public string ConnectionName
        {
            get
            {
                // Decodes only the first SSIDLength bytes, as ASCII.
                return Encoding.ASCII.GetString(_network.dot11Ssid.SSID, 0, (int)_network.dot11Ssid.SSIDLength);
            }
        }

        /// <summary>
        /// documentation is unclear on this, but I'm guessing it's the stn value
        /// </summary>
        public int SignalStrength
        {
            get { return _network.wlanSignalQuality; }
        }

        /// <summary>
        /// encryption algorithm used on this accesspoint/connection
        /// </summary>
        public Encryption Encryption
        {
            get
            {
                // TKIP and any cipher not listed fall through to WPA.
                switch (_network.dot11DefaultCipherAlgorithm)
                {
                    case Wlan.Dot11CipherAlgorithm.WEP40:
                    case Wlan.Dot11CipherAlgorithm.WEP104:
                    case Wlan.Dot11CipherAlgorithm.WEP:
                        return Encryption.WEP;

                    case Wlan.Dot11CipherAlgorithm.CCMP: //CCMP is AES
                        return Encryption.WPA_PSK;

                    case Wlan.Dot11CipherAlgorithm.None:
                        return Encryption.OPEN;

                    case Wlan.Dot11CipherAlgorithm.TKIP:
                    default:
                        return Encryption.WPA;
                }
            }
        }


        /// <summary>
        /// "link quality" -> between 0 and 100%. if not connected it's
        /// noise quality?
        /// </summary>
        public int RSSI
        {
            get { return _interface.RSSI; }
        }

        /// <summary>
        /// Bytes per second, if connected.
        /// </summary>
        public long BitsPerSecond
        {
            get { return _perSecondCounter.GetLongPerSecond(); }
        }

        /// <summary>
        /// does system have a profile for this accesspoint
        /// </summary>
        public bool HasProfile
        {
            get
            {
                try
                {
                    var prof = _interface.GetProfiles();
                    // Profiles are matched on the SSID text, not on the network's profileName. Any
                    // exception from GetProfiles is read as "no profile".
                    return prof.Where(p => p.profileName == ConnectionName).Any();
                }
                catch
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// does this accesspoint require a password
        /// </summary>
        public bool IsSecure
        {
            get { return _network.securityEnabled; }
        }
        #endregion

        #region public methods
        /// <summary>
        /// frees resources associated with this object
        /// </summary>
        public virtual void Cleanup()
        {
            _interface.Client.WlanConnectionNotification -= InterfaceOnWlanConnectionNotification;
        }

        /// <summary>
        /// checks if this accesspoint is connected currently. This is different
        /// from <see cref="IsConnectedOrLinkedDown"/>. I.e. you can be connected, but without
        /// ip address which just leaves you in "linked down" state.
        /// </summary>
        public bool IsConnected
        {
            // Needs a connected-or-linked-down state and an assigned address that is neither
            // None nor Loopback. ConnectedIP is queried twice, so the interface properties are
            // read twice.
            get { return IsConnectedOrLinkedDown && !this.ConnectedIP.Equals(IPAddress.None) && !this.ConnectedIP.Equals(IPAddress.Loopback); }
        }

        /// <summary>
        /// checks if this accesspoint is connected currently, or in 
        /// "linked down" state. if you need actual IP usability, use <see cref="IsConnected"/>
        /// </summary>
        public bool IsConnectedOrLinkedDown
        {
            get
            {
                // The && short-circuits, so CurrentConnection is read only when the interface
                // state is Connected.
                return _interface.InterfaceState == Wlan.WlanInterfaceState.Connected &&
                       IsSameNetwork(_network, _interface.CurrentConnection.profileName);
            }
        }       

        /// <summary>
        /// are we disconnected from the accesspoint
        /// </summary>
        public bool IsDisconnected
        {
            get 
            { 
                return _interface.InterfaceState == Wlan.WlanInterfaceState.Disconnected || 
                    !IsSameNetwork(_network, _interface.CurrentConnection.profileName); 
            }
        }

        internal Wlan.WlanAvailableNetwork Network
        {
            get { return _network; }
        }

        internal WlanClient.WlanInterface Interface
        {
            get { return _interface; }
        }

        /// <summary>
        /// does this password match the expected password for access point
        /// </summary>
        /// <param name="password"></param>
        /// <returns></returns>
        internal bool IsValidPassword(string password)
        {
            // Validity depends only on the network's default cipher, not on anything stored in a
            // profile.
            return PasswordHelper.IsValid(password, _network.dot11DefaultCipherAlgorithm);
        }

        /// <summary>
        /// connect to accesspoint
        /// </summary>
        /// <param name="request">authentication request</param>
        /// <param name="doEventsDelegate">the application's doevents function, required to retrieve try
        /// and retrieve ip</param>
        /// <param name="overwriteProfile">set to true to overwrite an existing profile
        /// on the system for his network, and recreate it using <see cref="request"/></param>
        /// <exception cref="TimeoutException">connection timed out</exception>
        /// <exception cref="Exception">another error occurred</exception>
        public virtual void Connect(AuthRequest request, ApplicationDoEvents doEventsDelegate, bool overwriteProfile)
        {
            // A profile is written only when none exists or overwriting is requested. An existing
            // one is deleted first, so request.Process starts from nothing.
            if (!this.HasProfile || overwriteProfile)
            {
                // delete existing profiles
                if (HasProfile)
                {
                    _interface.DeleteProfile(this.ConnectionName);
                }

                // create or overwrite a new one
                request.Process();
            }

            // Cleared before connecting so that a failure left over from an earlier attempt cannot
            // end this wait.
            _connectFailed = false;
            _interface.Connect(Wlan.WlanConnectionMode.Profile, this._network.dot11BssType, this.ConnectionName);

            DateTime start = DateTime.Now;
            //wait until we're ready
            while ((System.DateTime.Now - start).TotalSeconds < 20)
            {
                // give process something
                doEventsDelegate();
                if (IsConnected)
                {
                    return;
                }

                if (_connectFailed)
                {
                    throw new Exception("Connection to wifi device failed.");
                }
            }
            throw new TimeoutException("Connect operation timed out.");
        }

        /// <summary>
        /// disconnect from accesspoint, this will also delete the
        /// profile of applicable
        /// </summary>
        public virtual void Disconnect()
        {
            // The interface is disconnected only when this network is the current one, but the
            // profile is deleted in every case.
            if (IsConnectedOrLinkedDown)
            {
                _interface.Disconnect();
            }

            DeleteProfile();
        }

        /// <summary>
        /// read xml profile for connection
        /// </summary>
        /// <returns></returns>
        internal string ReadProfileXML()
        {
            // Returns an empty string when the system has no profile for this SSID.
            return HasProfile ? _interface.GetProfileXml(ConnectionName) : string.Empty;
        }

        /// <summary>
        /// delete profile on system for this network
        /// </summary>
        internal void DeleteProfile()
        {
            if (HasProfile)
            {
                _interface.DeleteProfile(this.ConnectionName);
            }
        }

        /// <summary>
        /// get the ipv4 address from a list of ip addresses
        /// this is used in context of the dhcp server list, for ipproperties (we have no access to site property)
        /// </summary>
        /// <param name="dhcpServerAddresses">list with ip addresses</param>
        /// <returns></returns>
        private IPAddress GetIpV4(IPAddressCollection dhcpServerAddresses)
        {
            // Returns null on an empty list; ConnectedIP turns that into IPAddress.None.
            if (dhcpServerAddresses == null || dhcpServerAddresses.Count == 0)
            {
                return null;
            }

            foreach (var val in dhcpServerAddresses)
            {
                if (val.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork &&
                    !val.Equals(System.Net.IPAddress.Any) && !val.Equals(System.Net.IPAddress.Loopback))
                {
                    // Parsing the string form yields a new IPAddress with the same value.
                    var ip = System.Net.IPAddress.Parse(val.ToString());
                    return ip;
                }
            }

            return null;
        }

        /// <summary>
        /// get the first ipv4 ip address, or null
        /// </summary>
        /// <param name="col"></param>
        /// <returns></returns>
        public static IPAddress GetIpV4(UnicastIPAddressInformationCollection col)
        {
            if (col == null || col.Count == 0)
            {
                return null;
            }


            foreach (var val in col)
            {
                // Returns the first IPv4 address that is neither Any nor Loopback, or null if
                // there is none.
                if (val.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork &&
                    !val.Address.Equals(System.Net.IPAddress.Any) && !val.Address.Equals(System.Net.IPAddress.Loopback))
                {
                    return val.Address;
                }
            }

            return null;
        }
        #endregion
    }
}
