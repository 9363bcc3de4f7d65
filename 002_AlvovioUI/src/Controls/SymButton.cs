using System;
using System.Windows.Forms;

using Alvovio.UI.Themes;

namespace Alvovio.UI.Controls
{
	/// <summary>
	/// The themed push button: its border is the theme's standard width, or the wider
	/// high-contrast width when the system runs in high contrast.
	/// </summary>
	public class SymButton : Button
	{
		public SymButton()
		{
			this.FlatAppearance.BorderSize = SystemInformation.HighContrast ? Theme.buttonBorderSizeHiContrast : Theme.buttonBorderSizeStandard;
		}
	}
}
