/*
 * Wraps one AccessPoint as a device and maps its connection state and link quality to
 * WifiConnectionStatus values. Status arrives on two paths: the access point's
 * ConnectionStatusChanged event, and a one-second timer that refreshes IP, RSSI and bit rate. The
 * timer runs while the update rate is AsFastAsPossible and the device is connected. Connect
 * requests a key for networks that are not open, connects through the access point and sets the
 * status; the connecting flag keeps link events raised meanwhile from overwriting it. Each status
 * change reassigns ConnectionStatusUpdateRate to itself, so the timer starts or stops to match the
 * new state.
 */
using System;
using System.Timers;
using Brimeto.Csi.IO.Internal;

namespace Brimeto.Csi.IO.Win32.WifiInternal
{
    internal class WifiDevice : Internal.WifiDevice
    {
        private readonly AccessPoint _ap;
        private Boolean connecting = false;
        private UpdateRate _connectionStatusUpdateRate;
        /// <summary>
        /// Interval of 1000 ms; it is started and stopped only through the
        /// ConnectionStatusUpdateRate setter.
        /// </summary>
        private readonly Timer _conStatusTimer = new System.Timers.Timer(1000);

        public WifiDevice(AccessPoint ap)
            : base(ap.ConnectionName)
        {
            _ap = ap;
            _connectionStatusUpdateRate = UpdateRate.Off;
            // Connected if the access point reports it, LinkDown if it is only
            // connected-or-linked-down, otherwise Disconnected.
            var status = ap.IsConnected ? ConnectionState.Connected : 
                (ap.IsConnectedOrLinkedDown ? ConnectionState.LinkDown : ConnectionState.Disconnected);
            UpdateConnectionStatus(status);
            _conStatusTimer.Elapsed += ConStatusTimerOnElapsed;
            _ap.ConnectionStatusChanged += AccessPointOnConnectionStatusChanged;
        }

        /// <summary>
        /// Stops and closes the timer when the object is finalized.
        /// </summary>
        ~WifiDevice()
        {
            _conStatusTimer.Stop();
            _conStatusTimer.Close();
        }

        void ConStatusTimerOnElapsed(object sender, ElapsedEventArgs e)
        {
            // if updaterate off ignore
            if (_connectionStatusUpdateRate != UpdateRate.Off)
                UpdateConnectionDetails();
        }

        public override UpdateRate ConnectionStatusUpdateRate
        {
            get
            {
                return _connectionStatusUpdateRate;
            }
            set
            {
                _connectionStatusUpdateRate = value;
                // The timer runs only for AsFastAsPossible while connected. Any other rate or
                // state stops it; for example, AsFastAsPossible with state LinkDown stops the
                // timer.
                if (value == UpdateRate.AsFastAsPossible && ConnectionStatus.ConnectionState == ConnectionState.Connected)
                {
                    _conStatusTimer.Start();
                }
                else
                {
                    _conStatusTimer.Stop();
                }
            }
        }

        public override int SignalStrength
        {
            get { return _ap.SignalStrength; }
        }


        protected void UpdateConnectionStatus(ConnectionState state)
        {
            try
            {
                if (state == ConnectionState.Connected)
                {
                    // A Connected status reads IP, RSSI and bits per second from the access point;
                    // if any read throws, the catch records Disconnected instead.
                    ConnectionStatus = new WifiConnectionStatus(_ap.ConnectedIP, _ap.RSSI, _ap.BitsPerSecond);
                }
                else
                {
                    ConnectionStatus = new WifiConnectionStatus(state);
                }
                // Assigning the property to itself runs the setter, so the timer follows the new
                // state.
                ConnectionStatusUpdateRate = ConnectionStatusUpdateRate;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error while accessing NetworkInterface:" + ex);
                ConnectionStatus = new WifiConnectionStatus(ConnectionState.Disconnected);
                ConnectionStatusUpdateRate = ConnectionStatusUpdateRate;
            }
        }

        protected void UpdateConnectionDetails()
        {
            try
            {
                // Details are refreshed only while already connected; other states are left to
                // UpdateConnectionStatus.
                if (ConnectionStatus.ConnectionState == ConnectionState.Connected)
                {
                    ConnectionStatus = new WifiConnectionStatus(_ap.ConnectedIP, _ap.RSSI, _ap.BitsPerSecond);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error while accessing NetworkInterface:" + ex);
                // The state becomes Disconnected, so later timer ticks change nothing until the
                // state is Connected again.
                ConnectionStatus = new WifiConnectionStatus(ConnectionState.Disconnected);
            }
        }

        public override Encryption Encryption
        {
            get { return _ap.Encryption; }
        }

        public override void Connect(ApplicationDoEvents doEventsDelegate)
        {
            // Set first, so AccessPointOnConnectionStatusChanged ignores link events raised during
            // the attempt.
            connecting = true;
            try
            {
                var pwd = String.Empty;
                if (_ap.Encryption != Encryption.OPEN)
                {
                    // Open networks connect with an empty password and no key request.
                    pwd = RequestKey();
                }
                var auth = new AuthRequest(_ap) { Password = pwd };
                // If requesting the key or connecting throws, the catch deletes the profile, marks
                // the device Disconnected and rethrows the same exception.
                _ap.Connect(auth, doEventsDelegate, true);
                UpdateConnectionStatus(ConnectionState.Connected);
            }
            catch
            {
                _ap.DeleteProfile();
                UpdateConnectionStatus(ConnectionState.Disconnected);
                throw;
            }
            finally
            {
                // Cleared on success and on failure alike, so later link events are handled again.
                connecting = false;
            }
        }

        public override void Disconnect()
        {
            _ap.Disconnect();
        }

        private void AccessPointOnConnectionStatusChanged(object sender, WiFi.WifiStatusEventArgs e)
        {
            switch (e.NewStatus)
            {
                case WiFi.WifiStatus.PossibleLinkDown:
                case WiFi.WifiStatus.PossibleLinkUp:
                case WiFi.WifiStatus.Connected:
                    // Ignored while Connect runs, because Connect sets the final state itself.
                    if (connecting)
                        break;
                    // The same three-way state choice as in the constructor.
                    var newState = _ap.IsConnected ? ConnectionState.Connected : 
                        (_ap.IsConnectedOrLinkedDown ? ConnectionState.LinkDown : ConnectionState.Disconnected);
                    UpdateConnectionStatus(newState);
                    break;
                case WiFi.WifiStatus.BpsChange:
                case WiFi.WifiStatus.SignalQualityChange:
                    // The details refresh only when already connected; a LinkDown device that the
                    // access point now reports as connected is promoted to a full Connected
                    // status.
                    UpdateConnectionDetails();
                    // fallback to complete status
                    if (ConnectionStatus.ConnectionState == ConnectionState.LinkDown && _ap.IsConnected)
                        UpdateConnectionStatus(ConnectionState.Connected);
                    break;
                case WiFi.WifiStatus.Disconnecting:
                    // Disconnecting maps to WaitForLink rather than to a disconnected state;
                    // Scanning and ScanFinished are ignored here.
                    UpdateConnectionStatus(ConnectionState.WaitForLink);
                    break;
                case WiFi.WifiStatus.Disconnected:
                    UpdateConnectionStatus(ConnectionState.Disconnected);
                    break;
                case WiFi.WifiStatus.Connecting:
                    UpdateConnectionStatus(ConnectionState.ConnectionStarting);
                    break;
            }
        }
    }
}
