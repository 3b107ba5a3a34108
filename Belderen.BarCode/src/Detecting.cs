/*
 * A Windows Forms window that takes an image from a file dialog, the clipboard, drag and drop or a
 * webcam, shows it in the scalable picture box and reads barcodes from it. A Detect click first
 * turns the picture into a 1 bpp bitmap, then Detect maps the combo box text to a TYPE value or,
 * for "*", asks the library for every type at once, and writes the codes into the text box with
 * the elapsed time in the status strip. The webcam toolbar button toggles a camera plus a 200 ms
 * timer whose ticks decode live frames with ZXing and append hits. Print and print preview share
 * one page handler that draws the current picture under a header line.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using System.Drawing;
using System.Threading;
using Belderen.Logging;
using Belderen.ScalablePictureBox;
using Belderen.Imaging;
using System.Drawing.Printing;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using ZXing;
using Belderen.BarCode.Config;

namespace Belderen.BarCode
{
	public partial class Detecting : Form
	{
		const string LICENCE = "";
		/// <summary>
		/// wCam also acts as the on/off flag for webcam mode: null means off, and webCamTimer is
		/// created and dropped together with it.
		/// </summary>
		private WebCam wCam = null;
		private System.Windows.Forms.Timer webCamTimer;
		
		
		/// <summary>
		/// InitializeComponent has to run first, because Language and Init set properties on the
		/// controls it creates; calling them earlier would hit null fields.
		/// </summary>
		public Detecting()
		{
			InitializeComponent();
			Language();
			Init();
		}
		/// <summary>
		/// Sets the thread UI culture from Globalization.Culture.Name, then hands a CultureInfo of
		/// the same name to the public overload, which sets it again and relabels the controls.
		/// </summary>
		void Language()
		{
			System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(Globalization.Culture.Name);
			this.Language( new System.Globalization.CultureInfo(Globalization.Culture.Name));
		}
		void Init()
		{
			// Index 0 is "*" in the designer's item list, so a fresh window searches for all
			// barcode types until the user picks one.
			cbEncodeTypeDetect.SelectedIndex = 0;
		}
		
		/// <summary>
		/// If setting the culture throws, the error is only logged and relabelling still runs with
		/// whatever UI culture is current; the Properties.Resources lookups below use that culture.
		/// </summary>
		public void Language(System.Globalization.CultureInfo culturename)
        {
            try
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = culturename;
            }
            catch (Exception ex)
            {
                Belderen.Logging.Log.Error(ex);
            }
            // Format control properties.

            this.Text = "LorsaRix " +Properties.Resources.DetectBarCode;
			toolStripButtonLoad.Text = Belderen.BarCode.Properties.Resources.Menu_Open;
            fileToolStripMenuItem.Text = Belderen.BarCode.Properties.Resources.Menu_File;
            loadToolStripMenuItem.Text = Belderen.BarCode.Properties.Resources.Menu_Open;
            printToolStripMenuItem.Text = Belderen.BarCode.Properties.Resources.Menu_Print;
            printPreviewToolStripMenuItem.Text = Belderen.BarCode.Properties.Resources.Menu_PrintPreview;
            closeToolStripMenuItem.Text = Belderen.BarCode.Properties.Resources.Menu_Close;

            editToolStripMenuItem.Text = Belderen.BarCode.Properties.Resources.Menu_Edit;
            copyToolStripMenuItem.Text = Belderen.BarCode.Properties.Resources.Menu_Copy;
            pasteToolStripMenuItem.Text = Belderen.BarCode.Properties.Resources.Menu_Paste;
            
			helpToolStripMenuItem.Text = Belderen.BarCode.Properties.Resources.Menu_Help;
            versionHistoryToolStripMenuItem.Text = Belderen.BarCode.Properties.Resources.Menu_VersionHistory;
            aboutToolStripMenuItem.Text = Belderen.BarCode.Properties.Resources.Menu_About;
            buttonDetect.Text = Belderen.BarCode.Properties.Resources.Detect;
			labelEncoding.Text = Belderen.BarCode.Properties.Resources.Encoding;
            toolStripStatusLabel1.Text = Belderen.BarCode.Properties.Resources.DragDropImage;
            
            // Menu texts carry '&' mnemonic markers, which a tooltip would show literally, so they
            // are stripped here.
            toolStripButtonPrint.ToolTipText = Belderen.BarCode.Properties.Resources.Menu_Print.Replace("&", "");
            toolStripButtonPrintPreview.ToolTipText = Belderen.BarCode.Properties.Resources.Menu_PrintPreview.Replace("&", "");
		}
		void LoadPicture()
		{
			// Only the first returned path is loaded; an empty list leaves both the picture and
			// the status text unchanged.
			List<string> res = ImageIO.Load(false);
			if (res.Count > 0)
            {
                scalablePictureBoxPreview.Picture = ImageIO.Load(res[0], false);
                toolStripStatusLabel1.Text = String.Format(Belderen.BarCode.Properties.Resources.ImageFileLoaded, res[0]);

            }
			
		}
		
		/// <summary>
		/// Called only from buttonDetect_Click, after the picture has been converted to 1 bpp
		/// there.
		/// </summary>
		void Detect()
		{
			bool fMultiCode = false;
			// With no selection the user is told and nothing is detected.
			if(cbEncodeTypeDetect.SelectedItem == null)
            {
                MessageBox.Show( Belderen.BarCode.Properties.Resources.MissingEncodingType, Belderen.BarCode.Properties.Resources.AppName);
                return; 
            }
            // Stays UNSPECIFIED for "*", where the multi-type path below ignores it.
            TYPE eType = TYPE.UNSPECIFIED ;
			// Matches the English item texts from the designer exactly after trimming, so renaming
			// a combo item needs the same change here. Some labels share a type, e.g. "ISBN" and
			// "Bookland/ISBN" both give BOOKLAND.
			switch(cbEncodeTypeDetect.SelectedItem.ToString().Trim())
			{
				case("AZTEC"):
					eType = TYPE.AZTEC ; break;
				case("UPC-A"):
					eType = TYPE.UPCA; break;
				case("UPC-A (Numbered)"):
					eType = TYPE.UPCA; break;	
				case("UPC-E"):
					eType = TYPE.UPCE; break;
				case("UPC 2 Digit Ext."):
					eType = TYPE.UPC_SUPPLEMENTAL_2DIGIT; break;
				case("UPC 5 Digit Ext."):
					eType = TYPE.UPC_SUPPLEMENTAL_5DIGIT; break;
				case("EAN-2"):
					eType = TYPE.EAN2; break;
				case("EAN-5"):
					eType = TYPE.EAN5; break;
				case("EAN-8"):
					eType = TYPE.EAN8; break;
				case("EAN-13"):
					eType = TYPE.EAN13; break;
				case("EAN-14"):
					eType = TYPE.EAN14; break;
				case("EAN-99"):
					eType = TYPE.EAN99; break;
				case("EAN-128"):
					eType = TYPE.EAN128; break;
				case("FedEx"):
					eType = TYPE.FedEx; break;
				case("French Postal 39 AR"):
					eType = TYPE.FrenchPostal39AR; break;
				case("JAN-8"):
					eType = TYPE.JAN8; break;
				case("JAN-13"):
					eType = TYPE.JAN13; break;
				case("Codabar"):
					eType = TYPE.Codabar; break;
				case("PostNet"):
					eType = TYPE.PostNet; break;
				case("ISBN"):
					eType = TYPE.BOOKLAND; break;
				case("Bookland/ISBN"):
					eType = TYPE.BOOKLAND; break;
				case("Code 11"):
					eType = TYPE.CODE11; break;
				case("Code 39"):
					eType = TYPE.CODE39; break;
				case("Code 93"):
					eType = TYPE.CODE93; break;
				case("Code 93 Extended"):
					eType = TYPE.CODE93EXT; break;
                case("Code 128"):
					eType = TYPE.CODE128; break;
                case("DATAMATRIX"):
					eType = TYPE.DATAMATRIX; break;
				case("Deutsche Post LeitCode"):
					eType = TYPE.DeutschePostLeitCode; break;
				case("Deutsche Post IdentCode"):
					eType = TYPE.DeutschePostIdentCode; break;
				case("Interleaved 2 of 5"):
					eType = TYPE.Interleaved2of5; break;
				case("ITF14"):
					eType = TYPE.ITF14; break;
				case("LOGMARS"):
					eType = TYPE.LOGMARS; break;

				case("MSI"):
					eType = TYPE.MSI_Mod10; break;
				case("Numly"):
					eType = TYPE.NUMLY; break;
				case("One Code"):
					eType = TYPE.ONECODE; break;
				case("OPC"):
					eType = TYPE.OPC; break;
				case("PDF417"):
					eType = TYPE.PDF417; break;
				case("PZN"):
					eType = TYPE.PZN; break;
				case("QR"):
					eType = TYPE.QR; break;
                case("Royal Mail"):
                    eType = TYPE.RoyalMail; break;
                case("Standard 2 of 5"):
					eType = TYPE.Standard2of5; break;
				case("SSCC18"):
					eType = TYPE.SSCC18; break;
				case("Singapore Post 4-State"):
					eType = TYPE.Singapore4StatePostal; break;
				case("Swiss Post Parcel"):
					eType = TYPE.SwissPostParcel; break;
				case("TELEPEN"):
					eType = TYPE.Telepen; break;
                case ("FIM"):
					eType = TYPE.FIM; break;
				
                // "*" switches to the library call that searches all types and returns results
                // grouped by type.
                case ("*"):
                    fMultiCode = true; break;

				default:
					// After this message eType is still UNSPECIFIED and the code below still runs.
					MessageBox.Show(Belderen.BarCode.Properties.Resources.MissingEncodingType, Belderen.BarCode.Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					break;
					
			}
			
			// Checked after the type mapping, so a missing type is reported before a missing
			// image.
			if(scalablePictureBoxPreview.Picture == null)
			{
				MessageBox.Show(Belderen.BarCode.Properties.Resources.MissingImageToDetect, Belderen.BarCode.Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
            else if (!fMultiCode)
            {
                // The measured span covers creating the library, the detection call and clearing
                // the text box, but not writing the results.
                DateTime timeStarted = DateTime.Now;
                // Made without data: DetectBarcode needs only the picture.
                BarcodeLibrary barcodeLibrary = new BarcodeLibrary(null);
                // The picture is cast to Bitmap; the 1 bpp conversion in buttonDetect_Click has
                // already produced a Bitmap.
                List<string> res = barcodeLibrary.DetectBarcode(eType, (Bitmap)scalablePictureBoxPreview.Picture, "");

                textBoxCodeDetect.Text = "";
                DateTime timeEnded = DateTime.Now;

                TimeSpan compareTime = timeEnded - timeStarted;
                // One code per line; an empty result list leaves the text box empty.
                foreach (String s in res)
                    textBoxCodeDetect.Text += s + Environment.NewLine;

                // The resource format receives the type as {0} and the elapsed TimeSpan as {1}.
                toolStripStatusLabel1.Text = String.Format(Belderen.BarCode.Properties.Resources.DetectingSingleBarcode, eType, compareTime);
			}
			else
			{
				// Unlike the single-type path, the text box is cleared before timing starts and
				// timeEnded is taken after all output is written, so this time includes filling
				// the text box.
				textBoxCodeDetect.Text = "";
                DateTime timeStarted = DateTime.Now;
                BarcodeLibrary barcodeLibrary = new BarcodeLibrary(null);
                List<BarcodeLibrary.DetectedBarcodes> lstTypes = barcodeLibrary.DetectBarcode((Bitmap)scalablePictureBoxPreview.Picture, "");
                foreach (BarcodeLibrary.DetectedBarcodes codes in lstTypes)
                {
                    // Types with no hits are skipped. A type with two hits gives a header line
                    // "TYPE #2: ", two code lines and a blank line.
                    if (codes.Barcodes.Count > 0)
                    {
                        textBoxCodeDetect.Text += String.Format("{0} #{1}: ", codes.BarcodeType, codes.Barcodes.Count);
                        textBoxCodeDetect.Text += Environment.NewLine;

                        foreach (String s in codes.Barcodes)
                            textBoxCodeDetect.Text += s + Environment.NewLine;
                        textBoxCodeDetect.Text += Environment.NewLine;
                    }
                }
                DateTime timeEnded = DateTime.Now;

                TimeSpan compareTime = timeEnded - timeStarted;
                toolStripStatusLabel1.Text = String.Format(Belderen.BarCode.Properties.Resources.MultiBarcode, compareTime);

            }
		}
		void CopyToClipboard()
		{
			try
			{
                // Clipboard.SetText throws on an empty string, so copying an empty result box only
                // leaves a log entry.
                Clipboard.SetText(this.textBoxCodeDetect.Text);
			}
			catch(Exception ex)
			{
				Log.Error(ex);
			}
		}
        void PasteFromClipboard()
        {
            try
            {
                // Only image content is taken; text or other clipboard formats are ignored.
                if (Clipboard.ContainsImage())
                {
                    scalablePictureBoxPreview.Picture = Clipboard.GetImage();
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }
        void ShowPreview(DragEventArgs e)
        {
            try
            {
                // A dragged bitmap is used directly; when the drag data holds none, the picture
                // becomes null and the dropped file paths are tried instead.
                scalablePictureBoxPreview.Picture = (Bitmap)e.Data.GetData(typeof(Bitmap));
                if (scalablePictureBoxPreview.Picture != null)
                {
                    this.Invalidate();
                }
                else
                {
                    List<string> files = GetFiles(e);

                    // Each dropped file is loaded in turn, so with several files the last one
                    // loaded stays in the picture box.
                    foreach (string file in files)
                    {
                        string ext = System.IO.Path.GetExtension(file).ToLower();
                        scalablePictureBoxPreview.Picture = ImageIO.Load(file, false);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Drop not possible.");
            }
        }
        protected List<string> GetFiles(DragEventArgs e)
        {
            List<string> files = new List<string>();
            // Paths are read only when the drag source allows Copy; "FileDrop" is the shell's
            // file-list format, an array of full paths. Anything else yields an empty list.
            if ((e.AllowedEffect & DragDropEffects.Copy) == DragDropEffects.Copy)
            {
                Array data = e.Data.GetData("FileDrop") as Array;

                if (data != null)
                {
                    foreach (string path in data)
                    {
                        string ext = System.IO.Path.GetExtension(path).ToLower();
                        files.Add(path);

                    }
                }
            }
            return files;
        }
        void PrintPreview()
        {
            try
            {
                // The preview and Print both attach pd_PrintPage, so both render the same single
                // page.
                PrintPreviewDialog pdp = new PrintPreviewDialog();
                PrintDocument pd = new PrintDocument();
                pdp.Icon = Belderen.BarCode.Properties.Resources.Print;
                pdp.Text = Belderen.BarCode.Properties.Resources.Dialog_PrintPreview;
                pd.PrintPage +=  new PrintPageEventHandler(pd_PrintPage);
                pdp.Document = pd;
                pdp.ShowDialog();
            }
            catch (Exception exc)
            {
                MessageBox.Show(Belderen.BarCode.Properties.Resources.ErrorPrinting, exc.ToString(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        void Print()
        {
            try
            {
                PrintDialog pd = new PrintDialog();
                pd.Document = new PrintDocument();
                // The page handler is attached and printing started only on OK; cancelling prints
                // nothing.
                if (pd.ShowDialog() == DialogResult.OK)
                {
                    pd.Document.PrintPage +=  new PrintPageEventHandler(pd_PrintPage);
                    pd.Document.Print();
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(Belderen.BarCode.Properties.Resources.ErrorPrinting, exc.ToString(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Always produces exactly one page. With no picture the handler returns before drawing,
        /// leaving the page blank.
        /// </summary>
        void pd_PrintPage(object sender, PrintPageEventArgs ev)
        {
            string AssemblyLocation = Assembly.GetExecutingAssembly().Location.ToString();
            string AssemblyVersion = FileVersionInfo.GetVersionInfo(AssemblyLocation).FileVersion.ToString();
            string AssemblyProduct = FileVersionInfo.GetVersionInfo(AssemblyLocation).ProductName.ToString();
            Font titleFont = new Font("Arial", 8);
            if (scalablePictureBoxPreview.Picture == null)
            {
                ev.HasMorePages = false;
                return;
            }
            // The picture is drawn at its pixel width and height in the page's default unit of
            // hundredths of an inch, from the left margin at y = 150: a 300 px wide picture spans
            // 3 inches.
            ev.Graphics.DrawImage(scalablePictureBoxPreview.Picture, new Rectangle(ev.MarginBounds.Left, 150, scalablePictureBoxPreview.Picture.Width, scalablePictureBoxPreview.Picture.Height), 0, 0, scalablePictureBoxPreview.Picture.Width, scalablePictureBoxPreview.Picture.Height, GraphicsUnit.Pixel);
            // Header line with the app name and the file version read from the running assembly's
            // file.
            ev.Graphics.DrawString("www.lorsarix.com   " + Belderen.BarCode.Properties.Resources.AppName + "   Version: " + AssemblyVersion, titleFont, Brushes.Blue, ev.MarginBounds.Left, ev.MarginBounds.Top, new StringFormat()); 
            ev.HasMorePages = false;
        }
		
		/// <summary>
		/// Toggles webcam mode. The first call opens the camera with the picture box's inner
		/// PictureBox as its container and starts the polling timer; the next call stops the timer
		/// and disposes the camera.
		/// </summary>
		void WebcamProcessing()
		{
			try
			{
				if (wCam == null)
				{
					wCam = new WebCam();
					wCam.Container = scalablePictureBoxPreview.PictureBox;
		            wCam.OpenConnection();
		            webCamTimer = new System.Windows.Forms.Timer();
		            webCamTimer.Tick +=new EventHandler(webCamTimer_Tick);
		            // 200 ms gives at most five decode attempts per second; a Windows Forms timer
		            // ticks on the UI thread, so the tick handler can update controls directly.
		            webCamTimer.Interval = 200;
		            webCamTimer.Start();
				}
		        else
		        {
		        	webCamTimer.Stop();
					webCamTimer = null;
		            wCam.Dispose();
		            wCam = null;
		        }
			}
			catch(Exception ex)
			{
				Log.Debug(ex, "Barcode Webcam processing");	
				// Resetting wCam lets the next button click try to start the camera again.
				wCam = null;
				MessageBox.Show(ex.Message, Properties.Resources.AppName,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}
		void webCamTimer_Tick(object sender, EventArgs e)
        {
            try
            {
            	// Grabs the current frame on each tick; a null frame skips decoding.
            	System.Drawing.Bitmap bmp = wCam.GetCurrentImage();
            	if (bmp != null)
            	{
            		// ZXing's BarcodeReader with default options tries its supported formats and
            		// returns null when nothing is found in the frame.
            		var result = new BarcodeReader().Decode(bmp);
            		if (result != null)
                	{
                		toolStripStatusLabel1.Text = result.BarcodeFormat.ToString();
                		// Each hit is appended as "FORMAT - text" while the format name also goes
                		// to the status strip.
                		textBoxCodeDetect.Text += String.Format("{0} - {1}",result.BarcodeFormat, result.Text   );
            		}
            		// The frame bitmap is disposed after each decode so frames do not pile up
            		// between ticks.
            		bmp.Dispose();
            	}
            }
            catch (Exception ex)
            {
                Log.Debug(ex, "Barcode Webcam processing");
            }
        }
		void toolStripButtonWebCam_Click(object sender, EventArgs e)
		{
			WebcamProcessing();
		}
		void buttonLoad_Click(object sender, EventArgs e)
		{
			LoadPicture();
		}
		void buttonDetect_Click(object sender, EventArgs e)
		{
			try
            {
                // With no picture loaded a click does nothing at all.
                if (scalablePictureBoxPreview.Picture != null)
                {
                    // Non-1 bpp pictures are converted and the converted bitmap replaces the shown
                    // one, so later clicks on the same image skip the conversion.
                    if (((Bitmap)scalablePictureBoxPreview.Picture).PixelFormat != System.Drawing.Imaging.PixelFormat.Format1bppIndexed)
                        scalablePictureBoxPreview.Picture = BppUtil.BitmapTo1BppSlow(((Bitmap)scalablePictureBoxPreview.Picture));
				    toolStripStatusLabel1.Text = Belderen.BarCode.Properties.Resources.Detecting; 
                Detect();
                                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                // Besides logging, the error text is appended to the result box so the user sees
                // it.
                this.textBoxCodeDetect.Text += ex.Message;
            }
		}
		void closeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Closing runs the designer's Dispose, which disposes the components container.
			this.Close();
		}
		void toolStripButtonLoad_Click(object sender, EventArgs e)
		{
			LoadPicture();
		}
        void versionHistoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The German and English checks open the same web page through the shell; other
            // cultures open nothing.
            if (Globalization.Culture.Name.StartsWith("de"))
            {
                System.Diagnostics.Process.Start("http://www.lorsarix.com");
            }
            if (Globalization.Culture.Name.StartsWith("en"))
            {
                System.Diagnostics.Process.Start("http://www.lorsarix.com");
            }
        }
        void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // Shown modally with this window as owner.
            new About().ShowDialog(this);
        }
        void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CopyToClipboard();
        }
        void pasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PasteFromClipboard();
        }
        void pictureBoxDetect_DragDrop(object sender, DragEventArgs e)
        {
            ShowPreview(e);
        }
        void pictureBoxDetect_DragEnter(object sender, DragEventArgs e)
        {
            // DragEnter and DragOver both set Copy so a drop onto the picture box is accepted;
            // GetFiles then checks that the source allows Copy.
            e.Effect = DragDropEffects.Copy;
        }
        void pictureBoxDetect_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Copy;
        }
        void toolStripButtonPrintPreview_Click(object sender, EventArgs e)
        {
            PrintPreview();
        }
        void toolStripButtonPrint_Click(object sender, EventArgs e)
        {
            Print();
        }
        void printPreviewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PrintPreview();
        }
        void printToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Print();
        }
	}
}
