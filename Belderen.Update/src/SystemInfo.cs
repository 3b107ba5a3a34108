using System;
using System.Windows.Forms;

namespace Belderen.Tools
{
	/// <summary>
	/// The programs' crash handler.
	/// </summary>
	public static class SystemInfo
	{
		/// <summary>
		/// Shows an exception that ended the program in an ErrorForm captioned <paramref name="caption"/>,
		/// from which the user can send it as an error report.
		/// </summary>
		public static void MainExceptionMessage(string caption, string product, string version, string text, Exception exception)
		{
			using (ErrorForm form = new ErrorForm(exception, text, version, product, Application.ExecutablePath))
			{
				form.Text = caption;
				form.ShowDialog();
			}
		}
	}
}
