/*
 * Lets the user pick a camera, shows its captures and offers one action tab for each feature the
 * camera reports. Loading fills the camera list and selects the first entry, which raises the
 * selection handler. That handler disposes the previous tabs, clears the display and builds new
 * tabs. Each tab gets the shared repository, the status display, this control as capture handler,
 * the image display and the camera. Captures come back through HandleImageCapture, and clicks on
 * the image are forwarded to every action tab.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Brimeto.Ssi.Interfaces.Vision;
using Brimeto.Ssi.Interfaces.Vision.Camera;
using Brimeto.Ssi.Interfaces.Vision.Image;

namespace Brimeto.Ssi.SampleApp.Controls.Vision
{
    internal class UCVision : UCVisionBase, ICaptureHandler
    {
        /// <summary>
        /// Created once and shared by all action tabs, so it is kept when the camera changes.
        /// </summary>
        private readonly ICameraDataRepository _cameraDataRepository = new CameraDataRepository();
        private readonly IImageDisplay _imageDisplay;

        private IContainer components;
        private TabControl _tcActions;
        private ComboBox _cbCameraIds;
        private Label label1;
        private Button _btnProperties;
        private UCImageDisplay ucImageDisplay1;

        public UCVision(IStatusDisplay status, ISsiVision vision)
            : base(status, vision)
        {
            InitializeComponent();
            _imageDisplay = ucImageDisplay1;
            ucImageDisplay1.PixelClicked += UcImageDisplay1OnPixelClicked;
        }

        private void UcImageDisplay1OnPixelClicked(double normalizedCol, double normalizedRow)
        {
            // Every page is built by InitializeAndAddActionTab with the action control as its only
            // child, which is what makes the cast on Controls[0] hold.
            foreach (TabPage tp in _tcActions.TabPages.Cast<TabPage>().ToArray())
            {
                var action = (IUCAction)tp.Controls[0];
                action.OnPixelClicked(normalizedCol, normalizedRow);
            }
        }

        #region ICaptureHandler implementation
        public void HandleImageCapture(ICamera camera, IImageCapture imageCapture, bool freeze)
        {
            // A null capture clears the shown image instead of displaying anything.
            if (imageCapture == null)
            {
                _imageDisplay.ClearDisplay();
                return;
            }

            // A freeze keeps this frame on screen for 2000 ms; the display skips later frames
            // during that time.
            _imageDisplay.DisplayImage(imageCapture, freeze ? 2000 : 0);
        }
        #endregion ICaptureHandler implementation

        #region EventHandler
        private void UCVisionLoad(object sender, EventArgs e)
        {
            var cameras = _Interface.ListAvailableCameras();
            foreach (var cameraInformation in cameras)
            {
                _cbCameraIds.Items.Add(cameraInformation);
            }
            // Setting the index raises CbCameraIdsSelectedIndexChanged, which builds the tabs for
            // the first camera; with no cameras, no tabs are built.
            if (_cbCameraIds.Items.Count > 0)
            {
                _cbCameraIds.SelectedIndex = 0;
            }
        }

        private void BtnPropertiesClick(object sender, EventArgs e)
        {
            var cameraInformation = (CameraInformation) _cbCameraIds.SelectedItem;
            // With no cameras nothing is selected, so there is no camera to show.
            if (cameraInformation == null)
            {
                return;
            }
            var camera = _Interface.GetCamera(cameraInformation);

            using (var dialog = new FormProperties(camera))
            {
                dialog.ShowDialog();
            }
        }

        private void CbCameraIdsSelectedIndexChanged(object sender, EventArgs e)
        {
            var cameraInformation = (CameraInformation)_cbCameraIds.SelectedItem;

            // Clear actions tabpages
            foreach (TabPage tp in _tcActions.TabPages.Cast<TabPage>().ToArray())
            {
                foreach (Control c in tp.Controls)
                {
                    c.Dispose();
                }
                tp.Dispose();
            }
            _tcActions.TabPages.Clear();

            ICamera camera = _Interface.GetCamera(cameraInformation);

            // Clears the previous camera's image before the new tabs are added.
            InitializeImageDisplay();

            // The order of these checks sets the tab order: Image, Panoramic, Video, Focus. A
            // camera with none of these features gets no tabs.
            if (camera.HasFeature(CameraFeatureType.Image))
            {
                InitializeAndAddActionTab(camera, new UCActionImage());
            }
            if (camera.HasFeature(CameraFeatureType.Panoramic))
            {
                InitializeAndAddActionTab(camera, new UCActionPanoramic());
            }
            if (camera.HasFeature(CameraFeatureType.Video))
            {
                InitializeAndAddActionTab(camera, new UCActionVideo());
            }
            if (camera.HasFeature(CameraFeatureType.Focus))
            {
                InitializeAndAddActionTab(camera, new UCActionFocus());
            }
        }
        #endregion

        private void InitializeImageDisplay()
        {
            _imageDisplay.ClearDisplay();
        }

        private void InitializeAndAddActionTab(ICamera camera, IUCAction ucAction)
        {
            var control = ucAction as Control;
            if (control == null)
            {
                // A tab can only host a control, so a non-control action is rejected before any
                // dependency is assigned to it.
                throw new InvalidOperationException("ucAction must be a control.");
            }

            control.Dock = DockStyle.Fill;

            // All dependencies, with the camera last, are set before the page is added to the tab
            // control.
            ucAction.CameraDataRepository = _cameraDataRepository;
            ucAction.StatusDisplay = _Status;
            ucAction.ImageCaptureHandler = this;
            ucAction.ImageDisplay = _imageDisplay;
            ucAction.Camera = camera;

            var tabPage = new TabPage(ucAction.Title);
            tabPage.Controls.Add(control);
            _tcActions.TabPages.Add(tabPage);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires the selection, button and Load handlers; the Load handler is what first fills the
        /// camera list.
        /// </summary>
        private void InitializeComponent()
        {
            _tcActions = new TabControl();
            _cbCameraIds = new ComboBox();
            label1 = new Label();
            _btnProperties = new Button();
            ucImageDisplay1 = new UCImageDisplay();
            SuspendLayout();
            // 
            // _tcActions
            // 
            _tcActions.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            _tcActions.Location = new Point(11, 240);
            _tcActions.Name = "_tcActions";
            _tcActions.SelectedIndex = 0;
            _tcActions.Size = new Size(530, 165);
            _tcActions.TabIndex = 9;
            // 
            // _cbCameraIds
            // 
            _cbCameraIds.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            _cbCameraIds.DisplayMember = "Name";
            _cbCameraIds.DropDownStyle = ComboBoxStyle.DropDownList;
            _cbCameraIds.FormattingEnabled = true;
            _cbCameraIds.Location = new Point(69, 3);
            _cbCameraIds.Name = "_cbCameraIds";
            _cbCameraIds.Size = new Size(391, 21);
            _cbCameraIds.TabIndex = 8;
            _cbCameraIds.SelectedIndexChanged += CbCameraIdsSelectedIndexChanged;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(12, 6);
            label1.Name = "label1";
            label1.Size = new Size(51, 13);
            label1.TabIndex = 7;
            label1.Text = "Cameras:";
            // 
            // _btnProperties
            // 
            _btnProperties.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            _btnProperties.Enabled = true;
            _btnProperties.Location = new Point(466, 1);
            _btnProperties.Name = "_btnProperties";
            _btnProperties.Size = new Size(75, 23);
            _btnProperties.TabIndex = 13;
            _btnProperties.Text = "Properties ...";
            _btnProperties.UseVisualStyleBackColor = true;
            _btnProperties.Click += BtnPropertiesClick;
            // 
            // ucImageDisplay1
            // 
            ucImageDisplay1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            ucImageDisplay1.Location = new Point(11, 30);
            ucImageDisplay1.Name = "ucImageDisplay1";
            ucImageDisplay1.Size = new Size(530, 204);
            ucImageDisplay1.TabIndex = 14;
            // 
            // UCVision
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(ucImageDisplay1);
            Controls.Add(_btnProperties);
            Controls.Add(_tcActions);
            Controls.Add(_cbCameraIds);
            Controls.Add(label1);
            Name = "UCVision";
            Size = new Size(544, 408);
            Load += UCVisionLoad;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
