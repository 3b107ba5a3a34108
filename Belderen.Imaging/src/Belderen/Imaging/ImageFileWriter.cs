namespace Belderen.Imaging
{
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Saves a picture in a given format. GDI+ has no encoder for icons or enhanced metafiles
    /// (it writes PNG bytes instead), so those two are written here: an icon holding one 32-bit
    /// image, a metafile holding the picture as one StretchDIBits record.
    /// </summary>
    public static class ImageFileWriter
    {
        public static void Save(System.Drawing.Image image, string file, ImageFormat format)
        {
            if (format.Equals(ImageFormat.Icon))
                WriteIcon(image, file);
            else if (format.Equals(ImageFormat.Emf))
                WriteEmf(image, file);
            else
                image.Save(file, format);
        }

        private static void WriteIcon(System.Drawing.Image image, string file)
        {
            int w = image.Width, h = image.Height;
            byte[] pixels = BottomUp(image, PixelFormat.Format32bppArgb, 4);
            int mask = (w + 31) / 32 * 4 * h;
            using (BinaryWriter o = new BinaryWriter(File.Create(file)))
            {
                // Directory of one entry (a size of 256 or more is written as 0), then the image:
                // colour rows bottom-up and an empty AND mask, since the alpha channel is used.
                o.Write((short)0); o.Write((short)1); o.Write((short)1);
                o.Write((byte)(w >= 256 ? 0 : w)); o.Write((byte)(h >= 256 ? 0 : h)); o.Write((short)0);
                o.Write((short)1); o.Write((short)32); o.Write(40 + pixels.Length + mask); o.Write(22);
                WriteInfo(o, w, h * 2, 32, pixels.Length + mask);
                o.Write(pixels);
                o.Write(new byte[mask]);
            }
        }

        private static void WriteEmf(System.Drawing.Image image, string file)
        {
            int w = image.Width, h = image.Height;
            byte[] bits = BottomUp(image, PixelFormat.Format24bppRgb, 3);
            int record = 120 + bits.Length;
            using (BinaryWriter o = new BinaryWriter(File.Create(file)))
            {
                // EMR_HEADER: bounds in pixels, frame in 0.01 mm at 96 dpi, reference device of
                // 9600 x 9600 pixels on 2540 x 2540 mm (96 dpi), one handle (the reserved one).
                o.Write(1); o.Write(88);
                o.Write(0); o.Write(0); o.Write(w - 1); o.Write(h - 1);
                o.Write(0); o.Write(0); o.Write(w * 2540 / 96); o.Write(h * 2540 / 96);
                o.Write(0x464D4520); o.Write(0x10000); o.Write(88 + record + 20); o.Write(3);
                o.Write((short)1); o.Write((short)0); o.Write(0); o.Write(0); o.Write(0);
                o.Write(9600); o.Write(9600); o.Write(2540); o.Write(2540);
                // EMR_STRETCHDIBITS: the whole picture copied (SRCCOPY) at its own size.
                o.Write(81); o.Write(record);
                o.Write(0); o.Write(0); o.Write(w - 1); o.Write(h - 1);
                o.Write(0); o.Write(0); o.Write(0); o.Write(0); o.Write(w); o.Write(h);
                o.Write(80); o.Write(40); o.Write(120); o.Write(bits.Length);
                o.Write(0); o.Write((uint)Gdi32Invoke.TernaryRasterOperations.SRCCOPY); o.Write(w); o.Write(h);
                WriteInfo(o, w, h, 24, bits.Length);
                o.Write(bits);
                // EMR_EOF
                o.Write(14); o.Write(20); o.Write(0); o.Write(16); o.Write(20);
            }
        }

        /// <summary>BITMAPINFOHEADER of an uncompressed DIB.</summary>
        private static void WriteInfo(BinaryWriter o, int width, int height, short bitCount, int size)
        {
            o.Write(40); o.Write(width); o.Write(height); o.Write((short)1); o.Write(bitCount);
            o.Write(0); o.Write(size); o.Write(0); o.Write(0); o.Write(0); o.Write(0);
        }

        /// <summary>The pixels as DIB rows: bottom row first, each padded to 4 bytes.</summary>
        private static byte[] BottomUp(System.Drawing.Image image, PixelFormat pixelFormat, int bytes)
        {
            int w = image.Width, h = image.Height, stride = (w * bytes + 3) / 4 * 4;
            byte[] result = new byte[stride * h];
            using (Bitmap copy = new Bitmap(w, h, pixelFormat))
            {
                using (Graphics g = Graphics.FromImage(copy))
                    g.DrawImage(image, 0, 0, w, h);
                BitmapData data = copy.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.ReadOnly, pixelFormat);
                for (int y = 0; y < h; y++)
                    Marshal.Copy(data.Scan0 + y * data.Stride, result, (h - 1 - y) * stride, w * bytes);
                copy.UnlockBits(data);
            }
            return result;
        }
    }
}
