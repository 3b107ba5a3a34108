namespace Belderen.Imaging.Filter
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;

    /// <summary>
    /// Image operations of the viewer's Filter, Convolution, Edge Detection and Displacement
    /// menus. The bool methods change the bitmap in place and return false when they cannot
    /// (a parameter out of range, or a pixel format other than 24 or 32 bit RGB; the colour
    /// methods change an indexed bitmap's palette); Resize and FadeEdge return a new image.
    /// </summary>
    public static class BitmapFilter
    {
        private delegate void SourcePoint(int x, int y, out double sx, out double sy);

        #region Colour

        /// <summary>
        /// Mirrors the bitmap in place. RGB pixels are moved by Displace, as libgdiplus ignores an in-place
        /// flip of a loaded or copied bitmap; other formats go through RotateFlip.
        /// </summary>
        public static bool Flip(Bitmap b, bool horizontal, bool vertical)
        {
            if (b == null) return false;
            if (!horizontal && !vertical) return true;
            if (!Pixels.CanEdit(b))
            {
                b.RotateFlip(horizontal && vertical ? RotateFlipType.RotateNoneFlipXY
                    : horizontal ? RotateFlipType.RotateNoneFlipX : RotateFlipType.RotateNoneFlipY);
                return true;
            }
            int right = b.Width - 1, bottom = b.Height - 1;
            return Displace(b, false, (int x, int y, out double sx, out double sy) =>
            {
                sx = horizontal ? right - x : x;
                sy = vertical ? bottom - y : y;
            });
        }

        public static bool Invert(Bitmap b)
        {
            byte[] t = Pixels.Table(i => 255 - i);
            return Pixels.Map(b, new[] { t, t, t });
        }

        /// <summary>Sets every channel to the pixel's luminance (ITU-R BT.601 weights).</summary>
        public static bool GreyScale(Bitmap b)
        {
            return Pixels.Map(b, (d, i) => d[i] = d[i + 1] = d[i + 2] = Pixels.Clamp(0.114 * d[i] + 0.587 * d[i + 1] + 0.299 * d[i + 2]));
        }

        /// <summary>Gamma per channel, each from 0.2 to 5 (1 = no change, above 1 brightens).</summary>
        public static bool Gamma(Bitmap b, double red, double green, double blue)
        {
            foreach (double g in new[] { red, green, blue })
                if (g < .2 || g > 5) return false;
            return Pixels.Map(b, new[] { GammaTable(blue), GammaTable(green), GammaTable(red) });
        }

        private static byte[] GammaTable(double gamma)
        {
            return Pixels.Table(i => 255 * Math.Pow(i / 255.0, 1 / gamma));
        }

        /// <summary>Adds a value from -255 to 255 to each channel.</summary>
        public static bool Color(Bitmap b, int red, int green, int blue)
        {
            foreach (int v in new[] { red, green, blue })
                if (v < -255 || v > 255) return false;
            return Pixels.Map(b, new[] { Pixels.Table(i => i + blue), Pixels.Table(i => i + green), Pixels.Table(i => i + red) });
        }

        /// <summary>Adds a value from -255 to 255 to every channel.</summary>
        public static bool Brightness(Bitmap b, int value)
        {
            return Color(b, value, value, value);
        }

        /// <summary>Spreads (value above 0) or narrows (below 0) the channels around the middle grey; value from -100 to 100.</summary>
        public static bool Contrast(Bitmap b, int value)
        {
            if (value < -100 || value > 100) return false;
            double f = Math.Pow((100 + value) / 100.0, 2);
            byte[] t = Pixels.Table(i => (i - 127.5) * f + 127.5);
            return Pixels.Map(b, new[] { t, t, t });
        }

        #endregion

        #region Convolution

        public static bool Conv3x3(Bitmap b, ConvMatrix m)
        {
            if (m == null || m.Factor == 0 || m.Kernel == null || m.Kernel.Length != 9) return false;
            return Neighbourhood(b, n =>
            {
                int sum = 0;
                for (int k = 0; k < 9; k++) sum += n[k] * m.Kernel[k];
                return (double)sum / m.Factor + m.Offset;
            });
        }

        public static bool Smooth(Bitmap b, int weight)
        {
            return Conv3x3(b, new ConvMatrix(weight + 8, 0, 1, 1, 1, 1, weight, 1, 1, 1, 1));
        }

        public static bool GaussianBlur(Bitmap b, int weight)
        {
            return Conv3x3(b, new ConvMatrix(weight + 12, 0, 1, 2, 1, 2, weight, 2, 1, 2, 1));
        }

        public static bool MeanRemoval(Bitmap b, int weight)
        {
            return Conv3x3(b, new ConvMatrix(weight - 8, 0, -1, -1, -1, -1, weight, -1, -1, -1, -1));
        }

        public static bool Sharpen(Bitmap b, int weight)
        {
            return Conv3x3(b, new ConvMatrix(weight - 8, 0, 0, -2, 0, -2, weight, -2, 0, -2, 0));
        }

        public static bool EmbossLaplacian(Bitmap b)
        {
            return Conv3x3(b, new ConvMatrix(1, 127, -1, 0, -1, 0, 4, 0, -1, 0, -1));
        }

        public static bool EdgeDetectQuick(Bitmap b)
        {
            return Conv3x3(b, new ConvMatrix(1, 127, -1, -1, -1, 0, 0, 0, 1, 1, 1));
        }

        #endregion

        #region Edge detection

        /// <summary>
        /// Gradient edge detection: type 1 Kirsch (strongest of its eight compass kernels),
        /// 2 Prewitt, 3 Sobel (length of the x and y gradient). Results below threshold become 0.
        /// </summary>
        public static bool EdgeDetectConvolution(Bitmap b, short type, byte threshold)
        {
            int[] gx;
            if (type == 1) gx = new[] { -3, -3, 5, -3, 0, 5, -3, -3, 5 };
            else if (type == 2) gx = new[] { -1, 0, 1, -1, 0, 1, -1, 0, 1 };
            else if (type == 3) gx = new[] { -1, 0, 1, -2, 0, 2, -1, 0, 1 };
            else return false;
            int[][] kernels = new int[type == 1 ? 8 : 2][];
            kernels[0] = gx;
            // Each next kernel turns the previous one by 45 degrees (Kirsch) or 90 (the y gradient).
            int[] ring = { 0, 1, 2, 5, 8, 7, 6, 3 };
            int step = type == 1 ? 1 : 2;
            for (int k = 1; k < kernels.Length; k++)
            {
                kernels[k] = new int[9];
                for (int r = 0; r < 8; r++) kernels[k][ring[(r + step) % 8]] = kernels[k - 1][ring[r]];
            }
            return Neighbourhood(b, n =>
            {
                double result = 0, squares = 0;
                foreach (int[] kernel in kernels)
                {
                    double sum = 0;
                    for (int k = 0; k < 9; k++) sum += n[k] * kernel[k];
                    result = Math.Max(result, sum);
                    squares += sum * sum;
                }
                if (type != 1) result = Math.Sqrt(squares);
                return result < threshold ? 0 : result;
            });
        }

        /// <summary>Brightens horizontal edges (the vertical Sobel gradient).</summary>
        public static bool EdgeDetectHorizontal(Bitmap b)
        {
            return Neighbourhood(b, n => Math.Abs(n[6] + 2 * n[7] + n[8] - n[0] - 2 * n[1] - n[2]));
        }

        /// <summary>Brightens vertical edges (the horizontal Sobel gradient).</summary>
        public static bool EdgeDetectVertical(Bitmap b)
        {
            return Neighbourhood(b, n => Math.Abs(n[2] + 2 * n[5] + n[8] - n[0] - 2 * n[3] - n[6]));
        }

        /// <summary>Homogeneity operator: the largest difference between the pixel and a neighbour.</summary>
        public static bool EdgeDetectHomogenity(Bitmap b, byte threshold)
        {
            return Neighbourhood(b, n =>
            {
                int max = 0;
                for (int k = 0; k < 9; k++) max = Math.Max(max, Math.Abs(n[4] - n[k]));
                return max < threshold ? 0 : max;
            });
        }

        /// <summary>Difference operator: the largest difference between opposite neighbours.</summary>
        public static bool EdgeDetectDifference(Bitmap b, byte threshold)
        {
            return Neighbourhood(b, n => { int d = Difference(n); return d < threshold ? 0 : d; });
        }

        /// <summary>Where the difference operator reaches threshold, the pixel becomes at least that bright.</summary>
        public static bool EdgeEnhance(Bitmap b, byte threshold)
        {
            return Neighbourhood(b, n => { int d = Difference(n); return d < threshold ? n[4] : Math.Max(n[4], d); });
        }

        private static int Difference(int[] n)
        {
            int max = 0;
            for (int k = 0; k < 4; k++) max = Math.Max(max, Math.Abs(n[k] - n[8 - k]));
            return max;
        }

        /// <summary>
        /// Sets each colour channel of each pixel to f of that channel's 3x3 neighbourhood (row by
        /// row from the top left; the border repeats the edge pixels).
        /// </summary>
        private static bool Neighbourhood(Bitmap b, Func<int[], double> f)
        {
            if (b == null || !Pixels.CanEdit(b)) return false;
            Pixels src = Pixels.Read(b), dst = src.Clone();
            var n = new int[9];
            for (int y = 0; y < src.Height; y++)
                for (int x = 0; x < src.Width; x++)
                    for (int c = 0; c < 3; c++)
                    {
                        for (int k = 0; k < 9; k++) n[k] = src.Data[src.At(x + k % 3 - 1, y + k / 3 - 1) + c];
                        dst.Data[src.At(x, y) + c] = Pixels.Clamp(f(n));
                    }
            dst.Write(b);
            return true;
        }

        #endregion

        #region Displacement

        /// <summary>Moves each pixel by a random offset of up to degree / 2 in each direction.</summary>
        public static bool RandomJitter(Bitmap b, short degree)
        {
            var random = new Random();
            int half = degree / 2;
            return Displace(b, false, (int x, int y, out double sx, out double sy) =>
            {
                sx = x + random.Next(-half, half + 1);
                sy = y + random.Next(-half, half + 1);
            });
        }

        /// <summary>Turns each pixel around the centre by degree radians per pixel of distance.</summary>
        public static bool Swirl(Bitmap b, double degree, bool smoothing)
        {
            return Polar(b, smoothing, (r, a, rmax) => new[] { r, a + degree * r });
        }

        /// <summary>Bulges the inscribed circle outward like a glass sphere.</summary>
        public static bool Sphere(Bitmap b, bool smoothing)
        {
            return Polar(b, smoothing, (r, a, rmax) => new[] { r < rmax ? rmax * Math.Asin(r / rmax) * 2 / Math.PI : r, a });
        }

        /// <summary>Takes each pixel from the square root of its distance times factor.</summary>
        public static bool TimeWarp(Bitmap b, byte factor, bool smoothing)
        {
            return Polar(b, smoothing, (r, a, rmax) => new[] { Math.Sqrt(r) * factor, a });
        }

        /// <summary>Ripples the distance from the centre by up to degree pixels, giving concentric rings.</summary>
        public static bool Moire(Bitmap b, double degree)
        {
            return Polar(b, false, (r, a, rmax) => new[] { r + degree * Math.Sin(r), a });
        }

        /// <summary>Waves the picture by up to wave pixels, with a wavelength of 128 pixels.</summary>
        public static bool Water(Bitmap b, short wave, bool smoothing)
        {
            return Displace(b, smoothing, (int x, int y, out double sx, out double sy) =>
            {
                sx = x + wave * Math.Sin(2 * Math.PI * y / 128);
                sy = y + wave * Math.Cos(2 * Math.PI * x / 128);
            });
        }

        /// <summary>Fills blocks of size x size pixels with their average colour; grid draws their borders black.</summary>
        public static bool Pixelate(Bitmap b, short size, bool grid)
        {
            if (size < 1 || b == null || !Pixels.CanEdit(b)) return false;
            Pixels p = Pixels.Read(b);
            for (int by = 0; by < p.Height; by += size)
                for (int bx = 0; bx < p.Width; bx += size)
                {
                    int w = Math.Min(size, p.Width - bx), h = Math.Min(size, p.Height - by);
                    for (int c = 0; c < 3; c++)
                    {
                        int sum = 0;
                        for (int y = by; y < by + h; y++)
                            for (int x = bx; x < bx + w; x++) sum += p.Data[p.At(x, y) + c];
                        for (int y = by; y < by + h; y++)
                            for (int x = bx; x < bx + w; x++)
                                p.Data[p.At(x, y) + c] = grid && (x == bx || y == by) ? (byte)0 : (byte)(sum / (w * h));
                    }
                }
            p.Write(b);
            return true;
        }

        /// <summary>
        /// Displacement about the centre: f gets a pixel's distance and angle (and the radius of
        /// the inscribed circle) and returns the distance and angle it is taken from.
        /// </summary>
        private static bool Polar(Bitmap b, bool smoothing, Func<double, double, double, double[]> f)
        {
            if (b == null) return false;
            double cx = b.Width / 2.0, cy = b.Height / 2.0, rmax = Math.Min(cx, cy);
            return Displace(b, smoothing, (int x, int y, out double sx, out double sy) =>
            {
                double dx = x - cx, dy = y - cy;
                double[] ra = f(Math.Sqrt(dx * dx + dy * dy), Math.Atan2(dy, dx), rmax);
                sx = cx + ra[0] * Math.Cos(ra[1]);
                sy = cy + ra[0] * Math.Sin(ra[1]);
            });
        }

        /// <summary>
        /// Sets each pixel to the colour at the source point (outside the picture: the nearest edge
        /// pixel); smoothing interpolates between the four pixels around it, else the nearest one.
        /// </summary>
        private static bool Displace(Bitmap b, bool smoothing, SourcePoint source)
        {
            if (b == null || !Pixels.CanEdit(b)) return false;
            Pixels src = Pixels.Read(b), dst = src.Clone();
            for (int y = 0; y < src.Height; y++)
                for (int x = 0; x < src.Width; x++)
                {
                    double sx, sy;
                    source(x, y, out sx, out sy);
                    int o = src.At(x, y);
                    if (!smoothing)
                    {
                        Buffer.BlockCopy(src.Data, src.At((int)Math.Round(sx), (int)Math.Round(sy)), dst.Data, o, 4);
                        continue;
                    }
                    int x0 = (int)Math.Floor(sx), y0 = (int)Math.Floor(sy);
                    double fx = sx - x0, fy = sy - y0;
                    int a = src.At(x0, y0), c = src.At(x0 + 1, y0), d = src.At(x0, y0 + 1), e = src.At(x0 + 1, y0 + 1);
                    for (int k = 0; k < 4; k++)
                        dst.Data[o + k] = Pixels.Clamp((src.Data[a + k] * (1 - fx) + src.Data[c + k] * fx) * (1 - fy)
                                                     + (src.Data[d + k] * (1 - fx) + src.Data[e + k] * fx) * fy);
                }
            dst.Write(b);
            return true;
        }

        #endregion

        #region New image

        /// <summary>A copy scaled to width x height, bilinear or by nearest pixel.</summary>
        public static Bitmap Resize(Bitmap b, int width, int height, bool bilinear)
        {
            var result = new Bitmap(width, height);
            Pixels.CopyResolution(b, result);
            using (Graphics g = Graphics.FromImage(result))
            {
                g.InterpolationMode = bilinear ? InterpolationMode.HighQualityBilinear : InterpolationMode.NearestNeighbor;
                g.PixelOffsetMode = PixelOffsetMode.Half;
                g.DrawImage(b, new Rectangle(0, 0, width, height));
            }
            return result;
        }

        /// <summary>A copy whose border of size pixels blends linearly into color towards the edge.</summary>
        public static Image FadeEdge(Bitmap b, int size, Color color)
        {
            Pixels p;
            using (var copy = new Bitmap(b)) p = Pixels.Read(copy);
            for (int y = 0; y < p.Height; y++)
                for (int x = 0; x < p.Width; x++)
                {
                    int edge = Math.Min(Math.Min(x, y), Math.Min(p.Width - 1 - x, p.Height - 1 - y));
                    if (edge >= size) continue;
                    double t = (double)edge / size;
                    int o = p.At(x, y);
                    p.Data[o] = Pixels.Clamp(p.Data[o] * t + color.B * (1 - t));
                    p.Data[o + 1] = Pixels.Clamp(p.Data[o + 1] * t + color.G * (1 - t));
                    p.Data[o + 2] = Pixels.Clamp(p.Data[o + 2] * t + color.R * (1 - t));
                    p.Data[o + 3] = Pixels.Clamp(p.Data[o + 3] * t + color.A * (1 - t));
                }
            return p.ToBitmap(b);
        }

        #endregion
    }
}
