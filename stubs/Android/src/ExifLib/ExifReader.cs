// Stand-in for ExifLib (ExifLib.PCL/Standard): reads a JPEG's EXIF orientation tag (0x0112) from its
// APP1 segment. ReadJpeg throws on input that is not a JPEG.
using System;
using System.IO;

namespace ExifLib
{
    /// <summary>Orientation named by where the image's top-left corner is: RightTop (6) needs a 90° turn, BottomRight (3) 180°, LeftBottom (8) 270°.</summary>
    public enum ExifOrientation : ushort
    {
        Undefined = 0,
        BottomRight = 3,
        RightTop = 6,
        LeftBottom = 8
    }

    public class JpegInfo
    {
        public bool IsValid { get; internal set; }
        public bool IsExif { get; internal set; }
        public ExifOrientation Orientation { get; internal set; } = ExifOrientation.Undefined;
        public int Width { get; internal set; }
        public int Height { get; internal set; }
    }

    public static class ExifReader
    {
        public static JpegInfo ReadJpeg(Stream stream)
        {
            var ms = new MemoryStream();
            stream.CopyTo(ms);
            var d = ms.ToArray();
            if (d.Length < 4 || d[0] != 0xFF || d[1] != 0xD8) throw new FormatException("Not a JPEG file");
            var info = new JpegInfo { IsValid = true };
            int i = 2;
            while (i + 4 <= d.Length && d[i] == 0xFF)
            {
                int marker = d[i + 1];
                int len = (d[i + 2] << 8) | d[i + 3];
                if (marker == 0xE1 && i + 10 <= d.Length && d[i + 4] == 'E' && d[i + 5] == 'x' && d[i + 6] == 'i' && d[i + 7] == 'f')
                {
                    info.IsExif = true;
                    ReadTiff(d, i + 10, Math.Min(d.Length, i + 2 + len), info);
                }
                else if (marker is >= 0xC0 and <= 0xC3 && i + 9 <= d.Length)
                {
                    info.Height = (d[i + 5] << 8) | d[i + 6];
                    info.Width = (d[i + 7] << 8) | d[i + 8];
                }
                if (marker == 0xDA) break;
                i += 2 + len;
            }
            return info;
        }

        /// <summary>
        /// Only the orientation tag of the first directory is read; ExifLib also fills its JpegInfo
        /// with other EXIF values, such as camera make, model and dates, which this stub leaves
        /// out.
        /// </summary>
        private static void ReadTiff(byte[] d, int start, int end, JpegInfo info)
        {
            if (start + 8 > end) return;
            bool le = d[start] == 'I';
            int U16(int p) => le ? d[p] | d[p + 1] << 8 : d[p] << 8 | d[p + 1];
            int U32(int p) => le ? d[p] | d[p + 1] << 8 | d[p + 2] << 16 | d[p + 3] << 24 : d[p] << 24 | d[p + 1] << 16 | d[p + 2] << 8 | d[p + 3];
            int ifd = start + U32(start + 4);
            if (ifd + 2 > end) return;
            int count = U16(ifd);
            for (int k = 0; k < count; k++)
            {
                int e = ifd + 2 + k * 12;
                if (e + 12 > end) return;
                if (U16(e) == 0x0112) { info.Orientation = (ExifOrientation)U16(e + 8); return; }
            }
        }
    }
}
