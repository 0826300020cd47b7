/*
 * Wraps a one-interface control factory behind the untyped base call, type-checking the arguments
 * first.
 */
using System;
using System.Windows.Forms;

namespace Brimeto.Ssi.SampleApp
{
    class InterfaceInfo<TSsiInterface1> : InterfaceInfo
    {
        public Func<IStatusDisplay, TSsiInterface1, UserControl> Control { get; set; }

        public override UserControl CreateControl(IStatusDisplay status, params ISsiInterface[] interfaces)
        {
            // Requires exactly one argument of the expected type; an empty array or a mismatch
            // throws.
            if (interfaces.Length == 1 && interfaces[0] is TSsiInterface1)
            {
                return Control(status, (TSsiInterface1)interfaces[0]);
            }

            throw new ArgumentException("Wrong parameters");
        }
    }
}
