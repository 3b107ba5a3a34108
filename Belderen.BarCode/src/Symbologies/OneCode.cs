using System;
using System.Linq;

namespace Belderen.BarCode
{
    /// <summary>
    /// USPS Intelligent Mail barcode (OneCode, USPS-B-3200): 20-digit tracking code and 0, 5, 9 or 11
    /// digit routing code ('-' and spaces ignored) made into one binary number, an 11-bit CRC,
    /// ten codewords, ten 13-bit characters (5 of 13 and 2 of 13 tables) and 65 bars. EncodedValue:
    /// A ascender, D descender, F full, T tracker only.
    /// </summary>
    public class OneCode : Symbology
    {
        private static readonly int[] Table5 = NOf13(5, 1287), Table2 = NOf13(2, 78);

        // The specification's bar-to-character table: for bars 1 to 65, the character (A-J = 0-9)
        // and bit that give its descender and its ascender.
        private static readonly int[] DescChar = { 7, 1, 9, 5, 8, 0, 2, 4, 6, 3, 5, 8, 9, 7, 3, 0, 6, 1, 7, 4, 6, 8, 9, 2, 5, 1, 7, 5, 4, 3, 8, 7, 6, 0, 2, 5, 4, 9, 3, 0, 1, 6, 8, 2, 0, 4, 5, 9, 6, 7, 5, 2, 6, 3, 8, 5, 1, 9, 8, 7, 4, 0, 2, 6, 3 };
        private static readonly int[] DescBit = { 2, 10, 12, 5, 9, 1, 5, 4, 3, 9, 11, 5, 10, 1, 6, 3, 4, 1, 10, 0, 2, 11, 8, 6, 1, 12, 3, 8, 6, 4, 4, 11, 0, 6, 1, 9, 11, 5, 3, 7, 3, 10, 7, 11, 8, 2, 10, 3, 5, 8, 0, 3, 12, 11, 8, 4, 5, 1, 3, 0, 7, 12, 9, 8, 10 };
        private static readonly int[] AscChar = { 4, 0, 2, 6, 3, 5, 1, 9, 8, 7, 1, 2, 0, 6, 4, 8, 2, 9, 5, 3, 0, 1, 3, 7, 4, 6, 8, 9, 2, 0, 5, 1, 9, 4, 3, 8, 6, 7, 1, 2, 4, 3, 9, 5, 7, 8, 3, 0, 2, 1, 4, 0, 9, 1, 7, 0, 2, 4, 6, 3, 7, 1, 9, 5, 8 };
        private static readonly int[] AscBit = { 3, 0, 8, 11, 1, 12, 8, 11, 10, 6, 4, 12, 2, 7, 9, 6, 7, 9, 2, 8, 4, 0, 12, 7, 10, 9, 0, 7, 10, 5, 7, 9, 6, 8, 2, 12, 1, 4, 2, 0, 1, 5, 4, 6, 12, 1, 0, 9, 4, 7, 5, 10, 2, 6, 9, 11, 2, 12, 6, 7, 5, 11, 0, 3, 2 };

        public OneCode(string data)
        {
            string s = Digits(new string((data ?? "").Where(c => c != '-' && c != ' ').ToArray()), "OneCode", 20, 25, 29, 31);
            if (s[1] > '4')
                throw new Exception("OneCode: the second digit of the barcode identifier must be 0 to 4.");

            // Step 1: routing code plus its length offset, then the tracking digits (the second one base 5).
            string zip = s.Substring(20);
            ulong routing = zip.Length == 0 ? 0 : ulong.Parse(zip) + new[] { 1UL, 100001UL, 1000100001UL }[(zip.Length - 5) / 3];
            var value = new uint[] { (uint)routing, (uint)(routing >> 32), 0, 0 };
            for (int i = 0; i < 20; i++)
                MulAdd(value, i == 1 ? 5u : 10u, (uint)(s[i] - '0'));

            // Step 2: CRC-11 (polynomial 0xF35, start 0x7FF) over the 102 bits as 13 bytes.
            int fcs = 0x7FF;
            for (int k = 0; k < 13; k++)
            {
                int b = 12 - k, skip = k == 0 ? 2 : 0;
                int bits = (int)(value[b / 4] >> (8 * (b % 4)) & 0xFF) << (3 + skip);
                for (int n = skip; n < 8; n++, bits <<= 1)
                    fcs = (((fcs ^ bits) & 0x400) != 0 ? (fcs << 1) ^ 0xF35 : fcs << 1) & 0x7FF;
            }

            // Steps 3 and 4: codewords A (0..1364+659) to J (0..635, doubled).
            var cw = new int[10];
            cw[9] = DivMod(value, 636) * 2;
            for (int i = 8; i > 0; i--)
                cw[i] = DivMod(value, 1365);
            cw[0] = (int)value[0] + ((fcs & 0x400) != 0 ? 659 : 0);

            // Step 5: characters, inverted where the CRC bit is set; step 6: bars.
            var ch = new int[10];
            for (int i = 0; i < 10; i++)
                ch[i] = (cw[i] < 1287 ? Table5[cw[i]] : Table2[cw[i] - 1287]) ^ (((fcs >> i) & 1) != 0 ? 0x1FFF : 0);
            EncodedValue = new string(Enumerable.Range(0, 65).Select(i =>
                "TDAF"[(ch[AscChar[i]] >> AscBit[i] & 1) * 2 + (ch[DescChar[i]] >> DescBit[i] & 1)]).ToArray());
            LabelValue = data;
        }

        private static void MulAdd(uint[] value, uint factor, uint addend)
        {
            ulong carry = addend;
            for (int i = 0; i < value.Length; i++, carry >>= 32)
            {
                carry += (ulong)value[i] * factor;
                value[i] = (uint)carry;
            }
        }

        private static int DivMod(uint[] value, uint divisor)
        {
            ulong rest = 0;
            for (int i = value.Length - 1; i >= 0; i--)
            {
                rest = (rest << 32) | value[i];
                value[i] = (uint)(rest / divisor);
                rest %= divisor;
            }
            return (int)rest;
        }

        /// <summary>The 13-bit values with n ones: each with its bit-reversed mate from the start, palindromes from the end.</summary>
        private static int[] NOf13(int n, int length)
        {
            var table = new int[length];
            int lower = 0, upper = length - 1;
            for (int count = 0; count < 8192; count++)
            {
                if (Enumerable.Range(0, 13).Count(b => (count >> b & 1) == 1) != n)
                    continue;
                int reverse = Enumerable.Range(0, 13).Sum(b => (count >> b & 1) << (12 - b));
                if (reverse == count)
                    table[upper--] = count;
                else if (reverse > count)
                {
                    table[lower++] = count;
                    table[lower++] = reverse;
                }
            }
            return table;
        }
    }
}
