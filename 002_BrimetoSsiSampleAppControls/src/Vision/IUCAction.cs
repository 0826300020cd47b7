/*
 * A titled camera action panel with settable repository, camera, capture handler, image display
 * and status display, which receives pixel clicks as normalized column and row positions.
 */
using Brimeto.Ssi.Interfaces.Vision.Camera;

namespace Brimeto.Ssi.SampleApp.Controls.Vision
{
    interface IUCAction
    {
        string Title { get; }

        ICameraDataRepository CameraDataRepository { get; set; }

        ICamera Camera { get; set; }

        ICaptureHandler ImageCaptureHandler { get; set; }

        IImageDisplay ImageDisplay { get; set; }

        IStatusDisplay StatusDisplay { get; set; }

        void OnPixelClicked(double normalizedCol, double normalizedRow);
    }
}
