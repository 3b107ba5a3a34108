namespace Belderen.Imaging.Filter
{
    using System;
    using System.Drawing;

    /// <summary>
    /// The HSL colour space (hue 0 to 360 degrees, saturation and luminance 0 to 1) and the
    /// adjustments of the ColorSpaces menu.
    /// </summary>
    internal static class Hsl
    {
        public static Color ToColor(double hue, double saturation, double luminance)
        {
            double c = (1 - Math.Abs(2 * luminance - 1)) * saturation;
            double h = ((hue % 360) + 360) % 360 / 60;
            double x = c * (1 - Math.Abs(h % 2 - 1)), m = luminance - c / 2;
            double[] rgb = h < 1 ? new[] { c, x, 0 } : h < 2 ? new[] { x, c, 0 } : h < 3 ? new[] { 0, c, x }
                         : h < 4 ? new[] { 0, x, c } : h < 5 ? new[] { x, 0, c } : new[] { c, 0, x };
            return Color.FromArgb(Pixels.Clamp((rgb[0] + m) * 255), Pixels.Clamp((rgb[1] + m) * 255), Pixels.Clamp((rgb[2] + m) * 255));
        }

        /// <summary>Turns the hue of every pixel by degrees.</summary>
        public static bool Hue(Bitmap b, int degrees)
        {
            return Adjust(b, (h, s, l) => ToColor(h + degrees, s, l));
        }

        /// <summary>Moves the saturation by percent (-100 to 100) of the way to grey or to full.</summary>
        public static bool Saturation(Bitmap b, int percent)
        {
            return Adjust(b, (h, s, l) => ToColor(h, Scale(s, percent), l));
        }

        /// <summary>Moves the luminance by percent (-100 to 100) of the way to black or to white.</summary>
        public static bool Luminance(Bitmap b, int percent)
        {
            return Adjust(b, (h, s, l) => ToColor(h, s, Scale(l, percent)));
        }

        private static double Scale(double v, int percent)
        {
            return percent > 0 ? v + (1 - v) * percent / 100 : v * (100 + percent) / 100;
        }

        private static bool Adjust(Bitmap b, Func<double, double, double, Color> f)
        {
            return Pixels.Map(b, (d, i) =>
            {
                Color c = Color.FromArgb(d[i + 2], d[i + 1], d[i]);
                c = f(c.GetHue(), c.GetSaturation(), c.GetBrightness());
                d[i] = c.B;
                d[i + 1] = c.G;
                d[i + 2] = c.R;
            });
        }

        /// <summary>The colour chart: hue from left to right, luminance from top (white) to bottom (black), full saturation.</summary>
        public static Bitmap Chart(int width, int height)
        {
            var chart = new Bitmap(width, height);
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                    chart.SetPixel(x, y, ToColor(360.0 * x / width, 1, 1 - (double)y / (height - 1)));
            return chart;
        }
    }
}
