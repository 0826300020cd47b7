using System.Windows.Forms;

namespace Brimeto.Ssi.SampleApp.Controls
{
    /// <summary>
    /// Base of every interface panel: holds the status display and the instrument interface that
    /// the panel works on. Both may be null (the designer's parameterless path).
    /// </summary>
    public class UCBase<T> : UserControl
    {
        protected IStatusDisplay _Status;
        protected T _Interface;

        public UCBase()
        {
        }

        protected UCBase(IStatusDisplay status, T ssiInterface)
        {
            _Status = status;
            _Interface = ssiInterface;
        }
    }
}
