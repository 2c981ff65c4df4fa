using System.IO;

namespace Sanitizer {
    /// <summary>
    /// Picks the sanitizer for a file.
    /// </summary>
    public static class Sanitizer {
        /// <summary>
        /// Returns the sanitizer for the file's format, or null for a format that is not known.
        /// Only the extension counts, so the file is not touched.
        /// </summary>
        public static ISanitizer GetSanitizer(string filename)
        {
            switch (Path.GetExtension(filename).ToLowerInvariant())
            {
                case ".jpg":
                case ".jpeg":
                    return new JpegSanitizer();
                case ".png":
                    return new PngSanitizer();
                default:
                    return null;
            }
        }
    }
}
