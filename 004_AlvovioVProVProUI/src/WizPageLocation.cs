using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

using Alvovio.UI.Controls;
using Alvovio.UI.Wizards;
using Alvovio.Resources;
using Alvovio.UI.Forms;
using Alvovio.UI.Themes;

namespace Alvovio.VPro.VProUI
{
    /// <summary>
    /// Extends WizardPage and provides logic for the Location page.
    /// </summary>
    public class WizPageLocation : ClassicWizardPage
    {
        public VProObj.ImageJob m_ImageJob;       // The job being configured
        protected VProConnection m_Connection;          // Proxy for accessing VProBackend
        protected VProAuto.IProtectorAuto m_Protector;  // The Protector instance
        protected IImgJobContainer m_ImageJobContainer;

        protected bool m_bHaveActivatedBefore;         // True if the page has ever been activated

        protected bool m_bCreateFolder;                // True if we need to create the last folder in the destination path
        protected VProObj.IImageLocation[] m_aLocations;                 // Arrays of locations, in same common order
        protected VProObj.Volume[] m_aVolumes;

        /// <summary>
        /// A list of all existing named volumes, to be passed to the File Spec
        /// Rename dialog, to catch attempts to use a name that's already in use within the current job
        /// </summary>
        protected string[] m_saFileSpecList;

        /// <summary>
        /// Cached copy of pre-existing image locations that aren't FTP            
        /// </summary>
        protected List<VProObj.IImageLocation> m_lDest;

        /// <summary>
        /// The folder that was displayed when the wizard arrived at this page. Used to determine
        /// whether or not we need to re-validate an edited location.
        /// </summary>
        private string m_sSavedFolder;
        
        private IContainer components;
        private MnemonicLinkLabel m_llRenameFileSpec;
        private TextBox m_tbOffsiteSummary;
        private PictureBox m_pbOffsite;
        private Label m_lblOffsiteCopy;
        protected SymButton m_btnEditOffsite;
        private Label label1;

        /// <summary>
        /// The destination folder user control
        /// </summary>
        protected UCtrlDestinationDetails m_ucDestination;

        /// <summary>
        /// Dummy constructor needed by VS.net designer
        /// </summary>
        public WizPageLocation()
        {
            // This call is required by the Windows Form designer.
            InitializeComponent();
        }

        /// <summary>
        /// Constructor. Creates a new object for the first wizard page.
        /// </summary>
        /// <param name="imgJobContainer"></param>        
        /// <param name="vProConn">Instance of main program's proxy object to VProBackend</param>
        /// <param name="ij">Imagejob that we are editing or creating</param>
        /// <param name="bBrowseHiddenFolders">VP-97: Keep up with whether the Browse dialog needs to show hidden folders</param>
        public WizPageLocation(
            IImgJobContainer imgJobContainer,
            VProConnection vProConn,
            VProObj.ImageJob ij,
            bool bBrowseHiddenFolders
            )
        {
            // This call is required by the Windows Form designer.
            InitializeComponent();

            m_ImageJob = ij;
            m_Connection = vProConn;
            m_ucDestination.Connection = m_Connection;
            m_ucDestination.FolderTextChanged += DestinationDetails_FolderTextChanged;
            m_ucDestination.BrowseHidden = bBrowseHiddenFolders;
            // With no connection m_Protector stays null; the load handler then skips
            // initialisation, but Activate and Next still use it.
            if (vProConn != null)
            {
                m_Protector = vProConn.Protector;
            }
            m_ImageJobContainer = imgJobContainer;
            // Next stays disabled until Activate or a text change finds a path of at least two
            // characters.
            EnableButtonNext = false;
            m_lblOffsiteCopy.Font = Enterprise.GetEnterpriseFont( 10f, FontStyle.Bold );
            LoadStrings();
        }

        public override void LocalizeText()
        {

        }
        public void LoadStrings()
        {
            HeaderTitle = StringTable.GetString("TITLE_WIZ_LOCATION");
            HeaderDescription = StringTable.GetString("LABEL_CREATEIMAGE_LOCATION_SUBTITLE");
            m_llRenameFileSpec.Text = StringTable.GetString("LINK_RENAME_RECOVERY_POINTS");
            m_lblOffsiteCopy.Text = StringTable.GetString("TITLE_OFFSITE_COPY");
            m_btnEditOffsite.Text = StringTable.GetString("UIM_BTN_EDIT");
        }

