using System;
using System.Linq;

namespace Belderen.BarCode
{
    /// <summary>
    /// Base of the symbology encoders: EncodedValue holds one character per module ('1' bar,
    /// '0' space; the postal codes use their own bar letters), LabelValue the text printed under it.
    /// Every encoder does its work in the constructor and throws an Exception on invalid data.
    /// </summary>
    public abstract class Symbology : IBarcode
    {
        public string EncodedValue { get; protected set; }
        public string LabelValue { get; protected set; }

        /// <summary>Sets EncodedValue from the modules a ZXing one-dimensional writer returns.</summary>
        protected void SetModules(bool[] modules)
        {
            EncodedValue = new string(modules.Select(m => m ? '1' : '0').ToArray());
        }

        /// <summary>Returns data when it holds only digits and has one of the given lengths (any length if none given).</summary>
        protected static string Digits(string data, string name, params int[] lengths)
        {
            if (string.IsNullOrEmpty(data) || data.Any(c => c < '0' || c > '9'))
                throw new Exception(name + ": the data may contain digits only.");
            if (lengths.Length > 0 && !lengths.Contains(data.Length))
                throw new Exception(name + ": the data must have " + string.Join(" or ", lengths) + " digits.");
            return data;
        }

        /// <summary>GS1 modulo-10 check digit (EAN, UPC, ITF-14, SSCC): weights 3 and 1 from the right.</summary>
        protected static char Mod10(string digits)
        {
            int sum = 0;
            for (int i = 0; i < digits.Length; i++)
                sum += (digits[digits.Length - 1 - i] - '0') * (i % 2 == 0 ? 3 : 1);
            return (char)('0' + (10 - sum % 10) % 10);
        }

        /// <summary>
        /// Appends the GS1 check digit to data of length-1 digits, or checks the last digit of data
        /// of full length; returns the full number.
        /// </summary>
        protected static string WithMod10(string data, string name, int length)
        {
            Digits(data, name, length - 1, length);
            string body = data.Substring(0, length - 1);
            if (data.Length == length && data[length - 1] != Mod10(body))
                throw new Exception(name + ": wrong check digit, expected " + Mod10(body) + ".");
            return body + Mod10(body);
        }

        /// <summary>Returns data when it starts with one of the prefixes.</summary>
        protected static string Prefixed(string data, string name, params string[] prefixes)
        {
            if (data == null || !prefixes.Any(data.StartsWith))
                throw new Exception(name + ": the data must start with " + string.Join(" or ", prefixes) + ".");
            return data;
        }
    }
}
