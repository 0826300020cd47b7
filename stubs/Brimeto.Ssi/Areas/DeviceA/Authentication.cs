// Stand-in for the device SDK's authentication (Brimeto.Ssi.Interfaces.Authentication) and the
// simulated instrument's PUK and PIN: the PUK is fixed when the instrument is made; a new PIN must
// have 4 to 8 digits.
using System;
using System.Linq;
using Brimeto.Ssi.Interfaces.Authentication;
using Brimeto.Ssi.Simulation;

namespace Brimeto.Ssi.Interfaces.Authentication
{
    public interface ISsiAuthentication : ISsiInterface
    {
        string GetAuthenticationPuk();

        string GetAuthenticationPin();

        IAsyncResult BeginGetAuthenticationPin(AsyncCallback callback);

        string EndGetAuthenticationPin(IAsyncResult asyncResult);

        IAsyncResult BeginSetAuthenticationPin(string pin, AsyncCallback callback);

        void EndSetAuthenticationPin(IAsyncResult asyncResult);
    }
}

namespace Brimeto.Ssi.Simulation
{
    public abstract partial class SimInstrument
    {
        private string _puk;
        private string _pin;

        public string AuthenticationPuk
        {
            get { return _puk ?? (_puk = Random.Next(10000000, 100000000).ToString()); }
        }

        public string AuthenticationPin
        {
            get { return _pin ?? (_pin = Random.Next(1000, 10000).ToString()); }
            set { _pin = value; }
        }
    }

    internal class SimAuthentication : SimInterface, ISsiAuthentication
    {
        private readonly SimInstrument _instrument;

        public SimAuthentication(SimInstrument instrument) : base("ISsiAuthentication")
        {
            _instrument = instrument;
        }

        public string GetAuthenticationPuk()
        {
            return _instrument.AuthenticationPuk;
        }

        public string GetAuthenticationPin()
        {
            return _instrument.AuthenticationPin;
        }

        public IAsyncResult BeginGetAuthenticationPin(AsyncCallback callback)
        {
            return SimAsync.Run(() => GetAuthenticationPin(), callback, null);
        }

        public string EndGetAuthenticationPin(IAsyncResult asyncResult)
        {
            return SimAsync.End<string>(asyncResult);
        }

        public IAsyncResult BeginSetAuthenticationPin(string pin, AsyncCallback callback)
        {
            return SimAsync.Run(() =>
            {
                if (pin == null || pin.Length < 4 || pin.Length > 8 || !pin.All(c => c >= '0' && c <= '9'))
                {
                    throw new SsiException("The PIN must have 4 to 8 digits.");
                }

                _instrument.AuthenticationPin = pin;
            }, callback, null);
        }

        public void EndSetAuthenticationPin(IAsyncResult asyncResult)
        {
            SimAsync.End(asyncResult);
        }
    }
}
