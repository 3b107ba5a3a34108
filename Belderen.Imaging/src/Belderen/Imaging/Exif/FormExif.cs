/*
 * Shows the EXIF tags of a picture in a printable list and lets the user write GPS coordinates
 * into a saved JPEG file. The constructor builds the list and, when given a bitmap, reads its tags
 * through GetExifInfo, which adds one row per tag and keeps the raw and formatted coordinates,
 * hemisphere letters and title in fields. WriteExif uses those fields to seed the FormGps dialog,
 * saves the picture and then writes the chosen coordinates into the file. The two map buttons turn
 * the same fields into signed degree values. After a save, RefreshListView rereads the tags from
 * the file instead of the bitmap.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using System.Drawing.Imaging;
using System.Threading;

using Belderen.Logging;
using Belderen.Tools.GPS;
using Belderen.Imaging.EXIF;
using Belderen.Imaging.Gps;
using Belderen.ListViewEx;

using Config = Belderen.Common.GeneralSettings;
using Belderen.Imaging.Properties;

namespace Belderen.Imaging.Exif
{
	/// <summary>
	/// Summary description for FormExif.
	/// </summary>
	public class FormExif : System.Windows.Forms.Form	{
      /// <summary>
      /// Extractor from the latest read; it is replaced each time InitExif runs.
      /// </summary>
      private EXIFextractor _exif = null;

      /// <summary>
      /// Raw coordinate tag values, with degrees, minutes and seconds separated by ';'; they stay
      /// null until a read finds the tag.
      /// </summary>
      private string _latitude = null;
      private string _longitude = null;
      /// <summary>
      /// First letter of each reference tag; the map handlers negate a value only when this is "W"
      /// or "S".
      /// </summary>
      private string _longitudeRef = null;
      private string _latitudeRef = null;
      private string _imageTitle = null;      
      
      /// <summary>
      /// Stays null until WriteExif saves; after that, refreshes read from this file and the save
      /// dialog is skipped.
      /// </summary>
      private string _filename = null;
      /// <summary>
      /// Display form such as "48° 8′ 30′′", shown in the list and appended to the map label.
      /// </summary>
      private string _latitudeText = null;
      private string _longitudeText = null;
      /// <summary>
      /// Picture the tags are read from and that WriteExif saves; WriteExif may replace it with a
      /// clone.
      /// </summary>
      private Bitmap _bitmap = null;

      /// <summary>
      /// Hemisphere flags handed to FormGps; both stay false until a matching reference tag is
      /// read.
      /// </summary>
      private bool _isNorth;
      private bool _isWest;

      private System.Windows.Forms.StatusStrip statusStrip1;
      private System.Windows.Forms.Button buttonOK;
      private PrintableListView listView1;
      private ToolStripStatusLabel toolStripStatusLabel1;
      private ToolStrip toolStrip1;
      private ToolStripButton toolStripButtonWriteGPS;
      private ToolStripButton toolStripButtonRefresh;
      private ToolStripButton toolStripButtonGoogleEarth;
      private ToolStripButton toolStripButtonMicrosoftEarth;
      private ToolStripSeparator toolStripSeparator1;
      private ToolStripSeparator toolStripSeparator2;
      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

      public FormExif(Bitmap image)
      {
         //
         // Required for Windows Form Designer support
         //
         InitializeComponent();

         // Language sets the UI culture before InitListView reads column titles from Resources,
         // and the list must exist before InitExif adds rows.
         Language();

         InitListView();
       
         _bitmap = image;

         if (_bitmap != null)
         {               
            InitExif(ref image);
         }
         else
         {
            // Without a picture there is nothing to read or save, so every toolbar button and OK
            // are disabled.
            this.toolStripButtonRefresh.Enabled = false;
            this.toolStripButtonWriteGPS.Enabled = false;
            this.toolStripButtonGoogleEarth.Enabled= false;
            this.toolStripButtonMicrosoftEarth.Enabled = false;
            this.buttonOK.Enabled = false;
         }
      }

      private void Language()
      {
         // Setting the thread's UI culture first makes the Resources lookups below return text in
         // the configured language.
         Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(Config.Globalization.Culture.Name);

         Text = Resources.AppName;
         
         this.toolStripButtonRefresh.Text = Resources.Menu_Refresh;
         this.toolStripButtonWriteGPS.Text = Resources.Menu_WriteGps;
         this.toolStripButtonGoogleEarth.Text = Resources.Menu_ShowWithGoogleEarth;
         this.toolStripButtonMicrosoftEarth.Text = Resources.Menu_ShowWithMicrosoftVirtualEarth;
      }

      private void InitListView()
      {
         // Clear removes columns as well as rows, so both columns are added again each time the
         // list is rebuilt.
         listView1.Clear();
         listView1.Columns.Add(Resources.ExifDescription,   150, HorizontalAlignment.Left);
         listView1.Columns.Add(Resources.ExifValue,   300, HorizontalAlignment.Left);  
         
         listView1.Text = Resources.ExifInfo;
         listView1.Title = Resources.ExifInfo;
         listView1.View = View.Details;
         listView1.CheckBoxes = false;
         // Rows are sorted by description text, so the list order does not follow the tag order.
         listView1.Sorting = SortOrder.Ascending;
         listView1.AllowColumnReorder = true;

         SetBackgroundImage(listView1);

         listView1.InitContextMenue(Config.Globalization.Culture);
      }
      
      private void SetBackgroundImage(PrintableListView listview)
      {
         listview.AllowColumnReorder = true;
         listview.SetBackgroundImage("Background.jpg", ImagePosition.BottomCenter);
      }

      private void InitExif(string filename)
      {
         _exif = new EXIFextractor(filename, "", "");
         GetExifInfo(_exif);
      }

      private void InitExif(ref Bitmap image)
      {
         _exif = new EXIFextractor(ref image, "");
         GetExifInfo(_exif);
      }

      /// <summary>
      /// Walks the extractor's description/value pairs, adds one row for each and keeps the GPS and
      /// title values the other handlers need; the status text and map buttons then show whether
      /// both coordinates were found.
      /// </summary>
      private void GetExifInfo(EXIFextractor exif)
      {
         foreach (System.Web.UI.Pair p in exif)
         {
            string[] tagvalue = new string[]{p.First.ToString(), p.Second.ToString()};

            // Latitude
            if (tagvalue[0] == "Gps Latitude")
            {
               // "48;8;30" splits into three parts and becomes "48° 8′ 30′′"; a value with fewer
               // than three parts makes tmp[2] throw, and the exception reaches the caller.
               string[] tmp = tagvalue[1].Split(';');
               _latitude = tagvalue[1];
               _latitudeText = string.Format("{0}° {1}′ {2}′′", tmp[0], tmp[1], tmp[2]);
               // The row shows the formatted text, while _latitude keeps the raw form for later
               // parsing.
               tagvalue[1] = _latitudeText;
            }

            // Longitude
            if (tagvalue[0] == "Gps Longitude")
            {
               _longitude = tagvalue[1];

               string[] tmp = tagvalue[1].Split(';');
               _longitude = tagvalue[1];               
               
               _longitudeText = string.Format("{0}° {1}′ {2}′′", tmp[0], tmp[1], tmp[2]);
               
               tagvalue[1] = _longitudeText;
            }
            
            if (tagvalue[0] == "Gps LatitudeRef")
            {
               // Only the first character counts, so "North" gives "N"; an empty value makes
               // Substring throw, and any letter other than N or S leaves _isNorth unchanged.
               _latitudeRef = tagvalue[1].Substring(0,1);
               switch(_latitudeRef)
               {
                  case "N":
                     _isNorth = true;
                     break;
                  case "S":
                     _isNorth = false;
                     break;
               }
            }
                        
            if (tagvalue[0] == "Gps LongitudeRef")
            {
               // W sets _isWest and E clears it; any other letter leaves it unchanged.
               _longitudeRef = tagvalue[1].Substring(0,1);
               switch(_longitudeRef)
               {
                  case "W":
                     _isWest = true;
                     break;
                  case "E":
                     _isWest = false;
                     break;
               }
            }

            if (tagvalue[0] == "Image Title")
               _imageTitle = tagvalue[1].ToString();

            listView1.Items.Add(new XPListViewItem(tagvalue, 0));
         }

         foreach(ColumnHeader ch in listView1.Columns)
            ch.Width = -2; // adjust column width to contents
            
         // The map buttons need both coordinates; a single one counts as no GPS data.
         if (string.IsNullOrEmpty(_latitude) || string.IsNullOrEmpty(_longitude))
         {
            toolStripStatusLabel1.Text = Resources.NoGpsInfo;
            this.toolStripButtonGoogleEarth.Enabled= false;
            this.toolStripButtonMicrosoftEarth.Enabled = false;
         }
         else
         {
            toolStripStatusLabel1.Text = "Ready";
            this.toolStripButtonGoogleEarth.Enabled = true;
            this.toolStripButtonMicrosoftEarth.Enabled = true;
         }
      }

      /// <summary>
      /// Errors are shown and logged instead of thrown, so the caller still refreshes the list
      /// afterwards.
      /// </summary>
      private void WriteExif()
      {
         try
         {
            // Zero defaults seed the dialog when the picture has no latitude tag.
            string[] latarray = new string[]{"0", "0", "0"};
            string[] lngarray = new string[]{"0", "0", "0"};
            if (_latitude != null)
            {
               latarray = _latitude.Split(';');
               lngarray = _longitude.Split(';');
            }
         
            // The degrees part of each tag is passed as the dialog's Hour value.
            FormGps f = new FormGps(Convert.ToDecimal(latarray[0]), Convert.ToDecimal(latarray[1]), Convert.ToDecimal(latarray[2]),
                                    Convert.ToDecimal(lngarray[0]), Convert.ToDecimal(lngarray[1]), Convert.ToDecimal(lngarray[2]),
                                    _isNorth, _isWest);     
                                    
            if (DialogResult.OK != f.ShowDialog(this))
               return;

            // The file name is asked for only once; later writes overwrite the same file.
            if (string.IsNullOrEmpty(_filename))
            {
               SaveFileDialog sf = new SaveFileDialog();
               sf.RestoreDirectory = true;
               sf.Filter = "JPEG file (*.jpg)|*.jpg";
               sf.FilterIndex   = 1;
               if (DialogResult.OK != sf.ShowDialog(this))
                  return;

               _filename = sf.FileName;
            }

            // Lets the owner release an existing file before it is overwritten. The owner may
            // dispose the picture it handed in, so a copy of it is kept first.
            if (System.IO.File.Exists(_filename))
            {
               _bitmap = (Bitmap)_bitmap.Clone();
               // The event is invoked directly, so a subscriber is needed whenever the target
               // exists; without one the call throws and the catch below reports it.
               DoUnloadImage(this, null);
            }

            // The picture is saved first, so GpsInfoWriter adds its tags to a file that already
            // holds the current image.
            ImageIO.Save(_bitmap, _filename);

            // Values come from the dialog rather than the fields, so the next refresh reads back
            // what the user entered.
            GpsInfoWriter.WriteLongLat(_filename,
               (byte)f.LatitudeHour, (byte)f.LatitudeMinute, (double)f.LatitudeSecond,
               (byte)f.LongitudeHour, (byte)f.LongitudeMinute, (double)f.LongitudeSecond,
               f.IsWest, f.IsNorth);

            this.toolStripStatusLabel1.Text = string.Format(Resources.ImageSavedAs, _filename);
            this.toolStripStatusLabel1.Invalidate();
         }
         catch(Exception ex)
         {
            MessageBox.Show(ex.Message, Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            Log.Error(ex);
         }
      }

      /// <summary>
      /// Raised before an existing file is overwritten, so the owner can release its hold on that
      /// file.
      /// </summary>
      public event DoUnloadImageFirst DoUnloadImage;
      public delegate void DoUnloadImageFirst(object sender, EventArgs e);            

      /// <summary>
      /// Once a file has been saved, its tags are read from disk; until then they come from the
      /// in-memory picture.
      /// </summary>
      private void RefreshListView()
      {
         this.InitListView();

         if (!string.IsNullOrEmpty(_filename))
            InitExif(_filename);
         else
            InitExif(ref this._bitmap);
      }

      /// <summary>
      /// Path of the last save, or null if nothing was saved.
      /// </summary>
      public string Filename
      {
         get{return (_filename);}
      }

      private void buttonOK_Click(object sender, System.EventArgs e)
      {
         Close();
      }

      private void toolStripButtonWriteGPS_Click(object sender, System.EventArgs e)
      {
         // The list is refreshed even after a cancelled or failed write, since WriteExif handles
         // its own errors.
         WriteExif();
         RefreshListView();
      }

      private void toolStripButtonRefresh_Click(object sender, System.EventArgs e)
      {
         try
         {
            RefreshListView();
         }
         catch(Exception ex)
         {
            // Refresh errors are only logged, with no message shown.
            Log.Error(ex);
         }
      }

      private void toolStripButtonGoogleEarth_Click(object sender, System.EventArgs e)
      {
         try
         {
            Log.Debug(_latitude);
            Log.Debug(_longitude);
            Log.Debug(_imageTitle);

            string tagValue = string.Format("{0} {1}{2}", _imageTitle, _latitudeText, _longitudeText);
            // The raw "d;m;s" strings are converted into one value per axis; a reference of "S" or
            // "W" then makes that value negative, and a missing reference leaves it positive.
            string[] tmpLat = _latitude.Split(';');
            double latitude = GeoData.ConvertSexagesimalToDecimal(Convert.ToDouble(tmpLat[0]), Convert.ToDouble(tmpLat[1]), Convert.ToDouble(tmpLat[2]));

            string[] tmpLng = _longitude.Split(';');
            double longitude = GeoData.ConvertSexagesimalToDecimal(Convert.ToDouble(tmpLng[0]), Convert.ToDouble(tmpLng[1]), Convert.ToDouble(tmpLng[2]));

            Navigate.GoogleEarth(_latitudeRef == "S" ? -latitude : latitude, _longitudeRef == "W" ? -longitude : longitude, tagValue);
         }
         catch(Exception ex)
         {
            Log.Error(ex);
            MessageBox.Show(ex.Message, Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
         }
      }

      private void toolStripButtonMicrosoftEarth_Click(object sender, System.EventArgs e)
      {
         try
         {
            Log.Debug(_latitude);
            Log.Debug(_longitude);
            Log.Debug(_imageTitle);

            // Same conversion as the other map handler, but the title and coordinates are joined
            // here without a space.
            string tagValue = string.Format("{0}{1}{2}", _imageTitle, _latitudeText, _longitudeText);
            string[] tmpLat = _latitude.Split(';');
            double latitude = GeoData.ConvertSexagesimalToDecimal(Convert.ToDouble(tmpLat[0]), Convert.ToDouble(tmpLat[1]), Convert.ToDouble(tmpLat[2]));

            string[] tmpLng = _longitude.Split(';');
            double longitude = GeoData.ConvertSexagesimalToDecimal(Convert.ToDouble(tmpLng[0]), Convert.ToDouble(tmpLng[1]), Convert.ToDouble(tmpLng[2]));

            Navigate.MicrosoftVirtualEarth(_latitudeRef == "S" ? -latitude : latitude, _longitudeRef == "W" ? -longitude : longitude, tagValue);
         }
         catch(Exception ex)
         {
            Log.Error(ex);
            MessageBox.Show(ex.Message, Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
         }
      }

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         if( disposing && components != null )
            components.Dispose();
         base.Dispose( disposing );
      }

      #region Windows Form Designer generated code
      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormExif));
         this.statusStrip1 = new System.Windows.Forms.StatusStrip();
         this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
         this.buttonOK = new System.Windows.Forms.Button();
         this.listView1 = new PrintableListView();
         this.toolStrip1 = new System.Windows.Forms.ToolStrip();
         this.toolStripButtonRefresh = new System.Windows.Forms.ToolStripButton();
         this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
         this.toolStripButtonWriteGPS = new System.Windows.Forms.ToolStripButton();
         this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
         this.toolStripButtonGoogleEarth = new System.Windows.Forms.ToolStripButton();
         this.toolStripButtonMicrosoftEarth = new System.Windows.Forms.ToolStripButton();
         this.statusStrip1.SuspendLayout();
         this.toolStrip1.SuspendLayout();
         this.SuspendLayout();
         // 
         // statusStrip1
         // 
         this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
         this.statusStrip1.Location = new System.Drawing.Point(0, 296);
         this.statusStrip1.Name = "statusStrip1";
         this.statusStrip1.Size = new System.Drawing.Size(685, 22);
         this.statusStrip1.TabIndex = 6;
         this.statusStrip1.Text = "statusStrip1";
         // 
         // toolStripStatusLabel1
         // 
         this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
         this.toolStripStatusLabel1.Size = new System.Drawing.Size(39, 17);
         this.toolStripStatusLabel1.Text = "Ready";
         // 
         // buttonOK
         // 
         this.buttonOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
         this.buttonOK.Location = new System.Drawing.Point(305, 270);
         this.buttonOK.Name = "buttonOK";
         this.buttonOK.Size = new System.Drawing.Size(75, 23);
         this.buttonOK.TabIndex = 5;
         this.buttonOK.Text = "&OK";
         this.buttonOK.UseVisualStyleBackColor = true;
         this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
         // 
         // listView1
         // 
         this.listView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                     | System.Windows.Forms.AnchorStyles.Left)
                     | System.Windows.Forms.AnchorStyles.Right)));
         this.listView1.Autogroups = new string[] {
        "System.String[]"};
         this.listView1.FitToPage = false;
         this.listView1.Landscape = false;
         this.listView1.Location = new System.Drawing.Point(12, 28);
         this.listView1.MultiSelect = false;
         this.listView1.Name = "listView1";
         this.listView1.Size = new System.Drawing.Size(661, 222);
         this.listView1.TabIndex = 3;
         this.listView1.Title = "";
         this.listView1.UseCompatibleStateImageBehavior = false;
         this.listView1.View = System.Windows.Forms.View.Details;
         // 
         // toolStrip1
         // 
         this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonRefresh,
            this.toolStripSeparator1,
            this.toolStripButtonWriteGPS,
            this.toolStripSeparator2,
            this.toolStripButtonGoogleEarth,
            this.toolStripButtonMicrosoftEarth});
         this.toolStrip1.Location = new System.Drawing.Point(0, 0);
         this.toolStrip1.Name = "toolStrip1";
         this.toolStrip1.Size = new System.Drawing.Size(685, 25);
         this.toolStrip1.TabIndex = 10;
         this.toolStrip1.Text = "toolStrip1";
         // 
         // toolStripButtonRefresh
         // 
         this.toolStripButtonRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
         this.toolStripButtonRefresh.Image = global::Belderen.Imaging.Properties.Resources.refresh;
         this.toolStripButtonRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
         this.toolStripButtonRefresh.Name = "toolStripButtonRefresh";
         this.toolStripButtonRefresh.Size = new System.Drawing.Size(23, 22);
         this.toolStripButtonRefresh.Text = "Refresh";
         this.toolStripButtonRefresh.Click += new System.EventHandler(this.toolStripButtonRefresh_Click);
         // 
         // toolStripSeparator1
         // 
         this.toolStripSeparator1.Name = "toolStripSeparator1";
         this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
         // 
         // toolStripButtonWriteGPS
         // 
         this.toolStripButtonWriteGPS.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
         this.toolStripButtonWriteGPS.Image = global::Belderen.Imaging.Properties.Resources.Earth2;
         this.toolStripButtonWriteGPS.ImageTransparentColor = System.Drawing.Color.Magenta;
         this.toolStripButtonWriteGPS.Name = "toolStripButtonWriteGPS";
         this.toolStripButtonWriteGPS.Size = new System.Drawing.Size(23, 22);
         this.toolStripButtonWriteGPS.Text = "Write GPS";
         this.toolStripButtonWriteGPS.Click += new System.EventHandler(this.toolStripButtonWriteGPS_Click);
         // 
         // toolStripSeparator2
         // 
         this.toolStripSeparator2.Name = "toolStripSeparator2";
         this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
         // 
         // toolStripButtonGoogleEarth
         // 
         this.toolStripButtonGoogleEarth.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
         this.toolStripButtonGoogleEarth.Image = global::Belderen.Imaging.Properties.Resources.googleearth;
         this.toolStripButtonGoogleEarth.ImageTransparentColor = System.Drawing.Color.Magenta;
         this.toolStripButtonGoogleEarth.Name = "toolStripButtonGoogleEarth";
         this.toolStripButtonGoogleEarth.Size = new System.Drawing.Size(23, 22);
         this.toolStripButtonGoogleEarth.Text = "Google Maps";
         this.toolStripButtonGoogleEarth.Click += new System.EventHandler(this.toolStripButtonGoogleEarth_Click);
         // 
         // toolStripButtonMicrosoftEarth
         // 
         this.toolStripButtonMicrosoftEarth.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
         this.toolStripButtonMicrosoftEarth.Image = global::Belderen.Imaging.Properties.Resources.Earth;
         this.toolStripButtonMicrosoftEarth.ImageTransparentColor = System.Drawing.Color.Magenta;
         this.toolStripButtonMicrosoftEarth.Name = "toolStripButtonMicrosoftEarth";
         this.toolStripButtonMicrosoftEarth.Size = new System.Drawing.Size(23, 22);
         this.toolStripButtonMicrosoftEarth.Text = "Microsoft Virtual Earth";
         this.toolStripButtonMicrosoftEarth.Click += new System.EventHandler(this.toolStripButtonMicrosoftEarth_Click);
         // 
         // FormExif
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.ClientSize = new System.Drawing.Size(685, 318);
         this.Controls.Add(this.toolStrip1);
         this.Controls.Add(this.statusStrip1);
         this.Controls.Add(this.buttonOK);
         this.Controls.Add(this.listView1);
         this.ShowIcon = false;
         this.Name = "FormExif";
         this.Text = "EXIF Info";
         this.statusStrip1.ResumeLayout(false);
         this.statusStrip1.PerformLayout();
         this.toolStrip1.ResumeLayout(false);
         this.toolStrip1.PerformLayout();
         this.ResumeLayout(false);
         this.PerformLayout();

      }
      #endregion
   }
}
