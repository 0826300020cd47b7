// Stand-in for the device SDK's radio configuration (Brimeto.Ssi.Interfaces.RadioConfigurationBeta,
// and the older Brimeto.Ssi.Interfaces.RadioConfiguration, of which nothing is used) and the
// simulated instrument's radio: Set checks a configuration against its protocol's lists and stores
// a copy; Get returns a copy of what is stored.
using System;
using System.Collections.Generic;
using System.Linq;
using Brimeto.Ssi.Interfaces.RadioConfigurationBeta;
using Brimeto.Ssi.Simulation;

namespace Brimeto.Ssi.Interfaces.RadioConfiguration
{
    /// <summary>No member is used; neither instrument offers it.</summary>
    public interface ISsiRadioConfiguration : ISsiInterface
    {
    }
}

namespace Brimeto.Ssi.Interfaces.RadioConfigurationBeta
{
    public enum RadioProtocolType
    {
        Brimeto,
        PacificCrest
    }

    public enum RadioSensitivityMode
    {
        Low,
        Medium,
        High
    }

    public interface IRadioConfigurationBeta
    {
        RadioProtocolType Type { get; }
    }

    public interface IRadioConfigurationBrimeto : IRadioConfigurationBeta
    {
        /// <summary>Air link speed in bits per second.</summary>
        int Speed { get; set; }

        /// <summary>Output power in watts.</summary>
        double OutputPower { get; set; }

        IEnumerable<int> ListSupportedSpeedRates();

        IEnumerable<double> ListSupportedOutputPowerModes();
    }

    public interface IRadioConfigurationPacificCrest : IRadioConfigurationBeta
    {
        int Speed { get; set; }

        double OutputPower { get; set; }

        RadioSensitivityMode Sensitivity { get; set; }

        bool ScramblerOn { get; set; }

        bool ErrorCorrectionOn { get; set; }

        IEnumerable<int> ListSupportedSpeedRates();

        IEnumerable<double> ListSupportedOutputPowerModes();

        IEnumerable<RadioSensitivityMode> ListSupportedSensitivityModes();
    }

    public interface ISsiRadioConfigurationBeta : ISsiInterface
    {
        IEnumerable<RadioProtocolType> ListSupportedRadioModes();

        /// <summary>Creates a configuration of the protocol with its default values.</summary>
        IRadioConfigurationBeta CreateRadioConfiguration(RadioProtocolType protocol);

        IRadioConfigurationBeta GetRadioConfiguration();

        IAsyncResult BeginGetRadioConfiguration(AsyncCallback callback);

        IRadioConfigurationBeta EndGetRadioConfiguration(IAsyncResult asyncResult);

        IAsyncResult BeginSetRadioConfiguration(IRadioConfigurationBeta configuration, AsyncCallback callback);

        void EndSetRadioConfiguration(IAsyncResult asyncResult);
    }
}

namespace Brimeto.Ssi.Simulation
{
    internal abstract class SimRadioConfiguration : IRadioConfigurationBeta
    {
        protected SimRadioConfiguration(RadioProtocolType type)
        {
            Type = type;
            Speed = 9600;
            OutputPower = 0.5;
        }

        public RadioProtocolType Type { get; private set; }

        public int Speed { get; set; }

        public double OutputPower { get; set; }

        public IEnumerable<int> ListSupportedSpeedRates()
        {
            return new[] { 4800, 9600, 19200 };
        }

        public abstract IEnumerable<double> ListSupportedOutputPowerModes();

        public SimRadioConfiguration Copy()
        {
            return (SimRadioConfiguration)MemberwiseClone();
        }

        /// <summary>Fails when a value is not one the protocol lists.</summary>
        public virtual void Check()
        {
            if (!ListSupportedSpeedRates().Contains(Speed))
            {
                throw new SsiException(string.Format("The radio does not support {0} bps.", Speed));
            }

            if (!ListSupportedOutputPowerModes().Contains(OutputPower))
            {
                throw new SsiException(string.Format("The radio does not support an output power of {0} W.", OutputPower));
            }
        }
    }

