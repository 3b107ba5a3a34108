/*
 * Drives the viewer behind the designer controls. Paths from the open dialog, a drop or Picture go
 * into _files and load into _images; slot 0, exposed as CurrentUsedBitmap, is what
 * scalablePictureBox1 shows and what filters, saving and printing use. Most edits clone the
 * current bitmap into _undo, run a BitmapFilter method or a dialog form, give the result to the
 * picture box and rewrite the status line through ShowImageinfo. Undo swaps the current bitmap
 * with that single snapshot. Multi-page TIFF files add _pagecounter, _totalpages and a
 * TiffManager, which the page buttons keep in step. Saving unloads, writes, then reloads the file.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.IO;
using Belderen.Imaging.Exif;
using Belderen.Logging;
using Belderen.Imaging;
using Belderen.Imaging.Filter;

    public partial class PictureForm : Form
    {
        const string strScreenshotMode = @"ScreenshotMode";
		/// <summary>
		/// Deskew rotates only when the measured angle lies outside the range from minus this value
		/// to plus this value. A reading of 0.03 leaves the picture alone, while 0.2 or -0.2
		/// triggers a rotation. The comparison is made in whatever unit GetSkewAngle returns.
		/// </summary>
		const double MINIMUM_DESKEW_THRESHOLD = 0.05;
        
        /// <summary>
        /// Called from the constructor before AppLanguage. The property it sets is static on
        /// Control, so it applies to every control in the process, not only to this form, and it
        /// stays set until something resets it.
        /// </summary>
        private static void Init()
        {
            // Turns off the WinForms check that throws InvalidOperationException when a control is
            // used from a thread other than the one that created it.
            Control.CheckForIllegalCrossThreadCalls = false;
        }

        /// <summary>
        /// Language chaning
        /// </summary>
        public void AppLanguage(string culturename)
        {
            // An unknown or malformed culture name makes the CultureInfo constructor throw. The
            // error is logged and the thread keeps its previous UI culture, so the texts below are
            // then read in that culture instead of the method failing.
            try
            {

                // The generated Resources properties look strings up in the current thread's UI
                // culture, so this assignment is what switches every text read below. It also
                // stays in force for later resource reads on this thread, such as the texts of
                // message boxes.
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(culturename);
            }
            catch (Exception ex)
            {
                //Log
                //
                Log.Error(ex);
            }

            // The title bar shows the application name in the chosen language.
            Text = Belderen.Imaging.Properties.Resources.AppName;
            //menu file
            //
            fileToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_File;
            // Each text is read again on every call. When the options dialog triggers AppLanguage
            // a second time, the whole menu is relabelled in place without rebuilding any control.
            loadToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_Open;
            saveToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_Save;
            saveasToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_SaveAs;
            unloadImageToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_Unload;
            printToolStripMenuItemPrint.Text = Belderen.Imaging.Properties.Resources.Menu_Print;
            printPreviewToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_PrintPreview;
            exitToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_Close;

            // edit menu
            //
            editToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_Edit;
            undoToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_Undo;
            copyToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_Copy;
            cutToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_Cut;
            pasteToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_Paste;

            // Image menu
            //
            imageToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_Filter;
            invertToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_Invert;
            grayscaleToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_GreyScale;
            brightnessToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_Brightness;
            contrastToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_Contrast;
            gammaToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_Gamma;
            colorToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_Color;
            BPPToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_BPP_Converter;
            // convulton
            //
            convolutionToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_Convolution;
            smoothToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_Smooth;
            gaussianBlurToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_GaussianBlur;
            meanRemovalToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_MeanRemoval;
            sharpenToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_SharpenTool;
            embossLaplacianToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_EmbossLaplacian;
            edgeDetectQuickToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_EdgeDetectQuick;
            customToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_Custom;

            // Edge Detection
            //
            fadeEdgesToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Dialog_FadeEdges;
            // The fade entry just above takes its label from a dialog resource key rather than a
            // menu key. Both entries belong to the edge detection menu, although their captions
            // are set here before that menu's own caption.
            vignetteEdgesToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_VignetteEdges;

            edgeDetectionToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_EdgeDetection;
            kirshToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_Kirsh;
            prewittToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_Prewitt;
            sobelToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_Sobel;
            horizontalToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_Horizontal;
            verticalToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_Vertical;
            homogenityToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_Homogenity;
            differenceToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_Difference;
            edgeEnhanceToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_EdgeEnhance;
            // Custom Filters
            //
            customFiltersToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_Custom;
            // The Custom menu caption set just above reuses the key of the convolution menu's
            // Custom entry, so both show the same word.
            resizeToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_Resize;


            // Turn right and turn left use the same keys as the tooltips of the two rotate buttons
            // below, which keeps the wording of the menu and the toolbar aligned.
            rotateRightToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_TurnRight;
            rotateLeftToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_TurnLeft;
            deskewToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_Deskew;

            rotateToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_Rotate;
            // Displacement Filters
            //
            displacementFiltersToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_Displacement;
            // -> Flip
            flipToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_Flip;
            // The flip submenu reuses the Horizontal and Vertical keys of the edge-detection
            // entries. The flip toolbar buttons take the same keys for their tooltips.
            horzToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_Horizontal;
            vertToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_Vertical;
            bothToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_Both;

            randomJitterToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_RandomJitter;
            swirlToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_Swirl;
            // Normal and Anti alias are labels shared by four submenus: swirl, sphere, time warp
            // and water each get the same two resource strings.
            normalToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_Normal;
            antiAliasToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_AntiAlias;
            sphereToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_Sphere;
            normalToolStripMenuItem1.Text = Belderen.Imaging.Properties.Resources.Menu_Normal;
            antiAliasToolStripMenuItem1.Text = Belderen.Imaging.Properties.Resources.Menu_AntiAlias;
            timeWarpToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_TimeWarp;
            normalToolStripMenuItem2.Text = Belderen.Imaging.Properties.Resources.Menu_Normal;
            antiAliasToolStripMenuItem2.Text = Belderen.Imaging.Properties.Resources.Menu_AntiAlias;
            moireToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_Moire;
            waterToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_Water;
            normalToolStripMenuItem3.Text = Belderen.Imaging.Properties.Resources.Menu_Normal;
            antiAliasToolStripMenuItem3.Text = Belderen.Imaging.Properties.Resources.Menu_AntiAlias;

            pixelateToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_Pixelate;
            noGridToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_NoGrid;
            gridToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_Grid;
            redEyeRemoverToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_RedEyeRemoval;
            // Color Spaces
            //
            colorSpacesToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_ColorSpaces;
            hueToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_Hue;
            saturationToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_Saturation;
            luminanceToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_Luminance;
            hLSChartToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_HLSchart;
            hSLPickerToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_HLSpicker;

            //Tools
            //
            toolsToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_Tools;
            imageFormatConverterToolStripMenuItem1.Text = Belderen.Imaging.Properties.Resources.Menu_FormatConverter;
            magnifierToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_Magnifier;
            watermarkToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_Watermark;
            mulltiPageTiffExplorerToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_MultiTiff;
            optionsToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_Option;
            exifInfoToolStripMenuExifInfo.Text = Belderen.Imaging.Properties.Resources.Menu_ExifInfo;
            // Help
            //
            helpToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_Help;
            // The designer hides the version-history entry, but it still receives its text, so
            // showing it later needs no extra localisation step.
            versionHistoryToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_VersionHistory;
            aboutToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_About;


            //Toolstrip
            //
            toolStripButtonOpen.ToolTipText = Belderen.Imaging.Properties.Resources.Menu_Open.Replace("&", "");
            // Tooltips reuse the menu strings with every ampersand removed. In a menu the
            // ampersand marks the access-key letter, but a tooltip would show it literally; a
            // string such as "&Save" becomes "Save".
            toolStripButtonSave.ToolTipText = Belderen.Imaging.Properties.Resources.Menu_Save.Replace("&", "");
            toolStripButtonPrint.ToolTipText = Belderen.Imaging.Properties.Resources.Menu_Print.Replace("&", "");
            toolStripButtonPrintPreview.ToolTipText = Belderen.Imaging.Properties.Resources.Menu_PrintPreview.Replace("&", "");
            toolStripButtonUndo.ToolTipText = Belderen.Imaging.Properties.Resources.Menu_Undo.Replace("&", "");
            toolStripButtonResize.ToolTipText = Belderen.Imaging.Properties.Resources.Menu_Resize.Replace("&", "");
            toolStripButtonFlipHorizontal.ToolTipText = Belderen.Imaging.Properties.Resources.Menu_Horizontal.Replace("&", "");
            toolStripButtonFlipVertical.ToolTipText = Belderen.Imaging.Properties.Resources.Menu_Vertical.Replace("&", "");
            toolStripButtonInvert.ToolTipText = Belderen.Imaging.Properties.Resources.Menu_Invert.Replace("&", "");
            toolStripButtonGreyscale.ToolTipText = Belderen.Imaging.Properties.Resources.Menu_GreyScale.Replace("&", "");
            toolStripButtonBrightness.ToolTipText = Belderen.Imaging.Properties.Resources.Menu_Brightness.Replace("&", "");
            // The page buttons have no menu counterpart, so their keys are used only here. The
            // designer's fixed English texts stay as the buttons' Text, and only the tooltips
            // change.
            toolStripButtonPrevious.ToolTipText = Belderen.Imaging.Properties.Resources.Menu_Previous.Replace("&", "");
            toolStripButtonNextPage.ToolTipText = Belderen.Imaging.Properties.Resources.Menu_Next.Replace("&", "");
            toolStripButtonContrast.ToolTipText = Belderen.Imaging.Properties.Resources.Menu_Contrast.Replace("&", "");
            toolStripButtonmagnifierPlus.ToolTipText = Belderen.Imaging.Properties.Resources.Menu_MagnifierPlus.Replace("&", "");
            toolStripButtonmagnifierMinus.ToolTipText = Belderen.Imaging.Properties.Resources.Menu_MagnifierMinus.Replace("&", "");
            toolStripButtonDeskew.ToolTipText = Belderen.Imaging.Properties.Resources.Menu_Deskew.Replace("&", "");
            toolStripButtonTurnRight.ToolTipText = Belderen.Imaging.Properties.Resources.Menu_TurnRight.Replace("&", "");
            toolStripButtonTurnLeft.ToolTipText = Belderen.Imaging.Properties.Resources.Menu_TurnLeft.Replace("&", "");
        }

        /// <summary>
        /// Shows slot 0 of _images in the picture box, whatever image was added last. It needs
        /// _images to exist with at least one entry. Callers reach it only after adding an image or
        /// after finding CurrentUsedBitmap non-null, and either case implies such an entry.
        /// </summary>
        private void OnSizeChanged()
        {

            scalablePictureBox1.Picture = _images[0];
        }

        /// <summary>
        /// Get the files from drag an drop
        /// </summary>
        /// <param name="e">Event</param>
        /// <returns>A list with filepaths</returns>
        protected List<string> GetFiles(DragEventArgs e)
        {
            // Collected paths are returned even when an exception stops the scan part-way, so a
            // caller can receive a partial list along with the error box shown below.
            List<string> files = new List<string>();
            try
            {
                // Drags whose source does not permit copying yield an empty list. DragEnter and
                // DragOver both set Copy as the effect.
                if ((e.AllowedEffect & DragDropEffects.Copy) == DragDropEffects.Copy)
                {
                    // The "FileDrop" format carries an array of paths. The as-cast gives null when
                    // the drag holds no file list, which leads to the single-name fallback below.
                    Array fileList = e.Data.GetData("FileDrop") as Array;
                    if (fileList != null)
                    {
                        // The foreach casts each array element to string, so every entry of a file
                        // drop is treated as a path.
                        foreach (string url in fileList)
                        {

                            // Extensions are lower-cased before the comparison, so "Photo.JPG"
                            // passes as ".jpg". Only .jpg, .png and .bmp are accepted; a dropped
                            // ".jpeg" or ".tif" file, for example, is left out without a message.
                            string f = Path.GetExtension(url).ToLower();
                            if (f == ".jpg" || f == ".png" || f == ".bmp")
                            {
                                files.Add(url);
                            }
                            else if (System.IO.Directory.Exists(url))
                            {
                                // A folder is scanned for its top-level files, not subfolders. A
                                // plain file of another type is left out, and the remaining
                                // entries are still taken.
                                string[] children = System.IO.Directory.GetFiles(url);
                                // The children come in the order Directory.GetFiles returns them.
                                // Nothing here sorts them, and LoadImages later displays only slot
                                // 0.
                                foreach (string childFile in children)
                                {
                                    f = Path.GetExtension(childFile).ToLower();
                                    if (f == ".jpg" || f == ".png" || f == ".bmp")
                                    {
                                        files.Add(childFile);
                                    }
                                }
                            }
                        }

                    }
                    else
                    {
                        // Fallback for drags that offer a single "FileName" entry instead of a
                        // file list. The same extension filter applies, so this path returns at
                        // most one file.
                        if (e.Data.GetData("FileName") != null)
                        {
                            string url = e.Data.GetData("FileName").ToString();
                            string f = Path.GetExtension(url).ToLower();
                            if (f == ".jpg" || f == ".png" || f == ".bmp")
                            {
                                files.Add(url);
                            }
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // Log
                //
                Log.Error(ex);
                // Errors are logged and shown but not rethrown, so the drop handler still receives
                // whatever list was gathered.
                MessageBox.Show(ex.Message, Belderen.Imaging.Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            
            return files;

        }

        #region Tab
       
       
        /// <summary>
        /// Sets up page navigation for a freshly loaded file. A .tif or .tiff file is opened again
        /// to count its pages, the counter is reset and a TiffManager is created for later page
        /// loads. For other types only the two buttons are disabled: _totalpages and _tiffmanager
        /// keep their last values, and it is the disabled buttons that stop navigation.
        /// </summary>
        private void MultiTiffButtons(string filename)
        {

            FileInfo fInfo = new FileInfo(filename);
            // The check is case-insensitive through ToLower, so "Scan.TIF" counts as a TIFF.
            if (fInfo.Extension.ToLower() == ".tif" || fInfo.Extension.ToLower() == ".tiff")
            {
                //Count the page numbers
                //
               _totalpages = MultiTiffBrowserForm.GetTotalPageNumbers(ImageIO.Load(filename,false));
                // Every newly loaded TIFF starts on page 1.
                _pagecounter = 1;
                _tiffmanager = new TiffManager(filename);
                // With the counter at 1, this leaves Previous disabled and enables Next only when
                // there is more than one page.
                SetMultiTiffNavigateButtons();

            }
            else
            {
                toolStripButtonPrevious.Enabled = false;
                toolStripButtonNextPage.Enabled = false;
            }
            
        }

        /// <summary>
        /// Overload for a page that has just been loaded. It refreshes the buttons from the
        /// existing counters; it does not count pages again or create a new TiffManager.
        /// </summary>
        private void MultiTiffButtons(Image image,bool isTiffFormat)
        {
            if (isTiffFormat)
            {
                
                SetMultiTiffNavigateButtons();
                


            }
            else
            {
                toolStripButtonPrevious.Enabled = false;
                toolStripButtonNextPage.Enabled = false;
            }

        }

        /// <summary>
        /// Derives the button state from _pagecounter, which is one-based, and _totalpages. With 3
        /// pages, page 1 enables Next and disables Previous, page 2 enables both, and page 3
        /// disables Next and enables Previous. With 0 pages both buttons are disabled and the
        /// status line is left as it was.
        /// </summary>
        private void SetMultiTiffNavigateButtons()
        {
            if (_totalpages == 0)
            {
                toolStripButtonPrevious.Enabled = false;
                toolStripButtonNextPage.Enabled = false;
            }
            else
            {
            if (_totalpages > _pagecounter)
            {
                toolStripButtonNextPage.Enabled = true;
            }
            else
            {
                toolStripButtonNextPage.Enabled = false;
            }

            if (_pagecounter > 1)
            {
                toolStripButtonPrevious.Enabled = true;
            }
            else
            {
                toolStripButtonPrevious.Enabled = false;
            }

            // Replaces the size text written by ShowImageinfo with the first path, the current
            // page and the page count. LoadFile calls ShowImageinfo first and this later, so a
            // TIFF ends up showing the page line.
            ImageInfo.Text = string.Format(Belderen.Imaging.Properties.Resources.ImagePageCounter, _files[0], _pagecounter, _totalpages);

            }
        }


        /// <summary>
        /// Paths of the loaded files. Index 0 is taken as the current file by Save, the page status
        /// line, and the EXIF, watermark, format-converter and TIFF-explorer entries.
        /// </summary>
        private List<string> _files;
        /// <summary>
        /// Bitmaps read by LoadImages. Only slot 0 is displayed and edited, through
        /// CurrentUsedBitmap.
        /// </summary>
        private List<Bitmap> _images;
        /// <summary>
        /// One-step undo snapshot. Filters replace it before changing the picture, loads set it to
        /// the loaded bitmap itself, and Undo swaps it with the current bitmap.
        /// </summary>
        private Bitmap _undo;

        /// <summary>
        /// Page count of the current TIFF. A value of 0 makes both page handlers do nothing.
        /// </summary>
        private int _totalpages;
        /// <summary>
        /// Created by MultiTiffButtons for each TIFF. The page handlers ask it for pages by
        /// zero-based index.
        /// </summary>
        private TiffManager _tiffmanager;

       /// <summary>
       /// Load a file set to specified adress and loads the first file.
       /// </summary>
        private void LoadImages()
        {
            // A fresh list is built on each call, so once this runs, bitmaps from an earlier load
            // are no longer reachable through CurrentUsedBitmap.
            _images = new List<Bitmap>();
            
            // Runs on the UI thread, called through Picture or posted by the drop handler.
            foreach (string file in _files)
            {
                try
                {
                    // The cast to Bitmap throws for any other image type the loader returns, which
                    // sends the file to the catch below just like an unreadable one.
                    Bitmap image = (Bitmap)ImageIO.Load(file,true);
                    // The add and the info update happen under a lock on the list itself. The
                    // status line shows the last added image, while the box keeps showing slot 0.
                    lock (_images)
                    {
                        _images.Add(image);
                        ShowImageinfo(image);
                    }
                    // Redisplays slot 0 after each file, so when several files are loaded the
                    // first one stays on screen.
                    OnSizeChanged();
                
                    // Runs for every file, so the last file in the list decides the page buttons
                    // and the page count.
                    MultiTiffButtons(file);
                }
                catch (Exception ex)
                {
                    // try opening other image files
                    //
                    try
                    {
                        // A file the loader cannot read is handed to the operating system shell,
                        // which opens it with its associated program. The information box appears
                        // only when that also fails.
                        System.Diagnostics.Process.Start(file);
                    }
                    catch (Exception )
                    {
                        
                        MessageBox.Show(Belderen.Imaging.Properties.Resources.ImageNotBrowsable,Belderen.Imaging.Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                    // Logs the original loading error in both cases, not the error from starting
                    // the external program.
                    Log.Error(ex);

                }
            }
            // The first picture is the undo snapshot, as after File > Open.
            _undo = CurrentUsedBitmap;
        }

        #endregion

        #region Edit

        /// <summary>
        /// Mirrors the current bitmap left to right, in place. The snapshot is replaced before the
        /// filter runs, so it changes even if Flip returns false; only a true result refreshes the
        /// picture box. The cursor is reset on the normal path and again in finally, so an
        /// exception cannot leave the wait cursor showing.
        /// </summary>
        private void FlipHorizontal()
        {
            try
            {
                if (CurrentUsedBitmap != null)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    // A copy is needed because Flip writes into CurrentUsedBitmap itself. Storing
                    // the reference would make the snapshot change along with the picture.
                    _undo = (Bitmap)CurrentUsedBitmap.Clone();
                    if (BitmapFilter.Flip(CurrentUsedBitmap, true, false))
                    {
                        scalablePictureBox1.Picture = CurrentUsedBitmap;
                        Invalidate();
                        
                    }
                    Cursor.Current = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                //Log
                //
                Log.Error(ex);
                MessageBox.Show(ex.Message, Belderen.Imaging.Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Same steps as FlipHorizontal with the two flags swapped, so it mirrors top to bottom.
        /// </summary>
        private void FlipVertical()
        {
            try
            {
                if (CurrentUsedBitmap != null)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    _undo = (Bitmap)CurrentUsedBitmap.Clone();
                    if (BitmapFilter.Flip(CurrentUsedBitmap, false, true))
                    {
                        scalablePictureBox1.Picture = CurrentUsedBitmap;
                        Invalidate();
                    }
                    Cursor.Current = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                //Log
                //
                Log.Error(ex);
                MessageBox.Show(ex.Message, Belderen.Imaging.Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Shows the resize dialog and resizes the picture.
        /// </summary>
        private void ResizePicture()
        {
            // The dialog is prefilled with the current width and height and with bilinear sampling
            // on. The snapshot is taken before the dialog opens, so cancelling still replaces
            // _undo with an unchanged copy.
            try
            {
                if (CurrentUsedBitmap != null)
                {
                    Belderen.Imaging.Filter.Resize dlg = new Belderen.Imaging.Filter.Resize();
                    dlg.ResizeWidth = CurrentUsedBitmap.Width;
                    dlg.ResizeHeight = CurrentUsedBitmap.Height;
                    dlg.Bilinear = true;
                    _undo = (Bitmap)CurrentUsedBitmap.Clone();

                    if (DialogResult.OK == dlg.ShowDialog(this))
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        // Resize returns a new bitmap instead of changing the old one, so the
                        // result is stored into slot 0 through the setter. For example, an 800x600
                        // picture resized to 400x300 leaves a 400x300 bitmap as the current one.
                        CurrentUsedBitmap = BitmapFilter.Resize(CurrentUsedBitmap, dlg.ResizeWidth, dlg.ResizeHeight, dlg.Bilinear);
                        scalablePictureBox1.Picture = CurrentUsedBitmap;
                        Invalidate();
                    }
                    Cursor.Current = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                //Log
                //
                Log.Error(ex);
                MessageBox.Show(ex.Message, Belderen.Imaging.Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Runs only when _images exists. The printed content comes from pd_PrintPage, which draws
        /// _images[0].
        /// </summary>
        private void Print()
        {
            try
            {
                if (_images != null)
                {
                    PrintDialog pdialog = new PrintDialog();
                    pdialog.Document = new System.Drawing.Printing.PrintDocument();
                    if (pdialog.ShowDialog() == DialogResult.OK)
                    {
                        // The page handler is attached only after the user confirms, right before
                        // Print. Print raises PrintPage for each page until HasMorePages is false.
                        pdialog.Document.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(pd_PrintPage);
                        pdialog.Document.Print();
                    }
                }
            }
            catch (Exception ex)
            {
                // Shows the fixed ErrorPrinting text rather than the exception message; the
                // details go only to the log.
                MessageBox.Show(Belderen.Imaging.Properties.Resources.ErrorPrinting,Belderen.Imaging.Properties.Resources.AppName,MessageBoxButtons.OK,MessageBoxIcon.Information);
                //Log
                Log.Error(ex);
            }
        }

        /// <summary>
        /// Builds a PrintDocument with the same page handler as Print, so the preview shows what
        /// would be printed. The preview dialog raises PrintPage itself.
        /// </summary>
        private void PrintPreview()
        {
            try
            {
                if (_images != null)
                {
                    PrintPreviewDialog ppvw = new PrintPreviewDialog();
                    System.Drawing.Printing.PrintDocument pd = new System.Drawing.Printing.PrintDocument();
                    ppvw.Icon = Belderen.Imaging.Properties.Resources.Print;
                    ppvw.Text =Belderen.Imaging.Properties.Resources.Dialog_PrintPreview;
                    pd.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(pd_PrintPage);
                    ppvw.Document = pd;
                    ppvw.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                // In this two-argument MessageBox.Show, ErrorPrinting is the message and the
                // exception text is the caption.
                MessageBox.Show(Belderen.Imaging.Properties.Resources.ErrorPrinting, ex.ToString());
                //Log
                Log.Error(ex);
            }
        }

        /// <summary>
        /// Unloads the loaded images
        /// </summary>
        private void UnLoadImage()
        {
            // Disposes every bitmap in _images, empties _files, and clears slot 0 and the display.
            // The list object itself stays, now holding null in slot 0, so CurrentUsedBitmap reads
            // null afterwards. When _images is null nothing happens, not even the reset of _files.
            try
            {
                if (_images != null)
                {
                    // Null slots are skipped. After an earlier unload slot 0 is null, so a second
                    // unload disposes only the remaining entries.
                    foreach (var image in _images)
                    {
                        if (image != null)
                        {
                            image.Dispose();
                        }
                    }
                    // A new empty list, not null, so callers such as SaveImage can add a path
                    // right after unloading.
                    _files = new List<string>();
                    // Goes through the setter and leaves slot 0 as null. The null checks on
                    // CurrentUsedBitmap then stop most filters and saving.
                    CurrentUsedBitmap = null;
                    this.scalablePictureBox1.Picture = CurrentUsedBitmap;
                    this.scalablePictureBox1.Refresh();
                    // ShowImageinfo ignores null, so the status line keeps its last text.
                    ShowImageinfo(CurrentUsedBitmap);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message,Belderen.Imaging.Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.Error(ex);
            }
        }

        /// <summary>
        /// a new image to load
        /// </summary>
        private void LoadImage()
        {
            try
            {
                // The returned paths replace _files only when one was chosen; on cancel the display
                // and its path are left as they were.
                List<string> files = ImageIO.Load(false);
                if (files.Count > 0)
                {
                    // The new list replaces _files before LoadFile runs, so Save and the status
                    // line refer to the chosen file.
                    _files = files;
                    // Only the first chosen path is displayed. Any further paths stay in _files,
                    // where Save and the EXIF and watermark entries still use only index 0.
                    LoadFile(_files[0]);
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                MessageBox.Show(ex.Message,Belderen.Imaging.Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        
        /// <summary>
        /// Getsimage information
        /// </summary>
        /// <param name="image"></param>
        private void ShowImageinfo(Image image)
        {
            // Writes the pixel size, physical size, vertical resolution and pixel format to the
            // status line. Null leaves the text unchanged; any other argument must be a Bitmap
            // because of the casts.
            if (image != null)
            {
                // Each axis is converted with its own resolution, height with vertical and width
                // with horizontal. The long cast truncates each result toward zero.
                long height = (long)UnitConvertion.MilimeterFromPixel(((Bitmap)image).VerticalResolution, image.Height);
                long widht = (long)UnitConvertion.MilimeterFromPixel(((Bitmap)image).HorizontalResolution, image.Width);
                // The arguments fill the ImageSize resource's placeholders in this order: pixel
                // height and width, the two converted values, then only the vertical resolution,
                // and the pixel format.
                ImageInfo.Text = string.Format(Belderen.Imaging.Properties.Resources.ImageSize,
                                                   image.Height,
                                                   image.Width,
                                                   height,
                                                   widht,
                                                   ((Bitmap)image).VerticalResolution,
                                                   ((Bitmap)image).PixelFormat);
            }
        }

        
        /// <summary>
        /// Used to load a file
        /// </summary>
        /// <param name="filename"></param>
        private void LoadFile(string filename)
        {
            // Shows one file by path. A null or empty name does nothing. Exceptions are logged and
            // shown, and the cursor is reset in every case.
            try
            {
                if (!string.IsNullOrEmpty(filename))
                {
                    // The path is written before loading so that it stays visible when the load
                    // fails and the suffix below is added.
                    currentDirInfo.Text = filename;
                    Image image = ImageIO.Load(filename);

                    // A null result from the loader marks an unreadable file. Nothing else
                    // changes, so the previous picture stays in the box and in _images.
                    if (image == null)
                    {
                        currentDirInfo.Text += @"  - " + Belderen.Imaging.Properties.Resources.PictureNotValid;
                    }
                    else
                    {
                        FileInfo fInfo = new FileInfo(filename);
                        // An .emf is only displayed, and slot 0 keeps whatever it held. The undo
                        // snapshot, the status line and the filters below therefore work on that
                        // earlier value, not on the metafile.
                        if (fInfo.Extension.ToLower() == ".emf")
                        {
                            this.scalablePictureBox1.Picture = image;
                        }
                        else
                        {
                            //Exceptional for Metafile ctor not fo Bitmaps
                            //
                            CurrentUsedBitmap = (Bitmap)image;
                            // The box and slot 0 hold the same object, so in-place filters can
                            // show their result just by reassigning Picture.
                            this.scalablePictureBox1.Picture = CurrentUsedBitmap;
                        }

                        scalablePictureBox1.Invalidate();

                        // The snapshot is the loaded bitmap itself, so an Undo right after loading
                        // restores the same picture.
                        _undo = CurrentUsedBitmap;
                        
                        ShowImageinfo(CurrentUsedBitmap);

                        // Called after ShowImageinfo so that, for a TIFF, the page line replaces
                        // the size text.
                        MultiTiffButtons(filename);

                    }
                }
             }
            catch (Exception ex)
            {
                Log.Error(ex);
                MessageBox.Show(ex.Message, Belderen.Imaging.Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Load File
        /// </summary>
        /// <param name="image">Page image</param>
        private void LoadFile(Image image,bool isTiffFormat)
        {
            // Used by the page buttons. The page image becomes slot 0 and the undo baseline, the
            // status line shows its pixel size, and MultiTiffButtons then refreshes the page
            // buttons and the page line.
            try
            {

                CurrentUsedBitmap = (Bitmap)image;
                this.scalablePictureBox1.Picture = CurrentUsedBitmap;
                this.scalablePictureBox1.Refresh();
                _undo = CurrentUsedBitmap;
                // A fixed English format, not a resource, so this text is not localised. For TIFF
                // pages the page line replaces it at once.
                ImageInfo.Text = string.Format("Height: {0} Width: {1}", CurrentUsedBitmap.Height, CurrentUsedBitmap.Width);
                MultiTiffButtons(image,isTiffFormat);
                
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                MessageBox.Show(ex.Message, Belderen.Imaging.Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Saves the image with dialog
        /// </summary>
        private void SaveImage()
        {
            // Save As. ImageIO.Save with only the bitmap yields the chosen name; when nothing was
            // chosen the name is null or empty and nothing else happens. For a .pdf name the
            // current picture and the file list stay as they are. For any other type the picture
            // is written to that name again and reloaded from disk.
            try
            {
                if (CurrentUsedBitmap != null)
                {
                    string filename = ImageIO.Save(CurrentUsedBitmap);
                    if (!string.IsNullOrEmpty(filename))
                    {

                        //Check if it is not a pdf
                        FileInfo fileInFo = new FileInfo(filename);
                        
                        //Cache Image
                        if (!(fileInFo.Extension.ToLower() == ".pdf"))
                        {
                          // The clone is taken first because UnLoadImage disposes the bitmap in
                          // _images. The copy is what gets written.
                          Image image=   (Image)CurrentUsedBitmap.Clone();
                          this.UnLoadImage();
                          // After unloading, _files is a new empty list, so the chosen name
                          // becomes its only entry and later Save calls target it.
                          _files.Add(filename);
                            ImageIO.Save(image, filename);
                          // Reloading makes the displayed bitmap the one read back from the
                          // written file, and it resets the snapshot and the page buttons.
                          this.LoadFile(filename);
                        }
                    }
                }
            }
            catch (Exception ex)
            {  //Log
                //
                Log.Error(ex);
                MessageBox.Show(ex.Message, Belderen.Imaging.Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
     

        /// <summary>
        /// Saves the image to the filename 
        /// </summary>
        /// <param name="filename">Filename</param>
        private void SaveImage(string filename)
        {
            // Overwrites the given file; the menu and toolbar Save pass _files[0].
            try
            {
                if (CurrentUsedBitmap != null)
                {
                    if (string.IsNullOrEmpty(filename))
                    {
                        // With no file name known, this falls back to the Save As dialog.
                        SaveImage();
                    }

                    else
                    {

                        // Same sequence as Save As: keep a copy of the current bitmap (UnLoadImage
                        // disposes it), unload, record the name as the only entry in _files, write
                        // the file and reopen it.
                        Image image = (Image)CurrentUsedBitmap.Clone();
                        this.UnLoadImage();

                        _files.Add(filename);
                        ImageIO.Save(image,filename);
                        this.LoadFile(filename);

                    }
                }
            }
            catch (Exception ex)
            {  //Log
                //
                Log.Error(ex);
                MessageBox.Show(ex.Message, Belderen.Imaging.Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Inverts the current DrawImage
        /// </summary>

        private void Invert()
        {
            // Inverts the colours of the current bitmap in place, with the usual snapshot, refresh
            // and cursor steps.
            try
            {
                if (CurrentUsedBitmap != null)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    _undo = (Bitmap)CurrentUsedBitmap.Clone();

                    // Invert reports success as a bool, and the box is updated only on true.
                    if (BitmapFilter.Invert(CurrentUsedBitmap))
                    {
                        scalablePictureBox1.Picture = CurrentUsedBitmap;
                        this.Invalidate();
                    }
                    Cursor.Current = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                //Log
                //
                Log.Error(ex);
                MessageBox.Show(ex.Message, Belderen.Imaging.Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Same steps as Invert with the greyscale filter, but without a finally block.
        /// </summary>
        private void GreyScale()
        {
            try
            {
                if (CurrentUsedBitmap != null)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    _undo = (Bitmap)CurrentUsedBitmap.Clone();

                    if (BitmapFilter.GreyScale(CurrentUsedBitmap))
                    {
                        scalablePictureBox1.Picture = CurrentUsedBitmap;
                        this.Invalidate();
                    }
                    Cursor.Current = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                //Log
                //
                Log.Error(ex);
                MessageBox.Show(ex.Message, Belderen.Imaging.Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Two copies are made: _undo keeps the unchanged picture, and a second copy is handed to
        /// FormContrast. On OK that second copy becomes the current bitmap, so the code relies on
        /// the form changing that very instance. On cancel the current bitmap stays, but _undo has
        /// already been replaced by an identical copy.
        /// </summary>
        private void Contrast()
        {
            try
            {
                if (CurrentUsedBitmap != null)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    _undo = (Bitmap)CurrentUsedBitmap.Clone();
                    Bitmap undoContrastBmp = (Bitmap)_undo.Clone();
                    Belderen.Imaging.Filter.FormContrast formContrast = new Belderen.Imaging.Filter.FormContrast(undoContrastBmp);
                    if (formContrast.ShowDialog(this) == DialogResult.OK)
                    {
                        scalablePictureBox1.Picture = undoContrastBmp;
                        CurrentUsedBitmap = undoContrastBmp;
                    }
                    this.Invalidate();
                    Cursor.Current = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                //Log
                //
                Log.Error(ex);
                MessageBox.Show(ex.Message, Belderen.Imaging.Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same arrangement as Contrast, using FormBrightness. The form works on its own copy,
        /// which replaces the current bitmap only on OK.
        /// </summary>
        private void Brightness()
        {
            try
            {
                if (CurrentUsedBitmap != null)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    _undo = (Bitmap)CurrentUsedBitmap.Clone();
                    Bitmap undoBrightnessBmp = (Bitmap)_undo.Clone();
                    Belderen.Imaging.Filter.FormBrightness formBrightness = new Belderen.Imaging.Filter.FormBrightness(undoBrightnessBmp);
                    if (formBrightness.ShowDialog(this) == DialogResult.OK)
                    {
                        scalablePictureBox1.Picture = undoBrightnessBmp;
                        CurrentUsedBitmap = undoBrightnessBmp;
                    }
                    this.Invalidate();
                    Cursor.Current = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                //Log
                //
                Log.Error(ex);
                MessageBox.Show(ex.Message, Belderen.Imaging.Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Swaps the current bitmap with the snapshot, so calling it twice returns to the edited
        /// picture. After Invert, one Undo shows the original and a second shows the inverted image
        /// again.
        /// </summary>
        private void Undo()
        {


            try
            {
                if (CurrentUsedBitmap != null)
                {
                    Bitmap undo = (Bitmap)CurrentUsedBitmap.Clone();
                    // The old snapshot is cloned into slot 0 through the setter, and the current
                    // picture's clone becomes the new snapshot, so the two never share a bitmap
                    // afterwards.
                    CurrentUsedBitmap = (Bitmap)_undo.Clone();
                    _undo = (Bitmap)undo.Clone();
                    scalablePictureBox1.Picture = CurrentUsedBitmap;
                    Invalidate();
                }
            }
            catch (Exception ex)
            {
                //Log
                //
                Log.Error(ex);
                MessageBox.Show(ex.Message, Belderen.Imaging.Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Measures the skew of the displayed picture and, past the threshold, replaces the current
        /// bitmap with a rotated copy. It sets the form's Cursor property rather than
        /// Cursor.Current, and both callers reset it in their finally blocks. Exceptions are left
        /// to those callers.
        /// </summary>
        private void Deskew()
        {

            this.Cursor = Cursors.WaitCursor;
            // Measures the picture box's image, which is CurrentUsedBitmap after every filter.
            // The cast needs that image to be a Bitmap.
            Belderen.Imaging.Deskew deskweAlg = new Belderen.Imaging.Deskew((Bitmap)scalablePictureBox1.Picture);
            
            // The angle comes from the Deskew class. Only its sign and its size against
            // MINIMUM_DESKEW_THRESHOLD matter here.
            double angleToRotate = deskweAlg.GetSkewAngle();

            // The test is on the magnitude: -0.3 and 0.3 both pass, while 0.05 itself does not.
            if (angleToRotate > MINIMUM_DESKEW_THRESHOLD ||
                angleToRotate < -(MINIMUM_DESKEW_THRESHOLD))
            {
                // Rotating by the negated angle cancels the measured skew, e.g. a reading of 1.2
                // is corrected by rotating -1.2. The result becomes the current bitmap; _undo is
                // not updated.
                CurrentUsedBitmap = (Bitmap)RotateImage.Rotate((Bitmap)scalablePictureBox1.Picture, -angleToRotate);
                // The box gets the same object as slot 0, so later filters and this display agree.
                scalablePictureBox1.Picture = CurrentUsedBitmap;
            }
        }

        /// <summary>
        /// Closes the app
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Closing raises FormClosed, whose handler unloads the images and disposes the picture
            // box.
            this.Close();
        }
        

        /// <summary>
        /// Unloades the current picture
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void unloadImageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UnLoadImage();
        }

        /// <summary>
        /// Load the pictures
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void loadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Unlike the toolbar Open button, this does not unload first, so cancelling the dialog
            // keeps the current picture.
            LoadImage();
        }

        /// <summary>
        /// Saves the image
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Overwrites the first loaded path. With no path nothing happens and no dialog is
            // shown.
            if (_files != null && _files.Count > 0)
            {
                SaveImage(_files[0]);
            }
        }

        /// <summary>
        /// Saves the image with save as..
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void saveasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Always asks for a name through the dialog.
            SaveImage();
        }

        #endregion
       
        #region DRAG N'DROP

        /// <summary>
        /// Drag and drop the files
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imageScroller1_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                // A dragged bitmap, offered as data of type Bitmap, is used directly; GetData
                // gives null when the drag holds none. The assignment goes through the setter
                // either way, so a file drop first clears slot 0 before the files are read.
                CurrentUsedBitmap = (Bitmap)e.Data.GetData(typeof(Bitmap));
                
                if (CurrentUsedBitmap != null)
                {
                    Invalidate();
                    // Displays the dropped bitmap from slot 0.
                    OnSizeChanged();
                }
                else
                {
                    
                    // Dropped files are loaded on the UI thread once the drop has returned; Mono's
                    // controls must not be changed from another thread.
                    _files = GetFiles(e);
                    // _files is replaced before queueing because LoadImages reads it when it runs.
                    // An empty list, for example from a drop of only .gif files, leaves _images
                    // empty and the snapshot null, while the box keeps its previous image.
                    BeginInvoke(new MethodInvoker(LoadImages));
                }
            }
            catch (Exception ex)
            {
                //Log
                //
                Log.Error(ex);
            }
        }
        
        /// <summary>
        /// Event is rised when something is dragged into the overeferenced control.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imageScroller1_DragEnter(object sender, DragEventArgs e)
        {
            // Sets Copy for every drag that enters, whatever it carries, so the drop is accepted
            // and then GetFiles or the bitmap test decides what is used.
            e.Effect = DragDropEffects.Copy;
        }

        /// <summary>
        /// Event is rised when something is dragged outside of the observed container control.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imageScroller1_DragLeave(object sender, EventArgs e)
        {
            // Shows the first image again when a drag leaves without dropping, if there is one.
            if (CurrentUsedBitmap != null)
            {
                OnSizeChanged();
            }
        }

        /// <summary>
        /// Event is rised once something is dragged over the observed container control.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imageScroller1_DragOver(object sender, DragEventArgs e)
        {
            // Repeats the Copy effect while the drag moves, so the copy cursor stays over the
            // picture box.
            e.Effect = DragDropEffects.Copy;
        }
        #endregion


        /// <summary>
        /// Image Format Converter Form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imageFormatConverterToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Needs a loaded picture. The converter receives only the first path, not the bitmap,
            // so it works from the file on disk. The status line is refreshed after the converter
            // closes, and errors are logged without a message.
            try
            {
                if (CurrentUsedBitmap != null)
                {
                    FormImageConverter frm = new FormImageConverter();
                    if (_files != null)
                    {
                        frm.FileName = _files[0].ToString();
                    }
                    frm.ShowDialog(this);
                    ShowImageinfo(CurrentUsedBitmap);
                }
            }
            catch (Exception ex)
            {

                //Log
                //
                Log.Error(ex);
            }
        }
        
        /// <summary>
        /// Set the magnifying glass
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void magnifToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (CurrentUsedBitmap != null)
                {
                    // With CheckOnClick set, the item flips Checked before Click is raised, so
                    // Checked already holds the new state here.
                    if (magnifierToolStripMenuItem.Checked)
                    {
                        if (_images != null)
                        {

                            scalablePictureBox1.Visible = false;
                            imageMagnifier1.Visible = true;
                            // The magnifier shows slot 0, the same bitmap the picture box showed,
                            // and the box is hidden while the magnifier is active.
                            imageMagnifier1.ImageToMagnify = _images[0];
                            imageMagnifier1.AutoSize = true;
                            // Starts at 5. The minus and plus buttons enabled here change it one
                            // step at a time.
                            imageMagnifier1.MagnificationCoefficient = 5;
                            imageMagnifier1.Update();
                            toolStripButtonmagnifierMinus.Enabled = true;
                            toolStripButtonmagnifierPlus.Enabled = true;

                        }
                    }
                    else
                    {
                        // Turning the magnifier off restores the picture box and disables the zoom
                        // buttons. The magnifier keeps its image until the next time it is
                        // switched on.
                        scalablePictureBox1.Visible = true;
                        imageMagnifier1.Visible = false;
                        toolStripButtonmagnifierMinus.Enabled = false;
                        toolStripButtonmagnifierPlus.Enabled = false;
                    }
                }
            }
            catch (Exception ex)
            {

                //Log
                //
                Log.Error(ex);
            }
        }

        /// <summary>
        /// Filter menu entry that is not implemented
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void filterToolStripMenuItem_Click(object sender, EventArgs e)
        {

            MessageBox.Show("not impemented.");
            //For informatio
            Log.Warn("filterToolStripMenuItem_Click not implemented.");
        }
        
        /// <summary>
        /// Undo the filter chain
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void undoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Unlike the toolbar Undo button, this does not refresh the status line.
            Undo();

        }
        
        /// <summary>
        /// Inverts the current DrawImage
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void invertToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The status line is rewritten after the filter so that it describes the current
            // bitmap.
            Invert();
            ShowImageinfo(CurrentUsedBitmap);
        }

        /// <summary>
        /// Converts the current DrawImage into a greyscale DrawImage
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grayscaleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GreyScale();
            ShowImageinfo(CurrentUsedBitmap);
        }

      /// <summary>
      /// Changes the bits per pixl of the image
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
        private void BPPToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Needs a loaded picture. The converter gets the current bitmap and, on OK, its Image
            // becomes the current one. Here the snapshot is taken after the dialog and only on OK,
            // unlike Contrast and Brightness, which take it before.
            try
            {
                if (CurrentUsedBitmap != null)
                {
                    
                    // The converter receives the current bitmap itself, not a copy.
                    BppConverter bppConverter = new BppConverter(CurrentUsedBitmap);
                    if (DialogResult.OK == bppConverter.ShowDialog(this))
                    {
                      
                        _undo = (Bitmap)CurrentUsedBitmap.Clone();
                        scalablePictureBox1.Picture = bppConverter.Image;
                        // Read back from the picture box so that both hold the same object. The
                        // cast requires the converter's result to be a Bitmap.
                        CurrentUsedBitmap = (Bitmap)scalablePictureBox1.Picture;
                        scalablePictureBox1.Invalidate();

                    }
                    ShowImageinfo(CurrentUsedBitmap);
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

       /// <summary>
       /// Changes the birghtness of the current DrawImage
       /// </summary>
       /// <param name="sender"></param>
       /// <param name="e"></param>
        private void brightnessToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Brightness();
            ShowImageinfo(CurrentUsedBitmap);
        }
        
        /// <summary>
        /// Changes the constrast of the current DrawImage
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        
        private void contrastToolStripMenuItem_Click(object sender, EventArgs e)
        {

            Contrast();
            ShowImageinfo(CurrentUsedBitmap);


        }
        /// <summary>
        /// Changes the gamma of the current DrawImage
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gammaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Returns at once when there is no picture. All three channels start at 1.0 in the
            // dialog, and the snapshot is taken only on OK. This handler has no try block.
            if (CurrentUsedBitmap == null)
            {
                return;
            }
            Belderen.Imaging.Filter.GammaInput dlg = new Belderen.Imaging.Filter.GammaInput();
            dlg.Blue = dlg.Red = dlg.Green = 1.0;
            if (DialogResult.OK == dlg.ShowDialog())
            {
                Cursor.Current = Cursors.WaitCursor;
                _undo = (Bitmap)CurrentUsedBitmap.Clone();
                if (BitmapFilter.Gamma(CurrentUsedBitmap, dlg.Red, dlg.Green, dlg.Blue))
                {
                    scalablePictureBox1.Picture = CurrentUsedBitmap;
                    Invalidate();
                }
            }
            Cursor.Current = Cursors.Default;
            ShowImageinfo(CurrentUsedBitmap);
        }
        /// <summary>
        /// Changes the color code of the current DrawImage
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void colorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same pattern as the gamma entry, with a ColorInput dialog whose three values start
            // at 0.
            if (CurrentUsedBitmap == null)
            {
                return;
            }
            Belderen.Imaging.Filter.ColorInput dlg = new Belderen.Imaging.Filter.ColorInput();
            dlg.Blue = dlg.Red = dlg.Green = 0;
            if (DialogResult.OK == dlg.ShowDialog())
            {
                Cursor.Current = Cursors.WaitCursor;
                _undo = (Bitmap)CurrentUsedBitmap.Clone();
                if (BitmapFilter.Color(CurrentUsedBitmap, dlg.Red, dlg.Green, dlg.Blue))
                {
                    scalablePictureBox1.Picture = CurrentUsedBitmap;
                    Invalidate();
                }
            }
            Cursor.Current = Cursors.Default;

            ShowImageinfo(CurrentUsedBitmap);
        }
        /// <summary>
        /// Smoothes the current DrawImage
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void smoothToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Applies the smoothing filter with a fixed argument and no dialog. The finally block
            // resets the cursor and rewrites the status line even after an error.
            try
            {
                if (CurrentUsedBitmap != null)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    _undo = (Bitmap)CurrentUsedBitmap.Clone();

                    if (BitmapFilter.Smooth(CurrentUsedBitmap, 1))
                    {
                        scalablePictureBox1.Picture = CurrentUsedBitmap;
                        Invalidate();
                    }
                    Cursor.Current = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                //Log
                //
                Log.Error(ex);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                ShowImageinfo(CurrentUsedBitmap);
            }
           
        }
        /// <summary>
        /// Gaussian blur of the current DrawImage
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gaussianBlurToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same pattern as smoothing, using the Gaussian blur filter and its own fixed
            // argument.
            try
            {
                if (CurrentUsedBitmap != null)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    _undo = (Bitmap)CurrentUsedBitmap.Clone();

                    if (BitmapFilter.GaussianBlur(CurrentUsedBitmap, 4))
                    {
                        scalablePictureBox1.Picture = CurrentUsedBitmap;
                        Invalidate();
                    }
                    Cursor.Current = Cursors.Default;
                }
            }
            catch(Exception ex) 
            {
                //Log
                //
                Log.Error(ex);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                ShowImageinfo(CurrentUsedBitmap);
            }
        }
        /// <summary>
        /// Mean removal of the current DrawImage
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void meanRemovalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Mean removal with a fixed argument. Unlike its neighbours it has no try block, and
            // it refreshes the status line only when a picture exists.
            if (CurrentUsedBitmap != null)
            {
                Cursor.Current = Cursors.WaitCursor;
                _undo = (Bitmap)CurrentUsedBitmap.Clone();
               
                if (BitmapFilter.MeanRemoval(CurrentUsedBitmap, 9))
                {
                    scalablePictureBox1.Picture = CurrentUsedBitmap;
                    Invalidate();
                }
                Cursor.Current = Cursors.Default;
                ShowImageinfo(CurrentUsedBitmap);
            }
        }
        /// <summary>
        /// Sharpen the current DrawImage
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sharpenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Sharpening with a fixed argument, following the same pattern as smoothing.
            try
            {
                if (CurrentUsedBitmap != null)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    _undo = (Bitmap)CurrentUsedBitmap.Clone();

                    if (BitmapFilter.Sharpen(CurrentUsedBitmap, 11))
                    {
                        scalablePictureBox1.Picture = CurrentUsedBitmap;
                        Invalidate();
                    }
                    Cursor.Current = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                //Log
                //
                Log.Error(ex);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                ShowImageinfo(CurrentUsedBitmap);
            }
        }
        /// <summary>
        /// Sets the Emboss Laplacian Filter
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void embossLaplacianToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Emboss filter with no parameter, using the same snapshot, refresh and finally steps
            // as smoothing.
            try
            { 

            if (CurrentUsedBitmap != null)
            {
                Cursor.Current = Cursors.WaitCursor;
                _undo = (Bitmap)CurrentUsedBitmap.Clone();

                if (BitmapFilter.EmbossLaplacian(CurrentUsedBitmap))
                {
                    scalablePictureBox1.Picture = CurrentUsedBitmap;
                    Invalidate();
                }
                Cursor.Current = Cursors.Default;
           }
            }
            catch (Exception ex)
            {
                //Log
                //
                Log.Error(ex);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                ShowImageinfo(CurrentUsedBitmap);
            }
        }
        /// <summary>
        /// Sets a edge detect quick filter
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void edgeDetectQuickToolStripMenuItem_Click(object sender, EventArgs e)
        {
             // Quick edge detection with no parameter, using the same steps.
             try
            {

            if (CurrentUsedBitmap != null)
            {
                Cursor.Current = Cursors.WaitCursor;
                _undo = (Bitmap)CurrentUsedBitmap.Clone();

                if (BitmapFilter.EdgeDetectQuick(CurrentUsedBitmap))
                {
                    scalablePictureBox1.Picture = CurrentUsedBitmap;
                    Invalidate();
                }
                Cursor.Current = Cursors.Default;
            }
             }
             catch (Exception ex)
             {
                 //Log
                 //
                 Log.Error(ex);
             }
             finally
             {
                 Cursor.Current = Cursors.Default;
                 ShowImageinfo(CurrentUsedBitmap);
             }
        }
        
        /// <summary>
        /// Sets custom convolution filter
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void customToolStripMenuItem_Click(object sender, EventArgs e)
        {
             // The Convolution dialog supplies the 3x3 matrix. The snapshot and Conv3x3 run only
             // on OK, so cancelling leaves both the picture and _undo untouched.
             try
            {

            if (CurrentUsedBitmap != null)
            {
                Belderen.Imaging.Filter.Convolution dlg = new Belderen.Imaging.Filter.Convolution();
                if (DialogResult.OK == dlg.ShowDialog())
                {
                    Cursor.Current = Cursors.WaitCursor;
                    _undo = (Bitmap)CurrentUsedBitmap.Clone();

                    if (BitmapFilter.Conv3x3(CurrentUsedBitmap, dlg.Matrix))
                    {
                        scalablePictureBox1.Picture = CurrentUsedBitmap;
                        Invalidate();
                    }
                }
                Cursor.Current = Cursors.Default;
            }
             }
             catch (Exception ex)
             {
                 //Log
                 //
                 Log.Error(ex);
             }
             finally
             {
                 Cursor.Current = Cursors.Default;
                 ShowImageinfo(CurrentUsedBitmap);
             }
        }

        /// <summary>
        /// Edge Detect Kirsh Filter
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void kirshToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Asks for one value through the Parameter dialog, starting at 0, and passes it as a
            // byte along with the selector 1 for this entry; Prewitt passes 2 and Sobel passes 3
            // to the same method. The byte cast wraps larger values, so 300 becomes 44.
            try
            {
            if (CurrentUsedBitmap != null)
            {
                Belderen.Imaging.Filter.Parameter dlg = new Belderen.Imaging.Filter.Parameter();
                dlg.nValue = 0;
                if (DialogResult.OK == dlg.ShowDialog())
                {
                    Cursor.Current = Cursors.WaitCursor;
                    _undo = (Bitmap)CurrentUsedBitmap.Clone();

                    if (BitmapFilter.EdgeDetectConvolution(CurrentUsedBitmap, 1, (byte)dlg.nValue))
                    {
                        scalablePictureBox1.Picture = CurrentUsedBitmap;
                        Invalidate();
                    }

                }
                Cursor.Current = Cursors.Default;
            }
            }
            catch (Exception ex)
            {
                //Log
                //
                Log.Error(ex);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                ShowImageinfo(CurrentUsedBitmap);
            }
        }
        /// <summary>
        /// Edge detect prewitt
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void prewittToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same as the Kirsh entry, with selector 2.
            try
            {
            if (CurrentUsedBitmap != null)
            {
                Belderen.Imaging.Filter.Parameter dlg = new Belderen.Imaging.Filter.Parameter();
                dlg.nValue = 0;
                if (DialogResult.OK == dlg.ShowDialog())
                {
                    Cursor.Current = Cursors.WaitCursor;
                    _undo = (Bitmap)CurrentUsedBitmap.Clone();

                    if (BitmapFilter.EdgeDetectConvolution(CurrentUsedBitmap, 2, (byte)dlg.nValue))
                    {
                        scalablePictureBox1.Picture = CurrentUsedBitmap;
                        Invalidate();
                    }

                }
                Cursor.Current = Cursors.Default;
            }
            }
            catch (Exception ex)
            {
                //Log
                //
                Log.Error(ex);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                ShowImageinfo(CurrentUsedBitmap);
            }
        }

       /// <summary>
       /// Edge detect sobel
       /// </summary>
       /// <param name="sender"></param>
       /// <param name="e"></param>
        private void sobelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same as the Kirsh entry, with selector 3.
            try
            { 
            if (CurrentUsedBitmap != null)
            {
                Belderen.Imaging.Filter.Parameter dlg = new Belderen.Imaging.Filter.Parameter();
                dlg.nValue = 0;
                if (DialogResult.OK == dlg.ShowDialog())
                {
                    Cursor.Current = Cursors.WaitCursor;
                    _undo = (Bitmap)CurrentUsedBitmap.Clone();

                    if (BitmapFilter.EdgeDetectConvolution(CurrentUsedBitmap, 3, (byte)dlg.nValue))
                    {
                        scalablePictureBox1.Picture = CurrentUsedBitmap;
                        Invalidate();
                    }

                }
                Cursor.Current = Cursors.Default;
            }
            }
            catch (Exception ex)
            {
                //Log
                //
                Log.Error(ex);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                ShowImageinfo(CurrentUsedBitmap);
            }
        }
        /// <summary>
        /// Edge detect horizontal
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void horizontalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Horizontal edge detection, with no dialog or parameter.
            try
            { 
            if (CurrentUsedBitmap != null)
            {
                Cursor.Current = Cursors.WaitCursor;
                _undo = (Bitmap)CurrentUsedBitmap.Clone();

                if (BitmapFilter.EdgeDetectHorizontal(CurrentUsedBitmap))
                {
                    scalablePictureBox1.Picture = CurrentUsedBitmap;
                    Invalidate();
                }
                Cursor.Current = Cursors.Default;
            }
            }
            catch (Exception ex)
            {
                //Log
                //
                Log.Error(ex);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                ShowImageinfo(CurrentUsedBitmap);
            }
        }
        /// <summary>
        /// Edge Detect Vertical
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void verticalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Vertical edge detection, with no dialog or parameter.
            try
            { 
            if (CurrentUsedBitmap != null)
            {
                Cursor.Current = Cursors.WaitCursor;
                _undo = (Bitmap)CurrentUsedBitmap.Clone();

                if (BitmapFilter.EdgeDetectVertical(CurrentUsedBitmap))
                {
                    scalablePictureBox1.Picture = CurrentUsedBitmap;
                    Invalidate();
                }
                Cursor.Current = Cursors.Default;
            }
            }
            catch (Exception ex)
            {
                //Log
                //
                Log.Error(ex);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                ShowImageinfo(CurrentUsedBitmap);
            }
        }
        /// <summary>
        /// Edge detect homogenity
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void homogenityToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Uses the Parameter dialog's value, cast to byte as in the Kirsh entry, as the single
            // argument of the homogeneity filter.
            try
            {
            if (CurrentUsedBitmap != null)
            {
                Belderen.Imaging.Filter.Parameter dlg = new Belderen.Imaging.Filter.Parameter();
                dlg.nValue = 0;
                if (DialogResult.OK == dlg.ShowDialog())
                {
                    Cursor.Current = Cursors.WaitCursor;
                    _undo = (Bitmap)CurrentUsedBitmap.Clone();

                    if (BitmapFilter.EdgeDetectHomogenity(CurrentUsedBitmap, (byte)dlg.nValue))
                    {
                        scalablePictureBox1.Picture = CurrentUsedBitmap;
                        Invalidate();
                    }

                }
                Cursor.Current = Cursors.Default;
            }
            }
            catch (Exception ex)
            {
                //Log
                //
                Log.Error(ex);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                ShowImageinfo(CurrentUsedBitmap);
            }
        }
        /// <summary>
        /// Edge detect difference
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void differenceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same dialog and byte cast as the homogeneity entry, applied to the difference
            // filter.
            try
            {
            if (CurrentUsedBitmap != null)
            {
                Belderen.Imaging.Filter.Parameter dlg = new Belderen.Imaging.Filter.Parameter();
                dlg.nValue = 0;
                if (DialogResult.OK == dlg.ShowDialog())
                {
                    Cursor.Current = Cursors.WaitCursor;
                    _undo = (Bitmap)CurrentUsedBitmap.Clone();

                    if (BitmapFilter.EdgeDetectDifference(CurrentUsedBitmap, (byte)dlg.nValue))
                    {
                        scalablePictureBox1.Picture = CurrentUsedBitmap;
                        Invalidate();
                    }

                }
                Cursor.Current = Cursors.Default;
            }
            }
            catch (Exception ex)
            {
                //Log
                //
                Log.Error(ex);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                ShowImageinfo(CurrentUsedBitmap);
            }
        }

       /// <summary>
       /// Edge detect - Enhance
       /// </summary>
       /// <param name="sender"></param>
       /// <param name="e"></param>
        private void edgeEnhanceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same dialog and byte cast, applied to edge enhancement.
            try
            {
            if (CurrentUsedBitmap != null)
            {
                Belderen.Imaging.Filter.Parameter dlg = new Belderen.Imaging.Filter.Parameter();
                dlg.nValue = 0;
                if (DialogResult.OK == dlg.ShowDialog())
                {
                    Cursor.Current = Cursors.WaitCursor;
                    _undo = (Bitmap)CurrentUsedBitmap.Clone();

                    if (BitmapFilter.EdgeEnhance(CurrentUsedBitmap, (byte)dlg.nValue))
                    {
                        scalablePictureBox1.Picture = CurrentUsedBitmap;
                        Invalidate();
                    }

                }
                Cursor.Current = Cursors.Default;
            }
            }
            catch (Exception ex)
            {
                //Log
                //
                Log.Error(ex);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                ShowImageinfo(CurrentUsedBitmap);
            }
        }
        /// <summary>
        /// Fades edges of the current DrawImage
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void fadeEdgesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The FadeEdges dialog supplies the edge size and colour. FadeEdge returns a new
            // image, cast to Bitmap, instead of changing the old one.
            try
            {
            if (CurrentUsedBitmap != null)
            {
                Belderen.Imaging.Filter.FadeEdges dlg = new Belderen.Imaging.Filter.FadeEdges();
                if (DialogResult.OK == dlg.ShowDialog())
                {
                    Cursor.Current = Cursors.WaitCursor;
                    _undo = (Bitmap)CurrentUsedBitmap.Clone();
                    // The faded image becomes the current one, so saving, printing and later
                    // filters use it.
                    CurrentUsedBitmap = (Bitmap)BitmapFilter.FadeEdge(CurrentUsedBitmap, dlg.EdgeSize, dlg.SelectedColor);
                    scalablePictureBox1.Picture = CurrentUsedBitmap;
                    Invalidate();
                }
                Cursor.Current = Cursors.Default;
            }
            }
            catch (Exception ex)
            {
                //Log
                //
                Log.Error(ex);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                ShowImageinfo(CurrentUsedBitmap);
            }
        }
        /// <summary>
        /// Resizes the current DrawImage
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void resizeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Resizes, then rewrites the status line, since width and height change.
            ResizePicture();
            ShowImageinfo(CurrentUsedBitmap);
        }
        /// <summary>
        /// Rotate horizontal
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void horzToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Flips the picture left to right from the menu and also refreshes the status line,
            // which the toolbar button does not do.
            FlipHorizontal();
            ShowImageinfo(CurrentUsedBitmap);
            
        }
        /// <summary>
        /// Rotate Vertical
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void vertToolStripMenuItem_Click(object sender, EventArgs e)
        {

            FlipVertical();
            ShowImageinfo(CurrentUsedBitmap);

        }
        /// <summary>
        /// Rotate Both
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bothToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Flips both ways in one call, which equals a 180-degree rotation, with the usual
            // snapshot and refresh steps.
            try
            {
            if (CurrentUsedBitmap != null)
            {
                Cursor.Current = Cursors.WaitCursor;
                _undo = (Bitmap)CurrentUsedBitmap.Clone();
                if (BitmapFilter.Flip(CurrentUsedBitmap, true, true))
                {
                    scalablePictureBox1.Picture = CurrentUsedBitmap;
                    Invalidate();
                }
                Cursor.Current = Cursors.Default;
            }
            }
            catch (Exception ex)
            {
                //Log
                //
                Log.Error(ex);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                ShowImageinfo(CurrentUsedBitmap);
            }
        }
        /// <summary>
        /// Moves the current DrawImage in random directions for small DrawImages without transparent border
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void randomJitterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Random jitter with a fixed argument. Here the status refresh sits inside the null
            // check, and there is no finally block.
            try
            {

            if (CurrentUsedBitmap != null)
            {
                Cursor.Current = Cursors.WaitCursor;
                _undo = (Bitmap)CurrentUsedBitmap.Clone();

                if (BitmapFilter.RandomJitter(CurrentUsedBitmap, 5))
                {
                    scalablePictureBox1.Picture = CurrentUsedBitmap;
                    Invalidate();
                }
                Cursor.Current = Cursors.Default;
                ShowImageinfo(CurrentUsedBitmap);
            }
            }
            catch (Exception ex)
            {
                //Log
                //
                Log.Error(ex);
            }
        }
        /// <summary>
        /// Swirls the current DrawImage normal
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void normalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Swirl with a fixed factor. The anti-alias entry differs only in passing true as the
            // last argument.
            try
            {
            if (CurrentUsedBitmap != null)
            {
                Cursor.Current = Cursors.WaitCursor;
                _undo = (Bitmap)CurrentUsedBitmap.Clone();

                if (BitmapFilter.Swirl(CurrentUsedBitmap, 0.04, false))
                {
                    scalablePictureBox1.Picture = CurrentUsedBitmap;
                    Invalidate();
                }
                Cursor.Current = Cursors.Default;
                ShowImageinfo(CurrentUsedBitmap);
            }
            }
            catch (Exception ex)
            {
                //Log
                //
                Log.Error(ex);
            }

        }
        /// <summary>
        /// Sets the swirl effect to antialiased
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void antiAliasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The same swirl call with true as the last argument.
            try
            {
            if (CurrentUsedBitmap != null)
            {
                Cursor.Current = Cursors.WaitCursor;
                _undo = (Bitmap)CurrentUsedBitmap.Clone();

                if (BitmapFilter.Swirl(CurrentUsedBitmap, 0.04, true))
                {
                    scalablePictureBox1.Picture = CurrentUsedBitmap;
                    Invalidate();
                }
                Cursor.Current = Cursors.Default;
                ShowImageinfo(CurrentUsedBitmap);
            }
            }
            catch (Exception ex)
            {
                //Log
                //
                Log.Error(ex);
            }
        }
        /// <summary>
        /// Transforms the current DrawImage into a sphere
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void normalToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Sphere with false as its flag; the anti-alias entry passes true.
            try
            {
            if (CurrentUsedBitmap != null)
            {
                Cursor.Current = Cursors.WaitCursor;
                _undo = (Bitmap)CurrentUsedBitmap.Clone();

                if (BitmapFilter.Sphere(CurrentUsedBitmap, false))
                {
                    scalablePictureBox1.Picture = CurrentUsedBitmap;
                    Invalidate();
                }
                Cursor.Current = Cursors.Default;
                ShowImageinfo(CurrentUsedBitmap);
            }
            }
            catch (Exception ex)
            {
                //Log
                //
                Log.Error(ex);
            }
        }
        /// <summary>
        /// Transforms the current DrawImage into a sphere with antialiasing
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void antiAliasToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            try
            {
            if (CurrentUsedBitmap != null)
            {
                Cursor.Current = Cursors.WaitCursor;
                _undo = (Bitmap)CurrentUsedBitmap.Clone();

                if (BitmapFilter.Sphere(CurrentUsedBitmap, true))
                {
                    scalablePictureBox1.Picture = CurrentUsedBitmap;
                    Invalidate();
                }
                Cursor.Current = Cursors.Default;
                ShowImageinfo(CurrentUsedBitmap);
            }
            }
            catch (Exception ex)
            {
                //Log
                //
                Log.Error(ex);
            }
        }
         
        /// <summary>
        /// Timewarp of the current DrawImage
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void normalToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            // Time warp with a fixed factor and false; the anti-alias entry passes true.
            try
            {
            if (CurrentUsedBitmap != null)
            {
                Cursor.Current = Cursors.WaitCursor;
                _undo = (Bitmap)CurrentUsedBitmap.Clone();

                if (BitmapFilter.TimeWarp(CurrentUsedBitmap, 15, false))
                {
                    scalablePictureBox1.Picture = CurrentUsedBitmap;
                    Invalidate();
                }
                Cursor.Current = Cursors.Default;
                ShowImageinfo(CurrentUsedBitmap);
            }
            }
            catch (Exception ex)
            {
                //Log
                //
                Log.Error(ex);
            }
        }
        /// <summary>
        /// Timewarp of the current DrawImage with antialiasing
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void antiAliasToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            // Same as the normal time warp, with true as the last argument.
            try
            {
            if (CurrentUsedBitmap != null)
            {
                Cursor.Current = Cursors.WaitCursor;
                _undo = (Bitmap)CurrentUsedBitmap.Clone();

                if (BitmapFilter.TimeWarp(CurrentUsedBitmap, 15, true))
                {
                    scalablePictureBox1.Picture = CurrentUsedBitmap;
                    Invalidate();
                }
                ShowImageinfo(CurrentUsedBitmap);
            }
            }
            catch (Exception ex)
            {
                //Log
                //
                Log.Error(ex);
            }
        }

        /// <summary>
        /// Moire effect is performed 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void moireToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Moire with a fixed value. This handler sets no wait cursor; it only resets the
            // cursor after the filter.
            try
            {
            if (CurrentUsedBitmap != null)
            {
                _undo = (Bitmap)CurrentUsedBitmap.Clone();

                if (BitmapFilter.Moire(CurrentUsedBitmap, 3.0))
                {
                    scalablePictureBox1.Picture = CurrentUsedBitmap;
                    Invalidate();
                }
                Cursor.Current = Cursors.Default;
                ShowImageinfo(CurrentUsedBitmap);
            }
            }
            catch (Exception ex)
            {
                //Log
                //
                Log.Error(ex);
            }
        }
        /// <summary>
        /// Simulates the current DrawImage beeing behind glass
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void normalToolStripMenuItem3_Click(object sender, EventArgs e)
        {
            // Water with a fixed argument and false; the anti-alias entry passes true.
            try
            {
            if (CurrentUsedBitmap != null)
            {
                Cursor.Current = Cursors.WaitCursor;
                _undo = (Bitmap)CurrentUsedBitmap.Clone();

                if (BitmapFilter.Water(CurrentUsedBitmap, 15, false))
                {
                    scalablePictureBox1.Picture = CurrentUsedBitmap;
                    Invalidate();
                }
                Cursor.Current = Cursors.Default;
                ShowImageinfo(CurrentUsedBitmap);
            }
            }
            catch (Exception ex)
            {
                //Log
                //
                Log.Error(ex);
            }
        }
        /// <summary>
        /// Simulates the current DrawImage beeing behind glass with antialiasing
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void antiAliasToolStripMenuItem3_Click(object sender, EventArgs e)
        {
            try
            {
            if (CurrentUsedBitmap != null)
            {
                Cursor.Current = Cursors.WaitCursor;
                _undo = (Bitmap)CurrentUsedBitmap.Clone();

                if (BitmapFilter.Water(CurrentUsedBitmap, 15, true))
                {
                    scalablePictureBox1.Picture = CurrentUsedBitmap;
                    Invalidate();
                }
                Cursor.Current = Cursors.Default;
                ShowImageinfo(CurrentUsedBitmap);
            }
            }
            catch (Exception ex)
            {
                //Log
                //
                Log.Error(ex);
            }
        }
        /// <summary>
        /// Pixelate without grid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void noGridToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Pixelate with a fixed size and false; the grid entry passes true.
            try
            {
            if (CurrentUsedBitmap != null)
            {
                Cursor.Current = Cursors.WaitCursor;
                _undo = (Bitmap)CurrentUsedBitmap.Clone();

                if (BitmapFilter.Pixelate(CurrentUsedBitmap, 15, false))
                {
                    scalablePictureBox1.Picture = CurrentUsedBitmap;
                    Invalidate();
                }
                Cursor.Current = Cursors.Default;
                ShowImageinfo(CurrentUsedBitmap);
            }
            }
            catch (Exception ex)
            {
                //Log
                //
                Log.Error(ex);
            }
        }
        /// <summary>
        /// Pixelate Grid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gridToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
            if (CurrentUsedBitmap != null)
            {
                Cursor.Current = Cursors.WaitCursor;
                _undo = (Bitmap)CurrentUsedBitmap.Clone();

                if (BitmapFilter.Pixelate(CurrentUsedBitmap, 15, true))
                {
                    scalablePictureBox1.Picture = CurrentUsedBitmap;
                    Invalidate();
                }
                Cursor.Current = Cursors.Default;
                ShowImageinfo(CurrentUsedBitmap);
            }
            }
            catch (Exception ex)
            {
                //Log
                //
                Log.Error(ex);
            }
        }
        /// <summary>
        /// Shows huedialog
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void hueToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // HueDlg gets the current bitmap as Source. On OK its Destination is cloned, so the
            // form keeps no link to the new current bitmap. The source's resolution is then copied
            // onto the clone so the millimetre values in the status line match the original.
            try
            {
            if (CurrentUsedBitmap != null)
            {
                Belderen.Imaging.Filter.HueDlg dlg = new Belderen.Imaging.Filter.HueDlg();
                dlg.Source = CurrentUsedBitmap;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    _undo = (Bitmap)CurrentUsedBitmap.Clone();
                    
                    CurrentUsedBitmap = (Bitmap)dlg.Destination.Clone();
                    CurrentUsedBitmap.SetResolution(dlg.Source.HorizontalResolution, dlg.Source.VerticalResolution);
                    scalablePictureBox1.Picture = CurrentUsedBitmap;
                    Invalidate();
                }
                Cursor.Current = Cursors.Default;
                ShowImageinfo(CurrentUsedBitmap);
            }
            }
            catch (Exception ex)
            {
                //Log
                //
                Log.Error(ex);
            }
        }
        /// <summary>
        /// Enhances the saturaion of the current DrawImage
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void saturationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same steps as the hue entry, using SaturationDlg.
            try
            {
            if (CurrentUsedBitmap != null)
            {
                Belderen.Imaging.Filter.SaturationDlg dlg = new Belderen.Imaging.Filter.SaturationDlg();
                dlg.Source = CurrentUsedBitmap;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    _undo = (Bitmap)CurrentUsedBitmap.Clone();
                    
                    
                    CurrentUsedBitmap = (Bitmap)dlg.Destination.Clone();
                    CurrentUsedBitmap.SetResolution(dlg.Source.HorizontalResolution, dlg.Source.VerticalResolution);
                    scalablePictureBox1.Picture = CurrentUsedBitmap;
                    Invalidate();
                }
                Cursor.Current = Cursors.Default;
                ShowImageinfo(CurrentUsedBitmap);
            }
            }
            catch (Exception ex)
            {
                //Log
                //
                Log.Error(ex);
            }
        }
        /// <summary>
        /// Changes the luminance of the current drawimage
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void luminanceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same steps as the hue entry, using LuminanceDlg.
            try
            {
            if (CurrentUsedBitmap != null)
            {
                Belderen.Imaging.Filter.LuminanceDlg dlg = new Belderen.Imaging.Filter.LuminanceDlg();
                dlg.Source = CurrentUsedBitmap;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    _undo = (Bitmap)CurrentUsedBitmap.Clone();
                    
                    
                    CurrentUsedBitmap = (Bitmap)dlg.Destination.Clone();
                    CurrentUsedBitmap.SetResolution(dlg.Source.HorizontalResolution, dlg.Source.VerticalResolution);
                    scalablePictureBox1.Picture = CurrentUsedBitmap;
                    Invalidate();
                }
                Cursor.Current = Cursors.Default;
                ShowImageinfo(CurrentUsedBitmap);
            }
            }
            catch (Exception ex)
            {
                //Log
                //
                Log.Error(ex);
            }
        }

        /// <summary>
        /// Shows the HLS Object
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void hLSChartToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only displays the HLS chart dialog and does not change the picture, but a picture
            // must be loaded for the dialog to open.
            try
            {
            if (CurrentUsedBitmap != null)
            {
                Belderen.Imaging.Filter.HLS hls = new Belderen.Imaging.Filter.HLS();
                hls.ShowDialog();
            }
            }
            catch (Exception ex)
            {
                //Log
                //
                Log.Error(ex);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                ShowImageinfo(CurrentUsedBitmap);
            }
        }
        /// <summary>
        /// Shows the HSL color picker
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void hSLPickerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The picker opens with the colour picked last time, Aqua at first, and stores a
            // confirmed choice in hslPickerColor. The picture is not changed.
            try
            {
            if (CurrentUsedBitmap != null)
            {
                Belderen.Imaging.Filter.HSLColorPicker hlsColorPicker = new Belderen.Imaging.Filter.HSLColorPicker();
                hlsColorPicker.SelectedColor = hslPickerColor;
                if (hlsColorPicker.ShowDialog() == DialogResult.OK)
                {
                    hslPickerColor = hlsColorPicker.SelectedColor;
                }
            }
            }
            catch (Exception ex)
            {
                //Log
                //
                Log.Error(ex);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                ShowImageinfo(CurrentUsedBitmap);
            }
        }
        /// <summary>
        /// Start the WaterMark Image Form or Transform
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void watermarkToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The watermark form is opened with the first path when there is one, otherwise
            // without a file. The displayed picture is not reloaded when the form closes.
            try
            {
                if (CurrentUsedBitmap != null)
                {

                    Belderen.Imaging.WaterMark.WaterMarkImageForm waterMarkFrm =  null;
                   
                    if (_files != null) 
                    {
                        if (_files[0] != null)
                        {
                            waterMarkFrm = new Belderen.Imaging.WaterMark.WaterMarkImageForm(_files[0]);
                        }
                    }
                    if (waterMarkFrm == null)
                    {
                        waterMarkFrm = new Belderen.Imaging.WaterMark.WaterMarkImageForm();
                    }
                    
                        waterMarkFrm.ShowDialog(this);
                   
                   
                }
            }
            catch (Exception ex)
            {
                //Log
                //
                Log.Error(ex);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        /// <summary>
        /// Rotate Current Image
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rotateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The rotate form gets slot 0 when that slot exists; otherwise it opens empty.
            try
            {

                if (CurrentUsedBitmap != null)
                {
                    RotateImageForm rotateFrm=null;
                    if (_images == null)
                    {
                       rotateFrm = new RotateImageForm();
                    }
                    else
                    {

                        if (_images[0] == null)
                        {
                            rotateFrm = new RotateImageForm();
                        }
                        else
                        {
                            
                                rotateFrm = new RotateImageForm(_images[0]);

                               
                        }
                        
                    }

                   
                    // The dialog result is not read. Whether a rotation is taken depends only on
                    // the form's Image below.
                    rotateFrm.ShowDialog(this);
                        // A non-null result becomes the current bitmap, after the snapshot.
                        if (rotateFrm.Image != null)
                        {
                        _undo = (Bitmap)CurrentUsedBitmap.Clone();
                        CurrentUsedBitmap = (Bitmap)rotateFrm.Image;
                        scalablePictureBox1.Picture = CurrentUsedBitmap;
                        Invalidate();
                        }
                    
                }
               
            }
            catch (Exception ex)
            {
                //Log
                //
                Log.Error(ex);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
       
       #region Tollstripbuttons
       /// <summary>
       /// Undo
       /// </summary>
       /// <param name="sender"></param>
       /// <param name="e"></param>
        private void toolStripButtonUndo_Click(object sender, EventArgs e)
        {
            // Toolbar Undo, followed by a status refresh.
            Undo();
            ShowImageinfo(CurrentUsedBitmap);
        }
        
        /// <summary>
        /// Save the picture
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButtonSave_Click(object sender, EventArgs e)
        {
            // Performs the same overwrite as the menu Save, but only when _files exists. The index
            // access is inside the try, so an empty list ends in the error box.
            try
            {
                if (_files != null)
                {
                    if (_files[0] != null)
                    {
                        SaveImage(_files[0]);
                    }
                }
            }
            catch (Exception ex)
            {
                //Log
                //
                Log.Error(ex);
                MessageBox.Show(ex.Message, Belderen.Imaging.Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
        #region Help
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shows the About box as a modal dialog owned by this form.
            About frmAbout = new About();

            frmAbout.ShowDialog(this);

        }
        #endregion
         
        #region EditMenu Copy Paste Cut
        /// <summary>
        /// Image copy to clipboard
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Copies what the picture box displays. Clipboard.SetImage throws on null, and
                // the catch reports it.
                Clipboard.SetImage(scalablePictureBox1.PictureBox.Image);
                
            }
            catch (Exception ex) 
            {
                //Log
                //
                Log.Error(ex);
                MessageBox.Show(ex.Message, Belderen.Imaging.Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

       /// <summary>
       /// Picture is inserted from clipboard
       /// </summary>
       /// <param name="sender"></param>
       /// <param name="e"></param>
        private void pasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {

                // Sets the inner PictureBox directly instead of the Picture property. With no
                // image on the clipboard, GetImage gives null, slot 0 becomes null, and reading
                // Height throws into the catch. The snapshot is not updated.
                scalablePictureBox1.PictureBox.Image = Clipboard.GetImage();
                CurrentUsedBitmap = (Bitmap)scalablePictureBox1.PictureBox.Image;
                ImageInfo.Text = string.Format("Height: {0} Width: {1}", CurrentUsedBitmap.Height, CurrentUsedBitmap.Width);
                
                
            }
            catch (Exception ex) 
            {
                //Log
                //
                Log.Error(ex);
                MessageBox.Show(ex.Message, Belderen.Imaging.Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }
        /// <summary>
        /// Cut picture to clipboard
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Clears only the displayed image. CurrentUsedBitmap still holds the bitmap, so
                // filters and Save keep working on it.
                Clipboard.SetImage(this.scalablePictureBox1.PictureBox.Image);
                this.scalablePictureBox1.PictureBox.Image = null;
               
            }
            catch (Exception ex) 
            {
                //Log
                //
                Log.Error(ex);
                MessageBox.Show(ex.Message, Belderen.Imaging.Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void PictureForm_Load(object sender, EventArgs e)
        {

        }
        #endregion

        //Print
        private void printToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Print();

        }
        private void toolStripButtonOpen_Click(object sender, EventArgs e)
        {
            // Unloads before showing the dialog, so cancelling leaves an empty view, unlike the
            // menu Load.
            UnLoadImage();
            LoadImage();
            ShowImageinfo(CurrentUsedBitmap);
        }
        private void toolStripButtonPrint_Click(object sender, EventArgs e)
        {
            Print();
        }
        
        /// <summary>
        /// Prints an image
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="ev"></param>
        private void pd_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs ev)
        {
            // Draws _images[0] stretched to the printable area, so the aspect ratio is not kept,
            // and results shown only in the picture box do not print. HasMorePages is false, so
            // only one page is printed, even for a multi-page TIFF. Mono's printer graphics report
            // empty clip bounds, so the margins then give the area.
            RectangleF area = ev.Graphics.VisibleClipBounds;
            ev.Graphics.DrawImage(_images[0], area.IsEmpty ? ev.MarginBounds : area);
            ev.HasMorePages = false;
            
        }

        /// <summary>
        /// Wired in the designer to the toolbar Resize button. Unlike the menu entry, it does not
        /// refresh the status line.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            ResizePicture();
        }

        /// <summary>
        /// Toolbar flip, with no status refresh.
        /// </summary>
        private void toolStripButtonFlipHorizontal_Click(object sender, EventArgs e)
        {
            FlipHorizontal();
        }

        private void toolStripButtonFlipVertical_Click(object sender, EventArgs e)
        {
            FlipVertical();
        }

        /// <summary>
        /// Wired in the designer to the toolbar greyscale button.
        /// </summary>
        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            GreyScale();
            ShowImageinfo(CurrentUsedBitmap);
        }

        private void toolStripButtonInvert_Click(object sender, EventArgs e)
        {
            Invert();
            ShowImageinfo(CurrentUsedBitmap);
        }

        /// <summary>
        /// Toolbar brightness, with no status refresh.
        /// </summary>
        private void toolStripButtonBrightness_Click(object sender, EventArgs e)
        {
            Brightness();
        }

        private void toolStripButtonContrast_Click(object sender, EventArgs e)
        {
            Contrast();
        }

        /// <summary>
        /// _pagecounter is one-based, while GetSpecificPage takes a zero-based index. On page 3, a
        /// click moves the counter to 2 and loads index 1. The buttons are recomputed afterwards in
        /// either case.
        /// </summary>
        private void toolStripButtonPrevious_Click(object sender, EventArgs e)
        {
            try
            {
                if (_totalpages != 0)
                {
                    if (_pagecounter <= _totalpages && _pagecounter > 0)
                    {
                        toolStripButtonPrevious.Enabled = true;
                        _pagecounter--;
                        LoadFile(_tiffmanager.GetSpecificPage(_pagecounter - 1), true);
                    }
                    else
                    {
                        toolStripButtonPrevious.Enabled = false;
                    }
                    SetMultiTiffNavigateButtons();
                }
                
            }
            catch (Exception ex) 
            {
                //Log
                //
                Log.Error(ex);
                MessageBox.Show(ex.Message, Belderen.Imaging.Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// On page 2 of 5, a click sets the counter to 3 and loads index 2. On the last page
        /// nothing loads, and only the buttons are recomputed.
        /// </summary>
        private void toolStripButtonNextPage_Click(object sender, EventArgs e)
        {
            try
            {
                if (_totalpages != 0)
                {
                    if (_totalpages > _pagecounter)
                    {
                        toolStripButtonNextPage.Enabled = true;
                        _pagecounter++;

                        LoadFile(_tiffmanager.GetSpecificPage(_pagecounter - 1), true);

                    }
                    SetMultiTiffNavigateButtons();
                }
            }
            catch (Exception ex) 
            {
                //Log
                //
                Log.Error(ex);
                MessageBox.Show(ex.Message, Belderen.Imaging.Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

       
        private void mulltiPageTiffExplorerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {

                MultiTiffBrowserForm multiTiffbrowser = new MultiTiffBrowserForm();
                // The parameterless form created first is replaced by one opened on the first path
                // whenever a path exists.
                if (_files != null)
                    if (_files.Count > 0)
                        multiTiffbrowser = new MultiTiffBrowserForm(_files[0]);
                multiTiffbrowser.ShowDialog(this);
            }
            catch (Exception ex) 
            {
                //Log
                //
                Log.Error(ex);
                MessageBox.Show(ex.Message, Belderen.Imaging.Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        ///  Opens the version history web page
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void versionHistoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only cultures whose name starts with "de" or "en" open anything, and both branches
            // pass the same address to the shell; other cultures do nothing. The designer hides
            // this entry.
            if(Belderen.Imaging.Config.Globalization.Culture.Name.StartsWith("de"))
            {
                System.Diagnostics.Process.Start(@"http://www.lorsarix.example");
            }
            if (Belderen.Imaging.Config.Globalization.Culture.Name.StartsWith("en"))
            {
                System.Diagnostics.Process.Start(@"http://www.lorsarix.example");
            }
        }

        /// <summary>
        /// Display Options
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The culture is reapplied after the settings dialog closes, whatever its result, so a
            // language chosen there takes effect at once.
            Belderen.Imaging.Settings opDlg = new Belderen.Imaging.Settings();
            opDlg.ShowDialog(this);
            AppLanguage(); //New language
        }


        private void printPreviewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PrintPreview();
        }

        private void toolStripButtonPrintPreview_Click(object sender, EventArgs e)
        {
            PrintPreview();
        }

        //Exif Information
        ////
        private void exifInfoToolStripMenuExifInfo_Click(object sender, EventArgs e)
        {
            // Opens the EXIF form on slot 0. The form may raise DoUnloadImage, which unloads the
            // picture and leaves _files as a new empty list. The first path is therefore kept
            // beforehand, and a path is added back afterwards: either the form's result file,
            // which is then loaded, or the original path.
            try
            {
                if (_files != null)
                {
                    if (_files.Count > 0)
                    {
                        string sourceImagePath = _files[0];
                        FormExif frm = new FormExif(_images[0]);
                        frm.DoUnloadImage += new FormExif.DoUnloadImageFirst(frm_DoUnloadImage);
                        frm.ShowDialog(this);
                        string resultImagePath = frm.Filename;
                        // Filename is read before Dispose, and the form object is not used after
                        // that.
                        frm.Dispose();

                        if (!string.IsNullOrEmpty(resultImagePath))
                        {
                            // After the form's unload request _files may be empty, so this path
                            // becomes index 0 and LoadFile shows it.
                            _files.Add(resultImagePath);
                            LoadFile(resultImagePath);
                        }
                        else
                        {
                            // Puts the original path back so that Save and the other index-0 users
                            // still find it when the form produced no new file.
                            _files.Add(sourceImagePath);
                        }
                    }

                }
            }
            catch (Exception ex) 
            {
                //Log
                //
                Log.Error(ex);
                MessageBox.Show(ex.Message, Belderen.Imaging.Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Unloads the current image when the exif form asks for it
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void frm_DoUnloadImage(object sender, EventArgs e)
        {
            // Runs UnLoadImage when the EXIF form asks, which disposes the loaded bitmaps and
            // empties _files.
            this.UnLoadImage();
        }
        private void PictureForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Unloading disposes the loaded bitmaps, and the picture box is disposed explicitly
            // afterwards. Errors are only logged, since the form has already closed.
            try
            {
                this.UnLoadImage();
                scalablePictureBox1.Dispose();
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
                                
        }

        private void vignetteEdgesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Has no null check; an exception from VignetteFilter is only logged. The
                // unchanged bitmap becomes the undo snapshot and the result the current bitmap.
                Belderen.Imaging.Filter.VignetteFilter vinetIt = new Belderen.Imaging.Filter.VignetteFilter(CurrentUsedBitmap);
                // The fade and width values are fixed, and no dialog is shown.
                vinetIt.Fade = 35;
                vinetIt.VignetteWidth = 50;
                _undo = CurrentUsedBitmap;
                CurrentUsedBitmap = (Bitmap)vinetIt.ResultImage;
                scalablePictureBox1.Picture = CurrentUsedBitmap;
                Invalidate();
            }
            catch (Exception ex)
            {
                //Log
                //
                Log.Error(ex);
                
            }
        }

        private void PictureForm_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+S opens Save As, not the overwrite done by the menu's Save. KeyPreview is set
            // in the designer, so this handler sees the key whichever control has focus.
            if (e.KeyCode == (Keys.S) && (e.Control))
            {
                SaveImage();
            }
        }

        private void toolStripButtonmagnifierMinus_Click(object sender, EventArgs e)
        {
            try
            {

                // The minus button lowers MagnificationCoefficient by one; the plus handler below
                // raises it by one.
                imageMagnifier1.MagnificationCoefficient -= 1;
                imageMagnifier1.Update();

            }
            catch (Exception ex)
            {
                //Log
                //
                Log.Error(ex);
            }
        }

        private void toolStripButtonmagnifierPlus_Click(object sender, EventArgs e)
        {
            try
            {

                imageMagnifier1.MagnificationCoefficient += 1;
                imageMagnifier1.Update();

            }
            catch (Exception ex)
            {
                //Log
                //
                Log.Error(ex);
            }
        }

        /// <summary>
        /// There is no null check: without a picture the Clone call throws and the error is only
        /// logged. The snapshot is taken before the dialog. On OK the dialog's Destination becomes
        /// current directly, without the clone and resolution copy the hue entry does.
        /// </summary>
        private void redEyeRemoverToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                
                    RedEyeRemover redEyeRemove = new RedEyeRemover();
                    redEyeRemove.Source = CurrentUsedBitmap;
                    _undo = (Bitmap)CurrentUsedBitmap.Clone();
                    if (DialogResult.OK == redEyeRemove.ShowDialog(this))
                    {
                        CurrentUsedBitmap = redEyeRemove.Destination;
                        scalablePictureBox1.Picture = CurrentUsedBitmap;
                        Invalidate();
                    }
                

            }
            catch (Exception ex)
            {
                //Log
                //
                Log.Error(ex);
            }
            
        }

       

      
        /// <summary>
        /// Deskew sets the form cursor, and the finally block here puts it back even when measuring
        /// or rotating fails.
        /// </summary>
        private void deskewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {

                Deskew();
            }
            catch (Exception ex)
            {
                //Log
                //
                Log.Error(ex);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

      
        /// <summary>
        /// Toolbar version of the deskew entry, with the same cursor handling.
        /// </summary>
        private void toolStripButtonDeskew_Click(object sender, EventArgs e)
        {
            try
            {

                Deskew();
            }
            catch (Exception ex)
            {
                //Log
                //
                Log.Error(ex);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// RotateFlip changes the displayed image in place. After a bitmap load or any filter, that
        /// image is the same object as CurrentUsedBitmap, so the current bitmap turns too, while
        /// _undo is left untouched. Rotate90FlipNone turns the image 90 degrees clockwise, and
        /// Refresh repaints at once.
        /// </summary>
        private void rotateRightToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                
                scalablePictureBox1.Picture.RotateFlip(System.Drawing.RotateFlipType.Rotate90FlipNone);
                scalablePictureBox1.Refresh();
            }
            catch (Exception ex) 
            {
                //Log
                //
                Log.Error(ex);
            }
        }

        /// <summary>
        /// Rotate270FlipNone turns the image 270 degrees clockwise, which is 90 degrees
        /// anticlockwise, in place as in the right-turn entry.
        /// </summary>
        private void rotateLeftToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                
               
                scalablePictureBox1.Picture.RotateFlip(System.Drawing.RotateFlipType.Rotate270FlipNone);
                scalablePictureBox1.Refresh();
            }
            catch (Exception ex) 
            {
                //Log
                //
                Log.Error(ex);
            }
        }

        /// <summary>
        /// Toolbar copy of the right-turn menu entry.
        /// </summary>
        private void toolStripButtonTurnRight_Click(object sender, EventArgs e)
        {
             try
            {


                scalablePictureBox1.Picture.RotateFlip(System.Drawing.RotateFlipType.Rotate90FlipNone);
                scalablePictureBox1.Refresh();
            }
             catch (Exception ex)
             {
                 //Log
                 //
                 Log.Error(ex);
             }
        }

        /// <summary>
        /// Toolbar copy of the left-turn menu entry.
        /// </summary>
        private void toolStripButtonTurnLeft_Click(object sender, EventArgs e)
        {
            try
            {


                scalablePictureBox1.Picture.RotateFlip(System.Drawing.RotateFlipType.Rotate270FlipNone);
                scalablePictureBox1.Refresh();
            }
            catch (Exception ex)
            {
                //Log
                //
                Log.Error(ex);
            }
        }
    }
