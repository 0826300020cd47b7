// Stand-in for the device SDK's WiFi configuration (Brimeto.Ssi.Interfaces.WifiConfiguration) and
// the simulated instrument's WiFi settings: each mode has its parameters; Set checks and stores
// copies of them, Get returns copies of what is stored.
using System;
using System.Collections.Generic;
using System.Linq;
using Brimeto.Ssi.Interfaces.WifiConfiguration;
using Brimeto.Ssi.Simulation;

namespace Brimeto.Ssi.Interfaces.WifiConfiguration
{
    public enum WifiMode
    {
        AccessPoint,
        Client,
        Off
    }

    public enum WifiParameterType
    {
        Ssid,
        Password,
        Channel,
        HiddenSsid
    }

    public interface IWifiParameter
    {
        WifiParameterType ParameterType { get; }

        string Name { get; }

        Type Type { get; }

        object Value { get; set; }
    }

    public class WifiSettings
    {
        public WifiSettings(WifiMode mode, IEnumerable<IWifiParameter> parameters)
        {
            Mode = mode;
            Parameters = parameters;
        }

        public WifiMode Mode { get; private set; }

        public IEnumerable<IWifiParameter> Parameters { get; private set; }
    }

    public interface ISsiWifiConfiguration : ISsiInterface
    {
        IEnumerable<WifiMode> ListSupportedWifiModes();

        IEnumerable<WifiParameterType> ListSupportedWifiParameterTypes(WifiMode mode);

        /// <summary>Creates a parameter of the type, holding its default value.</summary>
        IWifiParameter CreateWifiParameter(WifiParameterType type);

        IAsyncResult BeginSetWifiSettings(WifiSettings settings, AsyncCallback callback);

        void EndSetWifiSettings(IAsyncResult asyncResult);

        IAsyncResult BeginGetWifiSettings(AsyncCallback callback);

        WifiSettings EndGetWifiSettings(IAsyncResult asyncResult);
    }
}

namespace Brimeto.Ssi.Simulation
{
    /// <summary>A typed WiFi parameter; the public typed Value is what data binding reaches.</summary>
    internal class SimWifiParameter<T> : IWifiParameter
    {
        public SimWifiParameter(WifiParameterType parameterType, string name, T value)
        {
            ParameterType = parameterType;
            Name = name;
            Value = value;
        }

        public WifiParameterType ParameterType { get; private set; }

        public string Name { get; private set; }

        public Type Type { get { return typeof(T); } }

        public T Value { get; set; }

        object IWifiParameter.Value
        {
            get { return Value; }
            set { Value = (T)Convert.ChangeType(value, typeof(T)); }
        }
    }

    public abstract partial class SimInstrument
    {
        private WifiSettings _wifiSettings;

        /// <summary>The WiFi settings the instrument keeps; first an access point named after it.</summary>
        internal WifiSettings WifiSettings
        {
            get
            {
                return _wifiSettings ?? (_wifiSettings = new WifiSettings(WifiMode.AccessPoint, new IWifiParameter[]
                {
                    new SimWifiParameter<string>(WifiParameterType.Ssid, "SSID", SerialNumber),
                    new SimWifiParameter<string>(WifiParameterType.Password, "Password", string.Empty),
                    new SimWifiParameter<int>(WifiParameterType.Channel, "Channel", 6),
                    new SimWifiParameter<bool>(WifiParameterType.HiddenSsid, "Hidden SSID", false),
                }));
            }
            set { _wifiSettings = value; }
        }
    }

    internal class SimWifiConfiguration : SimInterface, ISsiWifiConfiguration
    {
        private readonly SimInstrument _instrument;

        public SimWifiConfiguration(SimInstrument instrument) : base("ISsiWifiConfiguration")
        {
            _instrument = instrument;
        }

        public IEnumerable<WifiMode> ListSupportedWifiModes()
        {
            return new[] { WifiMode.AccessPoint, WifiMode.Client, WifiMode.Off };
        }

