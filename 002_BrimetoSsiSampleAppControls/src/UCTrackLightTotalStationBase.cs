using Brimeto.Ssi.Interfaces.TotalStation;

namespace Brimeto.Ssi.SampleApp.Controls
{
    /// <summary>
    ///   This file has been created, to hide the initializeComponent from the code behind file
    /// </summary>
    internal class UCTrackLightTotalStationBase : UCBase<ISsiTrackLight>
    {
        /// <summary>
        /// Parameterless constructor for the Windows Forms designer; the protected one supplies
        /// status display and track light.
        /// </summary>
        public UCTrackLightTotalStationBase()
        {
        }

        protected UCTrackLightTotalStationBase(IStatusDisplay status, ISsiTrackLight trackLight)
            : base(status, trackLight)
        {
        }
    }
}
