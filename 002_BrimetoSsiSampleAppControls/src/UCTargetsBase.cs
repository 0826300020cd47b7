using Brimeto.Ssi.Interfaces.TotalStation.Targets;

namespace Brimeto.Ssi.SampleApp.Controls
{
    internal class UCTargetsBase : UCBase<ISsiTargets>
    {
        public UCTargetsBase()
        {
        }

        /// <summary>
        /// Passes status and targets straight to UCBase unchanged.
        /// </summary>
        protected UCTargetsBase(IStatusDisplay status, ISsiTargets targets) :
            base(status, targets)
        {
        }
    }
}
