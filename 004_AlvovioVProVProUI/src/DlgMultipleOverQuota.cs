/*
 * Shows each backup location passed in, with its backup size and its size quota, in a three-column
 * list. The user can open DlgOverQuotaRemovePoints for the selected location. After that dialog
 * closes, the locations are fetched again from the connection with
 * UIMainUtils.GetLocationsOverSizeQuota and the list is rebuilt, so it reflects what the removal
 * changed. FillList keeps the Optimize button enabled only while a row is selected, and the
 * selection handler keeps it that way.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using Alvovio.Resources;
using Alvovio.UI.Controls;
using Alvovio.UI.Forms;

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// Lists the backup locations that hold more recovery points than their size quota allows.
	/// Optimize opens the point removal for the selected location; the list is read again after
	/// it, so a location leaves the list once it is under its quota.
	/// </summary>
	public class DlgMultipleOverQuota : BaseDialog
	{
		private VProConnection m_Connection;
		/// <summary>
		/// Replaced after each Optimize run, so the caller's list is used only for the first fill.
		/// </summary>
		private ArrayList m_alOverTheLimitItems;
		private System.ComponentModel.IContainer components = null;
		private Label m_lDescription;
		private ListView m_lvLocations;
		private ColumnHeader m_colLocation;
		private ColumnHeader m_colUsed;
		private ColumnHeader m_colQuota;
		private SymButton m_btnOptimize;
		private SymButton m_btnClose;

		public DlgMultipleOverQuota(VProConnection vProConn, ArrayList alOverTheLimitItems)
		{
			m_Connection = vProConn;
			m_alOverTheLimitItems = alOverTheLimitItems;
			InitializeComponent();
			LoadStrings();
			FillList();
		}

		public override void LocalizeText()
		{
		}

		private void LoadStrings()
		{
			this.Text = StringTable.GetString("UIM_TITLE_MULT_POINT_STORAGE");
			m_lDescription.Text = StringTable.GetString("UIM_MSG_MULT_OVER_THRESH_DESC");
			m_colLocation.Text = StringTable.GetString("UIM_LABEL_STORAGE_LOCATION");
			m_colUsed.Text = StringTable.GetString("COL_SIZE");
			m_colQuota.Text = StringTable.GetString("LABEL_IMAGEJOBPROPERTY_QUOTA");
			m_btnOptimize.Text = StringTable.GetString("UIM_BUTTON_OPTIMIZE");
			m_btnClose.Text = StringTable.GetString("BUTTON_CLOSE");

			ButtonAligner aligner = new ButtonAligner();
			aligner.AddControl(m_btnOptimize);
			aligner.AddControl(m_btnClose);
			aligner.Layout();
		}

		private void FillList()
		{
			m_lvLocations.BeginUpdate();
			m_lvLocations.Items.Clear();
			if (m_alOverTheLimitItems != null)
			{
				foreach (BackupLocationItem blItem in m_alOverTheLimitItems)
				{
					// The quota is held in megabytes and turned into bytes before formatting: 500
					// MB gives 500*1024*1024 = 524,288,000 bytes.
					ListViewItem item = new ListViewItem(new string[] {
						blItem.ToString(),
						UIMainUtils.GetSizeString(blItem.uSizeOfBackups),
						UIMainUtils.GetSizeString(blItem.uSizeQuotaMB * 1024 * 1024) });
					// The Tag carries the item so the Optimize handler can get the location back
					// from the selected row.
					item.Tag = blItem;
					m_lvLocations.Items.Add(item);
				}
			}
			// The first row is preselected so Optimize is usable at once.
			if (m_lvLocations.Items.Count > 0)
				m_lvLocations.Items[0].Selected = true;
			m_lvLocations.EndUpdate();

			// When the refreshed list is empty, the description is swapped for the message that no
			// location is over its limit.
			if (m_lvLocations.Items.Count == 0)
				m_lDescription.Text = StringTable.GetString("UIM_MSG_NO_LOCATIONS_OVER_LIMIT");
			// Set here as well as in the selection handler, because an empty list raises no
			// selection event.
			m_btnOptimize.Enabled = m_lvLocations.SelectedItems.Count > 0;
		}

		private void m_btnOptimize_Click(object sender, EventArgs e)
		{
			if (m_lvLocations.SelectedItems.Count == 0)
				return;
			BackupLocationItem blItem = m_lvLocations.SelectedItems[0].Tag as BackupLocationItem;
			DlgOverQuotaRemovePoints dlg = new DlgOverQuotaRemovePoints(m_Connection, blItem);
			// ShowDialog blocks until the removal dialog closes. The list is refreshed whatever
			// that dialog returns.
			dlg.ShowDialog(this);

			// A wait cursor covers the fetch, which goes through the connection.
			this.Cursor = Cursors.WaitCursor;
			m_alOverTheLimitItems = UIMainUtils.GetLocationsOverSizeQuota(m_Connection);
			this.Cursor = Cursors.Default;
			FillList();
		}

		private void m_lvLocations_SelectedIndexChanged(object sender, EventArgs e)
		{
			m_btnOptimize.Enabled = m_lvLocations.SelectedItems.Count > 0;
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
			this.m_lvLocations = new ListView();
			this.m_colLocation = new ColumnHeader();
			this.m_colUsed = new ColumnHeader();
			this.m_colQuota = new ColumnHeader();
			this.m_btnOptimize = new SymButton();
			this.m_btnClose = new SymButton();
			this.BaseButtonBar.SuspendLayout();
			this.ContentArea.SuspendLayout();
			this.SuspendLayout();
			// 
			// BaseButtonBar
			// 
			this.BaseButtonBar.Controls.Add(this.m_btnOptimize);
			this.BaseButtonBar.Controls.Add(this.m_btnClose);
			this.BaseButtonBar.Location = new System.Drawing.Point(0, 230);
			this.BaseButtonBar.Size = new System.Drawing.Size(520, 40);
			// 
			// ContentArea
			// 
			this.ContentArea.Controls.Add(this.m_lDescription);
			this.ContentArea.Controls.Add(this.m_lvLocations);
			this.ContentArea.Size = new System.Drawing.Size(520, 230);
			// 
			// m_lDescription
			// 
			this.m_lDescription.Name = "m_lDescription";
			this.m_lDescription.TabIndex = 0;
			this.m_lDescription.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.m_lDescription.Location = new System.Drawing.Point(10, 8);
			this.m_lDescription.Size = new System.Drawing.Size(500, 40);
			this.m_lDescription.Text = "*These backup locations are over their size limit.";
			// 
			// m_lvLocations
			// 
			this.m_lvLocations.Name = "m_lvLocations";
			this.m_lvLocations.TabIndex = 1;
			this.m_lvLocations.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.m_lvLocations.Columns.AddRange(new ColumnHeader[] { this.m_colLocation, this.m_colUsed, this.m_colQuota });
			this.m_lvLocations.FullRowSelect = true;
			this.m_lvLocations.HideSelection = false;
			this.m_lvLocations.Location = new System.Drawing.Point(10, 52);
			this.m_lvLocations.MultiSelect = false;
			this.m_lvLocations.Size = new System.Drawing.Size(500, 170);
			this.m_lvLocations.UseCompatibleStateImageBehavior = false;
			this.m_lvLocations.View = View.Details;
			this.m_lvLocations.SelectedIndexChanged += new EventHandler(this.m_lvLocations_SelectedIndexChanged);
			// 
			// m_colLocation
			// 
			this.m_colLocation.Name = "m_colLocation";
			this.m_colLocation.Text = "*Location";
			this.m_colLocation.Width = 260;
			// 
			// m_colUsed
			// 
			this.m_colUsed.Name = "m_colUsed";
			this.m_colUsed.Text = "*Size";
			this.m_colUsed.Width = 110;
			// 
			// m_colQuota
			// 
			this.m_colQuota.Name = "m_colQuota";
			this.m_colQuota.Text = "*Limit";
			this.m_colQuota.Width = 110;
			// 
			// m_btnOptimize
			// 
			this.m_btnOptimize.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.BaseButtonBar.SetAutoResize508Button(this.m_btnOptimize, true);
			this.m_btnOptimize.AutoSize = true;
			this.m_btnOptimize.Location = new System.Drawing.Point(338, 10);
			this.m_btnOptimize.Margin = new Padding(3, 2, 3, 2);
			this.m_btnOptimize.Name = "m_btnOptimize";
			this.m_btnOptimize.Size = new System.Drawing.Size(75, 24);
			this.m_btnOptimize.TabIndex = 0;
			this.m_btnOptimize.Text = "*Optimize";
			this.m_btnOptimize.UseVisualStyleBackColor = false;
			this.m_btnOptimize.Click += new EventHandler(this.m_btnOptimize_Click);
			// 
			// m_btnClose
			// 
			this.m_btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.BaseButtonBar.SetAutoResize508Button(this.m_btnClose, true);
			this.m_btnClose.AutoSize = true;
			this.m_btnClose.DialogResult = DialogResult.Cancel;
			this.m_btnClose.Location = new System.Drawing.Point(424, 10);
			this.m_btnClose.Margin = new Padding(3, 2, 3, 2);
			this.m_btnClose.Name = "m_btnClose";
			this.m_btnClose.Size = new System.Drawing.Size(75, 24);
			this.m_btnClose.TabIndex = 1;
			this.m_btnClose.Text = "*Close";
			this.m_btnClose.UseVisualStyleBackColor = false;
			// 
			// DlgMultipleOverQuota
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(520, 270);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DlgMultipleOverQuota";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "*Recovery Point Storage";
			this.CancelButton = this.m_btnClose;
			this.BaseButtonBar.ResumeLayout(false);
			this.BaseButtonBar.PerformLayout();
			this.ContentArea.ResumeLayout(false);
			this.ContentArea.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
