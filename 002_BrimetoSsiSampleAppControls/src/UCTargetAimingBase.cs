namespace Brimeto.Ssi.SampleApp.Controls
{
    using Brimeto.Ssi.Interfaces.TotalStation.TargetAiming;

    /// <summary>
    /// The base class for all target aiming controls.
    /// </summary>
    internal class UCTargetAimingBase : UCBase<ISsiTargetAimingBeta>
    {
        /// <summary>
        /// Initializes a new instance of the UCTargetAimingBase class.
        /// </summary>
        protected UCTargetAimingBase()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the UCTargetAimingBase class.
        /// </summary>
        /// <param name="status">The status display.</param>
        /// <param name="TargetAiming">The target type beta.</param>
        protected UCTargetAimingBase(IStatusDisplay status, ISsiTargetAimingBeta TargetAiming)
            : base(status, TargetAiming)
        {
        }
    }
}
