using System;

namespace Brimeto.Csi.IO.Win32.WifiInternal
{
    /// <summary>
    /// The key for one access point. Process checks it against the network's cipher and stores
    /// the generated profile on the access point's interface under the network's name.
    /// </summary>
    public class AuthRequest
    {
        private readonly AccessPoint _ap;

        public AuthRequest(AccessPoint ap)
        {
            _ap = ap;
        }

        public string Password { get; set; }

        /// <exception cref="ArgumentException">the key does not suit the network's cipher</exception>
        public void Process()
        {
            if (!_ap.IsValidPassword(Password))
            {
                throw new ArgumentException("The key is not valid for the access point's encryption.");
            }

            _ap.Interface.SetProfile(_ap.ConnectionName, ProfileFactory.Generate(_ap.Network, Password));
        }
    }
}
