using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Windows.Forms;


namespace Belderen.Twain.TwainLib
{
	public class ScannedImage
	{
		private Statics.BITMAPINFOHEADER	bmi;
		private IntPtr						bmpptr;
		private IntPtr						internalImagePtr;
		private PictureInfo					pictureInfo;
		private IntPtr						pixptr;
		private Rectangle	bmprect		= new Rectangle(0,0,0,0);
		private Size		maxSize	= Size.Empty;

		internal ScannedImage(int number, IntPtr img, PictureInfo PictureInfo)
		{
			bmpptr				= Statics.GlobalLock(img);
			pixptr				= GetPixelInfo(bmpptr);
			internalImagePtr	= img;
			pictureInfo			= PictureInfo;
			// bmi is filled only by GetPixelInfo above, so this assignment must come after that
			// call.
			pictureInfo.BitmapInfo	= bmi;
		}

		~ScannedImage()
		{
			// bmpptr and pixptr point into the block of internalImagePtr: it is unlocked and
			// freed once, and they are only cleared.
			if (internalImagePtr != IntPtr.Zero)
			{
				Twain.GlobalUnlock(internalImagePtr);
				Statics.GlobalFree(internalImagePtr);
				internalImagePtr = IntPtr.Zero;
			}
			if (bmpptr != IntPtr.Zero)
			{
				bmpptr = IntPtr.Zero;
			}	
			if (pixptr != IntPtr.Zero)
			{
				pixptr = IntPtr.Zero;
			}
		}



		public Bitmap GetBitmap(IntPtr windowHandle)
		{
			return GetBitmap(new Size(bmprect.Width, bmprect.Height), windowHandle);
		}


		public Bitmap GetBitmap(Size size, IntPtr windowHandle)
		{
			Graphics	windowGraphics	= Graphics.FromHwnd(windowHandle);
			IntPtr		windowHdc		= windowGraphics.GetHdc();
			IntPtr		memoryHdc		= Statics.CreateCompatibleDC(windowHdc);

			// create a new empty bitmap and obtain hbitmap instead of hdc from graphics
			// create original object and delete to save memory
			IntPtr hbmp  = new Bitmap(size.Width,  size.Height).GetHbitmap();

			// select new bitmap into memory hdc
			IntPtr oldbmp  = Statics.SelectObject(memoryHdc, hbmp);

			// the actual resizing and drawing of the image portion to the new bitmap
			Statics.StretchDIBits(memoryHdc, 
				0, 0, size.Width, size.Height,
				0, 0, bmprect.Width, bmprect.Height, pixptr, 
				bmpptr, 0, Statics.SRCCOPY);
	
			// select original object back into memory hdc
			Statics.SelectObject(memoryHdc, oldbmp);
			// only clean up afterwards to save time
			Statics.DeleteObject(oldbmp);
			// delete memory hdc
			Statics.DeleteDC(memoryHdc);
			// release hdc obtained from Graphics and dispose Graphics object to release file reference
			windowGraphics.ReleaseHdc(windowHdc);
			windowGraphics.Dispose();
			GC.Collect();
			GC.WaitForPendingFinalizers();
			// FromHbitmap copies the pixels into a new Bitmap, so the GDI bitmap can be deleted
			// right after.
			Bitmap imageResult = Bitmap.FromHbitmap(hbmp);
			Statics.DeleteObject(hbmp);

			return imageResult;
		}

		public Bitmap GetBitmapOriginalSize(IntPtr windowHandle)
		{
			// Scales to 96 dpi screen size with integer division; e.g. 2480 pixels at 300 dpi
			// gives 2480*96/300 = 793. A zero resolution throws DivideByZeroException.
			return GetBitmap(new Size((bmprect.Width*96/pictureInfo.ResolutionX),(bmprect.Height*96/pictureInfo.ResolutionY)),windowHandle);
		}

