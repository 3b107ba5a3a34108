/*
 * Replaces page-up and page-down steps with ValLargeChange, clamping at 0 and Maximum -
 * LargeChange; other messages go to the base handler.
 */
using System.Windows.Forms;

namespace Belderen.Imaging.MultiImageViewer
{
	public class MyVScrollBar : VScrollBar
	{
		protected int valLargeChange;

		public int ValLargeChange
		{ 
			get { return valLargeChange; }
			set { valLargeChange = value; }
		}

		protected override void WndProc(ref Message m)
		{
			const int SB_PAGEUP = 2, SB_PAGEDOWN = 3;
			const int WM_VSCROLL = 0x115;

			if (m.Msg == WM_VSCROLL)
				switch ((short)(int)m.WParam)
				{
					case SB_PAGEUP:
						if ((Value - valLargeChange) > 0)
							Value -= valLargeChange;
						else
							Value = 0;
						break;
					case SB_PAGEDOWN:
						// Example: Value 100, ValLargeChange 50, LargeChange 20, Maximum 160 gives
						// 170, not below 160, so Value becomes 140.
						if ((Value + valLargeChange + this.LargeChange) < this.Maximum)
							Value += valLargeChange;
						else
							Value = this.Maximum - this.LargeChange;
						break;
					default:
						base.WndProc(ref m);
						break;
				}
			else
				base.WndProc(ref m);
		}
	}
}
