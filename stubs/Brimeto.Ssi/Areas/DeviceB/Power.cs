// Stand-in for the device SDK's power interface (Brimeto.Ssi.Interfaces.Power) and a simulated
// power supply: the instrument's sources, their levels and states, and a switch between the
// external supply and the first internal battery every few seconds.
using System;
using System.Collections.Generic;
using System.Linq;
using Brimeto.Ssi.Interfaces.Power;

namespace Brimeto.Ssi.Interfaces.Power
{
    public interface ISsiPower : ISsiInterface
    {
        IPowerSource CurrentPowerSource { get; }

        event EventHandler<PowerSourceEventArgs> CurrentPowerSourceChanged;

        IEnumerable<T> GetPowerSources<T>() where T : IPowerSource;
    }

    public class PowerSourceEventArgs : EventArgs
    {
        public PowerSourceEventArgs(IPowerSource powerSource)
        {
            PowerSource = powerSource;
        }

        public IPowerSource PowerSource { get; private set; }
    }

    public interface IPowerSource
    {
        string Name { get; }
    }

    public enum BatteryState
    {
        Ok,
        Low,
        Critical,
    }

    public enum ChargingState
    {
        NotCharging,
        Charging,
        Full,
    }

    public enum ExternalPowerState
    {
        Connected,
        Disconnected,
    }

    public interface IBattery : IPowerSource
    {
        BatteryState State { get; }

        ChargingState ChargingState { get; }

        /// <summary>Charge level in percent.</summary>
        int Level { get; }
    }

    public interface IInternalBattery : IBattery
    {
    }

    public interface IRadioBattery : IBattery
    {
    }

    public interface IGnssBaseBattery : IBattery
    {
    }

    public interface IExternalPower : IPowerSource
    {
        ExternalPowerState State { get; }
    }
}

namespace Brimeto.Ssi.Simulation
{
    public class SimPower : SimInterface, ISsiPower
    {
        /// <summary>Time between two switches of the supply, in milliseconds.</summary>
        public const int SwitchInterval = 20000;

        private readonly object _lock = new object();
        private readonly List<IPowerSource> _sources = new List<IPowerSource>();
        private readonly SimExternalPower _external = new SimExternalPower("External Power");
        private readonly SimBattery _mainBattery;
        private readonly SimStream _switching = new SimStream();
        private IPowerSource _current;

        public SimPower(SimInstrument instrument) : base("ISsiPower")
        {
            _mainBattery = new SimInternalBattery("Internal Battery 1", 87);
            _sources.Add(_external);
            _sources.Add(_mainBattery);
            if (instrument is SimTotalStation)
            {
                _sources.Add(new SimInternalBattery("Internal Battery 2", 64));
            }
            else
            {
                _sources.Add(new SimRadioBattery("Radio Battery", 72));
                _sources.Add(new SimGnssBaseBattery("Base Battery", 55));
            }

            _current = _external;
            _mainBattery.Charging = true;
            _switching.Start(SwitchInterval, Switch);
            instrument.OnClose(_switching.Stop);
        }

        public event EventHandler<PowerSourceEventArgs> CurrentPowerSourceChanged;

        public IPowerSource CurrentPowerSource
        {
            get { lock (_lock) { return _current; } }
        }

        public IEnumerable<T> GetPowerSources<T>() where T : IPowerSource
        {
            lock (_lock)
            {
                return _sources.OfType<T>().ToList();
            }
        }

        /// <summary>
        /// Unplugs the external supply (the instrument runs on its first battery, which drains) or
        /// plugs it in again (the battery charges), and reports the new current source.
        /// </summary>
        public void Switch()
        {
            IPowerSource current;
            lock (_lock)
            {
                bool plugIn = _external.State == ExternalPowerState.Disconnected;
                _external.State = plugIn ? ExternalPowerState.Connected : ExternalPowerState.Disconnected;
                _mainBattery.Charging = plugIn;
                _mainBattery.Level = Math.Max(0, Math.Min(100, _mainBattery.Level + (plugIn ? -5 : 5)));
                _current = plugIn ? (IPowerSource)_external : _mainBattery;
                current = _current;
            }

            var handler = CurrentPowerSourceChanged;
            if (handler != null)
            {
                handler(this, new PowerSourceEventArgs(current));
            }
        }
    }

    public class SimExternalPower : IExternalPower
    {
        public SimExternalPower(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public ExternalPowerState State { get; set; }
    }

    public class SimBattery : IBattery
    {
        public SimBattery(string name, int level)
        {
            Name = name;
            Level = level;
        }

        public string Name { get; private set; }

        public int Level { get; set; }

        public bool Charging { get; set; }

        public BatteryState State
        {
            get { return Level > 20 ? BatteryState.Ok : Level > 5 ? BatteryState.Low : BatteryState.Critical; }
        }

        public ChargingState ChargingState
        {
            get { return !Charging ? ChargingState.NotCharging : Level >= 100 ? ChargingState.Full : ChargingState.Charging; }
        }
    }

    public class SimInternalBattery : SimBattery, IInternalBattery
    {
        public SimInternalBattery(string name, int level) : base(name, level)
        {
        }
    }

    public class SimRadioBattery : SimBattery, IRadioBattery
    {
        public SimRadioBattery(string name, int level) : base(name, level)
        {
        }
    }

    public class SimGnssBaseBattery : SimBattery, IGnssBaseBattery
    {
        public SimGnssBaseBattery(string name, int level) : base(name, level)
        {
        }
    }
}
