using System.Windows.Forms;
using Brimeto.Ssi.Interfaces.Gnss.ReceiverFiles;

namespace Brimeto.Ssi.SampleApp.Controls
{
    /// <summary>
    /// A component to display some receiver files
    /// </summary>
    internal class UCReceiverFilesBase : UCBase<ISsiReceiverFiles>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        protected UCReceiverFilesBase() { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="status">A status display object.</param>
        /// <param name="receiverFiles">The receiver files object.</param>
        protected UCReceiverFilesBase(IStatusDisplay status, ISsiReceiverFiles receiverFiles) : base(status, receiverFiles) { }
    }
}
