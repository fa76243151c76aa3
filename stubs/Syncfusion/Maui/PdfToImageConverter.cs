// Stand-in for the Syncfusion MAUI PDF-to-image converter (Syncfusion.Maui.PdfToImageConverter):
// Load reads a PDF's pages; Convert gives a PNG image of one page at the page's size times the
// scale. A PDF renderer is not rebuilt: the image is a blank white page of that size.
using System.IO;
using System.IO.Compression;
using Syncfusion.Pdf.Parsing;

namespace Syncfusion.Maui.PdfToImageConverter
{
    public class PdfToImageConverter
    {
        private PdfLoadedDocument _document;

        public void Load(Stream inputStream)
        {
            _document = new PdfLoadedDocument(inputStream);
        }

        /// <summary>Image of the page at the 0-based index, as a PNG stream positioned at its start.</summary>
        public Stream Convert(int pageIndex, float scaleFactor)
        {
            var size = _document.Pages[pageIndex].Size;
            var width = Math.Max(1, (int)Math.Ceiling(size.Width * scaleFactor));
            var height = Math.Max(1, (int)Math.Ceiling(size.Height * scaleFactor));

            var image = new MemoryStream();
            image.Write(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A });
            var header = new byte[13];
            WriteInt(header, 0, width);
            WriteInt(header, 4, height);
            header[8] = 8; // 8 bits per sample
            header[9] = 2; // RGB
            WriteChunk(image, "IHDR", header);
            var pixels = new MemoryStream();
            using (var zlib = new ZLibStream(pixels, CompressionLevel.Optimal, true))
            {
                var row = new byte[1 + width * 3];
                Array.Fill(row, (byte)0xFF, 1, width * 3); // filter 0, then white pixels
                for (int y = 0; y < height; y++)
                    zlib.Write(row);
            }
            WriteChunk(image, "IDAT", pixels.ToArray());
            WriteChunk(image, "IEND", new byte[0]);
            image.Position = 0;
            return image;
        }

        private static void WriteChunk(Stream stream, string type, byte[] data)
        {
            var length = new byte[4];
            WriteInt(length, 0, data.Length);
            stream.Write(length);
            var typeAndData = new byte[4 + data.Length];
            for (int i = 0; i < 4; i++)
                typeAndData[i] = (byte)type[i];
            data.CopyTo(typeAndData, 4);
            stream.Write(typeAndData);
            var crc = new byte[4];
            WriteInt(crc, 0, (int)Crc32(typeAndData));
            stream.Write(crc);
        }

        private static void WriteInt(byte[] buffer, int offset, int value)
        {
            buffer[offset] = (byte)(value >> 24);
            buffer[offset + 1] = (byte)(value >> 16);
            buffer[offset + 2] = (byte)(value >> 8);
            buffer[offset + 3] = (byte)value;
        }

        private static uint Crc32(byte[] data)
        {
            uint crc = 0xFFFFFFFF;
            foreach (var b in data)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++)
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
            }
            return crc ^ 0xFFFFFFFF;
        }
    }
}
