using System;
using System.Linq;

namespace Belderen.BarCode
{
    /// <summary>
    /// POSTNET: ZIP (5), ZIP+4 (9) or delivery point (11 digits; '-' and spaces ignored), a check
    /// digit making the digit sum a multiple of 10, each digit five bars of which two are tall, and a
    /// tall frame bar at each end. EncodedValue: one character per bar, '1' tall, '0' short.
    /// </summary>
    public class Postnet : Symbology
    {
        private static readonly string[] Bars = { "11000", "00011", "00101", "00110", "01001", "01010", "01100", "10001", "10010", "10100" };

        public Postnet(string data)
        {
            string zip = Digits(new string((data ?? "").Where(c => c != '-' && c != ' ').ToArray()), "PostNet", 5, 9, 11);
            zip += (10 - zip.Sum(c => c - '0') % 10) % 10;
            EncodedValue = "1" + string.Concat(zip.Select(c => Bars[c - '0'])) + "1";
            LabelValue = data;
        }
    }

    /// <summary>
    /// Facing Identification Mark A, B, C or D: nine bar positions 1/16" apart, each a bar or none,
    /// drawn as a module for the position and a space module between positions.
    /// </summary>
    public class FIM : Symbology
    {
        public FIM(string data)
        {
            int i = "ABCD".IndexOf((data ?? "").Trim().ToUpperInvariant());
            if (i < 0 || data.Trim().Length != 1)
                throw new Exception("FIM: the data must be A, B, C or D.");
            EncodedValue = string.Join("0", new[] { "110010011", "101101101", "110101011", "111010111" }[i].ToCharArray());
            LabelValue = data;
        }
    }
}
