/*
 * Binds UCBase to ISsiSessionInfo, giving session-info controls a base that takes a status display
 * and that interface.
 */
using Brimeto.Ssi.Interfaces.Gnss.SessionInfo;

namespace Brimeto.Ssi.SampleApp.Controls
{
    internal class UCSessionInfoBase : UCBase<ISsiSessionInfo>
    {
        protected UCSessionInfoBase()
        {
        }

        protected UCSessionInfoBase(IStatusDisplay status, ISsiSessionInfo sessionInfo) : base(status, sessionInfo)
        {
        }
    }
}
