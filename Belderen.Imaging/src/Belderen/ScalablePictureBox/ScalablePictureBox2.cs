namespace Belderen.ScalablePictureBox
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Shows an image scaled to fit the control, centred. Small images are enlarged too: under Mono
    /// a large 24-bit image drawn at its own size shows nothing. Drag and drop on the inner picture
    /// box is raised as the control's own drag events.
    /// </summary>
    public class ScalablePictureBox2 : UserControl
    {
        private readonly PictureBox _pictureBox = new PictureBox();

        public ScalablePictureBox2()
        {
            _pictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            _pictureBox.DragDrop += (s, e) => OnDragDrop(e);
            _pictureBox.DragEnter += (s, e) => OnDragEnter(e);
            _pictureBox.DragOver += (s, e) => OnDragOver(e);
            _pictureBox.DragLeave += (s, e) => OnDragLeave(e);
            Controls.Add(_pictureBox);
        }

        /// <summary>The picture box inside the control, which shows the image.</summary>
        public PictureBox PictureBox { get { return _pictureBox; } }

        /// <summary>The image shown.</summary>
        public System.Drawing.Image Picture
        {
            get { return _pictureBox.Image; }
            set { _pictureBox.Image = value; FitPicture(); }
        }

        public override bool AllowDrop
        {
            get { return base.AllowDrop; }
            set { base.AllowDrop = value; _pictureBox.AllowDrop = value; }
        }

        public override void Refresh()
        {
            FitPicture();
            base.Refresh();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            FitPicture();
        }

        private void FitPicture()
        {
            System.Drawing.Image image = _pictureBox.Image;
            Size area = ClientSize;
            if (image == null || area.Width <= 0 || area.Height <= 0)
            {
                _pictureBox.Bounds = new Rectangle(Point.Empty, area);
                return;
            }
            double scale = Math.Min((double)area.Width / image.Width, (double)area.Height / image.Height);
            var size = new Size(Math.Max(1, (int)(image.Width * scale)), Math.Max(1, (int)(image.Height * scale)));
            _pictureBox.Bounds = new Rectangle((area.Width - size.Width) / 2, (area.Height - size.Height) / 2, size.Width, size.Height);
        }
    }
}
