/*
 * Draws a Code 39 barcode on a Windows Forms control, a printed page or an image file, all through
 * one paint routine. Properties hold the text, bar size and colors, and the text and size setters
 * invalidate the panel. Painting draws the bars from a new Code39 and then re-encodes the shared
 * library instance to draw its labels.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;

namespace Belderen.BarCode
{
    public partial class Code39Ctrl : UserControl
    {
        /// <summary>
        /// Bar area size passed to the drawing calls; both stay zero until set through
        /// BarCodeHeight, BarCodeWidth or FitControl.
        /// </summary>
        private int _height;
        private int _width;
        private string _code = "038000356216";
        private Color _color = Color.Black;
        private Color _backcolor = Color.White;
        private readonly BarcodeLibrary _codelib =new BarcodeLibrary("038000356216",TYPE.CODE39);
        private string _licence;

        public Code39Ctrl()
        {
            InitializeComponent();
        }

        public string Licence
        {
            get { return _licence; }
            set { _licence = value; }
        }
        public string BarCode
        {
            get { return _code; }
            // Stored in upper case, so lower-case input paints the same bars; a null value throws
            // here.
            set { _code = value.ToUpper();
                panel1.Invalidate();
            }
        }
        
        public int BarCodeHeight
        {
            get { return _height; }
            set { _height = value;
                panel1.Invalidate();
            }
        }
        public int BarCodeWidth
        {
            get { return _width; }
            set { _width = value;
                panel1.Invalidate();
            }
        }

       

        public void FitControl( int barWeight, bool addQuietZone)
        {
            int quietzone = 10;

            // Example: a 12-character code with barWeight 2 gives ((12 - 3) * 11 + 35) * 2 = 268,
            // and the quiet zone adds 40 more, for 308.
            _width = ((_code.Length - 3) * 11 + 35) * barWeight;
            if (addQuietZone) _width += (2 * quietzone) * barWeight; 
            
            // Setting Width raises Resize, whose handler repaints the panel.
            Width = _width;
         

        }

     

        /// <summary>
        /// Unlike the other setters, the color setters do not invalidate, so a new color shows only
        /// at the next repaint.
        /// </summary>
        public Color Color
        {
            get { return _color; }
            set { _color = value; }
        }
        public Color ColorBack
        {
            get { return _backcolor; }
            set { _backcolor = value; }
        }

        public string EncodedValue
        {
            // Holds the last encoding done during painting, or the constructor's value before any
            // paint.
            get { return _codelib.EncodedValue; }
        }

        public void Print()
        {

            PrintDialog printDialog1 = new PrintDialog();
            printDialog1.Document = printDocument1;
            if (printDialog1.ShowDialog() != DialogResult.OK)
                return;

            printDialog1.Document.Print();
        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {
			var barcode = new Code39(this._code, false);
			var encodedValue = barcode.EncodedValue;
			BarcodeLibrary.DrawBarCodeStandard(e.Graphics, _width, _height, encodedValue, _color, _backcolor);

			// The shared library instance is re-encoded on every paint so the labels match the
			// current code and licence.
			this._codelib.RawData = this._code;
			this._codelib.Encode(TYPE.CODE39, this._licence);
			this._codelib.GenerateLabels(e.Graphics, this._width, this._height);
        }

        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            panel1_Paint(sender, new PaintEventArgs(e.Graphics,ClientRectangle));
        }

        public void SaveImage(string file)
        {
            using (Bitmap pic = new Bitmap(Width, Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb))
            using (Graphics g = System.Drawing.Graphics.FromImage(pic))
            {
                // White is used here whatever ColorBack holds.
                g.FillRectangle(Brushes.White, 0, 0, Width, Height);
                panel1_Paint(null, new PaintEventArgs(g, ClientRectangle));
                pic.Save(file);
            }
        }

        private void BarCodeCtrl_Resize(object sender, EventArgs e)
        {
            panel1.Invalidate();
        }
    }
}
