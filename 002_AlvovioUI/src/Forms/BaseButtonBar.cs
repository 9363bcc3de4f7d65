using System;
using System.Drawing;
using System.Windows.Forms;

using Alvovio.UI.Themes;

namespace Alvovio.UI.Forms
{
	/// <summary>
	/// The button panel at the bottom of a BaseDialog.
	/// </summary>
	public class BaseButtonBar : Panel
	{
		public BaseButtonBar()
		{
			this.BackColor = Enterprise.BaseDialog.ButtonBarBackgroundColor;
			this.Dock = DockStyle.Bottom;
			this.Height = 40;
			this.Name = "BaseButtonBar";
		}

		/// <summary>
		/// With autoResize, the button grows to fit its text (large fonts, long translations)
		/// but never shrinks below the size it is given.
		/// </summary>
		public static void SetAutoResize508Button(Button button, bool autoResize)
		{
			button.AutoSizeMode = AutoSizeMode.GrowOnly;
			button.AutoSize = autoResize;
		}

		/// <summary>
		/// The same, called through a dialog's button bar (this.BaseButtonBar.SetAutoResize508Button).
		/// </summary>
		public void SetAutoResize508Button(ButtonBase button, bool autoResize)
		{
			button.AutoSize = autoResize;
			if (button is Button)
			{
				((Button)button).AutoSizeMode = AutoSizeMode.GrowOnly;
			}
		}

		/// <summary>
		/// With autoResize, the label grows in height whenever its font or text needs a taller
		/// line (large fonts); it never shrinks.
		/// </summary>
		public void SetAutoResize508Label(Label label, bool autoResize)
		{
			label.FontChanged -= new EventHandler(FitLabelHeight);
			label.TextChanged -= new EventHandler(FitLabelHeight);
			if (autoResize)
			{
				label.FontChanged += new EventHandler(FitLabelHeight);
				label.TextChanged += new EventHandler(FitLabelHeight);
			}
		}

		private static void FitLabelHeight(object sender, EventArgs e)
		{
			Label label = (Label)sender;
			if (label.PreferredHeight > label.Height)
			{
				label.Height = label.PreferredHeight;
			}
		}
	}
}
