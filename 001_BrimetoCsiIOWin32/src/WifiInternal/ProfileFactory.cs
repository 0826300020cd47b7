/*
 * Builds the XML text of a Windows WLAN profile for one available network and a key. Generate
 * decodes the SSID bytes and passes the network's default cipher and default authentication to
 * GenerateProfile, along with whether it is an independent (ad hoc) BSS. GenerateProfile appends
 * the elements in a fixed order and fills each value through a small Map helper. Names and the key
 * pass through SecurityElement.Escape, so characters such as & or < don't break the XML. An
 * authentication or cipher value outside the mapped sets throws ArgumentException, so no profile
 * string is returned.
 */
using System;
using System.Security;
using System.Text;

namespace Brimeto.Csi.IO.Win32.WifiInternal
{
    /// <summary>
    /// Generates a wlan profile.
    /// </summary>
    internal static class ProfileFactory
    {
        /// <summary>
        /// Creates a new wlan profile for the specified parameters.
        /// </summary>
        /// <param name="network">The network.</param>
        internal static string Generate(Wlan.WlanAvailableNetwork network, string password)
        {
            // Only the first SSIDLength bytes are decoded because the SSID array is fixed-size;
            // Encoding.ASCII turns any byte above 127 into '?'.
            var ssidName = Encoding.ASCII.GetString(network.dot11Ssid.SSID, 0, (int)network.dot11Ssid.SSIDLength);
            return GenerateProfile(ssidName, password, network.dot11DefaultCipherAlgorithm, network.dot11DefaultAuthAlgorithm,
                network.dot11BssType == Wlan.Dot11BssType.Independent);
        }

        private static string GenerateProfile(string networkName, string keyPhrase, Wlan.Dot11CipherAlgorithm enc, Wlan.Dot11AuthAlgorithm auth, bool adHoc)
        {
            var sb = new StringBuilder();
            sb.AppendLine("<?xml version=\"1.0\"?>");
            sb.AppendLine("<WLANProfile xmlns=\"http://www.microsoft.com/networking/WLAN/profile/v1\">");
            // The same escaped SSID text serves as the profile name and the SSID name, so the
            // profile is named after the network.
            sb.AppendLine(String.Format("<name>{0}</name>", SecurityElement.Escape(networkName)));
            sb.AppendLine("<SSIDConfig>");
            sb.AppendLine("<SSID>");
            sb.AppendLine(String.Format("<name>{0}</name>", SecurityElement.Escape(networkName)));
            sb.AppendLine("</SSID>");
            sb.AppendLine("<nonBroadcast>false</nonBroadcast>");
            sb.AppendLine("</SSIDConfig>");
            // Ad hoc networks get IBSS with manual mode; infrastructure networks get ESS with auto
            // mode.
            sb.AppendLine(String.Format("<connectionType>{0}</connectionType>", MapToConnectionType(adHoc)));
            sb.AppendLine(String.Format("<connectionMode>{0}</connectionMode>", MapToConnectionMode(adHoc)));
            sb.AppendLine("<MSM>");
            sb.AppendLine("<security>");
            sb.AppendLine("<authEncryption>");
            sb.AppendLine(String.Format("<authentication>{0}</authentication>", MapToAuthMode(auth)));
            sb.AppendLine(String.Format("<encryption>{0}</encryption>", MapToEncType(enc)));
            sb.AppendLine("<useOneX>false</useOneX>");
            sb.AppendLine("</authEncryption>");
            // With open authentication no sharedKey element is written, so keyPhrase is ignored
            // even when it is not empty.
            if (auth != Wlan.Dot11AuthAlgorithm.IEEE80211_Open)
            {
                sb.AppendLine("<sharedKey>");
                // WEP is written as networkKey; every other cipher, including none, is written as
                // passPhrase.
                sb.AppendLine(String.Format("<keyType>{0}</keyType>", MapToKeyType(enc)));
                // protected false declares that keyMaterial holds the key text as given, after
                // escaping.
                sb.AppendLine("<protected>false</protected>");
                sb.AppendLine(String.Format("<keyMaterial>{0}</keyMaterial>", SecurityElement.Escape(keyPhrase)));
                sb.AppendLine("</sharedKey>");

                if (enc == Wlan.Dot11CipherAlgorithm.WEP)
                {
                    // The WEP key is placed at index 0.
                    sb.AppendLine("<keyIndex>0</keyIndex>");
                }
            }
            sb.AppendLine("</security>");
            sb.AppendLine("</MSM>");
            sb.AppendLine("</WLANProfile>");

            return sb.ToString();
        }

        /// <summary>
        /// CCMP is written with the profile keyword AES; any cipher value not listed throws
        /// ArgumentException naming the enc parameter.
        /// </summary>
        private static string MapToEncType(Wlan.Dot11CipherAlgorithm enc)
        {
            switch (enc)
            {
                case Wlan.Dot11CipherAlgorithm.TKIP:
                    return "TKIP";
                case Wlan.Dot11CipherAlgorithm.CCMP:
                    return "AES";
                case Wlan.Dot11CipherAlgorithm.None:
                    return "none";
                case Wlan.Dot11CipherAlgorithm.WEP:
                    return "WEP";
                default:
                    throw new ArgumentException(String.Format("CipherAlgorithm {0} not supported", enc), "enc");
            }
        }

        /// <summary>
        /// RSNA is written as WPA2 and RSNA_PSK as WPA2PSK; any other value throws
        /// ArgumentException naming auth.
        /// </summary>
        private static string MapToAuthMode(Wlan.Dot11AuthAlgorithm auth)
        {
            switch (auth)
            {
                case Wlan.Dot11AuthAlgorithm.IEEE80211_Open:
                    return "open";
                case Wlan.Dot11AuthAlgorithm.IEEE80211_SharedKey:
                    return "shared";
                case Wlan.Dot11AuthAlgorithm.WPA:
                    return "WPA";
                case Wlan.Dot11AuthAlgorithm.WPA_PSK:
                    return "WPAPSK";
                case Wlan.Dot11AuthAlgorithm.RSNA:
                    return "WPA2";
                case Wlan.Dot11AuthAlgorithm.RSNA_PSK:
                    return "WPA2PSK";
                default:
                    throw new ArgumentException(String.Format("Authentication {0} not supported", auth), "auth");
            }
        }

        private static string MapToConnectionMode(bool adHoc)
        {
            return adHoc ? "manual" : "auto";
        }

        private static string MapToConnectionType(bool adHoc)
        {
            return adHoc ? "IBSS" : "ESS";
        }

        private static string MapToKeyType(Wlan.Dot11CipherAlgorithm algorithm)
        {
            return algorithm == Wlan.Dot11CipherAlgorithm.WEP ? "networkKey" : "passPhrase";
        }


        /// <summary>
        /// Writes each byte as two lowercase hex digits and stops at the first zero byte, so {0x4a,
        /// 0x00, 0x01} gives "4a".
        /// </summary>
        private static string GetHexString(byte[] ba)
        {
            var hex = new StringBuilder(ba.Length * 2);
            foreach (var b in ba)
            {
                if (b == 0)
                    break;
                hex.AppendFormat("{0:x2}", b);
            }
            return hex.ToString();
        }
    }
}
