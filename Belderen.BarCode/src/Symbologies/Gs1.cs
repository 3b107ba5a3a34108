using System;
using System.Text.RegularExpressions;

namespace Belderen.BarCode
{
    // Code 128 variants: GS1-128 (FNC1 first, application identifiers) and the carriers' numbers.

    /// <summary>
    /// GS1-128 (UCC/EAN-128) of data written "(AI)value(AI)value..."; FNC1 starts the symbol and
    /// separates the elements. Data without brackets is taken as it stands after the FNC1.
    /// </summary>
    public class EAN128 : Code128
    {
        private const string Fnc1 = "\u00f1";

        public EAN128(string data) : base(Contents(data), data) { }

        private static string Contents(string data)
        {
            if (data.IndexOf('(') < 0)
                return Fnc1 + data;
            if (!Regex.IsMatch(data, @"^(\(\d{2,4}\)[^()]+)+$"))
                throw new Exception("EAN-128: write the data as (AI)value(AI)value, AI being 2 to 4 digits.");
            return Fnc1 + Regex.Replace(data, @"\((\d+)\)", m => (m.Index == 0 ? "" : Fnc1) + m.Groups[1].Value);
        }
    }

    /// <summary>EAN-14 (GTIN-14) in GS1-128 as AI (01): 13 digits (check digit added) or 14.</summary>
    public class EAN14 : EAN128
    {
        public EAN14(string data) : base("(01)" + WithMod10(data, "EAN-14", 14)) { }
    }

    /// <summary>SSCC-18 in GS1-128 as AI (00): 17 digits (check digit added) or 18.</summary>
    public class SSCC18 : EAN128
    {
        public SSCC18(string data) : base("(00)" + WithMod10(data, "SSCC-18", 18)) { }
    }

    /// <summary>
    /// FedEx Ground "96" barcode: 96, carrier code, service, shipper id, package number (21 digits)
    /// and the GS1 modulo-10 check digit of shipper id and package number (22nd digit).
    /// </summary>
    public class FedEx : Code128
    {
        public FedEx(string data) : base(Number(data)) { }

        private static string Number(string data)
        {
            Prefixed(Digits(data, "FedEx", 21, 22), "FedEx", "96");
            return data.Substring(0, 7) + WithMod10(data.Substring(7), "FedEx", 15);
        }
    }

    /// <summary>Swiss Post parcel (domestic): 18 digits starting 98 or 99, labelled 98.34.123456.12345678.</summary>
    public class SwissPostParcel : Code128
    {
        public SwissPostParcel(string data)
            : base(Prefixed(Digits(data, "Swiss Post parcel", 18), "Swiss Post parcel", "98", "99"),
                   data.Substring(0, 2) + "." + data.Substring(2, 2) + "." + data.Substring(4, 6) + "." + data.Substring(10))
        { }
    }
}
