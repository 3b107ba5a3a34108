/*
 * Resolves a documents folder beside the running executable, creates it and empties it.
 * InitDocumentPath should run before ClearDocumentFiles, because listing a missing folder throws.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Belderen.Image.Client
{
    public class ApplicationGlobals
    {
        const string document = "documents";

        public static String AppName { get { return "ImageClient"; } }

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
            // Only files directly in the folder are deleted; subfolders and their contents stay.
            foreach (var file in Directory.GetFiles(GetDocumentPath()))
                File.Delete(file);
        }
    }
}
