/*
 * Shows a green high-power laser target's mode, distance and state, and writes user changes to
 * mode or distance straight back to that target through the control's event handlers.
 */
using System;
using System.Windows.Forms;
using Brimeto.Ssi.Interfaces.TotalStation.Observations;
using Brimeto.Ssi.Interfaces.TotalStation.Targets;

namespace Brimeto.Ssi.SampleApp.Controls.Targets
{
    /// <summary>
    /// This UC demonstrates the IGreenHighPowerLaserTarget implementation
    /// </summary>
    public partial class UCTargetLaser : UserControl, ITargetUC
    {
        public UCTargetLaser()
            : this(null, false)
        {
        }

        
        protected IGreenHighPowerLaserTarget Target { get; private set; }
        
        public UCTargetLaser(IGreenHighPowerLaserTarget target, bool readOnly)
        {
            // Target is assigned before the combo box and numeric control are filled, so the
            // change events raised during setup already have a target to write to.
            Target = target;
            InitializeComponent();
            // The default numeric maximum is 100, and assigning a larger distance to Value would
            // throw.
            numericUpDownDistance.Maximum = decimal.MaxValue;
            comboBoxLaserMode.Enabled = !readOnly;
            comboBoxLaserMode.Items.Add(GreenHighPowerLaserMode.Off);
            comboBoxLaserMode.Items.Add(GreenHighPowerLaserMode.OnFull);
            comboBoxLaserMode.Items.Add(GreenHighPowerLaserMode.OnPartial);
            // Selecting the current mode raises SelectedIndexChanged, which writes the same mode
            // back to the target.
            if (target != null)
                comboBoxLaserMode.SelectedItem = target.LaserMode;

            numericUpDownDistance.Enabled = !readOnly;
            if (target != null)
                numericUpDownDistance.Value = (decimal)target.Distance;

            if (target != null)
                textBoxLaserState.Text = target.State.ToString();
        }

        public bool IsValid
        {
            get { return true; }
        }

        private void comboBoxLaserMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            var laserMode = (GreenHighPowerLaserMode)comboBoxLaserMode.SelectedItem;
            Target.LaserMode = laserMode;
        }

        private void numericUpDownDistance_ValueChanged(object sender, EventArgs e)
        {
            Target.Distance = (double)numericUpDownDistance.Value;        
        }
    }
}
