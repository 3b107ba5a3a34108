/*
 * Sorted list of scanned images keyed by int that writes each ScannedImage to a file in a save
 * folder, defaulting to the temp path with base name Scan and extension bmp.
 */
using System;
using System.Collections;
using System.Drawing.Imaging;
using System.IO;

namespace Belderen.Twain.TwainLib
{
	public class ScannedImages : SortedList
	{
		#region Private Variables
		private string    baseFileName = "Scan";
		private string    fileExtension = "bmp";
		private string    savePath = Path.GetTempPath();
		#endregion Private Variables

		~ScannedImages()
		{
			Clear();
		}

		#region Public Methods

		public bool SaveAllFiles()
		{
			string		filename;
			foreach (int index in Keys)
			{
				// An extension that already holds a dot is appended as is; otherwise a dot is
				// added, so key 0 gives Scan1.bmp.
				if(fileExtension.IndexOf(".") > -1)
				{
					filename = Path.Combine(savePath, String.Format("{0}{1}{2}", baseFileName, index+1, fileExtension));
				}
				else
				{
					filename = Path.Combine(savePath, String.Format("{0}{1}.{2}", baseFileName, index+1, fileExtension));
				}
				ScannedImage	scannedImage = this[index] as ScannedImage;
				if (scannedImage != null)
				{
					// Stops at the first failed save, and files already written stay on disk.
					if (!scannedImage.SaveToFile(filename))
						return false;
				}
			}
			return true;
		}
	
		public bool SaveAllFiles(string SavePath, string BaseFileName, string FileExtension)
		{
			savePath = SavePath;
			baseFileName = BaseFileName;
			fileExtension = FileExtension;
			return SaveAllFiles();
		}
		#endregion Public Methods
	}
}
