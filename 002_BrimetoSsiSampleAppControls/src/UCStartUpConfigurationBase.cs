using System.Windows.Forms;
using Brimeto.Ssi.Interfaces.StartupConfiguration;

namespace Brimeto.Ssi.SampleApp.Controls
{
    /// <summary>
    /// Test User Control ISsiStartupConfiguration interface
    /// </summary>
    class UCStartUpConfigurationBase : UCBase<ISsiStartupConfiguration>
    {
        /// <summary>
        /// use this constructor for minimal constraint test
        /// </summary>
        public UCStartUpConfigurationBase()
        {
        }
        /// <summary>
        /// Gives the status display and the startup configuration interface to UCBase for use by
        /// derived panels.
        /// </summary>
        protected UCStartUpConfigurationBase(IStatusDisplay status, ISsiStartupConfiguration startUpConfiguration) : base(status, startUpConfiguration)

        {
        }
    }
}
