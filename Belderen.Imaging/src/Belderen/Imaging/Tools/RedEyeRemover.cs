/*
 * A dialog where the user drags a frame over a zoomed preview of Source. Mouse points are mapped
 * back to picture pixels, and the frame is drawn in yellow at the preview's zoom. On OK, closing
 * copies Source along with its resolution. Each strongly red pixel inside the frame, clipped to
 * the picture, gets its red replaced by the mean of its green and blue, keeping its alpha. Setting
 * Source clears any earlier frame.
 */
namespace Belderen.Imaging
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Belderen.Imaging.Filter;
    using Belderen.Imaging.Properties;

    /// <summary>
    /// Removes red eyes inside a frame the user drags over Source (the whole picture when none
    /// is dragged): strongly red pixels take the mean of their green and blue. Destination
    /// holds the result after OK.
    /// </summary>
    public class RedEyeRemover : FilterDialog
    {
        private readonly PictureBox _picture;
        private Bitmap _source;
        /// <summary>
        /// Picture-pixel point where the current drag began.
        /// </summary>
        private Point _start;

        public RedEyeRemover() : base(Resources.Menu_RedEyeRemoval)
        {
            AddRow(null, new Label { Text = Resources.Filter_RedEyeHint }, 20);
            _picture = AddRow(null, new PictureBox { SizeMode = PictureBoxSizeMode.Zoom, BorderStyle = BorderStyle.FixedSingle }, 220);
            _picture.MouseDown += (s, e) => _start = ToImage(e.Location);
            _picture.MouseMove += (s, e) =>
            {
                if (e.Button != MouseButtons.Left) return;
                Point end = ToImage(e.Location);
                // Orders the two corners so the frame has non-negative width and height whichever
                // way the drag goes; a click without a move leaves the earlier frame as it is.
                Selection = Rectangle.FromLTRB(Math.Min(_start.X, end.X), Math.Min(_start.Y, end.Y), Math.Max(_start.X, end.X), Math.Max(_start.Y, end.Y));
                _picture.Invalidate();
            };
            _picture.Paint += (s, e) =>
            {
                // An empty Selection stands for the whole picture, so no frame is drawn.
                if (Selection.IsEmpty) return;
                float scale = Fit(out PointF offset);
                e.Graphics.DrawRectangle(Pens.Yellow, offset.X + Selection.X * scale, offset.Y + Selection.Y * scale, Selection.Width * scale, Selection.Height * scale);
            };
            AddButtons();
        }

        public Bitmap Source
        {
            get { return _source; }
            set { _source = value; _picture.Image = value; Selection = Rectangle.Empty; }
        }

        /// <summary>The frame in picture pixels; empty means the whole picture.</summary>
        public Rectangle Selection { get; set; }

        public Bitmap Destination { get; private set; }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK && _source != null)
            {
                Destination = new Bitmap(_source);
                Pixels.CopyResolution(_source, Destination);
                Rectangle area = Selection.IsEmpty ? new Rectangle(Point.Empty, _source.Size) : Selection;
                // An empty frame becomes the whole picture, and the loop bounds clip a frame that
                // reaches outside the picture.
                for (int y = Math.Max(0, area.Top); y < Math.Min(_source.Height, area.Bottom); y++)
                    for (int x = Math.Max(0, area.Left); x < Math.Min(_source.Width, area.Right); x++)
                    {
                        Color c = Destination.GetPixel(x, y);
                        // R 200, G 60, B 80 passes since 200 > 120 and becomes (70, 60, 80); R
                        // 150, G 110 fails since 150 < 165.
                        if (c.R > 1.5 * Math.Max(c.G, c.B))
                            Destination.SetPixel(x, y, Color.FromArgb(c.A, (c.G + c.B) / 2, c.G, c.B));
                    }
            }
            base.OnFormClosing(e);
        }

        /// <summary>The zoom of the shown picture and where it starts in the box.</summary>
        private float Fit(out PointF offset)
        {
            // Zoom mode fits the picture by the smaller of the two ratios and centres it; Fit
            // repeats that, so frames and mouse points match what is shown.
            float scale = Math.Min((float)_picture.ClientSize.Width / _source.Width, (float)_picture.ClientSize.Height / _source.Height);
            offset = new PointF((_picture.ClientSize.Width - _source.Width * scale) / 2, (_picture.ClientSize.Height - _source.Height * scale) / 2);
            return scale;
        }

        private Point ToImage(Point p)
        {
            // Without a picture there is no zoom to undo, so the point stays in box coordinates.
            if (_source == null) return p;
            float scale = Fit(out PointF offset);
            // A 1000 x 500 picture in a 500 x 220 box has scale 0.44 and offset (30, 0), so a
            // click at (250, 110) maps to (500, 250).
            return new Point((int)((p.X - offset.X) / scale), (int)((p.Y - offset.Y) / scale));
        }
    }
}
