using System;

namespace Belderen.BarCode
{
    /// <summary>French postal Code 39 (AR): Code 39 with its modulo-43 check character.</summary>
    public class FrenchPostal39AR : Code39
    {
        public FrenchPostal39AR(string data) : base(data, true) { }
    }

    /// <summary>Numly number: the 19-digit number in Code 39.</summary>
    public class Numly : Code39
    {
        public Numly(string data) : base(Digits(data, "Numly", 19), false) { }
    }

    /// <summary>
    /// Pharmazentralnummer (PZN8) in Code 39 as "-" and the number: 7 digits (an old 6-digit PZN
    /// gets a leading 0) weighted 1 to 7, the check digit (sum modulo 11, never 10) appended.
    /// </summary>
    public class Pzn : Code39
    {
        public Pzn(string data) : base("-" + Number(data), false)
        {
            LabelValue = "PZN " + LabelValue;
        }

        private static string Number(string data)
        {
            data = Digits(data, "PZN", 6, 7).PadLeft(7, '0');
            int sum = 0;
            for (int i = 0; i < 7; i++)
                sum += (data[i] - '0') * (i + 1);
            if (sum % 11 == 10)
                throw new Exception("PZN: " + data + " is not a valid number (check digit 10).");
            return data + (sum % 11);
        }
    }
}
