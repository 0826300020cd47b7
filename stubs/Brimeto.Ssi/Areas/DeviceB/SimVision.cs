// Stand-in for the total station's cameras behind the device SDK's vision interface: two simulated
// cameras whose pictures are plain generated placeholders (a filled bitmap with its settings
// written on it), with the capture parameters applied and the camera's properties attached.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using Brimeto.Contracts.SpatialImaging;
using Brimeto.Ssi.Interfaces;
using Brimeto.Ssi.Interfaces.Vision;
using Brimeto.Ssi.Interfaces.Vision.Camera;
using Brimeto.Ssi.Interfaces.Vision.CaptureParameter;
using Brimeto.Ssi.Interfaces.Vision.Focus;
using Brimeto.Ssi.Interfaces.Vision.Image;
using Brimeto.Ssi.Interfaces.Vision.Panorama;
using Brimeto.Ssi.Interfaces.Vision.Property;
using Brimeto.Ssi.Interfaces.Vision.Video;
using ImageFormat = Brimeto.Ssi.Interfaces.Vision.Image.ImageFormat;

namespace Brimeto.Ssi.Simulation
{
    public class SimVision : SimInterface, ISsiVision
    {
        private readonly List<SimCamera> _cameras = new List<SimCamera>();

        public SimVision(SimTotalStation instrument) : base("ISsiVision")
        {
            _cameras.Add(new SimCamera(instrument, "Overview Camera", 1, 16, 12, false));
            _cameras.Add(new SimCamera(instrument, "Telescope Camera", 2, 1.5, 1.1, true));
        }

        public IEnumerable<CameraInformation> ListAvailableCameras()
        {
            return _cameras.Select(c => c.Information).ToList();
        }

        public ICamera GetCamera(CameraInformation cameraInformation)
        {
            var camera = _cameras.FirstOrDefault(c => cameraInformation != null && c.Information.Name == cameraInformation.Name);
            if (camera == null)
            {
                throw new SsiException("Unknown camera.");
            }

            return camera;
        }
    }

    public class SimCamera : ICamera
    {
        private readonly Dictionary<CameraFeatureType, object> _features = new Dictionary<CameraFeatureType, object>();
        private readonly Dictionary<CameraPropertyType, object> _properties = new Dictionary<CameraPropertyType, object>();

        public SimCamera(SimTotalStation instrument, string name, int id, double fieldOfViewH, double fieldOfViewV, bool telescope)
        {
            Instrument = instrument;
            Information = new CameraInformation(name);
            FieldOfViewH = fieldOfViewH;
            FieldOfViewV = fieldOfViewV;
            Calibration = new SimCameraCalibration(instrument.SerialNumber + "-C" + id, id, telescope ? 2592 : 2048, telescope ? 1944 : 1536, fieldOfViewH);
            foreach (CameraPropertyType property in Enum.GetValues(typeof(CameraPropertyType)))
            {
                _properties[property] = Calibration;
            }

            _features[CameraFeatureType.Image] = new SimImageFeature(this);
            if (!telescope)
            {
                _features[CameraFeatureType.Panoramic] = new SimPanoramaFeature(this);
            }

            _features[CameraFeatureType.Video] = new SimVideoFeature(this);
            if (telescope)
            {
                Focus = new SimFocusFeature();
                _features[CameraFeatureType.Focus] = Focus;
            }
        }

        public SimTotalStation Instrument { get; private set; }

        public CameraInformation Information { get; private set; }

        /// <summary>Field of view in degrees.</summary>
        public double FieldOfViewH { get; private set; }

        public double FieldOfViewV { get; private set; }

        public SimCameraCalibration Calibration { get; private set; }

        public SimFocusFeature Focus { get; private set; }

        public bool HasFeature(CameraFeatureType feature)
        {
            return _features.ContainsKey(feature);
        }

        public T GetFeature<T>(CameraFeatureType feature)
        {
            object found;
            if (!_features.TryGetValue(feature, out found) || !(found is T))
            {
                throw new SsiException(string.Format("The camera has no {0} feature.", feature));
            }

            return (T)found;
        }

        public bool HasProperty(CameraPropertyType property)
        {
            return _properties.ContainsKey(property);
        }

