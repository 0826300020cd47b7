// Stand-in for the device SDK's pressure and temperature interfaces (Brimeto.Ssi.Interfaces) and
// the simulated instrument's sensors: readings that drift a little around the instrument's state.
using System;
using Brimeto.Ssi.Interfaces;
using Brimeto.Ssi.Interfaces.Power;

namespace Brimeto.Ssi.Interfaces
{
    public interface ISsiPressure : ISsiInterface
    {
        /// <summary>Air pressure in hPa.</summary>
        double GetPressure();
    }

    public interface ISsiTemperature : ISsiInterface
    {
        /// <summary>Instrument temperature in °C.</summary>
        double GetTemperature();
    }
}

namespace Brimeto.Ssi.Interfaces.Scanner
{
    /// <summary>No member of the scanner interface is used; neither instrument offers it.</summary>
    public interface ISsiScanner : ISsiInterface
    {
    }
}

namespace Brimeto.Ssi.Simulation
{
    public abstract partial class SimInstrument
    {
        /// <summary>Air pressure around the instrument, in hPa.</summary>
        public double Pressure { get; set; }

        /// <summary>Temperature inside the instrument, in °C.</summary>
        public double Temperature { get; set; }

        partial void AddDeviceInterfacesB()
        {
            Pressure = 1013.25;
            Temperature = 21.5;
            Add<ISsiPower>(new SimPower(this));
            Add<ISsiPressure>(new SimPressure(this));
            Add<ISsiTemperature>(new SimTemperature(this));
            if (this is SimTotalStation)
            {
                Add<Interfaces.Vision.ISsiVision>(new SimVision((SimTotalStation)this));
            }
        }

        /// <summary>Moves a reading by a small random step, as a sensor reading drifts.</summary>
        internal double Drift(double value, double step)
        {
            lock (Random)
            {
                return value + (Random.NextDouble() - 0.5) * step;
            }
        }
    }

    public class SimPressure : SimInterface, ISsiPressure
    {
        private readonly SimInstrument _instrument;

        public SimPressure(SimInstrument instrument) : base("ISsiPressure")
        {
            _instrument = instrument;
        }

        public double GetPressure()
        {
            return _instrument.Pressure = _instrument.Drift(_instrument.Pressure, 0.4);
        }
    }

    public class SimTemperature : SimInterface, ISsiTemperature
    {
        private readonly SimInstrument _instrument;

        public SimTemperature(SimInstrument instrument) : base("ISsiTemperature")
        {
            _instrument = instrument;
        }

        public double GetTemperature()
        {
            return _instrument.Temperature = _instrument.Drift(_instrument.Temperature, 0.2);
        }
    }
}
