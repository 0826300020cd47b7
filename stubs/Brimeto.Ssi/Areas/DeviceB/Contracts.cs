// Stand-in for the maker's shared contracts (Brimeto.Contracts): the spatial imaging properties of
// a camera and its pictures (calibration of the camera and where it sits on the instrument).
namespace Brimeto.Contracts.SpatialImaging
{
    public interface IImagePropertyCameraSpecs
    {
        /// <summary>Pixel size in micrometers.</summary>
        double PixelSize { get; }
    }

    public interface IImagePropertyIntrinsic
    {
        int WidthInPixel { get; }

        int HeightInPixel { get; }

        double PrincipalDistanceInPixel { get; }

        double PrincipalPointColumnInPixel { get; }

        double PrincipalPointRowInPixel { get; }
    }

    public interface IImagePropertyIntrinsicDistortion
    {
        double AngularMagnification { get; }

        double AsymmetricCol { get; }

        double AsymmetricRow { get; }

        string Lens { get; }

        double Symmetric2 { get; }

        double Symmetric4 { get; }

        double Symmetric6 { get; }

        double Symmetric8 { get; }
    }

    public interface IImagePropertyIntrinsicImage
    {
        int ImageWidth { get; }

        int ImageHeight { get; }

        int SourceColumnInPixel { get; }

        int SourceRowInPixel { get; }

        int SourceWidthInPixel { get; }

        int SourceHeightInPixel { get; }
    }

    public interface IImagePropertyExtrinsicCameraRelativeToTelescope
    {
        double CameraPositionX { get; }

        double CameraPositionY { get; }

        double CameraPositionZ { get; }

        double CameraRotationX { get; }

        double CameraRotationY { get; }

        double CameraRotationZ { get; }
    }

    public interface IImagePropertyExtrinsicTelescopeRelativeToInstrument
    {
        double PositionX { get; }

        double PositionY { get; }

        double PositionZ { get; }

        double RotationX { get; }

        double RotationY { get; }

        double RotationZ { get; }
    }
}
