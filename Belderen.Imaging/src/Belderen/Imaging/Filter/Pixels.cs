namespace Belderen.Imaging.Filter
{
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The pixels of a bitmap as one BGRA byte array (4 bytes a pixel, rows without padding),
    /// read from and written back to the bitmap, which keeps its own pixel format.
    /// </summary>
    internal sealed class Pixels
    {
        public readonly int Width, Height;
        public readonly byte[] Data;

        private Pixels(int width, int height)
        {
            Width = width;
            Height = height;
            Data = new byte[width * height * 4];
        }

        /// <summary>True for the formats whose pixels can be read and written in place (RGB, 24 and 32 bit).</summary>
        public static bool CanEdit(Image image)
        {
            PixelFormat f = image.PixelFormat;
            return f == PixelFormat.Format24bppRgb || f == PixelFormat.Format32bppRgb ||
                   f == PixelFormat.Format32bppArgb || f == PixelFormat.Format32bppPArgb;
        }

        public static Pixels Read(Bitmap bitmap)
        {
            var p = new Pixels(bitmap.Width, bitmap.Height);
            p.Copy(bitmap, ImageLockMode.ReadOnly);
            return p;
        }

        public void Write(Bitmap bitmap)
        {
            Copy(bitmap, ImageLockMode.WriteOnly);
        }

        private void Copy(Bitmap bitmap, ImageLockMode mode)
        {
            BitmapData d = bitmap.LockBits(new Rectangle(0, 0, Width, Height), mode, PixelFormat.Format32bppArgb);
            try
            {
                for (int y = 0; y < Height; y++)
                {
                    IntPtr row = new IntPtr(d.Scan0.ToInt64() + (long)y * d.Stride);
                    if (mode == ImageLockMode.ReadOnly) Marshal.Copy(row, Data, y * Width * 4, Width * 4);
                    else Marshal.Copy(Data, y * Width * 4, row, Width * 4);
                }
            }
            finally
            {
                bitmap.UnlockBits(d);
            }
        }

        /// <summary>A new bitmap (32 bit ARGB) holding these pixels, with the resolution of the template.</summary>
        public Bitmap ToBitmap(Image template)
        {
            var b = new Bitmap(Width, Height, PixelFormat.Format32bppArgb);
            CopyResolution(template, b);
            Write(b);
            return b;
        }

        /// <summary>Gives the bitmap the resolution of the image, where it has one (new bitmaps under Mono have none).</summary>
        public static void CopyResolution(Image from, Bitmap to)
        {
            if (from.HorizontalResolution > 0 && from.VerticalResolution > 0)
                to.SetResolution(from.HorizontalResolution, from.VerticalResolution);
        }

        public Pixels Clone()
        {
            var p = new Pixels(Width, Height);
            Buffer.BlockCopy(Data, 0, p.Data, 0, Data.Length);
            return p;
        }

        /// <summary>Byte offset of pixel (x, y), with the coordinates clamped into the image.</summary>
        public int At(int x, int y)
        {
            x = x < 0 ? 0 : (x >= Width ? Width - 1 : x);
            y = y < 0 ? 0 : (y >= Height ? Height - 1 : y);
            return (y * Width + x) * 4;
        }

        public static byte Clamp(double v)
        {
            return v <= 0 ? (byte)0 : (v >= 255 ? (byte)255 : (byte)(v + 0.5));
        }

        /// <summary>
        /// Changes the bitmap in place: the action gets each pixel's B, G, R bytes by offset. For
        /// indexed bitmaps it changes the palette's colours instead.
        /// </summary>
        public static bool Map(Bitmap bitmap, Action<byte[], int> action)
        {
            if (bitmap != null && (bitmap.PixelFormat & PixelFormat.Indexed) != 0)
            {
                ColorPalette palette = bitmap.Palette;
                var bgr = new byte[4];
                for (int k = 0; k < palette.Entries.Length; k++)
                {
                    Color c = palette.Entries[k];
                    bgr[0] = c.B; bgr[1] = c.G; bgr[2] = c.R;
                    action(bgr, 0);
                    palette.Entries[k] = Color.FromArgb(c.A, bgr[2], bgr[1], bgr[0]);
                }
                bitmap.Palette = palette;
                return true;
            }
            if (bitmap == null || !CanEdit(bitmap)) return false;
            Pixels p = Read(bitmap);
            for (int i = 0; i < p.Data.Length; i += 4) action(p.Data, i);
            p.Write(bitmap);
            return true;
        }

        /// <summary>Changes each colour byte through a table per channel (index 0 = blue, 1 = green, 2 = red).</summary>
        public static bool Map(Bitmap bitmap, byte[][] tables)
        {
            return Map(bitmap, (d, i) => { for (int c = 0; c < 3; c++) d[i + c] = tables[c][d[i + c]]; });
        }

        public static byte[] Table(Func<int, double> f)
        {
            var t = new byte[256];
            for (int i = 0; i < 256; i++) t[i] = Clamp(f(i));
            return t;
        }
    }
}
