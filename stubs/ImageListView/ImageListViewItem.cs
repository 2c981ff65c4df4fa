// Stand-in for the ImageListView control library (Manina.Windows.Forms), which no registry here
// serves. Own code, written from what SanitizerApp calls: an item for one file.
using System;
using System.Drawing;
using System.IO;

namespace Manina.Windows.Forms {
    public class ImageListViewItem {
        readonly string fileName;
        Image thumbnail;
        bool thumbnailMade;

        public ImageListViewItem(string fileName)
        {
            this.fileName = fileName;
            Text = Path.GetFileName(fileName);
        }

        public string Text { get; }
        public object Tag { get; set; }
        internal ImageListView Owner { get; set; }

        /// <summary>
        /// The picture scaled to fit the owner's ThumbnailSize, or null for a file that is not a
        /// picture. It is made when first asked for, so that it shows the file as it is by then.
        /// </summary>
        public Image ThumbnailImage
        {
            get
            {
                if (!thumbnailMade && Owner != null)
                {
                    thumbnailMade = true;
                    thumbnail = MakeThumbnail(Owner.ThumbnailSize);
                }
                return thumbnail;
            }
        }

        Image MakeThumbnail(Size size)
        {
            try
            {
                // Read from memory, so the file is not held open.
                using (MemoryStream stream = new MemoryStream(File.ReadAllBytes(fileName)))
                using (Image image = Image.FromStream(stream))
                {
                    float scale = Math.Min(1f, Math.Min((float)size.Width / image.Width, (float)size.Height / image.Height));
                    return new Bitmap(image, Math.Max(1, (int)(image.Width * scale)), Math.Max(1, (int)(image.Height * scale)));
                }
            }
            catch (Exception ex) when (ex is ArgumentException || ex is IOException || ex is UnauthorizedAccessException)
            {
                return null;
            }
        }
    }
}
