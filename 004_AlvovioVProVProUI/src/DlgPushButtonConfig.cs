/*
 * Lets the user pick one backup job for the device's push button, and then saves every listed job.
 * The constructor loads the localized texts and fills the combo box from m_Connection.Jobs. A job
 * whose event monitors include a PushButtonBackupMonitor is preselected. The OK handler first
 * checks control access. It then passes each listed job through
 * UIMainUtils.AddRemovePushButtonEventMonitor and Protector.AddImageJob. If an exception occurs,
 * an error is shown and the dialog stays open.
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
	/// Chooses the backup that the button of a one-touch backup device runs. OK gives the chosen
	/// backup a push button trigger and removes it from every other backup.
	/// </summary>
	public class DlgPushButtonConfig : BaseDialog
	{
		private VProConnection m_Connection;
		private System.ComponentModel.IContainer components = null;
		private Label m_lDescription;
		private Label m_lSelect;
		private ComboBox m_cbxJobs;
		private SymButton m_btnOK;
		private SymButton m_btnCancel;

		public DlgPushButtonConfig(VProConnection vProConn)
		{
			m_Connection = vProConn;
			InitializeComponent();
			LoadStrings();
			// Runs after InitializeComponent because it uses m_cbxJobs and m_btnOK, which are
			// created there.
			FillJobs();
		}

		public override void LocalizeText()
		{
		}

		private void LoadStrings()
		{
			this.Text = StringTable.GetString("UIM_TITLE_SOLVAREL_ONETOUCH_CONFIGURATION");
			m_lDescription.Text = StringTable.GetString("UIM_ONE_TOUCH_INFO");
			m_lSelect.Text = StringTable.GetString("UIM_PRESS_SOLVAREL_ONETOUCH");
			m_btnOK.Text = StringTable.GetString("BUTTON_OK");
			m_btnCancel.Text = StringTable.GetString("BUTTON_CANCEL");

			ButtonAligner aligner = new ButtonAligner();
			aligner.AddControl(m_btnOK);
			aligner.AddControl(m_btnCancel);
			aligner.Layout();
		}

		/// <summary>
		/// Lists the backups; the one that already has a push button trigger is selected.
		/// </summary>
		private void FillJobs()
		{
			m_cbxJobs.Items.Clear();
			VProObj.ImageJob[] jobs = m_Connection.Jobs;
			if (jobs == null)
				return;
			foreach (VProObj.ImageJob job in jobs)
			{
				// Add returns the new item's position, which is kept so the item can be selected
				// if the job has the trigger.
				int index = m_cbxJobs.Items.Add(new ImageJobBaseItem(job));
				object[] monitors = (object[])job.EventMonitors;
				if (monitors == null)
					continue;
				foreach (object mon in monitors)
				{
					// Each match overwrites SelectedIndex, so if several jobs have the monitor the
					// last one wins: with jobs A, B and C where B and C match, C is selected.
					if (mon is EventMonitors.PushButtonBackupMonitor)
						m_cbxJobs.SelectedIndex = index;
				}
			}
			// With no matching job the first one is selected; with an empty list OK is disabled
			// below.
			if (m_cbxJobs.SelectedIndex < 0 && m_cbxJobs.Items.Count > 0)
				m_cbxJobs.SelectedIndex = 0;
			m_btnOK.Enabled = m_cbxJobs.Items.Count > 0;
		}

		private void m_btnOK_Click(object sender, EventArgs e)
		{
			// When access is denied the handler returns without saving or closing.
			if (!UIMainUtils.CheckControlAccess(m_Connection, this, true))
				return;
			ImageJobBaseItem selected = m_cbxJobs.SelectedItem as ImageJobBaseItem;
			try
			{
				// Every job is saved, not only the selected one, so that the trigger is removed
				// from the others; jobs handled before a failing one have already been passed to
				// AddImageJob.
				foreach (ImageJobBaseItem item in m_cbxJobs.Items)
				{
					VProObj.ImageJob job = item.ImageJob;
					// The job goes by ref, so AddImageJob receives whatever the helper leaves in
					// the variable.
					UIMainUtils.AddRemovePushButtonEventMonitor(ref job, item == selected);
					m_Connection.Protector.AddImageJob(job);
				}
			}
			catch (Exception ex)
			{
				Result res = new Result("ERR_SAVING_SCHEDULE");
				VProUtils.ShowErrorMessage(Handle, Text, res, ex.Message, VProUtils.MessageFlags.Error);
				return;
			}
			// Reached only when every job was saved.
			DialogResult = DialogResult.OK;
			Close();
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
			this.m_lSelect = new Label();
			this.m_cbxJobs = new ComboBox();
			this.m_btnOK = new SymButton();
			this.m_btnCancel = new SymButton();
			this.BaseButtonBar.SuspendLayout();
			this.ContentArea.SuspendLayout();
			this.SuspendLayout();
			// 
			// BaseButtonBar
			// 
			this.BaseButtonBar.Controls.Add(this.m_btnOK);
			this.BaseButtonBar.Controls.Add(this.m_btnCancel);
			this.BaseButtonBar.Location = new System.Drawing.Point(0, 120);
			this.BaseButtonBar.Size = new System.Drawing.Size(420, 40);
			// 
			// ContentArea
			// 
			this.ContentArea.Controls.Add(this.m_lDescription);
			this.ContentArea.Controls.Add(this.m_lSelect);
			this.ContentArea.Controls.Add(this.m_cbxJobs);
			this.ContentArea.Size = new System.Drawing.Size(420, 120);
			// 
			// m_lDescription
			// 
			this.m_lDescription.Name = "m_lDescription";
			this.m_lDescription.TabIndex = 0;
			this.m_lDescription.Location = new System.Drawing.Point(10, 8);
			this.m_lDescription.Size = new System.Drawing.Size(400, 44);
			this.m_lDescription.Text = "*Choose the backup the button of the device runs.";
			// 
			// m_lSelect
			// 
			this.m_lSelect.Name = "m_lSelect";
			this.m_lSelect.TabIndex = 1;
			this.m_lSelect.Location = new System.Drawing.Point(10, 58);
			this.m_lSelect.Size = new System.Drawing.Size(400, 20);
			this.m_lSelect.Text = "*Backup to run:";
			// 
			// m_cbxJobs
			// 
			this.m_cbxJobs.Name = "m_cbxJobs";
			this.m_cbxJobs.TabIndex = 2;
			this.m_cbxJobs.DropDownStyle = ComboBoxStyle.DropDownList;
			this.m_cbxJobs.Location = new System.Drawing.Point(10, 82);
			this.m_cbxJobs.Size = new System.Drawing.Size(400, 21);
			// 
			// m_btnOK
			// 
			this.m_btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.BaseButtonBar.SetAutoResize508Button(this.m_btnOK, true);
			this.m_btnOK.AutoSize = true;
			this.m_btnOK.Location = new System.Drawing.Point(238, 10);
			this.m_btnOK.Margin = new Padding(3, 2, 3, 2);
			this.m_btnOK.Name = "m_btnOK";
			this.m_btnOK.Size = new System.Drawing.Size(75, 24);
			this.m_btnOK.TabIndex = 0;
			this.m_btnOK.Text = "*OK";
			this.m_btnOK.UseVisualStyleBackColor = false;
			this.m_btnOK.Click += new EventHandler(this.m_btnOK_Click);
			// 
			// m_btnCancel
			// 
			this.m_btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.BaseButtonBar.SetAutoResize508Button(this.m_btnCancel, true);
			this.m_btnCancel.AutoSize = true;
			this.m_btnCancel.DialogResult = DialogResult.Cancel;
			this.m_btnCancel.Location = new System.Drawing.Point(324, 10);
			this.m_btnCancel.Margin = new Padding(3, 2, 3, 2);
			this.m_btnCancel.Name = "m_btnCancel";
			this.m_btnCancel.Size = new System.Drawing.Size(75, 24);
			this.m_btnCancel.TabIndex = 1;
			this.m_btnCancel.Text = "*Cancel";
			this.m_btnCancel.UseVisualStyleBackColor = false;
			// 
			// DlgPushButtonConfig
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(420, 160);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DlgPushButtonConfig";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "*One-Touch Backup Device Configuration";
			this.CancelButton = this.m_btnCancel;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.BaseButtonBar.ResumeLayout(false);
			this.BaseButtonBar.PerformLayout();
			this.ContentArea.ResumeLayout(false);
			this.ContentArea.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
