namespace Belderen.Imaging
{
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;

    /// <summary>Reads single pages of a multi-page TIFF file.</summary>
    public class TiffManager
    {
        private readonly string _path;

        public TiffManager(string path)
        {
            _path = path;
        }

        /// <summary>A copy of the page with the zero-based index.</summary>
        public Image GetSpecificPage(int index)
        {
            using (var stream = new MemoryStream(File.ReadAllBytes(_path)))
            using (Image tiff = Image.FromStream(stream))
            {
                tiff.SelectActiveFrame(FrameDimension.Page, index);
                return new Bitmap(tiff);
            }
        }
    }
}
