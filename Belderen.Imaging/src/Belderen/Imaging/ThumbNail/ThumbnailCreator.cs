/*
 * Returns a thumbnail of the requested size, or null on failure, and disposes the source image
 * either way.
 */
using System;
using System.Drawing;

namespace Belderen.Imaging.ThumbNail
{
	public class ThumbnailCreator
	{
		public Image Create(Image originalImage, int width, int height)
		{
			try {
				return (originalImage.GetThumbnailImage(width, height, null, IntPtr.Zero));
			} catch {
				return null;
			} finally {
				originalImage?.Dispose();
			}
		}
	}
}