    internal class SimRadioConfigurationBrimeto : SimRadioConfiguration, IRadioConfigurationBrimeto
    {
        public SimRadioConfigurationBrimeto() : base(RadioProtocolType.Brimeto)
        {
        }

        public override IEnumerable<double> ListSupportedOutputPowerModes()
        {
            return new[] { 0.5, 1.0, 2.0 };
        }
    }

    internal class SimRadioConfigurationPacificCrest : SimRadioConfiguration, IRadioConfigurationPacificCrest
    {
        public SimRadioConfigurationPacificCrest() : base(RadioProtocolType.PacificCrest)
        {
            Sensitivity = RadioSensitivityMode.Medium;
            ErrorCorrectionOn = true;
        }

        public RadioSensitivityMode Sensitivity { get; set; }

        public bool ScramblerOn { get; set; }

        public bool ErrorCorrectionOn { get; set; }

        public override IEnumerable<double> ListSupportedOutputPowerModes()
        {
            return new[] { 0.5, 1.0 };
        }

        public IEnumerable<RadioSensitivityMode> ListSupportedSensitivityModes()
        {
            return new[] { RadioSensitivityMode.Low, RadioSensitivityMode.Medium, RadioSensitivityMode.High };
        }

        public override void Check()
        {
            base.Check();
            if (!ListSupportedSensitivityModes().Contains(Sensitivity))
            {
                throw new SsiException(string.Format("The radio does not support the sensitivity {0}.", Sensitivity));
            }
        }
    }

    public abstract partial class SimInstrument
    {
        private SimRadioConfiguration _radioConfiguration;

        internal SimRadioConfiguration RadioConfiguration
        {
            get { return _radioConfiguration ?? (_radioConfiguration = new SimRadioConfigurationBrimeto()); }
            set { _radioConfiguration = value; }
        }
    }

    internal class SimRadioConfigurationBeta : SimInterface, ISsiRadioConfigurationBeta
    {
        private readonly SimInstrument _instrument;

        public SimRadioConfigurationBeta(SimInstrument instrument) : base("ISsiRadioConfigurationBeta")
        {
            _instrument = instrument;
        }

        /// <summary>The total station's radio speaks only its maker's protocol.</summary>
        public IEnumerable<RadioProtocolType> ListSupportedRadioModes()
        {
            return _instrument is SimTotalStation
                ? new[] { RadioProtocolType.Brimeto }
                : new[] { RadioProtocolType.Brimeto, RadioProtocolType.PacificCrest };
        }

        public IRadioConfigurationBeta CreateRadioConfiguration(RadioProtocolType protocol)
        {
            if (!ListSupportedRadioModes().Contains(protocol))
            {
                throw new SsiException(string.Format("The radio does not support the protocol {0}.", protocol));
            }

            return protocol == RadioProtocolType.PacificCrest
                ? (IRadioConfigurationBeta)new SimRadioConfigurationPacificCrest()
                : new SimRadioConfigurationBrimeto();
        }

        public IRadioConfigurationBeta GetRadioConfiguration()
        {
            return _instrument.RadioConfiguration.Copy();
        }

        public IAsyncResult BeginGetRadioConfiguration(AsyncCallback callback)
        {
            return SimAsync.Run(() => GetRadioConfiguration(), callback, null);
        }

        public IRadioConfigurationBeta EndGetRadioConfiguration(IAsyncResult asyncResult)
        {
            return SimAsync.End<IRadioConfigurationBeta>(asyncResult);
        }

        public IAsyncResult BeginSetRadioConfiguration(IRadioConfigurationBeta configuration, AsyncCallback callback)
        {
            return SimAsync.Run(() =>
            {
                var own = configuration as SimRadioConfiguration;
                if (own == null || !ListSupportedRadioModes().Contains(own.Type))
                {
                    throw new SsiException("The radio does not support this configuration.");
                }

                own.Check();
                _instrument.RadioConfiguration = own.Copy();
            }, callback, null);
        }

        public void EndSetRadioConfiguration(IAsyncResult asyncResult)
        {
            SimAsync.End(asyncResult);
        }
    }
}
