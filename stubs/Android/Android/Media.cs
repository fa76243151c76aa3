// The Android stand-in: Android.Media — ExifInterface reads the orientation tag from a JPEG file's EXIF block.
using System.IO;

namespace Android.Media
{
    public enum Orientation { Undefined = 0, Normal = 1, FlipHorizontal = 2, Rotate180 = 3, FlipVertical = 4, Transpose = 5, Rotate90 = 6, Transverse = 7, Rotate270 = 8 }

    public class ExifInterface : Java.Lang.Object
    {
        public const string TagOrientation = "Orientation";
        private readonly Dictionary<string, int> tags = new Dictionary<string, int>();

        public ExifInterface(string filename)
        {
            if (!File.Exists(filename)) throw new Java.IO.FileNotFoundException(filename);
            var data = File.ReadAllBytes(filename);
            // JPEG segments up to APP1 "Exif\0\0", then the TIFF header and IFD0's entries.
            for (int i = 2; i + 4 < data.Length && data[i] == 0xFF;)
            {
                int marker = data[i + 1], len = data[i + 2] << 8 | data[i + 3];
                if (marker == 0xE1 && i + 10 < data.Length && System.Text.Encoding.ASCII.GetString(data, i + 4, 4) == "Exif") { ReadTiff(data, i + 10); break; }
                if (marker == 0xDA) break;
                i += 2 + len;
            }
        }

        private void ReadTiff(byte[] d, int t)
        {
            bool le = d[t] == 'I';
            int U16(int p) => le ? d[p] | d[p + 1] << 8 : d[p] << 8 | d[p + 1];
            int U32(int p) => le ? d[p] | d[p + 1] << 8 | d[p + 2] << 16 | d[p + 3] << 24 : d[p] << 24 | d[p + 1] << 16 | d[p + 2] << 8 | d[p + 3];
            int ifd = t + U32(t + 4);
            if (ifd + 2 > d.Length) return;
            for (int n = U16(ifd), e = ifd + 2; n > 0 && e + 12 <= d.Length; n--, e += 12)
                if (U16(e) == 0x0112) tags[TagOrientation] = U16(e + 8);
        }

        /// <summary>
        /// Only the orientation entry of IFD0 is kept, so any other tag gives the default here.
        /// Android's ExifInterface reads the file's other tags as well.
        /// </summary>
        public int GetAttributeInt(string tag, int defaultValue) => tags.TryGetValue(tag, out var v) ? v : defaultValue;
    }
}
