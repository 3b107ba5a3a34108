/*
 * Offers a dialog that changes a bitmap's colour depth and produces the converted copy when the
 * dialog closes with OK. The constructor preselects the source's own depth, and OnFormClosing
 * calls Convert. Convert hands 1 bit to BppUtil, builds 8 bits as a grey palette image, and makes
 * 24 or 32 bits by redrawing onto a bitmap of that format.
 */
namespace Belderen.Imaging
{
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using Belderen.Imaging.Filter;
    using Belderen.Imaging.Properties;

    /// <summary>Converts the picture to 1 (black and white), 8 (grey), 24 or 32 bits per pixel: Image holds the result after OK.</summary>
    public class BppConverter : FilterDialog
    {
        private readonly Bitmap _source;
        private readonly ComboBox _bpp;

        public BppConverter(Bitmap source) : base(Resources.Menu_BPP_Converter)
        {
            _source = source;
            _bpp = AddRow(Resources.Filter_BitsPerPixel, new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            _bpp.Items.AddRange(new object[] { 1, 8, 24, 32 });
            // SelectedItem matches the boxed ints above by equality. A depth not in the list, such
            // as 4 or 16, leaves no selection and falls back to index 2, which is 24 bits.
            _bpp.SelectedItem = Image.GetPixelFormatSize(source.PixelFormat);
            if (_bpp.SelectedIndex < 0) _bpp.SelectedIndex = 2;
            AddButtons();
        }

        public int BitsPerPixel { get { return (int)_bpp.SelectedItem; } set { _bpp.SelectedItem = value; } }

        public Image Image { get; private set; }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Converts only on OK, so after Cancel, Image keeps its earlier value, which is null
            // if no conversion has run.
            if (DialogResult == DialogResult.OK) Image = Convert(_source, BitsPerPixel);
            base.OnFormClosing(e);
        }

        private static Bitmap Convert(Bitmap source, int bpp)
        {
            if (bpp == 1) return BppUtil.BitmapTo1BppSlow(source);
            if (bpp == 8) return Grey(source);
            var result = new Bitmap(source.Width, source.Height, bpp == 24 ? PixelFormat.Format24bppRgb : PixelFormat.Format32bppArgb);
            Pixels.CopyResolution(source, result);
            // The explicit width and height keep DrawImage from scaling the picture by the
            // source's resolution.
            using (Graphics g = Graphics.FromImage(result)) g.DrawImage(source, 0, 0, source.Width, source.Height);
            return result;
        }

        /// <summary>An 8-bit copy with a palette of 256 greys, each pixel its luminance.</summary>
        private static Bitmap Grey(Bitmap source)
        {
            Pixels p;
            using (var copy = new Bitmap(source)) p = Pixels.Read(copy);
            var result = new Bitmap(p.Width, p.Height, PixelFormat.Format8bppIndexed);
            Pixels.CopyResolution(source, result);
            // Palette returns a copy, so the edited palette takes effect only when it is assigned
            // back.
            ColorPalette palette = result.Palette;
            for (int i = 0; i < 256; i++) palette.Entries[i] = Color.FromArgb(i, i, i);
            result.Palette = palette;
            BitmapData data = result.LockBits(new Rectangle(0, 0, p.Width, p.Height), ImageLockMode.WriteOnly, PixelFormat.Format8bppIndexed);
            // Each line is built in this buffer and copied to Scan0 + y * Stride. Stride can be
            // padded beyond the width (width 10 gives stride 12), and only Width bytes are copied.
            var row = new byte[p.Width];
            for (int y = 0; y < p.Height; y++)
            {
                for (int x = 0; x < p.Width; x++)
                {
                    int o = p.At(x, y);
                    // The bytes at o, o + 1 and o + 2 are weighted as blue, green and red. The
                    // weights sum to 1, so a grey pixel keeps its level.
                    row[x] = Pixels.Clamp(0.114 * p.Data[o] + 0.587 * p.Data[o + 1] + 0.299 * p.Data[o + 2]);
                }
                Marshal.Copy(row, 0, new System.IntPtr(data.Scan0.ToInt64() + (long)y * data.Stride), p.Width);
            }
            result.UnlockBits(data);
            return result;
        }
    }
}