        public T GetProperty<T>(CameraPropertyType property)
        {
            object found;
            if (!_properties.TryGetValue(property, out found) || !(found is T))
            {
                throw new SsiException(string.Format("The camera has no {0} property.", property));
            }

            return (T)found;
        }

        /// <summary>Takes one picture with the given settings; the title names what took it.</summary>
        public SimCapture Capture(SimCaptureSettings settings, ImageFormat format, string title, double ha, double va)
        {
            int width = settings.Width, height = settings.Height;
            var time = DateTime.Now;
            var bytes = SimPicture.Render(width, height, format, settings.Quality, settings.Color(), new[]
            {
                Information.Name + " - " + title,
                string.Format("{0} x {1} {2}", width, height, format),
                string.Format("HA {0:0.0000}°  VA {1:0.0000}°", ha * 180 / Math.PI, va * 180 / Math.PI),
                string.Format("{0:HH:mm:ss.fff}", time),
            });
            var capture = new SimCapture(bytes, width, height, format, time);
            foreach (var type in new[] { ImagePropertyType.SerialNumber, ImagePropertyType.CameraID, ImagePropertyType.Orientation, ImagePropertyType.CalibrationDate, ImagePropertyType.Calibration, ImagePropertyType.Lens, ImagePropertyType.CameraSpecs, ImagePropertyType.Intrinsic, ImagePropertyType.Distortion, ImagePropertyType.CameraRelativeToTelescope })
            {
                capture.Properties[type] = Calibration;
            }

            var image = new SimImageProperties(settings, width, height, Calibration, ha, va, Focus == null ? (double?)null : Focus.Distance);
            if (format == ImageFormat.Jpeg)
            {
                capture.Properties[ImagePropertyType.JpegSettings] = image;
            }

            foreach (var type in new[] { ImagePropertyType.Aperture, ImagePropertyType.Exposure, ImagePropertyType.WhiteBalance, ImagePropertyType.ExposureCompensation, ImagePropertyType.IntrinsicImage, ImagePropertyType.TelescopeRelativeToInstrument, ImagePropertyType.Flip, ImagePropertyType.DigitalZoomStep, ImagePropertyType.OpticalZoomStep })
            {
                capture.Properties[type] = image;
            }

            if (Focus != null)
            {
                capture.Properties[ImagePropertyType.SlopeDistance] = image;
            }

            return capture;
        }
    }

    /// <summary>
    /// The settings a capture is taken with: the camera's defaults, overridden by the capture
    /// parameters given. Invalid values are refused with an SsiException.
    /// </summary>
    public class SimCaptureSettings
    {
        public SimCaptureSettings()
        {
            Format = ImageFormat.Jpeg;
            Quality = 90;
            Width = 640;
            Height = 480;
            OpticalZoom = 1;
            DigitalZoom = 1;
            FramesPerSecond = 10;
            FrameWidth = 60;
            FrameHeight = 20;
            Overlap = 20;
        }

        public WhiteBalanceType WhiteBalance { get; set; }

        public double Brightness { get; set; }

        public ImageFormat Format { get; set; }

        public int Quality { get; set; }

        public int Width { get; set; }

        public int Height { get; set; }

        public int OpticalZoom { get; set; }

        public int DigitalZoom { get; set; }

        public double FramesPerSecond { get; set; }

        public double FrameWidth { get; set; }

        public double FrameHeight { get; set; }

        public int Overlap { get; set; }

        public ExposureType ExposureMode { get; set; }

        public static SimCaptureSettings From(IEnumerable<ICaptureParameter> defaults, IEnumerable<ICaptureParameter> parameters)
        {
            var settings = new SimCaptureSettings();
            foreach (var parameter in defaults.Concat(parameters ?? new ICaptureParameter[0]))
            {
                settings.Apply(parameter);
            }

            settings.Check();
            return settings;
        }

