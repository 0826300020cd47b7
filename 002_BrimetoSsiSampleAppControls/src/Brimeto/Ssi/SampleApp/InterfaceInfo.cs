/*
 * Untyped base that lets controls be listed by name and built from runtime interface arrays.
 */
using System.Windows.Forms;

namespace Brimeto.Ssi.SampleApp
{
    abstract class InterfaceInfo
    {
        public abstract UserControl CreateControl(IStatusDisplay status, params ISsiInterface[] interfaces);

        public string Name { get; set; }
    }
}
