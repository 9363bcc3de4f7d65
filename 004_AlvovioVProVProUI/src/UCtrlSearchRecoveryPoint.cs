/*
 * Lists the recovery points of the connected computer in a ListView and acts on the selected ones.
 * The list is filled from UCtrlRecPointSelection.BuildRecoveryPoints on the Load event and again
 * on Refresh, and the point given as DefaultRestorePointItem is selected as it is added. Exploring
 * mounts the single selected point through DlgMountConfirm and records that a mount happened, so
 * DismountMyRecoveryPoints dismounts only when this view mounted something. Fills and selection
 * changes raise ItemSelected.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Alvovio.Resources;
using Alvovio.UI.Controls;

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// Recovery point view of the Recover My Files dialog: lists the recovery points, newest
	/// first. Files are recovered from the selected point in the recovery point browser, or the
	/// point is explored as a drive; points this view mounted are dismounted when the dialog
	/// closes.
	/// </summary>
	public class UCtrlSearchRecoveryPoint : SymUserControl
	{
		public delegate void ItemSelectionHandler(int count);
		public delegate void SortOrderChangeHandler(int sortItem);

		public event ItemSelectionHandler ItemSelected;
		public event SortOrderChangeHandler SortOrderChanged;
		public event EventHandler NavigationButtonStateChanged;

		private VProConnection m_Connection;
		private DlgFileFolder.SetStatusBarTextDelegate m_StatusBarTextDelegate;
		/// <summary>
		/// Matched by Timestamp and case-insensitive Location rather than by reference, because
		/// FillList builds new items on each fill.
		/// </summary>
		private RestorePointItem m_rpiDefault = null;
		/// <summary>
		/// Set when a mount dialog returns OK and cleared only by DismountMyRecoveryPoints.
		/// </summary>
		private bool m_bMounted = false;
		/// <summary>
		/// Starts at 2, the value Arrange uses for the date column.
		/// </summary>
		private int m_iSortOrder = 2;
		/// <summary>
		/// These two fields are passed by ref to DlgMountConfirm and kept in the view, so whatever
		/// that dialog leaves in them is passed to the next explore.
		/// </summary>
		private string m_sNetUsername = "";
		private string m_sNetPassword = "";

		private System.ComponentModel.IContainer components = null;
		private Label m_lDescription;
		private ListView m_lvPoints;
		private ColumnHeader m_colDate;
		private ColumnHeader m_colContents;
		private ColumnHeader m_colLocation;
		private ColumnHeader m_colStatus;

		public UCtrlSearchRecoveryPoint(VProConnection vProConn)
		{
			m_Connection = vProConn;
			InitializeComponent();
			LoadStrings();
			m_lvPoints.SmallImageList = ImageService.MasterImageList16;
		}

		public override void LocalizeText()
		{
		}

		private void LoadStrings()
		{
			m_lDescription.Text = StringTable.GetString("LABEL_IMAGES_INSTRUCTIONS");
			m_colDate.Text = StringTable.GetString("COL_EVENTS_DATE");
			m_colContents.Text = StringTable.GetString("COL_DRIVES");
			m_colLocation.Text = StringTable.GetString("COL_LOCATION");
			m_colStatus.Text = StringTable.GetString("COL_STATUS");
		}

		#region Properties used by the dialog

		/// <summary>
		/// The point to select when the list is filled: the one with the same time and folder.
		/// </summary>
		public RestorePointItem DefaultRestorePointItem
		{
			set { m_rpiDefault = value; }
		}

		public DlgFileFolder.SetStatusBarTextDelegate StatusBarTextDelegate
		{
			set { m_StatusBarTextDelegate = value; }
		}

		/// <summary>
		/// The list has no history to step through.
		/// </summary>
		public bool GoBackButtonState
		{
			get { return false; }
		}

		public bool GoForwardButtonState
		{
			get { return false; }
		}

		public int FileItemCount
		{
			get { return m_lvPoints.Items.Count; }
		}

		public int FileItemSelectionCount
		{
			get { return m_lvPoints.SelectedItems.Count; }
		}

		/// <summary>
		/// 0 file name, 1 size, 2 date, 3 folder.
		/// </summary>
		public int getSortOrder()
		{
			return m_iSortOrder;
		}

		#endregion

		public void MenuNotification(DlgFileFolder.UserControlActions action)
		{
			switch (action)
			{
				case DlgFileFolder.UserControlActions.FILE_OPEN:
				case DlgFileFolder.UserControlActions.TASKS_EXPLORE:
					ExploreSelected();
					break;
				// Each selected point starts its own file recovery, one after another.
				case DlgFileFolder.UserControlActions.TASKS_RECOVER_FILES:
					foreach (RestorePointItem item in m_lvPoints.SelectedItems)
						item.RestoreFiles();
					break;
				case DlgFileFolder.UserControlActions.SELECT_ALL:
					foreach (ListViewItem item in m_lvPoints.Items)
						item.Selected = true;
					break;
				// The arrange commands map to this list's columns: file to contents, size to
				// status, date to date and folder to folder.
				case DlgFileFolder.UserControlActions.ARRANGE_BY_FILE:
					Arrange(0, RestorePointItem.COL_CONTENTS);
					break;
				case DlgFileFolder.UserControlActions.ARRANGE_BY_SIZE:
					Arrange(1, RestorePointItem.COL_STATUS);
					break;
				case DlgFileFolder.UserControlActions.ARRANGE_BY_DATETIME:
					Arrange(2, RestorePointItem.COL_DATE);
					break;
				case DlgFileFolder.UserControlActions.ARRANGE_BY_FOLDER:
					Arrange(3, RestorePointItem.COL_FOLDER);
					break;
				case DlgFileFolder.UserControlActions.REFRESH:
					FillList();
					break;
			}
		}

		/// <summary>
		/// Dismounts the recovery points this view mounted.
		/// </summary>
		public void DismountMyRecoveryPoints()
		{
			if (m_bMounted)
			{
				// UnMountAllImages is called once, however many points were explored; the flag
				// keeps it from running when this view mounted nothing.
				Mount.UnMountAllImages();
				m_bMounted = false;
			}
		}

		public void FormClosing()
		{
			// Only the list is emptied; mounted points stay mounted until DismountMyRecoveryPoints
			// runs.
			m_lvPoints.Items.Clear();
		}

		private void FillList()
		{
			this.Cursor = Cursors.WaitCursor;
			m_lvPoints.BeginUpdate();
			m_lvPoints.Items.Clear();
			try
			{
				foreach (RestorePointItem item in UCtrlRecPointSelection.BuildRecoveryPoints(m_Connection))
				{
					item.InitListViewItemData();
					item.ImageIndex = item.m_Icon;
					m_lvPoints.Items.Add(item);
					// Every item that matches the default is selected, so several rows can end up
					// selected if points share a time and location.
					if (m_rpiDefault != null && item.Timestamp == m_rpiDefault.Timestamp
						&& String.Compare(item.Location, m_rpiDefault.Location, StringComparison.OrdinalIgnoreCase) == 0)
						item.Selected = true;
				}
			}
			catch (Exception ex)
			{
				// A failure while building stops the fill, and the items already added stay
				// listed.
				Result res = new Result("ERR_VOLUME_HISTORY");
				VProUtils.ShowErrorMessage(Handle, StringTable.GetString("TITLE_ERROR"), res, ex.Message, VProUtils.MessageFlags.Error);
			}
			m_lvPoints.EndUpdate();
			this.Cursor = Cursors.Default;

			// The status is blank when points were found and a message when there are none.
			if (m_StatusBarTextDelegate != null)
				m_StatusBarTextDelegate(m_lvPoints.Items.Count == 0 ? StringTable.GetString("MSG_NO_RECOVERY_POINTS_FOUND") : "");
			RaiseItemSelected();
		}

		private void ExploreSelected()
		{
			// Explore needs exactly one selected point and a passing CheckControlAccess.
			if (m_lvPoints.SelectedItems.Count != 1)
				return;
			if (!UIMainUtils.CheckControlAccess(m_Connection, ParentForm, true))
				return;
			RestorePointItem item = (RestorePointItem)m_lvPoints.SelectedItems[0];
			DlgMountConfirm dlg = new DlgMountConfirm(new ArrayList(item.alImageRestorePoints), m_Connection, true, ref m_sNetUsername, ref m_sNetPassword);
			if (dlg.ShowDialog(this) == DialogResult.OK)
				m_bMounted = true;
		}

		private void Arrange(int sortOrder, int column)
		{
			m_iSortOrder = sortOrder;
			// Date (2) is the only order that passes false to the comparer; every other column
			// passes true.
			m_lvPoints.ListViewItemSorter = new RestorePointItemComparer(column, sortOrder != 2);
			if (SortOrderChanged != null)
				SortOrderChanged(sortOrder);
		}

		private void RaiseItemSelected()
		{
			if (ItemSelected != null)
				ItemSelected(m_lvPoints.SelectedItems.Count);
		}

		private void UCtrlSearchRecoveryPoint_Load(object sender, EventArgs e)
		{
			// The list is first filled when the control loads, not in the constructor, so the
			// connection is read only then.
			FillList();
			if (NavigationButtonStateChanged != null)
				NavigationButtonStateChanged(this, EventArgs.Empty);
		}

		private void m_lvPoints_SelectedIndexChanged(object sender, EventArgs e)
		{
			RaiseItemSelected();
		}

		private void m_lvPoints_DoubleClick(object sender, EventArgs e)
		{
			ExploreSelected();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.m_lDescription = new Label();
			this.m_lvPoints = new ListView();
			this.m_colDate = new ColumnHeader();
			this.m_colContents = new ColumnHeader();
			this.m_colLocation = new ColumnHeader();
			this.m_colStatus = new ColumnHeader();
			this.SuspendLayout();
			// 
			// m_lDescription
			// 
			this.m_lDescription.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.m_lDescription.Location = new System.Drawing.Point(6, 6);
			this.m_lDescription.Name = "m_lDescription";
			this.m_lDescription.Size = new System.Drawing.Size(541, 26);
			this.m_lDescription.TabIndex = 0;
			this.m_lDescription.Text = "*Select a recovery point to recover files from.";
			// 
			// m_lvPoints
			// 
			this.m_lvPoints.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.m_lvPoints.Columns.AddRange(new ColumnHeader[] { this.m_colDate, this.m_colContents, this.m_colLocation, this.m_colStatus });
			this.m_lvPoints.FullRowSelect = true;
			this.m_lvPoints.HideSelection = false;
			this.m_lvPoints.Location = new System.Drawing.Point(6, 36);
			this.m_lvPoints.Name = "m_lvPoints";
			this.m_lvPoints.Size = new System.Drawing.Size(541, 300);
			this.m_lvPoints.TabIndex = 1;
			this.m_lvPoints.UseCompatibleStateImageBehavior = false;
			this.m_lvPoints.View = View.Details;
			this.m_lvPoints.SelectedIndexChanged += new EventHandler(this.m_lvPoints_SelectedIndexChanged);
			this.m_lvPoints.DoubleClick += new EventHandler(this.m_lvPoints_DoubleClick);
			// 
			// m_colDate
			// 
			this.m_colDate.Text = "*Date";
			this.m_colDate.Width = 200;
			// 
			// m_colContents
			// 
			this.m_colContents.Text = "*Drives";
			this.m_colContents.Width = 80;
			// 
			// m_colLocation
			// 
			this.m_colLocation.Text = "*Location";
			this.m_colLocation.Width = 180;
			// 
			// m_colStatus
			// 
			this.m_colStatus.Text = "*Status";
			this.m_colStatus.Width = 70;
			// 
			// UCtrlSearchRecoveryPoint
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.Controls.Add(this.m_lvPoints);
			this.Controls.Add(this.m_lDescription);
			this.Name = "UCtrlSearchRecoveryPoint";
			this.Size = new System.Drawing.Size(553, 342);
			this.Load += new EventHandler(this.UCtrlSearchRecoveryPoint_Load);
			this.ResumeLayout(false);
		}
	}
}
