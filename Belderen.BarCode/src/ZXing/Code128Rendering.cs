using System;
using System.Collections.Generic;
using System.Drawing;
using ZXing;
using ZXing.Common;
using ZXing.OneD;

namespace Belderen.BarCode.Code128AB
{
    /// <summary>
    /// Code 128 in code sets A and B: the symbol values of a text, and its image drawn through
    /// ZXing.Net.
    /// </summary>
    public static class Code128Rendering
    {
        private const int StartB = 104, Shift = 98, Stop = 106;

        /// <summary>
        /// The symbol values of the text: start B, one value per character (a control character is
        /// shifted to code set A), the modulo-103 check value and stop.
        /// </summary>
        public static int[] Codes(string text)
        {
            var codes = new List<int> { StartB };
            foreach (char c in text)
            {
                if (c > 127)
                    throw new ArgumentException("Code 128 A/B cannot encode '" + c + "'.");
                if (c < 32)
                    codes.AddRange(new[] { Shift, c + 64 });
                else
                    codes.Add(c - 32);
            }
            int check = codes[0];
            for (int i = 1; i < codes.Count; i++)
                check += i * codes[i];
            codes.Add(check % 103);
            codes.Add(Stop);
            return codes.ToArray();
        }

        /// <summary>
        /// The text as Code 128 (code set B), weight pixels per module and 40 × weight pixels high,
        /// with a quiet zone of ten modules on each side if asked for.
        /// </summary>
        public static Image MakeBarcodeImage(string text, int weight, bool addQuietZone)
        {
            var hints = new Dictionary<EncodeHintType, object> { { EncodeHintType.FORCE_CODE_SET, "B" }, { EncodeHintType.MARGIN, addQuietZone ? 10 : 0 } };
            BitMatrix row = new Code128Writer().encode(text, BarcodeFormat.CODE_128, 0, 1, hints);
            return ZXingBarCode.Render(row, weight, 40 * weight, Color.Black, Color.White);
        }
    }
}
