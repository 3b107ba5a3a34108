/*
 * Loads one DICOM file into an ImagePanelControl as 8-bit greyscale and shows its width, height
 * and bit depth in the status bar. The constructor builds the controls and calls
 * ReadAndDisplayDicomFile once. Pixel values are stretched between their own minimum and maximum,
 * and 16-bit data is stretched first and then scaled down to bytes. When the decoder reports
 * failure, a message is shown and a grey placeholder takes the place of the image. The toolbar
 * opens the decoder's tag lines in a DicomTagsForm or asks the panel to save its image.
 */
namespace Belderen.Imaging.DicomImageViewer
{
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Belderen.Logging;

/// <summary>
/// Define a Windows Form to display a Dicom formatted image.
/// </summary>
public class DicomViewer : Form
{
    #region Members

    private DicomDecoder _dicomDecoder = new DicomDecoder();
    private int _imageWidth;
    private int _imageHeight;
    private int _bitDepth;
    /// <summary>
    /// Byte buffer handed to the panel by reference. Each load clears and refills it, so it holds
    /// only the latest image.
    /// </summary>
    private List<byte> _pixels8 = new List<byte>();
    private List<ushort> _pixels16 = new List<ushort>();
    private string _fileName;
    private ImagePanelControl imagePanelControl1;
    private ToolStrip toolStrip1;
    private ToolStripButton toolStripButtonInfo;
    private StatusStrip statusStrip1;
    private ToolStripButton toolStripButtonSave;
    private ToolStripStatusLabel toolStripStatusLabel1;
    private IContainer components = null;

    #endregion Members

    #region Construction

    /// <summary>
    /// Initializes a new instance of the <see cref="DicomViewer"/> class.
    /// </summary>
    /// <param name="fileName"></param>
    public DicomViewer(
      string fileName)
    {
      // Any exception while building the form or loading the file is logged, and the form is still
      // created.
      try
      {
        this.InitializeComponent();
        this.Language();
        this._fileName = fileName;
        this.ReadAndDisplayDicomFile(fileName, fileName);
      }
      catch (Exception exc)
      {
        Log.Error(exc);
      }
    }

    #endregion Construction

    #region Methods