        /// <summary>
        /// Called whenever this wizard page is showing, either because it's first activated, or
        /// because the user navigated back to it via Next or Back buttons.
        /// </summary>
        /// <remarks>
        /// This function contains the logic for populating the page with the correct
        /// default value.  If user has changed the values previously, this page will
        /// use those previous values.  If user has not changed the values previously,
        /// this page will use the latest default values.
        /// </remarks>
        public override void Activate()
        {
            try
            {
                // Reset bCreateFolder Flag
                m_bCreateFolder = false;

                // Paths shorter than two characters keep Next disabled; the same rule is used in
                // DestinationDetails_FolderTextChanged and the two must stay the same.
                if (m_ucDestination.FolderPath.Length < 2)
                {
                    EnableButtonNext = false;
                }
                else
                {
                    EnableButtonNext = true;
                }

                // It is exremely rare for this to be necessary, but it does happen.
                if (m_ImageJobContainer.GetCurrentJob() != m_ImageJob)
                {
                    m_ImageJob = m_ImageJobContainer.GetCurrentJob();
                    wizLocationPage_Load(null, null);
                }

                // Get current list of locations, one for each volume in the current config
                object[] aVolumes = (object[])m_ImageJob.Volumes;

                // When the job has no volumes, the arrays keep their previous contents; on a first
                // activation they are still null and the loop below throws into the catch.
                if (aVolumes != null)
                {
                    m_aVolumes = new VProObj.Volume[aVolumes.Length];
                    m_aLocations = new VProObj.IImageLocation[aVolumes.Length];

                    for (int i = 0; i < aVolumes.Length; i++)
                    {
                        m_aVolumes[i] = m_Connection.GetVolume((string) aVolumes[i]);

                        m_aLocations[i] = m_ImageJob.get_Location((string) aVolumes[i]);
                    }
                }

                // Cycle through all locations, populate pre-existing file specs, and display location 
                // based on first non-NULL location in list
                string sDestDisplayPath = "";

                m_saFileSpecList = new string[m_aVolumes.Length];
                for (int i = 0; i < m_aVolumes.Length; i++)
                {
                    VProObj.FolderLocation folderLoc = (VProObj.FolderLocation)m_aLocations[i];

                    string sFileSpecFromImageJob = null;
                    if (folderLoc != null)
                    {
                        sFileSpecFromImageJob = folderLoc.FileSpec;
                    }

                    // This is overwritten on every pass, so the path that is displayed comes from
                    // the last volume's location, not the first.
                    sDestDisplayPath = VProUtils.GetLocationDisplayPath(folderLoc);

                    if (sFileSpecFromImageJob == null)
                    {
                        // Image job had no FileSpec, base generated name off of volume

                        try
                        {
                            // Reading the generated name can throw; the error text then stands in
                            // as that volume's file spec, so the list still has one entry per
                            // volume.
                            sFileSpecFromImageJob = m_aVolumes[i].GeneratedFilename;
                        }
                        catch (Exception ex)
                        {
                            sFileSpecFromImageJob = VProUtils.GetErrorMessage(ex.Message, false);
                        }
                    }

                    // Populate current file specs into fields in display
                    m_saFileSpecList[i] = sFileSpecFromImageJob;
                }

                // Only display default location if user has not changed it 
                if ((m_bHaveActivatedBefore == false) || sDestDisplayPath == null || sDestDisplayPath.Length == 0)
                {
                    m_bHaveActivatedBefore = true;

                    // The locations were NULL or EMPTY in the Imagejob, 
                    // First check to see if there is a default location set 
                    VProObj.FolderLocation folderLoc = (VProObj.FolderLocation)m_Protector.DefaultImageLocation;

                    // If user has not changed text, replace with default path or path to local source                
                    if ((folderLoc != null) && sDestDisplayPath.Length == 0)
                    {
                        sDestDisplayPath = VProUtils.GetLocationDisplayPath(folderLoc);
                    }
                }

                List<VProObj.IImageLocation> lDest = new List<VProObj.IImageLocation>();

                lDest = m_Connection.GetBackupDestinations();

                // If an original destination has been set, and this wizard has not been cancelled, then
                // add it to the possible backup destinations
                if ( m_aLocations.Length > 0 )
                {
                    VProUtils.AddBackUpDestination( lDest, m_aLocations[0] );
                }

                // Filter FTP and ESX destinations from destination list
                m_lDest = new List<VProObj.IImageLocation>();
                // FTP and ESX destinations are left out of the cached list, so LookupDestination
                // in Next can never match them.
                foreach (VProObj.IImageLocation iLoc in lDest)
                {
                    if ((!(iLoc is VProObj.IFtpLocation)) && (!(iLoc is VProObj.IESXLocation)))
                    {
                        m_lDest.Add(iLoc);
                    }
                }

                m_ucDestination.DestinationList = m_lDest;

                // The box is filled only when empty, so text the user already typed survives a
                // return to this page.
                if (m_ucDestination.FolderPath.Length == 0)
                {
                    m_ucDestination.FolderPath = sDestDisplayPath;
                }

                m_ucDestination.SetFolderFocus();

                // Only show Offsite UI if offsite copy is licensed
                bool bIsOffsiteEnabled = new LicensingAbilities( m_Connection ).IsOffsiteCopyEnabled;
                m_btnEditOffsite.Enabled = bIsOffsiteEnabled;
                m_btnEditOffsite.Visible = bIsOffsiteEnabled;
                m_lblOffsiteCopy.Visible = bIsOffsiteEnabled;
                m_pbOffsite.Visible = bIsOffsiteEnabled;
                m_tbOffsiteSummary.Visible = bIsOffsiteEnabled;

                if (bIsOffsiteEnabled)
                {
                    UpdateOffsiteButton();
                }

                // Records the folder shown now; NeedToValidate compares later edits against it.
                SaveCurrentLocations();
            }
            catch (Exception ex)
            {
                Result res = new Result( "ERR_GENERIC" );
                VProUtils.ShowErrorMessage(Handle, ParentForm.Text, res, ex.Message, VProUtils.MessageFlags.Error);
                // Cancelling the parent form ends the wizard when activation fails.
                ParentForm.DialogResult = DialogResult.Cancel;
            }
        } // End Activate()


