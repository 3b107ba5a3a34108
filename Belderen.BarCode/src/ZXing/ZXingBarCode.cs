using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ZXing;
using ZXing.Common;

namespace Belderen.BarCode
{
    /// <summary>
    /// Hands barcode reading and writing on to ZXing.Net.
    /// </summary>
    public class ZXingBarCode
    {
        /// <summary>
        /// One barcode read from an image: its text and ZXing's name of its format, e.g. "PDF_417".
        /// </summary>
        public class DetectBarCodeData
        {
            public string Text;
            public string BarcodeFormat;
        }

        /// <summary>
        /// Reads every barcode of the given format in the bitmap; an empty list when there is none.
        /// </summary>
        public List<DetectBarCodeData> DetectBarcodes(Bitmap bitmap, BarcodeFormat format)
        {
            return Read(bitmap, format).Select(r => new DetectBarCodeData { Text = r.Text, BarcodeFormat = r.BarcodeFormat.ToString() }).ToList();
        }

        /// <summary>
        /// Draws the data as a barcode of about 200 × 200 pixels.
        /// </summary>
        public Bitmap GenerateBarCode(BarcodeFormat format, string data)
        {
            return GenerateBarCode(format, data, 200, 200);
        }

        /// <summary>
        /// Draws the data as a barcode; a height or width of 0 takes the smallest size ZXing allows
        /// (one pixel per module).
        /// </summary>
        public Bitmap GenerateBarCode(BarcodeFormat format, string data, int height, int width)
        {
            var writer = new BarcodeWriter { Format = format, Options = new EncodingOptions { Height = height, Width = width, Margin = 2 } };
            return writer.Write(data);
        }

        /// <summary>
        /// ZXing's results for the formats given, read with its thorough search; none gives an empty
        /// array.
        /// </summary>
        internal static Result[] Read(Bitmap bitmap, params BarcodeFormat[] formats)
        {
            var reader = new BarcodeReader();
            reader.Options.TryHarder = true;
            reader.Options.PossibleFormats = formats;
            // ZXing's 1-bit reader runs past the rows of some 1-bit bitmaps (e.g. 164 pixels wide
            // after a crop), so those are read from a 32-bit copy.
            if (bitmap.PixelFormat == System.Drawing.Imaging.PixelFormat.Format1bppIndexed)
                using (var copy = new Bitmap(bitmap))
                    return reader.DecodeMultiple(copy) ?? new Result[0];
            return reader.DecodeMultiple(bitmap) ?? new Result[0];
        }

        /// <summary>
        /// The bitmap turned clockwise by 90, 180 or 270 degrees (drawn anew: libgdiplus's
        /// RotateFlip can crash).
        /// </summary>
        internal static Bitmap Turn(Bitmap bitmap, int degrees)
        {
            bool across = degrees % 180 != 0;
            var turned = new Bitmap(across ? bitmap.Height : bitmap.Width, across ? bitmap.Width : bitmap.Height);
            using (Graphics g = Graphics.FromImage(turned))
            {
                g.TranslateTransform(turned.Width / 2f, turned.Height / 2f);
                g.RotateTransform(degrees);
                g.DrawImage(bitmap, -bitmap.Width / 2f, -bitmap.Height / 2f, bitmap.Width, bitmap.Height);
            }
            return turned;
        }

        /// <summary>
        /// Paints a module matrix, each module moduleWidth × moduleHeight pixels, in the given colours.
        /// </summary>
        internal static Bitmap Render(BitMatrix matrix, int moduleWidth, int moduleHeight, Color barColor, Color backColor)
        {
            var bitmap = new Bitmap(matrix.Width * moduleWidth, matrix.Height * moduleHeight);
            using (Graphics g = Graphics.FromImage(bitmap))
            using (var bar = new SolidBrush(barColor))
            {
                g.Clear(backColor);
                for (int y = 0; y < matrix.Height; y++)
                    for (int x = 0; x < matrix.Width; x++)
                        if (matrix[x, y])
                            g.FillRectangle(bar, x * moduleWidth, y * moduleHeight, moduleWidth, moduleHeight);
            }
            return bitmap;
        }
    }
}
