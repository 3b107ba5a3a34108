/*
 * Holds three short scan settings starting at 1, 1 and 96; LoadSettings resets them to those same
 * values and SaveSettings does nothing.
 */
namespace Belderen.Twain.Configuration
{
	public class TwainSettings
	{
		private short _ShowUI=1;
		private short _ModalUI=1;
		private short _dpi=96;

		public void LoadSettings()
		{
			_ShowUI = 1;
			_ModalUI = 1;
			_dpi = 96;
		}

		public void SaveSettings()
		{
		}
	
		public short ShowUI
		{
			get{return  _ShowUI;}
			set{_ShowUI = value;}
		}
		public short ModalUI
		{
			get{return  _ModalUI;}
			set{_ModalUI = value;}
		}

		public short Dpi
		{
			get{return  _dpi;}
			set{_dpi = value;}
		}
	}
}
