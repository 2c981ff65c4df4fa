using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Manina.Windows.Forms;

using SanitizerApp.Properties;
using Sanitizer;

namespace SanitizerApp {
    /// <summary>
    /// Renderer that shows each processed file with its status.
    /// </summary>
    class ListViewRenderer : ImageListView.ImageListViewRenderer {
        Size ItemPadding = new Size(4, 4);

        // The base image list view renderer calculates item size
        // and margin according to the Renderer.ItemMargin and View.ImageSpacing
        // values. Since we draw all the item content ourselves, we
        // don't want any image spacing and item margins. Therefore we set 
        // them to zero.
        public override Size MeasureItem(View view)
        {
            // Other views keep the base layout.
            if (view != View.Thumbnails)
                return base.MeasureItem(view);

            // Each item spans the client width less 22 pixels, so the thumbnails view shows one
            // item per row. Height is the thumbnail height plus padding above and below: a 32
            // pixel thumbnail with 4 pixel padding gives 40.
            return new Size(
                ImageListView.ClientRectangle.Width - 2 - 20,
                ImageListView.ThumbnailSize.Height + 2 * ItemPadding.Height);
        }
        public override Size MeasureItemMargin(View view)
        {
            return new Size(0, 0);
        }

        public override void DrawInsertionCaret(Graphics g, Rectangle bounds)
        {
            // ListView: No insertion cursor
        }

        public override void DrawBackground(Graphics g, Rectangle bounds)
        {
            g.Clear(Color.FromArgb(232, 232, 232));

            if (ImageListView.Items.Count == 0)
            {
                Rectangle rBmp = ImageListView.ClientRectangle;
                Size szBmp = new Size(160, 100);
                // Centers a 160 by 100 box, so in a 232 by 482 client it starts at 36, 191.
                rBmp.X += (rBmp.Width - szBmp.Width) / 2;
                rBmp.Y += (rBmp.Height - szBmp.Height) / 2;
                rBmp.Size = szBmp;

                g.DrawImageUnscaled(Resources.AddFiles, rBmp);

                using (StringFormat sf = new StringFormat())
                {
                    sf.Alignment = StringAlignment.Near;
                    sf.LineAlignment = StringAlignment.Near;
                    sf.Trimming = StringTrimming.None;

                    // The hint text starts 4 pixels right of the icon, inside the same box.
                    rBmp.X += Resources.AddFiles.Width + 4;
                    rBmp.Width -= Resources.AddFiles.Width + 4;

                    g.DrawString("Drag and drop or click here to sanitize your files.", ImageListView.Font, SystemBrushes.WindowText, rBmp, sf);
                }
            }
        }

        // Draws a list item consisting of a status icon, the file name,
        // a status message and the thumbnail.
        public override void DrawItem(Graphics g, ImageListViewItem item, 
            ItemState state, Rectangle bounds)
        {
            if (ImageListView.View != View.Thumbnails)
            {
                base.DrawItem(g, item, state, bounds);
            }
            else
            {
                // The tag holds the message set by the background worker. Null or empty means
                // success, and a tag of any other type makes this cast throw.
                string Error = (string)item.Tag;
                if (!String.IsNullOrEmpty(Error))
                {
                    g.DrawImageUnscaled(Resources.ErrorIcon, bounds.Left + ItemPadding.Width, bounds.Top + ItemPadding.Height);
                }
                else
                {
                    g.DrawImageUnscaled(Resources.OKIcon, bounds.Left + ItemPadding.Width, bounds.Top + ItemPadding.Height);
                }

                using (StringFormat sf = new StringFormat())
                {
                    sf.Alignment = StringAlignment.Near;
                    sf.FormatFlags = StringFormatFlags.NoWrap;
                    sf.LineAlignment = StringAlignment.Center;
                    sf.Trimming = StringTrimming.EllipsisCharacter;

                    // Draw item text
                    RectangleF rText = new RectangleF(bounds.Left + 2 * ItemPadding.Width + 16,
                        bounds.Top + ItemPadding.Height,
                        bounds.Width - 3 * ItemPadding.Width - 16,
                        16);

                    // Draw file name
                    using (Brush brText = new SolidBrush(ImageListView.Colors.ForeColor))
                    {
                        g.DrawString(item.Text, ImageListView.Font, brText, rText, sf);
                    }

                    // Draw error message
                    rText.Offset(0, 17);
                    // The message line sits 17 pixels below the file name: the 16 pixel line
                    // height plus a 1 pixel gap.
                    using (Brush brDetails = new SolidBrush(ImageListView.Colors.PaneLabelColor))
                    {
                        if (!String.IsNullOrEmpty(Error))
                        {
                            g.DrawString(Error, ImageListView.Font, brDetails, rText, sf);
                        }
                        else
                        {
                            g.DrawString("OK", ImageListView.Font, brDetails, rText, sf);
                        }
                    }
                }

                // Draw the image thumbnail
                Image img = item.ThumbnailImage;
                if (img != null)
                {
                    // The image may be smaller than ThumbnailSize, so it is centered in a
                    // ThumbnailSize box right-aligned inside the padding. With a 32 by 32 box and
                    // a 32 by 20 image, the top moves down 6 pixels.
                    Rectangle rThumb = new Rectangle(
                        bounds.Right - ItemPadding.Width - ImageListView.ThumbnailSize.Width + 
                            (ImageListView.ThumbnailSize.Width - img.Width) / 2,
                        bounds.Y + ItemPadding.Height + 
                            (ImageListView.ThumbnailSize.Height - img.Height) / 2,
                        img.Width, img.Height);
                    g.DrawImage(img, rThumb);

                    using (Pen thinDarkPen = new Pen(Color.FromArgb(185, 185, 185)))
                    using (Pen thinLightPen = new Pen(Color.FromArgb(255, 255, 255)))
                    {
                        // Dark top and left edges with light bottom and right edges give a sunken
                        // frame.
                        g.DrawLine(thinDarkPen, rThumb.Left, rThumb.Bottom, rThumb.Left, rThumb.Top);
                        g.DrawLine(thinDarkPen, rThumb.Left, rThumb.Top, rThumb.Right, rThumb.Top);
                        g.DrawLine(thinLightPen, rThumb.Right, rThumb.Top, rThumb.Right, rThumb.Bottom);
                        g.DrawLine(thinLightPen, rThumb.Right, rThumb.Bottom, rThumb.Left, rThumb.Bottom);
                    }
                }

                // Draw a line
                Rectangle rLine = new Rectangle(
                    bounds.Left + ItemPadding.Width, bounds.Bottom - 1,
                    bounds.Width - 2 * ItemPadding.Width, 1);
                // Both separators fade from their color at the left to transparent at the right.
                // The light line one pixel above the dark one gives an etched look.
                // A pen does not dispose the brush it was made from, so each brush has its own using.
                using (LinearGradientBrush darkBrush = new LinearGradientBrush(rLine,
                    Color.FromArgb(185, 185, 185),
                    Color.Transparent, LinearGradientMode.Horizontal))
                using (LinearGradientBrush lightBrush = new LinearGradientBrush(rLine,
                    Color.FromArgb(255, 255, 255),
                    Color.Transparent, LinearGradientMode.Horizontal))
                using (Pen thinDarkPen = new Pen(darkBrush))
                using (Pen thinLightPen = new Pen(lightBrush))
                {
                    g.DrawLine(thinDarkPen, rLine.Left, rLine.Top, rLine.Right, rLine.Top);
                    g.DrawLine(thinLightPen, rLine.Left, rLine.Top - 1, rLine.Right, rLine.Top - 1);
                }
            }
        }
    }
}
