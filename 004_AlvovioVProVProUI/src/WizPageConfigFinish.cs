/*
 * The last page of a wizard for setting up a backup image job: it shows a read-only summary of the
 * job and saves it when the user finishes. Activate runs each time the page is shown. It picks up
 * the container's current job, fills the summary, and chooses a default for the run-now checkbox
 * unless the user has ticked it. Finish checks whether the job already exists on the protector,
 * and blocks editing of a locked or managed job. It then adds the job, syncs its locations, sets
 * the default backup location and, if asked, runs the job.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.Security;
using System.Security.Permissions;

using Alvovio.VPro;
using Alvovio.UI;
using Alvovio.UI.Themes;
using Alvovio.UI.Wizards;

using VProAuto;
using VProObj;

namespace Alvovio.VPro.VProUI
{
	public class WizPageConfigFinish : ClassicWizardPage
	{
		/// <summary>
		/// Win32 edit-control message; tab stops are given in dialog template units.
		/// </summary>
		private const int EM_SETTABSTOPS = 0x00CB;

		private System.ComponentModel.IContainer components = null;
		protected System.Windows.Forms.Label	 m_labelTitle;
		protected System.Windows.Forms.TextBox   m_tbSummary;
		protected System.Windows.Forms.CheckBox  m_cbRunJobNow;

		protected ImageJob					m_ImageJob;
		protected VProConnection			m_Connection;
		protected VProAuto.IProtectorAuto	m_Protector;
		protected IImgJobContainer          m_ImageJobContainer;

		// bookkeeping as to whether the user manually set the run now checkbox
		protected bool m_bRunJobNowSetManually;

		protected bool	m_bCalledFromManager;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_labelTitle = new System.Windows.Forms.Label();
			this.m_tbSummary = new System.Windows.Forms.TextBox();
			this.m_cbRunJobNow = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// m_labelTitle
			// 
			this.m_labelTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.m_labelTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_labelTitle.Location = new System.Drawing.Point(8, 4);
			this.m_labelTitle.Name = "m_labelTitle";
			this.m_labelTitle.Size = new System.Drawing.Size(442, 56);
			this.m_labelTitle.TabIndex = 0;
			this.m_labelTitle.Text = "*Completing the Drive Backup Wizard";
			// 
			// m_tbSummary
			// 
			this.m_tbSummary.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.m_tbSummary.Location = new System.Drawing.Point(8, 65);
			this.m_tbSummary.Multiline = true;
			this.m_tbSummary.Name = "m_tbSummary";
			this.m_tbSummary.ReadOnly = true;
			this.m_tbSummary.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.m_tbSummary.Size = new System.Drawing.Size(429, 273);
			this.m_tbSummary.TabIndex = 1;
			this.m_tbSummary.WordWrap = false;
			// 
			// m_cbRunJobNow
			// 
			this.m_cbRunJobNow.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.m_cbRunJobNow.AutoSize = true;
			this.m_cbRunJobNow.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_cbRunJobNow.Location = new System.Drawing.Point(8, 344);
			this.m_cbRunJobNow.Name = "m_cbRunJobNow";
			this.m_cbRunJobNow.Size = new System.Drawing.Size(155, 18);
			this.m_cbRunJobNow.TabIndex = 2;
			this.m_cbRunJobNow.Text = "*Run the first backup now";
			this.m_cbRunJobNow.Click += new System.EventHandler(this.ckbxRunJobNow_Click);
			// 
			// WizPageConfigFinish
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.m_cbRunJobNow);
			this.Controls.Add(this.m_tbSummary);
			this.Controls.Add(this.m_labelTitle);
			this.Name = "WizPageConfigFinish";
			this.ShowButtonFinish = true;
			this.ShowButtonNext = false;
			this.ShowHeader = false;
			this.Size = new System.Drawing.Size(450, 377);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		// version for regular manager
		public WizPageConfigFinish()
		{
			InitializeComponent();
		}
		/// <summary>
		/// When vProConn is null, m_Protector stays null.
		/// </summary>
		public WizPageConfigFinish(IImgJobContainer imgJobContainer, VProConnection vProConn, ImageJob ij, bool bCalledFromManager) : base()
		{
			InitializeComponent();
			m_ImageJob		= ij;
			m_Connection	= vProConn;
			if (vProConn != null)
			{
				m_Protector = vProConn.Protector;
			}
			m_ImageJobContainer  = imgJobContainer;
			m_bCalledFromManager = bCalledFromManager;

			ShowButtonNext   = false;
			ShowButtonFinish = true;

			m_labelTitle.Text	= Alvovio.Resources.StringTable.GetString("LABEL_CONFIGUREJOB_FINISH_TITLE");
			m_cbRunJobNow.Text  = Alvovio.Resources.StringTable.GetString("CB_CREATEJOB_FINISH_RUNJOBNOW");
			m_labelTitle.Font = Enterprise.GetEnterpriseFont(VProConsts.FONT_SIZE_WIZARD_HEADER, FontStyle.Bold);
		}

		public override void LocalizeText()
		{
		}

		public override void Activate()
		{
			try
			{
				// requires that the window is shown for the end selection to work
				int[] tabStops = {8};
				// Reading Handle forces the text box's window to exist; this sets one tab stop at
				// 8 dialog units so tabbed summary columns line up.
				VProUtils.SendMessage(m_tbSummary.Handle, EM_SETTABSTOPS, 1, tabStops);

				m_cbRunJobNow.Focus();
				// Earlier wizard pages may have replaced the job object, so the page re-reads it
				// from the container on every activation.
				if (m_ImageJobContainer.GetCurrentJob() != m_ImageJob)
				{
					m_ImageJob = m_ImageJobContainer.GetCurrentJob();
				}
				// A disabled job cannot be run now, so the checkbox is disabled with it.
				m_cbRunJobNow.Enabled = m_ImageJob.Enabled;
				m_tbSummary.Text = ProtectorUtils.GetCreateFinishInfo(m_Connection, m_ImageJob, true, m_bCalledFromManager);

				m_tbSummary.SelectionStart = 0;
				if (!m_bRunJobNowSetManually)
				{
					m_cbRunJobNow.Checked = false;
					// Pre-checks only for a scheduled job that is not yet on the protector and has
					// at least one event monitor.
					if (m_ImageJob.Task != null)
					{
						ImageJob ij = null;
						try
						{
							// A failed lookup is swallowed and treated as a new job.
							ij = (ImageJob)m_Protector.get_ImageJob(m_ImageJob.ID);
						}
						catch {}

						if (ij == null)
						{
							object[] objs = (object[])m_ImageJob.EventMonitors;
							if (objs != null && objs.Length > 0)
							{
								m_cbRunJobNow.Checked = true;
							}
						}
					}
				}
			}
			catch(Exception e)
			{
				// Any failure here shows a generic error and leaves the page as it is.
				Result res = new Result("ERR_GENERIC");
				VProUtils.ShowErrorMessage(Handle, ParentForm.Text, res, e.Message, VProUtils.MessageFlags.Error);
			}
		}

		public override bool Finish()
		{
			try
			{
				Cursor = Cursors.WaitCursor;

                // automatically set the job to Valid if it was created with the summary page
                m_ImageJob.Valid = true;   

				// should use cached bool instead done in case another job was added
					bool bEdit = false;
					// If the lookup throws, the job counts as new and the lock check is skipped.
					try
					{
						ImageJob ijCheck = (ImageJob)m_Protector.get_ImageJob(m_ImageJob.ID);
						if (ijCheck != null)
						{
							bEdit = true;
						}
					}
					catch
					{
						bEdit = false;
					}
					if (bEdit && VProUtils.IsJobLockedOrManaged(this, ParentForm.Text, m_Connection, m_ImageJob))
					{
						// Returning false keeps the wizard open.
						return false;
					}

				// The same call saves both new and edited jobs.
				m_Protector.AddImageJob(m_ImageJob);

				VProUtils.SyncLocations(m_Connection, m_ImageJob);

				Cursor = Cursors.Default;

				// set the default backup location
				ProtectorUtils.SetDefaultBackupLocation(m_Connection, m_ImageJob, null);

				if (m_cbRunJobNow.Checked)
				{
					// The job is run only after it has been saved above.
					ProtectorUtils.RunJobDlg(Handle, m_Protector, m_ImageJob, m_ImageJob.Type, false, false);
				}
			}
			catch(Exception e)
			{
				Result res = new Result("ERR_ADDING_IMAGEJOB");
				VProUtils.ShowErrorMessage(Handle, ParentForm.Text, res, e.Message, VProUtils.MessageFlags.Error);
				// Returning false tells the wizard not to close.
				return false;
			}

			return true;
		}

		void	ckbxRunJobNow_Click(object sender, System.EventArgs e)
		{
			// Only a checked box counts as a manual choice; unchecking clears the flag, so the
			// next Activate recomputes the default.
			m_bRunJobNowSetManually = m_cbRunJobNow.Checked;
		}

	}
}
