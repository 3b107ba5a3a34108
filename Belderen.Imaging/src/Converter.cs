using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

/// <summary>
/// Reduces a 16-bit grey bitmap to an 8-bit grey one by keeping the high byte of each sample.
/// </summary>
public class Converter
{
    public static Bitmap Convert16bppTo8bpp(Bitmap bitmap)
    {
        int width = bitmap.Width, height = bitmap.Height;
        var result = new Bitmap(width, height, PixelFormat.Format8bppIndexed);
        var palette = result.Palette;
        for (int i = 0; i < 256; i++)
            palette.Entries[i] = Color.FromArgb(i, i, i);
        result.Palette = palette;

        var src = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, bitmap.PixelFormat);
        var dst = result.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, result.PixelFormat);
        var srcRow = new byte[src.Stride];
        var dstRow = new byte[dst.Stride];
        for (int y = 0; y < height; y++)
        {
            Marshal.Copy(src.Scan0 + y * src.Stride, srcRow, 0, src.Stride);
            // Samples are little-endian, so the high byte is the second of each pair.
            for (int x = 0; x < width; x++)
                dstRow[x] = srcRow[x * 2 + 1];
            Marshal.Copy(dstRow, 0, dst.Scan0 + y * dst.Stride, dst.Stride);
        }
        bitmap.UnlockBits(src);
        result.UnlockBits(dst);
        return result;
    }
}
