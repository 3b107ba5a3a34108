using System;
using System.Drawing;
using System.Windows.Forms;
using Belderen.Imaging.ThumbNail;

/// <summary>
/// One source picture of the image converter: it shows the picture scaled into a fixed 90 x 90
/// box, framed green once the picture has been converted. Image is the full-size picture the
/// conversion reads; the file itself is not held open.
/// </summary>
public class Thumbnail : Control
{
    private const int Edge = 90;
    private readonly System.Drawing.Image _preview;
    private bool _handled;

    /// <summary>
    /// Throws OutOfMemoryException when the file is no picture GDI+ can read.
    /// </summary>
    public Thumbnail(string path)
    {
        System.Drawing.Image original = System.Drawing.Image.FromFile(path);
        FilePath = path;
        Image = new Bitmap(original);
        float scale = Math.Min((float)(Edge - 8) / original.Width, (float)(Edge - 8) / original.Height);
        _preview = new ThumbnailCreator().Create(original, Math.Max(1, (int)(original.Width * scale)), Math.Max(1, (int)(original.Height * scale)));
        Size = new Size(Edge, Edge);
        SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
    }

    public System.Drawing.Image Image { get; private set; }

    public string FilePath { get; private set; }

    public bool Handled
    {
        get { return _handled; }
        set
        {
            _handled = value;
            Invalidate();
        }
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        if (_preview != null)
            e.Graphics.DrawImage(_preview, (Width - _preview.Width) / 2, (Height - _preview.Height) / 2, _preview.Width, _preview.Height);
        using (Pen pen = new Pen(_handled ? Color.Green : Color.Gray, _handled ? 3 : 1))
            e.Graphics.DrawRectangle(pen, 1, 1, Width - 3, Height - 3);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            Image.Dispose();
            _preview?.Dispose();
        }
        base.Dispose(disposing);
    }
}
