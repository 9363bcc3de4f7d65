using System;

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// The list item and sub item under the mouse (-1 where there is none).
	/// </summary>
	public class ItemHitTestEventArgs : EventArgs
	{
		public int Item { get; set; }
		public int SubItem { get; set; }
	}
}
