/*
 * Shows a read-only text summary of either a camera's properties or a captured image's properties
 * in the text box built by InitializeComponent. Both Update overloads move themselves onto the UI
 * thread with Invoke, stop once the control is disposed, and pass the object to a private builder
 * method whose string replaces the whole text box contents. Each builder checks HasProperty before
 * calling GetProperty for every property type, so a missing property adds no line, and appends
 * formatted lines to a StringBuilder. ClearDisplay empties the text box and can also be called
 * from any thread. Exceptions thrown while a string is built are written to Trace and not passed
 * on.
 */
namespace Brimeto.Ssi.SampleApp.Controls.Vision {
    using System;
    using System.Text;
    using System.Windows.Forms;

    using Contracts.SpatialImaging;

    using Interfaces.Vision.Camera;
    using Interfaces.Vision.Image;
    using Interfaces.Vision.Property;
    using System.Diagnostics;

    /// <summary>
    /// Displays all properties for a <see cref="ICamera"/> or <see cref="IImagePropertyCapture"/>.
    /// </summary>
    public partial class UCProperties : UserControl {
        /// <summary>
        /// Initializes a new instance of the <see cref="UCProperties"/> class.
        /// </summary>
        public UCProperties() {
            // This must run before ClearDisplay or either Update overload, because they write to
            // _tbProperties, which is created here.
            InitializeComponent();
        }

        /// <summary>
        /// Clears the display.
        /// </summary>
        /// <remarks>Please note: Don't validate handle created here. It may cause the Control to be frozen</remarks>
        public void ClearDisplay() {
            // in case the call is invoking from another thread, invoke the method
            // will be called again afterwards in the right thread context.
            if (InvokeRequired) {
                // Invoke is synchronous, so the calling thread waits until the UI thread has run
                // this same method. On the UI thread InvokeRequired is false, and execution
                // reaches the assignment below.
                Invoke(new Action(ClearDisplay));
                // Without this return, the worker thread would go on to set the text itself after
                // the marshalled call had already done so.
                return;
            }

            // An empty string clears the text; both Update overloads replace this text in full, so
            // nothing from earlier calls builds up.
            _tbProperties.Text = string.Empty;
        }

        /// <summary>
        /// Update the UI with the properties of the given <paramref name="image"/>.
        /// </summary>
        /// <param name="image">The image with the properties.</param>
        public void Update(IImagePropertyCapture image) {
            // Marshalling happens only while the control is neither disposed nor being disposed.
            // In every other case execution falls through to the IsDisposed check below.
            if (InvokeRequired && !IsDisposed && !Disposing) {
                // The image goes into a one-element argument array and comes back into this same
                // overload on the UI thread. Invoke blocks the caller until the text has been set
                // or the failure has been traced.
                Invoke(new Action<IImagePropertyCapture>(Update), new object[] { image });
                return;
            }

            // Stops both direct calls made after disposal and worker-thread calls that skipped
            // Invoke because the control was already disposed.
            if (IsDisposed) {
                return;
            }

            // The string is built completely before it is assigned. If any getter, cast or format
            // call throws, the assignment never happens and the text box keeps its previous
            // contents.
            try {
                _tbProperties.Text = CreateImagePropertiesString(image);
            }
            catch (Exception ex) {
                // Only the exception message is written to the trace listeners, not the stack
                // trace, and the caller sees no error.
                Trace.WriteLine("Update Properties failed:" + ex.Message);
            }
        }

