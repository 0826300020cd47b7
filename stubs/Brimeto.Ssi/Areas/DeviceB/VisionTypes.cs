// Stand-in for the device SDK's vision interfaces (Brimeto.Ssi.Interfaces.Vision.*): cameras,
// their features (image, panorama, video, focus), capture parameters, captures and their
// properties. The simulated cameras are in SimVision.cs.
using System;
using System.Collections.Generic;
using System.IO;
using Brimeto.Ssi.Interfaces.Vision.Camera;
using Brimeto.Ssi.Interfaces.Vision.CaptureParameter;
using Brimeto.Ssi.Interfaces.Vision.Focus;
using Brimeto.Ssi.Interfaces.Vision.Image;
using Brimeto.Ssi.Interfaces.Vision.Panorama;
using Brimeto.Ssi.Interfaces.Vision.Property;
using Brimeto.Ssi.Interfaces.Vision.Video;

namespace Brimeto.Ssi.Interfaces.Vision
{
    public interface ISsiVision : ISsiInterface
    {
        IEnumerable<CameraInformation> ListAvailableCameras();

        ICamera GetCamera(CameraInformation cameraInformation);
    }

    public class CameraInformation
    {
        public CameraInformation(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}

namespace Brimeto.Ssi.Interfaces.Vision.Camera
{
    public enum CameraFeatureType
    {
        Image,
        Panoramic,
        Video,
        Focus,
    }

    public enum CameraPropertyType
    {
        SerialNumber,
        CameraID,
        Orientation,
        CalibrationDate,
        Calibration,
        Lens,
        CameraSpecs,
        Intrinsic,
        Distortion,
        RelativeToTelescope,
    }

    public interface ICamera
    {
        bool HasFeature(CameraFeatureType feature);

        T GetFeature<T>(CameraFeatureType feature);

        bool HasProperty(CameraPropertyType property);

        T GetProperty<T>(CameraPropertyType property);
    }

    public interface ICameraFeatureImage
    {
        /// <summary>The parameters this feature takes, with the camera's default values.</summary>
        IEnumerable<ICaptureParameter> GetDefaultCaptureParameters();

        IAsyncResult BeginCaptureImage(IEnumerable<IImageCaptureParameter> parameters, AsyncCallback callback, object state);

        IImagePropertyCapture EndCaptureImage(IAsyncResult asyncResult);
    }

    public interface ICameraFeaturePanorama
    {
        event EventHandler<PanoramaStatusUpdateEventArgs> PanoramaStatusUpdate;

        event EventHandler<PanoramaUpdateEventArgs> PanoramaImage;

        event EventHandler<PanoramaStateChangedEventArgs> PanoramaStateChanged;

        PanoramaState State { get; }

        /// <summary>The parameters this feature takes, with the camera's default values.</summary>
        IEnumerable<ICaptureParameter> GetDefaultCaptureParameters();

        IPanoramaEstimate EstimatePanorama(IEnumerable<IPanoramicCaptureParameter> parameters);

        IAsyncResult BeginStartPanorama(IEnumerable<IPanoramicCaptureParameter> parameters, AsyncCallback callback);

        void EndStartPanorama(IAsyncResult asyncResult);

        IAsyncResult BeginStopPanorama(AsyncCallback callback);

        void EndStopPanorama(IAsyncResult asyncResult);
    }

    public interface ICameraFeatureVideo
    {
        event EventHandler<VideoStreamingUpdateEventArgs> VideoUpdate;

        event EventHandler<StreamingStateChangedEventArgs> VideoStreamingStateChanged;

        StreamingState VideoStreamingState { get; }

        /// <summary>The parameters this feature takes, with the camera's default values.</summary>
        IEnumerable<ICaptureParameter> GetDefaultCaptureParameters();

        IAsyncResult BeginStartVideo(IEnumerable<IVideoCaptureParameter> parameters, AsyncCallback callback, object state);

        void EndStartVideo(IAsyncResult asyncResult);

        IAsyncResult BeginStopVideo(AsyncCallback callback, object state);

        void EndStopVideo(IAsyncResult asyncResult);

