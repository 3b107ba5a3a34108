/*
 * Turns a device-independent bitmap held in unmanaged memory into a GDI+ Bitmap and saves it to
 * disk. SaveDIBAs reads the BITMAPINFOHEADER fields by byte offset, copies the colour table and
 * the pixel rows, and asks Format for the encoder that matches the file extension. Errors are
 * logged and reported as false instead of being thrown.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using Belderen.Logging;

namespace BELDERENImageLib
{
    public static class Gdip
    {
        /// <summary>
        /// Saves a device-independent bitmap (header and colour table at bmi, pixels at pix; 1, 4,
        /// 8, 24 or 32 bits, uncompressed) in the format its extension names (BMP otherwise).
        /// False if it could not be written.
        /// </summary>
        public static bool SaveDIBAs(string fileName, IntPtr bmi, IntPtr pix)
        {
            try
            {
                // These are BITMAPINFOHEADER offsets: biWidth at 4, biHeight at 8, biBitCount at
                // 14 and biClrUsed at 32.
                int width = Marshal.ReadInt32(bmi, 4), height = Marshal.ReadInt32(bmi, 8);
                int bits = Marshal.ReadInt16(bmi, 14), colors = Marshal.ReadInt32(bmi, 32);
                // Rows are padded to whole 32-bit words. Width 101 at 24 bits is 2424 bits,
                // rounded up to 2432, so the stride is 304 bytes.
                int rows = Math.Abs(height), stride = ((width * bits + 31) & ~31) / 8;
                // Any bit count other than 1, 4, 8 or 24 is treated as 32-bit RGB.
                PixelFormat format = bits == 1 ? PixelFormat.Format1bppIndexed : bits == 4 ? PixelFormat.Format4bppIndexed
                    : bits == 8 ? PixelFormat.Format8bppIndexed : bits == 24 ? PixelFormat.Format24bppRgb : PixelFormat.Format32bppRgb;
                using (var bitmap = new Bitmap(width, rows, format))
                {
                    if (bits <= 8)
                    {
                        ColorPalette palette = bitmap.Palette;
                        // The colour table follows the header, whose size, biSize, sits at offset
                        // 0.
                        IntPtr table = bmi + Marshal.ReadInt32(bmi, 0);
                        // A biClrUsed of 0 means a full table of 1 << bits entries, for example
                        // 256 for 8 bits.
                        for (int i = 0; i < (colors == 0 ? 1 << bits : colors); i++)
                            palette.Entries[i] = Color.FromArgb(255, Color.FromArgb(Marshal.ReadInt32(table, 4 * i)));
                        // Palette returns a copy, so the edited palette only takes effect once it
                        // is assigned back.
                        bitmap.Palette = palette;
                    }

                    BitmapData data = bitmap.LockBits(new Rectangle(0, 0, width, rows), ImageLockMode.WriteOnly, format);
                    var row = new byte[stride];
                    // With a height of 3, bitmap row 0 is read from source row 2. A negative
                    // height copies the rows in order.
                    for (int y = 0; y < rows; y++)
                    {
                        // A positive height means the rows are stored bottom-up.
                        Marshal.Copy(pix + (height > 0 ? rows - 1 - y : y) * stride, row, 0, stride);
                        // Copies no more bytes than the locked row holds.
                        Marshal.Copy(row, 0, data.Scan0 + y * data.Stride, Math.Min(stride, data.Stride));
                    }
                    bitmap.UnlockBits(data);
                    // Pixels per metre times 0.0254 gives dots per inch, so 11811 becomes about
                    // 300.
                    bitmap.SetResolution(Marshal.ReadInt32(bmi, 24) * 0.0254f, Marshal.ReadInt32(bmi, 28) * 0.0254f);
                    bitmap.Save(fileName, Format(Path.GetExtension(fileName)));
                }
                return true;
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                return false;
            }
        }

        private static ImageFormat Format(string extension)
        {
            // Matched without regard to case. Only these four extensions differ from BMP, so .jpeg
            // or .tiff files are saved as BMP.
            switch (extension.ToLowerInvariant())
            {
                case ".png": return ImageFormat.Png;
                case ".jpg": return ImageFormat.Jpeg;
                case ".gif": return ImageFormat.Gif;
                case ".tif": return ImageFormat.Tiff;
                default: return ImageFormat.Bmp;
            }
        }
    }
}
