using System.Windows.Forms;

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// The panel that holds the home page's status texts; it draws double-buffered so that the
	/// texts do not flicker when the status changes.
	/// </summary>
	public class PanelHomeStatusText : Panel
	{
		public PanelHomeStatusText()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
		}
	}
}