    void Language()
    {
    }
    void ReadAndDisplayDicomFile(
      string fileName,
      string fileNameOnly)
    {
      this._dicomDecoder.DicomFileName = fileName;

      // The success flag is read right after DicomFileName is set, with no separate read call in
      // between.
      if (this._dicomDecoder.DicomFileReadSuccess == true)
      {
        this._imageWidth = this._dicomDecoder.Width;
        this._imageHeight = this._dicomDecoder.Height;
        this._bitDepth = this._dicomDecoder.BitsAllocated;
        this.toolStripButtonSave.Enabled = true;
        this.toolStripStatusLabel1.Text = string.Format("Width: {0} Height: {1}   Bits per pixel: {2}", this._imageWidth, this._imageHeight, this._bitDepth);
        int maxValue = 0;
        // Starts above any 16-bit value, so the first pixel scanned becomes the minimum.
        int minValue = 100000;
        this.imagePanelControl1.NewImage = true;
        this.Text = "DICOM Image Viewer: " + fileNameOnly;
        if (this._bitDepth == 8) //Input is 8 bit
        {
          this._pixels8.Clear();
          this._dicomDecoder.GetPixels8(ref this._pixels8);
          for (int i = 0; i < this._pixels8.Count; i++)
          {
            if (this._pixels8[i] > maxValue)
              maxValue = this._pixels8[i];
            if (this._pixels8[i] < minValue)
              minValue = this._pixels8[i];
          }
          double range = System.Convert.ToDouble(maxValue - minValue);
          // When all pixels are equal the range is 0 and becomes 1, so every pixel maps to 0.
          if (range <= 0.001) //Can't divide by o
            range = 1;
          for (int i = 0; i < this._pixels8.Count; i++)
          {
            if (this._pixels8[i] < minValue)
              this._pixels8[i] = 0;
            else if (this._pixels8[i] > maxValue)
              this._pixels8[i] = 255;
            else
            {
              // Linear stretch to 0 to 255. With a minimum of 50 and a maximum of 150, a pixel of
              // 100 gives 127.5, which Convert.ToByte rounds to the even value 128.
              double doub = ((this._pixels8[i] - minValue) * 255.0) / range;
              this._pixels8[i] = System.Convert.ToByte(doub);
            }
          }
          this.imagePanelControl1.SetParameters(ref this._pixels8, this._imageWidth, this._imageHeight, true);
        }
        // Any BitsAllocated value other than 8 or 16 sets the status text and enables Save, but
        // puts no new pixels in the panel.
        if (this._bitDepth == 16) //Input is 16 bit -- convert to 8 bit
        {
          this._pixels16.Clear();
          this._pixels8.Clear();
          this._dicomDecoder.GetPixels16(ref this._pixels16);
          for (int i = 0; i < this._pixels16.Count; i++)
          {
            if (this._pixels16[i] > maxValue)
              maxValue = this._pixels16[i];
            if (this._pixels16[i] < minValue)
              minValue = this._pixels16[i];
          }
          double range = System.Convert.ToDouble(maxValue - minValue);
          if (range <= 0.001) //Can't divide by o
            range = 1;
          for (int i = 0; i < this._pixels16.Count; i++)
          {
            if (this._pixels16[i] < minValue)
              this._pixels16[i] = 0;
            else if (this._pixels16[i] > maxValue)
              this._pixels16[i] = 65535;
            else
            {
              double doub = ((this._pixels16[i] - minValue) * 65535.0) / range;
              this._pixels16[i] = System.Convert.ToUInt16(doub);
            }
          }
          for (int i = 0; i < this._pixels16.Count; i++)
          {
            // After the stretch to 0 to 65535, each value is divided by 255. So 32768 becomes
            // 128.5 and the byte cast truncates it to 128. Values above 65025 give more than 255
            // and are clamped.
            double x = this._pixels16[i] / 255.0; //Scale to 8 bit range
            if (x > 255.0)
              x = 255.0;
            if (x < 0.0)
              x = 0.0;
            this._pixels8.Add((byte)x);
          }
          this.imagePanelControl1.SetParameters(ref this._pixels8, this._imageWidth, this._imageHeight, true);
        }
      }
      else //Failure
      {
        if (this._dicomDecoder.IsADicomImage == false)
          MessageBox.Show("This is not a valid DICOM file");
        else if (this._dicomDecoder.DicomDir)
          MessageBox.Show("This seems to be a DICOMDIR file, and does not contain an image");
        else
          MessageBox.Show("I can't read a DICOM file with this Transfer Syntax\nYou may view the initial tags instead");
        this._pixels8.Clear(); //0 size
        // With the panel at its designer size of 634 by 443, the placeholder is 609 by 418, filled
        // with the grey value 224.
        this._imageWidth = this.imagePanelControl1.Width - 25; //Change to match size of panel
        this._imageHeight = this.imagePanelControl1.Height - 25;
        int size = this._imageWidth * this._imageHeight;
        for (int i = 0; i < size; i++) //Create a grey square
          this._pixels8.Add(224);
        this.imagePanelControl1.SetParameters(ref this._pixels8, this._imageWidth, this._imageHeight, true);
        // Save stays off while only the placeholder is shown.
        this.toolStripButtonSave.Enabled = false;
      }
    }
    private void toolStripButtonInfo_Click(object sender, EventArgs e)
    {
      try
      {
        DicomTagsForm info = new DicomTagsForm(this._fileName);
        List<string> str = this._dicomDecoder.DiComInfo;
        info.SetString(ref str);
        // A form shown with ShowDialog is not disposed when it closes, so it is disposed here
        // explicitly.
        info.ShowDialog();
        info.Dispose();
      }


      catch (Exception exc)
      {
        Log.Error(exc);

      }
    }
    private void toolStripButtonSave_Click(object sender, EventArgs e)
    {
      try
      {
        // Saving is left to the panel. Any exception is logged rather than shown to the user.
        this.imagePanelControl1.SaveImage();
      }

      catch (Exception exc)
      {
        Log.Error(exc);

      }
    }

