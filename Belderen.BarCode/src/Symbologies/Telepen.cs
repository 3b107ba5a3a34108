using System;
using System.Linq;
using System.Text;

namespace Belderen.BarCode.TelePen.Generate
{
    /// <summary>
    /// Telepen (ASCII mode): '_', the data, the check character (127 - sum of the ASCII values modulo
    /// 127) and 'z', each byte with even parity in bit 7, sent least significant bit first. The bit
    /// stream is drawn as: 1 = narrow bar, narrow space; 00 = wide bar, narrow space; 010 = wide bar,
    /// wide space; 01..10 = narrow bar, wide space at both ends with the ones between as above
    /// (wide = 3 modules).
    /// </summary>
    public class Telepen : Symbology
    {
        public Telepen(string data)
        {
            if (string.IsNullOrEmpty(data) || data.Any(c => c > 127))
                throw new Exception("Telepen: the data may contain ASCII characters only.");
            char check = (char)((127 - data.Sum(c => c) % 127) % 127);
            var bits = new StringBuilder();
            foreach (char c in "_" + data + check + "z")
            {
                int ones = Enumerable.Range(0, 7).Count(b => (c >> b & 1) == 1);
                for (int b = 0; b < 7; b++)
                    bits.Append((char)('0' + (c >> b & 1)));
                bits.Append(ones % 2 == 0 ? '0' : '1');
            }
            var modules = new StringBuilder();
            string s = bits.ToString();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '1') { modules.Append("10"); continue; }
                int j = s.IndexOf('0', i + 1);
                if (j == i + 1) modules.Append("1110");
                else if (j == i + 2) modules.Append("111000");
                else modules.Append("1000").Append(new StringBuilder().Insert(0, "10", j - i - 3)).Append("1000");
                i = j;
            }
            EncodedValue = modules.ToString().TrimEnd('0');
            LabelValue = data;
        }
    }
}
