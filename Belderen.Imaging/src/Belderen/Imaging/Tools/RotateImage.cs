namespace Belderen.Imaging
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;

    /// <summary>Rotation by any angle.</summary>
    public static class RotateImage
    {
        /// <summary>
        /// A new image holding the picture turned clockwise by angle degrees, large enough for
        /// all of it; the corners it uncovers are white.
        /// </summary>
        public static Image Rotate(Image image, double angle)
        {
            double rad = angle * Math.PI / 180, cos = Math.Abs(Math.Cos(rad)), sin = Math.Abs(Math.Sin(rad));
            int width = (int)Math.Round(image.Width * cos + image.Height * sin);
            int height = (int)Math.Round(image.Width * sin + image.Height * cos);
            var result = new Bitmap(Math.Max(width, 1), Math.Max(height, 1));
            Filter.Pixels.CopyResolution(image, result);
            using (Graphics g = Graphics.FromImage(result))
            {
                g.Clear(Color.White);
                g.InterpolationMode = InterpolationMode.HighQualityBilinear;
                g.TranslateTransform(width / 2f, height / 2f);
                g.RotateTransform((float)angle);
                g.DrawImage(image, -image.Width / 2f, -image.Height / 2f, image.Width, image.Height);
            }
            return result;
        }
    }
}
