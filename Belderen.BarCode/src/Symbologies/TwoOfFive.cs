using System;
using System.Linq;

namespace Belderen.BarCode
{
    /// <summary>ITF-14 (GTIN-14 in Interleaved 2 of 5): 13 digits (check digit added) or 14.</summary>
    public class CodeITF14 : Interleaved2of5
    {
        public CodeITF14(string data) : base(WithMod10(data, "ITF-14", 14)) { }
    }

    /// <summary>Optical Product Code: 9 digits and the GS1 modulo-10 check digit in Interleaved 2 of 5.</summary>
    public class Opc : Interleaved2of5
    {
        public Opc(string data) : base(WithMod10(data, "OPC", 10)) { }
    }

    /// <summary>
    /// Deutsche Post Leitcode: postcode (5), street (3), house number (3), product (2) and a check
    /// digit weighted 4 and 9, in Interleaved 2 of 5; labelled 21348.075.016.40 1.
    /// </summary>
    public class DeutschePostLeitCode : Interleaved2of5
    {
        public DeutschePostLeitCode(string data) : this(WithCheck(data, "Leitcode", 14), "#####.###.###.## #") { }

        /// <summary>number: the digits with their check digit; label: where the digits go in the text ('#').</summary>
        protected DeutschePostLeitCode(string number, string label) : base(number)
        {
            LabelValue = Format(number, label);
        }

        /// <summary>Appends (or tests) the Deutsche Post check digit: weights 4, 9, 4, ... from the left.</summary>
        protected static string WithCheck(string data, string name, int length)
        {
            Digits(data, name, length - 1, length);
            string body = data.Substring(0, length - 1);
            char check = (char)('0' + (10 - body.Select((c, i) => (c - '0') * (i % 2 == 0 ? 4 : 9)).Sum() % 10) % 10);
            if (data.Length == length && data[length - 1] != check)
                throw new Exception(name + ": wrong check digit, expected " + check + ".");
            return body + check;
        }

        private static string Format(string digits, string pattern)
        {
            int i = 0;
            return new string(pattern.Select(p => p == '#' ? digits[i++] : p).ToArray());
        }
    }

    /// <summary>Deutsche Post Identcode: 11 digits and the check digit weighted 4 and 9; labelled 56.310 243.031 3.</summary>
    public class DeutschePostIdentCode : DeutschePostLeitCode
    {
        public DeutschePostIdentCode(string data) : base(WithCheck(data, "Identcode", 12), "##.### ###.### #") { }
    }

    /// <summary>
    /// Standard (industrial) 2 of 5: every digit in five bars, two of them wide (3 modules), all
    /// spaces narrow; start wide-wide-narrow, stop wide-narrow-wide.
    /// </summary>
    public class Standard2of5 : Symbology
    {
        private static readonly string[] Widths = { "NNWWN", "WNNNW", "NWNNW", "WWNNN", "NNWNW", "WNWNN", "NWWNN", "NNNWW", "WNNWN", "NWNWN" };

        public Standard2of5(string data)
        {
            Digits(data, "Standard 2 of 5");
            EncodedValue = (Bars("WWN") + string.Concat(data.Select(c => Bars(Widths[c - '0']))) + Bars("WNW")).TrimEnd('0');
            LabelValue = data;
        }

        private static string Bars(string widths)
        {
            return string.Concat(widths.Select(w => w == 'W' ? "1110" : "10"));
        }
    }
}
