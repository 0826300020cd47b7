/*
 * Ties UCBase to the debug procedures interface, passing the status display and debug procedures
 * through unchanged; a parameterless constructor is also offered.
 */
using System.Windows.Forms;
using Brimeto.Ssi.Interfaces.Debug;

namespace Brimeto.Ssi.SampleApp.Controls
{
    internal class UCDebugProceduresBase : UCBase<ISsiDebugProcedures>
    {
        public UCDebugProceduresBase() {
        }

        public UCDebugProceduresBase(IStatusDisplay status, ISsiDebugProcedures debugProcedures) : base(status, debugProcedures) {
        }
    }
}
