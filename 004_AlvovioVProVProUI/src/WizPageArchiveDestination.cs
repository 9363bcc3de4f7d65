/*
 * Shows the destination step of an archive wizard, where each included volume gets a target file.
 * Activate fills a list with one row per volume marked for inclusion, showing its file name and
 * source drive. It also loads the connection's backup destinations, minus FTP and ESX ones, into
 * the destination control. The user can rename rows in place, and Next stays disabled while the
 * folder text is empty. Next resolves the typed or chosen location, then gives each listed volume
 * a copy of it with the row's file name, and checks overwrite and location rules before letting
 * the wizard move on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Alvovio.Resources;
using Alvovio.UI.Controls;
using Alvovio.UI.Forms;
using Alvovio.UI.Wizards;

namespace Alvovio.VPro.VProUI {
    public class WizPageArchiveDestination : ClassicWizardPage{

        /// <summary>
        /// Used for the destination list, path classification, the location dialogs, file-existence
        /// checks and validation.
        /// </summary>
        private VProConnection m_Connection;
        /// <summary>
        /// Passed by ref to ValidateLocation in Next, which may change it; its value when Next
        /// starts picks the create context over the write context.
        /// </summary>
        protected bool m_bCreateFolder;
        /// <summary>
        /// Destinations offered in the destination control, rebuilt on each Activate without FTP or
        /// ESX entries; also given to the open-storage dialog.
        /// </summary>
        protected List<VProObj.IImageLocation> m_lDest;
        private System.ComponentModel.IContainer components = null;

        #region WinForm fields
        private System.Windows.Forms.SaveFileDialog m_dlgSaveFile;
        /// <summary>
        /// One row per included volume: Text is the editable file name and Tag is the volume's
        /// index in the wizard's P2vVolumes.
        /// </summary>
        protected System.Windows.Forms.ListView m_listItems;
        protected ColumnHeader m_colFile;
        protected ColumnHeader m_colVolume;
        protected SymButton m_btnRename;
        private UCtrlDestinationDetails m_ucDestination;
        #endregion
        // WinFORM
        public WizPageArchiveDestination(VProConnection vProConn)
        {
            // InitializeComponent must run first because LoadStrings writes into the controls it
            // creates.
            InitializeComponent();
            LoadStrings();

            m_Connection = vProConn;
            m_ucDestination.Connection = m_Connection;

            // Re-evaluates the Next button each time the folder text changes.
            m_ucDestination.FolderTextChanged += new UCtrlDestinationDetails.FolderTextChangedDelegate(Destination_FolderTextChanged);

        }

        #region  "WizardBasePage Override Functions"
        /// <summary>
        /// Runs each time the page is shown, so rows and the destination list are rebuilt from the
        /// wizard's current volumes and the connection's current destinations.
        /// </summary>
        public override void Activate()
        {
            #region "Set Up Image List"
            WizardArchive wkly = this.WizParent as WizardArchive;
            // Rows are cleared and rebuilt only when the parent is an archive wizard with a volume
            // list; otherwise the existing rows stay.
            if (wkly != null && wkly.P2vVolumes != null) {
                m_listItems.Items.Clear();

                string strSourceFile = "";
                int nIndex = 0;

                foreach (VProObj.P2vVolumeInfo m_pTmpP2vVolume in wkly.P2vVolumes)
                {
                    // Excluded volumes get no row but still advance nIndex, so Tags keep matching
                    // P2vVolumes positions; with volume 0 excluded and volume 1 included, the
                    // single row gets Tag 1.
                    if (!m_pTmpP2vVolume.IncludeInVirtualDisk)
                    {
                        nIndex++;
                        continue;
                    }

                    string chDriveName = m_pTmpP2vVolume.DriveLetter;

                    /// for COQ or Dedupe dest folder is mandatory, for import archive dest folder will be set only if dedupe source.
                    VProObj.FolderLocation pTmpFolder = m_pTmpP2vVolume.DestinationLocation as VProObj.FolderLocation;

                    //Dedupe specific ---- 
                    bool bIsArchiveDedupeLocation = VProUtils.IsDedupeLocation(m_pTmpP2vVolume.SourceLocation as VProObj.FolderLocation);
                    // Dedupe is detected from the source location. When no folder destination is
                    // set yet, the source location is used instead, so a row always has a
                    // FolderLocation whose FileSpec it can show.
                    if (null == pTmpFolder)
                    {
                        // Without a folder destination, the source location supplies the row's
                        // initial file name.
                        pTmpFolder = m_pTmpP2vVolume.SourceLocation as VProObj.FolderLocation;
                    }

                    // The conversion type is written onto the volume itself here: V2I when the
                    // source is a dedupe location, folder copy otherwise.
                    if (bIsArchiveDedupeLocation)
                    {
                        m_pTmpP2vVolume.DestinationConversionType = VProObj.eP2V_CONVERSION_TYPES.P2V_CONVERSION_V2I;
                    }
                    else
                    {
                        m_pTmpP2vVolume.DestinationConversionType = VProObj.eP2V_CONVERSION_TYPES.eCOPY_VOLUMES_TO_FOLDER;
                    }

                    strSourceFile = pTmpFolder.FileSpec;

                    ListViewItem pItem = new ListViewItem();
                    pItem.Text = strSourceFile;
                    // Second column reads as "Label (DriveLetter)", for example "Data (D:)".
                    pItem.SubItems.Insert(1, new ListViewItem.ListViewSubItem(pItem, string.Format("{0} ({1})", m_pTmpP2vVolume.Label, m_pTmpP2vVolume.DriveLetter)));
                    pItem.Tag = nIndex++;
                    m_listItems.Items.Add(pItem);

                }
            }

            // The first row is selected only when nothing is selected yet, so a selection kept
            // from an earlier visit survives.
            if (m_listItems.Items.Count > 0 && m_listItems.SelectedItems.Count == 0)
            {
                m_listItems.Items[0].Selected = true;
                m_listItems.Items[0].Focused = true;
            }
            #endregion

            #region "Init Dest Values"
            {
                List<VProObj.IImageLocation> lTemp = new List<VProObj.IImageLocation>();
                lTemp = this.m_Connection.GetBackupDestinations();

                m_lDest = new List<VProObj.IImageLocation>();
                foreach (VProObj.IImageLocation pDest in lTemp)
                {
                    if (pDest is VProObj.IFtpLocation || pDest is VProObj.IESXLocation)
                    {
                        // no FTP or ESX destinations
                        continue;
                    }
                    m_lDest.Add(pDest);
                }

                // The destination control offers only the filtered list.
                m_ucDestination.DestinationList = m_lDest;

                // Called directly so the Next button matches any folder text already present when
                // the page opens, before the user types.
                Destination_FolderTextChanged();
                m_ucDestination.SetFolderFocus();

            }
            #endregion

        }

        public override void LocalizeText()
        {
        }
        #endregion

        /// <summary>
        /// Replaces the designer's placeholder texts, which begin with '*', with localized strings.
        /// </summary>
        private void LoadStrings()
        {
            // Localize
            this.HeaderDescription = Alvovio.Resources.StringTable.GetString("LABEL_ARCHIVE_DEST_HEADER_DESC");
            this.HeaderTitle = Alvovio.Resources.StringTable.GetString("LABEL_ARCHIVE_DEST_HEADER_TITLE");

            m_colFile.Text = Alvovio.Resources.StringTable.GetString("COL_IMAGEJOBFOLDERSEDITOR_FILE");
            m_colVolume.Text = Alvovio.Resources.StringTable.GetString("LABEL_COPYVOLUME_SOURCE_TITLE");
            m_btnRename.Text = Alvovio.Resources.StringTable.GetString("BTN_IMAGEJOBFOLDERSEDITOR_RENAME");
            m_ucDestination.FolderPrompt = Alvovio.Resources.StringTable.GetString("LABEL_ARCHIVE_DEST_FILENAME");

        
        }

        /// <summary>
        /// Next is enabled whenever the folder text is non-empty; whitespace-only text counts here,
        /// and Next trims it later.
        /// </summary>
        private void Destination_FolderTextChanged()
        {
            if (m_ucDestination.FolderPath.Length == 0)
            { EnableNextButton(false); }
            else
            { EnableNextButton(true); }

        }
        /// <summary>
        /// Does nothing until the page sits in a form. The form's button refresh is called only
        /// when its direct base type is VProWizard by full name; for other forms only
        /// EnableButtonNext is set.
        /// </summary>
        private void EnableNextButton(bool enable)
        {
            if (this.ParentForm == null)
            {
                return;
            }

            this.EnableButtonNext = enable;
            System.Type t = this.ParentForm.GetType();
            if (t.BaseType.FullName.CompareTo("Alvovio.VPro.VProUI.VProWizard") == 0)
            {
                ((VProWizard)this.ParentForm).UpdatePageButtons();
            }

        }
        
        
        /// <summary>
        /// Returning false keeps the wizard on this page. Order: check folder characters, resolve
        /// the location, check the dedupe plugin match, then assign a location to each row, then
        /// confirm overwrites and validate.
        /// </summary>
        public override bool Next()
        {
		    ///replicate functionality in WizPageProtectionLocation.Next()
            WizardArchive wkly = this.WizParent as WizardArchive;

            string strSourceFile = "";
            string strTargetFile = "";
            // The trimmed folder text is what gets checked, classified and stored as the path.
            string strLocation = m_ucDestination.FolderPath.Trim();
            VProObj.LocationConstraints pConstraints = new VProObj.LocationConstraintsClass();

            #region "Folder Length Check"
            if (!ProtectorUtils.AreFolderCharactersValid(strLocation, this.ParentForm.Text))
            {
                m_ucDestination.SetFolderFocus();
                return false;
            }
            #endregion

            VProObj.IImageLocation pLocation = m_ucDestination.Destination;
            VProObj.FolderLocation pFolderLocation = null;

            // No destination was picked from the list, so the typed path is classified by
            // GetLocationType, which takes strLocation by ref. A template folder location stands
            // in when it returns null.
            if (pLocation == null)
            {

                pFolderLocation = ProtectorUtils.GetLocationType(m_Connection, ref strLocation);
                if (pFolderLocation == null)
                {
                    pFolderLocation = ProtectorUtils.s_FolderLocTemplate;
                }
                pFolderLocation = pFolderLocation.Copy() as VProObj.FolderLocation;
                if (pFolderLocation is VProObj.IOstLocation)
                {
                    VProUtils.ParseOpenStoragePath(strLocation, pFolderLocation as VProObj.IOstLocation);
                }
                else
                {
                    pFolderLocation.Path = strLocation;
                }

                // Open-storage and network locations need further details from a dialog. OK stores
                // the location in the destination control, and cancelling either dialog keeps the
                // user on this page.
                if (pFolderLocation is VProObj.IOstLocation)
                {
                    DlgOpenStorageDestination dlg = new DlgOpenStorageDestination(m_Connection, pFolderLocation, m_lDest);
                    dlg.ShowDialog(this);
                    if (dlg.DialogResult == DialogResult.OK)
                    {
                        m_ucDestination.Destination = pFolderLocation;
                    }
                    else
                    {
                        return false;
                    }
                }
                else if (pFolderLocation is VProObj.INetworkLocation)
                {
                    DlgNetworkDestination dlg = new DlgNetworkDestination(m_Connection, pFolderLocation, true);
                    dlg.ShowDialog(this);
                    if (dlg.DialogResult == DialogResult.OK)
                    {
                        m_ucDestination.Destination = pFolderLocation;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            else
            {
                // A destination already chosen in the control is used directly as a
                // FolderLocation.
                pFolderLocation = pLocation as VProObj.FolderLocation;
            }


            //---------------------------------------for Dedupe ---------------------------------------
            if (pFolderLocation is VProObj.IOstLocation)
            {
                VProObj.IOstLocation pTmpOstLoc = pFolderLocation as VProObj.IOstLocation; 
                // For this OST plugin, every wizard volume's source must be an OST location with
                // the same plugin name, excluded volumes included; the first mismatch ends the
                // scan and shows an error.
                if (pTmpOstLoc.OstPluginName == "PureDisk" && wkly != null && wkly.P2vVolumes != null)
                {
                  bool bShowError = false;
                    foreach (VProObj.P2vVolumeInfo sourcevolInfo in wkly.P2vVolumes)
                    {
                        VProObj.IOstLocation pSourceOstLoc = sourcevolInfo.SourceLocation as VProObj.IOstLocation;
                        if (pSourceOstLoc == null || pSourceOstLoc.OstPluginName != pTmpOstLoc.OstPluginName)
                        {
                            bShowError = true;
                            break;
                        }
                    }

                    if (bShowError)
                    {
                        AlertDialog.ShowError(this.ParentForm.Text, Alvovio.Resources.StringTable.GetString("ERR_COPY_SOURCE_MUST_BE_PUREDISK"), this.ParentForm);
                        return false;
                    }
                }
            }
            //--------------------------------------for Dedupe -----------------------------------------







            // Get file Names.   
            foreach (ListViewItem pItem in m_listItems.Items)
            {
                // The Tag links the row back to its volume in P2vVolumes.
                int nIndex = (int)pItem.Tag;
                string strFile = pItem.Text.Trim();
                VProObj.FolderLocation pCopy = pFolderLocation.Copy() as VProObj.FolderLocation;
                // Each row gets its own copy of the chosen location, with the row text as file
                // name, and SetFileExtension then adjusts that name.
                pCopy.FileSpec = pItem.Text.Trim();
                VProUtils.SetFileExtension(pCopy);

                // check for drive letters until cancelled or we get a valid drive
                if (VProUtils.PromptForDriveNameAsNeeded(this.ParentForm, m_Connection, pCopy) == false)
                {
                    return false;
                }

                #region "Test for Same Source/Destination"

                // Paths are compared by joining Path and FileSpec, ignoring case. Path "D:\img\"
                // with FileSpec "disk1.img" gives "D:\img\disk1.img"; if the source gives the same
                // string, Next is blocked.
                strTargetFile = pCopy.Path + pCopy.FileSpec;
                VProObj.FolderLocation pSourceLoc = wkly.P2vVolumes[nIndex].SourceLocation as VProObj.FolderLocation;
                strSourceFile = pSourceLoc.Path + pSourceLoc.FileSpec;
                
                if (strTargetFile.Equals(strSourceFile, StringComparison.CurrentCultureIgnoreCase))
                {
                    AlertDialog.Show(StringTable.GetString("UIM_WARNING_SAME_SOURCE_DESTINATION"), this.ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    m_ucDestination.SetFolderFocus();
                    return false;
                }
                #endregion

				// Agent handles preallocation and disk space issues
				pConstraints.RequiredSizeMB += (int) wkly.P2vVolumes[nIndex].SizeMB;
                // RequiredSizeMB sums the sizes of all rows, for example 2048 + 1024 MB giving
                // 3072. Each volume's destination is replaced as its row passes, so a later
                // failure leaves earlier volumes already pointing at the new location.
                wkly.P2vVolumes[nIndex].DestinationLocation = pCopy;

            }

            // The context is chosen once, before the loop, from the flag's value at this point.
            if (m_bCreateFolder)
            {
                pConstraints.Context = VProObj.eLOCATION_CONTEXT.eLOCATION_CONTEXT_CREATE;
            }
            else
            {
                pConstraints.Context = VProObj.eLOCATION_CONTEXT.eLOCATION_CONTEXT_WRITE;
            }

            // Walks every volume, excluded ones too, and checks each one that has a destination.
            foreach (VProObj.P2vVolumeInfo pVolInfo in wkly.P2vVolumes)
            {
                VProObj.IImageLocation pLoc =  pVolInfo.DestinationLocation;

                if (pFolderLocation != null && pLoc != null)
                {
                    // Only Filename changes per volume; the size total stays that of all rows.
                    pConstraints.Filename = pLoc.DisplayFilename;
                    bool bExists = ProtectorUtils.IsFileExists(m_Connection, ref pLoc);

                    #region "Get User Confirmation to overwrite existing file"
                    // An existing file needs a Yes to be overwritten; any other answer returns
                    // focus to the folder field.
                    if (bExists && DialogResult.Yes != AlertDialog.Show(this, StringTable.Format("ERR_FILE_ALREADY_EXISTS_OVERWRITE", pConstraints.Filename), this.ParentForm.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation))
                    {
                        m_ucDestination.SetFolderFocus();
                        return false;
                    }
                    #endregion


                    // Validates the shared folder location, not the per-volume copy, once for each
                    // volume checked.
                    if (!ProtectorUtils.ValidateLocation(m_Connection, this.ParentForm, pFolderLocation, pConstraints, ref m_bCreateFolder, null))
                    {
                        m_ucDestination.SetFolderFocus();
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Starts in-place editing of the selected row's file name; AfterLabelEdit then checks the
        /// result.
        /// </summary>
        private void m_btnRename_Click(object sender, EventArgs e)
        {
            if (m_listItems.SelectedItems.Count > 0)
            {
                m_listItems.SelectedItems[0].BeginEdit();
            }
        }


        /// <summary>
        /// Rename works only on a selected row, so it is enabled exactly while one exists.
        /// </summary>
        private void m_listItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_listItems.SelectedItems.Count > 0)
            {
                m_btnRename.Enabled = true;
            }
            else
            {
                m_btnRename.Enabled = false;
            }
        }

        /// <summary>
        /// Label is null when the edit ends without a change or is cancelled, and that passes.
        /// Otherwise invalid filename characters cancel the edit, so the row keeps its old text.
        /// </summary>
        private void m_listItems_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            string strLabel = e.Label;

            if (strLabel != null && !ProtectorUtils.AreFilenameCharactersValid(strLabel, this.ParentForm.Text))
            {
                e.CancelEdit = true;
            }
        }

        #region "WINDOWS FORM DESIGNER CONTROLS"
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Layout: the destination control at the top, and below it a single-select, label-editable
        /// list beside Rename. The '*' texts are placeholders that LoadStrings replaces.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_dlgSaveFile = new System.Windows.Forms.SaveFileDialog();
            this.m_listItems = new System.Windows.Forms.ListView();
            this.m_colFile = new System.Windows.Forms.ColumnHeader();
            this.m_colVolume = new System.Windows.Forms.ColumnHeader();
            this.m_btnRename = new Alvovio.UI.Controls.SymButton();
            this.m_ucDestination = new Alvovio.VPro.VProUI.UCtrlDestinationDetails();
            this.SuspendLayout();
            // 
            // m_listItems
            // 
            this.m_listItems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_listItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_colFile,
            this.m_colVolume});
            this.m_listItems.FullRowSelect = true;
            this.m_listItems.GridLines = true;
            this.m_listItems.HideSelection = false;
            this.m_listItems.LabelEdit = true;
            this.m_listItems.Location = new System.Drawing.Point(25, 199);
            this.m_listItems.MultiSelect = false;
            this.m_listItems.Name = "m_listItems";
            this.m_listItems.Size = new System.Drawing.Size(381, 120);
            this.m_listItems.TabIndex = 14;
            this.m_listItems.UseCompatibleStateImageBehavior = false;
            this.m_listItems.View = System.Windows.Forms.View.Details;
            this.m_listItems.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.m_listItems_AfterLabelEdit);
            this.m_listItems.SelectedIndexChanged += new System.EventHandler(this.m_listItems_SelectedIndexChanged);
            // 
            // m_colFile
            // 
            this.m_colFile.Text = "*Filename";
            this.m_colFile.Width = 285;
            // 
            // m_colVolume
            // 
            this.m_colVolume.Text = "*Source Drive";
            this.m_colVolume.Width = 131;
            // 
            // m_btnRename
            // 
            this.m_btnRename.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnRename.Enabled = false;
            this.m_btnRename.Location = new System.Drawing.Point(413, 197);
            this.m_btnRename.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnRename.Name = "m_btnRename";
            this.m_btnRename.Size = new System.Drawing.Size(96, 23);
            this.m_btnRename.TabIndex = 15;
            this.m_btnRename.Text = "*Rename";
            this.m_btnRename.UseVisualStyleBackColor = false;
            this.m_btnRename.Click += new System.EventHandler(this.m_btnRename_Click);
            // 
            // m_ucDestination
            // 
            this.m_ucDestination.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_ucDestination.BrowseHidden = true;
            this.m_ucDestination.Destination = null;
            this.m_ucDestination.FolderPath = "";
            this.m_ucDestination.Location = new System.Drawing.Point(24, 18);
            this.m_ucDestination.Name = "m_ucDestination";
            this.m_ucDestination.Size = new System.Drawing.Size(484, 163);
            this.m_ucDestination.TabIndex = 17;
            // 
            // WizPageArchiveDestination
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_btnRename);
            this.Controls.Add(this.m_listItems);
            this.Controls.Add(this.m_ucDestination);
            this.HeaderDescription = "*Enter the destination filename for the archive";
            this.HeaderTitle = "*Destination Filename";
            this.Name = "WizPageArchiveDestination";
            this.Size = new System.Drawing.Size(529, 338);
            this.ResumeLayout(false);

        }
#endregion
    }
}
