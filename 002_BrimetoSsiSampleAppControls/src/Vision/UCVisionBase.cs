/*
 * Vision-specific base control that passes the status display and vision interface on to UCBase.
 */
using Brimeto.Ssi.Interfaces.Vision;

namespace Brimeto.Ssi.SampleApp.Controls.Vision
{
    internal class UCVisionBase : UCBase<ISsiVision>
    {
        public UCVisionBase()
        {
        }

        protected UCVisionBase(IStatusDisplay status, ISsiVision vision)
            : base(status, vision)
        {
        }
    }
}
