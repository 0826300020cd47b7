using Brimeto.Ssi.Interfaces.TotalStation;

namespace Brimeto.Ssi.SampleApp.Controls
{
    /// <summary>
    /// Base user control implementation dealing with <see cref="ISsiIdleAngles"/> devices.
    /// </summary>
    internal class UCIdleAnglesTotalStationBase : UCBase<ISsiIdleAngles>
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public UCIdleAnglesTotalStationBase()
        {
        }

        /// <summary>
        /// Creates a new instance.
        /// </summary>
        /// <param name="status">The application's status display loggin access.</param>
        /// <param name="idleAngles">The interface type of the driver.</param>
        protected UCIdleAnglesTotalStationBase(IStatusDisplay status, ISsiIdleAngles idleAngles) : 
            base(status, idleAngles)
        {
        }
    }
}
