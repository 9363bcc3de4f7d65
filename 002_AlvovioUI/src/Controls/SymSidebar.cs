using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;

using Alvovio.UI.Forms;
using Alvovio.UI.Themes;

namespace Alvovio.UI.Controls
{
	/// <summary>
	/// A task sidebar: groups stacked from the top, each with a title bar that folds its items
	/// away. Which groups are folded is saved under SettingsKey when the sidebar goes (if
	/// SaveSettings) and read back by LoadComponentSettings.
	/// </summary>
	public class SymSidebar : Panel, IPersistComponentSettings
	{
		private ArrayList groups = new ArrayList();
		private bool saveSettings = false;
		private string settingsKey = "";

		public SymSidebar()
		{
			this.AutoScroll = true;
		}

		public bool SaveSettings
		{
			get { return saveSettings; }
			set { saveSettings = value; }
		}

		public string SettingsKey
		{
			get { return settingsKey; }
			set { settingsKey = value; }
		}

		/// <summary>
		/// Adds a group under the ones already there.
		/// </summary>
		public SymSidebarGroup AddGroup(string title, string name)
		{
			SymSidebarGroup group = new SymSidebarGroup(title, name);
			groups.Add(group);
			this.Controls.Add(group);
			// Docked controls stack from the last added, so the newest group goes to the bottom.
			group.SendToBack();
			if (foldedGroups.Contains(GroupKey(groups.Count - 1)))
			{
				group.Collapsed = true;
			}
			return group;
		}

		private ArrayList foldedGroups = new ArrayList();

		private string GroupKey(int index)
		{
			return "Collapsed" + index.ToString();
		}

		private string StoreKey
		{
			get { return (settingsKey != null && settingsKey.Length > 0) ? settingsKey : GetType().FullName; }
		}

		public void LoadComponentSettings()
		{
			Hashtable values = SettingsStore.Read(StoreKey);
			foldedGroups.Clear();
			foreach (DictionaryEntry de in values)
			{
				if ((string)de.Value == bool.TrueString)
				{
					foldedGroups.Add(de.Key);
				}
			}
			for (int i = 0; i < groups.Count; i++)
			{
				((SymSidebarGroup)groups[i]).Collapsed = foldedGroups.Contains(GroupKey(i));
			}
		}

		public void SaveComponentSettings()
		{
			Hashtable values = new Hashtable();
			for (int i = 0; i < groups.Count; i++)
			{
				values[GroupKey(i)] = ((SymSidebarGroup)groups[i]).Collapsed.ToString();
			}
			SettingsStore.Write(StoreKey, values);
		}

		public void ResetComponentSettings()
		{
			foldedGroups.Clear();
			foreach (SymSidebarGroup group in groups)
			{
				group.Collapsed = false;
			}
			SettingsStore.Write(StoreKey, new Hashtable());
		}

		protected override void OnHandleDestroyed(EventArgs e)
		{
			if (saveSettings && !RecreatingHandle)
			{
				SaveComponentSettings();
			}
			base.OnHandleDestroyed(e);
		}
	}

	/// <summary>
	/// One group of a SymSidebar: a title bar over the group's items (Nodes), which sit in
	/// TreeControl.
	/// </summary>
	public class SymSidebarGroup : Panel
	{
		private Label lblTitle;
		private SymSidebarCollapseButton collapseButton;
		private Panel treeControl;
		private ArrayList nodes = new ArrayList();
		private bool collapsed = false;

		internal SymSidebarGroup(string title, string name)
		{
			this.Name = name;
			this.Dock = DockStyle.Top;
			this.AutoSize = true;
			this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.Padding = new Padding(4, 4, 4, 8);

			treeControl = new Panel();
			treeControl.Dock = DockStyle.Top;
			treeControl.AutoSize = true;
			treeControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			treeControl.BackColor = Color.White;
			treeControl.Padding = new Padding(4);

			collapseButton = new SymSidebarCollapseButton();
			collapseButton.Dock = DockStyle.Right;
			collapseButton.Width = 20;
			collapseButton.Orientation = OrientationType.Up;
			collapseButton.Click += new EventHandler(CollapseButton_Click);

			lblTitle = new Label();
			lblTitle.Dock = DockStyle.Fill;
			lblTitle.Font = Enterprise.GetEnterpriseFont(Enterprise.DEFAULT_DATA_FONT_POINT_SIZE, FontStyle.Bold);
			lblTitle.Text = title;
			lblTitle.TextAlign = ContentAlignment.MiddleLeft;

			Panel titleBar = new Panel();
			titleBar.BackColor = Enterprise.Splitter.BackgroundColor;
			titleBar.Dock = DockStyle.Top;
			titleBar.Height = 22;
			titleBar.Controls.Add(lblTitle);
			titleBar.Controls.Add(collapseButton);

			this.Controls.Add(treeControl);
			this.Controls.Add(titleBar);
		}

		/// <summary>
		/// The group's items, in the order they were added.
		/// </summary>
		public IList Nodes
		{
			get { return nodes; }
		}

		/// <summary>
		/// The control that shows the items.
		/// </summary>
		public Control TreeControl
		{
			get { return treeControl; }
		}

		internal bool Collapsed
		{
			get { return collapsed; }
			set
			{
				collapsed = value;
				treeControl.Visible = !value;
				collapseButton.Orientation = value ? OrientationType.Down : OrientationType.Up;
				collapseButton.Invalidate();
			}
		}

		/// <summary>
		/// Adds an item under the ones already there; clicking it calls click. The tag goes in
		/// the item's Tag.
		/// </summary>
		public SymSidebarItem AddItem(string text, Image image, EventHandler click, object tag)
		{
			SymSidebarItem item = new SymSidebarItem(text, image, click, tag);
			nodes.Add(item);
			treeControl.Controls.Add(item);
			item.SendToBack();
			return item;
		}

		private void CollapseButton_Click(object sender, EventArgs e)
		{
			Collapsed = !collapsed;
		}
	}

	/// <summary>
	/// A task link of a SymSidebarGroup.
	/// </summary>
	public class SymSidebarItem : LinkLabel
	{
		private EventHandler click;

		internal SymSidebarItem(string text, Image image, EventHandler click, object tag)
		{
			this.click = click;
			this.Text = text;
			this.Tag = tag;
			this.Dock = DockStyle.Top;
			this.Height = 20;
			this.LinkBehavior = LinkBehavior.HoverUnderline;
			this.TextAlign = ContentAlignment.MiddleLeft;
			if (image != null)
			{
				this.Image = image;
				this.ImageAlign = ContentAlignment.MiddleLeft;
				this.Padding = new Padding(image.Width + 2, 0, 0, 0);
			}
		}

		protected override void OnLinkClicked(LinkLabelLinkClickedEventArgs e)
		{
			base.OnLinkClicked(e);
			if (click != null)
			{
				click(this, EventArgs.Empty);
			}
		}
	}
}
