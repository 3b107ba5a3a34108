/*
 * Runs the main window of a scanning tool. Pages arrive from a TWAIN scan, an open-file dialog or
 * a drop from the file explorer, and are held in two parallel lists: the paths in _files and the
 * full-size bitmaps in _images, where index i of one belongs to index i of the other. LoadImages
 * rebuilds _images from _files, and OnSizeChanged with DisplayPanels lays the bitmaps out in
 * pnlImages as a grid of square cells scrolled by scrollBar. A click on a cell puts that bitmap in
 * the large preview and records its index. The edit commands change the preview, keep one level of
 * undo in _undo, and write the result back into the selected slot before redrawing the grid. The
 * constructor runs InitializeComponent before Language and InitScanning because both use the
 * controls it creates.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Globalization;
using System.Diagnostics;
using System.Reflection;

using Belderen.Twain.TwainLib;
using Belderen.Imaging.Filter;
using Belderen.Imaging.MultiImageViewer;

using Belderen.Imaging;
using Belderen.Logging;

namespace Belderen.Twain
{
    public partial class FormScan : Form
    {
        #region "Private fields"

        /// <summary>
        /// Page paths in display order. LoadImages keeps this list the same length as _images by
        /// removing any path it cannot load.
        /// </summary>
        private List<string> _files = null;
        /// <summary>
        /// Full-size page bitmaps, index-aligned with _files. The grid, the selection, every edit
        /// and SaveImage all index into this list.
        /// </summary>
        private List<Image> _images = null;
        /// <summary>
        /// Pixel offset inside the top visible row. It is the remainder of scrollBar.Value divided
        /// by _panelHeight and is passed to the viewer's Redraw.
        /// </summary>
        private int _vOffset = 0;
        /// <summary>
        /// Index of the first image the grid draws: _cols times the number of whole rows scrolled
        /// past.
        /// </summary>
        private int _imgOffset = 0;
        /// <summary>
        /// Number of grid columns. It is 0 until the first OnSizeChanged, which afterwards keeps it
        /// at 1 or more.
        /// </summary>
        private int _cols;
        /// <summary>
        /// Cell height in pixels, always set equal to _panelWidth. OnScrollChanged checks for zero
        /// before dividing by it.
        /// </summary>
        private int _panelHeight;
        /// <summary>
        /// Cell width in pixels. pnlImages_MouseDown ignores clicks while it is still 0.
        /// </summary>
        private int _panelWidth;
        /// <summary>
        /// True from a left press on a thumbnail until the mouse is released or a drag-out has
        /// started.
        /// </summary>
        private bool _dragging;
        /// <summary>
        /// Path of the pressed thumbnail. A drag-out offers this path to other applications as a
        /// file drop.
        /// </summary>
        private string _dragImageFilename;
        /// <summary>
        /// Name built by NewDocument. ShowTitle adds it to the window title only when it is not
        /// empty.
        /// </summary>
        private string _filename = string.Empty;
        /// <summary>
        /// Copy-station flag. It stays set until AddFileList receives the next non-empty batch and
        /// sends it to Print.
        /// </summary>
        private bool _scanToPrinter = false;
        /// <summary>
        /// Area of the system drag size centred on the press point. The pointer must leave it
        /// before a drag-out begins, so a plain click never starts one.
        /// </summary>
        private System.Drawing.Rectangle dragBox;
        /// <summary>
        /// The single undo level: a clone taken before each edit. Undo only puts this copy back
        /// into the preview.
        /// </summary>
        private Bitmap _undo = null;
        private const String strScreenshotMode = "ScreenshotMode";
        //This is the minimim angle of rotation that the auto deskew uses.  Is to stop
        //the auto deskew from spending most if its time on adjusting angles so small
        //that the naked eye couldnt even tell there was a skew in the first place.
        private const double MINIMUM_DESKEW_THRESHOLD = 0.05;

        /// <summary>
        /// The page as it was added or clicked. The angle spinner always rotates from this image,
        /// so each new angle replaces the previous rotation instead of adding to it.
        /// </summary>
        private Image _currentShownImage = null;
        /// <summary>
        /// Slot in _images that edits, undo and rotation write back to. AddFileList and
        /// pnlImages_MouseDown set it.
        /// </summary>
        private int _currentSelectedImageIndex = 0;
        /// <summary>
        /// When false, pd_PrintPage adds a trial-version line to every printed page.
        /// </summary>
        private bool _isRegistered = false;

        #endregion


        public FormScan(bool isRegistered)
        {
            _isRegistered = isRegistered;
            _dragging = false;
            _vOffset = 0;
            this._files = new List<string>();
            this._images = new List<Image>();

            // This must run first: Language renames the controls it creates, and InitScanning
            // hands the scanner component the window handle.
            InitializeComponent();
            // Cross-thread checks stay off, though the images of a drop now load on the window's own thread (see FormScan_DragDrop).
            CheckForIllegalCrossThreadCalls = false;
            Language();
            InitScanning();
        }

        /// <summary>
        /// Setting this property stores the given list itself and reloads every image. LoadImages
        /// may then remove unreadable paths from that same list object.
        /// </summary>
        public List<string> FileList
        {
            get { return _files; }
            set
            {
                _files = value;
                LoadImages();
            }
        }


        /// <summary>
        /// The getter returns the live path list. The setter appends a batch, shows and selects its
        /// first page, and then reloads all images.
        /// </summary>
        public List<string> AddFileList
        {
            get { return _files; }
            set
            {
                // A null value throws at value.Count. It ends up in the catch below like any load
                // error.
                try
                {
                    if (value.Count == 0) return;
                    // The first new page is shown in the preview, and selected, before the list is
                    // appended. An empty list leaves everything as it was.
                    scalablePictureBox1.Picture = ImageIO.Load(value[0], false);
                    // If the first new page cannot be read, the exception skips AddRange, so the
                    // batch is not appended at all.
                    ShowImageinfo(scalablePictureBox1.Picture, value[0]);
                    _currentShownImage = scalablePictureBox1.Picture;
                    // The old count is the index that value[0] takes after AddRange. For example,
                    // with 3 pages already listed, the first page of a new batch lands in slot 3.
                    _currentSelectedImageIndex = _files.Count;

                    _files.AddRange(value);
                    // Every page is decoded again, including pages already loaded, because
                    // LoadImages starts from an empty _images.
                    LoadImages();
                    // This is set by the copy-station button, so the batch that arrives
                    // afterwards goes straight to the print dialog.
                    if (this._scanToPrinter)
                    {
                        this._scanToPrinter = false;
                        Print();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Belderen.Logging.Log.Error(ex);
                }
            }
        }

        /// <summary>
        /// Fresh lists are assigned instead of clearing the old ones. A list obtained earlier, as
        /// in refreshToolStripMenuItem_Click, therefore keeps its paths.
        /// </summary>
        public void ClearFileList()
        {
            _files = new List<string>();
            _images = new List<Image>();
        }

        /// <summary>
        /// Sets the UI culture of the calling thread and then reads every caption and tooltip from
        /// the resources.
        /// </summary>
        public void Language(string culturename)
        {
            try
            {
                // An unknown culture name throws here. It is only logged, and the captions below
                // are read under whatever culture is already current.
                Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(culturename);
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
            //Translation
            fileToolStripMenuItem.Text = Properties.Resources.Menu_File;
            openToolStripMenuItem.Text = Properties.Resources.Menu_Open;
            printToolStripMenuItemPrint.Text = Properties.Resources.Menu_Print;
            printPreviewToolStripMenuItem.Text = Properties.Resources.Menu_PrintPreview;
            saveToolStripMenuItem.Text = Properties.Resources.Menu_Save;
            closeToolStripMenuItem.Text = Properties.Resources.Menu_Close;

            editToolStripMenuItem.Text = Properties.Resources.Menu_Edit;
            copyToolStripMenuItem.Text = Properties.Resources.Menu_Copy;
            pasteToolStripMenuItem.Text = Properties.Resources.Menu_Paste;

            twainToolStripMenuItem.Text = Properties.Resources.Menu_Twain;
            scanToolStripMenuItem.Text = Properties.Resources.Menu_Scan;
            scanWithGUIToolStripMenuItem.Text = Properties.Resources.Menu_ScanWithGui;
            settingsToolStripMenuItem.Text = Properties.Resources.Menu_Option;

            imagesToolStripMenuItem.Text = Properties.Resources.Menu_Images;
            refreshToolStripMenuItem.Text = Properties.Resources.Menu_Refresh;
            clearViewToolStripMenuItem.Text = Properties.Resources.Menu_Clear;
            toolsToolStripMenuItem.Text = Properties.Resources.Menu_Tools;
            settingsToolStripMenuItem1.Text = Properties.Resources.TwainPattern;

            helpToolStripMenuItem.Text = Properties.Resources.Menu_Help;
            versionHistoryToolStripMenuItem.Text = Properties.Resources.Menu_VersionHistory;
            aboutToolStripMenuItem.Text = Properties.Resources.Menu_About;

            // Menu texts carry '&' access-key markers. These are stripped for tooltips, where they
            // would show as literal characters.
            this.toolStripButtonOpen.ToolTipText = Properties.Resources.Menu_Open.Replace("&", "");
            this.toolStripButtonSaveImage.ToolTipText = Properties.Resources.Menu_Save.Replace("&", "");
            this.toolStripButtonTwain.ToolTipText = Properties.Resources.Menu_Twain.Replace("&", "");
            this.toolStripButtonTwainGUI.ToolTipText = Properties.Resources.Menu_ScanWithGui.Replace("&", "");
            this.toolStripButtonTwainSettings.ToolTipText = Properties.Resources.Menu_Option.Replace("&", "");
            this.toolStripButtonRefresh.ToolTipText = Properties.Resources.Menu_Refresh.Replace("&", "");
            this.toolStripButtonSettings.ToolTipText = Properties.Resources.TwainPattern.Replace("&", "");
            this.toolStripButtonClear.ToolTipText = Properties.Resources.Menu_Clear.Replace("&", "");
            this.toolStripButtonPrint.ToolTipText = Properties.Resources.Menu_Print.Replace("&", "");
            this.toolStripButtonPrintPreview.ToolTipText = Properties.Resources.Menu_PrintPreview.Replace("&", "");
            this.toolStripButtonCopyStation.ToolTipText = Properties.Resources.Menu_CopyStation.Replace("&", "");

            this.toolStripButtonFlipHorizontal.ToolTipText = Properties.Resources.Menu_Horizontal.Replace("&", "");
            this.toolStripButtonFlipVertical.ToolTipText = Properties.Resources.Menu_Vertical.Replace("&", "");
            this.toolStripButtonUndo.ToolTipText = Properties.Resources.Menu_Undo.Replace("&", "");
            this.toolStripButtonInvert.ToolTipText = Properties.Resources.Menu_Invert.Replace("&", "");
            this.toolStripButtonGreyscale.ToolTipText = Properties.Resources.Menu_GreyScale.Replace("&", "");
            this.toolStripButtonBrightness.ToolTipText = Properties.Resources.Menu_Brightness.Replace("&", "");
            this.toolStripButtonContrast.ToolTipText = Properties.Resources.Menu_Contrast.Replace("&", "");
            this.toolStripButtonDeskew.ToolTipText = Properties.Resources.Menu_Deskew.Replace("&", "");
            this.toolStripButtonTurnLeft.ToolTipText = Properties.Resources.Menu_TurnLeft.Replace("&", "");
            this.toolStripButtonTurnRight.ToolTipText = Properties.Resources.Menu_TurnRight.Replace("&", "");

            this.LabelRotateImage.Text = Properties.Resources.RotateImage;

            // The picture-info label starts empty until a page is shown.
            toolStripStatusLabel1.Text = "";
        }

        private void Language()
        {
            // The culture name comes from TwainConfig, so a later call picks up any change made
            // there.
            Language(TwainConfig.Globalization.Culture.Name);
        }

        /// <summary>
        /// A failure here is logged and reported, but the window still opens. Later scan commands
        /// still go to the same control.
        /// </summary>
        private void InitScanning()
        {
            try
            {
                // Reading Handle creates the window handle if it does not exist yet, so the
                // scanner component gets a valid window during construction.
                twainControl1.Init(this.Handle);
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                MessageBox.Show(string.Format(Properties.Resources.TwainError, "Init", "",
                    ex.Message), Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Dispose calls this before the form's components are disposed.
        /// </summary>
        private void ReleaseScanning()
        {
            twainControl1.Release();
        }

        private void StartScanning(bool showGUI)
        {
            twainControl1.StartScanning(showGUI, false);
        }

        /// <summary>
        /// Both this item and the wrench button open device selection, not the settings dialog.
        /// </summary>
        private void settingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            twainControl1.SelectDevice();
        }

        private void scannerSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            twainControl1.Settings();
        }

        private void toolStripButtonTwainSettings_Click(object sender, EventArgs e)
        {
            twainControl1.SelectDevice();
        }

        /// <summary>
        /// When the scan reports nothing scanned, the image list is left as it was. An armed
        /// copy-station flag then stays set for the next batch.
        /// </summary>
        private void twainControl1_FinishScanning(object sender, FinishScanningEventArgs e)
        {
            if (!e.scanned) return;
            // PopImages returns file paths. They go through AddFileList, which shows the first one
            // and reloads the grid.
            AppendScannedImages(twainControl1.PopImages());     //Now merge with existing Scans
        }

        private void AppendScannedImages(List<string> imagefilenames)
        {
            AddFileList = imagefilenames;
        }

        /// <summary>
        /// The document name is set before scanning starts, so it is ready before any images come
        /// back.
        /// </summary>
        private void ScanNewDocument(bool showGUI)
        {
            NewDocument();
            StartScanning(showGUI);
        }

        private void NewDocument()
        {
            // The colons of the short time are replaced, so for example 14:05 becomes 14_05 in the
            // name.
            _filename = ApplicationGlobals.GetDocumentPath() + "Doc_" + DateTime.Now.ToShortDateString() + "_" +
                DateTime.Now.ToShortTimeString().Replace(":", "_") + ".tif";
        }

        /// <summary>
        /// Show the current filename at the titlebar.
        /// </summary>
        private void ShowTitle()
        {
            string text = "Lumora Twain Scanning";
            this.Text = text;
            // FileInfo.Name strips the folder, so only the file name reaches the title.
            if (_filename != "")
            {
                FileInfo finfo = new FileInfo(_filename);
                this.Text = text + " - " + finfo.Name;
            }
        }

        private void ShowSettings()
        {
            try
            {
                twainControl1.Settings();
                // Language runs again after the dialog, so the menus follow whatever culture
                // TwainConfig holds at that point.
                Language();
            }
            catch (Exception ex)
            {
                Belderen.Logging.Log.Error(ex);
            }
        }


        private void LoadFiles()
        {
            // ImageIO.Load(true) returns a list of paths. An empty list leaves the view unchanged,
            // because AddFileList returns early.
            AddFileList = ImageIO.Load(true);
        }

        private void ShowStatus(string message)
        {
            sbpStatus.Text = message;
        }

        private void ShowImageinfo(Image image, string path)
        {
            // A null image clears only the info label. The status text keeps its previous value.
            if (image == null)
            {
                toolStripStatusLabel1.Text = string.Empty;
            }
            else
            {
                // The cast to long drops the fraction. A value of 209.97 mm, for example, is shown
                // as 209.
                long hmm = (long)UnitConvertion.MilimeterFromPixel(image.VerticalResolution, image.Height);
                long wmm = (long)UnitConvertion.MilimeterFromPixel(image.HorizontalResolution, image.Width);
                // The resource format receives pixel height and width, millimetre height and
                // width, vertical resolution and pixel format, in that order.
                toolStripStatusLabel1.Text = string.Format(Properties.Resources.ImageSize, image.Height, image.Width,
                    hmm, wmm, image.VerticalResolution, image.PixelFormat);
                sbpStatus.Text = string.Format("{0} ", path);
            }
        }

		/// <summary>
		/// Writes each page into a folder the user picks, choosing the format from the file's
		/// extension. A cancelled dialog does nothing.
		/// </summary>
		private void SaveImage()
		{
			try
			{
				var folderPrompt = new FolderBrowserDialog();
				var dialogResult = folderPrompt.ShowDialog(this);
				if (dialogResult != DialogResult.OK) return;

				var savePath = folderPrompt.SelectedPath;

				var cntr = 0;

				// This text stays on the status line only if every page already exists in the
				// chosen folder.
				ShowStatus("No unsaved files.");

				foreach (var file in this._files)
				{
					var fileInfo = new FileInfo(file);

					var completeFileName = Path.Combine(savePath, fileInfo.Name);

					// Files that already exist are left untouched, never overwritten.
					if (!File.Exists(completeFileName))
					{
						// The comparison is made in lower case, so .JPG and .jpg pick the same
						// format. Extensions other than these five match no case and are not
						// written.
						switch (fileInfo.Extension.ToLower())
						{
							case ".bmp":
								_images[cntr].Save(completeFileName, ImageFormat.Bmp);
								break;
							case ".gif":
								_images[cntr].Save(completeFileName, ImageFormat.Gif);
								break;
							case ".jpg":
								_images[cntr].Save(completeFileName, ImageFormat.Jpeg);
								break;
							case ".png":
								_images[cntr].Save(completeFileName, ImageFormat.Png);
								break;
							case ".tif":
								_images[cntr].Save(completeFileName, ImageFormat.Tiff);
								break;
						}

						ShowStatus(string.Format("Image(s) saved: {0}", completeFileName));
						ShowImageinfo(_images[cntr], completeFileName);
					}

					// The counter advances for every path, written or skipped, so _images[cntr]
					// stays paired with the current file.
					cntr++;
				}
			}
			catch (Exception ex)
			{
				// The first exception ends the loop. Files written before it stay in the folder.
				Belderen.Logging.Log.Error(ex);
			}
		}


        /// <summary>
        /// Setup size of panel and images, according to scrollbar.Value and ImageSizeControl.Value
        /// </summary>
        private void OnSizeChanged()
        {
            // The trackbar limits this to 75..500 pixels.
            int imgWidth = tbarImageSize.Value;

            //ImagesPanel.ClientSize.Width is panel width
            _cols = pnlImages.ClientSize.Width / (imgWidth + 4);
            // Four pixels of margin are added per column. For example, a 278-pixel panel with a
            // 75-pixel thumbnail gives 278/79 = 3 columns. A panel narrower than one column is
            // forced to a single column.
            if (_cols == 0) _cols = 1;

            // The whole width is split evenly: 278/3 gives cells 92 pixels wide.
            _panelWidth = pnlImages.ClientSize.Width / _cols;

            // Cells are square, so the grid row height follows the column width.
            _panelHeight = _panelWidth;

            //for scrolling
            scrollBar.ValLargeChange = _panelHeight;

            // One row is added for the partly visible row at the bottom. For example, a panel 320
            // pixels high with 92-pixel cells gives 320/92 + 1 = 4 rows.
            DisplayPanels(_cols, pnlImages.ClientSize.Height / _panelHeight + 1, _panelWidth, _panelHeight, imgWidth);
        }

        /// <summary>
        /// Resize the panel rectangle, but don't draw the image
        /// </summary>
        /// <param name="cols"></param>
        /// <param name="rows"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="imgWidth"></param>
        private void DisplayPanels(int cols, int rows, int width, int height, int imgWidth)
        {
            // Counts the cells in every row except the last. OnSizeChanged passes _cols as cols,
            // so 3 columns and 4 rows give 9.
            int controlLimit = _cols * (rows - 1);
            // Counts the images that do not fit above the last row.
            int remainingImages = _images.Count - controlLimit;

            //Scrolling situation
            if (remainingImages <= 0)
            {
                // Every image fits above the last row, so no scrolling is needed.
                scrollBar.Visible = false;
            }
            else if (remainingImages <= cols)
            {
                // The overflow fits into the last row. The bar is shown only if that last row
                // reaches below the panel.
                if (pnlImages.ClientSize.Height < rows * height)
                {
                    scrollBar.Maximum = rows * height;
                    scrollBar.LargeChange = pnlImages.ClientSize.Height;
                    scrollBar.Visible = true;
                }
                else
                    scrollBar.Visible = false;
            }
            else
            {
                // Rounds up to whole rows. For example, 10 images in 3 columns give (10+2)/3 = 4
                // rows, which is 368 pixels at 92 each.
                scrollBar.Maximum = ((_images.Count + cols - 1) / cols) * height;
                scrollBar.LargeChange = pnlImages.ClientSize.Height;
                scrollBar.Visible = true;
            }

            //Now selecting image panels, according to the vertical scrollbar position.
            Size borderrect = new Size(width - 1, height);
            pnlImages.ControlLimit = controlLimit;
            // Each cell is one pixel narrower than its column. Redraw receives one row more than
            // was computed, along with the scroll offsets.
            pnlImages.Redraw(_images, cols, rows + 1, borderrect, imgWidth, _vOffset, _imgOffset);
            pnlImages.Refresh();
        }

        #region Drag from explorer

        /// <summary>
        /// Builds the list of image paths from a drop. Only .jpg, .png and .bmp files are kept, and
        /// every other file is ignored.
        /// </summary>
        protected static List<string> GetFiles(DragEventArgs e)
        {
            List<string> list = new List<string>();
            Array aryDroppedFiles = null;

            // File data is read only when the source allows a copy. Otherwise the returned list is
            // empty.
            if ((DragDropEffects.Copy & e.AllowedEffect) == DragDropEffects.Copy)
            {
                aryDroppedFiles = e.Data.GetData(DataFormats.FileDrop) as Array;
            }
            if (aryDroppedFiles != null)
            {
                foreach (string strDroppedFile in aryDroppedFiles)
                {
                    string ext = Path.GetExtension(strDroppedFile).ToLower();
                    if ((ext == ".jpg") || (ext == ".png") || (ext == ".bmp"))
                    {
                        list.Add(strDroppedFile);
                    }
                    else if (Directory.Exists(strDroppedFile))
                    {
                        //Dropped files are folders
                        string[] files = Directory.GetFiles(strDroppedFile);
                        foreach (string filename in files)
                        {
                            ext = Path.GetExtension(filename).ToLower();
                            if ((ext == ".jpg") || (ext == ".png") || (ext == ".bmp"))
                                list.Add(filename);
                        }
                    }
                }
            }
            return list;
        }

        #endregion

        private void LoadImages()
        {
            // Starts from an empty _images so that slot i is filled from _files[i].
            _images.Clear();

            // Iterates a copy of the list, because the catch removes failed paths from _files and
            // a List may not change during its own foreach.
            foreach (string file in _files.ToArray())
            {
                try
                {
                    //A thumbnail is created...
                    Bitmap temp = (Bitmap)ImageIO.Load(file, false);
                    // The page is kept at full size, so preview, edits, print and save work on it;
                    // the viewer scales it down. An unreadable file is dropped by the catch below.
                    Image image = new Bitmap(temp);
                    
                    //only this way, otherwise directory is locked and can only be deleted with restart!!!
                    temp.Dispose();

                    // Every caller runs this on the window's thread, so the lock is never contended.
                    lock (_images)
                    {
                        _images.Add(image);
                    }

                    // The grid is redrawn after each page, so it fills in as the pages load.
                    OnSizeChanged();
                }
                catch (Exception ex)
                {
                    // The error text goes only to the console; the user is not told.
                    Console.WriteLine(ex.Message);
                    // Dropping the file keeps _files and _images in step.
                    _files.Remove(file);
                }
            }
        }

        /// <summary>
        /// Prints the preview picture as a single page. It does nothing when no page is shown.
        /// </summary>
        private void Print()
        {
            try
            {
                if (scalablePictureBox1.Picture == null) return;

                var printDialog = new PrintDialog();
                printDialog.Document = new PrintDocument();

                if (printDialog.ShowDialog() == DialogResult.OK)
                {
                    // The page handler is attached only after the user confirms, and Print then
                    // calls it.
                    printDialog.Document.PrintPage += new PrintPageEventHandler(pd_PrintPage);
                    printDialog.Document.Print();
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(Properties.Resources.ErrorPrinting, e.ToString());
            }
        }

        /// <summary>
        /// Builds a document with the same page handler. The preview dialog calls pd_PrintPage when
        /// it renders.
        /// </summary>
        private void PrintPreview()
        {
            try
            {
                if (scalablePictureBox1.Picture == null) return;

                PrintPreviewDialog printPrvDlg = new PrintPreviewDialog();
                PrintDocument printDoc = new PrintDocument();
                printDoc.PrintPage += new PrintPageEventHandler(pd_PrintPage);
                printPrvDlg.Document = printDoc;
                printPrvDlg.Icon = Properties.Resources.Print;
                printPrvDlg.Text = Properties.Resources.Dialog_PrintPreview;

                printPrvDlg.ShowDialog();
            }
            catch (Exception e)
            {
                MessageBox.Show(Properties.Resources.ErrorPrinting, e.ToString());
            }
        }

        private void pd_PrintPage(object sender, PrintPageEventArgs ev)
        {
            // The file version of the running assembly is read each time a page is rendered.
            String dll = Assembly.GetExecutingAssembly().Location;
            String versionText = FileVersionInfo.GetVersionInfo(dll).FileVersion;
            Font printFont = new Font("Arial", 8);

            if (scalablePictureBox1.Picture == null)
            {
                // If the preview is empty when the page renders, the page stays blank.
                ev.HasMorePages = false;     
                return;
            }

            // The image is drawn at the left margin, 150 units down. Its pixel width and height
            // are used as the size in the page's graphics units.
            ev.Graphics.DrawImage(scalablePictureBox1.Picture, new Rectangle(ev.MarginBounds.Left, 150, scalablePictureBox1.Picture.Width,
                scalablePictureBox1.Picture.Height), 0, 0, scalablePictureBox1.Picture.Width,
                scalablePictureBox1.Picture.Height, GraphicsUnit.Pixel);

            // The trial line is printed at the top-left corner of the margins.
            if (!_isRegistered)
                ev.Graphics.DrawString(String.Format("{0}   {1}   Trial Version: {2}",
                    "www.lumora.example", Properties.Resources.AppName, versionText), printFont,
                    System.Drawing.Brushes.Blue, ev.MarginBounds.Left, ev.MarginBounds.Top,
                    new StringFormat());

            // Only one page is ever produced.
            ev.HasMorePages = false;
        }

        /// <summary>
        /// Mirrors the preview left to right in place. A clone is kept in _undo first, and on
        /// success the bitmap goes back into the selected slot and the grid is redrawn.
        /// </summary>
        private void FlipHorizontal()
        {
            try
            {
                // Returning here skips the wait cursor, but the finally block still runs.
                if (CurrentUsedBitmap == null) return;
                Cursor.Current = Cursors.WaitCursor;

                // The clone is taken before Flip changes the bitmap, so Undo can restore the state
                // before the flip.
                _undo = (Bitmap)CurrentUsedBitmap.Clone();

                // Flip changes the bitmap it is given. The result is used only when it returns
                // true.
                if (Belderen.Imaging.Filter.BitmapFilter.Flip(CurrentUsedBitmap, true, false))
                {
                    scalablePictureBox1.Picture = CurrentUsedBitmap;
                    scalablePictureBox1.Invalidate();
                    this.Invalidate();
                    _images[_currentSelectedImageIndex] = scalablePictureBox1.Picture;
                    OnSizeChanged();
                }

                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                Belderen.Logging.Log.Error(ex);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }

        }

        /// <summary>
        /// Mirrors the preview top to bottom in the same way as FlipHorizontal.
        /// </summary>
        private void FlipVertical()
        {
            try
            {
                if (CurrentUsedBitmap == null) return;
                Cursor.Current = Cursors.WaitCursor;
                _undo = (Bitmap)CurrentUsedBitmap.Clone();

                if (Belderen.Imaging.Filter.BitmapFilter.Flip(CurrentUsedBitmap, false, true))
                {
                    scalablePictureBox1.Picture = CurrentUsedBitmap;
                    scalablePictureBox1.Invalidate();
                    this.Invalidate();
                    _images[_currentSelectedImageIndex] = scalablePictureBox1.Picture;
                    OnSizeChanged();
                }
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                Belderen.Logging.Log.Error(ex);
            }
            finally
            { 
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Puts the stored copy into the preview only. toolStripButtonUndo_Click writes it into the
        /// selected slot. _undo keeps the same copy, so pressing again shows it once more.
        /// </summary>
        private void Undo()
        {
            try
            {
                scalablePictureBox1.Picture = _undo;
                scalablePictureBox1.Invalidate();
                this.Invalidate();
            }
            catch (Exception ex)
            {
                Belderen.Logging.Log.Error(ex);
            }
        }


        private Bitmap CurrentUsedBitmap
        {
            get
            {
                // The preview is cast to Bitmap. An Image of another type would throw here.
                return (Bitmap)scalablePictureBox1.Picture;
            }
            set
            {
                // The setter writes to the selected slot. It first creates a placeholder entry if
                // the list is empty.
                if (_images == null || _images.Count == 0)
                {
                    _images = new List<Image>();
                    _images.Add(new Bitmap(10,10));
                }

                // A null first slot is replaced by a 10×10 bitmap before the selected slot is
                // written.
                if (_images[0] == null )
                    _images[0] = new Bitmap(10,10);

                _images[_currentSelectedImageIndex] = value;
            }
        }

        /// <summary>
        /// Inverts the preview's colours in place, using the same undo, write-back and redraw steps
        /// as the flips.
        /// </summary>
        private void Invert()
        {
            try
            {
                if (CurrentUsedBitmap == null) return;
                Cursor.Current = Cursors.WaitCursor;
                _undo = (Bitmap)CurrentUsedBitmap.Clone();

                if (Belderen.Imaging.Filter.BitmapFilter.Invert(CurrentUsedBitmap))
                {
                    scalablePictureBox1.Picture = CurrentUsedBitmap;
                    this.Invalidate();
                    _images[_currentSelectedImageIndex] = scalablePictureBox1.Picture;
                    OnSizeChanged();
                }
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                Belderen.Logging.Log.Error(ex);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Converts the preview to grey in place, using the same undo and write-back steps as
        /// Invert.
        /// </summary>
        private void GreyScale()
        {
            try
            {
                if (CurrentUsedBitmap == null) return;
                Cursor.Current = Cursors.WaitCursor;

                _undo = (Bitmap)CurrentUsedBitmap.Clone();

                if (Belderen.Imaging.Filter.BitmapFilter.GreyScale(CurrentUsedBitmap))
                {
                    scalablePictureBox1.Picture = CurrentUsedBitmap;
                    this.Invalidate();
                    _images[_currentSelectedImageIndex] = scalablePictureBox1.Picture;
                    OnSizeChanged();
                }
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                Belderen.Logging.Log.Error(ex);
            }
        }

        /// <summary>
        /// Shows the contrast dialog on a copy of the preview. This method has no try block, so an
        /// exception goes to the caller.
        /// </summary>
        private void Contrast()
        {
            if (CurrentUsedBitmap == null) return;
            Cursor.Current = Cursors.WaitCursor;
            _undo = (Bitmap)CurrentUsedBitmap.Clone();

            // The dialog is handed a second copy, which becomes the preview on OK; the undo copy
            // keeps the state before the change.
            Bitmap result = (Bitmap)_undo.Clone();
            FormContrast formContrast = new FormContrast(result);

            if (formContrast.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                scalablePictureBox1.Picture = result;
                CurrentUsedBitmap = result;
            }

            // This also runs after Cancel. The selected slot then gets the unchanged preview, and
            // the grid is redrawn.
            this.Invalidate();
            _images[_currentSelectedImageIndex] = scalablePictureBox1.Picture;
            OnSizeChanged();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Shows the brightness dialog on a copy of the preview. Cancel leaves the picture as it
        /// was, while _undo has still been replaced.
        /// </summary>
        private void Brightness()
        {
            try
            {
                if (CurrentUsedBitmap == null) return;
                Cursor.Current = Cursors.WaitCursor;
                _undo = (Bitmap)CurrentUsedBitmap.Clone();
         
                Bitmap result = (Bitmap)_undo.Clone();
                // Like Contrast, this dialog works on a second copy, which becomes the picture on OK.
                FormBrightness formBrightness = new FormBrightness(result);
                if (formBrightness.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    scalablePictureBox1.Picture = result;
                    CurrentUsedBitmap = result;
                }

                this.Invalidate();
                _images[_currentSelectedImageIndex] = scalablePictureBox1.Picture;
                OnSizeChanged();
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                Belderen.Logging.Log.Error(ex);
            }
        }

        /// <summary>
        /// Measures the skew angle of the preview and rotates it back when the angle is large
        /// enough. Rotate returns a new image, which replaces the preview and the selected slot.
        /// </summary>
        private void Deskew()
        {
            try
            {
                if (CurrentUsedBitmap == null) return;
            
                _undo = (Bitmap)CurrentUsedBitmap.Clone();

                Belderen.Imaging.Deskew skew = new Belderen.Imaging.Deskew((Bitmap)scalablePictureBox1.Picture);
                double angle = skew.GetSkewAngle();

                // Only an angle beyond ±0.05 leads to a rotation. A skew of 0.3 rotates by -0.3,
                // while 0.04 leaves the picture unchanged.
                if (angle > MINIMUM_DESKEW_THRESHOLD || angle < -(MINIMUM_DESKEW_THRESHOLD))
                    scalablePictureBox1.Picture = RotateImage.Rotate(scalablePictureBox1.Picture, -angle);

                this.Invalidate();
                _images[_currentSelectedImageIndex] = scalablePictureBox1.Picture;
                OnSizeChanged();
            }
            catch (Exception ex)
            {
                Belderen.Logging.Log.Error(ex);
            }
        }

        private void toolStripButtonSettings_Click(object sender, EventArgs e)
        {
            ShowSettings();
        }

        private void settingsToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            ShowSettings();
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LoadFiles();
        }

        private void toolStripButtonOpen_Click(object sender, EventArgs e)
        {
            LoadFiles();
        }

        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            About about = new About();
            about.ShowDialog(this);
        }

        /// <summary>
        /// Scans without the source's own dialog. Unlike ScanNewDocument, this does not set
        /// _filename.
        /// </summary>
        private void scanToolStripMenuItem_Click(object sender, EventArgs e)
        {
            twainControl1.StartScanning(false, false);
        }

        private void toolStripButtonTwain_Click(object sender, EventArgs e)
        {
            twainControl1.StartScanning(false, false);
        }

        /// <summary>
        /// The true argument asks the source to show its own interface.
        /// </summary>
        private void toolStripButtonTwainGUI_Click(object sender, EventArgs e)
        {
            twainControl1.StartScanning(true, false);
        }

        private void scanWithGUIToolStripMenuItem_Click(object sender, EventArgs e)
        {
            twainControl1.StartScanning(true, false);
        }

        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveImage();
        }

        private void toolStripButtonSaveImage_Click(object sender, EventArgs e)
        {
            SaveImage();
        }

        private void OnScrollChanged(object sender, EventArgs e)
        {
            // The check avoids dividing by zero before the first layout.
            if (_panelHeight > 0)
            {
                // For example, a scroll value of 200 with 92-pixel rows gives an offset of 16. Two
                // whole rows are scrolled past, so with 3 columns the grid starts at image 6.
                _vOffset = scrollBar.Value % _panelHeight;
                _imgOffset = _cols * (scrollBar.Value / _panelHeight);
                OnSizeChanged();
            }
        }

        private void pnlImages_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
                {
                    if (_panelWidth != 0)
                    {
                        // The column comes from X and the row from Y plus the scroll value. For
                        // example, with 3 columns, 92-pixel cells and scroll 200, a click at (100,
                        // 50) gives column 1, row 250/92 = 2, and index 7.
                        int column = e.X / _panelWidth;
                        int index = (e.Y + scrollBar.Value) / _panelHeight * _cols + column;
                        // A click below the last image selects nothing and starts no drag.
                        if (index < _files.Count)
                        {
                            _dragImageFilename = _files[index];
                            scalablePictureBox1.Picture = _images[index];
                            ShowImageinfo(scalablePictureBox1.Picture, _dragImageFilename);
                            _currentSelectedImageIndex = index;
                            // _currentShownImage is recorded so that the angle spinner rotates
                            // from this page as it was clicked.
                            _currentShownImage = scalablePictureBox1.Picture;

                            Size dragSize = SystemInformation.DragSize;
                            dragBox = new Rectangle(new Point(e.X - (dragSize.Width / 2), e.Y - (dragSize.Height / 2)), dragSize);
                            _dragging = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Belderen.Logging.Log.Error(ex);
            }
        }

        private void pnlImages_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                // A drag-out starts only once the pointer has left dragBox.
                if (_dragging && !dragBox.Contains(e.X, e.Y))
                {
                    //Image Drag Out Explorer
                    string[] filenames = new string[] { _dragImageFilename };
                    // The file's path is offered, not the bitmap, so a drop elsewhere copies the
                    // file as stored on disk, without unsaved edits.
                    DataObject dataObject = new DataObject(DataFormats.FileDrop, filenames);

                    ((Control)sender).DoDragDrop(dataObject, DragDropEffects.Copy);
                    _dragging = false;
                }
            }
            catch (Exception ex)
            {
                Belderen.Logging.Log.Error(ex);
            }
        }

        private void pnlImages_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
                {
                    //Image Drag Out Explorer
                    _dragging = false;
                }
            }
            catch (Exception ex)
            {
                Belderen.Logging.Log.Error(ex);
            }
        }

        private void tbarImageSize_ValueChanged(object sender, EventArgs e)
        {
            //Set Size On Panel ...
            OnSizeChanged();
        }

        private void FormScan_DragDrop(object sender, DragEventArgs e)
        {
            // A drop replaces the page list instead of appending to it. A drop with no usable
            // images empties the view.
            _files = GetFiles(e);
            _images.Clear();

            // The images load once the drop has returned, on the window's thread: the lists and
            // the thumbnail panel are shared with scans, refreshes and further drops.
            BeginInvoke(new MethodInvoker(LoadImages));
        }

        private void FormScan_DragEnter(object sender, DragEventArgs e)
        {
            // Every drag is accepted as a copy. GetFiles does the filtering when the drop happens.
            e.Effect = DragDropEffects.Copy;
        }

        private void FormScan_DragLeave(object sender, EventArgs e)
        {
            // Redraws the grid when a drag leaves the window without dropping.
            OnSizeChanged();
        }

        private void FormScan_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Copy;
        }

        private void refreshToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Keeps the old list. ClearFileList assigns new lists, so this one still holds its
            // paths.
            List<String> files = _files;
            ClearFileList();

            scalablePictureBox1.Picture = null;
            ShowImageinfo(scalablePictureBox1.Picture, string.Empty);

            // Appends the old paths into the new empty list and reloads them all. The first path
            // becomes the preview and slot 0 is selected. An empty old list returns early, and the
            // next line draws an empty grid.
            AddFileList = files;
            OnSizeChanged();
        }

        private void clearViewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Forgets all pages and the preview. Files on disk are not touched.
            ClearFileList();

            scalablePictureBox1.Picture = null;
            ShowImageinfo(scalablePictureBox1.Picture, string.Empty);
            OnSizeChanged();
        }

        private void toolStripButtonClear_Click(object sender, EventArgs e)
        {
            ClearFileList();

            scalablePictureBox1.Picture = null;
            ShowImageinfo(scalablePictureBox1.Picture, string.Empty);
            OnSizeChanged();
        }

        private void toolStripButtonRefresh_Click(object sender, EventArgs e)
        {
            // Only redraws the grid. The menu item of the same name reloads every file instead.
            OnSizeChanged();
        }

        private void versionHistoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the same address through Process.Start for culture names starting with "de" or
            // "en". Any other culture opens nothing.
            if (TwainConfig.Globalization.Culture.Name.StartsWith("de"))
                System.Diagnostics.Process.Start("http://www.lumora.example");
            if (TwainConfig.Globalization.Culture.Name.StartsWith("en"))
                System.Diagnostics.Process.Start("http://www.lumora.example");
        }

        private void printToolStripMenuItemPrint_Click(object sender, EventArgs e)
        {
            Print();
        }

        private void printPreviewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PrintPreview();
        }

        private void toolStripButtonPrintPreview_Click(object sender, EventArgs e)
        {
            PrintPreview();
        }

        private void toolStripButtonPrint_Click(object sender, EventArgs e)
        {
            Print();
        }

        private void toolStripButtonCopyStation_Click(object sender, EventArgs e)
        {
            // The flag is set before scanning starts; AddFileList clears it when it prints the batch.
            this._scanToPrinter = true;
            // If this scan returns nothing, the flag stays set and the next non-empty batch goes
            // to the printer.
            twainControl1.StartScanning(false, false);
        }

        private void toolStripButtonFlipHorizontal_Click(object sender, EventArgs e)
        {
            FlipHorizontal();
        }

        private void toolStripButtonFlipVertical_Click(object sender, EventArgs e)
        {
            FlipVertical();
        }

        private void toolStripButtonUndo_Click(object sender, EventArgs e)
        {
            try
            {
                Undo();
                // The status line is left blank because no path is given.
                ShowImageinfo(scalablePictureBox1.Picture, string.Empty);
                // Before any edit _undo is null, so both the preview and the selected slot become
                // null.
                _images[_currentSelectedImageIndex] = scalablePictureBox1.Picture;
                OnSizeChanged();
            }
            catch (Exception ex)
            {
                Belderen.Logging.Log.Error(ex);
            }
        }

        private void angle_ValueChanged(object sender, EventArgs e)
        {
            // The designer limits the value to -1..360 with one decimal place. Setting the value
            // here raises this event again, so a step past 359.9 wraps to 0 and then rotates by 0.
            // A step below 0 wraps to 359 and rotates by 359.
            if (angle.Value > 359.9m)
                angle.Value = 0;
            else if (angle.Value < 0.0m)
            {
                angle.Value = 359;
            }
            else
            {
                if (scalablePictureBox1.Picture == null) return;

                // Rotates from the page as it was selected, not from the current preview, so 10
                // followed by 20 gives a 20-degree turn, not 30.
                scalablePictureBox1.Picture = RotateImage.Rotate(_currentShownImage, (float)angle.Value);
                _images[_currentSelectedImageIndex] = scalablePictureBox1.Picture;
                OnSizeChanged();
            }
        }

        private void toolStripButtonInvert_Click(object sender, EventArgs e)
        {
            Invert();
            // Shows the sizes of _currentShownImage with an empty path, so the status line is left
            // blank.
            ShowImageinfo(_currentShownImage, string.Empty);
        }

        private void toolStripButtonGreyscale_Click(object sender, EventArgs e)
        {
            GreyScale();
            ShowImageinfo(_currentShownImage, string.Empty);
        }

        private void toolStripButtonBrightness_Click(object sender, EventArgs e)
        {
            Brightness();
        }

        private void toolStripButtonContrast_Click(object sender, EventArgs e)
        {
            Contrast();
        }

        private void FormScan_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set in the designer, so Ctrl+S reaches the form even while a child
            // control has focus.
            if ((e.KeyCode == Keys.S) && (e.Control))       //Ctrl-S
                SaveImage();
        }

        private void toolStripButtonDeskew_Click(object sender, EventArgs e)
        {
            try
            {
                Deskew();
            }
            catch (Exception ex)
            {
                Belderen.Logging.Log.Error(ex);
            }
            finally
            {
                // Resets the form's own Cursor property, which is separate from the Cursor.Current
                // set by other edits.
                this.Cursor = Cursors.Default;
            }
        }

        private void toolStripButtonTurnLeft_Click(object sender, EventArgs e)
        {
            try
            {
                // Turns the preview a quarter turn counterclockwise in place. No undo copy is
                // taken and the grid is not redrawn. An empty preview throws, and the exception is
                // logged.
                scalablePictureBox1.Picture.RotateFlip(RotateFlipType.Rotate270FlipNone);
                scalablePictureBox1.Refresh();
            }
            catch (Exception ex)
            {
                Belderen.Logging.Log.Error(ex);
            }
        }

        private void toolStripButtonTurnRight_Click(object sender, EventArgs e)
        {
            try
            {
                // Turns the preview a quarter turn clockwise in place, with the same limits as the
                // left turn.
                scalablePictureBox1.Picture.RotateFlip(RotateFlipType.Rotate90FlipNone);
                scalablePictureBox1.Refresh();
            }
            catch (Exception ex)
            {
                Belderen.Logging.Log.Error(ex);
            }
        }
    }
}
