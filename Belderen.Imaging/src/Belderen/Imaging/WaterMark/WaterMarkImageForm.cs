namespace Belderen.Imaging.WaterMark
{
    using System;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;
    using Belderen.Imaging.Filter;
    using Belderen.Imaging.Properties;
    using Belderen.Logging;

    /// <summary>
    /// Marks a picture with a copyright text and an optional logo (WaterMark.MarkImage) and saves
    /// the result under a name the user picks on OK. Cancelling that choice keeps the dialog open.
    /// </summary>
    public class WaterMarkImageForm : FilterDialog
    {
        /// <summary>
        /// Save filter in the order JPEG, PNG, Bitmap, GIF, TIFF; the open dialogs append an
        /// all-files entry as the sixth.
        /// </summary>
        private const string Filter = "JPEG (*.jpg)|*.jpg;*.jpeg|PNG (*.png)|*.png|Bitmap (*.bmp)|*.bmp|GIF (*.gif)|*.gif|TIFF (*.tif)|*.tif;*.tiff";
        private readonly TextBox _image, _copyright, _logo;
        private readonly ComboBox _textPosition, _logoPosition;

        public WaterMarkImageForm() : this(string.Empty)
        {
        }

        public WaterMarkImageForm(string file) : base(Language())
        {
            _image = AddRow(Resources.Label_Image, new TextBox { Text = file });
            AddBrowse(_image, Resources.Menu_Open);
            _copyright = AddRow(Resources.Label_Copyright, new TextBox { Text = "© " + DateTime.Now.Year });
            _textPosition = AddRow(Resources.Label_TextPosition, Positions(ContentAlignment.BottomRight));
            _logo = AddRow(Resources.Label_Logo, new TextBox());
            AddBrowse(_logo, Resources.Label_Logo);
            _logoPosition = AddRow(Resources.Label_LogoPosition, Positions(ContentAlignment.TopRight));
            AddButtons();
        }

        private static string Language()
        {
            // Runs as the argument to the base constructor, before any resource text is read, so
            // the title and all later labels use the configured culture; the thread keeps that UI
            // culture afterwards.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(Config.Globalization.Culture.Name);
            return Resources.Menu_Watermark;
        }

        private static ComboBox Positions(ContentAlignment selected)
        {
            var box = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            // Every ContentAlignment value is listed and the list is drop-down only, so Mark can
            // cast SelectedItem back to ContentAlignment.
            foreach (ContentAlignment a in Enum.GetValues(typeof(ContentAlignment)))
                box.Items.Add(a);
            box.SelectedItem = selected;
            return box;
        }

        private void AddBrowse(TextBox target, string title)
        {
            var browse = AddRow(string.Empty, new Button { Text = Resources.Button_Browse });
            browse.Click += (s, e) =>
            {
                // FilterIndex is one-based, so 6 preselects All files.
                using (var open = new OpenFileDialog { Title = title, Filter = Filter + "|All files (*.*)|*.*", FilterIndex = 6 })
                    if (open.ShowDialog(this) == DialogResult.OK)
                        target.Text = open.FileName;
            };
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Cancelling the close keeps the dialog open, so an abandoned or failed save doesn't
            // lose the entries.
            if (DialogResult == DialogResult.OK)
                e.Cancel = !Mark();
            base.OnFormClosing(e);
        }

        private bool Mark()
        {
            using (var save = new SaveFileDialog { Filter = Filter, RestoreDirectory = true })
            {
                // Proposes the picture's path with its extension dropped and _watermark.jpg
                // appended, so photo.png becomes photo_watermark.jpg in the same folder.
                save.FileName = Path.ChangeExtension(_image.Text, null) + "_watermark.jpg";
                if (save.ShowDialog(this) != DialogResult.OK)
                    return false;
                try
                {
                    using (Font font = new Font(FontFamily.GenericSansSerif, 16, FontStyle.Bold))
                    using (System.Drawing.Image logo = _logo.Text.Trim() == string.Empty ? null : System.Drawing.Image.FromFile(_logo.Text))
                    {
                        // WaterMark gets the output folder, while MarkImage gets the full save
                        // name.
                        var mark = new WaterMark(Path.GetDirectoryName(save.FileName), _copyright.Text, (ContentAlignment)_textPosition.SelectedItem, font,
                            logo, (ContentAlignment)_logoPosition.SelectedItem);
                        mark.MarkImage(_image.Text, save.FileName);
                    }
                    return true;
                }
                catch (Exception ex)
                {
                    // Any error from loading the logo or marking is logged and shown, and
                    // returning false keeps the dialog open.
                    Log.Error(ex);
                    MessageBox.Show(ex.Message, Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
        }
    }
}
