using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ZXing;

namespace Belderen.BarCode
{
    /// <summary>
    /// Reads a Code 39 barcode through ZXing.Net.
    /// </summary>
    public static class Code39Detect
    {
        /// <summary>
        /// The text of the first Code 39 barcode found in the rows startY to endY (exclusive), or
        /// null when there is none.
        /// </summary>
        public static string ReadCode39(Bitmap bitmap, int startY, int endY)
        {
            using (Bitmap band = bitmap.Clone(new Rectangle(0, startY, bitmap.Width, endY - startY), bitmap.PixelFormat))
                return BarcodeImaging.Upright(band, BarcodeFormat.CODE_39).Select(r => r.Text).FirstOrDefault();
        }
    }

    /// <summary>
    /// Scans a page for 1D barcodes through ZXing.Net.
    /// </summary>
    public static class BarcodeImaging
    {
        /// <summary>Horizontal reads the bars as they stand; Vertical reads bars turned a quarter.</summary>
        public enum ScanDirection { Vertical, Horizontal }

        public enum BarcodeType { Code39, Code128, EAN }

        /// <summary>
        /// Adds to codesRead each barcode of the type found on the page that it does not hold yet.
        /// ZXing searches the whole page, so numScans (the scan lines of a line scanner) is not needed.
        /// </summary>
        public static void ScanPage(ref ArrayList codesRead, Bitmap bmp, int numScans, ScanDirection direction, BarcodeType types)
        {
            BarcodeFormat[] formats = types == BarcodeType.Code39 ? new[] { BarcodeFormat.CODE_39 }
                : types == BarcodeType.Code128 ? new[] { BarcodeFormat.CODE_128 }
                : new[] { BarcodeFormat.EAN_8, BarcodeFormat.EAN_13, BarcodeFormat.UPC_A, BarcodeFormat.UPC_E };
            using (Bitmap page = direction == ScanDirection.Vertical ? ZXingBarCode.Turn(bmp, 90) : new Bitmap(bmp))
            {
                foreach (Result result in Upright(page, formats))
                    if (!codesRead.Contains(result.Text))
                        codesRead.Add(result.Text);
            }
        }

        /// <summary>
        /// The barcodes ZXing reads with their bars standing; it also reads them turned a quarter,
        /// which the Vertical scan covers.
        /// </summary>
        internal static IEnumerable<Result> Upright(Bitmap bitmap, params BarcodeFormat[] formats)
        {
            return ZXingBarCode.Read(bitmap, formats).Where(r => r.ResultMetadata == null || !r.ResultMetadata.ContainsKey(ResultMetadataType.ORIENTATION)
                || (int)r.ResultMetadata[ResultMetadataType.ORIENTATION] % 180 == 0);
        }
    }

    /// <summary>
    /// Reads Interleaved 2 of 5 barcodes through ZXing.Net.
    /// </summary>
    public static class Code2of5Detect
    {
        public static List<string> ReadCode25Interleaved(Bitmap bitmap)
        {
            return ZXingBarCode.Read(bitmap, BarcodeFormat.ITF).Select(r => r.Text).Distinct().ToList();
        }
    }
}
