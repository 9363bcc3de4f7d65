/*
 * Shows one recovery point view at a time in a panel. The view is chosen from a "view by" combo
 * box whose entries match, position by position, the SelectionType values in m_alTypes.
 * BuildViewList fills both for dialog or wizard mode and, once a connection exists, selects an
 * entry; the combo's handler then calls ShowView. ShowView creates each view on first use, passes
 * on settings stored earlier, hooks its selection events and swaps it into the panel. Selection
 * events are forwarded only from the view being shown. BuildRecoveryPoints groups a connection's
 * images into the points the date view lists.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Alvovio.Resources;
using Alvovio.UI.Controls;
using Alvovio.UI.Forms;

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// Recovery point picker used by recover my computer, convert and archive. A "view by" list
	/// switches between the views: in the recover dialog the recovery points by date and a
	/// recovery point file; in the wizards the system's latest points, the system's points at a
	/// date and a recovery point file.
	/// </summary>
	public class UCtrlRecPointSelection : SymUserControl
	{
		/// <summary>
		/// SYSTEM and DATE both show the system view, and DATE also shows the date picker. FILENAME
		/// shows the file view. HIST_PT falls to the default case in ShowView, the by-date list.
		/// </summary>
		public enum SelectionType
		{
			DATE,
			FILENAME,
			SYSTEM,
			HIST_PT
		}

		public delegate void RecoveryPointSelectionHandler(bool isSelected);

		/// <summary>
		/// Raised with true when the current view has a usable recovery point, false otherwise.
		/// </summary>
		public event RecoveryPointSelectionHandler RecoveryPointSelectionChanged;

		/// <summary>
		/// Raised when ViewAllRecoveryPoint changes.
		/// </summary>
		public event EventHandler ViewAllItemChecked;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label m_lblViewBy;
		private System.Windows.Forms.ComboBox m_cbxViewBy;
		private UCtrlDateTimePickerEx m_dateTimePicker;
		private System.Windows.Forms.Panel m_pnlView;

		private VProConnection m_Connection;
		private bool m_bWizardMode;
		private bool m_bArchive;
		private string m_sDefaultFile;
		private bool m_bViewAll = false;
		private VProObj.IP2vSystemInfo m_SystemInfo = null;
		private bool m_bEdit = false;
		private string m_sUseMySystem = null;
		private string m_sUseAlternateSystem = null;
		private ContextMenuStrip m_ListContextMenu = null;

		/// <summary>
		/// Parallel to the combo items: combo entry i stands for m_alTypes[i]. The entries are
		/// boxed SelectionType values.
		/// </summary>
		private ArrayList m_alTypes = new ArrayList();
		private UCtrlRecPointBase m_CurrentControl = null;
		private UCtrlRecPointDate m_uctDate = null;
		private UCtrlRecPointFile m_uctFile = null;
		private UCtrlRecPointSystem m_uctSystem = null;

		/// <summary>
		/// Recover dialog: recovery points by date, or a recovery point file. The connection is
		/// set through Connection.
		/// </summary>
		public UCtrlRecPointSelection()
		{
			InitializeComponent();
			// No view list is built here; that happens once Connection is set.
			m_bWizardMode = false;
		}

		/// <summary>
		/// Convert and archive wizards: the system's recovery points, or a recovery point file.
		/// sDefaultFile, when given, fills the file view and selects it.
		/// </summary>
		public UCtrlRecPointSelection(VProConnection vProConn, bool bArchive, string sDefaultFile)
		{
			InitializeComponent();
			m_Connection = vProConn;
			m_bWizardMode = true;
			m_bArchive = bArchive;
			m_sDefaultFile = sDefaultFile;
			// The connection is already set here, so BuildViewList selects an entry, and the first
			// view is shown during construction.
			BuildViewList();
		}

		public override void LocalizeText()
		{
			m_lblViewBy.Text = StringTable.GetString("LBL_VIEW_BY");
		}

		#region Properties

		public VProConnection Connection
		{
			get { return m_Connection; }
			set
			{
				m_Connection = value;
				// Rebuilding clears the combo and reselects an entry, which shows that entry's
				// view.
				BuildViewList();
			}
		}

		public SelectionType CurrentType
		{
			get
			{
				// With no valid selection, this returns the mode's first type: SYSTEM in a wizard,
				// HIST_PT in the dialog.
				if (m_cbxViewBy.SelectedIndex < 0 || m_cbxViewBy.SelectedIndex >= m_alTypes.Count)
					return m_bWizardMode ? SelectionType.SYSTEM : SelectionType.HIST_PT;
				return (SelectionType)m_alTypes[m_cbxViewBy.SelectedIndex];
			}
		}

		public UCtrlRecPointBase CurrentControl
		{
			get { return m_CurrentControl; }
		}

		public RestorePointItem SelectedRestorePointItem
		{
			get
			{
				if (m_CurrentControl == null)
					return null;
				return m_CurrentControl.SelectedItem;
			}
		}

		/// <summary>
		/// The system the wizard converts or archives: the system view's one, or for a recovery
		/// point file the one built from that file. Setting it hands an edited job's system to the
		/// system view.
		/// </summary>
		[Browsable(false)]
		public VProObj.IP2vSystemInfo SystemInfo
		{
			get
			{
				// The file view's system is returned only while that view is shown. Otherwise the
				// system view's is returned once that view exists, and before then the stored
				// value.
				if (m_CurrentControl == m_uctFile && m_uctFile != null)
					return m_uctFile.SystemInfo;
				if (m_uctSystem != null)
					return m_uctSystem.SystemInfo;
				return m_SystemInfo;
			}
			set
			{
				// The value is stored so that a system view created later gets it in ShowView. A
				// null is not passed to an existing view.
				m_SystemInfo = value;
				if (value != null && m_uctSystem != null)
					m_uctSystem.SystemInfo = value;
			}
		}

		/// <summary>
		/// Also lists recovery points whose images were deleted.
		/// </summary>
		public bool ViewAllRecoveryPoint
		{
			get { return m_bViewAll; }
			set
			{
				// An unchanged value returns early, so ViewAllItemChecked fires only on a real
				// change.
				if (m_bViewAll == value)
					return;
				m_bViewAll = value;
				if (m_uctDate != null)
					m_uctDate.ViewAll = value;
				if (ViewAllItemChecked != null)
					ViewAllItemChecked(this, EventArgs.Empty);
			}
		}

		public string StringUseMySystem
		{
			set
			{
				m_sUseMySystem = value;
				if (m_uctSystem != null)
					m_uctSystem.StringUseMySystem = value;
			}
		}

		public string StringUseAlternateSystem
		{
			set
			{
				m_sUseAlternateSystem = value;
				if (m_uctSystem != null)
					m_uctSystem.StringUseAlternateSystem = value;
			}
		}

		#endregion

		#region Methods

		public void SetListBoxConextMenu(ContextMenuStrip menu)
		{
			// The menu is stored so that a date view created later also gets it.
			m_ListContextMenu = menu;
			if (m_uctDate != null)
				m_uctDate.ListContextMenu = menu;
		}

		/// <summary>
		/// A scheduled conversion always uses the system's latest recovery points, so the other
		/// views are locked out while isSchedule is set.
		/// </summary>
		public void RaiseSystemViewSelection(bool isSchedule)
		{
			// The dialog mode has no SYSTEM entry, so the index is -1 there and only the combo's
			// enabled state changes. Passing false re-enables the combo but leaves the selection
			// alone.
			int index = m_alTypes.IndexOf(SelectionType.SYSTEM);
			if (isSchedule && index >= 0)
				m_cbxViewBy.SelectedIndex = index;
			m_cbxViewBy.Enabled = !isSchedule;
		}

		public void OnEdit()
		{
			m_bEdit = true;
			if (m_uctSystem != null)
				m_uctSystem.OnEdit();
		}

		/// <summary>
		/// Validates the current view's choice; false keeps the caller where it is.
		/// </summary>
		public bool Next()
		{
			if (m_CurrentControl == null)
				return false;
			if (m_CurrentControl == m_uctSystem)
				return m_uctSystem.Next();
			if (m_CurrentControl == m_uctFile)
				return m_uctFile.Next();
			// The by-date list is valid as soon as a row is selected.
			return m_CurrentControl.SelectedItem != null;
		}

		/// <summary>
		/// Groups the images of all volumes into recovery points: images with the same time and
		/// folder are one point. Newest first.
		/// </summary>
		public static ArrayList BuildRecoveryPoints(VProConnection conn)
		{
			ArrayList alPoints = new ArrayList();
			object[] volumes = conn.Volumes;
			if (volumes == null)
				return alPoints;
			foreach (VProObj.Volume v in volumes)
			{
				object[] arrImages = (object[])v.Images;
				if (arrImages == null)
					continue;
				foreach (VProObj.Image im in arrImages)
				{
					RestorePointItem match = null;
					try
					{
						// Images match on local time and on folder path compared in upper case.
						// For example, images of C: and D: taken at the same moment into the same
						// folder become one point holding both. If the location is not an
						// IFolderLocation, or anything throws, match stays null and the image
						// becomes a point of its own.
						string path = ((VProObj.IFolderLocation)im.Location).Path.ToUpper();
						DateTime tCurr = im.Timestamp.ToLocalTime();
						foreach (RestorePointItem rItem in alPoints)
						{
							if (tCurr == rItem.Timestamp && path == rItem.Location.ToUpper())
							{
								match = rItem;
								break;
							}
						}
					}
					catch { }

					if (match == null)
						alPoints.Add(new RestorePointItem(conn, v, im));
					else
						match.addImage(v, im);
				}
			}
			// The arguments in NewestFirstComparer are reversed (y against x), which sorts in
			// descending time order.
			alPoints.Sort(new NewestFirstComparer());
			return alPoints;
		}

		private class NewestFirstComparer : IComparer
		{
			public int Compare(object x, object y)
			{
				return ((RestorePointItem)y).Timestamp.CompareTo(((RestorePointItem)x).Timestamp);
			}
		}

		private void BuildViewList()
		{
			m_alTypes.Clear();
			m_cbxViewBy.Items.Clear();
			if (m_bWizardMode)
			{
				m_alTypes.Add(SelectionType.SYSTEM);
				m_cbxViewBy.Items.Add(StringTable.GetString("VIEW_BY_SYSTEM"));
				m_alTypes.Add(SelectionType.DATE);
				m_cbxViewBy.Items.Add(StringTable.GetString("VIEW_BY_DATE"));
			}
			else
			{
				m_alTypes.Add(SelectionType.HIST_PT);
				m_cbxViewBy.Items.Add(StringTable.GetString("VIEW_BY_DATE"));
			}
			m_alTypes.Add(SelectionType.FILENAME);
			m_cbxViewBy.Items.Add(StringTable.GetString("VIEW_BY_FILE_NAME"));

			// Without a connection the entries are listed but none is selected, so no view is
			// built.
			if (m_Connection == null)
				return;

			// A wizard given a default file opens on the file view. Otherwise the first entry
			// opens: the system view in a wizard, the date list in the dialog.
			if (m_bWizardMode && m_sDefaultFile != null)
				m_cbxViewBy.SelectedIndex = m_alTypes.IndexOf(SelectionType.FILENAME);
			else
				m_cbxViewBy.SelectedIndex = 0;
		}

		private void ShowView(SelectionType type)
		{
			UCtrlRecPointBase view = null;
			switch (type)
			{
				case SelectionType.SYSTEM:
				case SelectionType.DATE:
					// One system view serves both SYSTEM and DATE. It is created once with the
					// shared date picker and reused.
					if (m_uctSystem == null)
					{
						m_uctSystem = new UCtrlRecPointSystem(m_Connection, m_dateTimePicker);
						m_uctSystem.RequiredMinimumSize = m_bArchive;
						if (m_sUseMySystem != null)
							m_uctSystem.StringUseMySystem = m_sUseMySystem;
						if (m_sUseAlternateSystem != null)
							m_uctSystem.StringUseAlternateSystem = m_sUseAlternateSystem;
						if (m_bEdit)
							m_uctSystem.OnEdit();
						HookView(m_uctSystem);
						// This is applied after the events are hooked, so any selection change it
						// causes is already forwarded.
						if (m_SystemInfo != null)
							m_uctSystem.SystemInfo = m_SystemInfo;
					}
					view = m_uctSystem;
					break;
				case SelectionType.FILENAME:
					if (m_uctFile == null)
					{
						// m_sDefaultFile is null in the dialog, which leaves the file view empty.
						m_uctFile = new UCtrlRecPointFile(m_Connection, null, m_sDefaultFile);
						m_uctFile.RequiredMinimumSize = m_bArchive;
						HookView(m_uctFile);
					}
					view = m_uctFile;
					break;
				default:
					if (m_uctDate == null)
					{
						m_uctDate = new UCtrlRecPointDate();
						m_uctDate.ViewAll = m_bViewAll;
						if (m_ListContextMenu != null)
							m_uctDate.ListContextMenu = m_ListContextMenu;
						HookView(m_uctDate);
						// Grouping the images walks every volume, so a wait cursor is shown while
						// it runs.
						Cursor = Cursors.WaitCursor;
						m_uctDate.InitializePage(m_Connection, BuildRecoveryPoints(m_Connection), -1);
						Cursor = Cursors.Default;
					}
					view = m_uctDate;
					break;
			}

			// The date picker drives the system view only when viewing by date.
			m_dateTimePicker.Visible = (type == SelectionType.DATE);

			// The panel holds at most one view. A view that is swapped out stays in its field, so
			// it keeps its state when shown again.
			if (m_CurrentControl != view)
			{
				if (m_CurrentControl != null)
					m_pnlView.Controls.Remove(m_CurrentControl);
				m_CurrentControl = view;
				view.Dock = DockStyle.Fill;
				m_pnlView.Controls.Add(view);
				// The file view is set up again each time it becomes current. The date view is
				// filled only when it is created.
				if (view == m_uctFile)
					m_uctFile.InitializePage(m_Connection, null, -1);
			}
			// The view is current by now, so the event Activated raises passes the check in the
			// handlers below.
			view.Activated();
		}

		private void HookView(UCtrlRecPointBase view)
		{
			view.RecoveryPointSelected += new EventHandler(this.View_RecoveryPointSelected);
			view.RecoveryPointUnselected += new EventHandler(this.View_RecoveryPointUnselected);
		}

		private void RaiseSelectionChanged(bool isSelected)
		{
			if (RecoveryPointSelectionChanged != null)
				RecoveryPointSelectionChanged(isSelected);
		}

		#endregion

		#region Event handlers

		private void View_RecoveryPointSelected(object sender, EventArgs e)
		{
			// Events from hidden views are ignored.
			if (sender == m_CurrentControl)
				RaiseSelectionChanged(true);
		}

		private void View_RecoveryPointUnselected(object sender, EventArgs e)
		{
			if (sender == m_CurrentControl)
				RaiseSelectionChanged(false);
		}

		private void m_cbxViewBy_SelectedIndexChanged(object sender, EventArgs e)
		{
			// This ignores the combo before a connection exists and while its items are cleared,
			// when the index is -1.
			if (m_Connection == null || m_cbxViewBy.SelectedIndex < 0)
				return;
			try
			{
				ShowView(CurrentType);
			}
			catch (Exception ex)
			{
				// Any failure while building or showing a view is reported as a volume history
				// error, together with the exception text.
				Result result = new Result("ERR_VOLUME_HISTORY");
				VProUtils.ShowErrorMessage(this.Handle, this.Text, result, ex.Message, VProUtils.MessageFlags.Error);
			}
		}

		private void m_dateTimePicker_ValueChanged(object sender, EventArgs e)
		{
			// The picker's value is forwarded to whichever view is current. The picker is visible
			// only while viewing by DATE.
			if (m_CurrentControl != null)
				m_CurrentControl.DatePickerValueChanged();
		}

		#endregion

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.m_lblViewBy = new System.Windows.Forms.Label();
			this.m_cbxViewBy = new System.Windows.Forms.ComboBox();
			this.m_dateTimePicker = new Alvovio.VPro.VProUI.UCtrlDateTimePickerEx();
			this.m_pnlView = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// m_lblViewBy
			// 
			this.m_lblViewBy.AutoSize = true;
			this.m_lblViewBy.Location = new System.Drawing.Point(8, 11);
			this.m_lblViewBy.Name = "m_lblViewBy";
			this.m_lblViewBy.Size = new System.Drawing.Size(47, 13);
			this.m_lblViewBy.TabIndex = 0;
			this.m_lblViewBy.Text = "*View by:";
			// 
			// m_cbxViewBy
			// 
			this.m_cbxViewBy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cbxViewBy.Location = new System.Drawing.Point(72, 8);
			this.m_cbxViewBy.Name = "m_cbxViewBy";
			this.m_cbxViewBy.Size = new System.Drawing.Size(180, 21);
			this.m_cbxViewBy.TabIndex = 1;
			this.m_cbxViewBy.SelectedIndexChanged += new System.EventHandler(this.m_cbxViewBy_SelectedIndexChanged);
			// 
			// m_dateTimePicker
			// 
			this.m_dateTimePicker.Location = new System.Drawing.Point(262, 8);
			this.m_dateTimePicker.Name = "m_dateTimePicker";
			this.m_dateTimePicker.Size = new System.Drawing.Size(180, 20);
			this.m_dateTimePicker.TabIndex = 2;
			this.m_dateTimePicker.Visible = false;
			this.m_dateTimePicker.ValueChanged += new System.EventHandler(this.m_dateTimePicker_ValueChanged);
			// 
			// m_pnlView
			// 
			this.m_pnlView.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.m_pnlView.Location = new System.Drawing.Point(0, 36);
			this.m_pnlView.Name = "m_pnlView";
			this.m_pnlView.Size = new System.Drawing.Size(520, 280);
			this.m_pnlView.TabIndex = 3;
			// 
			// UCtrlRecPointSelection
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.m_pnlView);
			this.Controls.Add(this.m_dateTimePicker);
			this.Controls.Add(this.m_cbxViewBy);
			this.Controls.Add(this.m_lblViewBy);
			this.Name = "UCtrlRecPointSelection";
			this.Size = new System.Drawing.Size(520, 316);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
