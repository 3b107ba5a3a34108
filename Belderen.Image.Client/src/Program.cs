/*
 * Runs the main form inside a guard. Any exception that escapes the message loop is logged and
 * then reported with the product name and file version read from the executable.
 */
using Belderen.Image.Client.Forms;
using Belderen.Logging;
using Belderen.Tools;
using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;

namespace Belderen.Image.Client
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            try
            {
                // don't move this line!
                // default fonts will be set.
                Application.EnableVisualStyles();
                // This must come before Application.Run creates the first window; calling it later
                // throws.
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new MainForm());
            }
            catch (Exception exp)
            {
                // Version details are read from the executing assembly's file only when startup or
                // the message loop fails.
                var exePath = Assembly.GetExecutingAssembly().Location.ToString();
                var Version = FileVersionInfo.GetVersionInfo(exePath).FileVersion.ToString();
                var ProductName = FileVersionInfo.GetVersionInfo(exePath).ProductName.ToString();
                Log.Error(exp);
                SystemInfo.MainExceptionMessage("LorsaRix Image Client", ProductName, Version, String.Empty, exp);
            }
        }
    }
}
