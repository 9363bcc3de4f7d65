using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Alvovio.UI.Controls
{
	/// <summary>
	/// The main window's status bar: the status text at the left, the brand image at the right
	/// (BrandImageTransparencyKey drawn transparent), and WidthAdjust pixels kept free beside the
	/// image for the caller's own controls. The last MaxHistory texts show as its tooltip.
	/// </summary>
	public class StatusBar : Control
	{
		private Image brandImage = null;
		private Color brandImageTransparencyKey = Color.Empty;
		private int widthAdjust = 0;
		private int maxHistory = 10;
		private ArrayList history = new ArrayList();
		private ToolTip toolTip = new ToolTip();

		public StatusBar()
		{
			this.Dock = DockStyle.Bottom;
			this.Height = 22;
			this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
		}

		public Image BrandImage
		{
			get { return brandImage; }
			set
			{
				brandImage = value;
				Invalidate();
			}
		}

		public Color BrandImageTransparencyKey
		{
			get { return brandImageTransparencyKey; }
			set
			{
				brandImageTransparencyKey = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Width kept free at the right, beside the brand image.
		/// </summary>
		public int WidthAdjust
		{
			get { return widthAdjust; }
			set
			{
				widthAdjust = value;
				Invalidate();
			}
		}

		/// <summary>
		/// How many of the latest status texts the tooltip shows.
		/// </summary>
		public int MaxHistory
		{
			get { return maxHistory; }
			set
			{
				maxHistory = value;
				TrimHistory();
			}
		}

		protected override void OnTextChanged(EventArgs e)
		{
			if (Text != null && Text.Length > 0)
			{
				history.Insert(0, DateTime.Now.ToLongTimeString() + "  " + Text);
				TrimHistory();
				toolTip.SetToolTip(this, string.Join(Environment.NewLine, (string[])history.ToArray(typeof(string))));
			}
			Invalidate();
			base.OnTextChanged(e);
		}

		private void TrimHistory()
		{
			while (history.Count > Math.Max(0, maxHistory))
			{
				history.RemoveAt(history.Count - 1);
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			int right = ClientSize.Width - widthAdjust;
			if (brandImage != null)
			{
				right -= brandImage.Width;
				Rectangle dest = new Rectangle(ClientSize.Width - brandImage.Width, (ClientSize.Height - brandImage.Height) / 2, brandImage.Width, brandImage.Height);
				using (System.Drawing.Imaging.ImageAttributes attributes = new System.Drawing.Imaging.ImageAttributes())
				{
					if (brandImageTransparencyKey != Color.Empty)
					{
						attributes.SetColorKey(brandImageTransparencyKey, brandImageTransparencyKey);
					}
					e.Graphics.DrawImage(brandImage, dest, 0, 0, brandImage.Width, brandImage.Height, GraphicsUnit.Pixel, attributes);
				}
			}
			Rectangle textBounds = new Rectangle(4, 0, Math.Max(0, right - 4), ClientSize.Height);
			TextRenderer.DrawText(e.Graphics, Text, Font, textBounds, ForeColor,
				TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				toolTip.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