    #endregion Methods
    #region Dispose

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(
      bool disposing)
    {
      if (disposing && (this.components != null))
      {
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    #endregion Dispose

    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DicomViewer));
      this.imagePanelControl1 = new ImagePanelControl();
      this.toolStrip1 = new System.Windows.Forms.ToolStrip();
      this.toolStripButtonInfo = new System.Windows.Forms.ToolStripButton();
      this.toolStripButtonSave = new System.Windows.Forms.ToolStripButton();
      this.statusStrip1 = new System.Windows.Forms.StatusStrip();
      this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
      this.toolStrip1.SuspendLayout();
      this.statusStrip1.SuspendLayout();
      this.SuspendLayout();
      // 
      // toolStrip1
      // 
      this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonInfo,
            this.toolStripButtonSave});
      this.toolStrip1.Location = new System.Drawing.Point(0, 0);
      this.toolStrip1.Name = "toolStrip1";
      this.toolStrip1.Size = new System.Drawing.Size(658, 25);
      this.toolStrip1.TabIndex = 1;
      this.toolStrip1.Text = "toolStrip1";
      // 
      // toolStripButtonInfo
      // 
      this.toolStripButtonInfo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolStripButtonInfo.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonInfo.Image")));
      this.toolStripButtonInfo.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.toolStripButtonInfo.Name = "toolStripButtonInfo";
      this.toolStripButtonInfo.Size = new System.Drawing.Size(23, 22);
      this.toolStripButtonInfo.Click += new System.EventHandler(this.toolStripButtonInfo_Click);
      // 
      // toolStripButtonSave
      // 
      this.toolStripButtonSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolStripButtonSave.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonSave.Image")));
      this.toolStripButtonSave.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.toolStripButtonSave.Name = "toolStripButtonSave";
      this.toolStripButtonSave.Size = new System.Drawing.Size(23, 22);
      this.toolStripButtonSave.Click += new System.EventHandler(this.toolStripButtonSave_Click);
      // 
      // statusStrip1
      // 
      this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
      this.statusStrip1.Location = new System.Drawing.Point(0, 484);
      this.statusStrip1.Name = "statusStrip1";
      this.statusStrip1.Size = new System.Drawing.Size(658, 22);
      this.statusStrip1.TabIndex = 2;
      this.statusStrip1.Text = "statusStrip1";
      // 
      // toolStripStatusLabel1
      // 
      this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
      this.toolStripStatusLabel1.Size = new System.Drawing.Size(39, 17);
      this.toolStripStatusLabel1.Text = "Ready";
      // 
      // imagePanelControl1
      // 
      this.imagePanelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.imagePanelControl1.AutoScroll = true;
      this.imagePanelControl1.BackColor = System.Drawing.SystemColors.Control;
      this.imagePanelControl1.Location = new System.Drawing.Point(12, 34);
      this.imagePanelControl1.Name = "imagePanelControl1";
      this.imagePanelControl1.Size = new System.Drawing.Size(634, 443);
      this.imagePanelControl1.TabIndex = 0;
      // 
      // DicomViewer
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(658, 506);
      this.Controls.Add(this.statusStrip1);
      this.Controls.Add(this.toolStrip1);
      this.Controls.Add(this.imagePanelControl1);
      this.ShowIcon = false;
      this.Name = "DicomViewer";
      this.Text = "Dicom Viewer";
      this.toolStrip1.ResumeLayout(false);
      this.toolStrip1.PerformLayout();
      this.statusStrip1.ResumeLayout(false);
      this.statusStrip1.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion Component Designer generated code
  }
}
