namespace Belderen.Imaging
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using Belderen.Imaging.Filter;

    /// <summary>
    /// Measures the skew of a scanned page from its lines of text: a Hough transform over the
    /// lower edges of dark marks finds the angle along which they line up best.
    /// </summary>
    public class Deskew
    {
        private const double MaxAngle = 20, Step = 0.1;
        private readonly Bitmap _bitmap;

        public Deskew(Bitmap bitmap)
        {
            _bitmap = bitmap;
        }

        /// <summary>
        /// The skew in degrees, from -20 to 20: positive when the lines fall to the right
        /// (turned clockwise), so rotating by the negated angle straightens the page.
        /// </summary>
        public double GetSkewAngle()
        {
            Pixels p;
            using (var copy = new Bitmap(_bitmap)) p = Pixels.Read(copy);
            var points = new List<Point>();
            for (int y = 0; y < p.Height - 1; y++)
                for (int x = 0; x < p.Width; x++)
                    if (Dark(p, x, y) && !Dark(p, x, y + 1)) points.Add(new Point(x, y));

            double best = 0, bestScore = -1;
            int diagonal = (int)Math.Ceiling(Math.Sqrt((double)p.Width * p.Width + (double)p.Height * p.Height));
            var bins = new int[3 * diagonal + 1];
            for (double a = -MaxAngle; a <= MaxAngle + Step / 2; a += Step)
            {
                // Points on one line y = x tan(a) + c share the distance y cos(a) - x sin(a).
                double cos = Math.Cos(a * Math.PI / 180), sin = Math.Sin(a * Math.PI / 180), score = 0;
                Array.Clear(bins, 0, bins.Length);
                foreach (Point pt in points) bins[(int)Math.Round(pt.Y * cos - pt.X * sin) + diagonal]++;
                foreach (int n in bins) score += (double)n * n;
                if (score > bestScore) { bestScore = score; best = a; }
            }
            return Math.Round(best, 1);
        }

        private static bool Dark(Pixels p, int x, int y)
        {
            int o = p.At(x, y);
            return p.Data[o] + p.Data[o + 1] + p.Data[o + 2] < 3 * 128;
        }
    }
}
