/*
 * First wizard page that lets the user choose between backing up the whole computer and backing up
 * files and folders. The constructor builds the controls, disables the files option for a null or
 * non-local connection or a missing license, then hides controls and loads strings. WizardPages
 * must be assigned before the page loads or Next runs, because OnLoad and Next both loop over
 * m_WizPages. OnLoad marks every page as shown, and Next then hides the pages that do not belong
 * to the chosen branch and makes the image job the container's current job.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Alvovio.UI.Wizards;
using Alvovio.UI.Forms;
using VProAuto;
using Alvovio.Resources;
using Alvovio.UI.Controls;
using Alvovio.UI.Themes;

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// This page of the 'Add New BackupJob' wizard gives the user
	/// the option of backing up their files or their entire computer.
	/// </summary>
	public class WizPageProtectionWelcome : ClassicWizardPage
	{
		private System.ComponentModel.IContainer components = null;
		private Label m_lblBackupMyFiles;
		private Label m_lblBackupMyComputer;
		private RadioButton m_rbBackupMyFiles;
		private RadioButton m_rbBackupMyComputer;
		private Label m_labelTitle;
		private PictureBox pictureBox2;
		private PictureBox pictureBox3;
		private MnemonicLinkLabel m_llHelpMeChoose;
		private IImgJobContainer m_ImageJobContainer;
		private VProConnection m_Connection;
		private VProObj.ImageJob m_ImageJob;
		private LicensingAbilities m_licenseAbilities;

		protected RandomAccessOrWizardBasePage[] m_WizPages;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources =
				new System.ComponentModel.ComponentResourceManager(typeof(
				WizPageProtectionWelcome));
			this.m_lblBackupMyFiles = new System.Windows.Forms.Label();
			this.m_lblBackupMyComputer = new System.Windows.Forms.Label();
			this.m_rbBackupMyFiles = new System.Windows.Forms.RadioButton();
			this.m_rbBackupMyComputer = new System.Windows.Forms.RadioButton();
			this.m_labelTitle = new System.Windows.Forms.Label();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.pictureBox3 = new System.Windows.Forms.PictureBox();
			this.m_llHelpMeChoose = new Alvovio.VPro.VProUI.MnemonicLinkLabel();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
			this.SuspendLayout();
			// 
			// m_lblBackupMyFiles
			// 
			resources.ApplyResources(this.m_lblBackupMyFiles, "m_lblBackupMyFiles");
			this.m_lblBackupMyFiles.Name = "m_lblBackupMyFiles";
			// 
			// m_lblBackupMyComputer
			// 
			resources.ApplyResources(this.m_lblBackupMyComputer, "m_lblBackupMyComputer");
			this.m_lblBackupMyComputer.Name = "m_lblBackupMyComputer";
			// 
			// m_rbBackupMyFiles
			// 
			resources.ApplyResources(this.m_rbBackupMyFiles, "m_rbBackupMyFiles");
			this.m_rbBackupMyFiles.Name = "m_rbBackupMyFiles";
			// 
			// m_rbBackupMyComputer
			// 
			resources.ApplyResources(this.m_rbBackupMyComputer, "m_rbBackupMyComputer");
			this.m_rbBackupMyComputer.Checked = true;
			this.m_rbBackupMyComputer.Name = "m_rbBackupMyComputer";
			this.m_rbBackupMyComputer.TabStop = true;
			// 
			// m_labelTitle
			// 
			resources.ApplyResources(this.m_labelTitle, "m_labelTitle");
			this.m_labelTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_labelTitle.Name = "m_labelTitle";
			// 
			// pictureBox2
			// 
			this.pictureBox2.Image = global::Alvovio.VPro.VProUI.Properties.Resources.my_computer_48x48;
			resources.ApplyResources(this.pictureBox2, "pictureBox2");
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.TabStop = false;
			// 
			// pictureBox3
			// 
			this.pictureBox3.Image = global::Alvovio.VPro.VProUI.Properties.Resources.my_documents_48x48;
			resources.ApplyResources(this.pictureBox3, "pictureBox3");
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.TabStop = false;
			// 
			// m_llHelpMeChoose
			// 
			resources.ApplyResources(this.m_llHelpMeChoose, "m_llHelpMeChoose");
			this.m_llHelpMeChoose.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.m_llHelpMeChoose.Name = "m_llHelpMeChoose";
			this.m_llHelpMeChoose.TabStop = true;
			this.m_llHelpMeChoose.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.HelpMeChoose_LinkClicked);
			// 
			// WizPageProtectionWelcome
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.m_llHelpMeChoose);
			this.Controls.Add(this.pictureBox2);
			this.Controls.Add(this.pictureBox3);
			this.Controls.Add(this.m_lblBackupMyFiles);
			this.Controls.Add(this.m_lblBackupMyComputer);
			this.Controls.Add(this.m_rbBackupMyFiles);
			this.Controls.Add(this.m_rbBackupMyComputer);
			this.Controls.Add(this.m_labelTitle);
			this.Name = "WizPageProtectionWelcome";
			this.ShowHeader = false;
			resources.ApplyResources(this, "$this");
			this.Load += new System.EventHandler(this.OnLoad);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Constructor for this page
		/// </summary>
		/// <param name="imgJobContainer"></param>
		public WizPageProtectionWelcome( IImgJobContainer imgJobContainer, 
			VProConnection vproconn, VProObj.ImageJob ij ) 
		{
			InitializeComponent();

			// Instantiate the fonts for the labels.
			this.m_labelTitle.Font = Enterprise.GetEnterpriseFont( VProConsts.FONT_SIZE_WIZARD_HEADER,
				FontStyle.Bold);

			m_ImageJobContainer = imgJobContainer;
			m_Connection = vproconn;
			m_ImageJob = ij;
			m_licenseAbilities = new LicensingAbilities( m_Connection );

			// When the connection is remote but file backup is licensed, the files option stays
			// visible but cannot be selected.
			if( m_Connection == null || !m_Connection.IsLocalComputer ||
				!m_licenseAbilities.IsFileAndFolderBackupEnabled )
			{
				m_rbBackupMyFiles.Enabled = false;
				m_lblBackupMyFiles.Enabled = false;
			}

			// HideControls must run after InitializeComponent, because it sets properties on
			// controls that only exist from that point on.
			HideControls();
			LoadStrings();
		}

		/// <summary>
		/// [Get][Set] List of pages to use
		/// </summary>
		[Category("Wizard"),Description("The wizard pages to show.")]
		public virtual RandomAccessOrWizardBasePage[] WizardPages
		{
			set{this.m_WizPages = value;}
		}

		private void HideControls()
		{
			// Hide radio buttons if not licensed for file and folder backup.
			this.m_rbBackupMyComputer.Visible = m_licenseAbilities.IsFileAndFolderBackupEnabled;
			this.m_rbBackupMyFiles.Visible = m_licenseAbilities.IsFileAndFolderBackupEnabled;
			this.m_lblBackupMyFiles.Visible = m_licenseAbilities.IsFileAndFolderBackupEnabled;
			this.pictureBox3.Visible = m_licenseAbilities.IsFileAndFolderBackupEnabled;
			this.m_llHelpMeChoose.Visible = m_licenseAbilities.IsFileAndFolderBackupEnabled;

			if(!m_licenseAbilities.IsIncrementalImagesEnabled)
			{
				pictureBox2.Image = global::Alvovio.VPro.VProUI.Properties.Resources.icon_image_backup_48;
			}
		}

		public override void LocalizeText()
		{
		}

		private void LoadStrings()
		{
			this.m_labelTitle.Text = StringTable.GetString("UIM_LABEL_PROTECTION_WELCOME_TITLE");
			this.m_rbBackupMyComputer.Text = StringTable.GetString("UIM_BTN_WIZ_PROTECT_COMPUTER");
			this.m_lblBackupMyComputer.Text = StringTable.GetString("UIM_BTN_WIZ_PROTECT_COMPUTER_DESC");
			this.m_rbBackupMyFiles.Text = StringTable.GetString("UIM_BTN_WIZ_BACK_UP_FILES_FOLDERS");
			this.m_lblBackupMyFiles.Text = StringTable.GetString("UIM_BTN_WIZ_BACK_UP_FILES_FOLDERS_DESC");
			this.m_llHelpMeChoose.Text = StringTable.GetString("LINK_LABEL_HELP_ME_CHOOSE");
		}


		public override bool Next()
		{
			// The job is set as current before either branch changes it, so both paths work on
			// m_ImageJob.
			m_ImageJobContainer.SetCurrentJob( m_ImageJob );

			if( m_rbBackupMyComputer.Checked || !m_licenseAbilities.IsFileAndFolderBackupEnabled ) 
			{
				bool	show;
		
				show = true;

				// imagejob display name should not display in database backup job
				// we need to remove it
				m_ImageJob.DisplayName = "";

				// show starts true and turns false just after this welcome page, then true again
				// at a volumes page. For example, the pages [Welcome, FilesA, FilesB, Volumes,
				// Finish] give shown, hidden, hidden, shown, shown.
				foreach( RandomAccessOrWizardBasePage p in m_WizPages )
				{
					if( p is WizPageProtectionVolumes )	show = true;
					p.ShowPage	= show;
					if( p is WizPageProtectionWelcome) show = false; 
				}
			}
			else if( m_rbBackupMyFiles.Checked && m_licenseAbilities.IsFileAndFolderBackupEnabled )
			{
				UIMainUtils.InitFileImageJob( m_ImageJob );

				// Unset the display name.
				m_ImageJob.DisplayName = "";

				bool	show;
							
				show = true;

				// Here show stays true until the first volumes page and then stays false. With the
				// same list, Welcome, FilesA and FilesB are shown, while Volumes and Finish are
				// hidden.
				foreach( RandomAccessOrWizardBasePage p in m_WizPages )
				{
					if( p is WizPageProtectionVolumes )	show = false;
					p.ShowPage	= show;
				}
			}
			return true;
		}

		private void OnLoad(object sender, EventArgs e)
		{
			// Every page starts visible when this page loads, and Next narrows the set from there.
			foreach( RandomAccessOrWizardBasePage p in m_WizPages )
			{
				p.ShowPage	= true;
			}
		}

		private void HelpMeChoose_LinkClicked(object sender,
			LinkLabelLinkClickedEventArgs e)
		{
			ProtectorUtils.DisplayHelp("hmc_BackupType.htm");
		}
	}
}
