using System;
using System.Runtime.InteropServices;

namespace Belderen.Twain.TwainLib
{
	public class Statics
	{
		/// <summary>
		/// Raster operation for a straight source copy, passed as dwRop to StretchDIBits.
		/// </summary>
		public const int		SRCCOPY = 13369376;
	
		[DllImport("User32.dll")]
		public static extern IntPtr GetDC(IntPtr hWnd);
		[DllImport("User32.dll")]
		public static extern IntPtr GetWindowDC(IntPtr hWnd);

		[DllImport("User32.dll")]
		public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

		[DllImport("gdi32.dll")]
		internal static extern IntPtr CreateCompatibleBitmap(IntPtr hdc, int nWidth, int nHeight);

		[DllImport("gdi32.dll")]
		internal static extern IntPtr CreateCompatibleDC(IntPtr hdc);

		[DllImport("gdi32.dll")]
		internal static extern bool DeleteDC(IntPtr hdc);

		[DllImport("gdi32.dll")]
		internal static extern bool DeleteObject(IntPtr hgdiobj);


		/// <summary>
		/// An iUsage of 0 (DIB_RGB_COLORS) means the colour table holds RGB values. Returns the
		/// number of scan lines copied, or 0 on failure.
		/// </summary>
		[DllImport("gdi32.dll")]
		internal static extern int StretchDIBits(
			IntPtr hdc,                       // handle to DC
			int XDest,                  // x-coord of destination upper-left corner
			int YDest,                  // y-coord of destination upper-left corner
			int nDestWidth,             // width of destination rectangle
			int nDestHeight,            // height of destination rectangle
			int XSrc,                   // x-coord of source upper-left corner
			int YSrc,                   // y-coord of source upper-left corner
			int nSrcWidth,              // width of source rectangle
			int nSrcHeight,             // height of source rectangle
			IntPtr bitsptr,             // bitmap data pointer
			IntPtr bmiptr,              // bitmap info pointer
			int iUsage,                 // options
			int dwRop                   // raster operation code
			);



		internal static IntPtr GlobalFree(IntPtr handle) { return Twain.GlobalFree(handle); }

		/// <summary>
		/// Turns a global memory handle into a pointer to the first byte of its block.
		/// Both go through Twain, whose memory the source hands its scans in.
		/// </summary>
		internal static IntPtr GlobalLock(IntPtr handle) { return Twain.GlobalLock(handle); }
		/// <summary>
		/// Pack=2 and the field order match the Win32 40-byte BITMAPINFOHEADER. It is a class so
		/// that Marshal.PtrToStructure can fill an existing instance.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack=2)] 
		public class BITMAPINFOHEADER 
		{
			public int biSize			= 0;
			public int biWidth			= 0;
			public int biHeight			= 0;
			public short biPlanes		= 0;
			public short biBitCount		= 0;
			public int biCompression	= 0;
			public int biSizeImage		= 0;
			public int biXPelsPerMeter	= 0;
			public int biYPelsPerMeter	= 0;
			public int biClrUsed		= 0;
			public int biClrImportant	= 0;
		}


		[DllImport("gdi32.dll")] internal static extern IntPtr SelectObject(IntPtr hdc, IntPtr hgdiobj);
	}

}
