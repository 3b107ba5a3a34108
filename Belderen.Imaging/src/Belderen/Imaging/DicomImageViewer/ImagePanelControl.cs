namespace Belderen.Imaging.DicomImageViewer
{
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;

/// <summary>
/// A scrolling panel that shows 8-bit grey pixels as an image and saves it through ImageIO.
/// </summary>
public class ImagePanelControl : Panel
{
    private Bitmap _bitmap;

    public ImagePanelControl()
    {
        DoubleBuffered = true;
    }

    /// <summary>
    /// When true, the next SetParameters scrolls back to the top-left corner.
    /// </summary>
    public bool NewImage { get; set; }

    public void SetParameters(ref List<byte> pixels, int width, int height, bool redraw)
    {
        var bitmap = new Bitmap(width, height, PixelFormat.Format24bppRgb);
        var bits = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, bitmap.PixelFormat);
        var row = new byte[bits.Stride];
        for (int y = 0; y < height; y++)
        {
            for (int x = 0; x < width; x++)
                row[x * 3] = row[x * 3 + 1] = row[x * 3 + 2] = pixels[y * width + x];
            Marshal.Copy(row, 0, bits.Scan0 + y * bits.Stride, bits.Stride);
        }
        bitmap.UnlockBits(bits);

        if (_bitmap != null)
            _bitmap.Dispose();
        _bitmap = bitmap;
        AutoScrollMinSize = bitmap.Size;
        if (NewImage)
        {
            AutoScrollPosition = Point.Empty;
            NewImage = false;
        }
        if (redraw)
            Invalidate();
    }

    /// <summary>
    /// Asks for a file name and format and writes the shown image there.
    /// </summary>
    public void SaveImage()
    {
        if (_bitmap != null)
            ImageIO.Save(_bitmap);
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);
        if (_bitmap != null)
            e.Graphics.DrawImage(_bitmap, AutoScrollPosition.X, AutoScrollPosition.Y, _bitmap.Width, _bitmap.Height);
    }
}
}
