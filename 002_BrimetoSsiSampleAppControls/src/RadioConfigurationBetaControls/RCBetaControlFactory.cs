using System;
using System.Windows.Forms;
using Brimeto.Ssi.Interfaces.RadioConfigurationBeta;

namespace Brimeto.Ssi.SampleApp.Controls.RadioConfigurationBetaControls
{
    static class RCBetaControlFactory
    {
        /// <summary>
        /// Builds the sub-panel for the configuration's kind on the same configuration object, so
        /// the sub-panel's edits land in it; the sub-panel fills the panel it is added to.
        /// </summary>
        public static Control CreateRCBetaControl(IRadioConfigurationBeta configuration, bool readOnly)
        {
            Control control;
            if (configuration is IRadioConfigurationPacificCrest)
            {
                control = new UCRadioConfigurationBetaPacificCrest((IRadioConfigurationPacificCrest)configuration, readOnly);
            }
            else if (configuration is IRadioConfigurationBrimeto)
            {
                control = new UCRadioConfigurationBetaBrimeto((IRadioConfigurationBrimeto)configuration, readOnly);
            }
            else
            {
                // A null configuration also reaches here, since 'is' is false for null.
                throw new ArgumentException("Unknown radio configuration.", "configuration");
            }

            control.Dock = DockStyle.Fill;
            return control;
        }
    }
}
