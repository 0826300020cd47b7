using System.Text.RegularExpressions;

namespace Brimeto.Csi.IO.Win32.WifiInternal
{
    /// <summary>
    /// Helper methods concerning passwords for wifi networks
    /// </summary>
    public static class PasswordHelper
    {
        /// <summary>
        /// checks if password is valid for given cipher algorithm
        /// </summary>
        /// <param name="password"></param>
        /// <param name="cipherAlgorithm"></param>
        /// <returns></returns>
        public static bool IsValid(string password, Wlan.Dot11CipherAlgorithm cipherAlgorithm)
        {
            // Only None, WEP, TKIP and CCMP are checked; WEP40, WEP104 and every other cipher are
            // treated as valid.
            switch (cipherAlgorithm)
            {
                case Wlan.Dot11CipherAlgorithm.None: //no auth
                    return true;

                case Wlan.Dot11CipherAlgorithm.WEP: //wep -> must be hex
                    // Accepts 10, 26 or 40 hex characters, in either case.
                    return !string.IsNullOrEmpty(password) && (password.Length == 10 || password.Length == 26 || password.Length == 40) && (new Regex("^[0-9A-Fa-f]+$").IsMatch(password));

                case Wlan.Dot11CipherAlgorithm.TKIP: // wpa
                case Wlan.Dot11CipherAlgorithm.CCMP: // aes/wpa2
                    // Checks only the length, 8 to 63 characters, not which characters are used.
                    return !string.IsNullOrEmpty(password) && password.Length >= 8 && password.Length <= 63;
            }

            // presume valid
            return true;
        }
    }
}
