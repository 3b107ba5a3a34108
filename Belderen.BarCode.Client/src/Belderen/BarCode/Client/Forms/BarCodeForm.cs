/*
 * Holds one barcode in an MDI child window. The type list and the data box both call EncodeBarCode
 * on every change, which stores a fresh BarcodeLibrary in _barcodeLibrary and shows either its
 * image or the error text. Save, Copy and Print are called by the main window and read
 * EncodedImage from that same object; each does nothing while it is null.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

using Belderen.BarCode.Client.Properties;

namespace Belderen.BarCode.Client.Forms
{
    /// <summary>
    /// Child window of BarCodeMain that creates one barcode: BarcodeLibrary encodes the typed data
    /// with the chosen type on every change. The main window's Save, Save As, Copy and Print work
    /// on the barcode of the active window.
    /// </summary>
    public class BarCodeForm : Form
    {
        private const string LICENCE = "";

        private BarcodeLibrary _barcodeLibrary = new BarcodeLibrary();
        private string _fileName;
        /// <summary>
        /// Null until a save dialog is accepted. From then on Save(false) writes to this file with
        /// _fileType without asking again.
        /// </summary>
        private SaveTypes _fileType;

        public BarCodeForm()
        {
            InitializeComponent();
            this.Text = Resources.Toolbar_BarCode;
            labelEncodingType.Text = Resources.EncodingType;
            // Every TYPE value is boxed as object, so SelectedItem can be cast straight back to
            // TYPE when encoding.
            comboBoxType.Items.AddRange(Array.ConvertAll((TYPE[])Enum.GetValues(typeof(TYPE)), t => (object)t));
            // Setting the selection raises SelectedIndexChanged, so EncodeBarCode already runs
            // here, before any data is typed.
            comboBoxType.SelectedItem = TYPE.CODE128;
        }

        /// <summary>
        /// A new library object for each encode, so a failed encode leaves no earlier barcode to
        /// save, copy or print. The reason of a failure shows under the data.
        /// </summary>
        private void EncodeBarCode(object sender, EventArgs e)
        {
            _barcodeLibrary = new BarcodeLibrary();
            try
            {
                pictureBoxBarCode.Image = _barcodeLibrary.Encode((TYPE)comboBoxType.SelectedItem, textBoxData.Text, LICENCE);
                labelError.Text = string.Empty;
            }
            catch (Exception ex)
            {
                pictureBoxBarCode.Image = null;
                labelError.Text = ex.Message;
            }
        }

        /// <summary>
        /// Save asks for a file the first time; Save As always. The dialog's filter order is that
        /// of SaveTypes, so the chosen filter gives the file type.
        /// </summary>
        public void Save(bool saveAs)
        {
            if (_barcodeLibrary.EncodedImage == null)
                return;
            if (saveAs || _fileName == null)
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = "JPG|*.jpg|BMP|*.bmp|PNG|*.png|GIF|*.gif|TIFF|*.tif";
                // FilterIndex counts from 1 and SaveTypes from 0. PNG is the third filter and
                // SaveTypes value 2, so it is preselected as index 3.
                saveFileDialog.FilterIndex = (int)SaveTypes.PNG + 1;
                if (saveFileDialog.ShowDialog(this) != DialogResult.OK)
                    return;
                _fileName = saveFileDialog.FileName;
                // The same mapping back: the filter left selected, not the extension typed,
                // decides the format written.
                _fileType = (SaveTypes)(saveFileDialog.FilterIndex - 1);
            }
            // A write failure is not caught here; it reaches OnActiveBarCode in the main window,
            // which reports it.
            _barcodeLibrary.SaveImage(_fileName, _fileType);
        }

        public void Copy()
        {
            if (_barcodeLibrary.EncodedImage != null)
                Clipboard.SetImage(_barcodeLibrary.EncodedImage);
        }

        public void Print()
        {
            if (_barcodeLibrary.EncodedImage == null)
                return;
            PrintDialog printDialog = new PrintDialog();
            // A fresh PrintDocument is used for each print, so the handler added below is its only
            // PrintPage handler.
            printDialog.Document = new PrintDocument();
            if (printDialog.ShowDialog(this) != DialogResult.OK)
                return;
            // One page with the barcode at the top left margin, one pixel to a hundredth of an inch.
            printDialog.Document.PrintPage += (s, ev) => ev.Graphics.DrawImage(_barcodeLibrary.EncodedImage, ev.MarginBounds.Location);
            printDialog.Document.Print();
        }

        private void InitializeComponent()
        {
            this.labelEncodingType = new System.Windows.Forms.Label();
            this.comboBoxType = new System.Windows.Forms.ComboBox();
            this.textBoxData = new System.Windows.Forms.TextBox();
            this.labelError = new System.Windows.Forms.Label();
            this.pictureBoxBarCode = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBarCode)).BeginInit();
            this.SuspendLayout();
            // 
            // labelEncodingType
            // 
            this.labelEncodingType.AutoSize = true;
            this.labelEncodingType.Location = new System.Drawing.Point(8, 11);
            this.labelEncodingType.Name = "labelEncodingType";
            // 
            // comboBoxType
            // 
            this.comboBoxType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxType.Location = new System.Drawing.Point(120, 8);
            this.comboBoxType.Name = "comboBoxType";
            this.comboBoxType.Size = new System.Drawing.Size(200, 21);
            this.comboBoxType.TabIndex = 1;
            this.comboBoxType.SelectedIndexChanged += new System.EventHandler(this.EncodeBarCode);
            // 
            // textBoxData
            // 
            this.textBoxData.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textBoxData.Location = new System.Drawing.Point(8, 36);
            this.textBoxData.Name = "textBoxData";
            this.textBoxData.Size = new System.Drawing.Size(384, 20);
            this.textBoxData.TabIndex = 0;
            this.textBoxData.TextChanged += new System.EventHandler(this.EncodeBarCode);
            // 
            // labelError
            // 
            this.labelError.AutoSize = true;
            this.labelError.ForeColor = System.Drawing.Color.Red;
            this.labelError.Location = new System.Drawing.Point(8, 62);
            this.labelError.Name = "labelError";
            // 
            // pictureBoxBarCode
            // 
            this.pictureBoxBarCode.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.pictureBoxBarCode.Location = new System.Drawing.Point(8, 84);
            this.pictureBoxBarCode.Name = "pictureBoxBarCode";
            this.pictureBoxBarCode.Size = new System.Drawing.Size(384, 208);
            this.pictureBoxBarCode.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            // 
            // BarCodeForm
            // 
            this.ClientSize = new System.Drawing.Size(400, 300);
            this.Controls.Add(this.labelEncodingType);
            this.Controls.Add(this.comboBoxType);
            this.Controls.Add(this.textBoxData);
            this.Controls.Add(this.labelError);
            this.Controls.Add(this.pictureBoxBarCode);
            this.Name = "BarCodeForm";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBarCode)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Label labelEncodingType;
        private ComboBox comboBoxType;
        private TextBox textBoxData;
        private Label labelError;
        private PictureBox pictureBoxBarCode;
    }
}
