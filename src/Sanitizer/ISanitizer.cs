namespace Sanitizer {
    /// <summary>
    /// Cleans the metadata out of files of one format.
    /// </summary>
    public interface ISanitizer {
        /// <summary>
        /// Writes a copy of the source without its metadata to the destination. Throws with a
        /// short message when the source is not of this format.
        /// </summary>
        void Sanitize(string source, string destination);
    }
}