        private void Apply(ICaptureParameter parameter)
        {
            if (parameter is ICaptureParameterWhiteBalance) WhiteBalance = ((ICaptureParameterWhiteBalance)parameter).WhiteBalance;
            if (parameter is ICaptureParameterBrightness) Brightness = ((ICaptureParameterBrightness)parameter).Brightness;
            if (parameter is ICaptureParameterImageFormat)
            {
                Format = ((ICaptureParameterImageFormat)parameter).Format;
                Quality = ((ICaptureParameterImageFormat)parameter).Quality;
            }

            if (parameter is ICaptureParameterVideoQuality) Quality = ((ICaptureParameterVideoQuality)parameter).Quality;
            if (parameter is ICaptureParameterImageResolution) SetSize(((ICaptureParameterImageResolution)parameter).Width, ((ICaptureParameterImageResolution)parameter).Height);
            if (parameter is ICaptureParameterVideoResolution) SetSize(((ICaptureParameterVideoResolution)parameter).Width, ((ICaptureParameterVideoResolution)parameter).Height);
            if (parameter is ICaptureParameterPanoramaResolution) SetSize(((ICaptureParameterPanoramaResolution)parameter).Width, ((ICaptureParameterPanoramaResolution)parameter).Height);
            if (parameter is ICaptureParameterOpticalZoom) OpticalZoom = ((ICaptureParameterOpticalZoom)parameter).ZoomStep;
            if (parameter is ICaptureParameterVideoDigitalZoom) DigitalZoom = ((ICaptureParameterVideoDigitalZoom)parameter).ZoomStep;
            if (parameter is ICaptureParameterFrameRateMaximum) FramesPerSecond = ((ICaptureParameterFrameRateMaximum)parameter).FramesPerSecond;
            if (parameter is ICaptureParameterFrame)
            {
                FrameWidth = ((ICaptureParameterFrame)parameter).Width;
                FrameHeight = ((ICaptureParameterFrame)parameter).Height;
            }

            if (parameter is ICaptureParameterPanoramaOverlap) Overlap = ((ICaptureParameterPanoramaOverlap)parameter).Overlap;
            if (parameter is ICaptureParameterPanoramaExposureMode) ExposureMode = ((ICaptureParameterPanoramaExposureMode)parameter).ExposureMode;
        }

        private void SetSize(int width, int height)
        {
            Width = width;
            Height = height;
        }

        private void Check()
        {
            if (Width < 16 || Width > 4096 || Height < 16 || Height > 4096)
            {
                throw new SsiException(string.Format("Resolution {0} x {1} is not supported (16 to 4096 pixels).", Width, Height));
            }

            if (Quality < 1 || Quality > 100)
            {
                throw new SsiException("Quality must be 1 to 100 %.");
            }

            if (OpticalZoom < 1 || OpticalZoom > 30 || DigitalZoom < 1 || DigitalZoom > 8)
            {
                throw new SsiException("Zoom step out of range (optical 1 to 30, digital 1 to 8).");
            }

            if (FramesPerSecond <= 0 || FramesPerSecond > 30)
            {
                throw new SsiException("Frame rate must be above 0 and at most 30 fps.");
            }

            if (FrameWidth <= 0 || FrameWidth > 360 || FrameHeight <= 0 || FrameHeight > 180 || Overlap < 0 || Overlap > 90)
            {
                throw new SsiException("Panorama frame or overlap out of range.");
            }
        }

        /// <summary>Fill colour of the placeholder picture: the white balance tints it, brightness lightens or darkens it.</summary>
        public Color Color()
        {
            Color basis;
            switch (WhiteBalance)
            {
                case WhiteBalanceType.Daylight: basis = System.Drawing.Color.FromArgb(120, 170, 230); break;
                case WhiteBalanceType.Cloudy: basis = System.Drawing.Color.FromArgb(150, 160, 175); break;
                case WhiteBalanceType.Tungsten: basis = System.Drawing.Color.FromArgb(230, 160, 90); break;
                case WhiteBalanceType.Fluorescent: basis = System.Drawing.Color.FromArgb(150, 210, 160); break;
                default: basis = System.Drawing.Color.FromArgb(140, 170, 200); break;
            }

            double factor = Math.Pow(2, Math.Max(-3, Math.Min(3, Brightness)) / 2);
            Func<int, int> scale = c => (int)Math.Max(0, Math.Min(255, c * factor));
            return System.Drawing.Color.FromArgb(scale(basis.R), scale(basis.G), scale(basis.B));
        }
    }

