/*
 * Base control holding one non-null power source, set only by the protected constructor, with a
 * virtual UpdateControls that does nothing until a subclass overrides it.
 */
using System;
using System.Windows.Forms;
using Brimeto.Ssi.Interfaces.Power;
using Brimeto.Contracts;

namespace Brimeto.Ssi.SampleApp.Controls.PowerSources
{
	class PowerSourceControl : UserControl
	{
		protected PowerSourceControl(IPowerSource powerSource)
		{
			if (powerSource == null)
			{
				throw new ArgumentNullException("Power source");
			}

			PowerSource = powerSource;
		}

		PowerSourceControl()
		{
		}

		public IPowerSource PowerSource { get; private set; }

		public virtual void UpdateControls()
		{
		}
	}
}
