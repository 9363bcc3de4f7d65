using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Alvovio.UI.Themes;

namespace Alvovio.UI.Controls
{
	public delegate void TileCheckedChangedHandler(object sender, TileEventArgs e);

	/// <summary>
	/// One tile of a PrimaryNavBar: an image over a text. At most one tile of a bar is checked;
	/// checking a tile (by a click or through Checked) unchecks the bar's other tile and raises
	/// the bar's TileCheckedChanged for both.
	/// </summary>
	public class Tile : Component
	{
		internal readonly CheckBox Button;
		internal PrimaryNavBar NavBar;

		public Tile(string text, ImageList imageList, int imageIndex)
		{
			this.Button = new CheckBox();
			this.Button.Appearance = Appearance.Button;
			this.Button.AutoCheck = false;
			this.Button.Dock = DockStyle.Top;
			this.Button.FlatStyle = FlatStyle.Flat;
			this.Button.FlatAppearance.BorderSize = 0;
			this.Button.FlatAppearance.CheckedBackColor = Enterprise.Splitter.RolloverColor;
			this.Button.Font = Enterprise.GetEnterpriseFont(Enterprise.DEFAULT_DATA_FONT_POINT_SIZE, FontStyle.Regular);
			this.Button.Height = 72;
			this.Button.ImageAlign = ContentAlignment.TopCenter;
			this.Button.TextAlign = ContentAlignment.BottomCenter;
			this.Button.ImageList = imageList;
			this.Button.ImageIndex = imageIndex;
			this.Button.Text = text;
			this.Button.Tag = this;
			this.Button.Click += new EventHandler(Button_Click);
		}

		public string Text
		{
			get { return Button.Text; }
			set { Button.Text = value; }
		}

		public bool Enabled
		{
			get { return Button.Enabled; }
			set { Button.Enabled = value; }
		}

		public bool Checked
		{
			get { return Button.Checked; }
			set
			{
				if (value == Button.Checked)
				{
					return;
				}
				if (NavBar != null)
				{
					NavBar.CheckedTile = value ? this : null;
				}
				else
				{
					Button.Checked = value;
				}
			}
		}

		private void Button_Click(object sender, EventArgs e)
		{
			Checked = true;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				Button.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
