namespace Belderen.Tools.GPS
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Converts a coordinate between degrees/minutes/seconds and decimal degrees.
    /// </summary>
    public static class GeoData
    {
        public static double ConvertSexagesimalToDecimal(double degree, double minute, double second)
        {
            return degree + minute / 60 + second / 3600;
        }

        /// <summary>
        /// Whole degrees, minutes and seconds, in that order; the value is rounded to the nearest
        /// second first, so 10.9999999 gives 11, 0, 0 rather than 10, 59, 59.
        /// </summary>
        public static List<int> ConvertDecimalDegreesToSexagesimalToArray(double degree)
        {
            int seconds = (int)Math.Round(degree * 3600);
            return new List<int> { seconds / 3600, seconds / 60 % 60, seconds % 60 };
        }
    }
}
