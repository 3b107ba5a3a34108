/*
 * Modal dialog for entering a latitude and a longitude, each held by its own
 * DecimalSexagesimalConverter control. One constructor seeds the degree, minute and second parts
 * and the hemispheres; the other seeds a single degree value for each axis. The public properties
 * read and write straight through to the two controls. OK and Cancel carry dialog results, so
 * ShowDialog returns the user's choice and the caller then reads the properties, as FormExif does.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;
 
using Belderen.Logging;

using Config = Belderen.Common.GeneralSettings;
using Belderen.Imaging.Properties;

namespace Belderen.Imaging.Exif
{
   /// <summary>
   /// Summary description for FormGps.
   /// </summary>
   public class FormGps : Form
   {
      private Button buttonOK;
      private Button buttonCancel;
      private DecimalSexagesimalConverter converterLatitude;
      private DecimalSexagesimalConverter converterLongitude;

      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

      public FormGps(decimal latHour, decimal latMinute, decimal latSecond, 
               decimal lngHour, decimal lngMinute, decimal lngSecond,
               bool isNorth, bool isWest)
      {
         // Language runs before the converters are set up, so the group titles assigned below
         // replace the ones it sets.
         InitializeComponent();

         Language();

         // A button with a DialogResult closes the modal dialog and makes ShowDialog return that
         // value, so no click handler is needed.
         buttonOK.DialogResult = DialogResult.OK;
         buttonCancel.DialogResult = DialogResult.Cancel;
       
         // Hour carries the degrees part; FormExif passes the first ';' field of the tag here.
         converterLatitude.Hour = latHour;
         converterLatitude.Minute = latMinute;
         converterLatitude.Second = latSecond;
         // Each control shows only the hemisphere choice that fits its axis.
         converterLatitude.ShowEastWest(false);
         converterLatitude.ShowNorthSouth(true);
         converterLatitude.GroupBoxText = Resources.Label_Latitude;
         converterLatitude.IsNorth = isNorth;

         converterLongitude.Hour = lngHour;
         converterLongitude.Minute = lngMinute;
         converterLongitude.Second = lngSecond;
         converterLongitude.ShowEastWest(true);
         converterLongitude.ShowNorthSouth(false);         
         converterLongitude.GroupBoxText = Resources.Label_Longitude;
         converterLongitude.IsWest = isWest;
      }

      /// <summary>
      /// This constructor sets no hemisphere flags, and the group titles stay as Language set them.
      /// </summary>
      public FormGps(decimal latdegree, decimal lngdegree)
      {
         InitializeComponent();

         Language();

         buttonOK.DialogResult = DialogResult.OK;
         buttonCancel.DialogResult = DialogResult.Cancel;

         converterLatitude.Degree = latdegree;
         converterLongitude.Degree = lngdegree;
      }

      /// <summary>
      /// West comes from the longitude control, and north from the latitude control.
      /// </summary>
      public bool IsWest
      {
         get{return (converterLongitude.IsWest);}
         set{converterLongitude.IsWest=value;}
      }

      public bool IsNorth
      {
         get{return (converterLatitude.IsNorth);}
         set{converterLatitude.IsNorth=value;}
      }

      /// <summary>
      /// Degree and the Hour, Minute and Second properties all go to the same control.
      /// </summary>
      public decimal LatitudeDegree
      {
         get{return (converterLatitude.Degree);}
         set{converterLatitude.Degree=value;}
      }

      /// <summary>
      /// FormExif reads Hour, Minute and Second after OK and casts them to byte and double before
      /// writing.
      /// </summary>
      public decimal LatitudeHour
      {
         get{return (converterLatitude.Hour);}
         set{converterLatitude.Hour=value;}
      }

      public decimal LatitudeMinute
      {
         get{return (converterLatitude.Minute);}
         set{converterLatitude.Minute=value;}
      }

      public decimal LatitudeSecond
      {
         get{return (converterLatitude.Second);}
         set{converterLatitude.Second=value;}
      }

      public decimal LongitudeDegree
      {
         get{return (converterLongitude.Degree);}
         set{converterLongitude.Degree=value;}
      }

      public decimal LongitudeHour
      {
         get{return (converterLongitude.Hour);}
         set{converterLongitude.Hour=value;}
      }

      public decimal LongitudeMinute
      {
         get{return (converterLongitude.Minute);}
         set{converterLongitude.Minute=value;}
      }

      public decimal LongitudeSecond
      {
         get{return (converterLongitude.Second);}
         set{converterLongitude.Second=value;}
      }

      private void Language()
      {
         // Setting the UI culture first makes the Resources lookups return text in the configured
         // language; the OK button keeps its designer text.
         Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(Config.Globalization.Culture.Name);

         this.Text = Resources.Dialog_Gps;
         this.buttonCancel.Text = Resources.Cancel;
         this.converterLatitude.GroupBoxText = Resources.Dialog_Latitude;
         this.converterLongitude.GroupBoxText = Resources.Dialog_Longitude;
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
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormGps));
         this.buttonOK = new System.Windows.Forms.Button();
         this.buttonCancel = new System.Windows.Forms.Button();
         this.converterLatitude = new Belderen.Imaging.Exif.DecimalSexagesimalConverter();
         this.converterLongitude = new Belderen.Imaging.Exif.DecimalSexagesimalConverter();
         this.SuspendLayout();
         // 
         // buttonOK
         // 
         this.buttonOK.Location = new System.Drawing.Point(130, 270);
         this.buttonOK.Name = "buttonOK";
         this.buttonOK.Size = new System.Drawing.Size(75, 23);
         this.buttonOK.TabIndex = 0;
         this.buttonOK.Text = "&OK";
         this.buttonOK.UseVisualStyleBackColor = true;
         // 
         // buttonCancel
         // 
         this.buttonCancel.Location = new System.Drawing.Point(238, 270);
         this.buttonCancel.Name = "buttonCancel";
         this.buttonCancel.Size = new System.Drawing.Size(75, 23);
         this.buttonCancel.TabIndex = 3;
         this.buttonCancel.Text = "&Cancel";
         this.buttonCancel.UseVisualStyleBackColor = true;
         // 
         // converterLatitude
         // 
         this.converterLatitude.Degree = new decimal(new int[] {
            0,
            0,
            0,
            0});
         this.converterLatitude.GroupBoxText = "groupBox";
         this.converterLatitude.Hour = new decimal(new int[] {
            0,
            0,
            0,
            0});
         this.converterLatitude.Location = new System.Drawing.Point(11, 12);
         this.converterLatitude.Minute = new decimal(new int[] {
            0,
            0,
            0,
            0});
         this.converterLatitude.Name = "converterLatitude";
         this.converterLatitude.Second = new decimal(new int[] {
            0,
            0,
            0,
            0});
         this.converterLatitude.Size = new System.Drawing.Size(446, 126);
         this.converterLatitude.TabIndex = 4;
         // 
         // converterLongitude
         // 
         this.converterLongitude.Degree = new decimal(new int[] {
            0,
            0,
            0,
            0});
         this.converterLongitude.GroupBoxText = "groupBox";
         this.converterLongitude.Hour = new decimal(new int[] {
            0,
            0,
            0,
            0});
         this.converterLongitude.Location = new System.Drawing.Point(11, 138);
         this.converterLongitude.Minute = new decimal(new int[] {
            0,
            0,
            0,
            0});
         this.converterLongitude.Name = "converterLongitude";
         this.converterLongitude.Second = new decimal(new int[] {
            0,
            0,
            0,
            0});
         this.converterLongitude.Size = new System.Drawing.Size(446, 126);
         this.converterLongitude.TabIndex = 5;
         // 
         // FormGps
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.ClientSize = new System.Drawing.Size(469, 305);
         this.Controls.Add(this.converterLongitude);
         this.Controls.Add(this.converterLatitude);
         this.Controls.Add(this.buttonCancel);
         this.Controls.Add(this.buttonOK);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
         this.ShowIcon = false;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "FormGps";
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
         this.Text = "GPS calculator";
         this.ResumeLayout(false);

      }
      #endregion



   }
}
