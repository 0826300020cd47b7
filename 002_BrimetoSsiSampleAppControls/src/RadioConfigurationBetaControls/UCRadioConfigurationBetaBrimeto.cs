/*
 * Presents a radio configuration as two drop-down lists, air link speed and output power, and
 * keeps them in step with the configuration object. The constructor stores the configuration and
 * locks both lists when read-only. OnLoad then fills each list with the supported values and
 * selects the current one. The two SelectedIndexChanged handlers write every later choice back.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Brimeto.Ssi.Interfaces.RadioConfigurationBeta;

namespace Brimeto.Ssi.SampleApp.Controls.RadioConfigurationBetaControls
{
    public partial class UCRadioConfigurationBetaBrimeto : UserControl, IRadioConfigurationBetaUC
    {
        #region Constructor
        public UCRadioConfigurationBetaBrimeto()
            : this(null, false)
        {

        }

        public UCRadioConfigurationBetaBrimeto(IRadioConfigurationBrimeto radioConfiguration, bool readOnly)
        {
            InitializeComponent();
            RadioConfiguration = radioConfiguration;

            cbAirLinkSpeed.Enabled = !readOnly;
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
                foreach (var speed in RadioConfiguration.ListSupportedSpeedRates())
                {
                    cbAirLinkSpeed.Items.Add(speed);
                }

                // This raises cbAirLinkSpeed_SelectedIndexChanged, which writes the same speed
                // back; a speed missing from the list leaves nothing selected.
                cbAirLinkSpeed.SelectedItem = RadioConfiguration.Speed;

                // populate output power levels
                var outputPowers = RadioConfiguration.ListSupportedOutputPowerModes().ToArray();
                foreach (var outputPower in outputPowers)
                {
                    cbOutputPower.Items.Add(outputPower);
                }

                // With no supported power modes, the list and its label are hidden instead of
                // shown empty.
                if (outputPowers.Any())
                {
                    cbOutputPower.SelectedItem = RadioConfiguration.OutputPower;
                }
                else
                {
                    cbOutputPower.Visible = false;
                    labelOutputPower.Visible = false;
                }
            }
        }
        #endregion

        #region Properties
        public bool isValid
        {
            get { return RadioConfiguration != null; }
        }
        private IRadioConfigurationBrimeto RadioConfiguration { get; set; }
        #endregion

        #region Event Handlers
        private void cbAirLinkSpeed_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Items exist only when a configuration was given, so one is present here; the cast
            // unboxes, so the supported rates must be int values.
            RadioConfiguration.Speed = (int)cbAirLinkSpeed.SelectedItem;
        }

        private void cbOutputPower_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Likewise, the supported output power modes must be double values for this cast to
            // succeed.
            RadioConfiguration.OutputPower = (double)cbOutputPower.SelectedItem;
        }
        #endregion
    }
}
