/*
 * Servo-typed control base that only forwards the status display and servo to UCBase.
 */
using Brimeto.Ssi.Interfaces.Servo;

namespace Brimeto.Ssi.SampleApp.Controls
{
    internal class UCServoTotalStationBase : UCBase<ISsiServo>
    {
        public UCServoTotalStationBase()
        {
        }

        protected UCServoTotalStationBase(IStatusDisplay status, ISsiServo servo)
            : base(status, servo)
        {
        }
    }
}
