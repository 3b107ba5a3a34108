/*
 * Lists the image files of one folder and previews the selected one. ShowFolder fills the list
 * from a folder path that is typed in, browsed to or given at start-up. A change of selection in
 * the list calls ShowPicture, which rebuilds the file path from textBoxFolder.Text plus the
 * selected file name. The text box is therefore the state that links the list entries back to
 * their folder.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

using Belderen.Logging;

namespace Belderen.Scan.Client
{
    /// <summary>
    /// Browses a folder, the documents folder at first: its images are listed, and the chosen one
    /// is shown in the preview. Another folder is typed in (Enter) or chosen with the button.
    /// </summary>
    public class DirectoryBrowser : Form
    {
        /// <summary>
        /// Extensions are compared after lower-casing, so ".JPG" files are listed too; any entry
        /// added here must be lower case to match.
        /// </summary>
        private static readonly string[] _imageExtensions = { ".bmp", ".gif", ".jpeg", ".jpg", ".png", ".tif", ".tiff" };

        private TextBox textBoxFolder = new TextBox { Name = "textBoxFolder", Dock = DockStyle.Fill };
        private Button buttonBrowse = new Button { Name = "buttonBrowse", Text = "...", Dock = DockStyle.Right, Width = 30 };
        private ListBox listBoxFiles = new ListBox { Name = "listBoxFiles", Dock = DockStyle.Left, Width = 200 };
        private PictureBox pictureBoxPreview = new PictureBox { Name = "pictureBoxPreview", Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom };

        public DirectoryBrowser()
        {
            // The panel takes the text box's own height, so the folder row stays one line tall.
            Panel panelFolder = new Panel { Dock = DockStyle.Top, Height = textBoxFolder.Height };
            panelFolder.Controls.Add(textBoxFolder);
            panelFolder.Controls.Add(buttonBrowse);
            // Docked controls are laid out in reverse order of adding: the panel added last takes
            // the top, the list then takes the left, and the preview fills what remains.
            Controls.Add(pictureBoxPreview);
            Controls.Add(listBoxFiles);
            Controls.Add(panelFolder);
            Size = new Size(640, 480);

            textBoxFolder.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) ShowFolder(textBoxFolder.Text); };
            buttonBrowse.Click += buttonBrowse_Click;
            listBoxFiles.SelectedIndexChanged += (s, e) => ShowPicture();

            // This runs inside the constructor, so the list is filled before the form is shown.
            ShowFolder(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments));
        }

        public void Language(CultureInfo culture)
        {
            Text = Properties.Resources.ResourceManager.GetString("Menu_DirectoryBrowser", culture).Replace("&", "");
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog { SelectedPath = textBoxFolder.Text })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    ShowFolder(dialog.SelectedPath);
            }
        }

        /// <summary>Lists the images of the folder; a folder that does not exist lists none.</summary>
        private void ShowFolder(string folder)
        {
            // This is set first, even for a folder that does not exist, because ShowPicture
            // combines it with the selected name.
            textBoxFolder.Text = folder;
            listBoxFiles.Items.Clear();
            if (!Directory.Exists(folder))
                return;
            foreach (string file in Directory.GetFiles(folder))
            {
                // Path.GetExtension returns only the last extension, so "scan.tif.bak" is not
                // listed.
                if (Array.IndexOf(_imageExtensions, Path.GetExtension(file).ToLowerInvariant()) >= 0)
                    listBoxFiles.Items.Add(Path.GetFileName(file));
            }
        }

        /// <summary>Shows a copy of the chosen image, so the file stays free; one that can't be read shows nothing.</summary>
        private void ShowPicture()
        {
            // The old preview is detached before it is disposed, so the picture box is never left
            // holding a disposed image.
            System.Drawing.Image old = pictureBoxPreview.Image;
            pictureBoxPreview.Image = null;
            if (old != null)
                old.Dispose();
            if (listBoxFiles.SelectedItem == null)
                return;
            try
            {
                // Image.FromFile keeps its file open until the image is disposed; the using block
                // closes it as soon as the copy exists.
                using (System.Drawing.Image image = System.Drawing.Image.FromFile(Path.Combine(textBoxFolder.Text, (string)listBoxFiles.SelectedItem)))
                    pictureBoxPreview.Image = new Bitmap(image);
            }
            catch (Exception ex)
            {
                // A file that can't be read is only logged, and the preview stays empty because it
                // was cleared above.
                Log.Error(ex);
            }
        }
    }
}