        /// <summary>
        /// Called when the user is closing this page and proceeding to the next
        /// of the ImageCreation wizard.  See <see cref="ClassicWizardPage.Next()"/>
        /// </summary>
        /// <returns>true=Success.  False=Fail, abort the user's attempt to navigate.</returns>
        /// <remarks>
        /// This function contains all necessary logic for validating user input, and
        /// raising error messages to ensure that we get valid input from the user.  
        /// Only when this code reports back "true", will the user proceed to the next
        /// page of the wizard.
        /// 
        /// The user will see an error message in the event that we cannot validate the
        /// user's input that they just entered.
        /// 
        /// In case of True==>Next() success, we copy the values in this page to the imagejob.
        /// </remarks>
        public override bool Next()
        {
            try
            {
                string sFolder = m_ucDestination.FolderPath.Trim();

                // Make sure the folder path contains only valid characters.
                if (!ProtectorUtils.AreFolderCharactersValid(sFolder, ParentForm.Text))
                {
                    m_ucDestination.SetFolderFocus();
                    return false;
                }

                // Set the cursor as current location type will be decided on this path
                WizParent.Cursor = System.Windows.Forms.Cursors.WaitCursor;

                // Figure out which type of location this non-backup-set dest is              
                VProObj.FolderLocation primaryLocation = ProtectorUtils.GetLocationType(m_Connection, ref sFolder);

                // Reset the cursor
                WizParent.Cursor = System.Windows.Forms.Cursors.Default;

                // If failed to determine the location type - set it to local folder location
                if (primaryLocation == null)
                {
                    // This shared template is the object whose Path is set further on, so the same
                    // instance is mutated on every fallback.
                    primaryLocation = ProtectorUtils.s_FolderLocTemplate;
                }

                // Check our dropdown of already-defined locations to see if path text matches any of these
                VProObj.IImageLocation iCurrentLoc = VProUtils.LookupDestination(sFolder, m_lDest);

                if (iCurrentLoc != null)
                    primaryLocation = iCurrentLoc as VProObj.FolderLocation;

                // Check that the source is not the same as the offsite destination
                if (ProtectorUtils.CheckSourceSameAsOffsite(
                    m_Connection, ParentForm, m_ImageJob, null, (object[]) m_ImageJob.Volumes) == true)
                {
                    return false;
                }                

                // FTP is refused as a primary destination even though it may come back from
                // location type detection.
                if (primaryLocation is VProObj.IFtpLocation)
                {
                    AlertDialog.Show(StringTable.GetString("ERR_CANNOT_BACKUP_TO_FTP"), ParentForm.Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                else if (primaryLocation is VProObj.IOstLocation)
                {
                    // Only a path that does not match a known destination is parsed and needs
                    // login details. Cancelling the dialog keeps the user on this page.
                    if (iCurrentLoc == null)
                    {
                        VProUtils.ParseOpenStoragePath(sFolder, primaryLocation as VProObj.IOstLocation);

                        // Wrap the user in cotton wool - do not allow the operation to progress 
                        // without entering login details for an OpenStorage destination
                        DlgOpenStorageDestination DlgOstDest
                            = new DlgOpenStorageDestination(m_Connection, primaryLocation, m_lDest);
                        DlgOstDest.ShowDialog(this);
                        if (DlgOstDest.DialogResult == DialogResult.OK)
                        {
                            m_ucDestination.Destination = primaryLocation;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                else if (primaryLocation is VProObj.INetworkLocation)
                {
                    if (ProtectorUtils.CheckDestinationSameAsSource(m_Connection, ParentForm,
                        sFolder, (object[]) m_ImageJob.Volumes) == true)
                    {
                        // Destination Same As Source - Stop 
                        return false;
                    }

                    ((VProObj.IFolderLocation)(primaryLocation)).Path = sFolder;

                    if (ProtectorUtils.CheckDestinationSameAsOffsite(m_Connection, ParentForm, m_ImageJob,
                        null, primaryLocation) == true)
                    {
                        // Destination Same As Offsite - Stop 
                        return false;
                    }

                    // Wrap the user in cotton wool - do not allow the operation to progress 
                    // without entering login details for a network destination
                    if (iCurrentLoc == null)
                    {
                        ((VProObj.IFolderLocation)(primaryLocation)).Path = sFolder;

                        // The third argument is passed as true for this flow; cancelling the
                        // dialog keeps the user on this page.
                        DlgNetworkDestination DlgNetDest
                            = new DlgNetworkDestination( m_Connection, primaryLocation, true );
                        DlgNetDest.ShowDialog(this);
                        if (DlgNetDest.DialogResult == DialogResult.OK)
                        {
                            m_ucDestination.Destination = primaryLocation;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                else if (!(primaryLocation is VProObj.IOpticalLocation))
                {
                    // local sub-path
                    if (ProtectorUtils.CheckDestinationSameAsSource(m_Connection, ParentForm,
                        sFolder, (object[]) m_ImageJob.Volumes) == true)
                    {
                        // Destination Same As Source - Stop 
                        return false;
                    }

                    ((VProObj.IFolderLocation)(primaryLocation)).Path = sFolder;

                    if (ProtectorUtils.CheckDestinationSameAsOffsite(m_Connection, ParentForm, m_ImageJob,
                        null, primaryLocation) == true)
                    {
                        // Destination Same As Offsite - Stop 
                        return false;
                    }
                }
                else if (primaryLocation is VProObj.IOpticalLocation)
                {
                    // VP-967: don't allow user to mix Offsite and CD
                    VProObj.IImageJob5 ij5 = m_ImageJob as VProObj.IImageJob5;

                    if (ij5 != null)
                    {
                        if (ij5.OffsiteCopyLocations is object[])
                        {
                            object[] aOffsiteCopyLocations = (object[])ij5.OffsiteCopyLocations;

                            if (aOffsiteCopyLocations.Length > 0)
                            {
                                AlertDialog.Show(StringTable.GetString("ERR_CANNOT_MIX_OPTICAL_AND_OFFSITE"),
                                    ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);

                                return false;
                            }
                        }
                    }
                }

                // Errors from this point are reported as image-job property errors instead of the
                // generic error in the outer catch.
                try
                {
                    // refresh any locations that are configured to use solvarel placeholders
                    VProAuto.IProtectorAuto2 protec = (VProAuto.IProtectorAuto2)m_Protector;
                    bool bIsSolvarel = protec.IsSolvarelDrive(sFolder);
                    // The job is passed by reference, so the call may replace m_ImageJob.
                    UIMainUtils.AddRemovePushButtonEventMonitor(ref m_ImageJob, bIsSolvarel);

                    // If no path is set, use the entered folder
                    if (string.IsNullOrEmpty(primaryLocation.Path))
                        primaryLocation.Path = sFolder;

                    // Prompt for a drive name if one is needed
                    if (!VProUtils.PromptForDriveNameAsNeeded(ParentForm, m_Connection, primaryLocation))
                    {
                        return false;
                    }

                    VProObj.IFolderLocation2 iFLoc = primaryLocation as VProObj.IFolderLocation2;

                    if (iFLoc != null)
                    {
                        // Update location's GUID with a freshly looked-up value
                        iFLoc.GUIDValue = VProUtils.GetVolumeGUIDForFilePath(primaryLocation.Path);
                    }

                    // Now that we're sure all locations are valid, save the locations back to image job
                    int i = 0;
                    foreach (string fileSpec in m_saFileSpecList)
                    {
                        // Slightly weird, we derive location based on primary location, which is display path
                        // as user entered it, then we mangle the file spec into it.
                        VProObj.FolderLocation thisLoc = (VProObj.FolderLocation) primaryLocation.Copy();

                        // SupportsSizeQuota is carried over from the location previously stored
                        // for this volume, because the copy taken from the primary location would
                        // otherwise lose it.
                        if ((m_aLocations != null) &&
                            (m_aLocations.Length > 0) &&
                            (m_aLocations[i] != null))
                        {
                            // Location may have been set to support size quotas by virtue 
                            //  of being a CD destination
                            thisLoc.SupportsSizeQuota = m_aLocations[i].SupportsSizeQuota;
                        }

                        thisLoc.FileSpec = fileSpec;

                        VProUtils.SetFileExtension(thisLoc);

                        // The loop relies on m_saFileSpecList and m_aLocations having the same
                        // length and order as m_aVolumes, as built in Activate; each entry gets
                        // its own copy of the primary location so that per-volume file specs do
                        // not overwrite one another.
                        m_aLocations[i++] = thisLoc;
                    }

                    VProObj.LocationConstraints constraints = new VProObj.LocationConstraintsClass();

                    if (m_bCreateFolder)
                    {
                        constraints.Context = VProObj.eLOCATION_CONTEXT.eLOCATION_CONTEXT_CREATE;
                    }
                    else
                    {
                        constraints.Context = VProObj.eLOCATION_CONTEXT.eLOCATION_CONTEXT_WRITE;
                    }
                    
                    int j = 0;
                    foreach (var vol in m_aVolumes)
                    {
                        string sVolID = VProUtils.GetVolumeID(vol);
  
                        // determine if destination is valid 
                        m_ImageJob.set_Location(sVolID , m_aLocations[j]);

                        if (NeedToValidate(m_aLocations[j]))
                        {
                            constraints.Filename = (m_aLocations[j] is VProObj.ExternalLocation) ?
                                m_ImageJob.get_DisplayFilename(sVolID ) : m_ImageJob.get_Filename(sVolID );

                            // RequiredSizeMB accumulates across volumes and is never reset inside
                            // the loop, so each validation checks the running total of used space.
                            // For example, volumes of 100 MB with 40 MB free and 200 MB with 50 MB
                            // free give 60, then 210.
                            constraints.RequiredSizeMB = constraints.RequiredSizeMB + vol.SizeMB - vol.FreeSpaceMB;

                            // Keep the UI from being perceived as locked during a potential long-running operation
                            Application.DoEvents();

                            // ValidateLocation may set m_bCreateFolder through the ref argument.
                            // The constraints context for this call was chosen earlier, so a
                            // folder-creation request only changes the context on a later call to
                            // Next.
                            bool bGoodLocation = ProtectorUtils.ValidateLocation(
                                m_Connection, ParentForm, (VProObj.FolderLocation) m_aLocations[j],
                                constraints, ref m_bCreateFolder, null);

                            if (bGoodLocation == false)
                            {
                                // Reopens the destination editor so the user can correct the
                                // rejected location. The return leaves later volumes unvalidated,
                                // but locations already set on the job stay set.
                                Invoke((MethodInvoker)delegate { m_ucDestination.PressEditButton();  });
                                return false;
                            }
                        }

                        j++;
                    }

                    // validate FTP file names are valid
                    if (ProtectorUtils.CheckFtpFilenames( m_Connection, ParentForm, m_ImageJob, null ) == true)
                    {
                        return false;
                    }

                    // Offsite: check for dedupe conflicts 
                    if (ProtectorUtils.CheckOffsiteDedupeConflicts(
                        m_Connection, ParentForm, m_ImageJob, null) == true)
                    {
                        return false;
                    }

                    // Create the destination directory if it doesn't exist so that
                    // size validation can be done effectively.
                    VProObj.IImageJob4 iIJ = m_ImageJob as VProObj.IImageJob4;

                    // Set only when the job supports IImageJob4, so size validation at the
                    // destination can find the directory.
                    if (iIJ != null)
                    {
                        iIJ.CreateDirectory = true;
                    }
                }
                catch (Exception ex)
                {
                    Result res = new Result( "ERR_IMAGEJOB_PROPERTIES" );
                    VProUtils.ShowErrorMessage(Handle, ParentForm.Text, res, ex.Message, VProUtils.MessageFlags.Error);                
                    return false;
                }
            }
            catch (Exception ex)
            {
                Result res = new Result( "ERR_GENERIC" );
                VProUtils.ShowErrorMessage(Handle, ParentForm.Text, res, ex.Message, VProUtils.MessageFlags.Error);                
                return false;
            }

            return true;
        }//End Next()


        /// <summary>
        /// Add the list of destination drives.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void wizLocationPage_Load(object sender, EventArgs e)
        {
            try
            {
                // Without a Protector, location types are not initialised and
                // m_bHaveActivatedBefore is left unchanged.
                if (m_Protector != null)
                {
                    m_bHaveActivatedBefore = false;

                    string sError = ProtectorUtils.InitLocationTypes(m_Protector);

                    // InitLocationTypes reports failure with a non-empty string, which is rethrown
                    // so the catch shows it.
                    if (sError != "")
                        throw new Exception(sError);
                }
            }
            catch (Exception ex)
            {
                Result res = new Result( "ERR_LOCATION_PROPERTIES" );
                VProUtils.ShowErrorMessage(Handle, ParentForm.Text, res, ex.Message, VProUtils.MessageFlags.Error);
            }
        }
        
        private void DestinationDetails_FolderTextChanged()
        {
            if (m_ucDestination.FolderPath.Length < 2)
            {
                EnableButtonNext = false;
            }
            else
            {
                EnableButtonNext = true;
            }

            // Next is enabled or disabled according to the typed text, and the wizard is asked to
            // redraw its buttons straight away.
            WizParent.UpdatePageButtons();
        }
        
        private void tbFolder_Leave(object sender, EventArgs e)
        {
        }

        private void RenameFileSpec_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string sFolder = m_ucDestination.FolderPath.Trim();

            // Show dialog containing all file specs, so user can configure each one.
            DlgFileSpecNames DlgFileSpecs
                = new DlgFileSpecNames(m_saFileSpecList, m_aVolumes, sFolder, m_ImageJob, m_Connection);
            DlgFileSpecs.ShowDialog(this);
        }

        private void UpdateOffsiteButton()
        {
            if (VProUtils.IsOffsiteConfigured(m_ImageJob))
            {                
                m_btnEditOffsite.Text = StringTable.GetString("UIM_BTN_EDIT");
                m_tbOffsiteSummary.WordWrap = false;
                m_tbOffsiteSummary.ScrollBars = System.Windows.Forms.ScrollBars.Both;                

                // Set the tab stops of the summary text box
                int[] aiMessage = { 0x0008 };
                // The count of 1 matches the single entry in aiMessage.
                VProUtils.SendMessage( m_tbOffsiteSummary.Handle, VProUtils.EM_SETTABSTOPS, 1, aiMessage );

                m_tbOffsiteSummary.Text = ProtectorUtils.FixLineFeeds(VProUtils.GetOffsiteSummaryText(m_ImageJob));
            }
            else
            {
                m_btnEditOffsite.Text = StringTable.GetString("BTN_ADD");
                m_tbOffsiteSummary.WordWrap = true;
                m_tbOffsiteSummary.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
                m_tbOffsiteSummary.Text = ProtectorUtils.FixLineFeeds(StringTable.GetString("TEXT_OFFSITE_COPY_INTRO"));
            }

            // The button text changes between Edit and Add, so it is aligned again against the
            // summary box after every update.
            ButtonAligner aligner = new ButtonAligner();
            aligner.AddControl(m_btnEditOffsite);
            aligner.Layout(ButtonAligner.ANCHOR.RIGHT, m_tbOffsiteSummary, true);
        }

        private void EditOffsite_Click(object sender, EventArgs e)
        {
            try
            {
                // VP-967: If we're writing to CD, then offsite is disabled
                string sFolder = m_ucDestination.FolderPath.Trim();

                // For a CD destination with offsite already configured, the user is warned and can
                // still open the settings to remove it. Without offsite configured, the dialog is
                // not opened.
                if (ProtectorUtils.IsDriveCD(m_Connection, sFolder))
                {
                    if (VProUtils.IsOffsiteConfigured(m_ImageJob))
                    {
                        AlertDialog.Show(StringTable.GetString("ERR_CANNOT_MIX_OPTICAL_AND_OFFSITE"),
                            ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    else
                    {
                        AlertDialog.Show(StringTable.GetString("ERR_CANNOT_MIX_OPTICAL_AND_OFFSITE_TERSE"),
                            ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
            }
            catch
            {
            }

            DlgOffsiteSettings d = new DlgOffsiteSettings( m_Connection, m_ImageJob, false );
            d.ShowDialog( this );
            // Refreshes the summary after the dialog, whether it was confirmed or cancelled.
            UpdateOffsiteButton();
        }

        private void SaveCurrentLocations()
        {
            m_sSavedFolder = m_ucDestination.FolderPath;
        }

        /// <summary>
        /// Returns true except for an external location whose display path matches the folder shown
        /// when the page was activated (case-insensitive). That location is skipped only if its
        /// volume cannot be found or reports itself not valid (disconnected).
        /// </summary>
        private bool NeedToValidate(VProObj.IImageLocation fLoc)
        {
            bool bRet = true;

            // If it's an external job, then the path may have changed from the server's
            // point of view, even if it hasn't from the console's
            if (fLoc is VProObj.IExternalLocation)
            {
                VProObj.IExternalLocation location = fLoc as VProObj.IExternalLocation;

                string sDisplayPath = location.DisplayPath;

                // An empty or null saved folder never matches, so external locations are always
                // validated in that case.
                if ((m_sSavedFolder != null) && m_sSavedFolder.Length > 0 &&
                    sDisplayPath.Equals(m_sSavedFolder, StringComparison.CurrentCultureIgnoreCase))
                {
                    bRet = false;
                }

                if (!bRet)
                {
                    VProObj.Volume vol = VProUtils.GetExternalLocationVolume(m_Connection, fLoc);

                    if (vol != null)
                    {
                        bRet = vol.Valid;
                    }
                }
            }

            return bRet;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizPageLocation));
            this.m_btnEditOffsite = new Alvovio.UI.Controls.SymButton();
            this.m_lblOffsiteCopy = new System.Windows.Forms.Label();
            this.m_tbOffsiteSummary = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.m_llRenameFileSpec = new Alvovio.VPro.VProUI.MnemonicLinkLabel();
            this.m_pbOffsite = new System.Windows.Forms.PictureBox();
            this.m_ucDestination = new Alvovio.VPro.VProUI.UCtrlDestinationDetails();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbOffsite)).BeginInit();
            this.SuspendLayout();
            // 
            // m_btnEditOffsite
            // 
            this.m_btnEditOffsite.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))); 
            this.m_btnEditOffsite.AutoSize = true; 
            this.m_btnEditOffsite.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink; 
            this.m_btnEditOffsite.Location = new System.Drawing.Point(345, 244);
            this.m_btnEditOffsite.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnEditOffsite.MinimumSize = new System.Drawing.Size(96, 23);
            this.m_btnEditOffsite.Name = "m_btnEditOffsite";
            this.m_btnEditOffsite.Size = new System.Drawing.Size(96, 23);
            this.m_btnEditOffsite.TabIndex = 10;
            this.m_btnEditOffsite.Text = "*Edit...";
            this.m_btnEditOffsite.UseVisualStyleBackColor = false;
            this.m_btnEditOffsite.Click += new System.EventHandler(this.EditOffsite_Click);
            // 
            // m_lblOffsiteCopy
            // 
            this.m_lblOffsiteCopy.AutoSize = true;
            this.m_lblOffsiteCopy.Location = new System.Drawing.Point(28, 244);
            this.m_lblOffsiteCopy.Name = "m_lblOffsiteCopy";
            this.m_lblOffsiteCopy.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.m_lblOffsiteCopy.Size = new System.Drawing.Size(71, 13);
            this.m_lblOffsiteCopy.TabIndex = 9;
            this.m_lblOffsiteCopy.Text = "*Offsite Copy";
            // 
            // m_tbOffsiteSummary
            // 
            this.m_tbOffsiteSummary.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbOffsiteSummary.BackColor = System.Drawing.SystemColors.Window;
            this.m_tbOffsiteSummary.Location = new System.Drawing.Point(133, 282);
            this.m_tbOffsiteSummary.Multiline = true;
            this.m_tbOffsiteSummary.Name = "m_tbOffsiteSummary";
            this.m_tbOffsiteSummary.ReadOnly = true;
            this.m_tbOffsiteSummary.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.m_tbOffsiteSummary.Size = new System.Drawing.Size(308, 96);
            this.m_tbOffsiteSummary.TabIndex = 11;
            this.m_tbOffsiteSummary.Text = resources.GetString("m_tbOffsiteSummary.Text");
            this.m_tbOffsiteSummary.WordWrap = false;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Location = new System.Drawing.Point(28, 240);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(413, 2);
            this.label1.TabIndex = 8;
            // 
            // m_llRenameFileSpec
            // 
            this.m_llRenameFileSpec.AutoSize = true;
            this.m_llRenameFileSpec.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.m_llRenameFileSpec.Location = new System.Drawing.Point(28, 212);
            this.m_llRenameFileSpec.Name = "m_llRenameFileSpec";
            this.m_llRenameFileSpec.Size = new System.Drawing.Size(188, 13);
            this.m_llRenameFileSpec.TabIndex = 7;
            this.m_llRenameFileSpec.TabStop = true;
            this.m_llRenameFileSpec.Text = "*Customize recovery point file names...";
            this.m_llRenameFileSpec.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.RenameFileSpec_LinkClicked);
            // 
            // m_pbOffsite
            // 
            this.m_pbOffsite.Image = global::Alvovio.VPro.VProUI.Properties.Resources.Offsite_Storage_96;
            this.m_pbOffsite.InitialImage = null; 
            this.m_pbOffsite.Location = new System.Drawing.Point(28, 278);
            this.m_pbOffsite.Name = "m_pbOffsite";
            this.m_pbOffsite.Size = new System.Drawing.Size(96, 96);
            this.m_pbOffsite.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.m_pbOffsite.TabIndex = 4;
            this.m_pbOffsite.TabStop = false;
            // 
            // m_ucDestination
            // 
            this.m_ucDestination.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_ucDestination.BrowseHidden = true;
            this.m_ucDestination.Destination = null;
            this.m_ucDestination.FolderPath = "";
            this.m_ucDestination.Location = new System.Drawing.Point(28, 3);
            this.m_ucDestination.Name = "m_ucDestination";
            this.m_ucDestination.Size = new System.Drawing.Size(413, 206);
            this.m_ucDestination.TabIndex = 14;
            // 
            // WizPageLocation
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_ucDestination);
            this.Controls.Add(this.m_llRenameFileSpec);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.m_lblOffsiteCopy);
            this.Controls.Add(this.m_pbOffsite);
            this.Controls.Add(this.m_tbOffsiteSummary);
            this.Controls.Add(this.m_btnEditOffsite);
            this.HeaderDescription = "*You can specify where created recovery points will be saved.";
            this.HeaderTitle = "*Location";
            this.MinimumSize = new System.Drawing.Size(450, 310);
            this.Name = "WizPageLocation";
            this.Size = new System.Drawing.Size(450, 390);
            this.Load += new System.EventHandler(this.wizLocationPage_Load);
            ((System.ComponentModel.ISupportInitialize)(this.m_pbOffsite)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
