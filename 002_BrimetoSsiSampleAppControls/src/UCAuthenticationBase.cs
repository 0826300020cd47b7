using Brimeto.Ssi.Interfaces.Authentication;

namespace Brimeto.Ssi.SampleApp.Controls
{
    /// <summary>
    /// Base that binds the authentication panel to its interface; the public parameterless
    /// constructor leaves status and interface unset.
    /// </summary>
    internal class UCAuthenticationBase : UCBase<ISsiAuthentication>
    {
        public UCAuthenticationBase()
        {
        }

        protected UCAuthenticationBase(IStatusDisplay status, ISsiAuthentication authentication)
            : base(status, authentication)
        {
        }
    }
}
