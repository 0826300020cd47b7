using System.Windows.Forms;
using Brimeto.Ssi.Interfaces.TotalStation.Targets;

namespace Brimeto.Ssi.SampleApp.Controls.Targets
{
	static class TargetControlFactory
	{
		/// <summary>
		/// Returns the editor for the target's kind, always an ITargetUC. Checks run in order and
		/// the first matching interface wins; every other target, null included, gets the generic
		/// editor.
		/// </summary>
		public static Control CreateTargetControl(ITarget target, bool readOnly)
		{
			if (target is IGreenHighPowerLaserTarget)
			{
				return new UCTargetLaser((IGreenHighPowerLaserTarget)target, readOnly);
			}

			if (target is IPrism360DegreeTarget)
			{
				return new UCTargetPrism360Degree((IPrism360DegreeTarget)target, readOnly);
			}

			return new UCTargetPrismAdvanced(target, readOnly);
		}
	}
}