        IAsyncResult BeginChangeVideo(IEnumerable<IVideoCaptureParameter> parameters, AsyncCallback callback, object state);

        void EndChangeVideo(IAsyncResult asyncResult);
    }

    public interface ICameraFeatureFocus
    {
        event EventHandler<FocusStateChangedEventArgs> FocusStateChanged;

        FocusState CurrentFocusState { get; }

        FocusMode FocusMode { get; set; }

        int MinimalStepperPosition { get; }

        int MaximalStepperPosition { get; }

        IAsyncResult BeginFocusToDistance(double distance, AsyncCallback callback);

        void EndFocusToDistance(IAsyncResult asyncResult);

        IAsyncResult BeginSetFocus(int stepperPosition, AsyncCallback callback);

        void EndSetFocus(IAsyncResult asyncResult);

        IAsyncResult BeginGetFocus(AsyncCallback callback);

        int EndGetFocus(IAsyncResult asyncResult);

        IAsyncResult BeginGetCurrentFocusDistance(AsyncCallback callback);

        double EndGetCurrentFocusDistance(IAsyncResult asyncResult);
    }
}

namespace Brimeto.Ssi.Interfaces.Vision.Focus
{
    public enum FocusMode
    {
        AutoFocus,
        FreeFocus,
    }

    public enum FocusState
    {
        Idle,
        Focusing,
        Focused,
    }

    public class FocusStateChangedEventArgs : EventArgs
    {
        public FocusStateChangedEventArgs(FocusState state)
        {
            State = state;
        }

        public FocusState State { get; private set; }
    }
}

namespace Brimeto.Ssi.Interfaces.Vision.Panorama
{
    public enum PanoramaState
    {
        Idle,
        Running,
        Completed,
        Stopped,
    }

    public interface ITimeEstimate
    {
        TimeSpan TimeElapsed { get; }

        TimeSpan PredictedDuration { get; }

        TimeSpan TimeRemaining { get; }
    }

    public interface IPanoramaEstimate
    {
        /// <summary>Progress in percent, 0 to 100.</summary>
        int Progress { get; }

        int ImagesCompleted { get; }

        int ImagesTotal { get; }

        ITimeEstimate TimeEstimate { get; }
    }

    public class PanoramaStateChangedEventArgs : EventArgs
    {
        public PanoramaStateChangedEventArgs(PanoramaState state)
        {
            State = state;
        }

        public PanoramaState State { get; private set; }
    }

    public class PanoramaStatusUpdateEventArgs : EventArgs
    {
        public PanoramaStatusUpdateEventArgs(IPanoramaEstimate estimate)
        {
            Estimate = estimate;
        }

        public IPanoramaEstimate Estimate { get; private set; }
    }

    public class PanoramaUpdateEventArgs : EventArgs
    {
        public PanoramaUpdateEventArgs(IImageCapture capture)
        {
            Capture = capture;
        }

        public IImageCapture Capture { get; private set; }
    }
}

namespace Brimeto.Ssi.Interfaces.Vision.Video
{
    public class VideoStreamingUpdateEventArgs : EventArgs
    {
        public VideoStreamingUpdateEventArgs(IImagePropertyCapture image)
        {
            Image = image;
        }

        public IImagePropertyCapture Image { get; private set; }
    }
}

namespace Brimeto.Ssi.Interfaces.Vision.Image
{
    /// <summary>
    /// What a capture holds. A successful capture holds its picture, so OK names the same value as
    /// Image.
    /// </summary>
    public enum CaptureType
    {
        Image,
        OK = Image,
    }

    public enum ImagePropertyType
    {
        JpegSettings,
        Aperture,
        Exposure,
        WhiteBalance,
        ExposureCompensation,
        SerialNumber,
        CameraID,
        Orientation,
        CalibrationDate,
        Calibration,
        Lens,
        CameraSpecs,
        Intrinsic,
        Distortion,
        IntrinsicImage,
        TelescopeRelativeToInstrument,
        CameraRelativeToTelescope,
        Flip,
        SlopeDistance,
        DigitalZoomStep,
        OpticalZoomStep,
    }

