using System;
using System.Linq;

namespace Belderen.BarCode.RoyalMail.Generate
{
    /// <summary>
    /// Royal Mail 4-state customer code (RM4SCC): A-Z and 0-9, each four bars whose ascenders give
    /// its row and descenders its column in the 6x6 table; a check character from the row and column
    /// sums modulo 6; start bar (ascender) and stop bar (full). EncodedValue: A ascender, D
    /// descender, F full, T tracker only.
    /// </summary>
    public class RoyalMailCode : Symbology
    {
        private const string Charset = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";
        private static readonly string[] Halves = { "0011", "0101", "0110", "1001", "1010", "1100" };

        public RoyalMailCode(string data)
        {
            string text = (data ?? "").ToUpperInvariant();
            if (text.Length == 0 || text.Any(c => Charset.IndexOf(c) < 0))
                throw new Exception("Royal Mail: the data may contain letters and digits only.");
            int rows = text.Sum(c => Charset.IndexOf(c) / 6 + 1), cols = text.Sum(c => Charset.IndexOf(c) % 6 + 1);
            text += Charset[((rows + 5) % 6) * 6 + (cols + 5) % 6];
            EncodedValue = "A" + string.Concat(text.Select(Bars)) + "F";
            LabelValue = data;
        }

        private static string Bars(char c)
        {
            int v = Charset.IndexOf(c);
            string up = Halves[v / 6], down = Halves[v % 6];
            return new string(Enumerable.Range(0, 4).Select(i => "TDAF"[(up[i] - '0') * 2 + down[i] - '0']).ToArray());
        }
    }
}

namespace Belderen.BarCode
{
    /// <summary>Singapore Post 4-state customer code: the RM4SCC character set, check character and bars.</summary>
    public class SingaporePost4State : RoyalMail.Generate.RoyalMailCode
    {
        public SingaporePost4State(string data) : base(data) { }
    }
}
