using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using ZXing;
using ZXing.Common;
using ZXing.PDF417;
using ZXing.PDF417.Internal;

namespace Belderen.BarCode
{
    /// <summary>
    /// Encodes text as a PDF417 symbol through ZXing.Net.
    /// </summary>
    public class Pdf417
    {
        private readonly string _data;

        public Pdf417(string data)
        {
            _data = data;
        }

        /// <summary>Text, numeric or byte compaction; Auto lets the encoder choose per segment.</summary>
        public Compaction Mode { get; set; } = Compaction.AUTO;

        /// <summary>Turn of the drawn symbol in degrees: 0, 90, 180 or 270.</summary>
        public int Orientation { get; set; }

        /// <summary>Rows of the symbol, 3 to 90; 0 lets the encoder choose.</summary>
        public int Rows { get; set; }

        /// <summary>Data columns of the symbol, 1 to 30; 0 lets the encoder choose.</summary>
        public int Columns { get; set; }

        /// <summary>Error correction level 0 to 8.</summary>
        public int ErrorCorrectionLevel { get; set; } = 2;

        /// <summary>Width of a module in pixels.</summary>
        public int NarrowBarWidth { get; set; } = 2;

        /// <summary>Height of a row as a multiple of the module width.</summary>
        public int Y2XRatio { get; set; } = 3;

        /// <summary>Height of the drawn image in pixels; 0 keeps the size the modules give.</summary>
        public int BarcodeHeight { get; set; }

        /// <summary>Width of the drawn image in pixels; 0 keeps the size the modules give.</summary>
        public int BarcodeWidth { get; set; }

        /// <summary>When set, "~dNNN" in the text stands for the character with code NNN.</summary>
        public bool HandleTilde { get; set; }

        /// <summary>When set, the symbol is drawn compact (truncated PDF417, without the right row indicators).</summary>
        public bool TruncateSymbol { get; set; }

        public Color BackColor { get; set; } = Color.White;

        public Color BarColor { get; set; } = Color.Black;

        /// <summary>The text the symbol holds, "~dNNN" replaced if HandleTilde is set.</summary>
        public string EncodedValue
        {
            get { return HandleTilde ? Regex.Replace(_data, "~d([0-9]{3})", m => ((char)int.Parse(m.Groups[1].Value)).ToString()) : _data; }
        }

        /// <summary>
        /// The symbol drawn NarrowBarWidth pixels per module and Y2XRatio modules per row, with a
        /// quiet zone of two modules, turned and sized as set.
        /// </summary>
        public Bitmap GetImage()
        {
            Bitmap image = ZXingBarCode.Render(Symbol(), NarrowBarWidth, NarrowBarWidth * Y2XRatio, BarColor, BackColor);
            if (Orientation % 360 != 0)
                image = ZXingBarCode.Turn(image, Orientation);
            if (BarcodeWidth <= 0 && BarcodeHeight <= 0)
                return image;
            var sized = new Bitmap(BarcodeWidth > 0 ? BarcodeWidth : image.Width, BarcodeHeight > 0 ? BarcodeHeight : image.Height);
            using (Graphics g = Graphics.FromImage(sized))
            {
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
                g.DrawImage(image, 0, 0, sized.Width, sized.Height);
            }
            return sized;
        }

        /// <summary>One matrix cell per module and per row, with a two-module quiet zone.</summary>
        private BitMatrix Symbol()
        {
            var hints = new Dictionary<EncodeHintType, object>
            {
                { EncodeHintType.PDF417_COMPACTION, Mode },
                { EncodeHintType.PDF417_COMPACT, TruncateSymbol },
                { EncodeHintType.ERROR_CORRECTION, (PDF417ErrorCorrectionLevel)ErrorCorrectionLevel },
                { EncodeHintType.MARGIN, 2 },
                { EncodeHintType.PDF417_ASPECT_RATIO, PDF417AspectRatio.A1 },
            };
            if (Rows > 0 || Columns > 0)
                hints[EncodeHintType.PDF417_DIMENSIONS] = new Dimensions(Columns > 0 ? Columns : 1, Columns > 0 ? Columns : 30, Rows > 0 ? Rows : 3, Rows > 0 ? Rows : 90);
            // ZXing draws rows at its own height unless asked for one pixel per module and per row.
            return new PDF417Writer().encode(EncodedValue, BarcodeFormat.PDF_417, 1, 1, hints);
        }
    }
}
