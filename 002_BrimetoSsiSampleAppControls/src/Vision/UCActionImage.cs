/*
 * Control for capturing a still image from the assigned camera. Setting Camera caches its image
 * feature, so Camera must be set before either button is used. The Parameters button opens the
 * base dialog with that feature and the current parameters. The Capture button starts an
 * asynchronous capture, and the completion callback returns to the UI thread before it reports the
 * result and hands it on.
 */
using System;
using System.Linq;
using Brimeto.Ssi.Interfaces.Vision;
using Brimeto.Ssi.Interfaces.Vision.Camera;
using Brimeto.Ssi.Interfaces.Vision.CaptureParameter;
using Brimeto.Ssi.Interfaces.Vision.Image;

namespace Brimeto.Ssi.SampleApp.Controls.Vision
{
    /// <summary>
    /// user control for capture image
    /// </summary>
    public partial class UCActionImage : UCActionBase
    {
        private ICameraFeatureImage _image;

        public UCActionImage()
        {
            InitializeComponent();
        }

        public override string Title { get { return "Image"; } }

        public override ICamera Camera
        {
            get { return base.Camera; }
            set
            {
                base.Camera = value;
                // The feature is looked up again on each Camera assignment.
                _image = Camera.GetFeature<ICameraFeatureImage>(CameraFeatureType.Image);
            }
        }

        protected override void UpdateParameters(FormParameters form)
        {
            form.SetParameters(_image, GetCaptureParameters());
        }

        private void BtnParametersClick(object sender, EventArgs e)
        {
            EditImageCaptureParameter();
        }

        private void BtnCaptureImageClick(object sender, EventArgs e)
        {
            // Not enumerated yet; the repository is read when the capture call enumerates the
            // filtered sequence, and only image capture parameters are passed on.
            var param = GetCaptureParameters();
            StatusDisplay.SetOperationBegin("Capture image");
            _image.BeginCaptureImage(
                param.OfType<IImageCaptureParameter>(), 
                OnCaptureImageCompleted, 
                null);
        }

        private void OnCaptureImageCompleted(IAsyncResult result)
        {
            // The callback can arrive on a worker thread, so it re-enters itself on the UI thread
            // before touching the displays.
            if (InvokeRequired)
            {
                Invoke(new AsyncCallback(OnCaptureImageCompleted), new object[] { result });
                return;
            }

            try
            {
                // Failures from ending the capture are caught below and reported.
                var capture = _image.EndCaptureImage(result);
                StatusDisplay.SetOperationSuccess("CaptureImage");
                // Other capture types are reported as a success but are not passed to the handler.
                if (capture.CaptureType == CaptureType.Image)
                    ImageCaptureHandler.HandleImageCapture(Camera, (IImageCapture)capture, true);
            }
            catch (Exception ex)
            {
                StatusDisplay.SetOperationFail("CaptureImage", ex);
            }
        }
    }
}
