using System;
using System.ComponentModel;
using System.Windows.Forms;
using Alvovio.Resources;
using Alvovio.UI.Forms;
using Alvovio.UI.Wizards;

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// Wizard page that picks the backup type of a new backup: a recovery point set (a base with
	/// incrementals) or independent full recovery points. Without the incremental licence only
	/// the independent type is offered.
	/// </summary>
	public class WizPageProtectionType : ClassicWizardPage
	{
		#region Designer generated member vars
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.RadioButton m_rbRecoveryPointSet;
		private System.Windows.Forms.RadioButton m_rbIndependent;
		#endregion

		private IImgJobContainer m_ImageJobContainer;
		private VProConnection m_Connection;
		private VProObj.ImageJob m_ImageJob;
		private RandomAccessOrWizardBasePage[] m_WizPages;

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

		#region Designer generated code
		private void InitializeComponent()
		{
			this.m_rbRecoveryPointSet = new System.Windows.Forms.RadioButton();
			this.m_rbIndependent = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// m_rbRecoveryPointSet
			// 
			this.m_rbRecoveryPointSet.AutoSize = true;
			this.m_rbRecoveryPointSet.Checked = true;
			this.m_rbRecoveryPointSet.Location = new System.Drawing.Point(24, 24);
			this.m_rbRecoveryPointSet.Name = "m_rbRecoveryPointSet";
			this.m_rbRecoveryPointSet.Size = new System.Drawing.Size(200, 17);
			this.m_rbRecoveryPointSet.TabIndex = 0;
			this.m_rbRecoveryPointSet.TabStop = true;
			this.m_rbRecoveryPointSet.Text = "*Recovery point set (recommended)";
			// 
			// m_rbIndependent
			// 
			this.m_rbIndependent.AutoSize = true;
			this.m_rbIndependent.Location = new System.Drawing.Point(24, 56);
			this.m_rbIndependent.Name = "m_rbIndependent";
			this.m_rbIndependent.Size = new System.Drawing.Size(200, 17);
			this.m_rbIndependent.TabIndex = 1;
			this.m_rbIndependent.Text = "*Independent recovery point";
			// 
			// WizPageProtectionType
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.m_rbIndependent);
			this.Controls.Add(this.m_rbRecoveryPointSet);
			this.HeaderDescription = "*Select the type of recovery point.";
			this.HeaderTitle = "*Backup Type";
			this.Name = "WizPageProtectionType";
			this.Size = new System.Drawing.Size(490, 377);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		public WizPageProtectionType( IImgJobContainer imgJobContainer, VProConnection vProConn, VProObj.ImageJob ij ) : base()
		{
			InitializeComponent();
			m_ImageJobContainer = imgJobContainer;
			m_Connection = vProConn;
			m_ImageJob = ij;
		}

		[Category("Wizard"), Description("The wizard pages to show.")]
		public virtual RandomAccessOrWizardBasePage[] WizardPages
		{
			set { m_WizPages = value; }
		}

		public override void LocalizeText()
		{
			this.HeaderTitle = StringTable.GetString( "UIM_TITLE_BACKUP_TYPE" );
			this.HeaderDescription = StringTable.GetString( "LABEL_CREATEJOB_TYPE_SUBTITLE" );
			m_rbRecoveryPointSet.Text = StringTable.GetString( "UIM_TYPE_BASE_AND_INCREMENTAL" );
			m_rbIndependent.Text = StringTable.GetString( "UIM_TYPE_FULL_BACKUP" );
		}

		/// <summary>
		/// The page only shows for a new backup, which starts as a recovery point set when the
		/// licence allows incrementals; the user's choice is kept on later visits.
		/// </summary>
		public override void Activate()
		{
			if( m_ImageJobContainer != null && m_ImageJobContainer.GetCurrentJob() != null )
				m_ImageJob = m_ImageJobContainer.GetCurrentJob();

			bool bIncremental = new LicensingAbilities( m_Connection ).IsIncrementalImagesEnabled;
			m_rbRecoveryPointSet.Enabled = bIncremental;
			if( !bIncremental )
				m_rbIndependent.Checked = true;
		}

		/// <summary>
		/// A recovery point set keeps incrementals after one base; independent points are each a
		/// full backup.
		/// </summary>
		public override bool Next()
		{
			m_ImageJob.IncrementalSupport = m_rbRecoveryPointSet.Enabled && m_rbRecoveryPointSet.Checked;
			m_ImageJob.RunOnce = false;
			return true;
		}
	}
}
