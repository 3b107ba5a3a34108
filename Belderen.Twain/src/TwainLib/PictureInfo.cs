/*
 * Keeps a scanned image's X and Y resolution, taken from TwImageInfo when it is built, and its
 * bitmap header; setting BitmapInfo also derives the byte, kilobyte and megabyte sizes and the bit
 * depth.
 */
using Belderen.Twain.TwainLib;

namespace Belderen.Twain.TwainLib
{
	public class PictureInfo
	{
		private Statics.BITMAPINFOHEADER	bmi;
		private short						pixelDepth;
		private int							resolutionX;
		private int							resolutionY;
		public PictureInfo(TwImageInfo imageInfo)
		{
			resolutionX = imageInfo.XResolution;
			resolutionY = imageInfo.YResolution;
		}

		~PictureInfo()
		{
			bmi = null;
		}
		public Statics.BITMAPINFOHEADER BitmapInfo
		{
			get{return bmi;}
			set
			{
				bmi		= value;
				sizeImage = value.biSizeImage;
				// Both steps divide by 1024, so a biSizeImage of 2097152 gives 2048.0 KB and 2.0
				// MB.
				sizeImageKb = sizeImage / 1024.0;
				sizeImageMb = sizeImageKb / 1024.0;
				pixelDepth = value.biBitCount;
			}
		}
		// size in bytes
		private int    sizeImage;
		public int		ImageSizeByte
		{
			get{return sizeImage;}
		}
		// size in kbytes (MBytes)
		private double		sizeImageKb;
		public double	ImageSizeKByte
		{
			get{return sizeImageKb;}
		}
		private double		sizeImageMb;
		public double	ImageSizeMByte
		{
			get{return sizeImageMb;}
		}
		public int			ResolutionX
		{
			get{return resolutionX;}
		}
		public int			ResolutionY
		{
			get{return resolutionY;}
		}
	}
}
