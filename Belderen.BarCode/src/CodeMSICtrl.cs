/*
 * Draws an MSI barcode on a panel that fills the control, and reuses one paint routine for the
 * screen, for printing and for saving a bitmap. Setters for the text and the bar size store the
 * value and invalidate the panel, so all drawing happens in panel1_Paint. Each paint builds a new
 * MSI encoding to draw the bars. It then loads the current text and type into the shared
 * BarcodeLibrary instance, which draws the labels. EncodedValue reads from that instance, so it
 * reflects the text as of the last paint.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Printing; 

namespace Belderen.BarCode
{
	/// <summary>
	/// Summary description for MSIctrl.
	/// </summary>
	public class CodeMSICtrl : System.Windows.Forms.UserControl
	{
		#region Variâveis
		string _code = "1234567890";
		int _height = 50;
		int _width = 25;
		Color _color = Color.Black;
		Color _backcolor = Color.White;
		TYPE _barcodetype = TYPE.MSI_Mod10;
		/// <summary>
		/// This instance is re-encoded on every paint, and EncodedValue reads from it.
		/// </summary>
		BarcodeLibrary _codelib = new BarcodeLibrary("1234567890", TYPE.MSI_Mod10);

		private Panel panel1;
		private System.Drawing.Printing.PrintDocument printDocument1;
		private string _licence;

		private System.ComponentModel.Container components = null;
		#endregion

		#region Construtor
		public CodeMSICtrl()
		{			
			InitializeComponent();
		}
		#endregion

		#region Propriedades
		public string BarCode
		{
			get{return _code; }
			set
			{
				// The text is stored upper-cased, so the getter can return a different string than
				// the one that was set.
				this._code = value.ToUpper(); 
				panel1.Invalidate();
			}
		}

		public string Licence
		{
			get { return _licence; }
			set { _licence = value; }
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

			// The base is 11 units per character beyond three, plus 35. For the default
			// ten-character code this gives 7*11+35 = 112; a barWeight of 2 makes it 224, and the
			// quiet zone adds 2*10*2 = 40, for 264.
			this._width = (_code.Length-3)*11 + 35;
			this._width = this._width * barWeight;

			if(addQuietZone)
				this._width += 2*quiteZone* barWeight;

			// Changing Width resizes the control, which raises Resize and repaints the panel.
			this.Width = this._width;
		}

		public Color Color
		{
			get{return _color;}
			// The colour is only stored, not invalidated, so it shows on the next repaint;
			// ColorBack works the same way.
			set{_color = value; }
		}

		public void Print()
		{
			PrintDialog dlg = new PrintDialog();
			dlg.Document = this.printDocument1;
			if (dlg.ShowDialog() == DialogResult.OK)
				dlg.Document.Print();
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

		public TYPE BarCodeType
		{
			get{return _barcodetype; }
			// No invalidate here either, so the new type is drawn on the next paint.
			set { _barcodetype = value;}
		}
		#endregion

		#region Métodos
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

		#region Métodos Privados
		void panel1_Paint(object sender, PaintEventArgs e)
		{
			MSI barcode = new MSI(_code, _barcodetype);
			string encodedValue  = barcode.EncodedValue;		

			BarcodeLibrary.DrawBarCodeStandard(e.Graphics, _width, _height, encodedValue , _color, _backcolor);			
			// The library is refreshed after the bars are drawn, so the labels and EncodedValue
			// follow the current text and type.
			_codelib.RawData = _code;
			_codelib.Encode(_barcodetype,_licence);
			_codelib.GenerateLabels(e.Graphics, _width, _height);
		}

		private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
		{
			// Printing draws through the screen paint code with the printer's Graphics.
			// HasMorePages stays false, so one page is printed.
			panel1_Paint( sender , new PaintEventArgs(e.Graphics, ClientRectangle));				
		}

		public void SaveImage(string file)
		{
			using (Bitmap bitMap  = new Bitmap(this.Width, this.Height,PixelFormat.Format32bppArgb  ))
			using (Graphics drawGraphics = Graphics.FromImage(bitMap))
			{
				// A new ARGB bitmap starts fully transparent, so the white fill gives the image a
				// solid background.
				drawGraphics.FillRectangle( Brushes.White , 0, 0, this.Width, this.Height ); 
				// A null sender is fine because the handler never reads it.
				panel1_Paint(null, new PaintEventArgs(drawGraphics, ClientRectangle));
				bitMap.Save(file);
			}
		}


		#endregion

		private void BarCodeCtrl_Resize(object sender, System.EventArgs e)
		{
			panel1.Invalidate();		
		}		


	}
}
