using System;
using System.Linq;
using ZXing.OneD;

namespace Belderen.BarCode
{
    // The symbologies ZXing.Net encodes: its one-dimensional writers give the modules (no quiet zone).

    /// <summary>Codabar; start/stop characters A-D may be given, else A...A is used.</summary>
    public class Codabar : Symbology
    {
        public Codabar(string data)
        {
            SetModules(new CodaBarWriter().encode(data));
            LabelValue = data;
        }
    }

    /// <summary>Code 39 (full ASCII for other characters), optionally with its modulo-43 check character.</summary>
    public class Code39 : Symbology
    {
        private const string Charset = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ-. $/+%";

        public Code39(string data, bool checksum)
        {
            if (checksum)
            {
                if (data.Any(c => Charset.IndexOf(c) < 0))
                    throw new Exception("Code 39: a check character needs data of 0-9, A-Z and - . space $ / + % only.");
                data += Charset[data.Sum(c => Charset.IndexOf(c)) % 43];
            }
            SetModules(new Code39Writer().encode(data));
            LabelValue = data;
        }
    }

    /// <summary>Code 93 (full ASCII) with its two check characters.</summary>
    public class Code93 : Symbology
    {
        public Code93(string data)
        {
            SetModules(new Code93Writer().encode(data));
            LabelValue = data;
        }
    }

    /// <summary>Code 128, the code sets chosen by ZXing.</summary>
    public class Code128 : Symbology
    {
        public Code128(string data) : this(data, data) { }

        /// <summary>contents: what the symbol holds (may start with FNC1 '\u00f1'); label: the text under it.</summary>
        protected Code128(string contents, string label)
        {
            SetModules(new Code128Writer().encode(contents));
            LabelValue = label;
        }
    }

    /// <summary>Interleaved 2 of 5 of an even number of digits.</summary>
    public class Interleaved2of5 : Symbology
    {
        public Interleaved2of5(string data)
        {
            Digits(data, "Interleaved 2 of 5");
            SetModules(new ITFWriter().encode(data));
            LabelValue = data;
        }
    }

    /// <summary>MSI (modified Plessey) with the check digits the type names; other types add none.</summary>
    public class MSI : Symbology
    {
        public MSI(string data, TYPE type)
        {
            Digits(data, "MSI");
            switch (type)
            {
                case TYPE.MSI_Mod10: data += Luhn(data); break;
                case TYPE.MSI_2Mod10: data += Luhn(data); data += Luhn(data); break;
                case TYPE.MSI_Mod11: data += Mod11(data); break;
                case TYPE.MSI_Mod11_Mod10: data += Mod11(data); data += Luhn(data); break;
            }
            SetModules(new MSIWriter().encode(data));
            LabelValue = data;
        }

        /// <summary>Modulo 10 (Luhn): every second digit from the right doubled.</summary>
        private static char Luhn(string digits)
        {
            int sum = 0;
            for (int i = 0; i < digits.Length; i++)
            {
                int d = (digits[digits.Length - 1 - i] - '0') * (i % 2 == 0 ? 2 : 1);
                sum += d / 10 + d % 10;
            }
            return (char)('0' + (10 - sum % 10) % 10);
        }

        /// <summary>Modulo 11 with weights 2 to 7 from the right; a check value of 10 is written "10".</summary>
        private static string Mod11(string digits)
        {
            int sum = 0;
            for (int i = 0; i < digits.Length; i++)
                sum += (digits[digits.Length - 1 - i] - '0') * (i % 6 + 2);
            return ((11 - sum % 11) % 11).ToString();
        }
    }
}