		public Bitmap GetBitmapSameLength(int size, IntPtr windowHandle, Color backColor)
		{
			// The smaller ratio keeps the whole image inside the square; e.g. 2000x1000 into 500
			// gives ratio 0.25, drawn as 500x250.
			double ratioWidth	= ((double)size)/((double)bmprect.Width);
			double ratioHeight	= ((double)size)/((double)bmprect.Height);
			double ratio		= ratioWidth<=ratioHeight ? ratioWidth : ratioHeight;

			Graphics windowGraphics	= Graphics.FromHwnd(windowHandle);
			IntPtr windowHdc		= windowGraphics.GetHdc();
			IntPtr memoryHdc		= Statics.CreateCompatibleDC(windowHdc);

			// create a new empty bitmap and obtain hbitmap instead of hdc from graphics
			// create original object and delete to save memory
			IntPtr hbmp  = new Bitmap(size, size).GetHbitmap();

			// select new bitmap into memory hdc
			IntPtr oldbmp  = Statics.SelectObject(memoryHdc, hbmp);
			// the actual resizing and drawing of the image portion to the new bitmap
			Statics.StretchDIBits(memoryHdc, 
				0, 0, (int)(bmprect.Width*ratio), (int)(bmprect.Height*ratio),0, 0, 
				bmprect.Width, bmprect.Height, pixptr,bmpptr, 0, Statics.SRCCOPY);

			// release hdc obtained from Graphics and dispose Graphics object to release file reference
			windowGraphics.ReleaseHdc(windowHdc);
			windowGraphics.Dispose();
			// setup graphics
			Graphics gr = Graphics.FromHdc(memoryHdc);
			// Covers the strip the image leaves uncovered, below it or to its right; in the
			// example that is (0,250,500,250).
			Rectangle r = ratioWidth<=ratioHeight ? 
				new Rectangle(0,(int)(bmprect.Height*ratio), size, (size-(int)(bmprect.Height*ratio))) : new Rectangle((int)(bmprect.Width*ratio), 0, (size-(int)(bmprect.Width*ratio)), size);
			gr.FillRectangle(new SolidBrush(backColor), r);
			Region	rRegion		= new Region(r);
			gr.SetClip(rRegion, CombineMode.Replace);
			gr.Dispose();

			Statics.SelectObject(memoryHdc, oldbmp);
			Statics.DeleteObject(oldbmp);
			Statics.DeleteDC(memoryHdc);
			GC.Collect();
			GC.WaitForPendingFinalizers();
			Bitmap imageResult = Bitmap.FromHbitmap(hbmp);
			Statics.DeleteObject(hbmp);
			return imageResult;

		}

		private IntPtr GetPixelInfo(IntPtr bmpptr)
		{
			bmi  = new Statics.BITMAPINFOHEADER();
			Marshal.PtrToStructure(bmpptr, bmi);
			bmprect.X = bmprect.Y = 0;
			bmprect.Width	= bmi.biWidth;
			bmprect.Height	= bmi.biHeight;

			// Uncompressed DIBs may report 0 here; rows are padded to 4 bytes. E.g. width 100 at
			// 24 bits gives (2400+31)&~31 = 2432 bits = 304 bytes per row.
			if (bmi.biSizeImage == 0)
				bmi.biSizeImage = ((((bmi.biWidth * bmi.biBitCount) + 31) & ~31) >> 3) * bmi.biHeight;

			// A colour table of biClrUsed entries, or 2^bitcount entries at 8 bits or less when it
			// is 0, with 4 bytes per entry.
			int cols = bmi.biClrUsed;
			if (cols == 0 && (bmi.biBitCount <= 8))
				cols = (1 << bmi.biBitCount);

			// Pixels follow the header and colour table; e.g. 8 bits with a 40-byte header start
			// at 40 + 256*4 = 1064 bytes in.
			return (IntPtr)((cols * 4) + bmi.biSize + (long)bmpptr);
		}

		public bool SaveToFile(string fileName)
		{
			return BELDERENImageLib.Gdip.SaveDIBAs(fileName, this.bmpptr, this.pixptr);
		}
		public PictureInfo PictureInfo
		{
			get{return pictureInfo;}
		}
	}
}
