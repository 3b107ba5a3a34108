namespace Belderen.Imaging.Filter
{
    using System;
    using System.Drawing;

    /// <summary>Darkens the picture towards its corners.</summary>
    public class VignetteFilter
    {
        private readonly Bitmap _source;

        public VignetteFilter(Bitmap source)
        {
            _source = source;
        }

        /// <summary>How much darker the corners get, in percent.</summary>
        public int Fade { get; set; }

        /// <summary>The width of the darkening band, in percent of the distance from the centre to a corner.</summary>
        public int VignetteWidth { get; set; }

        /// <summary>A new image: full brightness inside the band, fading smoothly to (100 - Fade) percent at the corners.</summary>
        public Image ResultImage
        {
            get
            {
                Pixels p;
                using (var copy = new Bitmap(_source)) p = Pixels.Read(copy);
                double cx = (p.Width - 1) / 2.0, cy = (p.Height - 1) / 2.0, outer = Math.Sqrt(cx * cx + cy * cy);
                double inner = outer * (100 - VignetteWidth) / 100;
                for (int y = 0; y < p.Height; y++)
                    for (int x = 0; x < p.Width; x++)
                    {
                        double r = Math.Sqrt((x - cx) * (x - cx) + (y - cy) * (y - cy));
                        if (r <= inner) continue;
                        double t = outer > inner ? Math.Min(1, (r - inner) / (outer - inner)) : 1;
                        double factor = 1 - Fade / 100.0 * t * t;
                        int o = p.At(x, y);
                        for (int c = 0; c < 3; c++) p.Data[o + c] = Pixels.Clamp(p.Data[o + c] * factor);
                    }
                return p.ToBitmap(_source);
            }
        }
    }
}
