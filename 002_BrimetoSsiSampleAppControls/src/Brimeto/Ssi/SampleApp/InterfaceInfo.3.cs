/*
 * Same adapter as the one-interface version, for factories taking two interfaces.
 */
using System;
using System.Windows.Forms;

namespace Brimeto.Ssi.SampleApp
{
    class InterfaceInfo<TSsiInterface1, TSsiInterface2> : InterfaceInfo
    {
        public Func<IStatusDisplay, TSsiInterface1, TSsiInterface2, UserControl> Control { get; set; }

        public override UserControl CreateControl(IStatusDisplay status, params ISsiInterface[] interfaces)
        {
            // Order matters: swapped arguments throw even when both types are present, since each
            // position is checked against its own type parameter.
            if (interfaces.Length == 2 && interfaces[0] is TSsiInterface1 && interfaces[1] is TSsiInterface2)
            {
                return Control(status, (TSsiInterface1)interfaces[0], (TSsiInterface2)interfaces[1]);
            }

            throw new ArgumentException("Wrong parameters");
        }
    }
}
