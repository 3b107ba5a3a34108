/*
 * Runs the scanning window; any exception that escapes it is logged, then shown along with the
 * product name and file version read from this program's own file.
 */
using Belderen.Logging;
using Belderen.Tools;
using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;

namespace Belderen.Scan.Client
{
    static class Program
    {
        /// <summary>Runs the main window; a crash is logged and shown with the version.</summary>
        [STAThread]
        static void Main()
        {
            try
            {
                // Both settings must be made before the first window is created, because the
                // second call throws once one exists.
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new FormScan());
            }
            catch (Exception exp)
            {
                // Version details are read only after a failure.
                var exeFile = Assembly.GetExecutingAssembly().Location.ToString();
                var exeFileVersion = FileVersionInfo.GetVersionInfo(exeFile).FileVersion.ToString();
                var productName = FileVersionInfo.GetVersionInfo(exeFile).ProductName.ToString();
                Log.Error(exp);
                SystemInfo.MainExceptionMessage("LorsaRix Scan Client", productName, exeFileVersion, String.Empty, exp);
            }
        }
    }
}
