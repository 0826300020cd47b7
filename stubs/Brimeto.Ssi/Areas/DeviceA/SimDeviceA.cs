// Stand-in for the instruments' device interfaces (debug procedures, service info, firmware update,
// WiFi, radio, authentication, start-up configuration, display): offers them on both simulated
// instruments. The interfaces and their simulated implementations are in the files beside this one.
using Brimeto.Ssi.Interfaces;
using Brimeto.Ssi.Interfaces.Authentication;
using Brimeto.Ssi.Interfaces.Debug;
using Brimeto.Ssi.Interfaces.Display;
using Brimeto.Ssi.Interfaces.RadioConfigurationBeta;
using Brimeto.Ssi.Interfaces.ServiceInfo;
using Brimeto.Ssi.Interfaces.StartupConfiguration;
using Brimeto.Ssi.Interfaces.WifiConfiguration;

namespace Brimeto.Ssi.Simulation
{
    public abstract partial class SimInstrument
    {
        partial void AddDeviceInterfacesA()
        {
            Add<ISsiDebugProcedures>(new SimDebugProcedures(this));
            Add<ISsiServiceInfo>(new SimServiceInfo(this));
            Add<ISsiFirmwareUpdateBeta>(new SimFirmwareUpdate(this));
            Add<ISsiWifiConfiguration>(new SimWifiConfiguration(this));
            Add<ISsiRadioConfigurationBeta>(new SimRadioConfigurationBeta(this));
            Add<ISsiAuthentication>(new SimAuthentication(this));
            Add<ISsiStartupConfiguration>(new SimStartupConfiguration(this));
            Add<ISsiDisplayBeta>(new SimDisplay(this));
        }
    }
}
