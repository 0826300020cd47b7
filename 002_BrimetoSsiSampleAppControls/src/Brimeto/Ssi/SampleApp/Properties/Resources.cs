using System.Drawing;
using System.IO;

namespace Brimeto.Ssi.SampleApp.Properties
{
    /// <summary>
    /// The application's resources. The icon is a blank 32x32 placeholder, written as an icon file
    /// in memory.
    /// </summary>
    internal static class Resources
    {
        internal static Icon BrimetoIcon
        {
            get
            {
                const int size = 32;
                var stream = new MemoryStream();
                var writer = new BinaryWriter(stream);
                // Icon directory with one entry: 32x32, 32 bits per pixel, image at offset 22.
                writer.Write((short)0);
                writer.Write((short)1);
                writer.Write((short)1);
                writer.Write((byte)size);
                writer.Write((byte)size);
                writer.Write((short)0);
                writer.Write((short)1);
                writer.Write((short)32);
                writer.Write(40 + size * size * 4 + size * 4);
                writer.Write(22);
                // Bitmap header (height counts the colour and the mask rows), white pixels, empty mask.
                writer.Write(40);
                writer.Write(size);
                writer.Write(size * 2);
                writer.Write((short)1);
                writer.Write((short)32);
                writer.Write(new byte[24]);
                for (var i = 0; i < size * size; i++)
                {
                    writer.Write(unchecked((int)0xFFFFFFFF));
                }

                writer.Write(new byte[size * 4]);
                stream.Position = 0;
                return new Icon(stream);
            }
        }
    }
}