    public enum ImageFormat
    {
        Jpeg,
        Png,
        Bmp,
    }

    public interface IImagePropertyCapture
    {
        CaptureType CaptureType { get; }

        DateTime TimeStamp { get; }

        bool HasProperty<T>(ImagePropertyType property);

        T GetProperty<T>(ImagePropertyType property);
    }

    public interface IImageCapture : IImagePropertyCapture
    {
        /// <summary>The encoded picture; each read gives a stream positioned at its start.</summary>
        Stream Stream { get; }

        int Width { get; }

        int Height { get; }

        ImageFormat Format { get; }
    }
}

namespace Brimeto.Ssi.Interfaces.Vision.CaptureParameter
{
    public interface ICaptureParameter
    {
    }

    public interface IImageCaptureParameter : ICaptureParameter
    {
    }

    public interface IPanoramicCaptureParameter : ICaptureParameter
    {
    }

    public interface IVideoCaptureParameter : ICaptureParameter
    {
    }

    public interface ICaptureParameterWhiteBalance : ICaptureParameter
    {
        WhiteBalanceType WhiteBalance { get; }
    }

    public interface ICaptureParameterSharpness : ICaptureParameter
    {
    }

    public interface ICaptureParameterDynamicRange : ICaptureParameter
    {
    }

    public interface ICaptureParameterBrightness : ICaptureParameter
    {
        /// <summary>Exposure compensation in EV steps.</summary>
        double Brightness { get; }
    }

    public interface ICaptureParameterBrightnessReferenceWindow : ICaptureParameter
    {
    }

    public interface ICaptureParameterVideoDigitalZoom : ICaptureParameter
    {
        int ZoomStep { get; }
    }

    public interface ICaptureParameterImageFormat : ICaptureParameter
    {
        ImageFormat Format { get; }

        /// <summary>JPEG quality in percent.</summary>
        int Quality { get; }
    }

    public interface ICaptureParameterVideoQuality : ICaptureParameter
    {
        /// <summary>JPEG quality of the frames in percent.</summary>
        int Quality { get; }
    }

    public interface ICaptureParameterFrame : ICaptureParameter
    {
        /// <summary>Horizontal extent of the panorama in degrees.</summary>
        double Width { get; }

        /// <summary>Vertical extent of the panorama in degrees.</summary>
        double Height { get; }
    }

    public interface ICaptureParameterPanoramaResolution : ICaptureParameter
    {
        int Width { get; }

        int Height { get; }
    }

    public interface ICaptureParameterPanoramaOverlap : ICaptureParameter
    {
        /// <summary>Overlap of neighbouring images in percent.</summary>
        int Overlap { get; }
    }

    public interface ICaptureParameterPanoramaExposureMode : ICaptureParameter
    {
        ExposureType ExposureMode { get; }
    }

    public interface ICaptureParameterImageResolution : ICaptureParameter
    {
        int Width { get; }

        int Height { get; }
    }

    public interface ICaptureParameterVideoResolution : ICaptureParameter
    {
        int Width { get; }

        int Height { get; }
    }

    public interface ICaptureParameterFrameRateMaximum : ICaptureParameter
    {
        double FramesPerSecond { get; }
    }

    public interface ICaptureParameterOpticalZoom : ICaptureParameter
    {
        int ZoomStep { get; }
    }

    // Settable parameters, as the cameras offer them with their defaults. One class for each
    // kind of parameter, marked with the features that take it.

    public class CaptureParameterWhiteBalance : ICaptureParameterWhiteBalance, IImageCaptureParameter, IVideoCaptureParameter, IPanoramicCaptureParameter
    {
        public WhiteBalanceType WhiteBalance { get; set; }
    }

    public class CaptureParameterBrightness : ICaptureParameterBrightness, IImageCaptureParameter
    {
        public double Brightness { get; set; }
    }

    public class CaptureParameterImageFormat : ICaptureParameterImageFormat, IImageCaptureParameter
    {
        public ImageFormat Format { get; set; }

        public int Quality { get; set; }
    }

