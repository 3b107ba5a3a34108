/*
 * Starts the Windows Forms application with MainForm and catches any exception that escapes the
 * message loop, logging it and showing a message with the product name and file version read from
 * the running assembly.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection;

// Logging
using Belderen.Logging;
// General Library Tools
using Belderen.Tools;

namespace Belderen.OCR.Client
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            try
            {
                Application.EnableVisualStyles();
                // This must run before any window is created, so it precedes creating MainForm.
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new MainForm());
            }
            catch (Exception ex)
            {
                // Version details are read only on failure, from the assembly file's version
                // resource.
                string path = Assembly.GetExecutingAssembly().Location.ToString();
                string assemblyVersion = FileVersionInfo.GetVersionInfo(path).FileVersion.ToString();
                string assemblyApplicationName = FileVersionInfo.GetVersionInfo(path).ProductName.ToString();

                Log.Error(ex);
                SystemInfo.MainExceptionMessage("LorsaRix OCR Client", assemblyApplicationName, assemblyVersion, string.Empty, ex);
            }
        }
    }
}
