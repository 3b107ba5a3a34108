/*
 * Manages a documents folder under the application's startup directory; InitDocumentPath must
 * create it before ClearDocumentFiles runs, since listing files in a missing folder throws.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Belderen.OCR.Client
{
	public class ApplicationGlobals
	{
		#region Constants and Member Variables
		const string document = "documents";
		
		#endregion


		public static string AppName
		{
			get
			{
				return "OCRClient";
			}
		}

		public static String GetDocumentPath()
		{
			return Path.Combine(Application.StartupPath, document);
		}

		public static void InitDocumentPath()
		{
			Directory.CreateDirectory(Path.Combine(Application.StartupPath, document));
		}

		public static void ClearDocumentFiles()
		{
			// Only top-level files are deleted; subfolders and their contents stay.
			foreach (string orphanFile in Directory.GetFiles(GetDocumentPath()))
				File.Delete(orphanFile);
		}
	}
}
