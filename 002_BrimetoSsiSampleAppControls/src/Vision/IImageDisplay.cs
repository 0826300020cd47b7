/*
 * Clears the display or shows a captured image with a freeze time given in msFreeze.
 */
using Brimeto.Ssi.Interfaces.Vision.Image;

namespace Brimeto.Ssi.SampleApp.Controls.Vision
{
    public interface IImageDisplay
    {
        void ClearDisplay();
        void DisplayImage(IImagePropertyCapture image, int msFreeze);
    }
}
