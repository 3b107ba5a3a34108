using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ZXing;
using ZXing.Common;
using ZXing.QrCode.Internal;

namespace Belderen.BarCode.QRCode.Codec
{
    /// <summary>
    /// The QR settings the library names; the encoding itself is ZXing.Net's (see QR.QRcode).
    /// </summary>
    public class QRCodeEncoder
    {
        public enum ENCODE_MODE { ALPHA_NUMERIC, NUMERIC, BYTE }

        public enum ERROR_CORRECTION { L, M, Q, H }
    }

    /// <summary>
    /// Reads a QR code through ZXing.Net.
    /// </summary>
    public class QRCodeDecoder
    {
        /// <summary>
        /// The text of the QR code in the image; throws when the image holds none.
        /// </summary>
        public string decode(Data.QRCodeBitmapImage image)
        {
            Result result = ZXingBarCode.Read(image.Bitmap, BarcodeFormat.QR_CODE).FirstOrDefault();
            if (result == null)
                throw new ArgumentException("No QR code found in the image.");
            return result.Text;
        }
    }
}

namespace Belderen.BarCode.QRCode.Codec.Data
{
    /// <summary>
    /// A bitmap handed to the QR decoder.
    /// </summary>
    public class QRCodeBitmapImage
    {
        internal readonly Bitmap Bitmap;

        public QRCodeBitmapImage(Bitmap bitmap)
        {
            Bitmap = bitmap;
        }
    }
}

namespace Belderen.BarCode.QR
{
    using Belderen.BarCode.QRCode.Codec;

    /// <summary>
    /// Encodes text as a QR code through ZXing.Net, which picks the most compact mode the text
    /// allows (numeric, alphanumeric or byte).
    /// </summary>
    public class QRcode
    {
        private readonly string _data;

        public QRcode(string data)
        {
            _data = data;
        }

        public Color BackColor { get; set; } = Color.White;

        public Color BarColor { get; set; } = Color.Black;

        public QRCodeEncoder.ENCODE_MODE QRCodeEncodeMode { get; set; } = QRCodeEncoder.ENCODE_MODE.BYTE;

        public QRCodeEncoder.ERROR_CORRECTION QRCodeErrorCorrect { get; set; } = QRCodeEncoder.ERROR_CORRECTION.M;

        /// <summary>Pixels per module.</summary>
        public int QRCodeScale { get; set; } = 4;

        /// <summary>The text the code holds.</summary>
        public string EncodedValue
        {
            get { return _data; }
        }

        /// <summary>The modules as [row][column], true for dark.</summary>
        public bool[][] Matrix
        {
            get
            {
                ByteMatrix m = Encode().Matrix;
                return Enumerable.Range(0, m.Height).Select(y => Enumerable.Range(0, m.Width).Select(x => m[x, y] == 1).ToArray()).ToArray();
            }
        }

        /// <summary>
        /// The code drawn QRCodeScale pixels per module with a quiet zone of 4 modules.
        /// </summary>
        public Bitmap GetImage()
        {
            bool[][] rows = Matrix;
            var matrix = new BitMatrix(rows.Length + 8);
            for (int y = 0; y < rows.Length; y++)
                for (int x = 0; x < rows.Length; x++)
                    if (rows[y][x])
                        matrix[x + 4, y + 4] = true;
            return ZXingBarCode.Render(matrix, QRCodeScale, QRCodeScale, BarColor, BackColor);
        }

        private ZXing.QrCode.Internal.QRCode Encode()
        {
            ErrorCorrectionLevel level = new[] { ErrorCorrectionLevel.L, ErrorCorrectionLevel.M, ErrorCorrectionLevel.Q, ErrorCorrectionLevel.H }[(int)QRCodeErrorCorrect];
            return Encoder.encode(_data, level, new Dictionary<EncodeHintType, object> { { EncodeHintType.CHARACTER_SET, "UTF-8" } });
        }
    }
}
