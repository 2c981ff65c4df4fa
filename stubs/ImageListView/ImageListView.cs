// Stand-in for the ImageListView control library (Manina.Windows.Forms), which no registry here
// serves. Own code, written from what SanitizerApp calls: a control that paints its items in one
// column through its renderer and turns dropped files into items.
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace Manina.Windows.Forms {
    public enum ItemState
    {
        /// <summary>
        /// Only None is defined in this stub, whereas the library's ItemState also has states such
        /// as Selected, Hovered and Focused.
        /// </summary>
        None,
    }

    public delegate void DropFilesEventHandler(object sender, DropFileEventArgs e);

    public class DropFileEventArgs {
        public DropFileEventArgs(string[] fileNames)
        {
            FileNames = fileNames;
        }

        public string[] FileNames { get; }
        // A handler sets this to keep the list from adding the dropped files itself.
        public bool Cancel { get; set; }
    }

    public class ImageListViewColor {
        public Color ForeColor { get; } = SystemColors.WindowText;
        public Color PaneLabelColor { get; } = SystemColors.GrayText;
    }

    public class ImageListView : Control {
        ImageListViewRenderer renderer;

        public ImageListView()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
                ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            Items = new ImageListViewItemCollection(this);
            SetRenderer(new ImageListViewRenderer());
        }

        public ImageListViewItemCollection Items { get; }
        public Size ThumbnailSize { get; set; } = new Size(96, 96);
        public ImageListViewRenderer.View View { get; set; }
        public ImageListViewColor Colors { get; } = new ImageListViewColor();

        public event DropFilesEventHandler DropFiles;

        public void SetRenderer(ImageListViewRenderer renderer)
        {
            renderer.ImageListView = this;
            this.renderer = renderer;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            renderer.DrawBackground(e.Graphics, ClientRectangle);

            // One column, each item below the last with the renderer's margin around it.
            Size margin = renderer.MeasureItemMargin(View);
            Size size = renderer.MeasureItem(View);
            // The library's Thumbnails view wraps items into rows across the control's width, but
            // this stub stacks every item in a single column.
            Rectangle bounds = new Rectangle(new Point(margin.Width, margin.Height), size);
            foreach (ImageListViewItem item in Items)
            {
                renderer.DrawItem(e.Graphics, item, ItemState.None, bounds);
                bounds.Y += size.Height + margin.Height;
            }
            base.OnPaint(e);
        }

        protected override void OnDragDrop(DragEventArgs e)
        {
            base.OnDragDrop(e);
            if (!e.Data.GetDataPresent(DataFormats.FileDrop))
                return;

            DropFileEventArgs args = new DropFileEventArgs((string[])e.Data.GetData(DataFormats.FileDrop));
            if (DropFiles != null)
                DropFiles(this, args);
            if (!args.Cancel)
            {
                foreach (string fileName in args.FileNames)
                    Items.Add(new ImageListViewItem(fileName));
            }
        }

        public class ImageListViewItemCollection : Collection<ImageListViewItem> {
            readonly ImageListView owner;

            internal ImageListViewItemCollection(ImageListView owner)
            {
                this.owner = owner;
            }

            protected override void InsertItem(int index, ImageListViewItem item)
            {
                item.Owner = owner;
                base.InsertItem(index, item);
                owner.Invalidate();
            }

            protected override void ClearItems()
            {
                base.ClearItems();
                owner.Invalidate();
            }
        }

        /// <summary>
        /// Measures and draws the list. This base one lays out each item as its thumbnail with
        /// the file name below it.
        /// </summary>
        public class ImageListViewRenderer {
            // Nested here, so that View in a renderer is this one and not System.Windows.Forms.View.
            public enum View
            {
                Thumbnails,
            }

            public ImageListView ImageListView { get; internal set; }

            public virtual Size MeasureItem(View view)
            {
                return new Size(ImageListView.ThumbnailSize.Width + 8,
                    ImageListView.ThumbnailSize.Height + ImageListView.Font.Height + 12);
            }

            public virtual Size MeasureItemMargin(View view)
            {
                return new Size(4, 4);
            }

            /// <summary>
            /// This stub's body is empty and draws nothing, whereas the library's renderer draws
            /// the insertion mark shown while items are dragged.
            /// </summary>
            public virtual void DrawInsertionCaret(Graphics g, Rectangle bounds)
            {
            }

            public virtual void DrawBackground(Graphics g, Rectangle bounds)
            {
                g.Clear(ImageListView.BackColor);
            }

            public virtual void DrawItem(Graphics g, ImageListViewItem item, ItemState state, Rectangle bounds)
            {
                Image img = item.ThumbnailImage;
                if (img != null)
                    g.DrawImage(img, bounds.Left + (bounds.Width - img.Width) / 2, bounds.Top + 4, img.Width, img.Height);

                Rectangle rText = new Rectangle(bounds.Left, bounds.Bottom - ImageListView.Font.Height - 4,
                    bounds.Width, ImageListView.Font.Height);
                TextRenderer.DrawText(g, item.Text, ImageListView.Font, rText, ImageListView.Colors.ForeColor,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.EndEllipsis);
            }
        }
    }
}
