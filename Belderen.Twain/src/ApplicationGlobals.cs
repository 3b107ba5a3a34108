/*
 * Keeps a documents folder under the application's startup directory, building its path, creating
 * it and deleting its files.
 */
using System.Windows.Forms;

namespace Belderen.Twain
{
    public class ApplicationGlobals
    {
        const string document = "documents";

        public static string GetDocumentPath()
        {
            return System.IO.Path.Combine(Application.StartupPath, document);
        }

        public static void InitDocumentPath()
        {
            // Creating an existing folder does nothing, so repeated calls are allowed.
            System.IO.Directory.CreateDirectory(System.IO.Path.Combine(Application.StartupPath, document));
        }

        public static void ClearDocumentFiles()
        {
            // Only top-level files are removed, and a missing folder throws, so call
            // InitDocumentPath first.
            foreach(var item in System.IO.Directory.GetFiles(GetDocumentPath()))
            {
                System.IO.File.Delete(item);
            }
        }
    }
}
