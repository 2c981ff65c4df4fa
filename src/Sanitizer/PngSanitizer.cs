using System;
using System.IO;
using System.Linq;
using System.Text;

namespace Sanitizer {
    /// <summary>
    /// Copies a PNG file without its text, time and Exif chunks.
    /// </summary>
    public class PngSanitizer : ISanitizer {
        static readonly byte[] Signature = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };
        static readonly string[] Metadata = { "tEXt", "zTXt", "iTXt", "tIME", "eXIf" };

        public void Sanitize(string source, string destination)
        {
            byte[] data = File.ReadAllBytes(source);
            if (data.Length < Signature.Length || !Signature.SequenceEqual(data.Take(Signature.Length)))
                throw new InvalidDataException("Not a PNG file.");

            using (MemoryStream output = new MemoryStream())
            {
                output.Write(Signature, 0, Signature.Length);
                int pos = Signature.Length;
                string type = null;
                // IEND closes the image, and whatever comes after it is no part of it.
                while (type != "IEND")
                {
                    if (pos + 12 > data.Length)
                        throw new InvalidDataException("The PNG file is damaged.");

                    // Length, type, data and CRC: the length counts the data alone.
                    long end = pos + 12L + (uint)((data[pos] << 24) | (data[pos + 1] << 16) | (data[pos + 2] << 8) | data[pos + 3]);
                    if (end > data.Length)
                        throw new InvalidDataException("The PNG file is damaged.");

                    type = Encoding.ASCII.GetString(data, pos + 4, 4);
                    if (Array.IndexOf(Metadata, type) < 0)
                        output.Write(data, pos, (int)(end - pos));
                    pos = (int)end;
                }
                File.WriteAllBytes(destination, output.ToArray());
            }
        }
    }
}
