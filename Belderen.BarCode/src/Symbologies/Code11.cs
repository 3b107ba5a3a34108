using System;
using System.Linq;

namespace Belderen.BarCode
{
    /// <summary>
    /// Code 11 (USD-8): digits and '-', each five elements (bar, space, bar, space, bar; wide = 2
    /// modules) followed by a narrow space; check C (weights 1-10) always, check K (weights 1-9) from
    /// ten data characters on; start and stop character.
    /// </summary>
    public class Code11 : Symbology
    {
        private const string Charset = "0123456789-";
        private static readonly string[] Widths = { "00001", "10001", "01001", "11000", "00101", "10100", "01100", "00011", "10010", "10000", "00100" };
        private const string StartStop = "00110";

        public Code11(string data)
        {
            if (string.IsNullOrEmpty(data) || data.Any(c => Charset.IndexOf(c) < 0))
                throw new Exception("Code 11: the data may contain digits and '-' only.");
            string text = data + Check(data, 10);
            if (data.Length >= 10)
                text += Check(text, 9);
            EncodedValue = Char(StartStop) + string.Concat(text.Select(c => Char(Widths[Charset.IndexOf(c)]))) + Char(StartStop).TrimEnd('0');
            LabelValue = data;
        }

        /// <summary>Sum of the values weighted 1, 2, ... maxWeight (then again 1) from the right, modulo 11.</summary>
        private static char Check(string text, int maxWeight)
        {
            int sum = 0;
            for (int i = 0; i < text.Length; i++)
                sum += Charset.IndexOf(text[text.Length - 1 - i]) * (i % maxWeight + 1);
            return Charset[sum % 11];
        }

        private static string Char(string widths)
        {
            return string.Concat(widths.Select((w, i) => new string(i % 2 == 0 ? '1' : '0', w == '1' ? 2 : 1))) + "0";
        }
    }
}
