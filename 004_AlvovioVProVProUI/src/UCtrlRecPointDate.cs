/*
 * Lists RestorePointItem objects in a single-select details view, in the order of the list it is
 * given, and reports selection through its base class. InitializePage stores the connection and
 * the list and calls FillList. FillList runs again whenever ViewAll changes. It skips entries that
 * are not RestorePointItem and, unless ViewAll is set, those whose image was deleted. It moves
 * each item out of any list view it was in and falls back to selecting the first row. After each
 * fill and each selection change, Activated fires Selected or Unselected and the base refreshes
 * the Next button.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Alvovio.Resources;

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// Recovery point view that lists the recovery points by date, newest first. Points whose
	/// images were deleted are listed only while ViewAll is set.
	/// </summary>
	public class UCtrlRecPointDate : UCtrlRecPointBase
	{
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label m_lblRecPoints;
		private System.Windows.Forms.ListView m_listView;
		private System.Windows.Forms.ColumnHeader m_chDate;
		private System.Windows.Forms.ColumnHeader m_chContents;
		private System.Windows.Forms.ColumnHeader m_chLocation;
		private System.Windows.Forms.ColumnHeader m_chStatus;

		/// <summary>
		/// The caller's list is kept by reference and read again on every fill, so a ViewAll change
		/// rebuilds from the same entries.
		/// </summary>
		private ArrayList m_alRecPoints = null;
		private bool m_bViewAll = false;

		/// <summary>
		/// The connection and the points arrive through InitializePage.
		/// </summary>
		public UCtrlRecPointDate() : base(null, null)
		{
			InitializeComponent();
			LoadStrings();
		}

		public override void LocalizeText()
		{
		}

		private void LoadStrings()
		{
			m_lblRecPoints.Text = StringTable.GetString("RB_SELECT_RECOVERY_POINT_BY_DATE");
			m_chDate.Text = StringTable.GetString("COL_EVENTS_DATE");
			m_chContents.Text = StringTable.GetString("COL_DRIVES");
			m_chLocation.Text = StringTable.GetString("COL_SOURCE_FILE");
			m_chStatus.Text = StringTable.GetString("COL_STATUS");
		}

		/// <summary>
		/// When set, points whose images were deleted are listed too; the list is rebuilt at once.
		/// </summary>
		public bool ViewAll
		{
			get { return m_bViewAll; }
			set
			{
				m_bViewAll = value;
				// -1 drops the previous selection, so the first listed row ends up selected.
				FillList(-1);
			}
		}

		/// <summary>
		/// recPoints holds RestorePointItem entries; selIndex picks one of them, -1 picks the first
		/// one listed.
		/// </summary>
		public override void InitializePage(VProConnection connection, ArrayList recPoints, int selIndex)
		{
			m_Connection = connection;
			m_alRecPoints = recPoints;
			FillList(selIndex);
		}

		public override RestorePointItem SelectedItem
		{
			get
			{
				if (m_listView.SelectedItems.Count == 0)
					return null;
				// The rows are the RestorePointItem objects themselves, added directly to the
				// list, so this cast returns the item.
				return m_listView.SelectedItems[0] as RestorePointItem;
			}
		}

		/// <summary>
		/// The items that are listed, in list order.
		/// </summary>
		public ArrayList ListedItems
		{
			get
			{
				ArrayList al = new ArrayList();
				// These are the listed RestorePointItem rows, so callers can cast them back.
				foreach (ListViewItem item in m_listView.Items)
					al.Add(item);
				return al;
			}
		}

		public ContextMenuStrip ListContextMenu
		{
			set { m_listView.ContextMenuStrip = value; }
		}

		protected override bool CheckNextEnabled()
		{
			// Next is enabled exactly when a row is selected.
			return SelectedItem != null;
		}

		public override void Activated()
		{
			if (SelectedItem != null)
				FireSelected();
			else
				FireUnselected();
		}

		private void FillList(int selIndex)
		{
			m_listView.BeginUpdate();
			m_listView.Items.Clear();
			if (m_alRecPoints != null)
			{
				for (int i = 0; i < m_alRecPoints.Count; i++)
				{
					RestorePointItem item = m_alRecPoints[i] as RestorePointItem;
					if (item == null)
						continue;
					if (!m_bViewAll && item.ImageState == VProObj.eIMAGE_STATE.IMAGE_DELETED)
						continue;
					// A ListViewItem can belong to only one ListView at a time, so an item still
					// in another list is removed from it before being added here.
					if (item.ListView != null)
						item.ListView.Items.Remove(item);
					item.InitListViewItemData();
					item.ImageIndex = item.m_Icon;
					m_listView.Items.Add(item);
					// selIndex indexes the given list, not the rows. For example, if entry 1 is a
					// deleted point and is hidden, selIndex 2 selects the second row. If the
					// chosen entry is skipped, nothing matches and the fallback below applies.
					if (i == selIndex)
						item.Selected = true;
				}
			}
			if (m_listView.SelectedItems.Count == 0 && m_listView.Items.Count > 0)
				m_listView.Items[0].Selected = true;
			m_listView.EndUpdate();

			// This runs after EndUpdate so listeners see the final selection, including the
			// first-row fallback.
			Activated();
			UpdateNextButtonState();
		}

		private void m_listView_SelectedIndexChanged(object sender, EventArgs e)
		{
			Activated();
			UpdateNextButtonState();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.m_lblRecPoints = new System.Windows.Forms.Label();
			this.m_listView = new System.Windows.Forms.ListView();
			this.m_chDate = new System.Windows.Forms.ColumnHeader();
			this.m_chContents = new System.Windows.Forms.ColumnHeader();
			this.m_chLocation = new System.Windows.Forms.ColumnHeader();
			this.m_chStatus = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// m_lblRecPoints
			// 
			this.m_lblRecPoints.AutoSize = true;
			this.m_lblRecPoints.Location = new System.Drawing.Point(8, 8);
			this.m_lblRecPoints.Name = "m_lblRecPoints";
			this.m_lblRecPoints.Size = new System.Drawing.Size(120, 13);
			this.m_lblRecPoints.TabIndex = 0;
			this.m_lblRecPoints.Text = "*Recovery points by date:";
			// 
			// m_listView
			// 
			this.m_listView.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.m_listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.m_chDate,
				this.m_chContents,
				this.m_chLocation,
				this.m_chStatus});
			this.m_listView.FullRowSelect = true;
			this.m_listView.HideSelection = false;
			this.m_listView.Location = new System.Drawing.Point(8, 26);
			this.m_listView.MultiSelect = false;
			this.m_listView.Name = "m_listView";
			this.m_listView.Size = new System.Drawing.Size(443, 148);
			this.m_listView.SmallImageList = ImageService.MasterImageList16;
			this.m_listView.TabIndex = 1;
			this.m_listView.UseCompatibleStateImageBehavior = false;
			this.m_listView.View = System.Windows.Forms.View.Details;
			this.m_listView.SelectedIndexChanged += new System.EventHandler(this.m_listView_SelectedIndexChanged);
			// 
			// m_chDate
			// 
			this.m_chDate.Text = "*Date";
			this.m_chDate.Width = 180;
			// 
			// m_chContents
			// 
			this.m_chContents.Text = "*Drives";
			this.m_chContents.Width = 80;
			// 
			// m_chLocation
			// 
			this.m_chLocation.Text = "*Location";
			this.m_chLocation.Width = 120;
			// 
			// m_chStatus
			// 
			this.m_chStatus.Text = "*Status";
			this.m_chStatus.Width = 60;
			// 
			// UCtrlRecPointDate
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.m_listView);
			this.Controls.Add(this.m_lblRecPoints);
			this.Name = "UCtrlRecPointDate";
			this.Size = new System.Drawing.Size(459, 182);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
