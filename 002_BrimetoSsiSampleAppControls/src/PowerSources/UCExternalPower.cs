/*
 * Shows an external power source's name and state in two read-only text boxes, refreshed whenever
 * UpdateControls is called.
 */
using System.Windows.Forms;
using Brimeto.Ssi.Interfaces.Power;

namespace Brimeto.Ssi.SampleApp.Controls.PowerSources
{
    internal partial class UCExternalPower : PowerSourceControl
    {
        private readonly IExternalPower _externalPower;

        public UCExternalPower(IExternalPower externalPower)
            : base(externalPower)
        {
            _externalPower = externalPower;
            InitializeComponent();
        }

        /// <summary>
        /// Updates all controls on the Power Source panel.
        /// </summary>
        public override void UpdateControls()
        {
            // Reads from the typed field, which holds the same object the constructor passed to
            // the base class.
            _textBoxName.Text = _externalPower.Name;
            _textBoxState.Text = _externalPower.State.ToString();
        }
    }
}
