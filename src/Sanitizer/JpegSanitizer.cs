using System.IO;

namespace Sanitizer {
    /// <summary>
    /// Copies a JPEG file without its metadata segments.
    /// </summary>
    public class JpegSanitizer : ISanitizer {
        const byte SOS = 0xDA, APP1 = 0xE1, APP13 = 0xED, APP15 = 0xEF, COM = 0xFE;

        public void Sanitize(string source, string destination)
        {
            byte[] data = File.ReadAllBytes(source);
            if (data.Length < 2 || data[0] != 0xFF || data[1] != 0xD8)
                throw new InvalidDataException("Not a JPEG file.");

            using (MemoryStream output = new MemoryStream())
            {
                output.Write(data, 0, 2);
                int pos = 2;
                while (true)
                {
                    if (pos + 4 > data.Length || data[pos] != 0xFF)
                        throw new InvalidDataException("The JPEG file is damaged.");

                    byte marker = data[pos + 1];
                    // The compressed image follows the scan header, so from there on all is copied.
                    if (marker == SOS)
                    {
                        output.Write(data, pos, data.Length - pos);
                        break;
                    }

                    // The length counts its own two bytes but not the marker.
                    int end = pos + 2 + ((data[pos + 2] << 8) | data[pos + 3]);
                    if (end > data.Length)
                        throw new InvalidDataException("The JPEG file is damaged.");

                    // APP1 to APP13 and APP15 hold Exif, XMP, ICC, IPTC and Photoshop blocks, and
                    // COM holds comments. APP0 (JFIF) and APP14 (Adobe, which tells decoders the
                    // color transform) stay.
                    bool metadata = (marker >= APP1 && marker <= APP13) || marker == APP15 || marker == COM;
                    if (!metadata)
                        output.Write(data, pos, end - pos);
                    pos = end;
                }
                File.WriteAllBytes(destination, output.ToArray());
            }
        }
    }
}