    public class CaptureParameterImageResolution : ICaptureParameterImageResolution, IImageCaptureParameter
    {
        public int Width { get; set; }

        public int Height { get; set; }
    }

    public class CaptureParameterOpticalZoom : ICaptureParameterOpticalZoom, IImageCaptureParameter
    {
        public int ZoomStep { get; set; }
    }

    public class CaptureParameterVideoResolution : ICaptureParameterVideoResolution, IVideoCaptureParameter
    {
        public int Width { get; set; }

        public int Height { get; set; }
    }

    public class CaptureParameterVideoQuality : ICaptureParameterVideoQuality, IVideoCaptureParameter
    {
        public int Quality { get; set; }
    }

    public class CaptureParameterVideoDigitalZoom : ICaptureParameterVideoDigitalZoom, IVideoCaptureParameter
    {
        public int ZoomStep { get; set; }
    }

    public class CaptureParameterFrameRateMaximum : ICaptureParameterFrameRateMaximum, IVideoCaptureParameter
    {
        public double FramesPerSecond { get; set; }
    }

    public class CaptureParameterFrame : ICaptureParameterFrame, IPanoramicCaptureParameter
    {
        public double Width { get; set; }

        public double Height { get; set; }
    }

    public class CaptureParameterPanoramaResolution : ICaptureParameterPanoramaResolution, IPanoramicCaptureParameter
    {
        public int Width { get; set; }

        public int Height { get; set; }
    }

    public class CaptureParameterPanoramaOverlap : ICaptureParameterPanoramaOverlap, IPanoramicCaptureParameter
    {
        public int Overlap { get; set; }
    }

    public class CaptureParameterPanoramaExposureMode : ICaptureParameterPanoramaExposureMode, IPanoramicCaptureParameter
    {
        public ExposureType ExposureMode { get; set; }
    }
}

namespace Brimeto.Ssi.Interfaces.Vision.Property
{
    public enum WhiteBalanceType
    {
        Auto,
        Daylight,
        Cloudy,
        Tungsten,
        Fluorescent,
    }

    public enum ExposureType
    {
        Auto,
        Manual,
    }

    public enum CameraOrientation
    {
        Upright,
        UpsideDown,
    }

    public enum FlipType
    {
        None,
        Horizontal,
        Vertical,
        Both,
    }

    public interface ICameraImagePropertySerialNumber
    {
        string SerialNumber { get; }
    }

    public interface ICameraImagePropertyCameraId
    {
        int ID { get; }
    }

    public interface ICameraImagePropertyOrientation
    {
        CameraOrientation Orientation { get; }
    }

    public interface ICameraImagePropertyCalibrationDate
    {
        DateTime CalibrationDate { get; }
    }

    public interface ICameraImagePropertyCalibration
    {
        /// <summary>Angles in radians.</summary>
        double HorizontalAngle { get; }

        double VerticalAngle { get; }
    }

    public interface ICameraImagePropertyLens
    {
        string LensId { get; }

        string LensModel { get; }
    }

    public interface IImagePropertyJpegSettings
    {
        /// <summary>Quality from 0 to 1.</summary>
        double Quality { get; }
    }

    public interface IImagePropertyAperture
    {
        double FocalNumber { get; }
    }

    public interface IExposure
    {
        ExposureType ExposureType { get; }
    }

    public interface IExposureManual : IExposure
    {
        double Milliseconds { get; }
    }

    public interface IImagePropertyExposure
    {
        IExposure Exposure { get; }
    }

    public interface IImagePropertyWhiteBalance
    {
        WhiteBalanceType WhiteBalanceType { get; }
    }

    public interface IImagePropertyExposureCompensation
    {
        double ExposureValue { get; }
    }

    public interface IImagePropertyFlip
    {
        FlipType FlipType { get; }
    }

    public interface IImagePropertySlopeDistance
    {
        /// <summary>Distance in meters.</summary>
        double SlopeDistance { get; }
    }

    public interface IImagePropertyDigitalZoomStep
    {
        int ZoomStep { get; }
    }

    public interface IImagePropertyOpticalZoomStep
    {
        int ZoomStep { get; }
    }
}
