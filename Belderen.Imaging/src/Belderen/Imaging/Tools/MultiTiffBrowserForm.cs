/*
 * Opens a TIFF file, counts its pages and shows one page at a time, with Previous and Next buttons
 * and a caption of file name, page number and total. Open counts the pages from an in-memory copy
 * of the file, then hands the path to a TiffManager, which rereads the file for each page shown.
 * ShowPage keeps the current index and enables each paging button only where a neighbouring page
 * exists.
 */
namespace Belderen.Imaging
{
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Windows.Forms;
    using Belderen.Imaging.Properties;

    /// <summary>Pages through a multi-page TIFF file.</summary>
    public class MultiTiffBrowserForm : Form
    {
        private readonly PictureBox _picture = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom };
        private readonly Label _page = new Label { AutoSize = true, Margin = new Padding(8, 8, 3, 3) };
        private readonly Button _previous, _next;
        private string _path;
        private TiffManager _manager;
        private int _index, _total;

        public MultiTiffBrowserForm()
        {
            // The ampersand that marks the access key in menu texts is removed for plain captions.
            Text = Resources.Menu_MultiTiff.Replace("&", "");
            ClientSize = new Size(600, 500);
            var bar = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34 };
            var open = new Button { Text = Resources.Menu_Open.Replace("&", ""), AutoSize = true };
            // Both paging buttons start disabled, since no file is open yet.
            _previous = new Button { Text = Resources.Menu_Previous.Replace("&", ""), AutoSize = true, Enabled = false };
            _next = new Button { Text = Resources.Menu_Next.Replace("&", ""), AutoSize = true, Enabled = false };
            open.Click += (s, e) =>
            {
                using (var dlg = new OpenFileDialog { Filter = "TIFF (*.tif;*.tiff)|*.tif;*.tiff" })
                    if (dlg.ShowDialog(this) == DialogResult.OK) Open(dlg.FileName);
            };
            _previous.Click += (s, e) => ShowPage(_index - 1);
            _next.Click += (s, e) => ShowPage(_index + 1);
            bar.Controls.AddRange(new Control[] { open, _previous, _next, _page });
            Controls.Add(_picture);
            Controls.Add(bar);
        }

        public MultiTiffBrowserForm(string path) : this()
        {
            Open(path);
        }

        /// <summary>The number of pages of a (multi-page) image.</summary>
        public static int GetTotalPageNumbers(Image image)
        {
            return image.GetFrameCount(FrameDimension.Page);
        }

        private void Open(string path)
        {
            // The image is read from a copy of the bytes, and the stream is disposed only after
            // the image, which GDI+ needs for images loaded from a stream.
            using (var stream = new MemoryStream(File.ReadAllBytes(path)))
            using (Image image = Image.FromStream(stream))
                _total = GetTotalPageNumbers(image);
            _path = path;
            // The page count is set before ShowPage, which uses it to enable Next.
            _manager = new TiffManager(path);
            ShowPage(0);
        }

        private void ShowPage(int index)
        {
            _index = index;
            _picture.Image = _manager.GetSpecificPage(index);
            _page.Text = string.Format(Resources.ImagePageCounter, Path.GetFileName(_path), index + 1, _total);
            // With 3 pages, index 0 disables Previous and index 2 disables Next, so the buttons
            // never ask for a page out of range.
            _previous.Enabled = index > 0;
            _next.Enabled = index < _total - 1;
        }
    }
}
