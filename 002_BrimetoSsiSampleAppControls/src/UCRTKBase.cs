using Brimeto.Ssi.Interfaces.Gnss.Rtk;

namespace Brimeto.Ssi.SampleApp.Controls
{
    /// <summary>
    /// This file has been created, to hide the initializeComponent from the code behind file
    /// </summary>
    internal class UCRTKBase : UCBase<ISsiRtkSurvey>
    {
        /// <summary>
        /// Parameterless constructor for the Windows Forms designer; the protected one binds status
        /// display and RTK survey.
        /// </summary>
        public UCRTKBase()
        { }

        protected UCRTKBase(IStatusDisplay status, ISsiRtkSurvey rtkSurvey)
            :
                base(status, rtkSurvey)
        { }
    }
}
