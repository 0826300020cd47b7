// Stand-in for the device SDK's status light interface (Brimeto.Ssi.Interfaces.StatusLight): one
// light configuration (colour and pattern) per instrument mode, stored on SimTotalStation.
using System;
using System.Collections.Generic;
using System.Linq;
using Brimeto.Ssi.Interfaces.StatusLight;

namespace Brimeto.Ssi.Interfaces.StatusLight
{
    /// <summary>The instrument mode that a status light configuration applies to.</summary>
    public enum StatusLightType
    {
        Idle,
        Measuring,
        Tracking,
        Error,
    }

    public enum StatusLightColor
    {
        Off,
        Red,
        Green,
        Blue,
        Yellow,
        White,
    }

    public enum StatusLightPattern
    {
        Steady,
        SlowBlink,
        FastBlink,
    }

    /// <summary>How the status light shows one mode.</summary>
    public interface IStatusLightConfiguration
    {
        StatusLightType Type { get; }

        StatusLightColor LightColor { get; set; }

        StatusLightPattern Pattern { get; set; }
    }

    public interface ISsiStatusLight : ISsiInterface
    {
        IEnumerable<StatusLightType> ListSupportedStatusLightTypes();

        /// <summary>A new configuration for the mode, holding the instrument's defaults.</summary>
        IStatusLightConfiguration CreateStatusLightConfiguration(StatusLightType type);

        IAsyncResult BeginSetStatusLightConfiguration(IStatusLightConfiguration configuration, AsyncCallback callback, object state = null);

        void EndSetStatusLightConfiguration(IAsyncResult asyncResult);

        IAsyncResult BeginGetStatusLightConfiguration(StatusLightType type, AsyncCallback callback, object state = null);

        IStatusLightConfiguration EndGetStatusLightConfiguration(IAsyncResult asyncResult);
    }
}

namespace Brimeto.Ssi.Simulation
{
    internal class SimStatusLightConfiguration : IStatusLightConfiguration
    {
        public SimStatusLightConfiguration(StatusLightType type, StatusLightColor color, StatusLightPattern pattern)
        {
            Type = type;
            LightColor = color;
            Pattern = pattern;
        }

        public StatusLightType Type { get; private set; }

        public StatusLightColor LightColor { get; set; }

        public StatusLightPattern Pattern { get; set; }

        public SimStatusLightConfiguration Copy()
        {
            return new SimStatusLightConfiguration(Type, LightColor, Pattern);
        }
    }

    internal class SimStatusLight : SimInterface, ISsiStatusLight
    {
        private readonly Dictionary<StatusLightType, SimStatusLightConfiguration> _configurations;

        public SimStatusLight() : base("ISsiStatusLight")
        {
            _configurations = ((StatusLightType[])Enum.GetValues(typeof(StatusLightType))).ToDictionary(t => t, Default);
        }

        public IEnumerable<StatusLightType> ListSupportedStatusLightTypes()
        {
            return _configurations.Keys.ToArray();
        }

        public IStatusLightConfiguration CreateStatusLightConfiguration(StatusLightType type)
        {
            return Default(type);
        }

        public IAsyncResult BeginSetStatusLightConfiguration(IStatusLightConfiguration configuration, AsyncCallback callback, object state = null)
        {
            return SimAsync.Run(() =>
            {
                if (configuration == null)
                {
                    throw new ArgumentNullException("configuration");
                }

                lock (_configurations)
                {
                    _configurations[configuration.Type] = new SimStatusLightConfiguration(configuration.Type, configuration.LightColor, configuration.Pattern);
                }
            }, callback, state);
        }

        public void EndSetStatusLightConfiguration(IAsyncResult asyncResult)
        {
            SimAsync.End(asyncResult);
        }

        public IAsyncResult BeginGetStatusLightConfiguration(StatusLightType type, AsyncCallback callback, object state = null)
        {
            return SimAsync.Run<IStatusLightConfiguration>(() =>
            {
                lock (_configurations)
                {
                    return _configurations[type].Copy();
                }
            }, callback, state);
        }

        public IStatusLightConfiguration EndGetStatusLightConfiguration(IAsyncResult asyncResult)
        {
            return SimAsync.End<IStatusLightConfiguration>(asyncResult);
        }

        private static SimStatusLightConfiguration Default(StatusLightType type)
        {
            switch (type)
            {
                case StatusLightType.Measuring:
                    return new SimStatusLightConfiguration(type, StatusLightColor.Green, StatusLightPattern.FastBlink);
                case StatusLightType.Tracking:
                    return new SimStatusLightConfiguration(type, StatusLightColor.Blue, StatusLightPattern.SlowBlink);
                case StatusLightType.Error:
                    return new SimStatusLightConfiguration(type, StatusLightColor.Red, StatusLightPattern.Steady);
                default:
                    return new SimStatusLightConfiguration(type, StatusLightColor.Green, StatusLightPattern.Steady);
            }
        }
    }
}
