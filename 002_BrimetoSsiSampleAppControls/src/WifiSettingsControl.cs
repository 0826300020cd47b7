using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Brimeto.Ssi.Interfaces.WifiConfiguration;

namespace Brimeto.Ssi.SampleApp.Controls
{
    /// <summary>
    /// Shows the parameters of a WiFi mode, one labelled editor per parameter bound to its Value,
    /// and hands back the same, edited parameter objects.
    /// </summary>
    internal class WifiSettingsControl : UserControl
    {
        private List<IWifiParameter> _parameters = new List<IWifiParameter>();

        public WifiSettingsControl(ISsiWifiConfiguration wifiConfiguration)
        {
            AutoScroll = true;
        }

        public WifiMode Mode { get; set; }

        /// <summary>
        /// Kept as a list, since callers may hand over a lazily built sequence that would create new
        /// parameters on every enumeration.
        /// </summary>
        public IEnumerable<IWifiParameter> Parameters
        {
            get { return _parameters; }
            set
            {
                _parameters = (value ?? Enumerable.Empty<IWifiParameter>()).ToList();
                SuspendLayout();
                Controls.Clear();
                var top = 3;
                foreach (var parameter in _parameters)
                {
                    Controls.Add(new Label { Text = parameter.Name + ":", AutoSize = true, Location = new System.Drawing.Point(3, top + 3) });
                    string propName;
                    var editor = CreateControl(parameter, out propName);
                    editor.Location = new System.Drawing.Point(80, top);
                    editor.Width = ClientSize.Width - 85;
                    editor.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                    Controls.Add(editor);
                    // Bound once in place: Mono leaves a binding made before its control had a
                    // parent inactive.
                    if (propName != null)
                    {
                        editor.DataBindings.Add(propName, parameter, "Value");
                    }

                    top += 26;
                }

                ResumeLayout();
            }
        }

        /// <summary>
        /// The editor for the parameter's type, as UCDebugProcedures chooses it: a text box, a check
        /// box or a whole-number spinner, with the property to bind; other types get a note instead.
        /// </summary>
        private static Control CreateControl(IWifiParameter parameter, out string propName)
        {
            propName = null;
            if (parameter.Type == typeof(string))
            {
                propName = "Text";
                return new TextBox { Name = parameter.Name };
            }

            if (parameter.Type == typeof(bool))
            {
                propName = "Checked";
                return new CheckBox { Name = parameter.Name };
            }

            if (parameter.Type == typeof(int))
            {
                propName = "Value";
                return new NumericUpDown { Name = parameter.Name, DecimalPlaces = 0, Minimum = int.MinValue, Maximum = int.MaxValue };
            }

            return new Label { Text = "No control available", AutoSize = true };
        }
    }
}
