using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;

namespace SanitizerApp.Tests {
    /// <summary>
    /// Builds the pictures that the tests clean.
    /// </summary>
    static class TestFiles {
        public static readonly byte[] PngSignature = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };

        /// <summary>
        /// A JPEG from the platform's encoder with an Exif segment and a comment after SOI.
        /// </summary>
        public static byte[] JpegWithMetadata(int width, int height)
        {
            byte[] jpeg = Encode(width, height, ImageFormat.Jpeg);
            return Concat(jpeg.Take(2).ToArray(), Segment(0xE1, "Exif\0\0secret camera"),
                Segment(0xFE, "secret comment"), jpeg.Skip(2).ToArray());
        }

        /// <summary>
        /// A PNG from the platform's encoder with a tEXt chunk after IHDR.
        /// </summary>
        public static byte[] PngWithText(int width, int height)
        {
            byte[] png = Encode(width, height, ImageFormat.Png);
            // The signature and the 25 bytes of IHDR.
            int afterHeader = PngSignature.Length + 25;
            return Concat(png.Take(afterHeader).ToArray(), Chunk("tEXt", "Author\0secret author"), png.Skip(afterHeader).ToArray());
        }

        public static byte[] Segment(byte marker, string payload)
        {
            int length = payload.Length + 2;
            return Concat(new byte[] { 0xFF, marker, (byte)(length >> 8), (byte)length }, Encoding.ASCII.GetBytes(payload));
        }

        public static byte[] Chunk(string type, string payload)
        {
            byte[] body = Encoding.ASCII.GetBytes(type + payload);
            uint crc = 0xFFFFFFFF;
            foreach (byte b in body)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++)
                    crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
            }
            return Concat(BigEndian((uint)payload.Length), body, BigEndian(~crc));
        }

        public static byte[] Concat(params byte[][] parts)
        {
            return parts.SelectMany(p => p).ToArray();
        }

        /// <summary>
        /// The file as text, one character a byte, to look for metadata in it.
        /// </summary>
        public static string Text(string path)
        {
            return Encoding.GetEncoding("ISO-8859-1").GetString(File.ReadAllBytes(path));
        }

        static byte[] BigEndian(uint value)
        {
            return new[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value };
        }

        static byte[] Encode(int width, int height, ImageFormat format)
        {
            using (Bitmap bitmap = new Bitmap(width, height))
            using (MemoryStream stream = new MemoryStream())
            {
                bitmap.Save(stream, format);
                return stream.ToArray();
            }
        }
    }
}
