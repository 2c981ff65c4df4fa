/*
 * Calls the sanitizers directly, with no form. Inputs are built by hand from Segment and Chunk,
 * and the cleaned bytes are compared with the exact sequence that should remain.
 */
using System.IO;
using Sanitizer;
using Xunit;

using static SanitizerApp.Tests.TestFiles;

namespace SanitizerApp.Tests {
    public class SanitizerTests {
        /// <summary>
        /// The name's extension alone picks the sanitizer, and "clean" is only where the output is
        /// written.
        /// </summary>
        static byte[] Sanitize(string name, byte[] data)
        {
            string folder = Ui.TempFolder();
            string source = Path.Combine(folder, name), destination = Path.Combine(folder, "clean");
            File.WriteAllBytes(source, data);
            Sanitizer.Sanitizer.GetSanitizer(name).Sanitize(source, destination);
            return File.ReadAllBytes(destination);
        }

        [Fact]
        public void GetSanitizerGoesByTheExtensionAlone()
        {
            // The path never exists, so a result here shows the file is not opened, and the
            // upper-case extension shows the match ignores case.
            Assert.IsType<JpegSanitizer>(Sanitizer.Sanitizer.GetSanitizer(Path.Combine("missing", "PHOTO.JPG")));
            Assert.IsType<JpegSanitizer>(Sanitizer.Sanitizer.GetSanitizer("photo.jpeg"));
            Assert.IsType<PngSanitizer>(Sanitizer.Sanitizer.GetSanitizer("picture.Png"));
            Assert.Null(Sanitizer.Sanitizer.GetSanitizer("animation.gif"));
        }

        [Fact]
        public void JpegKeepsImageSegmentsAndDropsMetadata()
        {
            byte[] soi = { 0xFF, 0xD8 };
            byte[] jfif = Segment(0xE0, "JFIF\0"), adobe = Segment(0xEE, "Adobe"), tables = Segment(0xDB, "tables");
            // From SOS on all is copied, bytes that look like markers too.
            byte[] scan = { 0xFF, 0xDA, 0x00, 0x03, 0x01, 0xFF, 0xE1, 0xFF, 0xFE, 0xFF, 0xD9 };
            // APP0, APP14 and DQT should stay. APP1, APP2, APP13, APP15 and COM should go.
            byte[] input = Concat(soi, jfif, Segment(0xE1, "Exif"), Segment(0xE2, "ICC_PROFILE"), Segment(0xED, "Photoshop"),
                adobe, Segment(0xEF, "app15"), Segment(0xFE, "comment"), tables, scan);

            Assert.Equal(Concat(soi, jfif, adobe, tables, scan), Sanitize("photo.jpg", input));
        }

        [Fact]
        public void PngKeepsImageChunksAndDropsTextTimeAndExif()
        {
            // IHDR, pHYs, IDAT and IEND carry the image and must survive.
            byte[] header = Chunk("IHDR", "header"), physical = Chunk("pHYs", "size"), data = Chunk("IDAT", "pixels"), end = Chunk("IEND", "");
            byte[] input = Concat(PngSignature, header, Chunk("tEXt", "Author\0me"), Chunk("zTXt", "z"), Chunk("iTXt", "i"),
                Chunk("tIME", "time"), Chunk("eXIf", "exif"), physical, data, end);

            Assert.Equal(Concat(PngSignature, header, physical, data, end), Sanitize("picture.png", input));
        }

        [Fact]
        public void DamagedFilesThrow()
        {
            // A segment or chunk that runs past the end of the file.
            byte[] jpeg = Concat(new byte[] { 0xFF, 0xD8 }, Segment(0xE0, "JFIF\0"));
            // The JFIF segment ends exactly at the file's end: pos becomes 11, and 11 + 4 > 11
            // throws before any SOS is found.
            Assert.Throws<InvalidDataException>(() => Sanitize("photo.jpg", jpeg));
            // With no IEND, the loop reaches the end of the file after IHDR, and pos + 12 past the
            // length throws.
            byte[] png = Concat(PngSignature, Chunk("IHDR", "header"));
            Assert.Throws<InvalidDataException>(() => Sanitize("picture.png", png));
            // Not a PNG at all.
            Assert.Equal("Not a PNG file.", Assert.Throws<InvalidDataException>(() => Sanitize("picture.png", jpeg)).Message);
        }
    }
}
