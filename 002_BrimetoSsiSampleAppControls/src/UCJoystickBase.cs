/*
 * A joystick-typed UCBase that hands the status display and joystick interface to it, or is
 * created without them.
 */
using Brimeto.Ssi.Interfaces.Joystick;

namespace Brimeto.Ssi.SampleApp.Controls
{
    internal class UCJoystickBase : UCBase<ISsiJoystick>
    {
        public UCJoystickBase()
        {
        }

        protected UCJoystickBase(IStatusDisplay status, ISsiJoystick joystick)
            : base(status, joystick)
        {
        }
    }
}