    /// <summary>Draws the placeholder pictures.</summary>
    public static class SimPicture
    {
        private static readonly object Gdi = new object();

        public static byte[] Render(int width, int height, ImageFormat format, int quality, Color fill, string[] lines)
        {
            lock (Gdi)
            {
                using (var bitmap = new Bitmap(width, height))
                using (var graphics = Graphics.FromImage(bitmap))
                using (var font = new Font(FontFamily.GenericSansSerif, Math.Max(6, height / 20f), GraphicsUnit.Pixel))
                using (var stream = new MemoryStream())
                {
                    graphics.Clear(fill);
                    using (var pen = new Pen(System.Drawing.Color.White, Math.Max(1, width / 320f)))
                    {
                        graphics.DrawLine(pen, width / 2f, height * 0.35f, width / 2f, height * 0.65f);
                        graphics.DrawLine(pen, width * 0.35f, height / 2f, width * 0.65f, height / 2f);
                        graphics.DrawRectangle(pen, 0, 0, width - 1, height - 1);
                    }

                    for (int i = 0; i < lines.Length; i++)
                    {
                        graphics.DrawString(lines[i], font, Brushes.Black, width * 0.05f, height * 0.7f + i * font.Height);
                    }

                    if (format == ImageFormat.Jpeg)
                    {
                        var codec = ImageCodecInfo.GetImageEncoders().First(c => c.FormatID == System.Drawing.Imaging.ImageFormat.Jpeg.Guid);
                        var parameters = new EncoderParameters(1);
                        parameters.Param[0] = new EncoderParameter(Encoder.Quality, (long)quality);
                        bitmap.Save(stream, codec, parameters);
                    }
                    else
                    {
                        bitmap.Save(stream, format == ImageFormat.Png ? System.Drawing.Imaging.ImageFormat.Png : System.Drawing.Imaging.ImageFormat.Bmp);
                    }

                    return stream.ToArray();
                }
            }
        }
    }

    public class SimCapture : IImageCapture
    {
        private readonly byte[] _bytes;

        public SimCapture(byte[] bytes, int width, int height, ImageFormat format, DateTime timeStamp)
        {
            _bytes = bytes;
            Width = width;
            Height = height;
            Format = format;
            TimeStamp = timeStamp;
            Properties = new Dictionary<ImagePropertyType, object>();
        }

        public Dictionary<ImagePropertyType, object> Properties { get; private set; }

        public CaptureType CaptureType { get { return CaptureType.Image; } }

        public DateTime TimeStamp { get; private set; }

        public Stream Stream { get { return new MemoryStream(_bytes, false); } }

        public int Width { get; private set; }

        public int Height { get; private set; }

        public ImageFormat Format { get; private set; }

        public bool HasProperty<T>(ImagePropertyType property)
        {
            object found;
            return Properties.TryGetValue(property, out found) && found is T;
        }

        public T GetProperty<T>(ImagePropertyType property)
        {
            if (!HasProperty<T>(property))
            {
                throw new SsiException(string.Format("The capture has no {0} property.", property));
            }

            return (T)Properties[property];
        }
    }

