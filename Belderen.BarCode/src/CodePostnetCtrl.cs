/*
 * Draws a PostNet barcode on a panel that fills the control, and reuses one paint routine for the
 * screen, for printing and for saving a bitmap. Setters for the text and the bar size store the
 * value and invalidate the panel, so all drawing happens in panel1_Paint. Each paint builds a new
 * Postnet encoding from the current text and draws it. It then re-encodes the shared
 * BarcodeLibrary instance, which EncodedValue reads. Unlike the MSI control, the type is fixed and
 * no labels are drawn.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing.Imaging;

namespace Belderen.BarCode
{
	/// <summary>
	/// Summary description for CodePostnetCtrl.
	/// </summary>
	public class CodePostnetCtrl : System.Windows.Forms.UserControl
	{
		#region Variaveis
		string _code = "12345";
		int _height = 50;
		int _width = 25;
		Color _color = Color.Black;
		Color _backcolor = Color.White;
		/// <summary>
		/// This instance is re-encoded with TYPE.PostNet on every paint, and EncodedValue reads
		/// from it.
		/// </summary>
		BarcodeLibrary _codelib = new BarcodeLibrary("12345", TYPE.PostNet);

		private Panel panel1;
		private System.Drawing.Printing.PrintDocument printDocument1;

		private string _licence;
		private System.ComponentModel.Container components = null;
		#endregion

		#region Construtor

		public CodePostnetCtrl()
		{
			InitializeComponent();
		}

		#endregion

		#region Propriedades
		public string Licence
		{
			get { return _licence; }
			set { _licence = value; }
		}

		public string BarCode
		{
			get{return _code; }
			set
			{
				// The text is stored upper-cased and the panel is invalidated, so the new value is
				// drawn right away.
				this._code = value.ToUpper(); 
				panel1.Invalidate();
			}
		}

		public int BarCodeHeight
		{
			get{return _height; }
			set
			{
				this._height = value; 
				panel1.Invalidate();
			}
		}

		public int BarCodeWidth
		{
			get{return _width; }
			set
			{
				this._width = value; 
				panel1.Invalidate();
			}
		}

		public void FitControl(int barWeight, bool addQuietZone)
		{
			int quiteZone = 10;

			// This uses the same formula as the MSI control. For the default "12345" it gives
			// 2*11+35 = 57; a barWeight of 3 makes it 171, and the quiet zone adds 2*10*3 = 60,
			// for 231.
			this._width = (_code.Length-3)*11 + 35;
			this._width = this._width * barWeight;

			if(addQuietZone)
				this._width += 2*quiteZone* barWeight;

			// Changing Width raises Resize, which invalidates the panel.
			this.Width = this._width;
		}

		public Color Color
		{
			get{return _color;}
			// The colour is only stored, so it shows on the next repaint; ColorBack works the same
			// way.
			set{_color = value; }
		}


		public Color ColorBack
		{
			get{return _backcolor;}
			set{_backcolor = value; }
		}		

		public string EncodedValue
		{
			get{ return _codelib.EncodedValue;		}
		}

		#endregion

		#region Metodos Publicos
		public void Print()
		{
			PrintDialog dlg = new PrintDialog();
			dlg.Document = this.printDocument1;
			if (dlg.ShowDialog() == DialogResult.OK)
				dlg.Document.Print();
		}
		#endregion

		#region Métodos Privados

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}


		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.printDocument1 = new System.Drawing.Printing.PrintDocument();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.SystemColors.Window;
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(424, 240);
			this.panel1.TabIndex = 0;
			this.panel1.Paint += new PaintEventHandler(panel1_Paint);
			// 
			// printDocument1
			this.printDocument1.PrintPage += new PrintPageEventHandler (this.printDocument1_PrintPage);
			// 
			// BarCodeCtrl
			// 
			this.Controls.Add(this.panel1);
			this.Name = "BarCodeCtrl";
			this.Size = new System.Drawing.Size(424, 240);
			this.Resize += new System.EventHandler(this.BarCodeCtrl_Resize);
			this.ResumeLayout(false);
		}
		#endregion

		#region Métodos privados
		void panel1_Paint(object sender, PaintEventArgs e)
		{		
			Postnet barcodepostnet = new Postnet(_code);
			string encodedvalue = barcodepostnet.EncodedValue;

			BarcodeLibrary.DrawBarCodePostnet(e.Graphics, _width, _height, encodedvalue, _color, _backcolor);
			
			_codelib.RawData = _code;
			// The library is encoded after drawing, so EncodedValue matches the text as of the
			// last paint.
			_codelib.Encode(TYPE.PostNet,_licence);
		}

		private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
		{
			// Printing draws through the screen paint code with the printer's Graphics, on a
			// single page.
			panel1_Paint( sender , new PaintEventArgs(e.Graphics, ClientRectangle));				
		}
		
		public void SaveImage(string file)
		{
			using (Bitmap bitMap  = new Bitmap(this.Width, this.Height,PixelFormat.Format32bppArgb  ))
			using (Graphics drawGraphics = Graphics.FromImage(bitMap))
			{
				// A new ARGB bitmap starts transparent, so it is filled with white before the bars
				// are drawn.
				drawGraphics.FillRectangle( Brushes.White , 0, 0, this.Width, this.Height ); 
				panel1_Paint(null, new PaintEventArgs(drawGraphics, ClientRectangle));
				bitMap.Save(file);
			}
		}
		#endregion

		private void BarCodeCtrl_Resize(object sender, System.EventArgs e)
		{
			// Any resize, including the one FitControl causes, triggers a repaint.
			panel1.Invalidate();		
		}

		
	}
}
