/*
 * Lets the user choose where recovery points are stored, using a folder combo box filled from a
 * destination list, browse buttons for file-system and Open Storage targets, and a read-only
 * summary of the chosen destination. Text that is typed, browsed or selected in the combo box is
 * resolved into an IImageLocation. It is either looked up in the list passed to DestinationList or
 * built from the typed path, and the result is stored through Destination, which redraws the
 * summary and the Edit button. Changes are reported through OnDestinationSelected,
 * FolderTextChanged and DestinationChanged. The lookups, dialogs and summary text all read the
 * stored connection and destination list. validateLocation runs the final per-type checks on the
 * typed path and returns the location to use, or null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;

using VProObj;
using VProAuto;
using Alvovio.Resources;
using Alvovio.UI.Forms;
using System.ServiceProcess;

namespace Alvovio.VPro.VProUI
{
	public partial class UCtrlDestinationDetails : UserControl
	{
        #region "Variables"
        private bool m_bDestinationValidated = false;
        /// <summary>
        /// Used for the Open Storage availability check, location-type parsing, summary text and
        /// every dialog this control opens.
        /// </summary>
        private VProConnection m_Connection = null;
        /// <summary>
        /// Current destination, or null when the folder text does not resolve. Write it through
        /// Destination so the summary stays in step.
        /// </summary>
        private IImageLocation m_locDestinationDetails = null;
        List<IImageLocation> m_lDest = null;                    // all possible destinations
        /// <summary>
        /// BrowseFolder_Click clears this once a path has been picked in the folder browser.
        /// </summary>
        protected bool m_bCreateFolder = false;                 // if TRUE then offer to create the folder

        public delegate void DestinationChangedDelegate(IImageLocation loc);
        public delegate void FolderTextChangedDelegate();
        #endregion

        /// <summary>
        /// Summary info to caller when destination selection wizard page is completed successfully.
        /// </summary>
        public event EventHandler OnDestinationSelected;
        /// <summary>
        /// Invokes each handler in turn. The location is passed as the sender rather than this
        /// control, so listeners cast the sender to get the destination, which may be null.
        /// </summary>
        private void FireOnDestinationSelected(IImageLocation dest)
        {
            if (OnDestinationSelected != null)
            {
                foreach (EventHandler listener in OnDestinationSelected.GetInvocationList())
                {
                    listener(dest, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// Summary info to caller when destination folder text has changed.
        /// </summary>
        public event FolderTextChangedDelegate FolderTextChanged;
        /// <summary>
        /// Summary info to caller when destination selection changed.
        /// </summary>
        public event DestinationChangedDelegate DestinationChanged;
        /// <summary>
        /// Indicates if destination selected has been explicitly validated through UI
        /// </summary>
        public bool Validated { get { return m_bDestinationValidated;  } }

        /// <summary>
        /// Combined with service availability in the Connection setter. Because it defaults to
        /// true, the Open Storage button appears whenever the connection supports it, unless
        /// AllowDedupe is set to false first.
        /// </summary>
        private bool m_bAllowDedupe = true;
		public UCtrlDestinationDetails()
		{
            InitializeComponent();
            BrowseHidden = true;
            // Localized texts replace the starred designer placeholder texts only outside design
            // mode.
            if (!DesignMode)
            {
                LoadStrings();
            }
		}
        /// <summary>
        /// Replaces the placeholder texts with string table entries. The details box is emptied so
        /// that nothing shows until a destination is displayed, and the Connection setter may later
        /// switch the example label to its dedupe wording.
        /// </summary>
        private void LoadStrings()
        {
            m_lblLocation.Text = StringTable.GetString("LABEL_IMAGEJOBFOLDERSEDITOR_LOCATION");
            m_btnOldBrowse.Text = StringTable.GetString("BTN_BROWSE");
            m_ttBrowseFolder.SetToolTip(m_btnBrowseFolder, StringTable.GetString("TITLE_BROWSE_FOR_FOLDER"));
            m_ttBrowseOpenStorage.SetToolTip(m_btnBrowseOpenStorage, StringTable.GetString("TITLE_BROWSE_OPEN_STORAGE_DESTINATION"));
            m_lblExternalInfo.Text = StringTable.GetString("MSG_EXAMPLE_FOLDER_DESTINATION");
            m_gbDetails.Text = StringTable.GetString("GROUP_DESTINATION_DETAILS");
            m_tbDetails.Text = string.Empty;
            m_btnEditDestination.Text = StringTable.GetString( "UIM_BTN_EDIT");
        }
        /// <summary>
        /// WRITEONLY. Connection needed to obtain correct info.
        /// </summary>
        public VProConnection Connection
        {
            set
            {
                m_Connection = value;

                // Two button layouts are used. The wide Browse button appears alone, or the folder
                // and Open Storage icon buttons appear together. For example, Open Storage
                // available with dedupe not allowed gives false, so only the wide Browse button
                // and the plain example text remain.
                bool bOpenStorage = (VProUtils.IsOpenStorageAvailable(m_Connection) && m_bAllowDedupe);
                m_btnBrowseOpenStorage.Visible = bOpenStorage;
                m_btnOldBrowse.Visible = !bOpenStorage;
                m_btnBrowseFolder.Visible = bOpenStorage;

                // The example text shown under the combo box is chosen to match whichever browse
                // layout is in use.
                if (m_btnBrowseOpenStorage.Visible)
                {
                    m_lblExternalInfo.Text = StringTable.GetString("MSG_EXAMPLE_FOLDER_DESTINATION_DEDUPE");
                }
                else
                {
                    m_lblExternalInfo.Text = StringTable.GetString("MSG_EXAMPLE_FOLDER_DESTINATION");
                }
            }
        }
        /// <summary>
        /// WRITEONLY. Changes help text regarding the destination.
        /// </summary>
        public string FolderPrompt
        {
            set { m_lblLocation.Text = value; }
        }
        /// <summary>
        /// Gets or sets the folder path
        /// </summary>
        public string FolderPath
        {
            // Returns the raw combo text. validateLocation trims it before parsing.
            get { return m_cbxFolder.Text; }
            set 
            {
                // Assigning text that differs raises TextChanged, so Folder_TextChanged resolves
                // the destination and raises its events before the lookup below runs.
                m_cbxFolder.Text = value;

                // There are cases where a path to a remote comp was passed.  The folder
                // may not exist, SRE will create it, but SRE does not add it to the ComboBox.
                if (m_cbxFolder.Text.Length > 0)
                {
                    // A known path also selects its combo item. Unknown paths stay as plain text,
                    // with whatever Folder_TextChanged resolved.
                    IImageLocation imgloc = VProUtils.LookupDestination(m_cbxFolder.Text, m_lDest);
                    if (imgloc != null)
                    {
                        SelectDestination(imgloc);
                    }
                }
            }
        }
        /// <summary>
        /// Gets or sets the current image location
        /// </summary>
        public IImageLocation Destination
        {
            get { return m_locDestinationDetails; }
            set 
            {
                // Does not raise any event. Setting null clears the summary and disables Edit.
                m_locDestinationDetails = value;
                DisplayDestinationDetails(m_locDestinationDetails);
            }
        }
        /// <summary>
        /// WRITEONLY. Folders that could be destinations are populated when ListImageJobFolders is completed.
        /// </summary>
        public List<IImageLocation> DestinationList
        {
            set 
            {
                // The list must not be null, because it is enumerated directly. The current text
                // and Destination are not re-resolved against the new list.
                m_lDest = value;

                // Populate the combo box.
                // We have to wrap the objects in a different class
                // or the drop-down will have gray items, with the last one blue.
                // This way all the items will look the same.
                // http://support.microsoft.com/?scid=kb%3Ben-us%3B816829&x=12&y=16
                m_cbxFolder.Items.Clear();
                foreach(IImageLocation loc in m_lDest)
                {
                    // Each item keeps a reference to the same list object, which SelectDestination
                    // and FindMatchingDestination compare by reference.
                    m_cbxFolder.Items.Add(new BackupDestinationItem(loc));
                }
            }
        }
        /// <summary>
        /// Hides or unhides the browse button. TRUE = Hidden.
        /// </summary>
        public bool BrowseHidden
        {
            // Defaults to true in the constructor. Its value is passed to ShellBrowseForFolder in
            // BrowseFolder_Click.
            get;
            set;
        }
        /// <summary>
        /// WRITEONLY. Help text displayed regarding external drive info.
        /// </summary>
        public string DefaultPathHelpText
        {
            set { m_lblExternalInfo.Text = value; }
        }
        /// <summary>
        /// WRITEONLY. Help text for Edit button.
        /// </summary>
        public string EditButtonText
        {
            set { m_btnEditDestination.Text = value; }
        }
        /// <summary>
        /// WRITEONLY. Allow DeDupe Destination.
        /// </summary>
        public bool AllowDedupe
        {
            set 
            {
                m_bAllowDedupe = value;
                // This setter can only hide the Open Storage button; setting true does not show it
                // again. Hiding the button raises VisibleChanged, which swaps in the wide Browse
                // button.
                if (!m_bAllowDedupe)
                {
                    if (m_btnBrowseOpenStorage.Visible)
                    {
                        m_btnBrowseOpenStorage.Visible = false;
                    }
                }
            }
        }
        /// <summary>
        /// WRITEONLY. Help text for old Browse button.
        /// </summary>
        public string OldBrowseButtonText
        {
            set { m_btnOldBrowse.Text = value; }
        }
        /// <summary>
        /// WRITEONLY Destination details header
        /// </summary>
        public string GroupBoxText
        {
            set { m_gbDetails.Text = value; }
        }
        /// <summary>
        /// Fires the Edit button click event
        /// </summary>
        public void PressEditButton()
        {
            // The handler ignores its sender and event arguments, so nulls are passed.
            EditDestination_Click(null, null);
        }
        private void EditDestination_Click(object sender, EventArgs e)
        {
            // Nothing happens without a destination. IOstLocation is tested first, so an object
            // that also implements INetworkLocation gets the Open Storage dialog.
            if (m_locDestinationDetails != null)
            {
                if (m_locDestinationDetails is IOstLocation)
                {
                    DlgOpenStorageDestination dlg = new DlgOpenStorageDestination(m_Connection, m_locDestinationDetails, m_lDest);
                    dlg.Description = StringTable.GetString("LABEL_EDIT_OPEN_STORAGE_DESTINATION_DESC");
                    dlg.ShowDialog(this);
                    if (dlg.DialogResult == DialogResult.OK)
                    {
                        // Assigning the text goes through Folder_TextChanged, which may replace
                        // the field with the matched or parsed location, or with null, before the
                        // next two lines read it.
                        m_cbxFolder.Text = VProUtils.GetLocationDisplayPath(m_locDestinationDetails);
                        UpdateDestinationChange(m_locDestinationDetails);
                        UpdateDestinationDetails(m_locDestinationDetails);
                    }
                }
                else if (m_locDestinationDetails is INetworkLocation)
                {
                    DlgNetworkDestination dlg = new DlgNetworkDestination(m_Connection, m_locDestinationDetails, true);
                    dlg.ShowDialog(this);
                    if (dlg.DialogResult == DialogResult.OK)
                    {
                        // After OK the same location object is read again to rebuild the summary.
                        // Unlike the Open Storage branch, the combo text is left as is and no
                        // DestinationChanged event is raised.
                        UpdateDestinationDetails(m_locDestinationDetails);
                    }
                }
            }
        }
        /// <summary>
        /// Updates the image location. E.g. when moving to next page.
        /// </summary>
        /// <param name="iLoc"></param>
        private void UpdateDestinationDetails(IImageLocation iLoc)
        {
            // Null is ignored and the current destination is kept, whereas the Destination setter
            // accepts null and clears the display.
            if (iLoc != null)
            {
                m_locDestinationDetails = iLoc;
                DisplayDestinationDetails(iLoc);
            }
        }
        private void DisplayDestinationDetails(IImageLocation iLoc)
        {
            if (iLoc != null)
            {
                // Line feeds in the summary text are fixed up before it goes into the multiline
                // text box.
                m_tbDetails.Text = ProtectorUtils.FixLineFeeds(VProUtils.GetDestinationSummaryText(m_Connection, iLoc));
                // Edit is enabled only for network locations, so the Open Storage edit branch is
                // reached through PressEditButton or a location that is both types.
                if (iLoc is INetworkLocation)
                {
                    m_btnEditDestination.Enabled = true;
                }
                else
                {
                    m_btnEditDestination.Enabled = false;
                }
            }
            else
            {
                m_tbDetails.Text = string.Empty;
                m_btnEditDestination.Enabled = false;
            }
        }
        private void UpdateDestinationChange(IImageLocation loc)
        {
            if (DestinationChanged != null)
            {
                // Handlers run one after another. This event is raised only after an Open Storage
                // edit is confirmed.
                foreach (DestinationChangedDelegate del in DestinationChanged.GetInvocationList())
                {
                    del(loc);
                }
            }
        }
        private void Folder_TextChanged(object sender, EventArgs e)
        {
            // This runs on every keystroke and on every change made by code. For example, "C"
            // clears the destination without any lookup, while "C:" goes to
            // FindMatchingDestination.
            if (m_cbxFolder.Text.Length < 2)
            {
                Destination = null;
            }
            else
            {
                FindMatchingDestination();
            }

            // Listeners are called in this order: folder text first, then the selected
            // destination, which may be null.
            UpdateFolderTextChange();

            FireOnDestinationSelected(Destination);
        }
        private void UpdateFolderTextChange()
        {
            if (FolderTextChanged != null)
            {
                foreach (FolderTextChangedDelegate del in FolderTextChanged.GetInvocationList())
                {
                    del();
                }
            }
        }
        public void FindMatchingDestination()
        {
            // The text is trimmed here, so padded input can fall under the length limits below
            // even when it passed the check in Folder_TextChanged.
            string folder = m_cbxFolder.Text.Trim();
            bool bValidated = false;

            if (folder.Length > 0)
            {
                bool bFound = false;

                // convert text into a IImageLocation
                IImageLocation imageLoc = VProUtils.LookupDestination(folder, m_lDest);
                // A list match that has no combo item (compared by reference) still counts as
                // unresolved and ends with null.
                if (imageLoc != null)
                {
                    // Make sure FolderPath is found in the list box.
                    for (int i = 0; i < m_cbxFolder.Items.Count; i++)
                    {
                        if (((BackupDestinationItem)m_cbxFolder.Items[i]).Location == imageLoc)
                        {
                            Destination = imageLoc;
                            bFound = true;
                            break;
                        }
                    }
                    if (bFound)
                    {
                        bValidated = true;
                    }
                }
                // allow user to type the destination in
                else if (folder.Length > 2)
                {
                    // GetLocationType takes the text by reference, so the string used for the path
                    // below is whatever it leaves in folder.
                    FolderLocation newLoc = ProtectorUtils.GetLocationType(m_Connection, ref folder);
                    if (newLoc != null)
                    {
                        bValidated = true;

                        // if dedupe then have to
                        // fill out all the needed "null" entries or you'll get
                        // an assert error when you try to use it later.
                        newLoc = (FolderLocation)((IFolderLocation)newLoc).Copy();
                        // Open Storage text is split into the location's fields. Any other type
                        // takes the whole text as its path.
                        if (newLoc is IOstLocation)
                        {
                            VProUtils.ParseOpenStoragePath(folder, newLoc as IOstLocation);
                        }
                        else
                        {
                            ((IFolderLocation)newLoc).Path = folder;
                        }

                        Destination = newLoc;
                    }
                }
            }

            // Every unresolved case ends here, and the Destination setter then clears the summary
            // and disables Edit.
            if (!bValidated)
            {
                Destination = null;
            }
       }
        private void SelectDestination(IImageLocation loc)
        {
            // Matches by reference. Setting SelectedItem raises SelectedIndexChanged when the
            // index changes, which sets Destination and fires OnDestinationSelected. If no item
            // matches, the selection is left alone.
            for (int i = 0; i < m_cbxFolder.Items.Count; i++)
            {
                if (((BackupDestinationItem)m_cbxFolder.Items[i]).Location == loc)
                {
                    m_cbxFolder.SelectedItem = m_cbxFolder.Items[i];
                    break;
                }
            }
        }
        /// <summary>
        /// Both the wide Browse button and the folder icon button are wired to this handler. The
        /// browser starts at the Desktop for the local computer and at Network Neighborhood for a
        /// remote one.
        /// </summary>
        private void BrowseFolder_Click(object sender, EventArgs e)
        {
            try
            {
                FolderID browseStartingFolderID = FolderID.Desktop;
                if (m_Connection.IsLocalComputer == false)
                {
                    browseStartingFolderID = FolderID.NetworkNeighborhood;
                }
                string newPath;

                // A UNC path that is not reachable yet is connected first, so the browser can open
                // it as its starting folder.
                if (m_cbxFolder.Text.StartsWith("\\\\")
                    && !System.IO.Directory.Exists(m_cbxFolder.Text))
                {
                    VProUtils.ConnectToServer(this.ParentForm.Handle, m_cbxFolder.Text.Trim());
                }
                
                newPath = ProtectorUtils.ShellBrowseForFolder(this.ParentForm, StringTable.GetString("UIM_MSG_SELECT_BACKUP_STORE_LOCATION"),
                    BrowseFlags.RestrictToFilesystem | BrowseFlags.NewDialogStyle, browseStartingFolderID, BrowseHidden,
                    VProUtils.ResolveExternalDrivePath(m_Connection, m_cbxFolder.Text));
                
                // Null means the browser was cancelled, and the text is left unchanged. A new path
                // raises TextChanged, which resolves it.
                if (newPath != null)
                {
                    m_cbxFolder.Text = newPath;
                    m_bCreateFolder = false;
                }
            }
            catch (Exception ex)
            {
                // Any failure, including one from the connection or from the shell browser, is
                // reported as a generic error with the exception message and is not rethrown.
                Result res = new Result("ERR_GENERIC");
                VProUtils.ShowErrorMessage(this.Handle, this.ParentForm.Text, res, ex.Message, VProUtils.MessageFlags.Error);
            }
        }
        /// <summary>
        /// The dialog always works on a copy, so cancelling leaves the current destination and the
        /// shared template untouched. If the copy is not an IOstLocation, the cast yields null and
        /// nothing is shown.
        /// </summary>
        private void BrowseOpenStorage_Click(object sender, EventArgs e)
        {
            IOstLocation locOst = null;

            // If current destination is already set to an OST then re-use that.
            if (Destination is IOstLocation)
            {
                // A copy of the current Open Storage destination is reused, so its settings carry
                // over into the dialog.
                locOst = Destination.Copy() as IOstLocation;
            }
            else
            {
                // First, see if current dest is an Open Storage one...
                string folder = ProtectorUtils.PROTOTYPE_OPEN_STORAGE_PATH;
                // Convert into one.
                FolderLocation folderLoc = ProtectorUtils.GetLocationType(m_Connection, ref folder);
                if (folderLoc == null)
                {
                    // Default to Local
                    folderLoc = ProtectorUtils.s_FolderLocTemplate;
                }

                // Copy it and use the copy.
                locOst = ((IFolderLocation)folderLoc).Copy() as IOstLocation;
            }

            if (locOst != null)
            {
                DlgOpenStorageDestination dlg = new DlgOpenStorageDestination(m_Connection, locOst, m_lDest);
                dlg.Title = StringTable.GetString("TITLE_BROWSE_OPEN_STORAGE_DESTINATION");
                dlg.Description = StringTable.GetString("LABEL_OPEN_STORAGE_BROWSE_DESC");
                dlg.ShowDialog(this);
                if (dlg.DialogResult == DialogResult.OK)
                {
                    // Let the user change their mind.
                    // Add to list and get master copy of loc. The one in the list could have already been selected
                    // which means its got info that user wants to keep.  Just change the destination only.
                    IImageLocation newLoc = VProUtils.AddBackUpDestination(m_lDest, locOst);
                    // AddBackUpDestination hands back either the same object, which was newly
                    // added, or an existing entry. Only a new object needs a combo item.
                    if (newLoc == locOst)
                    {
                        m_cbxFolder.Items.Add(new BackupDestinationItem(locOst) );
                    }
                    SelectDestination(newLoc);
                    // Set directly because SelectDestination raises no event when the matching
                    // item is already selected.
                    Destination = newLoc;
                }
            }
        }
        private void Folder_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With no selection, or an item of another type, the destination is cleared, and the
            // event is fired either way.
            BackupDestinationItem desListItem = m_cbxFolder.SelectedItem as BackupDestinationItem;
            if (desListItem != null)
            {
                Destination = desListItem.Location;
            }
            else
            {
                Destination = null;
            }

            FireOnDestinationSelected(Destination);
        }
        public void SetFolderFocus()
        {
            m_cbxFolder.Focus();
        }

        private void BrowseOpenStorage_VisibleChanged(object sender, EventArgs e)
        {
            // Keeps the two browse layouts mutually exclusive whenever the Open Storage button's
            // visibility changes, including through AllowDedupe.
            m_btnOldBrowse.Visible = !m_btnBrowseOpenStorage.Visible;
            m_btnBrowseFolder.Visible = m_btnBrowseOpenStorage.Visible;
        }

        private void UCtrlDestinationDetails_Load(object sender, EventArgs e)
        {
            // Shows the summary for a destination assigned before the control loaded. Null leaves
            // the box as LoadStrings emptied it.
            UpdateDestinationDetails(m_locDestinationDetails);
        }
        /// <summary>
        /// Returns the location to use, or null when a check fails or a dialog is cancelled. The
        /// text is parsed into a type, falling back to the template, and a list match overrides the
        /// parsed location and becomes the result. When no branch replaces the result, the caller's
        /// imageLoc is returned, for example for an unlisted optical path.
        /// </summary>
        internal FolderLocation validateLocation(ImageJob imageJob, FolderLocation imageLoc, bool isOffsiteLoc)
        {
            FolderLocation selectedDestination = imageLoc;
            
            string folder = FolderPath.Trim();

            imageLoc = null;
            imageLoc = ProtectorUtils.GetLocationType(m_Connection, ref folder);
            if (imageLoc == null)
            {
                imageLoc = ProtectorUtils.s_FolderLocTemplate;
            }
            IImageLocation selVal = VProUtils.LookupDestination(folder, m_lDest);
            if (selVal != null)
            {
                imageLoc = selVal as FolderLocation;
                selectedDestination = imageLoc;
            }

            // This check runs for every path, before any of the type-specific checks below.
            if (ProtectorUtils.CheckSourceSameAsOffsite(m_Connection,
                this.ParentForm, imageJob,
                null, (object[])((IImageJob)imageJob).Volumes))
            {
                return null;
            }

            if (imageLoc is IFtpLocation)
            {
                // FTP is accepted only as an offsite location. A listed FTP destination is
                // returned without showing the dialog.
                if (!isOffsiteLoc)
                {
                    AlertDialog.Show(StringTable.GetString("ERR_CANNOT_BACKUP_TO_FTP"), this.ParentForm.Text, MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                    return null;
                }
                else
                {
                    // An unlisted FTP destination takes the typed path, then the dialog fills in
                    // its remaining settings, and cancelling rejects it.
                    if (selVal == null)
                    {
                        ((IFolderLocation)imageLoc).Path = folder;

                        DlgNetworkDestination dlg = new DlgNetworkDestination(m_Connection, imageLoc, true);
                        dlg.ShowDialog(this);

                        if (dlg.DialogResult == DialogResult.OK)
                        {
                            Destination = imageLoc;
                            selectedDestination = imageLoc;
                        }
                        else
                        {
                            return null;
                        }
                    }
                }
            }
            else if (imageLoc is IOstLocation)
            {
                if (selVal == null)
                {
                    // The path text is split into the Open Storage fields before the dialog opens,
                    // so the dialog starts from what was typed.
                    VProUtils.ParseOpenStoragePath(folder, imageLoc as IOstLocation);

                    DlgOpenStorageDestination dlg = new DlgOpenStorageDestination(m_Connection, imageLoc, m_lDest);

                    dlg.ShowDialog(this);

                    if (dlg.DialogResult == DialogResult.OK)
                    {
                        Destination = imageLoc;
                        selectedDestination = imageLoc;
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            else if (imageLoc is INetworkLocation)
            {
                if (selVal == null)
                {
                    // Only unlisted network paths are checked against the source volumes, and the
                    // check runs before the dialog opens.
                    if (ProtectorUtils.CheckDestinationSameAsSource(m_Connection, this.ParentForm, folder, (object[])((IImageJob)imageJob).Volumes))
                    {
                        return null;
                    }
                    ((IFolderLocation)imageLoc).Path = folder;

                    DlgNetworkDestination dlg = new DlgNetworkDestination(m_Connection, imageLoc, true);
                    dlg.ShowDialog(this);

                    if (dlg.DialogResult == DialogResult.OK)
                    {
                        Destination = imageLoc;
                        selectedDestination = imageLoc;
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            else if (!(imageLoc is IOpticalLocation))
            {
                if (ProtectorUtils.CheckDestinationSameAsSource(m_Connection, this.ParentForm, folder, (object[])((IImageJob)imageJob).Volumes))
                {
                    return null;
                }

                if (selVal == null)
                {
                    // An unlisted path is written to a copy, so the parsed object or the template
                    // keeps its own path.
                    imageLoc = (FolderLocation)((IFolderLocation)imageLoc).Copy();
                    ((IFolderLocation)imageLoc).Path = folder;
                }
                selectedDestination = imageLoc;
            }
            else if (imageLoc is IOpticalLocation)
            {
                IImageJob5 job5 = imageJob as IImageJob5;
                if (job5 != null)
                {
                    // An optical destination is rejected when the job already has at least one
                    // offsite copy location. Any other optical case returns selectedDestination
                    // unchanged.
                    object[] arr = job5.OffsiteCopyLocations as object[];
                    if (arr != null && arr.Length > 0)
                    {
                        AlertDialog.Show(StringTable.GetString("ERR_CANNOT_MIX_OPTICAL_AND_OFFSITE"), this.ParentForm.Text,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return null;
                    }
                }
            }

            return selectedDestination;
        }

        private void Folder_TextCompleted(object sender, EventArgs e)
        {
            // Runs when the combo box loses focus and redraws the summary for the current
            // destination. When the destination is null, the text cleared earlier is kept.
            UpdateDestinationDetails(m_locDestinationDetails);
        }
	}
}
