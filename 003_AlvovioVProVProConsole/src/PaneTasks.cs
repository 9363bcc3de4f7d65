/*
 * A home-page pane that lists backup and recovery tasks, each as an icon and a link label with a
 * short description. Each link's LinkClicked handler forwards to a public Click handler, and the
 * icons call those same Click handlers directly. The owner hands in a connection through the
 * Connection property, which also enables or disables the task labels. Each backup and recovery
 * handler re-checks the connection before opening its modal dialog or wizard. On Load the pane
 * fills in localized strings and shows the recovery-point browser task only if the browser
 * executable is found.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Permissions;
using Alvovio.Resources;
using Alvovio.UI;
using Alvovio.UI.Controls;
using Alvovio.UI.Forms;
using Alvovio.UI.Themes;
using Alvovio.VPro;
using Alvovio.VPro.VProUI;
using ConnectionState=Alvovio.VPro.VProUI.VProConnection.ConnectionState;
using Alvovio.VPro.VProConsole.Properties;
using VProObj;

namespace Alvovio.VPro.VProConsole
{
    public class PaneTasks : Alvovio.UI.Controls.HomePagePane
    {
        /// <summary>
        /// Stays null until the Connection setter runs. The task handlers never dereference it
        /// while it is null, because ValidateConnection returns false for null first.
        /// </summary>
        private VProConnection m_Connection = null;
        private System.ComponentModel.IContainer components;        
        private Label           mlblOneTimeBackup;
        private MnemonicLinkLabel m_llOneTimeBackup;
        private LinkLabel       miconOneTimeBackup;
        private Label           mlblBackupNow;
        private LinkLabel       miconBackupNow;        
        private Label           mlblTitleBackup;
        private MnemonicLinkLabel m_llBackupMyComputerNow;        
        private Label           mlblRecoverMyFiles;
        private Label           mlblRecoverMyComputer;
        private LinkLabel       miconRecoverMyFiles;
        private LinkLabel       miconRecoverMyComputer;
        private MnemonicLinkLabel m_llRecoverMyFiles;
        private Label           mlblTitleRecovery;
        private MnemonicLinkLabel m_llRecoveryMyComputer;
        /// <summary>
        /// Set only in the Load handler. View_Click launches whatever path is stored here.
        /// </summary>
        private string          m_sBrowserProgram;
        private Label           m_lblView;
        private LinkLabel       miconView;
        private MnemonicLinkLabel m_llView;
        
        public PaneTasks()
        {
            // The font changes below must come after InitializeComponent, since that is where the
            // controls are created. Only the task links and the two section titles get the bold
            // page-link font; the description labels keep the designer font.
            InitializeComponent();

            m_llRecoverMyFiles.Font = UI.Themes.Enterprise.GetEnterpriseFont(VProConsts.FONT_SIZE_PAGE_LINK,FontStyle.Bold);
            mlblTitleRecovery.Font = UI.Themes.Enterprise.GetEnterpriseFont(VProConsts.FONT_SIZE_PAGE_LINK,FontStyle.Bold);
            m_llRecoveryMyComputer.Font = UI.Themes.Enterprise.GetEnterpriseFont(VProConsts.FONT_SIZE_PAGE_LINK,FontStyle.Bold);
            mlblTitleBackup.Font = UI.Themes.Enterprise.GetEnterpriseFont(VProConsts.FONT_SIZE_PAGE_LINK,FontStyle.Bold);
            m_llBackupMyComputerNow.Font = UI.Themes.Enterprise.GetEnterpriseFont(VProConsts.FONT_SIZE_PAGE_LINK,FontStyle.Bold);
            m_llOneTimeBackup.Font = UI.Themes.Enterprise.GetEnterpriseFont(VProConsts.FONT_SIZE_PAGE_LINK,FontStyle.Bold);
            m_llView.Font = UI.Themes.Enterprise.GetEnterpriseFont(VProConsts.FONT_SIZE_PAGE_LINK,FontStyle.Bold);            
        }
        /// <summary>
        /// Load all string resources for this control, and sub controls
        /// </summary>
        public void LoadStrings()
        {
            // Replaces the asterisk-prefixed placeholder texts assigned in InitializeComponent
            // with text from the string table, including the header shown by the base pane.
            this.HeaderText = StringTable.GetString("TILE_TASKS");

            mlblTitleBackup.Text = StringTable.GetString("TITLE_BACKUP");
            m_llBackupMyComputerNow.Text = StringTable.GetString("LINK_RUN_BACKUP");
            mlblBackupNow.Text = StringTable.GetString("MSG_BACKUP_NOW");
            m_llOneTimeBackup.Text = StringTable.GetString("LINK_ONE_TIME_BACKUP");
            mlblOneTimeBackup.Text = StringTable.GetString("MSG_ONE_TIME_BACKUP");
            mlblTitleRecovery.Text = StringTable.GetString("TITLE_RECOVERY");
            m_llRecoveryMyComputer.Text = StringTable.GetString("LINK_RECOVER_COMPUTER");
            mlblRecoverMyComputer.Text = StringTable.GetString("MSG_RECOVER_COMPUTER");
            m_llRecoverMyFiles.Text = StringTable.GetString("LINK_RECOVER_FILES");
            mlblRecoverMyFiles.Text = StringTable.GetString("MSG_RECOVER_FILES");
            m_llView.Text = StringTable.GetString("LINK_VIEW_CONTENTS_OF_RP");
            m_lblView.Text = StringTable.GetString("MSG_VIEW_CONTENTS_OF_RP");
        }
        private void PaneTasks_Load(object sender, EventArgs e)
        {
            LoadStrings();
            // The path is built from the application's startup folder: up one level, then into the
            // Browser folder.
            m_sBrowserProgram = Application.StartupPath + @"\..\Browser\V2iBrowser.exe";
            bool bRet = false;
            // If the existence check throws, bRet stays false and the view task is hidden, the
            // same as when the file is absent.
            try{ bRet = File.Exists(m_sBrowserProgram); }
            catch{}
            // The icon, link and description are hidden together, and ShouldShowBrowser reports
            // this same state.
            miconView.Visible = bRet;
            m_llView.Visible = bRet;
            m_lblView.Visible = bRet;
        }
        private void m_llBackupMyComputerNow_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Passing null for sender and args is fine because the Click handlers never read them.
            m_llBackupMyComputerNow_Click(null,null);
        }
        public void m_llBackupMyComputerNow_Click(object sender, System.EventArgs e)
        {
            // Verify connection and if still not connected, don't launch the wizard
            if(ValidateConnection() == false)
                return;
            // Opens the backup dialog in BACKUP_NOW mode on the current connection; ShowDialog
            // with this pane as owner blocks until the dialog closes.
            DlgBackupMyComputerNow dlg = new DlgBackupMyComputerNow(m_Connection, DlgBackupMyComputerNow.JobMode.BACKUP_NOW);
            dlg.ShowDialog(this);
        }
        private void m_llRecoveryMyComputer_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            m_llRecoveryMyComputer_Click(null,null);
        }
        public void m_llRecoveryMyComputer_Click(object sender, System.EventArgs e)
        {
            // Verify connection and if still not connected, don't launch the wizard
            if(ValidateConnection() == false)
                return;

            DlgRestorePointsDate dlg = new DlgRestorePointsDate(m_Connection);
            dlg.ShowDialog(this);
        }
        private void m_llRecoverMyFiles_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            m_llRecoverMyFiles_Click(null,null);
        }
        public void m_llRecoverMyFiles_Click(object sender, System.EventArgs e)
        {
            // Verify connection and if still not connected, don't launch the wizard
            if(ValidateConnection() == false)
                return;

            // File recovery runs only against the local computer. For a remote connection the user
            // sees an error whose text embeds the restore-files title, and no dialog opens.
            if(m_Connection.IsLocalComputer == false)
            {
                string sTitle = StringTable.GetString("TITLE_RESTORE_FILES");
                AlertDialog.Show(this, StringTable.Format("ERR_LOCAL_ONLY_OPERATION", sTitle), sTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            DlgFileFolder dlg = new DlgFileFolder(m_Connection);
            dlg.ShowDialog(this);
        }
        private void m_llOneTimeBackup_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            m_llOneTimeBackup_Click(null,null);
        }
        public void m_llOneTimeBackup_Click(object sender, System.EventArgs e)
        {
            // Verify connection and if still not connected, don't launch the wizard
            if(ValidateConnection() == false)
                return;

            // A second gate after the connection check: if control access is refused for the
            // parent form, no wizard opens.
            if(!UIMainUtils.CheckControlAccess(m_Connection, this.ParentForm))
                return;

            // Create a new Image Job object for the property form, with this connection
            ImageJob job = new ImageJob();
            // A fresh, empty ImageJob is handed to the wizard, so nothing from an earlier run
            // carries over.
            WizardCreateImage wiz = new WizardCreateImage(m_Connection, job, true);
            wiz.ShowDialog(this);
        }
        private void m_llView_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            View_Click(null,null);
        }
        public void View_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Any failure to start the browser is caught and shown to the user instead of
                // propagating out of the click handler.
                System.Diagnostics.Process.Start(m_sBrowserProgram);
            }
            catch (Exception exc)
            {
                // The error key takes no format arguments, hence the empty array. The exception's
                // message is passed on separately.
                Result res = new Result("ERR_LAUNCH_IMAGE_BROWSER", new object[0]);

                VProUtils.ShowErrorMessage(this.Handle, this.Text, res, exc.Message, VProUtils.MessageFlags.None);                
            }
        }
        /// <summary>
        /// Verify connection and if still not connected, don't launch the wizard.
        /// </summary>
        protected bool ValidateConnection()
        {
            if(m_Connection != null)
            {
                // The wait cursor covers the connection check, which may take time; the default
                // cursor is restored before the result is read.
                this.Cursor = Cursors.WaitCursor;
                
                m_Connection.ValidateConnection();
                
                this.Cursor = Cursors.Default;

                // The result reflects the connection state after the re-validation above, not the
                // state from when the connection was assigned.
                return m_Connection.IsConnected;
            }
            // else
            return false;
        }

        /// <summary>
        /// Set pane controls state
        /// </summary>
        public void SetConnected(bool bConnected)
        {
            // enable/disable label
            mlblTitleBackup.Enabled = bConnected;
            // Only the section titles, task links and descriptions are toggled; the icons and the
            // view task stay enabled. The icon handlers still run ValidateConnection, so a click
            // without a connection does nothing.
            m_llBackupMyComputerNow.Enabled = bConnected;
            mlblBackupNow.Enabled = bConnected;
            m_llOneTimeBackup.Enabled = bConnected;
            mlblOneTimeBackup.Enabled = bConnected;
            mlblTitleRecovery.Enabled = bConnected;
            m_llRecoveryMyComputer.Enabled = bConnected;
            mlblRecoverMyComputer.Enabled = bConnected;
            m_llRecoverMyFiles.Enabled = bConnected;
            mlblRecoverMyFiles.Enabled = bConnected;            
        }
        public bool ShouldShowBrowser()
        {
            // Reports whether the Load handler found the browser executable, by reading the icon's
            // visibility.
            return miconView.Visible;
        }
        // Connection property

        public VProConnection Connection
        {
            set
            {
                // The property is write-only. Assigning null disables the task labels through
                // SetConnected, and any other value enables them.
                m_Connection = value;

                // Enabling here does not test the live connection; that happens per click in
                // ValidateConnection.
                this.SetConnected((value == null) ? false : true);
            }

        }



        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Components are released only on an explicit Dispose, not when the finalizer calls in
            // with disposing false.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }

            }
            base.Dispose( disposing );
        }

        /// <summary> 
        /// Required method for Designer support .
        /// </summary>
        private void InitializeComponent()
        {
            this.mlblOneTimeBackup = new System.Windows.Forms.Label();
            this.m_llOneTimeBackup = new Alvovio.VPro.VProUI.MnemonicLinkLabel();
            this.miconOneTimeBackup = new System.Windows.Forms.LinkLabel();
            this.mlblBackupNow = new System.Windows.Forms.Label();
            this.miconBackupNow = new System.Windows.Forms.LinkLabel();
            this.mlblTitleBackup = new System.Windows.Forms.Label();
            this.m_llBackupMyComputerNow = new Alvovio.VPro.VProUI.MnemonicLinkLabel();
            this.mlblRecoverMyFiles = new System.Windows.Forms.Label();
            this.mlblRecoverMyComputer = new System.Windows.Forms.Label();
            this.miconRecoverMyFiles = new System.Windows.Forms.LinkLabel();
            this.miconRecoverMyComputer = new System.Windows.Forms.LinkLabel();
            this.m_llRecoverMyFiles = new Alvovio.VPro.VProUI.MnemonicLinkLabel();
            this.mlblTitleRecovery = new System.Windows.Forms.Label();
            this.m_llRecoveryMyComputer = new Alvovio.VPro.VProUI.MnemonicLinkLabel();
            this.m_lblView = new System.Windows.Forms.Label();
            this.miconView = new System.Windows.Forms.LinkLabel();
            this.m_llView = new Alvovio.VPro.VProUI.MnemonicLinkLabel();
            this.ContentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ContentPanel
            // 
            this.ContentPanel.Controls.Add(this.m_lblView);
            this.ContentPanel.Controls.Add(this.miconView);
            this.ContentPanel.Controls.Add(this.m_llView);
            this.ContentPanel.Controls.Add(this.mlblOneTimeBackup);
            this.ContentPanel.Controls.Add(this.m_llOneTimeBackup);
            this.ContentPanel.Controls.Add(this.miconOneTimeBackup);
            this.ContentPanel.Controls.Add(this.mlblBackupNow);
            this.ContentPanel.Controls.Add(this.miconBackupNow);
            this.ContentPanel.Controls.Add(this.mlblTitleBackup);
            this.ContentPanel.Controls.Add(this.m_llBackupMyComputerNow);
            this.ContentPanel.Controls.Add(this.mlblRecoverMyFiles);
            this.ContentPanel.Controls.Add(this.mlblRecoverMyComputer);
            this.ContentPanel.Controls.Add(this.miconRecoverMyFiles);
            this.ContentPanel.Controls.Add(this.miconRecoverMyComputer);
            this.ContentPanel.Controls.Add(this.m_llRecoverMyFiles);
            this.ContentPanel.Controls.Add(this.mlblTitleRecovery);
            this.ContentPanel.Controls.Add(this.m_llRecoveryMyComputer);
            this.ContentPanel.Padding = new System.Windows.Forms.Padding(3);
            this.ContentPanel.Size = new System.Drawing.Size(550, 519);
            // 
            // symDropDownButton
            // 
            this.symDropDownButton.ArrowAccent = true;
            this.symDropDownButton.ArrowDirection = Alvovio.UI.Controls.SymDropDownButton.Direction.Down;
            this.symDropDownButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.symDropDownButton.Font = new System.Drawing.Font("Arial", 9F);
            this.symDropDownButton.Location = new System.Drawing.Point(523, 0);
            this.symDropDownButton.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(234)))), ((int)(((byte)(221)))));
            this.symDropDownButton.Name = "symDropDownButton";
            this.symDropDownButton.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.symDropDownButton.Size = new System.Drawing.Size(15, 26);
            this.symDropDownButton.TabIndex = 2;
            this.symDropDownButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mlblOneTimeBackup
            // 
            this.mlblOneTimeBackup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mlblOneTimeBackup.Location = new System.Drawing.Point(134, 154);
            this.mlblOneTimeBackup.Name = "mlblOneTimeBackup";
            this.mlblOneTimeBackup.Size = new System.Drawing.Size(391, 45);
            this.mlblOneTimeBackup.TabIndex = 20;
            this.mlblOneTimeBackup.Text = "*Do a one time backup of my computer.";
            // 
            // m_llOneTimeBackup
            // 
            this.m_llOneTimeBackup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_llOneTimeBackup.BackColor = System.Drawing.Color.Transparent;
            this.m_llOneTimeBackup.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.m_llOneTimeBackup.LinkColor = System.Drawing.Color.SlateBlue;
            this.m_llOneTimeBackup.Location = new System.Drawing.Point(134, 126);
            this.m_llOneTimeBackup.Name = "m_llOneTimeBackup";
            this.m_llOneTimeBackup.Size = new System.Drawing.Size(398, 23);
            this.m_llOneTimeBackup.TabIndex = 19;
            this.m_llOneTimeBackup.TabStop = true;
            this.m_llOneTimeBackup.Text = "*One Time Backup";
            this.m_llOneTimeBackup.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_llOneTimeBackup_LinkClicked);
            // 
            // miconOneTimeBackup
            // 
            this.miconOneTimeBackup.Cursor = System.Windows.Forms.Cursors.Hand;
            this.miconOneTimeBackup.Image = global::Alvovio.VPro.VProConsole.Properties.Resources.One_Time_Backup_32;
            this.miconOneTimeBackup.Location = new System.Drawing.Point(64, 126);
            this.miconOneTimeBackup.Name = "miconOneTimeBackup";
            this.miconOneTimeBackup.Size = new System.Drawing.Size(56, 54);
            this.miconOneTimeBackup.TabIndex = 18;
            this.miconOneTimeBackup.Click += new System.EventHandler(this.m_llOneTimeBackup_Click);
            // 
            // mlblBackupNow
            // 
            this.mlblBackupNow.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mlblBackupNow.Location = new System.Drawing.Point(134, 70);
            this.mlblBackupNow.Name = "mlblBackupNow";
            this.mlblBackupNow.Size = new System.Drawing.Size(391, 45);
            this.mlblBackupNow.TabIndex = 17;
            this.mlblBackupNow.Text = "*Run, define, remove or edit an existing backup.";
            // 
            // miconBackupNow
            // 
            this.miconBackupNow.Cursor = System.Windows.Forms.Cursors.Hand;
            this.miconBackupNow.Image = global::Alvovio.VPro.VProConsole.Properties.Resources.Run_or_Manage_32;
            this.miconBackupNow.Location = new System.Drawing.Point(64, 42);
            this.miconBackupNow.Name = "miconBackupNow";
            this.miconBackupNow.Size = new System.Drawing.Size(56, 54);
            this.miconBackupNow.TabIndex = 15;
            this.miconBackupNow.Click += new System.EventHandler(this.m_llBackupMyComputerNow_Click);
            // 
            // mlblTitleBackup
            // 
            this.mlblTitleBackup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mlblTitleBackup.BackColor = System.Drawing.Color.Transparent;
            this.mlblTitleBackup.Location = new System.Drawing.Point(50, 7);
            this.mlblTitleBackup.Name = "mlblTitleBackup";
            this.mlblTitleBackup.Size = new System.Drawing.Size(482, 24);
            this.mlblTitleBackup.TabIndex = 14;
            this.mlblTitleBackup.Text = "*Backup";
            // 
            // m_llBackupMyComputerNow
            // 
            this.m_llBackupMyComputerNow.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_llBackupMyComputerNow.BackColor = System.Drawing.Color.Transparent;
            this.m_llBackupMyComputerNow.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.m_llBackupMyComputerNow.LinkColor = System.Drawing.Color.SlateBlue;
            this.m_llBackupMyComputerNow.Location = new System.Drawing.Point(134, 42);
            this.m_llBackupMyComputerNow.Name = "m_llBackupMyComputerNow";
            this.m_llBackupMyComputerNow.Size = new System.Drawing.Size(398, 23);
            this.m_llBackupMyComputerNow.TabIndex = 16;
            this.m_llBackupMyComputerNow.TabStop = true;
            this.m_llBackupMyComputerNow.Text = "*Run or Manage Backups";
            this.m_llBackupMyComputerNow.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_llBackupMyComputerNow_LinkClicked);
            // 
            // mlblRecoverMyFiles
            // 
            this.mlblRecoverMyFiles.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mlblRecoverMyFiles.Location = new System.Drawing.Point(134, 371);
            this.mlblRecoverMyFiles.Name = "mlblRecoverMyFiles";
            this.mlblRecoverMyFiles.Size = new System.Drawing.Size(391, 45);
            this.mlblRecoverMyFiles.TabIndex = 27;
            this.mlblRecoverMyFiles.Text = "*Recover specific files or folders that have been lost, damaged, changed, or delet" +
                "ed.";
            // 
            // mlblRecoverMyComputer
            // 
            this.mlblRecoverMyComputer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mlblRecoverMyComputer.Location = new System.Drawing.Point(134, 287);
            this.mlblRecoverMyComputer.Name = "mlblRecoverMyComputer";
            this.mlblRecoverMyComputer.Size = new System.Drawing.Size(391, 45);
            this.mlblRecoverMyComputer.TabIndex = 24;
            this.mlblRecoverMyComputer.Text = "*Recover my computer or a single drive to a specific time and day when it was work" +
                "ing correctly.";
            // 
            // miconRecoverMyFiles
            // 
            this.miconRecoverMyFiles.Cursor = System.Windows.Forms.Cursors.Hand;
            this.miconRecoverMyFiles.Image = global::Alvovio.VPro.VProConsole.Properties.Resources.Recover_Files_32;
            this.miconRecoverMyFiles.Location = new System.Drawing.Point(64, 343);
            this.miconRecoverMyFiles.Name = "miconRecoverMyFiles";
            this.miconRecoverMyFiles.Size = new System.Drawing.Size(56, 54);
            this.miconRecoverMyFiles.TabIndex = 25;
            this.miconRecoverMyFiles.Click += new System.EventHandler(this.m_llRecoverMyFiles_Click);
            // 
            // miconRecoverMyComputer
            // 
            this.miconRecoverMyComputer.Cursor = System.Windows.Forms.Cursors.Hand;
            this.miconRecoverMyComputer.Image = global::Alvovio.VPro.VProConsole.Properties.Resources.Recover_Computer_32;
            this.miconRecoverMyComputer.Location = new System.Drawing.Point(64, 259);
            this.miconRecoverMyComputer.Name = "miconRecoverMyComputer";
            this.miconRecoverMyComputer.Size = new System.Drawing.Size(56, 54);
            this.miconRecoverMyComputer.TabIndex = 22;
            this.miconRecoverMyComputer.Click += new System.EventHandler(this.m_llRecoveryMyComputer_Click);
            // 
            // m_llRecoverMyFiles
            // 
            this.m_llRecoverMyFiles.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_llRecoverMyFiles.BackColor = System.Drawing.Color.Transparent;
            this.m_llRecoverMyFiles.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.m_llRecoverMyFiles.LinkColor = System.Drawing.Color.SlateBlue;
            this.m_llRecoverMyFiles.Location = new System.Drawing.Point(134, 343);
            this.m_llRecoverMyFiles.Name = "m_llRecoverMyFiles";
            this.m_llRecoverMyFiles.Size = new System.Drawing.Size(398, 23);
            this.m_llRecoverMyFiles.TabIndex = 26;
            this.m_llRecoverMyFiles.Text = "*Recover My Files";
            this.m_llRecoverMyFiles.TabStop = true;
            this.m_llRecoverMyFiles.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_llRecoverMyFiles_LinkClicked);
            // 
            // mlblTitleRecovery
            // 
            this.mlblTitleRecovery.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mlblTitleRecovery.BackColor = System.Drawing.Color.Transparent;
            this.mlblTitleRecovery.Location = new System.Drawing.Point(50, 224);
            this.mlblTitleRecovery.Name = "mlblTitleRecovery";
            this.mlblTitleRecovery.Size = new System.Drawing.Size(482, 24);
            this.mlblTitleRecovery.TabIndex = 21;
            this.mlblTitleRecovery.Text = "*Recovery";
            // 
            // m_llRecoveryMyComputer
            // 
            this.m_llRecoveryMyComputer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_llRecoveryMyComputer.BackColor = System.Drawing.Color.Transparent;
            this.m_llRecoveryMyComputer.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.m_llRecoveryMyComputer.LinkColor = System.Drawing.Color.SlateBlue;
            this.m_llRecoveryMyComputer.Location = new System.Drawing.Point(134, 259);
            this.m_llRecoveryMyComputer.Name = "m_llRecoveryMyComputer";
            this.m_llRecoveryMyComputer.Size = new System.Drawing.Size(398, 23);
            this.m_llRecoveryMyComputer.TabIndex = 23;
            this.m_llRecoveryMyComputer.TabStop = true;
            this.m_llRecoveryMyComputer.Text = "*Recover My Computer";
            this.m_llRecoveryMyComputer.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_llRecoveryMyComputer_LinkClicked);
            // 
            // m_lblView
            // 
            this.m_lblView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblView.Location = new System.Drawing.Point(134, 455);
            this.m_lblView.Name = "m_lblView";
            this.m_lblView.Size = new System.Drawing.Size(391, 45);
            this.m_lblView.TabIndex = 34;
            this.m_lblView.Text = "*View and recover files within recovery points.";
            // 
            // miconView
            // 
            this.miconView.Cursor = System.Windows.Forms.Cursors.Hand;
            this.miconView.Image = global::Alvovio.VPro.VProConsole.Properties.Resources.Run_Recv_Browser_32;
            this.miconView.Location = new System.Drawing.Point(64, 427);
            this.miconView.Name = "miconView";
            this.miconView.Size = new System.Drawing.Size(56, 54);
            this.miconView.TabIndex = 32;
            this.miconView.Click += new System.EventHandler(this.View_Click);
            // 
            // m_llView
            // 
            this.m_llView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_llView.BackColor = System.Drawing.Color.Transparent;
            this.m_llView.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_llView.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.m_llView.LinkColor = System.Drawing.Color.SlateBlue;
            this.m_llView.Location = new System.Drawing.Point(134, 427);
            this.m_llView.Name = "m_llView";
            this.m_llView.Size = new System.Drawing.Size(398, 23);
            this.m_llView.TabIndex = 33;
            this.m_llView.TabStop = true;
            this.m_llView.Text = "*View Contents of Recovery Points";
            this.m_llView.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_llView_LinkClicked);
            // 
            // PaneTasks
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.HeaderText = "*Tasks";
            this.Name = "PaneTasks";
            this.Size = new System.Drawing.Size(550, 545);
            this.Load += new System.EventHandler(this.PaneTasks_Load);
            this.ContentPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
