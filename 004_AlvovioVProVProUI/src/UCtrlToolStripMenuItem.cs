using System;
using System.Windows.Forms;

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// A context menu item that the task pane shows a copy of; clicking the copy clicks the item.
	/// </summary>
	public class UCtrlToolStripMenuItem : ToolStripMenuItem
	{
		public UCtrlToolStripMenuItem()
		{
		}

		public ToolStripMenuItem Clone()
		{
			ToolStripMenuItem clone = new UCtrlToolStripMenuItem();
			clone.Text = Text;
			clone.Image = Image;
			clone.Name = Name;
			clone.Enabled = Enabled;
			clone.Visible = Available;
			clone.ShortcutKeys = ShortcutKeys;
			clone.ToolTipText = ToolTipText;
			clone.Tag = Tag;
			clone.Click += delegate(object sender, EventArgs e) { this.OnClick(e); };
			return clone;
		}
	}
}
