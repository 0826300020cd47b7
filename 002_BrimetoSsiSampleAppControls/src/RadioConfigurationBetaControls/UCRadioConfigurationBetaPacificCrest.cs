/*
 * Edits a radio configuration through three drop-down lists (air link speed, output power,
 * sensitivity) and two check boxes (scrambling, forward error correction). The constructor stores
 * the configuration and disables every input when read-only. OnLoad fills each list with the
 * configuration's supported values and sets the current values, and each change handler writes the
 * new value straight back to the configuration. A list with no supported values keeps nothing
 * selected, and for output power and sensitivity it is also hidden together with its label.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Brimeto.Ssi.Interfaces.RadioConfigurationBeta;

namespace Brimeto.Ssi.SampleApp.Controls.RadioConfigurationBetaControls
{
    public partial class UCRadioConfigurationBetaPacificCrest : UserControl, IRadioConfigurationBetaUC
    {
        #region Constructor
        public UCRadioConfigurationBetaPacificCrest()
            : this(null, false)
        {
            
        }

        public UCRadioConfigurationBetaPacificCrest(IRadioConfigurationPacificCrest rcPacificCrest, bool readOnly)
        {
            InitializeComponent();
            RadioConfiguration = rcPacificCrest;

            cbAirLinkSpeed.Enabled = !readOnly;
            cbSensitivity.Enabled = !readOnly;
            rbScrambler.Enabled = !readOnly;
            rbErrorCorrection.Enabled = !readOnly;
            cbOutputPower.Enabled = !readOnly;
        }
        #endregion

        #region Events Handling
        /// <summary>
        /// Populate controls with config values and their range when loading
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (RadioConfiguration != null)
            {
                // populate communications rate
                var speeds = RadioConfiguration.ListSupportedSpeedRates().ToArray();
                foreach (var speed in speeds)
                {
                    cbAirLinkSpeed.Items.Add(speed);
                }

                // Only select the current speed when rates exist; unlike output power and
                // sensitivity, an empty speed list stays visible.
                if (speeds.Any())
                {
                    cbAirLinkSpeed.SelectedItem = RadioConfiguration.Speed;
                }

                // populate output power levels
                var outputPowers = RadioConfiguration.ListSupportedOutputPowerModes().ToArray();
                foreach (var outputPower in outputPowers)
                {
                    cbOutputPower.Items.Add(outputPower);
                }

                if (outputPowers.Any())
                {
                    // The selection fires cbOutputPower_SelectedIndexChanged, writing the same
                    // value back; a value not in the list leaves nothing selected.
                    cbOutputPower.SelectedItem = RadioConfiguration.OutputPower;
                }
                else
                {
                    cbOutputPower.Visible = false;
                    labelOutputPower.Visible = false;
                }

                // populate sensitivity types
                var sens = RadioConfiguration.ListSupportedSensitivityModes().ToArray();
                foreach (var s in sens)
                {
                    cbSensitivity.Items.Add(s);
                }

                if (sens.Any())
                {
                    cbSensitivity.SelectedItem = RadioConfiguration.Sensitivity;
                }
                else
                {
                    cbSensitivity.Visible = false;
                    labelSensitivity.Visible = false;
                }

                // populate scrambler (0 or 1)
                rbScrambler.Checked = RadioConfiguration.ScramblerOn;

                // populate fec (0 or 1)
                rbErrorCorrection.Checked = RadioConfiguration.ErrorCorrectionOn;
            }
        }
        #endregion

        #region Properties
        public bool isValid
        {
            get { return RadioConfiguration != null; }
        }
        private IRadioConfigurationPacificCrest RadioConfiguration { get; set; }
        #endregion

        #region Event Handlers
        private void cbAirLinkSpeed_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo gets items only when a configuration exists, so this handler always has
            // one to write to; the cast unboxes and needs int items.
            RadioConfiguration.Speed = (int)cbAirLinkSpeed.SelectedItem;
        }

        private void cbSensitivity_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected item must be a boxed RadioSensitivityMode for this cast to succeed.
            RadioConfiguration.Sensitivity = (RadioSensitivityMode)cbSensitivity.SelectedItem;
        }

        private void rbScrambler_CheckedChanged(object sender, EventArgs e)
        {
            // Without a configuration there is nothing to write to.
            if (RadioConfiguration != null)
                RadioConfiguration.ScramblerOn = rbScrambler.Checked;
        }

        private void rbErrorCorrection_CheckedChanged(object sender, EventArgs e)
        {
            // Check boxes stay clickable without a configuration, because the parameterless
            // constructor passes null and does not disable them, so this guard is needed here but
            // not in the combo handlers.
            if (RadioConfiguration != null)
                RadioConfiguration.ErrorCorrectionOn = rbErrorCorrection.Checked;
        }

        private void cbOutputPower_SelectedIndexChanged(object sender, EventArgs e)
        {
            RadioConfiguration.OutputPower = (double)cbOutputPower.SelectedItem;
        }

        #endregion
    }
}
