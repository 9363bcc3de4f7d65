/*
 * Shows, from a list the caller supplies, only the drives marked disqualified, one row each with
 * drive, type and reason. The constructor's order matters: InitializeComponent creates the
 * controls, LoadStrings replaces their starred designer text with string-table text, and FillList
 * fills the view.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using Alvovio.Resources;
using Alvovio.UI.Controls;
using Alvovio.UI.Forms;
using System.Collections.Generic;

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// Lists the writable drives that cannot take the recovery disk, with the reason for each.
	/// </summary>
	public class DlgCustomSrdDisqualifiedDrives : BaseDialog
	{
		/// <summary>
		/// The caller's list, kept by reference and read only once, in FillList.
		/// </summary>
		private List<WritableMedia> m_lMedia;
		private System.ComponentModel.IContainer components = null;
		private ListView m_lvDrives;
		private ColumnHeader m_colDrive;
		private ColumnHeader m_colType;
		private ColumnHeader m_colReason;
		private SymButton m_btnClose;

		public DlgCustomSrdDisqualifiedDrives(List<WritableMedia> lMedia)
		{
			m_lMedia = lMedia;
			InitializeComponent();
			LoadStrings();
			FillList();
		}

		/// <summary>
		/// Left empty; the text is set once, by LoadStrings in the constructor.
		/// </summary>
		public override void LocalizeText()
		{
		}

		private void LoadStrings()
		{
			this.Text = StringTable.GetString("UIM_TITLE_DISQUALIFIED_DRIVES");
			m_colDrive.Text = StringTable.GetString("COL_VOLUMES_DRIVENAME");
			m_colType.Text = StringTable.GetString("COL_TYPE");
			m_colReason.Text = StringTable.GetString("UIM_LABEL_REASON");
			m_btnClose.Text = StringTable.GetString("BUTTON_CLOSE");

			ButtonAligner aligner = new ButtonAligner();
			aligner.AddControl(m_btnClose);
			aligner.Layout();
		}

		private void FillList()
		{
			m_lvDrives.Items.Clear();
			// A null list leaves the view empty.
			if (m_lMedia == null)
				return;
			foreach (WritableMedia media in m_lMedia)
			{
				// Qualified drives are skipped, so a list holding only qualified drives also gives
				// an empty view.
				if (!media.IsDisqualified)
					continue;
				// The subitem order must match the column order: drive, type, reason.
				ListViewItem item = new ListViewItem(new string[] { media.Drive, media.MediaType, media.ReasonForDisqualification });
				m_lvDrives.Items.Add(item);
			}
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
			this.m_lvDrives = new ListView();
			this.m_colDrive = new ColumnHeader();
			this.m_colType = new ColumnHeader();
			this.m_colReason = new ColumnHeader();
			this.m_btnClose = new SymButton();
			this.BaseButtonBar.SuspendLayout();
			this.ContentArea.SuspendLayout();
			this.SuspendLayout();
			// 
			// BaseButtonBar
			// 
			this.BaseButtonBar.Controls.Add(this.m_btnClose);
			this.BaseButtonBar.Location = new System.Drawing.Point(0, 220);
			this.BaseButtonBar.Size = new System.Drawing.Size(480, 40);
			// 
			// ContentArea
			// 
			this.ContentArea.Controls.Add(this.m_lvDrives);
			this.ContentArea.Size = new System.Drawing.Size(480, 220);
			// 
			// m_lvDrives
			// 
			this.m_lvDrives.Name = "m_lvDrives";
			this.m_lvDrives.TabIndex = 0;
			this.m_lvDrives.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.m_lvDrives.Columns.AddRange(new ColumnHeader[] { this.m_colDrive, this.m_colType, this.m_colReason });
			this.m_lvDrives.FullRowSelect = true;
			this.m_lvDrives.Location = new System.Drawing.Point(10, 10);
			this.m_lvDrives.Size = new System.Drawing.Size(460, 200);
			this.m_lvDrives.UseCompatibleStateImageBehavior = false;
			this.m_lvDrives.View = View.Details;
			// 
			// m_colDrive
			// 
			this.m_colDrive.Name = "m_colDrive";
			this.m_colDrive.Text = "*Drive";
			this.m_colDrive.Width = 80;
			// 
			// m_colType
			// 
			this.m_colType.Name = "m_colType";
			this.m_colType.Text = "*Type";
			this.m_colType.Width = 100;
			// 
			// m_colReason
			// 
			this.m_colReason.Name = "m_colReason";
			this.m_colReason.Text = "*Reason";
			this.m_colReason.Width = 260;
			// 
			// m_btnClose
			// 
			this.m_btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.BaseButtonBar.SetAutoResize508Button(this.m_btnClose, true);
			this.m_btnClose.AutoSize = true;
			this.m_btnClose.DialogResult = DialogResult.Cancel;
			this.m_btnClose.Location = new System.Drawing.Point(384, 10);
			this.m_btnClose.Margin = new Padding(3, 2, 3, 2);
			this.m_btnClose.Name = "m_btnClose";
			this.m_btnClose.Size = new System.Drawing.Size(75, 24);
			this.m_btnClose.TabIndex = 0;
			this.m_btnClose.Text = "*Close";
			this.m_btnClose.UseVisualStyleBackColor = false;
			// 
			// DlgCustomSrdDisqualifiedDrives
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(480, 260);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DlgCustomSrdDisqualifiedDrives";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "*Disqualified Drives";
			this.CancelButton = this.m_btnClose;
			this.BaseButtonBar.ResumeLayout(false);
			this.BaseButtonBar.PerformLayout();
			this.ContentArea.ResumeLayout(false);
			this.ContentArea.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
