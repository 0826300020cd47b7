using System;
using System.Globalization;
using System.Windows.Forms;
using Brimeto.Ssi.Interfaces.TotalStation.Targets;

namespace Brimeto.Ssi.SampleApp.Controls.Targets
{
    /// <summary>
    /// Edits the settings common to prisms (the prism constant, the target ID where the prism has
    /// one); serves as the editor of every target without an editor of its own. Derived editors
    /// place their own settings below.
    /// </summary>
    internal partial class UCTargetPrismAdvanced : UserControl, ITargetUC
    {
        public UCTargetPrismAdvanced()
            : this(null, false)
        {
        }

        public UCTargetPrismAdvanced(ITarget target, bool readOnly)
        {
            Target = target;
            InitializeComponent();

            var prism = target as IPrismTarget;
            _labelPrismConstant.Visible = _textBoxPrismConstant.Visible = prism != null;
            _labelNoSettings.Visible = target != null && prism == null;
            _textBoxPrismConstant.ReadOnly = readOnly;
            if (prism != null)
            {
                // Writes the same value back through TextChanged.
                _textBoxPrismConstant.Text = (prism.PrismConstant * 1000).ToString("0.0", CultureInfo.CurrentCulture);
            }

            var withId = target as IPrismIdTarget;
            _labelTargetId.Visible = _textBoxTargetId.Visible = withId != null;
            if (withId != null)
            {
                _textBoxTargetId.Text = withId.TargetId.ToString(CultureInfo.CurrentCulture);
            }
        }

        protected ITarget Target { get; private set; }

        /// <summary>
        /// A prism's settings are valid when the prism constant is a number (in millimeters);
        /// targets without prism settings are always valid.
        /// </summary>
        public bool IsValid
        {
            get
            {
                double constant;
                return !(Target is IPrismTarget) || TryParseConstant(out constant);
            }
        }

        private bool TryParseConstant(out double constant)
        {
            return double.TryParse(_textBoxPrismConstant.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out constant);
        }

        private void _textBoxPrismConstant_TextChanged(object sender, EventArgs e)
        {
            double constant;
            var prism = Target as IPrismTarget;
            if (prism != null && TryParseConstant(out constant))
            {
                prism.PrismConstant = constant / 1000;
            }
        }
    }
}
