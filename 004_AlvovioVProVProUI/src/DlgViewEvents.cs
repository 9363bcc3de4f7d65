/*
 * Shows the agent's event records and lets the user filter them by type. Records are read through
 * IProtectorAuto4 when the form loads and on Refresh, and are kept in m_alRecords. Ticking a
 * filter box only rebuilds the list from that cache, without reading again. FillList selects the
 * first item and refreshes the details box. Changing the selection in the list also refreshes that
 * box.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using Alvovio.Resources;
using Alvovio.UI.Controls;
using Alvovio.UI.Forms;
using VProAuto;
using VProObj;

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// The agent's event log: its records, newest first, filtered by type, with the message of
	/// the selected record below the list.
	/// </summary>
	public class DlgViewEvents : BaseDialog
	{
		private IProtectorAuto m_Protector;
		/// <summary>
		/// Every record read from the agent; the list shows those the filter lets through.
		/// </summary>
		private ArrayList m_alRecords = new ArrayList();

		private System.ComponentModel.IContainer components = null;
		private Label m_lDescription;
		private GroupBox m_gbFilter;
		private CheckBox m_cbErrors;
		private CheckBox m_cbWarnings;
		private CheckBox m_cbInformation;
		private ListView m_lvEvents;
		private ColumnHeader m_colType;
		private ColumnHeader m_colDate;
		private TextBox m_tbDetails;
		private SymButton m_btnRefresh;
		private SymButton m_btnClose;

		public DlgViewEvents(IProtectorAuto protector)
		{
			m_Protector = protector;
			InitializeComponent();
			LoadStrings();
			m_lvEvents.SmallImageList = ImageService.MasterImageList16;
			// The sorter is set before any item exists, so every item FillList adds is ordered by
			// the date column.
			m_lvEvents.ListViewItemSorter = new EventItemComparer(EventItem.COLUMN_DATETIME, false);
		}

		public override void LocalizeText()
		{
		}

		private void LoadStrings()
		{
			this.Text = StringTable.GetString("LABEL_EVENTS_TITLE");
			m_lDescription.Text = StringTable.GetString("LABEL_EVENTS_INSTRUCTIONS");
			m_gbFilter.Text = StringTable.GetString("GROUPBOX_FILTER_MSG");
			m_cbErrors.Text = StringTable.GetString("LABEL_NOTIFY_ERRORS");
			m_cbWarnings.Text = StringTable.GetString("LABEL_NOTIFY_WARNINGS");
			m_cbInformation.Text = StringTable.GetString("LABEL_NOTIFY_INFORMATION");
			m_colType.Text = StringTable.GetString("COL_TYPE");
			m_colDate.Text = StringTable.GetString("COL_EVENTS_DATE");
			m_btnRefresh.Text = StringTable.GetString("MENU_REFRESH");
			m_btnClose.Text = StringTable.GetString("BUTTON_CLOSE");

			ButtonAligner aligner = new ButtonAligner();
			aligner.AddControl(m_btnRefresh);
			aligner.AddControl(m_btnClose);
			aligner.Layout();
		}

		/// <summary>
		/// Reads all records from the agent again and shows them through the filter.
		/// </summary>
		private void ReadRecords()
		{
			// The cursor is reset after the try and catch, so it is also restored when reading
			// fails.
			this.Cursor = Cursors.WaitCursor;
			// After a failed read the cache holds nothing, or only the records added before the
			// failure, and FillList still runs on it.
			m_alRecords.Clear();
			try
			{
				// If the protector does not implement IProtectorAuto4, or an entry is not an
				// IEventLogRecord, the cast throws and the catch below shows the error.
				object[] records = (object[])((IProtectorAuto4)m_Protector).get_EventLogRecords(0);
				if (records != null)
				{
					foreach (IEventLogRecord rec in records)
						m_alRecords.Add(rec);
				}
			}
			catch (Exception ex)
			{
				Result res = new Result("ERR_EVENT_PROPERTIES");
				VProUtils.ShowErrorMessage(Handle, Text, res, ex.Message, VProUtils.MessageFlags.Error);
			}
			this.Cursor = Cursors.Default;
			FillList();
		}

		/// <summary>
		/// Errors, warnings and information each show only while their box is ticked; any other
		/// type counts as information, as EventItem shows it.
		/// </summary>
		private bool PassesFilter(IEventLogRecord rec)
		{
			// A warning record with Warnings unticked is left out; a record of any type other than
			// error or warning depends only on Information.
			switch (rec.Type)
			{
				case eEVENTLOG_TYPE.ERROR:
					return m_cbErrors.Checked;
				case eEVENTLOG_TYPE.WARNING:
					return m_cbWarnings.Checked;
				default:
					return m_cbInformation.Checked;
			}
		}

		private void FillList()
		{
			m_lvEvents.BeginUpdate();
			// BeginUpdate and EndUpdate keep the list from redrawing while it is cleared and
			// refilled.
			m_lvEvents.Items.Clear();
			foreach (IEventLogRecord rec in m_alRecords)
			{
				if (PassesFilter(rec))
					m_lvEvents.Items.Add(new EventItem(rec));
			}
			m_lvEvents.EndUpdate();

			// The first sorted item is selected; ShowDetails is still called directly so that an
			// empty list clears the details box.
			if (m_lvEvents.Items.Count > 0)
				m_lvEvents.Items[0].Selected = true;
			ShowDetails();
		}

		private void ShowDetails()
		{
			// MultiSelect is off, so a count other than one means nothing is selected.
			EventItem item = (m_lvEvents.SelectedItems.Count == 1) ? m_lvEvents.SelectedItems[0] as EventItem : null;
			if (item == null)
			{
				m_tbDetails.Text = "";
				return;
			}
			// The "g" format gives the short date and time, then the source, a blank line and the
			// message.
			m_tbDetails.Text = item.TimeGenerated.ToString("g") + "  " + item.Source + "\r\n\r\n" + item.Message;
		}

		private void DlgViewEvents_Load(object sender, EventArgs e)
		{
			ReadRecords();
		}

		private void Filter_CheckedChanged(object sender, EventArgs e)
		{
			// Filtering reuses the cached records; only Refresh asks the agent again.
			FillList();
		}

		private void m_lvEvents_SelectedIndexChanged(object sender, EventArgs e)
		{
			ShowDetails();
		}

		private void m_btnRefresh_Click(object sender, EventArgs e)
		{
			ReadRecords();
		}

		private void m_btnClose_Click(object sender, EventArgs e)
		{
			// Escape also closes the dialog, since this button is the CancelButton with
			// DialogResult.Cancel.
			this.Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.m_lDescription = new Label();
			this.m_gbFilter = new GroupBox();
			this.m_cbErrors = new CheckBox();
			this.m_cbWarnings = new CheckBox();
			this.m_cbInformation = new CheckBox();
			this.m_lvEvents = new ListView();
			this.m_colType = new ColumnHeader();
			this.m_colDate = new ColumnHeader();
			this.m_tbDetails = new TextBox();
			this.m_btnRefresh = new SymButton();
			this.m_btnClose = new SymButton();
			this.BaseButtonBar.SuspendLayout();
			this.ContentArea.SuspendLayout();
			this.m_gbFilter.SuspendLayout();
			this.SuspendLayout();
			// 
			// BaseButtonBar
			// 
			this.BaseButtonBar.Controls.Add(this.m_btnRefresh);
			this.BaseButtonBar.Controls.Add(this.m_btnClose);
			this.BaseButtonBar.Location = new System.Drawing.Point(0, 420);
			this.BaseButtonBar.Size = new System.Drawing.Size(560, 40);
			// 
			// ContentArea
			// 
			this.ContentArea.Controls.Add(this.m_lDescription);
			this.ContentArea.Controls.Add(this.m_gbFilter);
			this.ContentArea.Controls.Add(this.m_lvEvents);
			this.ContentArea.Controls.Add(this.m_tbDetails);
			this.ContentArea.Size = new System.Drawing.Size(560, 420);
			// 
			// m_lDescription
			// 
			this.m_lDescription.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.m_lDescription.Location = new System.Drawing.Point(7, 8);
			this.m_lDescription.Name = "m_lDescription";
			this.m_lDescription.Size = new System.Drawing.Size(546, 28);
			this.m_lDescription.TabIndex = 0;
			this.m_lDescription.Text = "*The events of the backup agent.";
			// 
			// m_gbFilter
			// 
			this.m_gbFilter.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.m_gbFilter.Controls.Add(this.m_cbErrors);
			this.m_gbFilter.Controls.Add(this.m_cbWarnings);
			this.m_gbFilter.Controls.Add(this.m_cbInformation);
			this.m_gbFilter.Location = new System.Drawing.Point(7, 40);
			this.m_gbFilter.Name = "m_gbFilter";
			this.m_gbFilter.Size = new System.Drawing.Size(546, 46);
			this.m_gbFilter.TabIndex = 1;
			this.m_gbFilter.TabStop = false;
			this.m_gbFilter.Text = "*Show";
			// 
			// m_cbErrors
			// 
			this.m_cbErrors.AutoSize = true;
			this.m_cbErrors.Checked = true;
			this.m_cbErrors.CheckState = CheckState.Checked;
			this.m_cbErrors.Location = new System.Drawing.Point(12, 19);
			this.m_cbErrors.Name = "m_cbErrors";
			this.m_cbErrors.Size = new System.Drawing.Size(58, 17);
			this.m_cbErrors.TabIndex = 0;
			this.m_cbErrors.Text = "*Errors";
			this.m_cbErrors.CheckedChanged += new EventHandler(this.Filter_CheckedChanged);
			// 
			// m_cbWarnings
			// 
			this.m_cbWarnings.AutoSize = true;
			this.m_cbWarnings.Checked = true;
			this.m_cbWarnings.CheckState = CheckState.Checked;
			this.m_cbWarnings.Location = new System.Drawing.Point(150, 19);
			this.m_cbWarnings.Name = "m_cbWarnings";
			this.m_cbWarnings.Size = new System.Drawing.Size(74, 17);
			this.m_cbWarnings.TabIndex = 1;
			this.m_cbWarnings.Text = "*Warnings";
			this.m_cbWarnings.CheckedChanged += new EventHandler(this.Filter_CheckedChanged);
			// 
			// m_cbInformation
			// 
			this.m_cbInformation.AutoSize = true;
			this.m_cbInformation.Checked = true;
			this.m_cbInformation.CheckState = CheckState.Checked;
			this.m_cbInformation.Location = new System.Drawing.Point(290, 19);
			this.m_cbInformation.Name = "m_cbInformation";
			this.m_cbInformation.Size = new System.Drawing.Size(85, 17);
			this.m_cbInformation.TabIndex = 2;
			this.m_cbInformation.Text = "*Information";
			this.m_cbInformation.CheckedChanged += new EventHandler(this.Filter_CheckedChanged);
			// 
			// m_lvEvents
			// 
			this.m_lvEvents.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.m_lvEvents.Columns.AddRange(new ColumnHeader[] {
				this.m_colType,
				this.m_colDate});
			this.m_lvEvents.FullRowSelect = true;
			this.m_lvEvents.HideSelection = false;
			this.m_lvEvents.Location = new System.Drawing.Point(7, 92);
			this.m_lvEvents.MultiSelect = false;
			this.m_lvEvents.Name = "m_lvEvents";
			this.m_lvEvents.Size = new System.Drawing.Size(546, 214);
			this.m_lvEvents.TabIndex = 2;
			this.m_lvEvents.UseCompatibleStateImageBehavior = false;
			this.m_lvEvents.View = View.Details;
			this.m_lvEvents.SelectedIndexChanged += new EventHandler(this.m_lvEvents_SelectedIndexChanged);
			// 
			// m_colType
			// 
			this.m_colType.Text = "*Type";
			this.m_colType.Width = 120;
			// 
			// m_colDate
			// 
			this.m_colDate.Text = "*Date";
			this.m_colDate.Width = 200;
			// 
			// m_tbDetails
			// 
			this.m_tbDetails.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.m_tbDetails.BackColor = System.Drawing.SystemColors.Window;
			this.m_tbDetails.Location = new System.Drawing.Point(7, 312);
			this.m_tbDetails.Multiline = true;
			this.m_tbDetails.Name = "m_tbDetails";
			this.m_tbDetails.ReadOnly = true;
			this.m_tbDetails.ScrollBars = ScrollBars.Vertical;
			this.m_tbDetails.Size = new System.Drawing.Size(546, 100);
			this.m_tbDetails.TabIndex = 3;
			// 
			// m_btnRefresh
			// 
			this.m_btnRefresh.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.BaseButtonBar.SetAutoResize508Button(this.m_btnRefresh, true);
			this.m_btnRefresh.AutoSize = true;
			this.m_btnRefresh.Location = new System.Drawing.Point(380, 10);
			this.m_btnRefresh.Margin = new Padding(3, 2, 3, 2);
			this.m_btnRefresh.Name = "m_btnRefresh";
			this.m_btnRefresh.Size = new System.Drawing.Size(75, 24);
			this.m_btnRefresh.TabIndex = 0;
			this.m_btnRefresh.Text = "*Refresh";
			this.m_btnRefresh.UseVisualStyleBackColor = false;
			this.m_btnRefresh.Click += new EventHandler(this.m_btnRefresh_Click);
			// 
			// m_btnClose
			// 
			this.m_btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.BaseButtonBar.SetAutoResize508Button(this.m_btnClose, true);
			this.m_btnClose.AutoSize = true;
			this.m_btnClose.DialogResult = DialogResult.Cancel;
			this.m_btnClose.Location = new System.Drawing.Point(470, 10);
			this.m_btnClose.Margin = new Padding(3, 2, 3, 2);
			this.m_btnClose.Name = "m_btnClose";
			this.m_btnClose.Size = new System.Drawing.Size(75, 24);
			this.m_btnClose.TabIndex = 1;
			this.m_btnClose.Text = "*Close";
			this.m_btnClose.UseVisualStyleBackColor = false;
			this.m_btnClose.Click += new EventHandler(this.m_btnClose_Click);
			// 
			// DlgViewEvents
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.CancelButton = this.m_btnClose;
			this.ClientSize = new System.Drawing.Size(560, 460);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(480, 400);
			this.Name = "DlgViewEvents";
			this.Text = "*Event Log";
			this.Load += new EventHandler(this.DlgViewEvents_Load);
			this.m_gbFilter.ResumeLayout(false);
			this.m_gbFilter.PerformLayout();
			this.BaseButtonBar.ResumeLayout(false);
			this.BaseButtonBar.PerformLayout();
			this.ContentArea.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
