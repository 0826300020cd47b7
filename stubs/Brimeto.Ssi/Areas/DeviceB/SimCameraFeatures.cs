// Stand-in for the features of the total station's cameras behind the device SDK's vision
// interface: single pictures, panoramas (a grid of pictures over a frame), a video stream and the
// telescope camera's focus. Work completes on a worker thread; streams run on SimStream.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Brimeto.Ssi.Interfaces;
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
    public class SimImageFeature : ICameraFeatureImage
    {
        private readonly SimCamera _camera;

        public SimImageFeature(SimCamera camera)
        {
            _camera = camera;
        }

        public IEnumerable<ICaptureParameter> GetDefaultCaptureParameters()
        {
            return new ICaptureParameter[]
            {
                new CaptureParameterWhiteBalance { WhiteBalance = WhiteBalanceType.Auto },
                new CaptureParameterBrightness { Brightness = 0 },
                new CaptureParameterImageFormat { Format = ImageFormat.Jpeg, Quality = 90 },
                new CaptureParameterImageResolution { Width = 1024, Height = 768 },
                new CaptureParameterOpticalZoom { ZoomStep = 1 },
            };
        }

        public IAsyncResult BeginCaptureImage(IEnumerable<IImageCaptureParameter> parameters, AsyncCallback callback, object state)
        {
            var given = parameters == null ? new List<ICaptureParameter>() : parameters.Cast<ICaptureParameter>().ToList();
            return SimAsync.Run<IImagePropertyCapture>(() =>
            {
                var settings = SimCaptureSettings.From(GetDefaultCaptureParameters(), given);
                return _camera.Capture(settings, settings.Format, "Image", _camera.Instrument.HorizontalAngle, _camera.Instrument.VerticalAngle);
            }, callback, state, 200);
        }

        public IImagePropertyCapture EndCaptureImage(IAsyncResult asyncResult)
        {
            return SimAsync.End<IImagePropertyCapture>(asyncResult);
        }
    }

    public class SimVideoFeature : ICameraFeatureVideo
    {
        private readonly SimCamera _camera;
        private readonly SimStream _stream = new SimStream();
        private readonly object _lock = new object();
        private SimCaptureSettings _settings;
        private int _frame;

        public SimVideoFeature(SimCamera camera)
        {
            _camera = camera;
            camera.Instrument.OnClose(_stream.Stop);
        }

        public event EventHandler<VideoStreamingUpdateEventArgs> VideoUpdate;

        public event EventHandler<StreamingStateChangedEventArgs> VideoStreamingStateChanged;

        public StreamingState VideoStreamingState
        {
            get { return _stream.IsRunning ? StreamingState.Started : StreamingState.Stopped; }
        }

        public IEnumerable<ICaptureParameter> GetDefaultCaptureParameters()
        {
            return new ICaptureParameter[]
            {
                new CaptureParameterWhiteBalance { WhiteBalance = WhiteBalanceType.Auto },
                new CaptureParameterVideoResolution { Width = 320, Height = 240 },
                new CaptureParameterFrameRateMaximum { FramesPerSecond = 10 },
                new CaptureParameterVideoQuality { Quality = 70 },
                new CaptureParameterVideoDigitalZoom { ZoomStep = 1 },
            };
        }

        public IAsyncResult BeginStartVideo(IEnumerable<IVideoCaptureParameter> parameters, AsyncCallback callback, object state)
        {
            var given = parameters == null ? new List<ICaptureParameter>() : parameters.Cast<ICaptureParameter>().ToList();
            return SimAsync.Run(() =>
            {
                var settings = SimCaptureSettings.From(GetDefaultCaptureParameters(), given);
                lock (_lock)
                {
                    if (_stream.IsRunning)
                    {
                        throw new SsiException("The video is already streaming.");
                    }

                    Stream(settings);
                }

                SimEvents.Raise(VideoStreamingStateChanged, this, new StreamingStateChangedEventArgs(StreamingState.Started));
            }, callback, state);
        }

        public void EndStartVideo(IAsyncResult asyncResult)
        {
            SimAsync.End(asyncResult);
        }

        public IAsyncResult BeginChangeVideo(IEnumerable<IVideoCaptureParameter> parameters, AsyncCallback callback, object state)
        {
            var given = parameters == null ? new List<ICaptureParameter>() : parameters.Cast<ICaptureParameter>().ToList();
            return SimAsync.Run(() =>
            {
                var settings = SimCaptureSettings.From(GetDefaultCaptureParameters(), given);
                lock (_lock)
                {
                    if (!_stream.IsRunning)
                    {
                        throw new SsiException("The video is not streaming.");
                    }

                    Stream(settings);
                }
            }, callback, state);
        }

        public void EndChangeVideo(IAsyncResult asyncResult)
        {
            SimAsync.End(asyncResult);
        }

        public IAsyncResult BeginStopVideo(AsyncCallback callback, object state)
        {
            return SimAsync.Run(() =>
            {
                bool wasRunning;
                lock (_lock)
                {
                    wasRunning = _stream.IsRunning;
                    _stream.Stop();
                }

                if (wasRunning)
                {
                    SimEvents.Raise(VideoStreamingStateChanged, this, new StreamingStateChangedEventArgs(StreamingState.Stopped));
                }
            }, callback, state);
        }

        public void EndStopVideo(IAsyncResult asyncResult)
        {
            SimAsync.End(asyncResult);
        }

        private void Stream(SimCaptureSettings settings)
        {
            _settings = settings;
            _stream.Start((int)Math.Round(1000 / settings.FramesPerSecond), Tick);
        }

        private void Tick()
        {
            SimCaptureSettings settings;
            int frame;
            lock (_lock)
            {
                settings = _settings;
                frame = ++_frame;
            }

            var capture = _camera.Capture(settings, ImageFormat.Jpeg, "Video frame " + frame, _camera.Instrument.HorizontalAngle, _camera.Instrument.VerticalAngle);
            SimEvents.Raise(VideoUpdate, this, new VideoStreamingUpdateEventArgs(capture));
        }
    }

    public class SimPanoramaEstimate : IPanoramaEstimate, ITimeEstimate
    {
        public int Progress { get { return ImagesTotal == 0 ? 0 : ImagesCompleted * 100 / ImagesTotal; } }

        public int ImagesCompleted { get; set; }

        public int ImagesTotal { get; set; }

        public ITimeEstimate TimeEstimate { get { return this; } }

        public TimeSpan TimeElapsed { get; set; }

        public TimeSpan PredictedDuration { get { return TimeSpan.FromMilliseconds(ImagesTotal * SimPanoramaFeature.ImageTime); } }

        public TimeSpan TimeRemaining { get { return PredictedDuration - TimeElapsed; } }
    }

    public class SimPanoramaFeature : ICameraFeaturePanorama
    {
        /// <summary>Time the camera needs for one picture of a panorama, in milliseconds.</summary>
        public const int ImageTime = 250;

        private readonly SimCamera _camera;
        private readonly SimStream _stream = new SimStream();
        private readonly object _lock = new object();
        private PanoramaState _state;
        private SimCaptureSettings _settings;
        private int _columns;
        private int _completed;
        private double _startHa;
        private double _startVa;
        private DateTime _started;

        public SimPanoramaFeature(SimCamera camera)
        {
            _camera = camera;
            camera.Instrument.OnClose(_stream.Stop);
        }

        public event EventHandler<PanoramaStatusUpdateEventArgs> PanoramaStatusUpdate;

        public event EventHandler<PanoramaUpdateEventArgs> PanoramaImage;

        public event EventHandler<PanoramaStateChangedEventArgs> PanoramaStateChanged;

        public PanoramaState State
        {
            get { lock (_lock) { return _state; } }
        }

        public IEnumerable<ICaptureParameter> GetDefaultCaptureParameters()
        {
            return new ICaptureParameter[]
            {
                new CaptureParameterWhiteBalance { WhiteBalance = WhiteBalanceType.Auto },
                new CaptureParameterFrame { Width = 60, Height = 20 },
                new CaptureParameterPanoramaResolution { Width = 320, Height = 240 },
                new CaptureParameterPanoramaOverlap { Overlap = 20 },
                new CaptureParameterPanoramaExposureMode { ExposureMode = ExposureType.Auto },
            };
        }

        public IPanoramaEstimate EstimatePanorama(IEnumerable<IPanoramicCaptureParameter> parameters)
        {
            int columns;
            var settings = Settings(parameters, out columns);
            return new SimPanoramaEstimate { ImagesTotal = Total(settings, columns) };
        }

        public IAsyncResult BeginStartPanorama(IEnumerable<IPanoramicCaptureParameter> parameters, AsyncCallback callback)
        {
            var given = parameters == null ? new List<IPanoramicCaptureParameter>() : parameters.ToList();
            return SimAsync.Run(() =>
            {
                int columns;
                var settings = Settings(given, out columns);
                lock (_lock)
                {
                    if (_state == PanoramaState.Running)
                    {
                        throw new SsiException("A panorama is already running.");
                    }

                    _settings = settings;
                    _columns = columns;
                    _completed = 0;
                    _startHa = _camera.Instrument.HorizontalAngle;
                    _startVa = _camera.Instrument.VerticalAngle;
                    _started = DateTime.Now;
                    _state = PanoramaState.Running;
                    _stream.Start(ImageTime, Tick);
                }

                SimEvents.Raise(PanoramaStateChanged, this, new PanoramaStateChangedEventArgs(PanoramaState.Running));
            }, callback, null);
        }

        public void EndStartPanorama(IAsyncResult asyncResult)
        {
            SimAsync.End(asyncResult);
        }

        public IAsyncResult BeginStopPanorama(AsyncCallback callback)
        {
            return SimAsync.Run(() =>
            {
                lock (_lock)
                {
                    _stream.Stop();
                    if (_state != PanoramaState.Running)
                    {
                        return;
                    }

                    _state = PanoramaState.Stopped;
                }

                SimEvents.Raise(PanoramaStateChanged, this, new PanoramaStateChangedEventArgs(PanoramaState.Stopped));
            }, callback, null);
        }

        public void EndStopPanorama(IAsyncResult asyncResult)
        {
            SimAsync.End(asyncResult);
        }

        private SimCaptureSettings Settings(IEnumerable<IPanoramicCaptureParameter> parameters, out int columns)
        {
            var settings = SimCaptureSettings.From(GetDefaultCaptureParameters(), parameters == null ? null : parameters.Cast<ICaptureParameter>());
            columns = Count(settings.FrameWidth, _camera.FieldOfViewH, settings.Overlap);
            return settings;
        }

        private int Total(SimCaptureSettings settings, int columns)
        {
            return columns * Count(settings.FrameHeight, _camera.FieldOfViewV, settings.Overlap);
        }

        /// <summary>Pictures needed to cover an extent with the given field of view and overlap.</summary>
        private static int Count(double extent, double fieldOfView, int overlap)
        {
            double step = fieldOfView * (100 - overlap) / 100;
            return Math.Max(1, (int)Math.Ceiling((extent - fieldOfView) / step - 1e-9) + 1);
        }

        private void Tick()
        {
            SimCaptureSettings settings;
            int index, total;
            double ha, va;
            SimPanoramaEstimate estimate;
            lock (_lock)
            {
                if (_state != PanoramaState.Running)
                {
                    return;
                }

                settings = _settings;
                index = _completed++;
                total = Total(settings, _columns);
                double step = (100 - settings.Overlap) / 100.0 * Math.PI / 180;
                ha = _startHa + (index % _columns - (_columns - 1) / 2.0) * _camera.FieldOfViewH * step;
                va = _startVa + (index / _columns - (total / _columns - 1) / 2.0) * _camera.FieldOfViewV * step;
                estimate = new SimPanoramaEstimate
                {
                    ImagesCompleted = _completed,
                    ImagesTotal = total,
                    TimeElapsed = DateTime.Now - _started,
                };
                if (_completed == total)
                {
                    _stream.Stop();
                    _state = PanoramaState.Completed;
                }
            }

            var capture = _camera.Capture(settings, ImageFormat.Jpeg, string.Format("Panorama {0}/{1}", index + 1, total), ha, va);
            SimEvents.Raise(PanoramaImage, this, new PanoramaUpdateEventArgs(capture));
            SimEvents.Raise(PanoramaStatusUpdate, this, new PanoramaStatusUpdateEventArgs(estimate));
            if (estimate.ImagesCompleted == total)
            {
                SimEvents.Raise(PanoramaStateChanged, this, new PanoramaStateChangedEventArgs(PanoramaState.Completed));
            }
        }
    }

    public class SimFocusFeature : ICameraFeatureFocus
    {
        /// <summary>Shortest distance the telescope focuses on, in meters.</summary>
        public const double MinimalDistance = 1.5;

        /// <summary>Distance of the far end of the stepper (the longest the panel shows), in meters.</summary>
        public const double MaximalDistance = 9999;

        private readonly object _lock = new object();
        private FocusState _state = FocusState.Focused;
        private FocusMode _mode;
        private double _distance = 100;

        public event EventHandler<FocusStateChangedEventArgs> FocusStateChanged;

        public FocusState CurrentFocusState
        {
            get { lock (_lock) { return _state; } }
        }

        public FocusMode FocusMode
        {
            get { lock (_lock) { return _mode; } }
            set { lock (_lock) { _mode = value; } }
        }

        public int MinimalStepperPosition { get { return 0; } }

        public int MaximalStepperPosition { get { return 2000; } }

        /// <summary>Distance the telescope is focused on, in meters.</summary>
        public double Distance
        {
            get { lock (_lock) { return _distance; } }
        }

        public IAsyncResult BeginFocusToDistance(double distance, AsyncCallback callback)
        {
            return SimAsync.Run(() =>
            {
                if (distance < MinimalDistance || distance > MaximalDistance)
                {
                    throw new SsiException(string.Format("The distance must be {0} to {1} m.", MinimalDistance, MaximalDistance));
                }

                Move(distance);
            }, callback, null);
        }

        public void EndFocusToDistance(IAsyncResult asyncResult)
        {
            SimAsync.End(asyncResult);
        }

        public IAsyncResult BeginSetFocus(int stepperPosition, AsyncCallback callback)
        {
            return SimAsync.Run(() =>
            {
                if (stepperPosition < MinimalStepperPosition || stepperPosition > MaximalStepperPosition)
                {
                    throw new SsiException(string.Format("The stepper position must be {0} to {1}.", MinimalStepperPosition, MaximalStepperPosition));
                }

                Move(ToDistance(stepperPosition));
            }, callback, null);
        }

        public void EndSetFocus(IAsyncResult asyncResult)
        {
            SimAsync.End(asyncResult);
        }

        public IAsyncResult BeginGetFocus(AsyncCallback callback)
        {
            return SimAsync.Run(() => ToStep(Distance), callback, null);
        }

        public int EndGetFocus(IAsyncResult asyncResult)
        {
            return SimAsync.End<int>(asyncResult);
        }

        public IAsyncResult BeginGetCurrentFocusDistance(AsyncCallback callback)
        {
            return SimAsync.Run(() => Distance, callback, null);
        }

        public double EndGetCurrentFocusDistance(IAsyncResult asyncResult)
        {
            return SimAsync.End<double>(asyncResult);
        }

        /// <summary>The stepper runs from the nearest distance (0) to the farthest (maximum), in 1/distance.</summary>
        private int ToStep(double distance)
        {
            double near = 1 / MinimalDistance, far = 1 / MaximalDistance;
            return (int)Math.Round((near - 1 / distance) / (near - far) * MaximalStepperPosition);
        }

        private double ToDistance(int step)
        {
            double near = 1 / MinimalDistance, far = 1 / MaximalDistance;
            return Math.Round(1 / (near - (near - far) * step / MaximalStepperPosition), 2);
        }

        private void Move(double distance)
        {
            SetState(FocusState.Focusing);
            Thread.Sleep(100);
            lock (_lock)
            {
                _distance = distance;
            }

            SetState(FocusState.Focused);
        }

        private void SetState(FocusState state)
        {
            lock (_lock)
            {
                _state = state;
            }

            SimEvents.Raise(FocusStateChanged, this, new FocusStateChangedEventArgs(state));
        }
    }
}
