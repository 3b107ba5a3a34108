/*
 * Draws a picture at its own size and, while the mouse is over the control, a square lens centred
 * on the pointer that shows the pixels around it enlarged. Mouse moves record the pointer position
 * and repaint, and leaving the control clears the position and repaints. Setting the picture or
 * the coefficient also repaints. With AutoSize the control takes the picture's size whenever the
 * picture or AutoSize changes.
 */
namespace Belderen.Imaging
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    /// <summary>
    /// Shows a picture at its own size with a square lens under the mouse that shows the
    /// surroundings of the mouse enlarged MagnificationCoefficient times.
    /// </summary>
    public class ImageMagnifier : Control
    {
        /// <summary>
        /// Side of the lens in control pixels; the square of the picture it enlarges is Lens /
        /// coefficient wide.
        /// </summary>
        private const int Lens = 160;
        private Image _image;
        private int _coefficient = 1;
        /// <summary>
        /// Pointer position in control coordinates, null while the mouse is outside, which hides
        /// the lens.
        /// </summary>
        private Point? _mouse;

        public ImageMagnifier()
        {
            // Every mouse move repaints the whole control, so painting goes through a back buffer.
            DoubleBuffered = true;
        }

        public Image ImageToMagnify
        {
            get { return _image; }
            set { _image = value; FitToImage(); Invalidate(); }
        }

        /// <summary>The enlargement of the lens; at least 1.</summary>
        public int MagnificationCoefficient
        {
            get { return _coefficient; }
            set { _coefficient = Math.Max(1, value); Invalidate(); }
        }

        /// <summary>With AutoSize the control takes the size of the picture.</summary>
        private void FitToImage()
        {
            if (AutoSize && _image != null) Size = _image.Size;
        }

        protected override void OnAutoSizeChanged(EventArgs e)
        {
            base.OnAutoSizeChanged(e);
            FitToImage();
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            return _image != null ? _image.Size : base.GetPreferredSize(proposedSize);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            _mouse = e.Location;
            Invalidate();
            base.OnMouseMove(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            _mouse = null;
            Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_image == null) return;
            e.Graphics.DrawImage(_image, 0, 0, _image.Width, _image.Height);
            if (_mouse == null) return;
            Point m = _mouse.Value;
            // The picture is drawn at (0, 0) at its own size, so control and picture coordinates
            // match. With coefficient 4 the 160-pixel lens shows the 40 x 40 square of the picture
            // around the pointer, each picture pixel as a 4 x 4 block.
            float part = (float)Lens / _coefficient;
            var lens = new Rectangle(m.X - Lens / 2, m.Y - Lens / 2, Lens, Lens);
            // Nearest neighbour with a half-pixel offset keeps enlarged pixels as sharp, aligned
            // blocks instead of blending them.
            e.Graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
            e.Graphics.PixelOffsetMode = PixelOffsetMode.Half;
            e.Graphics.DrawImage(_image, lens, new RectangleF(m.X - part / 2, m.Y - part / 2, part, part), GraphicsUnit.Pixel);
            e.Graphics.DrawRectangle(Pens.Black, lens);
        }
    }
}
