using System;
using System.Globalization;
using System.Windows.Forms;
using Brimeto.Ssi.Interfaces.Power;

namespace Brimeto.Ssi.SampleApp.Controls.PowerSources
{
    internal partial class UCBatteryPowerSource : PowerSourceControl
    {
        private readonly IBattery _battery;

        public UCBatteryPowerSource(IPowerSource powerSource)
            : base(powerSource)
        {
            // Rejects any source that is not a battery with ArgumentException, so the cast below
            // cannot fail.
            if (!(powerSource is IBattery))
            {
                throw new ArgumentException("Expected IBattery.", "Power source");
            }
            _battery = (IBattery)powerSource;
            InitializeComponent();
        }

        /// <summary>
        /// Updates all controls on the Power Source panel.
        /// </summary>
        public override void UpdateControls()
        {
            _textBoxName.Text = PowerSource.Name;
            _textBoxState.Text = _battery.State.ToString();
            _textBoxChargingState.Text = _battery.ChargingState.ToString();
            // Level follows the user's regional number format.
            _textBoxLevel.Text = _battery.Level.ToString(CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// This is called once the power source container is fully loaded.
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Check the type to update the title
            var type = "Battery";
            // The first matching check wins, so a battery implementing several of these interfaces
            // gets the earliest title. Anything else shows "Battery" instead of the designer's
            // "[Type]".
            if (_battery is IRadioBattery) type = "Radio Battery";
            else if (_battery is IGnssBaseBattery) type = "Gnss Base Battery";
            else if (_battery is IInternalBattery) type = "Internal Battery";
            _groupBoxType.Text = type;
        }
    }
}