        /// <summary>
        /// Update the UI with the properties of the given <paramref name="camera"/>.
        /// </summary>
        /// <param name="camera">The camera with the properties.</param>
        public void Update(ICamera camera) {
            // Same marshalling rule as the image overload: Invoke only while the control is alive,
            // otherwise fall through to the disposal check.
            if (InvokeRequired && !IsDisposed && !Disposing) {
                Invoke(new Action<ICamera>(Update), new object[] { camera });
                return;
            }

            // After disposal the text box is not touched.
            if (IsDisposed) {
                return;
            }

            // As in the image overload, a failure leaves the previous text in place because the
            // text is assigned only after the string is built without error.
            try {
                _tbProperties.Text = CreateCameraPropertiesString(camera);
            }
            catch (Exception ex) {
                // Uses the same trace message as the image overload, so the log does not show
                // which overload failed.
                Trace.WriteLine("Update Properties failed:" + ex.Message);
            }
        }

        /// <summary>
        /// Creates the camera properties string.
        /// </summary>
        /// <param name="camera">The camera.</param>
        /// <returns>Camera properties for display.</returns>
        private string CreateCameraPropertiesString(ICamera camera) {
            // Only properties the camera reports add lines. A camera with none of them produces an
            // empty string, which clears the display just as ClearDisplay does.
            var builder = new StringBuilder();

            // Each block follows the same pattern: HasProperty guards the call, and the generic
            // argument of GetProperty must be the interface that matches that CameraPropertyType.
            if (camera.HasProperty(CameraPropertyType.SerialNumber)) {
                var prop = camera.GetProperty<ICameraImagePropertySerialNumber>(CameraPropertyType.SerialNumber);
                builder.AppendLine(string.Format("Serial Number: {0}", prop.SerialNumber));
            }

            if (camera.HasProperty(CameraPropertyType.CameraID)) {
                var prop = camera.GetProperty<ICameraImagePropertyCameraId>(CameraPropertyType.CameraID);
                builder.AppendLine(string.Format("Camera ID: {0}", prop.ID));
            }

            if (camera.HasProperty(CameraPropertyType.Orientation)) {
                var prop = camera.GetProperty<ICameraImagePropertyOrientation>(CameraPropertyType.Orientation);
                builder.AppendLine(string.Format("Orientation: {0}", prop.Orientation));
            }

            if (camera.HasProperty(CameraPropertyType.CalibrationDate)) {
                var prop = camera.GetProperty<ICameraImagePropertyCalibrationDate>(CameraPropertyType.CalibrationDate);
                builder.AppendLine(string.Format("Calibration Date: {0}", prop.CalibrationDate));
            }

            // Calibration adds three lines: a "Calibration:" heading, then the horizontal angle
            // and the vertical angle on separate lines.
            if (camera.HasProperty(CameraPropertyType.Calibration)) {
                var prop = camera.GetProperty<ICameraImagePropertyCalibration>(CameraPropertyType.Calibration);
                builder.AppendLine("Calibration:");
                builder.AppendLine(string.Format("HA: {0}", prop.HorizontalAngle));
                builder.AppendLine(string.Format("VA: {0}", prop.VerticalAngle));
            }

            if (camera.HasProperty(CameraPropertyType.Lens)) {
                var prop = camera.GetProperty<ICameraImagePropertyLens>(CameraPropertyType.Lens);
                builder.AppendLine(string.Format("Lens ID: {0}", prop.LensId));
                builder.AppendLine(string.Format("Lens Model: {0}", prop.LensModel));
            }

            // The camera-spec, intrinsic, distortion and camera-to-telescope blocks use the same
            // property interfaces and labels as the image builder, so the two views print these
            // values in the same way.
            if (camera.HasProperty(CameraPropertyType.CameraSpecs)) {
                var prop = camera.GetProperty<IImagePropertyCameraSpecs>(CameraPropertyType.CameraSpecs);
                builder.AppendLine(string.Format("PixelSize: {0}", prop.PixelSize));
            }

            if (camera.HasProperty(CameraPropertyType.Intrinsic)) {
                var prop = camera.GetProperty<IImagePropertyIntrinsic>(CameraPropertyType.Intrinsic);
                // Width comes before height; for example, 1920 and 1080 print as "Resolution: 1920
                // x 1080".
                builder.AppendLine(string.Format("Resolution: {0} x {1}", prop.WidthInPixel, prop.HeightInPixel));
                builder.AppendLine(string.Format("PrincipalDistance [Pixel]: {0}",
                    prop.PrincipalDistanceInPixel));
                // The column of the principal point comes first, then the row.
                builder.AppendLine(string.Format("PrincipalPoint: {0} x {1}", prop.PrincipalPointColumnInPixel,
                    prop.PrincipalPointRowInPixel));
            }

            if (camera.HasProperty(CameraPropertyType.Distortion)) {
                var distortion = camera.GetProperty<IImagePropertyIntrinsicDistortion>(CameraPropertyType.Distortion);
                builder.AppendLine(string.Format("Angular Magnification: {0}", distortion.AngularMagnification));
                builder.AppendLine(string.Format("Asymmetric distortion: {0} x {1}", distortion.AsymmetricCol,
                    distortion.AsymmetricRow));
                builder.AppendLine(string.Format("Lens: {0}", distortion.Lens));
                // The four symmetric coefficients print on one line, separated by spaces, in order
                // 2, 4, 6, 8.
                builder.AppendLine(string.Format("Symmetric : {0} {1} {2} {3}", distortion.Symmetric2,
                    distortion.Symmetric4, distortion.Symmetric6, distortion.Symmetric8));
            }

            // This is the only extrinsic block for a camera. The telescope-to-instrument values
            // appear only in the image view.
            if (camera.HasProperty(CameraPropertyType.RelativeToTelescope)) {
                var relativ =
                    camera.GetProperty<IImagePropertyExtrinsicCameraRelativeToTelescope>(CameraPropertyType
                        .RelativeToTelescope);
                builder.AppendLine(string.Format("Translation : {0} x {1} x {2}",
                    relativ.CameraPositionX, relativ.CameraPositionY, relativ.CameraPositionZ));
                builder.AppendLine(string.Format("Rotation: {0} x {1} x {2}",
                    relativ.CameraRotationX, relativ.CameraRotationY, relativ.CameraRotationZ));
            }

            // AppendLine ends every line with Environment.NewLine, so the multiline text box shows
            // each entry on its own row, and the text ends with a trailing newline.
            return builder.ToString();
        }

