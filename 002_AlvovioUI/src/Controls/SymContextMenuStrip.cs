/*
 * Gives a context menu strip the enterprise data font and lets a designer container hold it as a
 * component.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Alvovio.UI.Themes;

namespace Alvovio.UI.Controls
{
	/// <summary>
	/// The themed context menu: the theme's font.
	/// </summary>
	public class SymContextMenuStrip : ContextMenuStrip
	{
		public SymContextMenuStrip()
		{
			this.Font = Enterprise.GetEnterpriseFont(Enterprise.DEFAULT_DATA_FONT_POINT_SIZE, System.Drawing.FontStyle.Regular);
		}

		/// <summary>
		/// Runs the parameterless constructor first, so the font is set before joining.
		/// </summary>
		public SymContextMenuStrip(IContainer container) : this()
		{
			container.Add(this);
		}
	}
}
