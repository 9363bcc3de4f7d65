/*
 * Shows a protection-status icon with a bold caption beneath it on a transparent panel. The
 * constructor fills a 128x128 image list with five images in a fixed order. SetStatus then maps a
 * status code to one of those images and a localized caption, and repaints. OnPaint centers the
 * icon and draws the small and large strings in rectangles below it.
 */
using System.Drawing;
using System.Text;
using Alvovio.VPro;
using Alvovio.Resources;
using System.Windows.Forms;

namespace Alvovio.VPro.VProUI
{
	public class PanelHomeStatus : Panel
	{
		public const int STATUS_PROTECTED			= 0;
		public const int STATUS_PARTIALLY_PROTECTED	= 1;
		public const int STATUS_NOT_PROTECTED		= 2;
		public const int STATUS_UNKNOWN				= 3;
		public const int STATUS_CALCULATING			= 4;
		public const int STATUS_IGNORED				= 5;


		/// <summary>
		/// Starts at -1, which matches none of the status constants, so the first SetStatus call
		/// with any of them always assigns an image and caption.
		/// </summary>
		int currentStatus = -1;

		private SolidBrush fontBrush = new SolidBrush(Color.FromArgb(64, 64, 64));
		private Font smallFont = new Font(Alvovio.UI.Themes.Enterprise.FontFamily, 8.5f, FontStyle.Bold);
		private Font largeFont = new Font(Alvovio.UI.Themes.Enterprise.FontFamily, 20, FontStyle.Bold);

		private System.Windows.Forms.ImageList m_statusImageList;
		private System.ComponentModel.IContainer components;
		private string smallString;
		private string largeString;

		Image statusImage;

		public PanelHomeStatus()
		{
			InitializeComponent();
			// LoadGraphics must run before SetStatus, because SetStatus reads the image list by
			// position.
			LoadGraphics();
			smallString = string.Empty;
			SetStatus(4);
		}

		/// <summary>
		/// The brush and fonts are released here, since Dispose(bool) only disposes the component
		/// container.
		/// </summary>
		~PanelHomeStatus()
		{
			if(fontBrush != null)
				fontBrush.Dispose();
			if(smallFont != null)
				smallFont.Dispose();
			if(largeFont != null)
				largeFont.Dispose();
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
				components.Dispose();

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.m_statusImageList = new System.Windows.Forms.ImageList(this.components);
			this.SuspendLayout();
			// 
			// m_statusImageList
			// 
			this.m_statusImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.m_statusImageList.ImageSize = new System.Drawing.Size(128, 128);
			this.m_statusImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// PanelHomeStatus
			// 
			this.BackColor = System.Drawing.Color.Transparent;
			this.ResumeLayout(false);

		}
		#region Methods
		/// <summary>
		/// Sets the current status.
		/// </summary>
		/// <param name="statusLevel"></param>
		public void SetStatus(int statusLevel)
		{
			// Repeating the current status skips the string lookup and the repaint.
			if(statusLevel != currentStatus)
			{
				currentStatus = statusLevel;
				switch(statusLevel)
				{
					case STATUS_CALCULATING:
						statusImage = m_statusImageList.Images[3];
						largeString = StringTable.GetString("HOME_PAGE_STATUS_CALCULATING");
						break;
					case STATUS_UNKNOWN:
						statusImage = m_statusImageList.Images[3];
						largeString = "";
						break;
					case STATUS_PROTECTED:
						statusImage = m_statusImageList.Images[0];
						largeString = StringTable.GetString("HOME_PAGE_STATUS_PROTECTED");
						break;
					case STATUS_PARTIALLY_PROTECTED:
						statusImage = m_statusImageList.Images[1];
						largeString = StringTable.GetString("HOME_PAGE_STATUS_PARTIALLY_PROTECTED");
						break;
					case STATUS_IGNORED:
						statusImage = m_statusImageList.Images[4];
						largeString = StringTable.GetString("UIM_IGNORED");
						break;
					// Any unlisted code, including STATUS_NOT_PROTECTED, gets the not-protected
					// image at index 2 and its caption.
					default:
						statusImage = m_statusImageList.Images[2];
						largeString = StringTable.GetString("HOME_PAGE_STATUS_NOT_PROTECTED");
						break;
				}
				this.Refresh();
			}
		}
		#endregion

		#region Event Handlers
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);

			int x = (this.Width - m_statusImageList.ImageSize.Width) / 2;
			int y = (this.Height - m_statusImageList.ImageSize.Height) / 2;

			// Measure the string to see how large it is.
			SizeF sizeLarge = e.Graphics.MeasureString(largeString, largeFont, this.Width - 10);
			
			// Left margin that centers the measured large caption; both text rectangles use it, so
			// they share one centered width.
			int largeStrSX = (int) ((this.Width - sizeLarge.Width) / 2);

			// Overwrites the icon's centered top to fit icon plus caption. For example, with
			// Height 400 and a caption height of 31, y starts as (400-128)/2 = 136, then becomes
			// (400-(136+100+31))/2 = 66, so the small text sits at 196 and the large text at 216.
			y = (this.Height - (y + 100 + (int) sizeLarge.Height)) / 2;

			Rectangle rcSmall = new Rectangle(largeStrSX, y + 130, this.Width - (largeStrSX * 2), 25);
			Rectangle rcLarge = new Rectangle(largeStrSX, y + 150, this.Width - (largeStrSX * 2), 100);

			e.Graphics.DrawImage(statusImage, x, y);

			e.Graphics.DrawString(smallString, smallFont, fontBrush, rcSmall);
			e.Graphics.DrawString(largeString, largeFont, fontBrush, rcLarge);
		}

		#endregion

		#region Private methods
		/// <summary>
		/// Load the graphics required for this panel.
		/// </summary>
		private void LoadGraphics()
		{
			// The order of these Add calls fixes indices 0 to 4, which SetStatus relies on.
			this.m_statusImageList.Images.Add(VProUI.Properties.Resources.status_good_128);
			this.m_statusImageList.Images.Add(VProUI.Properties.Resources.status_problem_128);
			this.m_statusImageList.Images.Add(VProUI.Properties.Resources.status_bad_128);
			this.m_statusImageList.Images.Add(VProUI.Properties.Resources.status_unknown_128);
			this.m_statusImageList.Images.Add(VProUI.Properties.Resources.noprotectionreqd_128);
		}
		#endregion
	}
}
