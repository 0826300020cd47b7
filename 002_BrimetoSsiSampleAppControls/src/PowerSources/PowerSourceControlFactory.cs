/*
 * Picks a power source control by testing the source against four interfaces in order, so the
 * first match wins; an unmatched source throws ArgumentException.
 */
using System;
using Brimeto.Ssi.Interfaces.Power;
using Brimeto.Contracts;

namespace Brimeto.Ssi.SampleApp.Controls.PowerSources
{
	static class PowerSourceControlFactory
	{
		public static PowerSourceControl CreatePowerSourceControl(IPowerSource powerSource)
		{
			if (powerSource is IInternalBattery)
			{
				return new UCBatteryPowerSource(powerSource);
			}

			if (powerSource is IRadioBattery)
			{
				return new UCBatteryPowerSource(powerSource);
			}

			if (powerSource is IExternalPower)
			{
				return new UCExternalPower((IExternalPower)powerSource);
			}

			if (powerSource is IGnssBaseBattery)
			{
				return new UCBatteryPowerSource((IGnssBaseBattery) powerSource);
			}

			// A null source also ends here, since every is check is false for null.
			throw new ArgumentException("Unknown power source.", "Power source");
		}
	}
}
