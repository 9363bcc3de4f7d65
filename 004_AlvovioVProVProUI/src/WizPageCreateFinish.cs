/*
 * Final page of the one-time backup wizard, built with the connection and the ImageJob the earlier
 * pages fill in: Activate turns that job into a read-only summary, and Finish flags it RunOnce and
 * hands it to the agent's run dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Alvovio.Resources;
using Alvovio.UI.Themes;
using Alvovio.UI.Wizards;
using VProObj;

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// Last page of the one-time backup wizard: shows the summary and, on Finish, runs the backup
	/// once without keeping a backup job.
	/// </summary>
	public class WizPageCreateFinish : ClassicWizardPage
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label m_labelTitle;
		private System.Windows.Forms.TextBox m_tbSummary;

		private VProConnection m_Connection;
		private ImageJob m_ImageJob;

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

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.m_labelTitle = new System.Windows.Forms.Label();
			this.m_tbSummary = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// m_labelTitle
			// 
			this.m_labelTitle.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.m_labelTitle.Location = new System.Drawing.Point(8, 4);
			this.m_labelTitle.Name = "m_labelTitle";
			this.m_labelTitle.Size = new System.Drawing.Size(442, 56);
			this.m_labelTitle.TabIndex = 0;
			this.m_labelTitle.Text = "*Completing the One Time Backup Wizard";
			// 
			// m_tbSummary
			// 
			this.m_tbSummary.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.m_tbSummary.BackColor = System.Drawing.SystemColors.Window;
			this.m_tbSummary.Location = new System.Drawing.Point(8, 65);
			this.m_tbSummary.Multiline = true;
			this.m_tbSummary.Name = "m_tbSummary";
			this.m_tbSummary.ReadOnly = true;
			this.m_tbSummary.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.m_tbSummary.Size = new System.Drawing.Size(442, 300);
			this.m_tbSummary.TabIndex = 1;
			// 
			// WizPageCreateFinish
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.m_tbSummary);
			this.Controls.Add(this.m_labelTitle);
			this.Name = "WizPageCreateFinish";
			this.ShowButtonFinish = true;
			this.ShowButtonNext = false;
			this.ShowHeader = false;
			this.Size = new System.Drawing.Size(458, 377);
			this.ResumeLayout(false);
		}
		#endregion

		public WizPageCreateFinish( VProConnection vProConn, ImageJob imgJob ) : base()
		{
			// InitializeComponent runs first because the header font below is set on m_labelTitle,
			// which it creates.
			InitializeComponent();
			m_Connection = vProConn;
			m_ImageJob = imgJob;
			m_labelTitle.Font = Enterprise.GetEnterpriseFont( VProConsts.FONT_SIZE_WIZARD_HEADER, FontStyle.Bold );
		}

		public override void LocalizeText()
		{
			m_labelTitle.Text = StringTable.GetString( "LABEL_CREATEIMAGE_FINISH_TITLE" );
		}

		public override void Activate()
		{
			try
			{
				// The summary is rebuilt on every activation, so changes made after going Back
				// show up here; selection start 0 keeps the text box at the top.
				m_tbSummary.Text = ProtectorUtils.GetCreateFinishInfo( m_Connection, m_ImageJob, false );
				m_tbSummary.SelectionStart = 0;
			}
			catch( Exception e )
			{
				Result res = new Result( "ERR_GENERIC" );
				VProUtils.ShowErrorMessage( Handle, ParentForm.Text, res, e.Message, VProUtils.MessageFlags.Error );
			}
		}

		/// <summary>
		/// The job is run once and not added to the agent's backup jobs.
		/// </summary>
		public override bool Finish()
		{
			try
			{
				m_ImageJob.RunOnce = true;
				ProtectorUtils.RunJobDlg( Handle, m_Connection.Protector, m_ImageJob, m_ImageJob.Type, false, false );
			}
			catch( Exception e )
			{
				Result res = new Result( "ERR_JOB_FAILED" );
				VProUtils.ShowErrorMessage( Handle, ParentForm.Text, res, e.Message, VProUtils.MessageFlags.Error );
				// Returning false keeps the wizard open; the RunOnce flag set above stays on the
				// job.
				return false;
			}
			return true;
		}
	}
}
