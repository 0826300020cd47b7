/*
 * Builds a two-row panel in code. The PUK box is always read-only and can only be written from
 * outside, while the PIN box is editable unless the constructor gets readOnly true. Both boxes are
 * anchored left and right, so they widen with the control.
 */
using System.Windows.Forms;

namespace Brimeto.Ssi.SampleApp.Controls.Authentication
{
    /// <summary>
    /// Shows an instrument's PUK and PIN; the PIN can be edited unless the control is read-only.
    /// </summary>
    internal class AuthenticationControl : UserControl
    {
        private readonly TextBox textBoxPuk;
        private readonly TextBox textBoxPin;

        public AuthenticationControl(bool readOnly)
        {
            var labelPuk = new Label { Text = "PUK:", AutoSize = true, Location = new System.Drawing.Point(3, 9) };
            var labelPin = new Label { Text = "PIN:", AutoSize = true, Location = new System.Drawing.Point(3, 38) };
            textBoxPuk = new TextBox { Name = "textBoxPuk", ReadOnly = true, Location = new System.Drawing.Point(60, 6), Size = new System.Drawing.Size(180, 20), Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            textBoxPin = new TextBox { Name = "textBoxPin", ReadOnly = readOnly, Location = new System.Drawing.Point(60, 35), Size = new System.Drawing.Size(180, 20), Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            Controls.AddRange(new Control[] { labelPuk, textBoxPuk, labelPin, textBoxPin });
            Size = new System.Drawing.Size(246, 69);
        }

        public string Pin
        {
            get { return textBoxPin.Text; }
            set { textBoxPin.Text = value; }
        }

        public string Puk
        {
            // Puk has only a setter, so the shown PUK cannot be read back through the control.
            set { textBoxPuk.Text = value; }
        }
    }
}
