using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Alvovio.UI.Themes;

namespace Alvovio.UI.Controls
{
	/// <summary>
	/// The console's tile bar: its Items are stacked from the top, one is checked at a time, and
	/// a change of the checked tile raises TileCheckedChanged (for the tile unchecked, then for
	/// the one checked). The watermark is drawn at the bottom.
	/// </summary>
	public class PrimaryNavBar : Panel
	{
		public class TileCollection : CollectionBase
		{
			private PrimaryNavBar owner;

			internal TileCollection(PrimaryNavBar owner)
			{
				this.owner = owner;
			}

			public Tile this[int index]
			{
				get { return (Tile)List[index]; }
			}

			public int Add(Tile tile)
			{
				return List.Add(tile);
			}

			public void Remove(Tile tile)
			{
				List.Remove(tile);
			}

			public bool Contains(Tile tile)
			{
				return List.Contains(tile);
			}

			protected override void OnInsertComplete(int index, object value)
			{
				owner.AttachTile((Tile)value);
			}

			protected override void OnRemoveComplete(int index, object value)
			{
				owner.DetachTile((Tile)value);
			}

			protected override void OnClear()
			{
				foreach (Tile tile in InnerList)
				{
					owner.DetachTile(tile);
				}
			}
		}

		private TileCollection items;
		private Tile checkedTile = null;
		private Image watermark = null;
		private int scrollInterval = 62;
		private bool wrapTileText = true;

		public event TileCheckedChangedHandler TileCheckedChanged;

		public PrimaryNavBar()
		{
			items = new TileCollection(this);
			this.BackColor = Enterprise.Splitter.BackgroundColor;
			this.SetStyle(ControlStyles.ResizeRedraw, true);
		}

		[Browsable(false)]
		public TileCollection Items
		{
			get { return items; }
		}

		/// <summary>
		/// The checked tile, or null. Setting it checks that tile and unchecks the previous one.
		/// </summary>
		public Tile CheckedTile
		{
			get { return checkedTile; }
			set
			{
				if (value == checkedTile)
				{
					return;
				}
				Tile previous = checkedTile;
				checkedTile = value;
				if (previous != null)
				{
					previous.Button.Checked = false;
					OnTileCheckedChanged(new TileEventArgs(previous));
				}
				if (value != null)
				{
					value.Button.Checked = true;
					OnTileCheckedChanged(new TileEventArgs(value));
				}
			}
		}

		public Image Watermark
		{
			get { return watermark; }
			set
			{
				watermark = value;
				Invalidate();
			}
		}

		/// <summary>
		/// How far, in pixels, one step of the scroll buttons moves the tiles.
		/// </summary>
		public int ScrollInterval
		{
			get { return scrollInterval; }
			set
			{
				scrollInterval = value;
				this.VerticalScroll.SmallChange = value;
			}
		}

		/// <summary>
		/// Whether the bar scrolls when its tiles don't fit.
		/// </summary>
		public bool ShowScrollButtons
		{
			get { return AutoScroll; }
			set { AutoScroll = value; }
		}

		public bool WrapTileText
		{
			get { return wrapTileText; }
			set
			{
				wrapTileText = value;
				foreach (Tile tile in items)
				{
					tile.Button.AutoEllipsis = !value;
				}
			}
		}

		protected virtual void OnTileCheckedChanged(TileEventArgs e)
		{
			if (TileCheckedChanged != null)
			{
				TileCheckedChanged(this, e);
			}
		}

		internal void AttachTile(Tile tile)
		{
			tile.NavBar = this;
			tile.Button.AutoEllipsis = !wrapTileText;
			this.Controls.Add(tile.Button);
			// Docking lays out from the back of the z-order, so the newest tile, in front, goes to the bottom.
			tile.Button.BringToFront();
			if (tile.Button.Checked)
			{
				CheckedTile = tile;
			}
		}

		internal void DetachTile(Tile tile)
		{
			if (tile == checkedTile)
			{
				checkedTile = null;
				tile.Button.Checked = false;
			}
			tile.NavBar = null;
			this.Controls.Remove(tile.Button);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (watermark != null)
			{
				e.Graphics.DrawImage(watermark, 0, ClientSize.Height - watermark.Height, watermark.Width, watermark.Height);
			}
		}
	}
}
