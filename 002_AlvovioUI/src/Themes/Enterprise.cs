using System;
using System.Drawing;

namespace Alvovio.UI.Themes
{
	/// <summary>
	/// The Enterprise theme: the fonts and colours that the dialogs, wizards and pages read.
	/// With UseSystemColors set, controls keep the colours set through the designer.
	/// </summary>
	public class Enterprise : Theme
	{
		public const float DEFAULT_DATA_FONT_POINT_SIZE = 8.25F;

		public enum LogoSize
		{
			Size91 = 91,
			Big = 128,
		}

		private static string fontFamily = "Tahoma";
		private static bool useSystemColors = false;
		private static Icon titleBarIcon = null;

		public static string FontFamily
		{
			get { return fontFamily; }
			set { fontFamily = value; }
		}

		public static bool UseSystemColors
		{
			get { return useSystemColors; }
			set { useSystemColors = value; }
		}

		/// <summary>
		/// Icon shown in the title bar of the theme's dialogs; null keeps each form's own icon.
		/// </summary>
		public static Icon TitleBarIcon
		{
			get { return titleBarIcon; }
			set { titleBarIcon = value; }
		}

		public static Color CanvasColor
		{
			get { return Color.FromArgb(241, 243, 248); }
		}

		public static Font GetEnterpriseFont(float pointSize, FontStyle style)
		{
			return new Font(FontFamily, pointSize, style);
		}

		public static Font GetEnterpriseFont(FontStyle style)
		{
			return GetEnterpriseFont(DEFAULT_DATA_FONT_POINT_SIZE, style);
		}

		/// <summary>
		/// The font at the given size scaled by the screen's magnification (its DPI over 96).
		/// </summary>
		public static Font GetMagnifiedFont(string family, float pointSize, FontStyle style)
		{
			return new Font(family, pointSize * Magnification, style);
		}

		private static float Magnification
		{
			get
			{
				try
				{
					using (Bitmap b = new Bitmap(1, 1))
					using (Graphics g = Graphics.FromImage(b))
					{
						// A bitmap reports the screen resolution on Windows; anything under 96 is
						// read as no magnification.
						return Math.Max(1F, g.DpiX / 96F);
					}
				}
				catch (Exception)
				{
					return 1F;
				}
			}
		}

		/// <summary>
		/// A blank product logo of the requested size, in the canvas colour.
		/// </summary>
		public static Image GetProductLogo(LogoSize size)
		{
			int side = (int)size;
			Bitmap logo = new Bitmap(side, side);
			using (Graphics g = Graphics.FromImage(logo))
			{
				g.Clear(CanvasColor);
			}
			return logo;
		}

		public static class BaseDialog
		{
			public static Color ContentAreaBackgroundColor
			{
				get { return useSystemColors ? SystemColors.Control : Color.FromArgb(245, 246, 250); }
			}

			public static Color ButtonBarBackgroundColor
			{
				get { return useSystemColors ? SystemColors.Control : Color.FromArgb(225, 228, 238); }
			}
		}

		public static class RandomAccessDialog
		{
			public static Font PageListFont
			{
				get { return GetEnterpriseFont(DEFAULT_DATA_FONT_POINT_SIZE, FontStyle.Regular); }
			}

			public static Color PageListBoxBackgroundColor
			{
				get { return useSystemColors ? SystemColors.Window : Color.FromArgb(225, 228, 238); }
			}

			public static Color PageListBoxTextColor
			{
				get { return SystemColors.WindowText; }
			}

			public static Color PageListBoxHighlightColor
			{
				get { return SystemColors.Highlight; }
			}

			public static Color PageListBoxHighlightTextColor
			{
				get { return SystemColors.HighlightText; }
			}

			public static Color PageListBoxHighlightNotFocusedColor
			{
				get { return SystemColors.ControlDark; }
			}
		}

		public static class RandomAccessDialogPage
		{
			public static Color BackColor
			{
				get { return useSystemColors ? SystemColors.Window : Color.White; }
			}
		}

		public static class Wizards
		{
			public static Color BackColor
			{
				get { return useSystemColors ? SystemColors.Window : Color.White; }
			}
		}

		public static class DataGridView
		{
			public static Color BackgroundColor
			{
				get { return Color.White; }
			}

			public static Color AlternatingBackColor
			{
				get { return Color.FromArgb(241, 243, 248); }
			}
		}

		public static class Splitter
		{
			public static Color BackgroundColor
			{
				get { return Color.FromArgb(225, 228, 238); }
			}

			public static Color RolloverColor
			{
				get { return Color.FromArgb(198, 204, 224); }
			}
		}
	}
}
