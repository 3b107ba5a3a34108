/*
 * Keeps the application's name and a "documents" folder next to the executable, with methods that
 * build its path, create it and delete its files.
 */
using System.IO;
using System.Windows.Forms;

namespace Belderen.BarCode.Client
{
    public class ApplicationGlobals
    {
        private const string document = "documents";

        public static string AppName
        {
            get { return "BarCodeClient"; }
        }

        public static string GetDocumentPath()
        {
            return Path.Combine(Application.StartupPath, document);
        }

        public static void InitDocumentPath()
        {
            // CreateDirectory does not fail when the folder already exists, so repeated calls are
            // fine.
            Directory.CreateDirectory(Path.Combine(Application.StartupPath, document));
        }
        public static void ClearDocumentFiles()
        {
            // Only top-level files are deleted and subfolders stay. The folder must exist first,
            // since GetFiles throws when it is missing.
            foreach (string file in Directory.GetFiles(GetDocumentPath()))
                File.Delete(file);
        }
    }
}
