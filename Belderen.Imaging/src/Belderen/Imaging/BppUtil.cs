namespace Belderen.Imaging
{
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Runtime.InteropServices;

    /// <summary>Converts bitmaps to 1 bit per pixel (black and white), as barcode detection needs.</summary>
    public static class BppUtil
    {
        /// <summary>
        /// Returns a 1-bpp copy of the bitmap: a pixel becomes white when its brightness is at
        /// least one half, else black. Reads pixel by pixel, hence slow.
        /// </summary>
        public static Bitmap BitmapTo1BppSlow(Bitmap source)
        {
            int width = source.Width, height = source.Height;
            var result = new Bitmap(width, height, PixelFormat.Format1bppIndexed);
            if (source.HorizontalResolution > 0 && source.VerticalResolution > 0) // 0 for a new bitmap under Mono
                result.SetResolution(source.HorizontalResolution, source.VerticalResolution);
            BitmapData data = result.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format1bppIndexed);
            var row = new byte[data.Stride];
            for (int y = 0; y < height; y++)
            {
                System.Array.Clear(row, 0, row.Length);
                for (int x = 0; x < width; x++)
                    if (source.GetPixel(x, y).GetBrightness() >= 0.5f)
                        row[x >> 3] |= (byte)(0x80 >> (x & 7));
                Marshal.Copy(row, 0, data.Scan0 + y * data.Stride, row.Length);
            }
            result.UnlockBits(data);
            return result;
        }
    }
}
