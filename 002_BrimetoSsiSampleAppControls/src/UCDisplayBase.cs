/*
 * Gives display pages a base control over UCBase bound to ISsiDisplayBeta, passing status and
 * display through to it.
 */
using System.Drawing.Imaging;
using System.Windows.Forms;
using Brimeto.Ssi.Interfaces.Display;

namespace Brimeto.Ssi.SampleApp.Controls
{
    class UCDisplayBase : UCBase<ISsiDisplayBeta>
    {
        public UCDisplayBase()
        {
        }

        protected UCDisplayBase(IStatusDisplay status, ISsiDisplayBeta display) : base(status, display)
        {
        }
    }
}
