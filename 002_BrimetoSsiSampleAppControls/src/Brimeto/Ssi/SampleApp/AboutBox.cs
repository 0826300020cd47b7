/*
 * Builds a fixed, centred dialog entirely in code from the executing assembly's metadata: the
 * product name and version in two labels, plus one OK button that closes it.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Brimeto.Ssi.SampleApp
{
    /// <summary>
    /// Shows the product name and version of the application.
    /// </summary>
    internal class AboutBox : Form
    {
        public AboutBox()
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            // When the assembly has no AssemblyProduct attribute, the product label falls back to
            // the assembly's simple name.
            var product = (AssemblyProductAttribute)System.Attribute.GetCustomAttribute(assembly, typeof(AssemblyProductAttribute));
            Text = "About";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(300, 90);
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Left = 215, Top = 58 };
            Controls.Add(new Label { Name = "Product", Text = product != null ? product.Product : assembly.GetName().Name, Left = 12, Top = 12, Width = 276 });
            Controls.Add(new Label { Name = "Version", Text = "Version " + assembly.GetName().Version, Left = 12, Top = 34, Width = 276 });
            Controls.Add(ok);
            // The one button answers both Enter and Escape, and its DialogResult closes the form
            // when it is shown modally.
            AcceptButton = CancelButton = ok;
        }
    }
}
