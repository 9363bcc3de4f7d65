/*
 * Shows a read-only, scrollable block of instructions built from localized strings, with one Close
 * button that cancels the dialog.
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
	/// Explains how to back up a domain controller whose domain still has controllers older than
	/// Windows Server 2003, with the system backup tool of the operating system.
	/// </summary>
	public class DlgNTBackupInfo : BaseDialog
	{

		private System.ComponentModel.IContainer components = null;
		private TextBox m_tbInfo;
		private SymButton m_btnClose;

		public DlgNTBackupInfo()
		{
			InitializeComponent();
			LoadStrings();
		}

		public override void LocalizeText()
		{
		}

		private void LoadStrings()
		{
			this.Text = StringTable.GetString("STR_NTBACKUPINSTRUCTIONS_TITLE");
			// Builds three sections, each a subtitle followed by its lines. Lines are joined with
			// "\r\n", which a multiline TextBox needs to break lines, and a blank line separates
			// the sections.
			m_tbInfo.Text = StringTable.GetString("STR_NTBACKUPINSTRUCTIONS_SUBTITLE1") + "\r\n"
				+ StringTable.GetString("STR_NTBACKUPINSTRUCTIONS_PARA1_LINE1") + "\r\n\r\n"
				+ StringTable.GetString("STR_NTBACKUPINSTRUCTIONS_SUBTITLE2") + "\r\n"
				+ StringTable.GetString("STR_NTBACKUPINSTRUCTIONS_PARA2_LINE1") + "\r\n"
				+ StringTable.GetString("STR_NTBACKUPINSTRUCTIONS_PARA2_LINE2") + "\r\n"
				+ StringTable.GetString("STR_NTBACKUPINSTRUCTIONS_PARA2_LINE3") + "\r\n"
				+ StringTable.GetString("STR_NTBACKUPINSTRUCTIONS_PARA2_LINE4") + "\r\n\r\n"
				+ StringTable.GetString("STR_NTBACKUPINSTRUCTIONS_SUBTITLE3") + "\r\n"
				+ StringTable.GetString("STR_NTBACKUPINSTRUCTIONS_PARA3_LINE1");
			m_btnClose.Text = StringTable.GetString("BUTTON_CLOSE");

			// The aligner lays out the single Close button after its caption is localized.
			ButtonAligner aligner = new ButtonAligner();
			aligner.AddControl(m_btnClose);
			aligner.Layout();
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
			this.m_tbInfo = new TextBox();
			this.m_btnClose = new SymButton();
			this.BaseButtonBar.SuspendLayout();
			this.ContentArea.SuspendLayout();
			this.SuspendLayout();
			// 
			// BaseButtonBar
			// 
			this.BaseButtonBar.Controls.Add(this.m_btnClose);
			this.BaseButtonBar.Location = new System.Drawing.Point(0, 300);
			this.BaseButtonBar.Size = new System.Drawing.Size(480, 40);
			// 
			// ContentArea
			// 
			this.ContentArea.Controls.Add(this.m_tbInfo);
			this.ContentArea.Size = new System.Drawing.Size(480, 300);
			// 
			// m_tbInfo
			// 
			this.m_tbInfo.Name = "m_tbInfo";
			this.m_tbInfo.TabIndex = 0;
			this.m_tbInfo.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.m_tbInfo.BackColor = System.Drawing.SystemColors.Window;
			this.m_tbInfo.Location = new System.Drawing.Point(10, 10);
			this.m_tbInfo.Multiline = true;
			this.m_tbInfo.ReadOnly = true;
			this.m_tbInfo.ScrollBars = ScrollBars.Vertical;
			this.m_tbInfo.Size = new System.Drawing.Size(460, 280);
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
			// DlgNTBackupInfo
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(480, 340);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DlgNTBackupInfo";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "*Backing Up a Domain Controller";
			this.CancelButton = this.m_btnClose;
			this.BaseButtonBar.ResumeLayout(false);
			this.BaseButtonBar.PerformLayout();
			this.ContentArea.ResumeLayout(false);
			this.ContentArea.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
