using System;
using System.Linq;
using ZXing.OneD;

namespace Belderen.BarCode
{
    /// <summary>EAN-13 of 12 digits (check digit added) or 13 digits (check digit tested).</summary>
    public class EAN13 : Symbology
    {
        public EAN13(string data) : this(data, "EAN-13") { }

        protected EAN13(string data, string name)
        {
            LabelValue = WithMod10(data, name, 13);
            SetModules(new EAN13Writer().encode(LabelValue));
        }
    }

    /// <summary>UPC-A: EAN-13 with a leading 0; 11 or 12 digits.</summary>
    public class UPCA : EAN13
    {
        public UPCA(string data) : base("0" + Digits(data, "UPC-A", 11, 12), "UPC-A")
        {
            LabelValue = LabelValue.Substring(1);
        }
    }

    /// <summary>JAN-13: EAN-13 with the Japanese prefix 45 or 49.</summary>
    public class JAN13 : EAN13
    {
        public JAN13(string data) : base(Prefixed(data, "JAN-13", "45", "49"), "JAN-13") { }
    }

    /// <summary>EAN-99: EAN-13 of an in-store coupon number, prefix 99.</summary>
    public class EAN99 : EAN13
    {
        public EAN99(string data) : base(Prefixed(data, "EAN-99", "99"), "EAN-99") { }
    }

    /// <summary>ISBN (Bookland): an ISBN-10 or ISBN-13, hyphens allowed, drawn as its EAN-13 (978...).</summary>
    public class ISBN : EAN13
    {
        public ISBN(string data) : base(ToEan(data), "ISBN") { }

        private static string ToEan(string isbn)
        {
            string s = new string(isbn.Where(c => c != '-' && c != ' ').ToArray());
            if (s.Length == 9 || s.Length == 10)
                return "978" + Digits(s.Substring(0, 9), "ISBN");
            return Prefixed(s, "ISBN", "978", "979");
        }
    }

    /// <summary>EAN-8 of 7 digits (check digit added) or 8 digits (check digit tested).</summary>
    public class EAN8 : Symbology
    {
        public EAN8(string data) : this(data, "EAN-8") { }

        protected EAN8(string data, string name)
        {
            LabelValue = WithMod10(data, name, 8);
            SetModules(new EAN8Writer().encode(LabelValue));
        }
    }

    /// <summary>JAN-8: EAN-8 with the Japanese prefix 45 or 49.</summary>
    public class JAN8 : EAN8
    {
        public JAN8(string data) : base(Prefixed(data, "JAN-8", "45", "49"), "JAN-8") { }
    }

    /// <summary>UPC-E: number system 0 or 1 and six digits, with or without the check digit.</summary>
    public class UPCE : Symbology
    {
        public UPCE(string data)
        {
            Digits(data, "UPC-E", 7, 8);
            SetModules(new UPCEWriter().encode(data));
            LabelValue = data.Length == 8 ? data : data + Mod10(UPCEReader.convertUPCEtoUPCA(data + "0").Substring(0, 11));
        }
    }

    /// <summary>EAN-2 add-on: two digits, their parity set by the value modulo 4.</summary>
    public class EAN2 : Symbology
    {
        private static readonly string[] L = { "0001101", "0011001", "0010011", "0111101", "0100011", "0110001", "0101111", "0111011", "0110111", "0001011" };

        public EAN2(string data)
        {
            AddOn(Digits(data, "EAN-2", 2), new[] { "LL", "LG", "GL", "GG" }[int.Parse(data) % 4]);
        }

        protected EAN2() { }

        /// <summary>Start 1011, then each digit in its L or G pattern, separated by 01.</summary>
        protected void AddOn(string digits, string parity)
        {
            EncodedValue = "1011" + string.Join("01", digits.Select((c, i) => parity[i] == 'L' ? L[c - '0'] :
                new string(L[c - '0'].Reverse().Select(b => b == '0' ? '1' : '0').ToArray())));
            LabelValue = digits;
        }
    }

    /// <summary>EAN-5 add-on: five digits, their parity set by the weighted sum (3, 9) modulo 10.</summary>
    public class EAN5 : EAN2
    {
        public EAN5(string data)
        {
            Digits(data, "EAN-5", 5);
            int sum = 3 * (data[0] + data[2] + data[4] - 3 * '0') + 9 * (data[1] + data[3] - 2 * '0');
            AddOn(data, new[] { "GGLLL", "GLGLL", "GLLGL", "GLLLG", "LGGLL", "LLGGL", "LLLGG", "LGLGL", "LGLLG", "LLGLG" }[sum % 10]);
        }
    }

    /// <summary>UPC two-digit supplement: the EAN-2 add-on.</summary>
    public class UPCSupplement2 : EAN2
    {
        public UPCSupplement2(string data) : base(data) { }
    }

    /// <summary>UPC five-digit supplement: the EAN-5 add-on.</summary>
    public class UPCSupplement5 : EAN5
    {
        public UPCSupplement5(string data) : base(data) { }
    }
}
