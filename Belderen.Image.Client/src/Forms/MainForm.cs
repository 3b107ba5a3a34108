using Belderen.Imaging;

namespace Belderen.Image.Client.Forms
{
	/// <summary>
	/// The image client's main window: the image viewer PictureForm, shown after the settings are
	/// loaded and, when 'show logo' is on, the splash.
	/// </summary>
	public class MainForm : PictureForm
	{
		private const string _key = "YOUR-PRODUCT-KEY";

		public MainForm()
		{
			// Wide enough for the whole menu bar (English or German), which Mono does not wrap.
			ClientSize = new System.Drawing.Size(1000, 700);
			Settings settings = new Settings();
			settings.LoadSettings();
			if (settings.ShowLogo)
				new ShowLogo(_key).ShowVersion();
		}//MainForm
	}
}
