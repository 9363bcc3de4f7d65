/*
 * Collects a backup job's name, description and storage folder, fills empty fields with defaults,
 * and checks them when the wizard moves on. OnLoad runs on Load and on each Activate. It copies
 * the job's name and description once, takes the folder from the job's first volume or from the
 * protector's default location, and makes up a unique job name if none is set. Folder text changes
 * turn Next on or off and refresh the credentials control and external-drive hint through
 * InitNetworkCredentialsState. Next writes name and description to the job, verifies the location
 * with the entered credentials, and shows or hides the scheduling page held in the array given to
 * WizardPages.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Alvovio.Resources;
using VProObj;
using Alvovio.UI.Wizards;
using Alvovio.UI.Controls;
using Alvovio.UI.Forms;

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// Wizard page for the name, description and storage location of a file and folder backup job.
	/// </summary>
	public class WizPageFileFolderProperties : Alvovio.UI.Wizards.ClassicWizardPage
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private FolderBrowserDialog m_FolderBrowser;
        protected SymButton m_btnAdvancedOptions;
        protected Label m_labelDescription;
        protected TextBox m_tbDescription;
        /// <summary>
        /// Set false after the first OnLoad, so later Activate calls do not overwrite a name or
        /// description the user has edited.
        /// </summary>
        private bool m_bInitName = true;
        protected TextBox m_tbJobName;
		protected Label m_labelJobName;
        protected SymButton m_btnBrowse;
        protected Label m_labelLocation;
        protected TextBox m_tbFolder;
        private UCtrlNetCredentials m_networkCredentialsUserControl;
        private Label m_lblExternalInfo;
        
        private VProConnection m_Connection;
        private ImageJob m_ImageJob;
        /// <summary>
        /// Sibling wizard pages; Next changes ShowPage only on the first WizPageManualOrScheduled
        /// found here.
        /// </summary>
        protected Alvovio.UI.Forms.RandomAccessOrWizardBasePage[]	m_WizPages;



        
        [Category("Wizard")]
        [Description("The wizard pages to show.")]
        public virtual RandomAccessOrWizardBasePage[]   WizardPages
        {
            // Write-only; the page never reads it except while walking it in Next.
            set { m_WizPages = value; }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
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

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizPageFileFolderProperties));
            this.m_FolderBrowser = new System.Windows.Forms.FolderBrowserDialog();
            this.m_btnAdvancedOptions = new Alvovio.UI.Controls.SymButton();
            this.m_labelDescription = new System.Windows.Forms.Label();
            this.m_tbDescription = new System.Windows.Forms.TextBox();
            this.m_tbJobName = new System.Windows.Forms.TextBox();
            this.m_labelJobName = new System.Windows.Forms.Label();
            this.m_btnBrowse = new Alvovio.UI.Controls.SymButton();
            this.m_labelLocation = new System.Windows.Forms.Label();
            this.m_tbFolder = new System.Windows.Forms.TextBox();
            this.m_lblExternalInfo = new System.Windows.Forms.Label();
            this.m_networkCredentialsUserControl = new UCtrlNetCredentials();

            this.SuspendLayout();
            
            resources.ApplyResources(this.m_FolderBrowser, "m_FolderBrowser");
            resources.ApplyResources(this.m_btnAdvancedOptions, "m_btnAdvancedOptions");
            this.m_btnAdvancedOptions.Name = "m_btnAdvancedOptions";
            this.m_btnAdvancedOptions.UseVisualStyleBackColor = false;
            this.m_btnAdvancedOptions.Click += new System.EventHandler(this.AdvancedOptions_Click);

            resources.ApplyResources(this.m_labelDescription, "m_labelDescription");
            this.m_labelDescription.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_labelDescription.Name = "m_labelDescription";

            this.m_tbDescription.AcceptsReturn = true;
            resources.ApplyResources(this.m_tbDescription, "m_tbDescription");
            this.m_tbDescription.Name = "m_tbDescription";
            this.m_tbDescription.Leave += new System.EventHandler(Folder_Leave);

            resources.ApplyResources(this.m_tbJobName, "m_tbJobName");
            this.m_tbJobName.Name = "m_tbJobName";

            resources.ApplyResources(this.m_labelJobName, "m_labelJobName");
            this.m_labelJobName.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_labelJobName.Name = "m_labelJobName";

            resources.ApplyResources(this.m_btnBrowse, "m_btnBrowse");
            this.m_btnBrowse.Name = "m_btnBrowse";
            this.m_btnBrowse.UseVisualStyleBackColor = false;
            this.m_btnBrowse.Click += new System.EventHandler(this.Browse_Click);

            resources.ApplyResources(this.m_labelLocation, "m_labelLocation");
            this.m_labelLocation.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_labelLocation.Name = "m_labelLocation";

            resources.ApplyResources(this.m_tbFolder, "m_tbFolder");
            this.m_tbFolder.Name = "m_tbFolder";
            this.m_tbFolder.TextChanged += new System.EventHandler(this.m_tbFolder_TextChanged);

            resources.ApplyResources(this.m_lblExternalInfo, "m_lblExternalInfo");
            this.m_lblExternalInfo.Name = "m_lblExternalInfo";
            resources.ApplyResources(this.m_networkCredentialsUserControl, "m_networkCredentialsUserControl");
            this.m_networkCredentialsUserControl.Name = "m_networkCredentialsUserControl";
            this.m_networkCredentialsUserControl.UserName = string.Empty;


            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_lblExternalInfo);
            this.Controls.Add(this.m_networkCredentialsUserControl);
            this.Controls.Add(this.m_btnAdvancedOptions);
            this.Controls.Add(this.m_labelDescription);
            this.Controls.Add(this.m_tbDescription);
            this.Controls.Add(this.m_tbJobName);
            this.Controls.Add(this.m_labelJobName);
            this.Controls.Add(this.m_btnBrowse);
            this.Controls.Add(this.m_labelLocation);
            this.Controls.Add(this.m_tbFolder);
            resources.ApplyResources(this, "$this");
            this.Name = "WizPageFileFolderProperties";
            this.Load += new System.EventHandler(this.OnLoad);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// The connection and job are stored before InitializeComponent, and both are used by later
        /// handlers.
        /// </summary>
        public WizPageFileFolderProperties(VProConnection vProConn, ImageJob ij) 
        {			
			m_Connection = vProConn;
            m_ImageJob = ij;

			InitializeComponent();

            // Must come after InitializeComponent, which creates the credentials control; a null
            // connection throws here.
            m_networkCredentialsUserControl.Protector = m_Connection.Protector;
        }

        /// <summary>
        /// Any exception is only written to debug output, so a failing lookup leaves the remaining
        /// texts as they were.
        /// </summary>
        public override void LocalizeText()
        {
            try
            {

                HeaderTitle = StringTable.GetString("UIM_TITLE_FF_OPTIONS");
                HeaderDescription = StringTable.GetString("UIM_TITLE_FF_OPTIONS_DESC");

                // general
                m_labelJobName.Text = StringTable.GetString("LABEL_CREATEIMAGE_OPTIONS_JOBNAME");
                m_labelDescription.Text = StringTable.GetString("UIM_LABEL_FF_OPTIONS_DESCRIPTION");
                m_labelLocation.Text = StringTable.GetString("UIM_LABEL_BACKUP_STORAGE_LOCATION");
                m_btnBrowse.Text = StringTable.GetString("BTN_BROWSE");               
                m_btnAdvancedOptions.Text = StringTable.GetString("BUTTON_ADVANCED_OPTIONS");

                m_FolderBrowser.Description = StringTable.GetString("UIM_MSG_SELECT_BACKUP_STORE_LOCATION");

                // Runs after the label text is set, so the alignment works on the localized label.
                ControlAligner ca = new ControlAligner();
                ca.AddControls(m_labelJobName, m_tbJobName);
                ca.LayoutColumn2();
            }
            catch(Exception ex)
            {
                Debug.WriteLine("WizPageFileFolderProperties::LocalizeText() - " + ex.Message);
            }
		}



        /// <summary>
        /// The dialog is modal and owned by this page, and it gets the same connection and job.
        /// </summary>
        private void AdvancedOptions_Click(object sender, System.EventArgs e)
        {
            DlgFileFolderAdvOptions dlg = new DlgFileFolderAdvOptions(m_Connection, m_ImageJob);
            dlg.ShowDialog(this);
        }

        /// <summary>
        /// A hidden page passes straight through with true. Checks that fail either return false
        /// quietly or throw, and the catch turns a throw into an error dialog; both keep the wizard
        /// on this page.
        /// </summary>
        public override bool    Next()
        {
            if (ShowPage)
            {
                try
                {
                    // figure out all the image location info 

                    this.m_tbJobName.Text = this.m_tbJobName.Text.Trim();
                    // Focus is set before the throw, so after the error dialog the cursor sits in
                    // the empty name box.
                    if (m_tbJobName.Text.Length == 0)
                    {
                        this.m_tbJobName.Focus();
                        throw new System.Exception(StringTable.GetString("ERR_INVALID_NAME"));
                    }

                    m_ImageJob.DisplayName = m_tbJobName.Text;
                    m_ImageJob.Description = m_tbDescription.Text;

                    // If the job does not implement IImageJob3, the next line throws a
                    // NullReferenceException and the catch reports it.
                    IImageJob3 imageJob = m_ImageJob as IImageJob3;
                    FileBackup.FileBackup fileBackup = imageJob.FileBackup;


                    string folderName;
                    FolderLocation folderLocation;

                    // The trimmed text is written back, which raises TextChanged and so updates
                    // the Next button and credentials state.
                    this.m_tbFolder.Text = this.m_tbFolder.Text.Trim();
                    if (m_tbFolder.Text.Length == 0)
                    {
                        this.m_tbFolder.Focus();
                        throw new System.Exception(StringTable.GetString("ERR_INVALID_NAME"));
                    }

                    folderName = m_tbFolder.Text;

                    if (ProtectorUtils.AreFolderCharactersValid(folderName, ParentForm.Text) == false)
					{
                        m_tbFolder.SelectAll();
                        m_tbFolder.Focus();
                        return false;
                    }


                    // folderName is passed by ref, so the value verified below is whatever
                    // GetLocationType leaves in it.
                    folderLocation = ProtectorUtils.GetLocationType(m_Connection, ref folderName);

                    // Falls back to the template so the type checks below work on a non-null
                    // location.
                    if (folderLocation == null)
                    {
                        folderLocation = ProtectorUtils.s_FolderLocTemplate;
                    }

                    if (folderLocation is FtpLocation)
                    {
                        AlertDialog.Show(StringTable.GetString("ERR_CANNOT_BACKUP_TO_FTP"), ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }

                    // We should init creds here if user hit the next button direclty without hiting the browse button
                    if (folderLocation is NetworkLocation)
                    {
                        if (m_networkCredentialsUserControl.UserName.Length == 0)
                        {
                            InitNetworkCredentialsState();
                        }
                    }

                    // Verification uses the current user name and password; on failure the page
                    // stays and focus moves to the user name.
                    bool verified = UIMainUtils.PopulateFileBackupVolumes(m_Connection, this.ParentForm, m_ImageJob, folderName, m_networkCredentialsUserControl.UserName, m_networkCredentialsUserControl.Password, m_networkCredentialsUserControl.IsPasswordEncrypted(), false);

                    if (!verified)
                    {
                        m_networkCredentialsUserControl.SetFocusOnUser();
                        return false;
                    }
                    
                    // Optical targets drop quota, both tasks and event monitors, and the
                    // scheduling page is hidden.
                    if (folderLocation is OpticalLocation)
                    {
                        m_ImageJob.Quota = 0;
                        m_ImageJob.Task = null;
                        m_ImageJob.IncrementalTask = null;
                        m_ImageJob.EventMonitors = null;
                        
                        for(int i = 0; i < m_WizPages.Length; i++)
                        {
                            if (m_WizPages[i] is WizPageManualOrScheduled)
                            {
                                m_WizPages[i].ShowPage = false;
                                break;
                            }
                        }

                    }
                    else
                    {
                        // For other targets the scheduling page is shown again, which undoes a
                        // hide from an earlier pass with an optical folder.
                        for(int i = 0; i < m_WizPages.Length; i++)
                        {
                            if (m_WizPages[i] is WizPageManualOrScheduled)
                            {
                                m_WizPages[i].ShowPage = true;
                                break;
                            }
                        }
                    }

                }
                catch(Exception ex)
                {
                    // Every failure in the block is reported under the same result code, with the
                    // exception message as detail.
                    Result result = new Result("ERR_SAVING_BACKUP_PROPERTIES");
                    VProUtils.ShowErrorMessage(Handle, StringTable.GetString("TITLE_ERROR"), 
                        result, (String)ex.Message, VProUtils.MessageFlags.Error);
                    return(false);
                }

            }
            
            return(true);
        }

        private void OnLoad(object sender, System.EventArgs e)
        {
            if(m_bInitName)
            {
                // set these from the Job
                m_tbJobName.Text = m_ImageJob.DisplayName;
                m_tbDescription.Text = m_ImageJob.Description;

                m_bInitName = false;
            }

            // initialize the file and folder backup location & job name. From the curent selected image location if there is one
            object[] locations = m_ImageJob.Volumes as Object[];
            if (locations != null && locations.Length > 0)
            {
                if ((m_tbFolder.Text == null) ||(m_tbFolder.Text.Length == 0))
                {
                    IImageLocation loc = m_ImageJob.get_Location((string)locations[0]);
                    FolderLocation folderLoc = loc as FolderLocation;
                    NetworkLocation networkLoc = loc as NetworkLocation;

                    if (networkLoc != null)
                    {
                        m_networkCredentialsUserControl.UserName = networkLoc.NetworkUser;
                        // The stored password is passed in encrypted form with the flag set to
                        // true.
                        m_networkCredentialsUserControl.SetPassword(networkLoc.EncryptedPassword, true);
                        m_tbFolder.Text = networkLoc.Path;
                    }
                    else if (folderLoc != null)
                    {
                        m_tbFolder.Text = folderLoc.Path;
                    }
                    // Whatever the branches above assigned, the box ends up holding the location's
                    // display path; the network branch still adds the credentials.
                    m_tbFolder.Text = VProUtils.GetLocationDisplayPath(loc);
                }
            }

            // Still empty after the job's volumes, so the protector's default location is tried.
            if ((m_tbFolder.Text == null) || m_tbFolder.Text.Length == 0)
            {
                UseDefaultFolder_Click(null, null);
            }

            // Brings the credentials control and external hint in line with whatever folder is now
            // shown.
            InitNetworkCredentialsState();

            // Names are compared case-insensitively, and each pass rescans every job. If the base
            // name and the "(2)" variant both exist, the result is the base name with " (3)";
            // "(1)" is never produced. If Jobs is not an object array, the base name is used
            // unchecked.
            if (m_tbJobName.Text.Length == 0)
            {
                string jobName = StringTable.GetString("UIM_DEFAULT_JOB_NAME_FILE_FOLDER_BACKUP");
                string jobNameFormat = jobName + " ({0})";
                bool checkOtherJobs = true;
                int i = 1;
                Object[] imageJobs = m_Connection.Jobs as Object[];
                if (imageJobs != null)
                {
                    while (checkOtherJobs)
                    {
                        checkOtherJobs = false;
                        foreach (VProObj.ImageJob job in imageJobs)
                        {
                            if (string.Compare(jobName, job.DisplayName, true) == 0)
                            {
                                checkOtherJobs = true;
                                break;
                            }
                        }

                        if (checkOtherJobs)
                        {
                            i++;
                            jobName = string.Format(jobNameFormat, i);
                        }
                    }
                }

                m_tbJobName.Text = jobName;
            }
        }


        /// <summary>
        /// Re-running OnLoad on each visit refills only empty fields, because of m_bInitName and
        /// the emptiness checks.
        /// </summary>
        public override void Activate()
        {
            OnLoad(null,null);
        }

        /// <summary>
        /// The dialog opens at the current folder text; only a confirmed choice replaces the text
        /// and refreshes the credentials state.
        /// </summary>
        private void Browse_Click(object sender, System.EventArgs e)
        {
            try
            {
                m_FolderBrowser.SelectedPath = m_tbFolder.Text;
                if(m_FolderBrowser.ShowDialog(this) == DialogResult.OK)
                {
                    m_tbFolder.Text = m_FolderBrowser.SelectedPath;
                    InitNetworkCredentialsState();
                }
            } catch (NotSupportedException) 
            {
                // A NotSupportedException during the browse is reported as a request to enter a
                // folder, and the text is left unchanged.
                AlertDialog.Show(this, StringTable.GetString("UIM_ERR_MUST_ENTER_FOLDER"), ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Credentials are filled only where the fields are empty, so entered values are kept. The
        /// path is set only when the default is a FolderLocation. Setting Text to an equal value
        /// raises no TextChanged, which is why the handler is called directly.
        /// </summary>
        private void UseDefaultFolder_Click(object sender, System.EventArgs e)
        {
            FolderLocation defaultLocation = m_Connection.Protector.DefaultImageLocation as FolderLocation;
            NetworkLocation networkLocation = m_Connection.Protector.DefaultImageLocation as NetworkLocation;
               
            if (networkLocation != null)
            {
                if (m_networkCredentialsUserControl.UserName.Length == 0)
                {
                    m_networkCredentialsUserControl.UserName = networkLocation.NetworkUser;
                }
                if (m_networkCredentialsUserControl.Password.Length == 0)
                {
                    m_networkCredentialsUserControl.SetPassword(networkLocation.EncryptedPassword, true);
                }
            }

            if (defaultLocation != null)
            {
                m_tbFolder.Text = defaultLocation.Path;
            }
            // this is here to hit the m_tbFolder_TextChanged method and force check if Next button should be enabled
            m_tbFolder_TextChanged(null, null);
        }

        /// <summary>
        /// The credentials control is enabled only for a network location that is not FTP. The
        /// external-drive hint is set for external locations and cleared otherwise, including when
        /// the location is null. The adjusted folderName from the ref call is discarded.
        /// </summary>
        public void InitNetworkCredentialsState()
        {
            string folderName = m_tbFolder.Text.Trim();
            FolderLocation loc = ProtectorUtils.GetLocationType(m_Connection, ref folderName);
            m_networkCredentialsUserControl.Enabled = (loc is VProObj.NetworkLocation) && !(loc is VProObj.FtpLocation);

            string externalDriveInfo = "";
  
            if (loc is VProObj.ExternalLocation)
            {
                externalDriveInfo = VProUtils.GetExternalDriveHelpText(m_Connection, loc);
            }

            m_lblExternalInfo.Text = externalDriveInfo;
        }

        /// <summary>
        /// Attached to the description box's Leave event.
        /// </summary>
        private void Folder_Leave(object sender, System.EventArgs e)
        {
            InitNetworkCredentialsState();
        }

        private void m_tbFolder_TextChanged(object sender, System.EventArgs e)
        {
            // An empty folder disables Next; any text enables it and refreshes the credentials
            // state.
            if (m_tbFolder.Text.Length == 0)
            {
                this.EnableButtonNext = false;
            }
            else
            {
                this.EnableButtonNext = true;
                InitNetworkCredentialsState();
            }

            // Matching is on the full name of the parent form's direct base type, so only a form
            // derived straight from VProWizard has its page buttons updated.
            Type type = ParentForm.GetType();
            if (type.BaseType.FullName.CompareTo(typeof(VProWizard).FullName) == 0)
            {
                VProWizard wizard = (VProWizard)ParentForm;
                wizard.UpdatePageButtons();
            }
        }
    }
}
