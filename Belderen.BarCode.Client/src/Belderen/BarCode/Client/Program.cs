/*
 * Starts the Windows Forms application on BarCodeMain. If an exception escapes the message loop,
 * it logs it and shows a message built from the executable's product name and file version.
 */
using Belderen.BarCode.Client.Forms;
using Belderen.Logging;
using Belderen.Tools;
using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;

namespace Belderen.BarCode.Client
{
    static class Program
    {
        /// <summary>
        /// Uygulamanın ana girdi noktası
        /// </summary>
        [STAThread]
        static void Main()
        {
            try
            {


                // Both settings must be applied before any window is created, so they come before
                // Application.Run.
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new BarCodeMain());
            }
            catch (Exception ex)
            {
                // Product name and file version are read from the running assembly's file version
                // resource, and only after a failure.
                string appLocation = Assembly.GetExecutingAssembly().Location.ToString();
                string appVersion = FileVersionInfo.GetVersionInfo(appLocation).FileVersion.ToString();
                string appName = FileVersionInfo.GetVersionInfo(appLocation).ProductName.ToString();

                Log.Error(ex);
                SystemInfo.MainExceptionMessage("LorsaRix BarCode Client", appName, appVersion, string.Empty, ex);
            }

        }
    }
}
