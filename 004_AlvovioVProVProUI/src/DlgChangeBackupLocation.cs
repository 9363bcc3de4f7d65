/*
 * Lets the user move the backups of selected image jobs from their current storage location to a
 * new one. On load it lists the jobs whose backups sit on the given drive, checks them all, and
 * shows their common path prefix as the current location. From that source it builds a filtered
 * list of compatible destinations for the destination control. On OK it turns the typed or chosen
 * path into a location object and runs a chain of checks; any failure sets DialogResult to None so
 * the dialog stays open. Each checked job then gets its per-volume locations rewritten by swapping
 * the old prefix for the new path, and is saved back through the protector.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Alvovio.UI.Forms;
using Alvovio.UI.Controls;
using Alvovio.Resources;

using VProAuto;
using VProSvc;
using VProObj;

namespace Alvovio.VPro.VProUI
{
    /// <summary>
    /// The OK button carries no DialogResult of its own, so every early return in m_OKButton_Click
    /// sets DialogResult to None to keep the modal dialog open; only the two success paths at the
    /// end set OK.
    /// </summary>
    public class DlgChangeBackupLocation : BaseDialog
    {
        #region private members

        private IContainer components;
        private ListView m_lvJobs;
        private ColumnHeader NameHeader;
        private ColumnHeader ContentsHeader;
        private ColumnHeader LocationHeader;
        private System.Windows.Forms.CheckBox m_cbSetDefault;
        private System.Windows.Forms.TextBox m_tbCurrentLocation;
        private System.Windows.Forms.Label m_lblCurrentLocation;
        private System.Windows.Forms.Label m_Jobs;
        private SymButton m_OKButton;
        private SymButton m_CancelButton;

        private UCtrlDestinationDetails m_ucDestination;

        /// <summary>
        /// Supplies the protector, volumes and destination list used throughout; Load does nothing
        /// when it or its Protector is null.
        /// </summary>
        private VProConnection m_Connection;
        /// <summary>
        /// Drive whose backups are offered for moving; used both to pick the jobs and to test the
        /// default location.
        /// </summary>
        private string m_strDrive;
        /// <summary>
        /// Destinations compatible with the source, built in Load; handed to the destination
        /// control and to the open storage sub-dialog.
        /// </summary>
        protected List<IImageLocation> m_lDest = null;
        /// <summary>
        /// Location object for the current source, resolved in Load from the common path;
        /// CheckForConflictingDestination compares every chosen destination against it.
        /// </summary>
        private IImageLocation m_iLocSource = null;

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Every text set here except m_tbCurrentLocation is overwritten by LoadStrings in the
        /// constructor; m_tbCurrentLocation is overwritten by the ItemChecked handler once jobs are
        /// checked.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_lvJobs = new System.Windows.Forms.ListView();
            this.NameHeader = new System.Windows.Forms.ColumnHeader();
            this.ContentsHeader = new System.Windows.Forms.ColumnHeader();
            this.LocationHeader = new System.Windows.Forms.ColumnHeader();
            this.m_cbSetDefault = new System.Windows.Forms.CheckBox();
            this.m_tbCurrentLocation = new System.Windows.Forms.TextBox();
            this.m_lblCurrentLocation = new System.Windows.Forms.Label();
            this.m_Jobs = new System.Windows.Forms.Label();
            this.m_OKButton = new Alvovio.UI.Controls.SymButton();
            this.m_CancelButton = new Alvovio.UI.Controls.SymButton();
            this.m_ucDestination = new Alvovio.VPro.VProUI.UCtrlDestinationDetails();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.m_OKButton);
            this.BaseButtonBar.Controls.Add(this.m_CancelButton);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 385);
            this.BaseButtonBar.Size = new System.Drawing.Size(488, 40);
            this.BaseButtonBar.TabIndex = 0;
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_lvJobs);
            this.ContentArea.Controls.Add(this.m_cbSetDefault);
            this.ContentArea.Controls.Add(this.m_tbCurrentLocation);
            this.ContentArea.Controls.Add(this.m_lblCurrentLocation);
            this.ContentArea.Controls.Add(this.m_Jobs);
            this.ContentArea.Controls.Add(this.m_ucDestination);
            this.ContentArea.Size = new System.Drawing.Size(488, 385);
            // 
            // m_lvJobs
            // 
            this.m_lvJobs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lvJobs.CheckBoxes = true;
            this.m_lvJobs.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.NameHeader,
            this.ContentsHeader,
            this.LocationHeader});
            this.m_lvJobs.FullRowSelect = true;
            this.m_lvJobs.GridLines = true;
            this.m_lvJobs.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.m_lvJobs.HideSelection = false;
            this.m_lvJobs.Location = new System.Drawing.Point(8, 253);
            this.m_lvJobs.Name = "m_lvJobs";
            this.m_lvJobs.Size = new System.Drawing.Size(472, 95);
            this.m_lvJobs.TabIndex = 7;
            this.m_lvJobs.UseCompatibleStateImageBehavior = false;
            this.m_lvJobs.View = System.Windows.Forms.View.Details;
            this.m_lvJobs.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.m_lvJobs_ItemChecked);
            // 
            // NameHeader
            // 
            this.NameHeader.Text = "*Name";
            this.NameHeader.Width = 170;
            // 
            // ContentsHeader
            // 
            this.ContentsHeader.Text = "*Drives";
            this.ContentsHeader.Width = 84;
            // 
            // LocationHeader
            // 
            this.LocationHeader.Text = "*Location";
            this.LocationHeader.Width = 189;
            // 
            // m_cbSetDefault
            // 
            this.m_cbSetDefault.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cbSetDefault.AutoSize = true;
            this.m_cbSetDefault.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_cbSetDefault.Location = new System.Drawing.Point(7, 365);
            this.m_cbSetDefault.Name = "m_cbSetDefault";
            this.m_cbSetDefault.Size = new System.Drawing.Size(180, 18);
            this.m_cbSetDefault.TabIndex = 8;
            this.m_cbSetDefault.Text = "*Set as default backup location";
            // 
            // m_tbCurrentLocation
            // 
            this.m_tbCurrentLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbCurrentLocation.BackColor = System.Drawing.SystemColors.Window;
            this.m_tbCurrentLocation.Location = new System.Drawing.Point(7, 24);
            this.m_tbCurrentLocation.Name = "m_tbCurrentLocation";
            this.m_tbCurrentLocation.ReadOnly = true;
            this.m_tbCurrentLocation.Size = new System.Drawing.Size(472, 20);
            this.m_tbCurrentLocation.TabIndex = 1;
            this.m_tbCurrentLocation.Text = "*Current location";
            this.m_tbCurrentLocation.WordWrap = false;
            // 
            // m_lblCurrentLocation
            // 
            this.m_lblCurrentLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblCurrentLocation.AutoSize = true;
            this.m_lblCurrentLocation.BackColor = System.Drawing.Color.Transparent;
            this.m_lblCurrentLocation.Location = new System.Drawing.Point(7, 7);
            this.m_lblCurrentLocation.Name = "m_lblCurrentLocation";
            this.m_lblCurrentLocation.Size = new System.Drawing.Size(59, 13);
            this.m_lblCurrentLocation.TabIndex = 0;
            this.m_lblCurrentLocation.Text = "*lbl curr loc";
            // 
            // m_Jobs
            // 
            this.m_Jobs.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_Jobs.AutoSize = true;
            this.m_Jobs.Location = new System.Drawing.Point(7, 237);
            this.m_Jobs.Name = "m_Jobs";
            this.m_Jobs.Size = new System.Drawing.Size(53, 13);
            this.m_Jobs.TabIndex = 5;
            this.m_Jobs.Text = "*Backups";
            // 
            // m_OKButton
            // 
            this.m_OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            BaseButtonBar.SetAutoResize508Button(this.m_OKButton, true);
            this.m_OKButton.Location = new System.Drawing.Point(325, 10);
            this.m_OKButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_OKButton.Name = "m_OKButton";
            this.m_OKButton.Size = new System.Drawing.Size(75, 23);
            this.m_OKButton.TabIndex = 0;
            this.m_OKButton.Text = "*OK";
            this.m_OKButton.UseVisualStyleBackColor = false;
            this.m_OKButton.Click += new System.EventHandler(this.m_OKButton_Click);
            // 
            // m_CancelButton
            // 
            this.m_CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            BaseButtonBar.SetAutoResize508Button(this.m_CancelButton, true);
            this.m_CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_CancelButton.Location = new System.Drawing.Point(406, 10);
            this.m_CancelButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_CancelButton.Name = "m_CancelButton";
            this.m_CancelButton.Size = new System.Drawing.Size(75, 23);
            this.m_CancelButton.TabIndex = 1;
            this.m_CancelButton.Text = "*Cancel";
            this.m_CancelButton.UseVisualStyleBackColor = false;
            this.m_CancelButton.Click += new System.EventHandler(this.m_CancelButton_Click);
            // 
            // m_ucDestination
            // 
            this.m_ucDestination.BrowseHidden = true;
            this.m_ucDestination.Destination = null;
            this.m_ucDestination.FolderPath = "";
            this.m_ucDestination.Location = new System.Drawing.Point(3, 60);
            this.m_ucDestination.Name = "m_ucDestination";
            this.m_ucDestination.Size = new System.Drawing.Size(478, 163);
            this.m_ucDestination.TabIndex = 9;
            // 
            // DlgChangeBackupLocation
            // 
            this.AcceptButton = this.m_OKButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.m_CancelButton;
            this.ClientSize = new System.Drawing.Size(488, 425);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(400, 270);
            this.Name = "DlgChangeBackupLocation";
            this.Text = "DlgChangeBackupLocation";
            this.Load += new System.EventHandler(this.ChangeBackupLocation_Load);
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        public DlgChangeBackupLocation(VProConnection vProConn, string strDrive)
        {
            // Must run first so the controls exist before the connection, the text-changed handler
            // and the localized strings are applied to them.
            InitializeComponent();

            m_Connection = vProConn;
            m_strDrive = strDrive;

            m_ucDestination.Connection = m_Connection;
            // Any edit of the new-location path re-evaluates whether OK is enabled.
            m_ucDestination.FolderTextChanged += new UCtrlDestinationDetails.FolderTextChangedDelegate(NewLocation_TextChanged);
            m_ucDestination.BrowseHidden = true;

            LoadStrings();
        }

        #region Public Methods

        /// <summary>
        /// For localization.
        /// </summary>
        public override void LocalizeText()
        {
        }

        #endregion

        #region Private Methods

        private void LoadStrings()
        {
            this.m_CancelButton.Text = StringTable.GetString("BUTTON_CANCEL");
            this.m_OKButton.Text = StringTable.GetString("BUTTON_OK");
            this.m_Jobs.Text = StringTable.GetString("UIM_BACKSUPS_MODIFIED");
            this.Text = StringTable.GetString("UIM_TITLE_CHANGE_STORAGE_LOCATION");
            this.m_lblCurrentLocation.Text = StringTable.GetString("UIM_LABEL_CURRENT_LOCATION");
            this.m_cbSetDefault.Text = StringTable.GetString("UIM_SET_DEFAULT_BACKUP_LOCATION");
            this.NameHeader.Text = StringTable.GetString("COL_NAME");
            this.ContentsHeader.Text = StringTable.GetString("COL_DRIVES");
            this.LocationHeader.Text = StringTable.GetString("COL_DESTINATION");
            this.m_ucDestination.FolderPrompt = StringTable.GetString("UIM_LABEL_NEW_LOCATION");
        }

        /// <summary>
        /// Runs once when the form loads; it fills the job list before resolving the source,
        /// because the source is looked up from the text that the ItemChecked handler writes.
        /// </summary>
        private void ChangeBackupLocation_Load(object sender, System.EventArgs e)
        {
            if (m_Connection == null || m_Connection.Protector == null)
                return;

            // A failed access check closes the dialog before anything is listed.
            if (!UIMainUtils.CheckControlAccess(m_Connection, this, true))
            {
                this.Close();
                return;
            }

            try
            {
                // Pre-checks the set-as-default box when the current default location already lies
                // on this drive, e.g. drive "D:" and default path "d:\Backups\" match
                // case-insensitively; any exception here is ignored and leaves the box unchecked.
                FolderLocation ftpLocation = m_Connection.Protector.DefaultImageLocation as FolderLocation;
                if (ftpLocation != null)
                {
                    string path = ftpLocation.Path;
                    if (path.StartsWith(m_strDrive, StringComparison.CurrentCultureIgnoreCase))
                        m_cbSetDefault.Checked = true;
                }
            }
            catch
            {
            }

            ArrayList aryJobList = UIMainUtils.GetMatchingImageJobsBackupDrive(
                m_Connection, m_strDrive);

            // With no matching jobs there is nothing to move, so the user is told and the dialog
            // closes.
            if (aryJobList.Count == 0)
            {
                AlertDialog.Show(this,
                    StringTable.Format("UIM_MSG_NO_JOBS_TO_DRIVE", m_strDrive),
                    this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.Close();
                return;
            }

            // i tracks the index of the item just added, so Items[i] is imageJobLvi; setting
            // Checked raises ItemChecked, whose handler recomputes the current-location text.
            int i = 0;
            foreach(ImageJob ij in aryJobList)
            {
                ImageJobCheckedItem imageJobLvi = new ImageJobCheckedItem(ij, m_Connection);
                imageJobLvi.ShowProperties();

                m_lvJobs.Items.Add(imageJobLvi);
                m_lvJobs.Items[i].Checked = true;
                i++;
            }

            EnableOK();
            
            // Fill list of possible destinations
            List<IImageLocation> lDestinationsAll = m_Connection.GetBackupDestinations();
            // The text box now holds the common prefix of the checked jobs; if no known
            // destination matches it, the type is resolved from the path itself, and the plain
            // folder template is the final fallback.
            m_iLocSource = VProUtils.LookupDestination(m_tbCurrentLocation.Text, lDestinationsAll);

            if (m_iLocSource == null)
            {
                string path = m_tbCurrentLocation.Text;
                m_iLocSource = ProtectorUtils.GetLocationType(
                    m_Connection, ref path);

                if (m_iLocSource == null)
                    m_iLocSource = ProtectorUtils.s_FolderLocTemplate;
            }

            m_lDest = new List<IImageLocation>();
            
            // Applies the same compatibility rules as CheckForConflictingDestination, so the list
            // offers only destinations that OK would accept: FTP and ESX locations and the source
            // path itself are dropped; an open storage source keeps only open storage locations
            // with the same plugin name; a dedupe source keeps only dedupe locations that are not
            // open storage; any other source excludes dedupe locations.
            foreach(IImageLocation iLoc in lDestinationsAll)
            {
                // Filter out source and irrelevant destinations
                if(iLoc is IFtpLocation || iLoc is IESXLocation)
                    continue;

                if(m_iLocSource != null)
                {
                    if( ((iLoc as IFolderLocation).Path == 
                        (m_iLocSource as IFolderLocation).Path) )
                    {
                        continue;
                    }
                    
                    if(m_iLocSource is IOstLocation)
                    {
                        if(!(iLoc is IOstLocation))
                            continue;

                        if( ((m_iLocSource as IOstLocation).OstPluginName != 
                             (iLoc as IOstLocation).OstPluginName) )
                        {
                            continue;
                        }
                    }
                    else if(VProUtils.IsDedupeLocation(m_iLocSource))
                    {
                        if(!VProUtils.IsDedupeLocation(iLoc))
                            continue;

                        if(iLoc is IOstLocation)
                            continue;
                    }
                    else 
                    {
                        
                        // We cannot migrate backups from/to a S&L archive
                        if (VProUtils.IsDedupeLocation(iLoc))
                            continue;

                    }
                }
                
                m_lDest.Add(iLoc);
            }

            // Giving the control the filtered list lets the user pick a destination instead of
            // typing one.
            m_ucDestination.DestinationList = m_lDest;
            m_ucDestination.SetFolderFocus();
        }

        /// <summary>
        /// Resolves and validates the destination, rewrites the checked jobs' locations and commits
        /// them. Checks run in order: path syntax, empty path, CD-ROM drive, location type and
        /// conflicts, system drive and credentials, free space, then per-job checks.
        /// </summary>
        private void m_OKButton_Click(object sender, EventArgs e)
        {
            //Hashtable contains source location and 
            //destination location of the destination. 
            Hashtable htFoldersToMove = new Hashtable();

            //These lists keep track of the selected jobs,
            //and remaining jobs
            ArrayList aryModifiedJobs = new ArrayList();
            ArrayList aryRemainingJobs = new ArrayList();

            // get the new destination
            IImageLocation locDestination = m_ucDestination.Destination;
            // The typed path is authoritative; a destination picked from the list is kept only
            // while its path still equals this text.
            string path = m_ucDestination.FolderPath.Trim();

            // if the folder path doesn't match
            // then the user typed a new one in
            if (locDestination != null && 
                (locDestination as FolderLocation).Path != path)
            {
                locDestination = null;
            }

            // AreFolderCharactersValid is passed the dialog title, and on failure this handler
            // only keeps the dialog open.
            if (!ProtectorUtils.AreFolderCharactersValid(path, this.Text))
            {
                DialogResult = DialogResult.None;
                return;
            }

            if (path == null || path.Length <= 0)
            {
                AlertDialog.Show(this,
                    StringTable.GetString("UIM_ERR_NO_BACKUP_LOCATION_SPECIFIED"),
                    this.Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);

                m_ucDestination.SetFolderFocus();
                DialogResult = DialogResult.None;
                return;
            }
            
            // Normalized with SlashAppend before the drive-type check and before it becomes the
            // new prefix in the per-volume rewrite.
            path = UIMainUtils.SlashAppend(path);

            // Backups cannot target an optical drive; the message names the drive letter taken
            // from the path.
            if (System.IO.DriveType.CDRom == ProtectorUtils.GetDriveType(m_Connection, path))
            {
                AlertDialog.Show(this,
                    StringTable.Format("ERR_DEVICE_NOT_SUPPORTED",
                    UIMainUtils.GetDriveLetter(path)),
                    this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                m_ucDestination.SetFolderFocus();
                DialogResult = DialogResult.None;
                return;
            }

            // The old common prefix; each volume location later has this prefix cut off and
            // replaced by the new path.
            string oldPath = m_tbCurrentLocation.Text;

            try
            {
                FolderLocation locFolder = null;

                // Check the destination
                if (locDestination == null)
                {
                    // A typed path has no location object yet, so its type (folder, network, open
                    // storage and so on) is derived from the path, with the folder template as
                    // fallback.
                    locFolder = ProtectorUtils.GetLocationType(
                        m_Connection, ref path);
                    if (locFolder == null)
                        locFolder = ProtectorUtils.s_FolderLocTemplate;

                    if (null != locFolder)
                    {
                        // Clone it to prevent us from modifing the template
                        locFolder = (FolderLocation)locFolder.Copy();

                        //Set the path
                        if (locFolder is IOstLocation)
                        {
                            // Open storage paths are split into their parts on the location object
                            // rather than stored as a single Path.
                            VProUtils.ParseOpenStoragePath(path, locFolder as IOstLocation);
                        }
                        else
                            locFolder.Path = path;

                        // Take care of problem where destination is same as source
                        if (!CheckForConflictingDestination(locFolder))
                        {
                            this.DialogResult = DialogResult.None;
                            return;
                        }

                        // Cancelling the drive-name prompt keeps the dialog open.
                        if (!VProUtils.PromptForDriveNameAsNeeded(this, m_Connection, locFolder))
                        {
                            this.DialogResult = DialogResult.None;
                            return;
                        }

                        if (locFolder is IFtpLocation)
                        {
                            AlertDialog.Show(this,
                                StringTable.GetString("ERR_CANNOT_BACKUP_TO_FTP"),
                                this.Text,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);

                            m_ucDestination.SetFolderFocus();
                            DialogResult = DialogResult.None;
                            return;
                        }

                        // Open storage and network destinations need more settings, collected by a
                        // sub-dialog; only OK there adopts locFolder as the control's destination,
                        // and anything else keeps this dialog open.
                        if (locFolder is IOstLocation)
                        {
                            DlgOpenStorageDestination dlgOpenStoragedlg =
                                new DlgOpenStorageDestination(m_Connection, 
                                locFolder, m_lDest);

                            dlgOpenStoragedlg.ShowDialog(this);
                            if (dlgOpenStoragedlg.DialogResult == DialogResult.OK)
                            {
                                m_ucDestination.Destination = locFolder;
                            }
                            else
                            {
                                this.DialogResult = DialogResult.None;
                                return;
                            }
                        }
                        else if (locFolder is INetworkLocation)
                        {
                            DlgNetworkDestination dlgNetworkDestination =
                                new DlgNetworkDestination(m_Connection, locFolder, true);

                            dlgNetworkDestination.ShowDialog(this);
                            if (dlgNetworkDestination.DialogResult == DialogResult.OK)
                            {
                                m_ucDestination.Destination = locFolder;
                            }
                            else
                            {
                                this.DialogResult = DialogResult.None;
                                return;
                            }
                        }
                    }
                }
                else
                {
                    // A destination taken from the list still passes the conflict check, since the
                    // source depends on which jobs are checked.
                    locFolder = locDestination as FolderLocation;
                    if (!CheckForConflictingDestination(locFolder))
                    {
                        this.DialogResult = DialogResult.None;
                        return;
                    }
                }

                // Passed by reference through ValidateLocation and each job's
                // ValidateBackupDestination.
                bool bCreatedFolder = false;

                if (!ValidateLocation(locFolder, ref bCreatedFolder))
                {
                    m_ucDestination.SetFolderFocus();
                    DialogResult = DialogResult.None;
                    
                    return;
                }

                foreach (ImageJobCheckedItem ilvi in m_lvJobs.CheckedItems)
                    aryModifiedJobs.Add(ilvi);

                // Stores a Copy of the destination as the protector's default rather than
                // locFolder itself.
                if (m_cbSetDefault.Checked)
                {
                    m_Connection.Protector.DefaultImageLocation =
                        ((IFolderLocation)locFolder).Copy();
                }

                // If the new destination does not have enough space, inform the user
                // First, build an array of ImageJobs.

                if (aryModifiedJobs.Count > 0)
                {
                    // The IProtectorAuto2 cast gives access to CheckBackupSize and
                    // IsSolvarelDrive; jobs are fetched fresh from the protector by ID, not taken
                    // from the list items.
                    VProAuto.IProtectorAuto2 protectorAuto =
                        (VProAuto.IProtectorAuto2)m_Connection.Protector;
                    object[] imageJobs = new object[aryModifiedJobs.Count];
                    int j = 0;
                    foreach (ImageJobCheckedItem ilvi in aryModifiedJobs)
                    {
                        ImageJob imageJobObj = (ImageJob)m_Connection.Protector.get_ImageJob(ilvi.ImageJob.ID);
                        imageJobs[j++] = imageJobObj;
                    }

                    try
                    {
                        string sPath = ((IFolderLocation)locFolder).Path;

                        // When the size check reports the destination cannot hold the jobs, the
                        // user is asked with No as default; No keeps the dialog open, Yes goes on
                        // with the move.
                        if (!protectorAuto.CheckBackupSize(imageJobs, sPath) &&
                            DialogResult.No == AlertDialog.Show(this,
                            StringTable.GetString("UIM_MSG_DESTINATION_CANT_HOLD_JOBS"),
                            this.Text, MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question,
                            MessageBoxDefaultButton.Button2))

                        {
                            DialogResult = DialogResult.None;
                            return;
                        }

                    }
                    catch (System.Runtime.InteropServices.COMException ce)
                    {
                        // COM failures during the size check are shown with the change-location
                        // error text and keep the dialog open.
                        Result result = new Result("UIM_ERR_CHANGE_BACKUP_LOCATION"); 
                        VProUtils.ShowErrorMessage(this.Handle, this.Text, result, VProUtils.GetErrorMessage(ce.Message, false), VProUtils.MessageFlags.Error);
                        DialogResult = DialogResult.None;
                        return;
                    }

                    // Check all of the selected jobs.
                    foreach (ImageJobCheckedItem ilvi in aryModifiedJobs)
                    {
                        // bHasUncResources records whether any volume of this job got a new
                        // location; only such jobs are validated, saved and counted as remaining.
                        bool bHasUncResources = false;
                        bool bManagedMachine = false;

                        // Get job object
                        ImageJob imageJobObj = (ImageJob)m_Connection.Protector.get_ImageJob(ilvi.ImageJob.ID);
                        object[] aVolumes = (object[])imageJobObj.Volumes;
                        // Each volume's location is rewritten separately, because volumes of one
                        // job can sit in different subfolders under the old prefix.
                        for (int i = 0; i < aVolumes.Length; i++)
                        {
                            IImageLocation imageLoc = imageJobObj.get_Location((string)aVolumes[i] );
                            FolderLocation fl = imageLoc as FolderLocation;
                            string sLocation = VProUtils.GetLocationDisplayPath(imageLoc);
                            // Example: oldPath "D:\Backups", path "E:\New\", volume location
                            // "D:\Backups\PC1\": the prefix ends at index 10, the tail "\PC1\" is
                            // kept, and the new location becomes the new path joined with that
                            // tail.
                            int nIdx = sLocation.IndexOf(oldPath, StringComparison.CurrentCultureIgnoreCase);
                            nIdx += oldPath.Length;
                            string sNewLocation = UIMainUtils.SlashAppend(path) + sLocation.Substring(nIdx);
                            // Overwritten per volume, so the value from the job's last volume is
                            // what reaches AddRemovePushButtonEventMonitor.
                            bManagedMachine = protectorAuto.IsSolvarelDrive(sNewLocation);
                            // A volume whose location comes out unchanged is left alone.
                            if (string.Compare(sLocation, sNewLocation, StringComparison.CurrentCultureIgnoreCase) != 0)
                            {
                                // Set up new location
                                bHasUncResources = true;
                                // Each volume gets its own copy of the destination, so settings
                                // written below do not leak between volumes or jobs.
                                IImageLocation newLoc = ((IFolderLocation)locFolder).Copy();
                                if (null != newLoc)
                                {
                                    // For file-based jobs the old folder is remembered by job ID
                                    // for DlgConfirmMoveBackup; with several volumes the last
                                    // changed one wins.
                                    if (imageJobObj.Type == eIMAGE_TYPE.IMAGE_FILE_BASE)
                                        htFoldersToMove[imageJobObj.ID] = ((IFolderLocation)fl).Path;

                                    FolderLocation newFolder = newLoc as FolderLocation;

                                    if (newFolder != null)
                                    {
                                        newFolder.Path = sNewLocation;

                                        // Preserve some of the old settings
                                        newFolder.Extension = ((IFolderLocation)fl).Extension;
                                        newFolder.FileSpec = ((IFolderLocation)fl).FileSpec;
                                        newFolder.SupportsCountQuota = ((IFolderLocation)fl).SupportsCountQuota;
                                        newFolder.SupportsRemote = ((IFolderLocation)fl).SupportsRemote;
                                        newFolder.SupportsSizeQuota = ((IFolderLocation)fl).SupportsSizeQuota;
                                    }

                                    // Locations that support it also record the volume GUID of the
                                    // new path.
                                    if (newFolder is IFolderLocation2)
                                    {
                                        (newFolder as IFolderLocation2).GUIDValue =
                                            VProUtils.GetVolumeGUIDForFilePath(newFolder.Path);
                                    }

                                    // Changes the fetched job object only; nothing is saved until
                                    // AddImageJob below.
                                    imageJobObj.set_Location((string)aVolumes[i], newLoc);
                                }
                            }
                        }

                        // destination changed
                        if (bHasUncResources)
                        {
                            // Only the first volume's new path is compared against the job's own
                            // volumes to reject backing up a volume onto itself.
                            IImageLocation imageLoc = imageJobObj.get_Location((string)aVolumes[0]);
                            FolderLocation fl = imageLoc as FolderLocation;
                            if (fl != null)
                            {
                                string path2 = fl.Path;

                                if (ProtectorUtils.CheckDestinationSameAsSource(
                                    m_Connection, this, path2, (object[])imageJobObj.Volumes))
                                {
                                    this.DialogResult = DialogResult.None;
                                    return;
                                }
                            }

                            if (!UIMainUtils.ValidateBackupDestination(m_Connection, this,
                                imageJobObj, ref bCreatedFolder))
                            {
                                DialogResult = DialogResult.None;
                                return;
                            }

                            // Added before the remaining checks, so a job that passes
                            // ValidateBackupDestination counts as remaining even if a later check
                            // returns.
                            aryRemainingJobs.Add(ilvi);

                            // set the quota back to 0 to be in sync with the server
                            try
                            {
                                // Resets the size quota to 0 on jobs that support IImageJob2; a
                                // failed cast is ignored.
                                IImageJob2 imageJobObj2 = imageJobObj as IImageJob2;
                                if (imageJobObj2 != null)
                                    imageJobObj2.SizeQuotaMB = 0;
                            }
                            catch (InvalidCastException)
                            {
                                // the list of locations in ambiguous
                            }
                            
                            UIMainUtils.AddRemovePushButtonEventMonitor(ref imageJobObj, bManagedMachine);

                            // A locked or managed job stops the whole operation and keeps the
                            // dialog open; jobs already saved in earlier iterations stay saved.
                            if (VProUtils.IsJobLockedOrManaged(this, this.Text, m_Connection, imageJobObj))
                            {
                                DialogResult = DialogResult.None;
                                return;
                            }

                            // Saves the changed job back through the protector, then syncs its
                            // locations.
                            m_Connection.Protector.AddImageJob(imageJobObj);
                            VProUtils.SyncLocations(m_Connection, imageJobObj);
                        }
                    }

                    // Refreshes the connection's backup location items once after all jobs are
                    // processed.
                    m_Connection.BackupLocationItemsRefresh();
                }
            }
            catch (Exception ex)
            {
                // Any other exception shows the change-location error and keeps the dialog open.
                AlertDialog.ShowError(this.Text,
                    StringTable.GetString("UIM_ERR_CHANGE_BACKUP_LOCATION"), ex);
                // Keep the dialog open

                DialogResult = DialogResult.None;
                return;
            }

            // Zero remaining jobs means no checked job had any location changed, e.g. the new path
            // equals the old prefix, so the user is asked to pick a different location.
            if (aryRemainingJobs != null && aryRemainingJobs.Count <= 0)
            {
                AlertDialog.Show(StringTable.GetString("UIM_MSG_SELECT_DIFF_LOCATION"),
                    this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                m_ucDestination.SetFolderFocus();
                DialogResult = DialogResult.None;
                return;
            }

            // Check the recovery points.  If they are greater than one prompt the 
            //    consolidation dialog and refresh.
            if (UIMainUtils.IsRecoveryPointsAvailable(aryRemainingJobs, m_Connection))
            {
                DlgConfirmMoveBackup dlgConfirm = 
                    new DlgConfirmMoveBackup(
                    m_Connection, 
                    aryModifiedJobs, 
                    path, 
                    htFoldersToMove, 
                    false);

                DialogResult = DialogResult.OK;
                this.Hide();
                dlgConfirm.ShowDialog(this);
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Returns false after showing a specific error when the destination is the source path,
        /// breaks the open storage rule (both open storage with the same plugin name), or mixes
        /// dedupe and non-dedupe storage; a dedupe source also rejects open storage destinations.
        /// Otherwise returns true.
        /// </summary>
        private bool CheckForConflictingDestination(IImageLocation locDestination)
        {
            if( ((locDestination as IFolderLocation).Path == 
                 (m_iLocSource as IFolderLocation).Path) )
            {
                AlertDialog.ShowError(this.Text,
                    StringTable.GetString("ERR_MOVE_SOURCE_DESTINATION_SAME"));
                return false;
            }

            if(m_iLocSource is IOstLocation)
            {
                if(!(locDestination is IOstLocation))
                {
                    AlertDialog.ShowError(this.Text,
                        StringTable.GetString("ERR_MOVE_BOTH_OPEN_STORAGE"));
                    return false;
                }

                if( ((m_iLocSource as IOstLocation).OstPluginName != 
                     (locDestination as IOstLocation).OstPluginName) )
                {
                    AlertDialog.ShowError(this.Text,
                        StringTable.GetString("ERR_MOVE_SAME_OPEN_STORAGE_PLUGIN"));
                    return false;
                }
            }
            else if(VProUtils.IsDedupeLocation(m_iLocSource))
            {
                if(!VProUtils.IsDedupeLocation(locDestination) || 
                    (locDestination is IOstLocation))
                {
                    AlertDialog.ShowError(this.Text,
                        StringTable.GetString("ERR_MOVE_BOTH_NETWORK_DEDUPE"));
                    return false;
                }
            }
            else if(VProUtils.IsDedupeLocation(locDestination))
            {
                AlertDialog.ShowError(this.Text,
                    StringTable.GetString("ERR_MOVE_BOTH_NETWORK_DEDUPE"));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Besides being the form's CancelButton, clicking it sets Cancel explicitly and closes.
        /// </summary>
        private void m_CancelButton_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Writes into sCommonDest the longest path prefix shared by all checked jobs' locations
        /// and returns true; with nothing checked sCommonDest is left as passed. Starting from the
        /// shortest location, it cuts one trailing segment per round until every location starts
        /// with it, compared case-insensitively.
        /// </summary>
        private bool GetFolderStructure(ref string sCommonDest)
        {
            ArrayList arrPath = new ArrayList();
            int minIndex = 0;
            int i, startIndex;
            try
            {
                foreach (ImageJobCheckedItem li in m_lvJobs.CheckedItems)
                    arrPath.Add(li);

                if (arrPath.Count > 0)
                {
                    ArrayList arrItem = new ArrayList();

                    foreach (ImageJobCheckedItem li in arrPath)
                    {
                        arrItem.Add(li.Location);
                    }

                    //Finding the shortest path
                    for (i = 1; i < arrItem.Count; i++)
                    {
                        // Ties keep the earlier item, since only a strictly shorter length moves
                        // minIndex.
                        if (arrItem[minIndex].ToString().Length >
                            arrItem[i].ToString().Length)
                            minIndex = i;
                    }

                    sCommonDest = arrItem[minIndex].ToString();

                    while (true)
                    {
                        //Comparing with shortest path
                        for (startIndex = 0; startIndex < arrItem.Count; startIndex++)
                        {
                            if (!arrItem[startIndex].ToString().ToUpper().
                                StartsWith(sCommonDest.ToUpper()))
                                break;
                        }

                        if (startIndex == arrItem.Count)
                            break;

                        // Example: "D:\B\" and "D:\Bx\": the shortest is "D:\B\", which "D:\Bx\"
                        // does not start with, so the slash is trimmed and the cut at the last
                        // backslash gives "D:", which both share. If no backslash remains,
                        // Substring throws and the catch returns false.
                        string temp = sCommonDest;
                        if (temp.EndsWith("\\"))
                            temp = temp.Substring(0, temp.Length - 1);
                        sCommonDest = temp.Substring(0, temp.LastIndexOf("\\"));
                    }
                }                
            }
            catch (Exception exc)
            {
                AlertDialog.ShowError(this.Text,
                    StringTable.GetString("UIM_ERR_CHANGE_BACKUP_LOCATION"), exc);
                return false;
            }

            return true;
        }

        /// <summary>
        /// For network locations, re-validates the location; on failure the user may reopen the
        /// network dialog, and this recurses until validation passes, the user answers No or the
        /// dialog is not confirmed with OK. Non-network locations pass.
        /// </summary>
        private bool CheckNetworkCredentials(IImageLocation imageLoc)
        {
            if (imageLoc is INetworkLocation)
            {
                bool createFolder = false;

                if (!ValidateFolderLocation(imageLoc as FolderLocation, 
                    ref createFolder))
                {
                    string strMameText = StringTable.GetString("UIM_ERR_VALIDATING_CREDENTIALS");

                    strMameText += "\r\n\r\n" + StringTable.GetString("ERR_CREDENTIALS_BLANK");

                    if (DialogResult.Yes ==
                        AlertDialog.Show(strMameText,
                            this.Text,
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Exclamation,
                            MessageBoxDefaultButton.Button1))
                    {
                        DlgNetworkDestination dlgNetworkDestination =
                            new DlgNetworkDestination(m_Connection, 
                                imageLoc, true);

                        dlgNetworkDestination.ShowDialog(this);
                        if (dlgNetworkDestination.DialogResult == DialogResult.OK &&
                            CheckNetworkCredentials(imageLoc))
                        {
                            return true;
                        }
                    }

                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Final checks on the resolved destination: a path on the system drive needs a Yes from
        /// the user, network locations go through the credential loop, optical locations skip
        /// folder validation, and any other location must pass ValidateFolderLocation. An exception
        /// is reported as a validation error and returns false.
        /// </summary>
        private bool ValidateLocation(IImageLocation imageLoc, ref bool createFolder)
        {
            // check if destination path include system drive
            try
            {
                string sysDrive = GetSystemDrive();
                string path = (imageLoc as IFolderLocation).Path;

                // Skipped when the path is empty or no system volume was found.
                if (!string.IsNullOrEmpty(path) &&
                    !string.IsNullOrEmpty(sysDrive) &&
                    path.StartsWith(sysDrive, StringComparison.CurrentCultureIgnoreCase))
                {
                    if (DialogResult.Yes !=
                        AlertDialog.Show(
                            StringTable.Format("UIM_MSG_SYSTEM_DIRECTORY", path),
                            this.Text,
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Asterisk))
                    {
                        m_ucDestination.SetFolderFocus();
                        return false;
                    }
                }

                if (imageLoc is NetworkLocation)
                {
                    if (!CheckNetworkCredentials(imageLoc))
                        return false;
                }
                else if (!(imageLoc is OpticalLocation) &&
                    !ValidateFolderLocation(imageLoc as FolderLocation, ref createFolder))
                {
                    m_ucDestination.SetFolderFocus();
                    return false;
                }
            }
            catch (Exception e)
            {
                Result result2 = new Result("ERR_VALIDATING_DESTINATION");
                VProUtils.ShowErrorMessage(this.Handle, this.Text, result2, e.Message, VProUtils.MessageFlags.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns the mount point of the first volume flagged System, or an empty string when none
        /// is, which turns off the system-drive prompt.
        /// </summary>
        private string GetSystemDrive()
        {
            string sysDrive = string.Empty;

            foreach (Volume vol in m_Connection.Volumes)
            {
                if (vol.System)
                {
                    sysDrive = vol.MountPoint;
                    break;
                }
            }

            return sysDrive;
        }

        /// <summary>
        /// Validates a folder location against the server with a test filename and returns false on
        /// any failure, including exceptions. Mutates imageLoc: FileSpec is set to a new GUID so
        /// the filename checked is unique, and is reset to empty only when validation succeeds.
        /// </summary>
        private bool ValidateFolderLocation(FolderLocation imageLoc, ref bool bCreateFolder)
        {
            bool valid = false;
            try
            {
                LocationConstraints constraints = new LocationConstraints();

                constraints.Context = eLOCATION_CONTEXT.eLOCATION_CONTEXT_OTHER;
                imageLoc.FileSpec = Guid.NewGuid().ToString();
                // External locations are checked with their display filename, all others with the
                // next filename the location would produce.
                constraints.Filename = imageLoc is ExternalLocation ? imageLoc.DisplayFilename : imageLoc.NextFilename;
                bool bLocationValid = false;

                ProtectorUtils.ValidateLocation(m_Connection, this,
                    imageLoc, constraints, ref bCreateFolder, null, null, true, true,
                    ref bLocationValid);

                if (!bLocationValid)
                    return false;

                imageLoc.FileSpec = string.Empty; //Otherwise tracking won't happen
                valid = true;
            }
            catch
            {
            }

            return valid;
        }


        /// <summary>
        /// Keeps the current-location box equal to the common prefix of the checked jobs, so both
        /// the source lookup and the prefix swap on OK follow the checkboxes.
        /// </summary>
        private void m_lvJobs_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            string path = "";
            // update the location to reflect the common location(s)
            if (!GetFolderStructure(ref path))
            {
                m_ucDestination.SetFolderFocus();
            }
            
            // A bare drive such as "D:" (two characters) gets a trailing slash; deeper prefixes
            // from GetFolderStructure stay without one.
            if (path.Length == 2)
            {
                path = UIMainUtils.SlashAppend(path);
            }

            m_tbCurrentLocation.Text = path;

            EnableOK();
        }

        private void NewLocation_TextChanged()
        {
            EnableOK();
        }

        /// <summary>
        /// OK needs at least one checked job and a new path longer than one character after
        /// trimming, e.g. "E" keeps OK disabled while "E:" enables it.
        /// </summary>
        private void EnableOK()
        {
            bool bEnabled = false;

            // if no check those, then can only browse
            // if any checked those, and text changed, then can enable
            if (m_lvJobs.CheckedItems.Count <= 0)
                bEnabled = false;
            else if (m_ucDestination.FolderPath.Trim().Length <= 1)
                bEnabled = false;
            else bEnabled = true;

            m_OKButton.Enabled = bEnabled;
        }	

        #endregion	
    }
}