        public IEnumerable<WifiParameterType> ListSupportedWifiParameterTypes(WifiMode mode)
        {
            switch (mode)
            {
                case WifiMode.AccessPoint:
                    return new[] { WifiParameterType.Ssid, WifiParameterType.Password, WifiParameterType.Channel, WifiParameterType.HiddenSsid };
                case WifiMode.Client:
                    return new[] { WifiParameterType.Ssid, WifiParameterType.Password };
                default:
                    return new WifiParameterType[0];
            }
        }

        public IWifiParameter CreateWifiParameter(WifiParameterType type)
        {
            switch (type)
            {
                case WifiParameterType.Ssid:
                    return new SimWifiParameter<string>(type, "SSID", string.Empty);
                case WifiParameterType.Password:
                    return new SimWifiParameter<string>(type, "Password", string.Empty);
                case WifiParameterType.Channel:
                    return new SimWifiParameter<int>(type, "Channel", 1);
                default:
                    return new SimWifiParameter<bool>(type, "Hidden SSID", false);
            }
        }

        public IAsyncResult BeginSetWifiSettings(WifiSettings settings, AsyncCallback callback)
        {
            return SimAsync.Run(() =>
            {
                var parameters = (settings.Parameters ?? new IWifiParameter[0]).ToList();
                var expected = ListSupportedWifiParameterTypes(settings.Mode).ToList();
                foreach (var type in expected.Where(t => parameters.Count(p => p.ParameterType == t) != 1))
                {
                    throw new SsiException(string.Format("Mode {0} needs one {1} parameter.", settings.Mode, type));
                }

                foreach (var parameter in parameters)
                {
                    Check(settings.Mode, expected, parameter);
                }

                _instrument.WifiSettings = new WifiSettings(settings.Mode, parameters.Select(Copy).ToArray());
            }, callback, null);
        }

        public void EndSetWifiSettings(IAsyncResult asyncResult)
        {
            SimAsync.End(asyncResult);
        }

        public IAsyncResult BeginGetWifiSettings(AsyncCallback callback)
        {
            return SimAsync.Run(() =>
            {
                var settings = _instrument.WifiSettings;
                return new WifiSettings(settings.Mode, settings.Parameters.Select(Copy).ToArray());
            }, callback, null);
        }

        public WifiSettings EndGetWifiSettings(IAsyncResult asyncResult)
        {
            return SimAsync.End<WifiSettings>(asyncResult);
        }

        private static void Check(WifiMode mode, List<WifiParameterType> expected, IWifiParameter parameter)
        {
            if (!expected.Contains(parameter.ParameterType))
            {
                throw new SsiException(string.Format("Mode {0} has no {1} parameter.", mode, parameter.ParameterType));
            }

            var text = parameter.Value as string;
            switch (parameter.ParameterType)
            {
                case WifiParameterType.Ssid:
                    if (string.IsNullOrEmpty(text) || text.Length > 32)
                    {
                        throw new SsiException("The SSID must have 1 to 32 characters.");
                    }

                    break;
                case WifiParameterType.Password:
                    if (!string.IsNullOrEmpty(text) && (text.Length < 8 || text.Length > 63))
                    {
                        throw new SsiException("The password must be empty or have 8 to 63 characters.");
                    }

                    break;
                case WifiParameterType.Channel:
                    var channel = Convert.ToInt32(parameter.Value);
                    if (channel < 1 || channel > 13)
                    {
                        throw new SsiException("The channel must be 1 to 13.");
                    }

                    break;
            }
        }

        private static IWifiParameter Copy(IWifiParameter parameter)
        {
            if (parameter.Type == typeof(int))
            {
                return new SimWifiParameter<int>(parameter.ParameterType, parameter.Name, Convert.ToInt32(parameter.Value));
            }

            if (parameter.Type == typeof(bool))
            {
                return new SimWifiParameter<bool>(parameter.ParameterType, parameter.Name, Convert.ToBoolean(parameter.Value));
            }

            return new SimWifiParameter<string>(parameter.ParameterType, parameter.Name, (string)parameter.Value);
        }
    }
}
