// Stand-in for the device SDK's connection dialog (Brimeto.Ssi.Components.Controls.Connection):
// offers the sensor's connection types and the parameters of the chosen type.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Brimeto.Ssi.Connection;

namespace Brimeto.Ssi.Components.Controls.Connection
{
    public class ConnectionSettingsDialog : Form
    {
        private readonly ComboBox _type = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Left = 100, Top = 10, Width = 180 };
        private readonly Label _hostLabel = new Label { Text = "Host:", Left = 10, Top = 43, Width = 85 };
        private readonly TextBox _host = new TextBox { Name = "Host", Text = "localhost", Left = 100, Top = 40, Width = 180 };
        private readonly Label _portLabel = new Label { Text = "Port:", Left = 10, Top = 73, Width = 85 };
        private readonly NumericUpDown _port = new NumericUpDown { Name = "Port", Minimum = 0, Maximum = 65535, Value = 5017, Left = 100, Top = 70, Width = 180 };

        public ConnectionSettingsDialog(ISensor sensor)
        {
            Text = "Connection Settings";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(295, 140);
            MinimizeBox = MaximizeBox = false;
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Left = 124, Top = 105 };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Left = 205, Top = 105 };
            AcceptButton = ok;
            CancelButton = cancel;
            Controls.AddRange(new Control[] { new Label { Text = "Connection:", Left = 10, Top = 13, Width = 85 }, _type, _hostLabel, _host, _portLabel, _port, ok, cancel });
            _type.SelectedIndexChanged += (s, e) => ShowParameters();
            foreach (var connectionType in sensor.ListSupportedConnectionTypes())
            {
                _type.Items.Add(connectionType);
            }

            _type.SelectedIndex = 0;
        }

        public ConnectionType ConnectionType
        {
            get { return (ConnectionType)_type.SelectedItem; }
        }

        public IEnumerable<IConnectionParameter> ConnectionParameters
        {
            get
            {
                int port = (int)_port.Value;
                if (ConnectionType == ConnectionType.TcpIp)
                {
                    return new IConnectionParameter[] { new ConnectionParameterIPSettings(_host.Text, port) };
                }

                return new IConnectionParameter[] { new ConnectionParameterSerialSettings(port) };
            }
        }

        private void ShowParameters()
        {
            bool ip = ConnectionType == ConnectionType.TcpIp;
            _host.Visible = _hostLabel.Visible = ip;
            _portLabel.Text = ip ? "Port:" : "COM port:";
            _port.Value = ip ? 5017 : 1;
        }
    }
}
