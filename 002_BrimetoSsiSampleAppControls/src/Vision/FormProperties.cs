/*
 * Dialog showing a camera's properties, filled once when built; Close is the cancel button, so
 * when shown as a dialog, Escape or Close ends it with Cancel.
 */
using System.Drawing;
using System.Windows.Forms;
using Brimeto.Ssi.Interfaces.Vision.Camera;

namespace Brimeto.Ssi.SampleApp.Controls.Vision
{
    /// <summary>
    /// Dialog that shows the properties of a camera.
    /// </summary>
    internal class FormProperties : Form
    {
        private UCProperties _ucProperties;
        private Button _btnClose;

        public FormProperties(ICamera camera)
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates _ucProperties.
            _ucProperties.Update(camera);
        }

        private void InitializeComponent()
        {
            _ucProperties = new UCProperties();
            _btnClose = new Button();
            SuspendLayout();
            // 
            // _ucProperties
            // 
            _ucProperties.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            _ucProperties.Location = new Point(12, 12);
            _ucProperties.Name = "_ucProperties";
            _ucProperties.Size = new Size(360, 300);
            _ucProperties.TabIndex = 0;
            // 
            // _btnClose
            // 
            _btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            _btnClose.DialogResult = DialogResult.Cancel;
            _btnClose.Location = new Point(297, 318);
            _btnClose.Name = "_btnClose";
            _btnClose.Size = new Size(75, 23);
            _btnClose.TabIndex = 1;
            _btnClose.Text = "Close";
            _btnClose.UseVisualStyleBackColor = true;
            // 
            // FormProperties
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = _btnClose;
            ClientSize = new Size(384, 353);
            Controls.Add(_ucProperties);
            Controls.Add(_btnClose);
            Name = "FormProperties";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Camera Properties";
            ResumeLayout(false);
        }
    }
}
