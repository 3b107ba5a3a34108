/*
 * Builds a window with the image on the left of a split and the recognised text on the right, with
 * Open and Recognize buttons above and a status line below. Open asks ImageIO for files and passes
 * the first one to LoadImage. LoadImage shows that image, keeps its path in _file and enables
 * Recognize. Recognize saves the shown picture as a PNG, runs the tesseract command line on it,
 * reads back the text file tesseract writes and shows it. Recognize relies on a prior LoadImage;
 * the Recognize button starts disabled, so the toolbar cannot run it before then.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using Belderen.Common;
using Belderen.Logging;
using Belderen.OCR.Client.Properties;
using Belderen.ScalablePictureBox;

namespace Belderen.OCR.Client
{
    /// <summary>
    /// Main window: opens an image through ImageIO, shows it, recognises its text with Tesseract
    /// and shows the text, which is also kept as a text file in the documents folder.
    /// </summary>
    public class MainForm : Form
    {
        private readonly ScalablePictureBox2 _picture = new ScalablePictureBox2 { Dock = DockStyle.Fill };
        private readonly TextBox _text = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both };
        private readonly ToolStripButton _open = new ToolStripButton();
        private readonly ToolStripButton _recognize = new ToolStripButton { Enabled = false };
        private readonly ToolStripStatusLabel _status = new ToolStripStatusLabel();
        /// <summary>
        /// Path of the image last loaded. Recognize names its output after it, and it stays null
        /// until a LoadImage succeeds.
        /// </summary>
        private string _file;

        public MainForm()
        {
            // Set before any Resources string is read, so the title and button texts below come in
            // the configured UI culture.
            Thread.CurrentThread.CurrentUICulture = GeneralSettings.Globalization.UICulture;
            Text = Resources.AppName;
            _open.Text = Resources.Menu_Open;
            _recognize.Text = Resources.Menu_Recognize;
            _open.Click += delegate { Open(); };
            _recognize.Click += delegate { Recognize(); };

            var split = new SplitContainer { Dock = DockStyle.Fill };
            split.Panel1.Controls.Add(_picture);
            split.Panel2.Controls.Add(_text);
            var tools = new ToolStrip();
            tools.Items.AddRange(new ToolStripItem[] { _open, _recognize });
            var status = new StatusStrip();
            status.Items.Add(_status);
            // The split is added first. WinForms docks controls from the last added to the first,
            // so the fill area takes only the space the top tool strip and bottom status strip
            // leave.
            Controls.Add(split);
            Controls.Add(tools);
            Controls.Add(status);
            Size = new System.Drawing.Size(900, 600);

            // Runs here, before any recognition can start, because Recognize builds its paths from
            // ApplicationGlobals.GetDocumentPath().
            ApplicationGlobals.InitDocumentPath();
        }

        /// <summary>The recognised text, as shown.</summary>
        public string RecognizedText { get { return _text.Text; } }

        private void Open()
        {
            List<string> files = ImageIO.Load(false);
            // A null or empty list means nothing was chosen. Of several files, only the first is
            // shown.
            if (files != null && files.Count > 0) LoadImage(files[0]);
        }

        /// <summary>Shows the image of the file, ready to be recognised.</summary>
        public void LoadImage(string file)
        {
            System.Drawing.Image image = ImageIO.Load(file, false);
            // A file that cannot be loaded leaves the previous image, path, text and status as
            // they were.
            if (image == null) return;
            _picture.Picture = image;
            _file = file;
            // Clears the text of an earlier image so it is never shown beside the new one.
            _text.Text = string.Empty;
            _status.Text = file;
            _recognize.Enabled = true;
        }

        /// <summary>
        /// Runs Tesseract on the shown image and writes its text to documents\&lt;image name&gt;.txt.
        /// An image without text leaves the text empty and says so.
        /// </summary>
        private void Recognize()
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                // For a _file of C:\scans\page1.tif, output is <documents>\page1, the temporary
                // input is <documents>\page1.ocr.png, and tesseract writes <documents>\page1.txt.
                string output = Path.Combine(ApplicationGlobals.GetDocumentPath(), Path.GetFileNameWithoutExtension(_file));
                string input = output + ".ocr.png";
                // The shown picture is written as PNG, so tesseract always gets the same format
                // whatever the source file was.
                _picture.Picture.Save(input, ImageFormat.Png);
                // Paths are quoted so that spaces survive. tesseract is started by name and must
                // be found on the search path. Only standard error is redirected, to carry the
                // failure message.
                var start = new ProcessStartInfo("tesseract", "\"" + input + "\" \"" + output + "\" -l eng+deu")
                {
                    UseShellExecute = false,
                    CreateNoWindow = true,
                    RedirectStandardError = true
                };
                string error;
                using (Process process = Process.Start(start))
                {
                    // Standard error is read to the end before WaitForExit, so a full pipe cannot
                    // block the process while this thread waits for it to exit.
                    error = process.StandardError.ReadToEnd();
                    process.WaitForExit();
                    // A non-zero exit turns tesseract's error text into an exception, which the
                    // catch below logs and shows.
                    if (process.ExitCode != 0) throw new InvalidOperationException(error);
                }
                File.Delete(input);
                // Trimming first makes output that is only whitespace empty. Bare \n breaks become
                // Environment.NewLine so the multiline TextBox shows them as separate lines.
                _text.Text = File.ReadAllText(output + ".txt").Trim().Replace("\n", Environment.NewLine);
                _status.Text = output + ".txt";
                // The status shows the .txt path even when no text was found.
                if (_text.Text.Length == 0)
                    MessageBox.Show(Resources.NoTextFound, Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                // Any failure is logged and shown, including a tesseract that cannot be started or
                // a .txt that cannot be read. The text box then keeps its previous content.
                Log.Error(ex);
                MessageBox.Show(ex.Message, Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Runs on every path, so the wait cursor never stays after an error.
                Cursor = Cursors.Default;
            }
        }
    }
}
