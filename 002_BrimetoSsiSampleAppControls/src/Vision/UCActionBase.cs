/*
 * Base for the camera action controls. The host sets the repository, camera and display properties
 * before use. EditParameter shows a parameters dialog that a subclass fills through
 * UpdateParameters, and on OK it replaces the camera's stored capture parameters with the dialog's
 * result. GetCaptureParameters reads a fixed list of parameter types from the repository for the
 * current camera and skips the ones it doesn't find.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Brimeto.Ssi.Interfaces.Vision.CaptureParameter;
using Brimeto.Ssi.Interfaces.Vision.Camera;

namespace Brimeto.Ssi.SampleApp.Controls.Vision
{
    /// <summary>
    /// base class for actions
    /// </summary>
    public partial class UCActionBase : UserControl, IUCAction
    {
        /// <summary>
        /// Protected, so only derived action controls can create it.
        /// </summary>
        protected UCActionBase()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Default title for subclasses that don't override it.
        /// </summary>
        public virtual string Title { get { return "Unknown"; } }
        /// <summary>
        /// Both EditParameter and GetCaptureParameters use this together with Camera, so set both
        /// before either is called.
        /// </summary>
        public virtual ICameraDataRepository CameraDataRepository { get; set; }
        public virtual ICamera Camera { get; set; }
        public virtual ICaptureHandler ImageCaptureHandler { get; set; }
        public virtual IImageDisplay ImageDisplay { get; set; }
        public virtual IStatusDisplay StatusDisplay { get; set; }

        /// <summary>
        /// Does nothing here; subclasses may override it to react to clicks on the image.
        /// </summary>
        public virtual void OnPixelClicked(double normalizedCol, double normalizedRow)
        {
        }

        protected void EditImageCaptureParameter()
        {
            EditParameter();
        }

        /// <summary>
        /// If the dialog is cancelled, the repository is left as it was.
        /// </summary>
        protected void EditParameter()
        {
            try
            {
                using (FormParameters form = new FormParameters())
                {
                    // The subclass hook fills the form before it is shown.
                    UpdateParameters(form);
                    if (form.ShowDialog() != DialogResult.OK)
                        return;

                    // Clearing first means the stored set is rebuilt from what ApplyChanges
                    // returns rather than merged with older entries.
                    CameraDataRepository.ClearCaptureParameters(Camera);
                    foreach (ICaptureParameter param in form.ApplyChanges())
                        CameraDataRepository.AddOrReplace(param, Camera);
                }
            }
            catch (Exception ex)
            {
                // Any failure while building the dialog, showing it or writing to the repository
                // is reported here and not rethrown.
                StatusDisplay.SetOperationFail("Update Paramter", ex);
            }
        }

        protected virtual void UpdateParameters(FormParameters form) { }

        /// <summary>
        /// Sixteen types in a fixed order, which sets the order GetCaptureParameters yields them
        /// in.
        /// </summary>
        private static IEnumerable<Type> ListSupportedCaptureParameterTypes()
        {
            yield return typeof(ICaptureParameterWhiteBalance);
            yield return typeof(ICaptureParameterSharpness);
            yield return typeof(ICaptureParameterDynamicRange);
            yield return typeof(ICaptureParameterBrightness);
            yield return typeof(ICaptureParameterBrightnessReferenceWindow);
            yield return typeof(ICaptureParameterVideoDigitalZoom);
            yield return typeof(ICaptureParameterImageFormat);
            yield return typeof(ICaptureParameterVideoQuality);
            yield return typeof(ICaptureParameterFrame);
            yield return typeof(ICaptureParameterPanoramaResolution);
            yield return typeof(ICaptureParameterPanoramaOverlap);
            yield return typeof(ICaptureParameterPanoramaExposureMode);
            yield return typeof(ICaptureParameterImageResolution);
            yield return typeof(ICaptureParameterVideoResolution);
            yield return typeof(ICaptureParameterFrameRateMaximum);
            yield return typeof(ICaptureParameterOpticalZoom);
        }

        /// <summary>
        /// Lazy, so the repository is queried again on each enumeration; if only brightness and
        /// image format are stored, it yields those two, brightness first.
        /// </summary>
        protected IEnumerable<ICaptureParameter> GetCaptureParameters()
        {
            foreach (var type in ListSupportedCaptureParameterTypes())
            {
                var param = (ICaptureParameter)CameraDataRepository.GetData(type, Camera);
                // Types with no stored value are skipped.
                if (param != null)
                    yield return param;
            }
        }
    }
}