    /// <summary>The fixed properties of a camera: identity, lens and calibration.</summary>
    public class SimCameraCalibration : ICameraImagePropertySerialNumber, ICameraImagePropertyCameraId, ICameraImagePropertyOrientation,
        ICameraImagePropertyCalibrationDate, ICameraImagePropertyCalibration, ICameraImagePropertyLens, IImagePropertyCameraSpecs,
        IImagePropertyIntrinsic, IImagePropertyIntrinsicDistortion, IImagePropertyExtrinsicCameraRelativeToTelescope
    {
        public SimCameraCalibration(string serialNumber, int id, int width, int height, double fieldOfViewH)
        {
            SerialNumber = serialNumber;
            ID = id;
            WidthInPixel = width;
            HeightInPixel = height;
            PrincipalPointColumnInPixel = width / 2.0;
            PrincipalPointRowInPixel = height / 2.0;
            PrincipalDistanceInPixel = Math.Round(width / 2.0 / Math.Tan(fieldOfViewH / 2 * Math.PI / 180), 1);
            PixelSize = id == 1 ? 2.2 : 1.4;
            LensId = "L-" + id;
            LensModel = id == 1 ? "Wide angle" : "Telescope";
            CameraPositionY = id == 1 ? 0.05 : 0;
        }

        public string SerialNumber { get; private set; }

        public int ID { get; private set; }

        public CameraOrientation Orientation { get { return CameraOrientation.Upright; } }

        public DateTime CalibrationDate { get { return new DateTime(2026, 3, 1); } }

        public double HorizontalAngle { get { return 0.0001; } }

        public double VerticalAngle { get { return -0.0002; } }

        public string LensId { get; private set; }

        public string LensModel { get; private set; }

        public double PixelSize { get; private set; }

        public int WidthInPixel { get; private set; }

        public int HeightInPixel { get; private set; }

        public double PrincipalDistanceInPixel { get; private set; }

        public double PrincipalPointColumnInPixel { get; private set; }

        public double PrincipalPointRowInPixel { get; private set; }

        public double AngularMagnification { get { return 1; } }

        public double AsymmetricCol { get { return 0; } }

        public double AsymmetricRow { get { return 0; } }

        public string Lens { get { return LensModel; } }

        public double Symmetric2 { get { return 0; } }

        public double Symmetric4 { get { return 0; } }

        public double Symmetric6 { get { return 0; } }

        public double Symmetric8 { get { return 0; } }

        public double CameraPositionX { get { return 0; } }

        public double CameraPositionY { get; private set; }

        public double CameraPositionZ { get { return 0; } }

        public double CameraRotationX { get { return 0; } }

        public double CameraRotationY { get { return 0; } }

        public double CameraRotationZ { get { return 0; } }
    }

    /// <summary>The properties of one picture: its settings and the telescope's pointing when taken.</summary>
    public class SimImageProperties : IImagePropertyJpegSettings, IImagePropertyAperture, IImagePropertyExposure, IExposureManual,
        IImagePropertyWhiteBalance, IImagePropertyExposureCompensation, IImagePropertyIntrinsicImage,
        IImagePropertyExtrinsicTelescopeRelativeToInstrument, IImagePropertyFlip, IImagePropertySlopeDistance,
        IImagePropertyDigitalZoomStep, IImagePropertyOpticalZoomStep
    {
        private readonly SimCaptureSettings _settings;

        public SimImageProperties(SimCaptureSettings settings, int width, int height, SimCameraCalibration calibration, double ha, double va, double? distance)
        {
            _settings = settings;
            ImageWidth = width;
            ImageHeight = height;
            SourceWidthInPixel = calibration.WidthInPixel;
            SourceHeightInPixel = calibration.HeightInPixel;
            RotationZ = ha;
            RotationX = va;
            SlopeDistance = distance ?? 0;
        }

        public double Quality { get { return _settings.Quality / 100.0; } }

        public double FocalNumber { get { return 2.8; } }

        public IExposure Exposure { get { return this; } }

        public ExposureType ExposureType { get { return _settings.ExposureMode; } }

        public double Milliseconds { get { return 10; } }

        public WhiteBalanceType WhiteBalanceType { get { return _settings.WhiteBalance; } }

        public double ExposureValue { get { return _settings.Brightness; } }

        public int ImageWidth { get; private set; }

        public int ImageHeight { get; private set; }

        public int SourceColumnInPixel { get { return 0; } }

        public int SourceRowInPixel { get { return 0; } }

        public int SourceWidthInPixel { get; private set; }

        public int SourceHeightInPixel { get; private set; }

        public double PositionX { get { return 0; } }

        public double PositionY { get { return 0; } }

        public double PositionZ { get { return 0; } }

        public double RotationX { get; private set; }

        public double RotationY { get { return 0; } }

        public double RotationZ { get; private set; }

        public FlipType FlipType { get { return FlipType.None; } }

        public double SlopeDistance { get; private set; }

        int IImagePropertyDigitalZoomStep.ZoomStep { get { return _settings.DigitalZoom; } }

        int IImagePropertyOpticalZoomStep.ZoomStep { get { return _settings.OpticalZoom; } }
    }
}
