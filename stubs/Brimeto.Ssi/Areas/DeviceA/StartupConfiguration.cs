// Stand-in for the device SDK's start-up configuration (Brimeto.Ssi.Interfaces.StartupConfiguration)
// and the simulated instrument's start-up mode: Set stores a mode the instrument supports.
using System;
using System.Collections.Generic;
using System.Linq;
using Brimeto.Ssi.Interfaces.StartupConfiguration;
using Brimeto.Ssi.Simulation;

namespace Brimeto.Ssi.Interfaces.StartupConfiguration
{
    /// <summary>How the instrument starts when it is switched on.</summary>
    public enum StartupMode
    {
        Normal,
        ResumeLastSession,
        PowerOnWithExternalPower
    }

    public interface ISsiStartupConfiguration : ISsiInterface
    {
        IEnumerable<StartupMode> ListSupportedStartupModes();

        StartupMode GetStartupMode();

        IAsyncResult BeginSetStartupMode(StartupMode mode, AsyncCallback callback);

        void EndSetStartupMode(IAsyncResult asyncResult);
    }
}

namespace Brimeto.Ssi.Simulation
{
    public abstract partial class SimInstrument
    {
        public StartupMode StartupMode { get; set; }
    }

    internal class SimStartupConfiguration : SimInterface, ISsiStartupConfiguration
    {
        private readonly SimInstrument _instrument;

        public SimStartupConfiguration(SimInstrument instrument) : base("ISsiStartupConfiguration")
        {
            _instrument = instrument;
        }

        /// <summary>Only the receiver, often left on a base, starts with external power.</summary>
        public IEnumerable<StartupMode> ListSupportedStartupModes()
        {
            return _instrument is SimTotalStation
                ? new[] { StartupMode.Normal, StartupMode.ResumeLastSession }
                : new[] { StartupMode.Normal, StartupMode.ResumeLastSession, StartupMode.PowerOnWithExternalPower };
        }

        public StartupMode GetStartupMode()
        {
            return _instrument.StartupMode;
        }

        public IAsyncResult BeginSetStartupMode(StartupMode mode, AsyncCallback callback)
        {
            return SimAsync.Run(() =>
            {
                if (!ListSupportedStartupModes().Contains(mode))
                {
                    throw new SsiException(string.Format("The instrument does not support the start-up mode {0}.", mode));
                }

                _instrument.StartupMode = mode;
            }, callback, null);
        }

        public void EndSetStartupMode(IAsyncResult asyncResult)
        {
            SimAsync.End(asyncResult);
        }
    }
}
