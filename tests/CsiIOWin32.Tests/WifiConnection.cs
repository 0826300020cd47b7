/*
 * Tests connecting and disconnecting the WiFi devices that discovery finds, against access points
 * set in the constructor. xUnit builds a new instance for each test, so every test starts from the
 * same five access points. A test finds a device by SSID, gives it a key through KeyProvider and
 * calls Connect. It then checks the connection status, the access point list and the profile XML
 * stored on the first WLAN interface. It disconnects in a finally block and polls until the device
 * reports Disconnected. The key rules of PasswordHelper are checked directly at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Brimeto.Csi.IO.StandIns;
using Brimeto.Csi.IO.Win32.WifiInternal;
using Xunit;

namespace Brimeto.Csi.IO.Win32.Tests
{
    public class WifiConnectionTests
    {
        /// <summary>
        /// Connect calls this while it waits. Here it only sleeps 10 ms instead of pumping
        /// messages.
        /// </summary>
        private static readonly ApplicationDoEvents DoEvents = () => Thread.Sleep(10);

        public WifiConnectionTests()
        {
            // "La" is a prefix of "Lab", for the test of partial name matches. Office uses
            // RSNA_PSK with CCMP, the WPA2 case.
            StandInSettings.Set(StandInSettings.AccessPointsKey,
                "Lab,TKIP,WPA_PSK,Infrastructure,lab-secret,127.0.0.2,70;Guest,None,IEEE80211_Open,Infrastructure,,127.0.0.3,90;" +
                "Field,WEP,IEEE80211_SharedKey,Independent,0A1B2C3D4E,127.0.0.4,40;Office,CCMP,RSNA_PSK,Infrastructure,office-key,127.0.0.5,50;" +
                "La,None,IEEE80211_Open,Infrastructure,,127.0.0.6,60");
        }

        private static IWifiDevice Find(string ssid, string key)
        {
            // Single throws if the SSID is missing or reported twice, so a duplicate access point
            // fails the test here.
            var device = Discovery.Run().OfType<IWifiDevice>().Single(d => d.Name == ssid);
            // A null key is used for the open network, which must not ask for one.
            device.KeyProvider = () => key;
            return device;
        }

        /// <summary>The profile stored on the machine's WLAN interface, or null.</summary>
        private static string StoredProfile(string ssid)
        {
            var wlan = new WlanClient().GetInterfaces()[0];
            // GetProfileXml is called only when a profile of that name exists, so null means no
            // profile is stored.
            return wlan.GetProfiles().Any(p => p.profileName == ssid) ? wlan.GetProfileXml(ssid) : null;
        }

        private static void DisconnectAndWait(IWifiDevice device)
        {
            device.Disconnect();
            // Polls at most 50 times at 100 ms, about 5 s. It asserts nothing, so cleanup never
            // fails a test.
            for (var i = 0; i < 50 && device.ConnectionStatus.ConnectionState != ConnectionState.Disconnected; i++)
            {
                Thread.Sleep(100);
            }
        }

        [Fact]
        public void ConnectWithTheRightKeyGivesConnectedWithIpAndSignal()
        {
            var lab = Find("Lab", "lab-secret");
            try
            {
                lab.Connect(DoEvents);

                Assert.Equal(ConnectionState.Connected, lab.ConnectionStatus.ConnectionState);
                Assert.Equal("127.0.0.2", lab.ConnectionStatus.IPAddress.ToString());
                Assert.Equal(70, lab.ConnectionStatus.Rssi);
                var profile = StoredProfile("Lab");
                Assert.Contains("<encryption>TKIP</encryption>", profile);
                // TKIP with WPA_PSK stores the key as a passphrase, written in clear text in
                // keyMaterial.
                Assert.Contains("<keyType>passPhrase</keyType>", profile);
                Assert.Contains("<keyMaterial>lab-secret</keyMaterial>", profile);
                // Only the connected access point is marked connected; Guest stays disconnected.
                Assert.False(WiFi.Instance.GetAccessPoints().Single(a => a.ConnectionName == "Lab").IsDisconnected);
                Assert.True(WiFi.Instance.GetAccessPoints().Single(a => a.ConnectionName == "Guest").IsDisconnected);
            }
            finally
            {
                DisconnectAndWait(lab);
            }
        }

        [Fact]
        public void AWpa2AccessPointConnectsWithAnAesProfile()
        {
            var office = Find("Office", "office-key");
            try
            {
                office.Connect(DoEvents);

                Assert.Equal(ConnectionState.Connected, office.ConnectionStatus.ConnectionState);
                var profile = StoredProfile("Office");
                // RSNA_PSK with CCMP yields WPA2PSK authentication and AES encryption in the
                // profile.
                Assert.Contains("<authentication>WPA2PSK</authentication>", profile);
                Assert.Contains("<encryption>AES</encryption>", profile);
            }
            finally
            {
                DisconnectAndWait(office);
            }
        }

        [Fact]
        public void ThroughputIsReportedInBytesPerSecond()
        {
            // The stand-in's interface receives 12500 bytes each second.
            var lab = Find("Lab", "lab-secret");
            try
            {
                lab.Connect(DoEvents);
                // Polls up to 80 times at 100 ms, about 8 s, because the first nonzero rate
                // appears only after traffic is measured.
                for (var i = 0; i < 80 && lab.ConnectionStatus.BitsPerSecond == 0; i++)
                {
                    Thread.Sleep(100);
                }

                // The range allows about 12% either side of 12500: 11000 is 1500 below and 14000
                // is 1500 above.
                Assert.InRange(lab.ConnectionStatus.BitsPerSecond, 11000, 14000);
            }
            finally
            {
                DisconnectAndWait(lab);
            }
        }

        [Fact]
        public void ConnectingANetworkWhoseNameIsPartOfAnotherLeavesTheOtherDisconnected()
        {
            // Both devices come from one discovery run, so their statuses can be compared.
            var wifi = Discovery.Run().OfType<IWifiDevice>().ToList();
            var lab = wifi.Single(d => d.Name == "Lab");
            var la = wifi.Single(d => d.Name == "La");
            try
            {
                la.Connect(DoEvents);
                // The pause gives any status change time to reach Lab before it is checked, so a
                // match on "La" that also touched "Lab" would show.
                Thread.Sleep(200);

                Assert.Equal(ConnectionState.Connected, la.ConnectionStatus.ConnectionState);
                Assert.Equal(ConnectionState.Disconnected, lab.ConnectionStatus.ConnectionState);
            }
            finally
            {
                DisconnectAndWait(la);
            }
        }

        [Fact]
        public void ConnectWithAWrongKeyFailsDisconnectedAndRemovesTheProfile()
        {
            var lab = Find("Lab", "not-the-key");

            // There is no finally here: a failed connect must itself leave the device disconnected
            // and its profile removed.
            var e = Assert.ThrowsAny<Exception>(() => lab.Connect(DoEvents));

            Assert.Equal("Connection to wifi device failed.", e.Message);
            Assert.Equal(ConnectionState.Disconnected, lab.ConnectionStatus.ConnectionState);
            Assert.Null(StoredProfile("Lab"));
        }

        [Fact]
        public void AnOpenAccessPointConnectsWithoutAKey()
        {
            var guest = Find("Guest", null);
            // The throwing provider makes Connect fail if it asks for a key for an open network.
            guest.KeyProvider = () => { throw new InvalidOperationException("no key is asked for an open network"); };
            try
            {
                guest.Connect(DoEvents);

                Assert.Equal(ConnectionState.Connected, guest.ConnectionStatus.ConnectionState);
                Assert.Equal("127.0.0.3", guest.ConnectionStatus.IPAddress.ToString());
                // An open profile carries no sharedKey element.
                Assert.DoesNotContain("sharedKey", StoredProfile("Guest"));
            }
            finally
            {
                DisconnectAndWait(guest);
            }
        }

        [Fact]
        public void DisconnectGoesToDisconnectedAndRemovesTheProfile()
        {
            var lab = Find("Lab", "lab-secret");
            // The recorder is subscribed only after Connect, so it records just the statuses
            // caused by the disconnect.
            lab.Connect(DoEvents);
            var statuses = new List<WiFi.WifiStatus>();
            // The lock guards the list because the status event may be raised on another thread.
            EventHandler<WiFi.WifiStatusEventArgs> record = (s, e) => { lock (statuses) statuses.Add(e.NewStatus); };
            WiFi.Instance.ConnectionStatusChanged += record;

            DisconnectAndWait(lab);
            WiFi.Instance.ConnectionStatusChanged -= record;

            Assert.Equal(ConnectionState.Disconnected, lab.ConnectionStatus.ConnectionState);
            Assert.Null(StoredProfile("Lab"));
            Assert.True(WiFi.Instance.GetAccessPoints().Single(a => a.ConnectionName == "Lab").IsDisconnected);
            // Exactly two statuses are expected, Disconnecting then Disconnected, with nothing in
            // between or repeated.
            lock (statuses) Assert.Equal(new[] { WiFi.WifiStatus.Disconnecting, WiFi.WifiStatus.Disconnected }, statuses.ToArray());
        }

        [Fact]
        public void AKeyThatDoesNotSuitTheCipherIsRefusedBeforeAnyProfileIsStored()
        {
            // WEP keys are hex; the WEP profile then carries a network key in slot 0.
            var field = Find("Field", "0A1B2C3D4G");
            Assert.Throws<ArgumentException>(() => field.Connect(DoEvents));
            Assert.Null(StoredProfile("Field"));

            field.KeyProvider = () => "0A1B2C3D4E";
            try
            {
                field.Connect(DoEvents);

                var profile = StoredProfile("Field");
                // The Independent BSS type becomes IBSS with manual connection mode, and
                // IEEE80211_SharedKey becomes shared authentication.
                Assert.Contains("<connectionType>IBSS</connectionType>", profile);
                Assert.Contains("<connectionMode>manual</connectionMode>", profile);
                Assert.Contains("<authentication>shared</authentication>", profile);
                Assert.Contains("<keyType>networkKey</keyType>", profile);
                Assert.Contains("<keyIndex>0</keyIndex>", profile);
            }
            finally
            {
                DisconnectAndWait(field);
            }
        }

        [Fact]
        public void KeyRulesFollowTheCipher()
        {
            Assert.True(PasswordHelper.IsValid("", Wlan.Dot11CipherAlgorithm.None));
            // WEP keys of 10 or 26 hex digits pass in either letter case; a key of 40 nines passes
            // too.
            foreach (var wep in new[] { "0A1B2C3D4E", "0a1b2c3d4e", new string('F', 26), new string('9', 40) })
            {
                Assert.True(PasswordHelper.IsValid(wep, Wlan.Dot11CipherAlgorithm.WEP));
            }
            // Null, a non-hex character and 12 hex digits all fail for WEP.
            foreach (var wep in new[] { null, "0A1B2C3D4G", "0A1B2C3D4E5F" })
            {
                Assert.False(PasswordHelper.IsValid(wep, Wlan.Dot11CipherAlgorithm.WEP));
            }
            // TKIP and CCMP take 8 to 63 characters: 8 and 63 pass, while 7 and 64 fail.
            Assert.True(PasswordHelper.IsValid("8 chars!", Wlan.Dot11CipherAlgorithm.TKIP));
            Assert.True(PasswordHelper.IsValid(new string('k', 63), Wlan.Dot11CipherAlgorithm.CCMP));
            Assert.False(PasswordHelper.IsValid("7 chars", Wlan.Dot11CipherAlgorithm.CCMP));
            Assert.False(PasswordHelper.IsValid(new string('k', 64), Wlan.Dot11CipherAlgorithm.TKIP));
            // WEP40 is checked apart from WEP: an empty key passes for it.
            Assert.True(PasswordHelper.IsValid("", Wlan.Dot11CipherAlgorithm.WEP40));
        }
    }
}
