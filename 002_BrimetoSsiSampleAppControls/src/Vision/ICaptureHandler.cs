/*
 * Handles one image capture from a camera, with a freeze flag passed along.
 */
using Brimeto.Ssi.Interfaces.Vision.Camera;
using Brimeto.Ssi.Interfaces.Vision.Image;

namespace Brimeto.Ssi.SampleApp.Controls.Vision
{
    public interface ICaptureHandler
    {
        void HandleImageCapture(ICamera camera, IImageCapture imageCapture, bool freeze);
    }
}
