/*
 * Shows a connection's event log records in a sortable two-column list, with a property page for
 * the selected record. After the page loads, becomes visible, or gets a new connection once
 * already filled, a one-second one-shot timer calls GetItems, which reloads every record from the
 * Protector. OnEventLogChanged runs on a worker thread and marshals to the UI thread to append
 * only records newer than m_LastRecordNumber. Column clicks swap in a new EventItemComparer. When
 * the page is created with bCalledFromManager true, both reload paths do nothing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using VProAuto;
using VProObj;
using Alvovio.UI.Forms;
using Alvovio.UI.Controls;
using Alvovio.UI.Themes;
using System.Runtime.Remoting.Messaging;
using System.Timers;
using Alvovio.Resources;
using System.Windows.Forms;
using System.Security.Permissions;
using Alvovio.VPro.VProUI.Properties;

namespace Alvovio.VPro.VProUI
{
    public partial class AdvPageEvents : AdvPageBase
    {
        private MenuItem m_miRefresh;
        private MenuItem[] m_ToolMenuItems;
        /// <summary>
        /// Starts on column 1, the date column, and m_bCurrentSortAscending starts false, so the
        /// first sort is descending by date.
        /// </summary>
        private int m_iCurrentSortColumn = 1;
        private bool m_bCurrentSortAscending;
        private bool m_bCalledFromManager = false;
        /// <summary>
        /// Set by the first timer tick; until then a connection change does not start the timer,
        /// because Load starts it anyway.
        /// </summary>
        private bool m_bDelayedAfterLoad = false;
        private System.Windows.Forms.Timer m_Timer;
        private ColumnHeader m_colDate;
        private SymListView m_listItems;
        private ColumnHeader m_colType;
        private UCtrlEvtPropPage m_PropertyPage;
        private System.Windows.Forms.ToolStrip m_tsEvents;
        private ToolStripLabel m_lblEventsTitle;
        /// <summary>
        /// Highest record number in the list, passed to get_EventLogRecords for incremental
        /// reads. A full reload passes 0 instead.
        /// </summary>
        private uint m_LastRecordNumber = 0;
        private System.Windows.Forms.Panel panel1;
        private System.ComponentModel.IContainer components;
        [SecurityPermissionAttribute(SecurityAction.LinkDemand)]
        public AdvPageEvents()
        {
            init(null, false);
        }

        [SecurityPermissionAttribute(SecurityAction.LinkDemand)]
        public AdvPageEvents(VProConnection vProConn)
        {
            init(vProConn, false);
        }

        [SecurityPermissionAttribute(SecurityAction.LinkDemand)]
        public AdvPageEvents(VProConnection vProConn, Boolean bCalledFromManager)
        {
            init(vProConn, bCalledFromManager);
        }

        [SecurityPermissionAttribute(SecurityAction.LinkDemand)]
        public void init(VProConnection vProConn, Boolean bCalledFromManager)
        {
			DateTime dt = ProtectorUtils.OutputDebugInfo("AdvPageEvents init Start ");

			// This call is required by the Windows Form Designer.
            InitializeComponent();

			ProtectorUtils.OutputDebugInfo("AdvPageEvents init 1 ", dt);

			m_lblEventsTitle.Font = Enterprise.GetEnterpriseFont(VProConsts.FONT_SIZE_TOOL_STRIP_TEXT, FontStyle.Bold);

			m_bCalledFromManager = bCalledFromManager;
			base.Connection = vProConn;
			ProtectorUtils.OutputDebugInfo("AdvPageEvents init 2 ", dt);

            // The timer is created inside components so that Dispose releases it together with the
            // designer components.
            if (components == null)
            {
                components = new System.ComponentModel.Container();
            }
            
            m_Timer = new System.Windows.Forms.Timer(this.components);
            m_Timer.Interval = 1000;
            m_Timer.Tick += new System.EventHandler(this.Timer_Tick);
            m_miRefresh = new System.Windows.Forms.MenuItem(StringTable.GetString("MENU_REFRESH"), new EventHandler(OnRefresh), Shortcut.F5);
            // SystemEvents is static, so this subscription must be removed in Dispose or the page
            // stays reachable.
            Microsoft.Win32.SystemEvents.UserPreferenceChanged += new Microsoft.Win32.UserPreferenceChangedEventHandler(OnSysColorsChanged);

			ProtectorUtils.OutputDebugInfo("AdvPageEvents init 3 ", dt);
            
			LocalizeText();

			ProtectorUtils.OutputDebugInfo("AdvPageEvents init 4 ", dt);

			m_listItems.SmallImageList = ImageService.MasterImageList16;
			ProtectorUtils.OutputDebugInfo("AdvPageEvents init end ", dt);
		}

		public void LocalizeText()
		{
			Title = StringTable.GetString("LABEL_EVENTS_TITLE");
			m_lblEventsTitle.Text = StringTable.GetString("LABEL_EVENTS_TITLE");

			m_colType.Text = StringTable.GetString("COL_TYPE");
			m_colDate.Text = StringTable.GetString("COL_EVENTS_DATE");
		}

		/// <summary>
		/// Set the connection
		/// </summary>
		public override VProConnection Connection
		{
			set
			{
				// Assigns only on a real change, but the timer below can start even when the same
				// connection is set again.
				if (base.Connection != value)
				{
					base.Connection = value;
				}

                // Reloads the list for the new connection only if the list is showing and the
                // first delayed fill has already happened.
                if (m_listItems.Visible && m_bDelayedAfterLoad)
                {
					ProtectorUtils.OutputDebugInfo("AdvPageEvents Connection calling !!!!!!!! Start timer!!!!!!!! ");
					m_Timer.Start();
                }

			}
		}

		public override MenuItem[]	ToolMenuItems
		{
			get
			{
				// Built on first request so that m_miRefresh, created in init, is already set;
				// later calls return the same array.
				if (m_ToolMenuItems == null)
				{
					m_ToolMenuItems = new MenuItem[]{m_miRefresh};
				}
				return m_ToolMenuItems;
			}
		}
		
		public SymListView ListView
		{
			get
			{
				return m_listItems;
			}
		}

		private void AdvPageEvents_Load(object sender, System.EventArgs e)
		{
			DateTime dt = ProtectorUtils.OutputDebugInfo("AdvPageEvents AdvPageEvents_Load Start ");

			// The columns are rebuilt in a fixed order so that indexes 0 and 1 match what
			// EventItemComparer and the sort state expect.
			m_listItems.Columns.Clear();
			m_listItems.Columns.Insert(0, m_colType);
			m_listItems.Columns.Insert(1, m_colDate);
			m_listItems.ListViewItemSorter = new EventItemComparer(m_iCurrentSortColumn, m_bCurrentSortAscending);
			m_listItems.SortColumn = m_iCurrentSortColumn;
			m_Timer.Start();
			ProtectorUtils.OutputDebugInfo("AdvPageEvents init end ", dt);
        }

		private void Timer_Tick(object sender, System.EventArgs e)
		{

			// Stopped first so that each start gives exactly one reload rather than one every
			// second.
			m_Timer.Stop();
			ProtectorUtils.OutputDebugInfo("AdvPageEvents Timer_Tick !!!!! call Init Events And Get Items!!!! ");
			m_bDelayedAfterLoad = true;
			InitEventsAndGetItems();
		}


		
        private void m_listItems_VisibleChanged(object sender, System.EventArgs e)
        {
            if (m_listItems.Visible)
            {
				ProtectorUtils.OutputDebugInfo("AdvPageEvents m_listItems_VisibleChanged !!!!! Start timer!!!! ");
				m_Timer.Start();
            }
        }

        private void m_listItems_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Single-select list; a non-EventItem row, such as the error row added by GetItems,
            // clears the property page.
            if (m_listItems.SelectedItems.Count == 1 && m_listItems.SelectedItems[0] is EventItem)
			{
				m_PropertyPage.Event = (EventItem)m_listItems.SelectedItems[0];
			}
			else
			{
				m_PropertyPage.Event = null;
			}
        }

        private void m_listItems_Enter(object sender, System.EventArgs e)
        {
			// Selects and focuses the first row on entry, so keyboard users start on a record and
			// the property page fills.
			if (m_listItems.Items.Count > 0 && m_listItems.SelectedItems.Count == 0)
			{
				m_listItems.Items[0].Selected = true;
				m_listItems.Items[0].Focused = true;
			}
        }

        private void m_listItems_ColumnClick(object sender, ColumnClickEventArgs e)
		{
            int iSortColumn = e.Column;
			// Example: with column 1 descending, clicking column 1 makes it ascending; clicking
			// column 0 then sorts column 0 ascending.
			if (iSortColumn == m_iCurrentSortColumn)
			{
				// Reverse the current sort direction for this column.
				m_bCurrentSortAscending = !m_bCurrentSortAscending;
			}
			else
			{
				// Set the column number that is to be sorted; default to ascending.
				m_bCurrentSortAscending = true;
			}
			m_iCurrentSortColumn = iSortColumn;

			// ListViewItemSorter property automatically calls Sort method.
			m_listItems.ListViewItemSorter = new EventItemComparer(iSortColumn, m_bCurrentSortAscending);
        }

        private void OnRefresh(object source, EventArgs e)
        {
			// Refresh (F5) does nothing when the page was created from the manager, the same rule
			// GetItems applies.
			if (!m_bCalledFromManager)
			{
				ProtectorUtils.OutputDebugInfo("AdvPageEvents OnRefresh !!!!!!! Call GetItems !!!!!!!!!! ");
				GetItems();
			}
		}

		// gets called from another thread so don't use the UI thread unless you first call BeginInvoke
		private void OnEventLogChanged(IAsyncResult ar)
		{
			try
			{
				// The callback's invoker is the waiting delegate itself; if the result came from
				// another kind of delegate, nothing is done.
				MethodInvoker invoker = ((AsyncResult)ar).AsyncDelegate as MethodInvoker;
				if (invoker == null)
				{
					return;
				}

				// Complete the first async notification wait invocation
				invoker.EndInvoke(ar);

				// The next (partial) async notification wait invocation is also needed
				invoker.BeginInvoke(new AsyncCallback(OnEventLogChanged), null);	
			
				// ListView may only be touched on the UI thread, so the append is queued there;
				// exceptions on either thread are ignored.
				this.BeginInvoke((MethodInvoker)delegate
				{
					try
					{
						foreach (IEventLogRecord eve in  (object[]) ((IProtectorAuto4)m_Connection.Protector).get_EventLogRecords(m_LastRecordNumber))
						{
							this.AddItem(eve);
						}

						// The sorter may reorder items, so the highest record number in the list
						// is used.
						if (m_listItems.Items.Count > 0)
						{
							m_LastRecordNumber = GetNewestRecordNumber();
						}
					}
					catch (Exception)
					{}
				});
			}
			catch (Exception)
			{}
		}

        private void OnSysColorsChanged(object sender, Microsoft.Win32.UserPreferenceChangedEventArgs e)
        {
            m_listItems.BackColor = SystemColors.Window;
        }

		/// <summary>
		/// Reads the event log records for the first fill after the load delay.
		/// </summary>
		private void InitEventsAndGetItems()
		{
			GetItems();
		}

		private void GetItems()
		{
			DateTime dt = ProtectorUtils.OutputDebugInfo("AdvPageEvents GetItems start ");

			// When true, the list is left as it is and no records are read.
			if (!m_bCalledFromManager)
			{
				try
				{
					ProtectorUtils.OutputDebugInfo("AdvPageEvents GetItems 1 ", dt);
					this.Cursor = Cursors.WaitCursor;
					m_listItems.BeginUpdate();
					// A full reload replaces every row, and passing 0 below asks for all records
					// rather than only newer ones.
					m_listItems.Items.Clear();
		
					// get the items again

					foreach (IEventLogRecord eve in  (object[]) ((IProtectorAuto4)m_Connection.Protector).get_EventLogRecords(0))
					{
						this.AddItem(eve);
					}

					// With no rows, m_LastRecordNumber keeps its earlier value.
					if (m_listItems.Items.Count > 0)
					{
						m_LastRecordNumber = GetNewestRecordNumber();
					}
				
					ProtectorUtils.OutputDebugInfo("AdvPageEvents GetItems 2 ", dt);

					if (m_listItems.Items.Count > 0)
					{
						m_listItems.Items[0].Selected = true;
					}
					ProtectorUtils.OutputDebugInfo("AdvPageEvents GetItems 3 ", dt);
					// Called directly so that the property page follows the new first selection,
					// or clears when the list is empty.
					this.m_listItems_SelectedIndexChanged(this, new System.EventArgs());
					ProtectorUtils.OutputDebugInfo("AdvPageEvents GetItems 4 ", dt);
				}
				catch (Exception ex)
				{
					// The error becomes a plain text row; it is not an EventItem, so selection and
					// GetNewestRecordNumber both skip it.
					m_listItems.Items.Add(("2::" + VProUtils.GetErrorMessage(ex.Message, false)));
				}
				finally
				{
					// Runs on success and failure alike, so the cursor is restored and BeginUpdate
					// is always balanced by EndUpdate.
					this.Cursor = Cursors.Default;
					m_listItems.EndUpdate();
				}
			}
			ProtectorUtils.OutputDebugInfo("AdvPageEvents GetItems end ", dt);
		}

		private void AddItem(IEventLogRecord entry)
		{
			// Each record is inserted at the top, so rows from one read end up in reverse order
			// until the sorter reorders them.
			m_listItems.Items.Insert(0, new EventItem(entry));
		}

		private uint GetNewestRecordNumber()
		{
			// Scans every row rather than trusting position. Example: rows with record numbers 5,
			// 9 and 7 return 9; a list with no EventItem rows returns 0.
			uint newest = 0;
			foreach (ListViewItem item in m_listItems.Items)
			{
				EventItem evtItem = item as EventItem;
				if (evtItem != null && (uint) evtItem.Event.RecordNumber > newest)
				{
					newest = (uint) evtItem.Event.RecordNumber;
				}
			}
			return newest;
		}

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                // Detaches the static handler added in init so the page can be collected.
                Microsoft.Win32.SystemEvents.UserPreferenceChanged -= new Microsoft.Win32.UserPreferenceChangedEventHandler(OnSysColorsChanged);
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdvPageEvents));
			this.m_colDate = new System.Windows.Forms.ColumnHeader();
			this.m_listItems = new Alvovio.UI.Controls.SymListView();
			this.m_colType = new System.Windows.Forms.ColumnHeader();
			this.m_PropertyPage = new Alvovio.VPro.VProUI.UCtrlEvtPropPage();
			this.m_tsEvents = new System.Windows.Forms.ToolStrip();
			this.m_lblEventsTitle = new System.Windows.Forms.ToolStripLabel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.m_tsEvents.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_colDate
			// 
			resources.ApplyResources(this.m_colDate, "m_colDate");
			// 
			// m_listItems
			// 
			this.m_listItems.AscendingSortImage = global::Alvovio.VPro.VProUI.Properties.Resources.uptwistarrows16;
			this.m_listItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_colType,
            this.m_colDate});
			this.m_listItems.ColumnSortOrder = System.Windows.Forms.SortOrder.Ascending;
			this.m_listItems.DescendingSortImage = global::Alvovio.VPro.VProUI.Properties.Resources.downtwistarrows16;
			resources.ApplyResources(this.m_listItems, "m_listItems");
			this.m_listItems.FullRowSelect = true;
			this.m_listItems.GridLines = true;
			this.m_listItems.HideSelection = false;
			this.m_listItems.MultiSelect = false;
			this.m_listItems.Name = "m_listItems";
			this.m_listItems.OwnerDraw = true;
			this.m_listItems.SortColumn = 0;
			this.m_listItems.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.m_listItems.UseCompatibleStateImageBehavior = false;
			this.m_listItems.View = System.Windows.Forms.View.Details;
			this.m_listItems.Enter += new System.EventHandler(this.m_listItems_Enter);
			this.m_listItems.SelectedIndexChanged += new System.EventHandler(this.m_listItems_SelectedIndexChanged);
			this.m_listItems.VisibleChanged += new System.EventHandler(this.m_listItems_VisibleChanged);
			this.m_listItems.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.m_listItems_ColumnClick);
			// 
			// m_colType
			// 
			resources.ApplyResources(this.m_colType, "m_colType");
			// 
			// m_PropertyPage
			// 
			resources.ApplyResources(this.m_PropertyPage, "m_PropertyPage");
			this.m_PropertyPage.Event = null;
			this.m_PropertyPage.Name = "m_PropertyPage";
			// 
			// m_tsEvents
			// 
			this.m_tsEvents.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.m_tsEvents.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_lblEventsTitle});
			resources.ApplyResources(this.m_tsEvents, "m_tsEvents");
			this.m_tsEvents.Name = "m_tsEvents";
			// 
			// m_lblEventsTitle
			// 
			resources.ApplyResources(this.m_lblEventsTitle, "m_lblEventsTitle");
			this.m_lblEventsTitle.Name = "m_lblEventsTitle";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.m_listItems);
			this.panel1.Controls.Add(this.m_tsEvents);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// AdvPageEvents
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.m_PropertyPage);
			this.Name = "AdvPageEvents";
			resources.ApplyResources(this, "$this");
			this.Title = "Events";
			this.Load += new System.EventHandler(this.AdvPageEvents_Load);
			this.m_tsEvents.ResumeLayout(false);
			this.m_tsEvents.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);

		}
        #endregion
    }
}