        /// <summary>
        /// Creates the image properties string.
        /// </summary>
        /// <param name="image">The image.</param>
        /// <returns>Image properties for display</returns>
        private string CreateImagePropertiesString(IImagePropertyCapture image) {
            // Unlike the camera builder, this one always writes the section headers and the Time
            // line. An image with no properties still produces a skeleton of headings.
            var builder = new StringBuilder();

            // The cast to IImageCapture happens only when CaptureType is Image. If an object
            // reports Image but does not implement IImageCapture, the cast throws, and Update
            // catches it and traces it.
            if (image.CaptureType == CaptureType.Image) {
                // only capture with image will have width, height and streams
                if (((IImageCapture)image).Stream != null) {
                    builder.AppendLine("=== Image Details ===");
                    builder.AppendLine(string.Format("Dimensions: {0} x {1}", ((IImageCapture)image).Width,
                        ((IImageCapture)image).Height));
                    builder.AppendLine(string.Format("Format: {0}", ((IImageCapture)image).Format));
                }
            }

            // TimeStamp is formatted with its default ToString under the current culture.
            builder.AppendLine(string.Format("Time: {0}", image.TimeStamp));
            builder.AppendLine("=== Exif ===");

            if (image.HasProperty<IImagePropertyJpegSettings>(ImagePropertyType.JpegSettings)) {
                IImagePropertyJpegSettings prop = image.GetProperty<IImagePropertyJpegSettings>(ImagePropertyType.JpegSettings);
                // Quality is multiplied by 100.0 before printing; for example, a Quality of 0.5
                // prints "Jpeg Quality: 50 %".
                builder.AppendLine(string.Format("Jpeg Quality: {0} %", prop.Quality * 100.0));
            }

            if (image.HasProperty<IImagePropertyAperture>(ImagePropertyType.Aperture)) {
                IImagePropertyAperture prop = image.GetProperty<IImagePropertyAperture>(ImagePropertyType.Aperture);
                builder.AppendLine(string.Format("Aperture Focal Number: {0}", prop.FocalNumber));
            }

            if (image.HasProperty<IImagePropertyExposure>(ImagePropertyType.Exposure)) {
                IImagePropertyExposure prop = image.GetProperty<IImagePropertyExposure>(ImagePropertyType.Exposure);
                IExposure exposure = prop.Exposure;
                builder.AppendLine(string.Format("Exposure Type: {0}", exposure.ExposureType));
                // Only a manual exposure has a Milliseconds value, so the cast to IExposureManual
                // is done only after checking the type. Other exposure types print the type line
                // alone.
                if (exposure.ExposureType == ExposureType.Manual) {
                    builder.AppendLine(string.Format("Exposure Time: {0} ms", ((IExposureManual)exposure).Milliseconds));
                }
            }

            if (image.HasProperty<IImagePropertyWhiteBalance>(ImagePropertyType.WhiteBalance)) {
                IImagePropertyWhiteBalance prop = image.GetProperty<IImagePropertyWhiteBalance>(ImagePropertyType.WhiteBalance);
                builder.AppendLine(string.Format("White Balance: {0}", prop.WhiteBalanceType));
            }

            if (image.HasProperty<IImagePropertyExposureCompensation>(ImagePropertyType.ExposureCompensation)) {
                IImagePropertyExposureCompensation prop =
                    image.GetProperty<IImagePropertyExposureCompensation>(ImagePropertyType.ExposureCompensation);
                builder.AppendLine(string.Format("Exposure Compensation: {0}", prop.ExposureValue));
            }

            // This section prints the same fields with the same labels as the camera builder, but
            // looks them up by ImagePropertyType instead of CameraPropertyType.
            builder.AppendLine("=== Camera Properties ===");

            if (image.HasProperty<ICameraImagePropertySerialNumber>(ImagePropertyType.SerialNumber)) {
                ICameraImagePropertySerialNumber prop =
                    image.GetProperty<ICameraImagePropertySerialNumber>(ImagePropertyType.SerialNumber);
                builder.AppendLine(string.Format("Serial Number: {0}", prop.SerialNumber));
            }

            if (image.HasProperty<ICameraImagePropertyCameraId>(ImagePropertyType.CameraID)) {
                ICameraImagePropertyCameraId prop =
                    image.GetProperty<ICameraImagePropertyCameraId>(ImagePropertyType.CameraID);
                builder.AppendLine(string.Format("Camera ID: {0}", prop.ID));
            }

            if (image.HasProperty<ICameraImagePropertyOrientation>(ImagePropertyType.Orientation)) {
                ICameraImagePropertyOrientation prop =
                    image.GetProperty<ICameraImagePropertyOrientation>(ImagePropertyType.Orientation);
                builder.AppendLine(string.Format("Orientation: {0}", prop.Orientation));
            }

            if (image.HasProperty<ICameraImagePropertyCalibrationDate>(ImagePropertyType.CalibrationDate)) {
                ICameraImagePropertyCalibrationDate prop =
                    image.GetProperty<ICameraImagePropertyCalibrationDate>(ImagePropertyType.CalibrationDate);
                builder.AppendLine(string.Format("Calibration Date: {0}", prop.CalibrationDate));
            }

            if (image.HasProperty<ICameraImagePropertyCalibration>(ImagePropertyType.Calibration)) {
                ICameraImagePropertyCalibration prop =
                    image.GetProperty<ICameraImagePropertyCalibration>(ImagePropertyType.Calibration);
                // Same three-line calibration layout as the camera view: the heading, then HA,
                // then VA.
                builder.AppendLine("Calibration:");
                builder.AppendLine(string.Format("HA: {0}", prop.HorizontalAngle));
                builder.AppendLine(string.Format("VA: {0}", prop.VerticalAngle));
            }

            if (image.HasProperty<ICameraImagePropertyLens>(ImagePropertyType.Lens)) {
                ICameraImagePropertyLens prop =
                    image.GetProperty<ICameraImagePropertyLens>(ImagePropertyType.Lens);
                builder.AppendLine(string.Format("Lens ID: {0}", prop.LensId));
                builder.AppendLine(string.Format("Lens Model: {0}", prop.LensModel));
            }

            // The calibration section has subsections marked "= Name =", and each one is written
            // even when its property is missing.
            builder.AppendLine("=== Image Calibration Properties ===");

            builder.AppendLine("= Camera =");
            // The camera subsection can be left with only its heading if neither specs, intrinsics
            // nor distortion are present; it has no heading of its own for distortion.
            if (image.HasProperty<IImagePropertyCameraSpecs>(ImagePropertyType.CameraSpecs)) {
                IImagePropertyCameraSpecs cs = image.GetProperty<IImagePropertyCameraSpecs>(ImagePropertyType.CameraSpecs);
                builder.AppendLine(string.Format("PixelSize: {0}", cs.PixelSize));
            }

            if (image.HasProperty<IImagePropertyIntrinsic>(ImagePropertyType.Intrinsic)) {
                IImagePropertyIntrinsic intri = image.GetProperty<IImagePropertyIntrinsic>(ImagePropertyType.Intrinsic);
                builder.AppendLine(string.Format("Resolution: {0} x {1}", intri.WidthInPixel, intri.HeightInPixel));
                builder.AppendLine(string.Format("PrincipalDistance [Pixel]: {0}", intri.PrincipalDistanceInPixel));
                builder.AppendLine(string.Format("PrincipalPoint: {0} x {1}", intri.PrincipalPointColumnInPixel,
                    intri.PrincipalPointRowInPixel));
            }

            if (image.HasProperty<IImagePropertyIntrinsicDistortion>(ImagePropertyType.Distortion)) {
                IImagePropertyIntrinsicDistortion distortion =
                    image.GetProperty<IImagePropertyIntrinsicDistortion>(ImagePropertyType.Distortion);
                builder.AppendLine(string.Format("Angular Magnification: {0}", distortion.AngularMagnification));
                builder.AppendLine(string.Format("Asymmetric distortion: {0} x {1}", distortion.AsymmetricCol,
                    distortion.AsymmetricRow));
                builder.AppendLine(string.Format("Lens: {0}", distortion.Lens));
                builder.AppendLine(string.Format("Symmetric : {0} {1} {2} {3}", distortion.Symmetric2,
                    distortion.Symmetric4, distortion.Symmetric6, distortion.Symmetric8));
            }

            builder.AppendLine("= Image =");
            // Writes three pairs, each width or column first: the image size, the source offset in
            // pixels, and the source size in pixels.
            if (image.HasProperty<IImagePropertyIntrinsicImage>(ImagePropertyType.IntrinsicImage)) {
                IImagePropertyIntrinsicImage img =
                    image.GetProperty<IImagePropertyIntrinsicImage>(ImagePropertyType.IntrinsicImage);
                builder.AppendLine(string.Format("Size : {0} x {1}",
                    img.ImageWidth, img.ImageHeight));
                builder.AppendLine(string.Format("Source Location: {0} x {1}",
                    img.SourceColumnInPixel, img.SourceRowInPixel));
                builder.AppendLine(string.Format("Source Size: {0} x {1}",
                    img.SourceWidthInPixel, img.SourceHeightInPixel));
            }

            // Telescope-to-instrument uses the Position and Rotation members, while the
            // camera-to-telescope block below uses the CameraPosition and CameraRotation members.
            builder.AppendLine("= Telescope2Instrument =");
            if (image.HasProperty<IImagePropertyExtrinsicTelescopeRelativeToInstrument>(ImagePropertyType.TelescopeRelativeToInstrument)) {
                IImagePropertyExtrinsicTelescopeRelativeToInstrument rel =
                    image.GetProperty<IImagePropertyExtrinsicTelescopeRelativeToInstrument>(ImagePropertyType.TelescopeRelativeToInstrument);
                builder.AppendLine(string.Format("Translation : {0} x {1} x {2}",
                    rel.PositionX, rel.PositionY, rel.PositionZ));
                builder.AppendLine(string.Format("Rotation: {0} x {1} x {2}",
                    rel.RotationX, rel.RotationY, rel.RotationZ));
            }

            builder.AppendLine("= Camera2Telescope =");
            // This block gives the same output as the camera view's RelativeToTelescope block, but
            // it is keyed by CameraRelativeToTelescope.
            if (image.HasProperty<IImagePropertyExtrinsicCameraRelativeToTelescope>(ImagePropertyType.CameraRelativeToTelescope)) {
                IImagePropertyExtrinsicCameraRelativeToTelescope rel =
                    image.GetProperty<IImagePropertyExtrinsicCameraRelativeToTelescope>(ImagePropertyType.CameraRelativeToTelescope);
                builder.AppendLine(string.Format("Translation : {0} x {1} x {2}",
                    rel.CameraPositionX, rel.CameraPositionY, rel.CameraPositionZ));
                builder.AppendLine(string.Format("Rotation: {0} x {1} x {2}",
                    rel.CameraRotationX, rel.CameraRotationY, rel.CameraRotationZ));
            }

            builder.AppendLine("= Flip =");
            // FlipType prints through its default string form.
            if (image.HasProperty<IImagePropertyFlip>(ImagePropertyType.Flip)) {
                IImagePropertyFlip flip =
                    image.GetProperty<IImagePropertyFlip>(ImagePropertyType.Flip);
                builder.AppendLine(string.Format("Flip : {0}",
                    flip.FlipType));
            }

            builder.AppendLine("= Slope Distance =");
            if (image.HasProperty<IImagePropertySlopeDistance>(ImagePropertyType.SlopeDistance)) {
                IImagePropertySlopeDistance dist =
                    image.GetProperty<IImagePropertySlopeDistance>(ImagePropertyType.SlopeDistance);
                // The slope distance prints as a raw value, with no unit added.
                builder.AppendLine(string.Format("Slope Distance : {0}",
                    dist.SlopeDistance));
            }
                                    
            // This one heading covers both the digital and the optical zoom lines that follow; the
            // optical zoom has no heading of its own.
            builder.AppendLine("= Zoom Step =");
            if (image.HasProperty<IImagePropertyDigitalZoomStep>(ImagePropertyType.DigitalZoomStep)) {
                IImagePropertyDigitalZoomStep zoom =
                    image.GetProperty<IImagePropertyDigitalZoomStep>(ImagePropertyType.DigitalZoomStep);
                builder.AppendLine(string.Format("Digital Zoom : {0}", zoom.ZoomStep));
            }
                
            // Either zoom line can appear without the other, because each has its own HasProperty
            // check.
            if (image.HasProperty<IImagePropertyOpticalZoomStep>(ImagePropertyType.OpticalZoomStep)) {
                IImagePropertyOpticalZoomStep zoom =
                    image.GetProperty<IImagePropertyOpticalZoomStep>(ImagePropertyType.OpticalZoomStep);
                builder.AppendLine(string.Format("Optical Zoom : {0}", zoom.ZoomStep));
            }

            // The returned text always holds at least the Time line and all the fixed headers, so
            // an image never leaves the display empty.
            return builder.ToString();
        }
    }
}
