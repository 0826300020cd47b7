using Brimeto.Ssi.Interfaces.Gnss.RtkInitialization;

namespace Brimeto.Ssi.SampleApp.Controls
{
    /// <summary>
    /// Closes UCBase over the RTK initialisation interface; the parameterless constructor exists
    /// for designer use.
    /// </summary>
    internal class UCRtkInitializationBase : UCBase<ISsiRtkInitialization>
    {
        public UCRtkInitializationBase()
        {
        }

        protected UCRtkInitializationBase(IStatusDisplay status, ISsiRtkInitialization rtkInitialization)
            : base(status, rtkInitialization)
        {
        }
    }

    /// <summary>
    /// Panel of the RTK initialisation interface, which offers no member to the application.
    /// </summary>
    internal class UCRtkInitialization : UCRtkInitializationBase
    {
        public UCRtkInitialization(IStatusDisplay status, ISsiRtkInitialization rtkInitialization)
            : base(status, rtkInitialization)
        {
            Name = "UCRtkInitialization";
        }
    }
}
