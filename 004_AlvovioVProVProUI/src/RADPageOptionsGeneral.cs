/*
 * Loads and saves protector defaults on a dialog page: the computer-name and machine-folder
 * options, the splash-screen flag kept in the current user's registry, and the default image
 * location. Load reads these from the connection's protector and fills the destination picker,
 * then sets initialized. Apply does nothing until that flag is set. Apply resolves the location
 * from either a picked destination or typed folder text, then runs it through credential dialogs,
 * drive prompts, a length check and location validation. It then writes the options back and
 * stores the location, raising OnPropertiesChanged when the default path moves. Control edits
 * reach the parent dialog through OnChanged, but only after Load has finished.
 */
namespace Alvovio.VPro.VProUI
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    using VProAuto;
    using VProObj;
    
    using Alvovio.Resources;
    using Alvovio.UI.Forms;
    using Alvovio.UI.Controls;

    public class RADPageOptionsGeneral : Alvovio.UI.Forms.RandomAccessDialogPage
    {
        /// <summary>
        /// Connection whose protector supplies and receives every setting; it is also handed to the
        /// destination control and to the dialogs Apply opens.
        /// </summary>
        protected VProConnection m_Connection;
        /// <summary>
        /// Set at the end of Load even when loading failed. Until then OnChanged ignores control
        /// events, so Load's own assignments don't mark the page changed, and Apply returns true
        /// without saving.
        /// </summary>
        private bool initialized = false;
        /// <summary>
        /// Destinations offered in the picker, filtered in Load; also passed to the open storage
        /// dialog.
        /// </summary>
        protected System.Collections.Generic.List<VProObj.IImageLocation> m_lDest;

        private IProtectorAuto m_Protector;
        private System.Windows.Forms.Form parentForm;

        public delegate int PropertiesChanged(VProConnection vProConn, System.Object eventType, object[] args);
        /// <summary>
        /// Backing delegate for OnPropertiesChanged; Apply calls it directly with the old and new
        /// default paths.
        /// </summary>
        private PropertiesChanged ap;

        /// <summary>
        /// Synchronized accessors lock on this instance, so concurrent subscribe and unsubscribe
        /// calls don't lose handlers.
        /// </summary>
        public event PropertiesChanged OnPropertiesChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { ap += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { ap -= value; }
        }

        /// <summary>
        /// Both change events of the destination control are routed to OnChanged, so typing a
        /// folder and picking a destination dirty the page the same way.
        /// </summary>
        public RADPageOptionsGeneral(Form parentFrm, VProConnection vProConn)
        {
            this.parentForm = parentFrm;

            InitializeComponent();

            m_Connection = vProConn;
            if (vProConn != null)
                m_Protector = vProConn.Protector;

            m_ucDestination.Connection = m_Connection;
            m_ucDestination.DestinationChanged += new UCtrlDestinationDetails.DestinationChangedDelegate(Destination_DestinationChanged);
            m_ucDestination.FolderTextChanged +=new UCtrlDestinationDetails.FolderTextChangedDelegate(Destination_FolderTextChanged);

            LocalizeText();
        }

        /// <summary>
        /// Replaces the placeholder texts set in InitializeComponent with string table entries.
        /// </summary>
        public override void LocalizeText()
        {
            this.PageTitle = StringTable.GetString("RAD_TITLE_GENERAL");
            this.PageGroup = StringTable.GetString("TAB_AGENTPP_DEFAULTS");

            this.HeaderTitle = StringTable.GetString("RAD_TITLE_GENERAL");
            this.HeaderDescription = StringTable.GetString("RAD_GENERAL_DESC");

            m_chkbxComputerName.Text = StringTable.GetString("LABEL_ADD_COMPUTER_NAME");
            m_chkbxCreateFolder.Text = StringTable.GetString("LABEL_CREATE_UNIQUE_FOLDER");
            m_chkbxShowSplash.Text = StringTable.GetString("CHK_SHOW_SPLASH_SCREEN");
            m_ucDestination.FolderPrompt = StringTable.GetString("LABEL_AGENTPP_LOCATION");
        }

        /// <summary>
        /// Each protector interface cast has its own try, so a protector without IProtectorAuto2 or
        /// IProtectorAuto5 only unchecks and disables that one checkbox. Any later failure skips
        /// the remaining steps and shows a single error, yet initialized is still set afterward.
        /// </summary>
        private void RADPageOptionsGeneral_Load(object sender, System.EventArgs e)
        {
            try
            {
                try
                {
                    ///IProtectorAuto2 is an extension to IProtectorAuto implementing
                    //append computer name property
                    IProtectorAuto2 protectorEx = (IProtectorAuto2)m_Protector;
                    m_chkbxComputerName.Checked = protectorEx.PrependUniqueFileName;
                }
                catch
                {
                    m_chkbxComputerName.Checked = false;
                    m_chkbxComputerName.Enabled = false;
                }
                try
                {
                    //IProtectorAuto5 is an extension to IProtectorAuto implementing
                    // the CreateMachineSpecificFolder method
                    IProtectorAuto5 protectorEx = (IProtectorAuto5)m_Protector;
                    m_chkbxCreateFolder.Checked = protectorEx.CreateMachineSpecificFolder;
                }
                catch
                {
                    m_chkbxCreateFolder.Checked = false;
                    m_chkbxCreateFolder.Enabled = false;
                }

                // Read state and validity of saved protector defaults location     
                m_chkbxShowSplash.Checked = true;
                // The splash box is unchecked only when the value exists and equals 0; a missing
                // value leaves it checked, matching Apply, which writes null when checked.
                int? intResult = VProUtils.GetCurrentUserRegistryInt( "AllowSplash" );
                if( null != intResult && 0 == (int)intResult)
                    m_chkbxShowSplash.Checked = false;
                
                // A non-empty error string is turned into an exception so the outer catch reports
                // it and skips loading destinations.
                string strError = ProtectorUtils.InitLocationTypes(m_Protector);
                if (strError != "")
                    throw new Exception(strError);

                List<IImageLocation> destinations = m_Connection.GetBackupDestinations();
                m_lDest = new List<IImageLocation>();
                foreach ( IImageLocation item in destinations )
                {
                    // Not allow to use FTP or ESX as default image location.
                    if ( !(item is IFtpLocation) && ! (item is IESXLocation))
                    {
                        m_lDest.Add(item);
                    }
                }

                m_ucDestination.DestinationList = m_lDest;

                // Only a FolderLocation default is shown as a path; any other default leaves the
                // folder text empty.
                FolderLocation folderLoc = m_Protector.DefaultImageLocation as FolderLocation;
                if (folderLoc != null)
                {
                    m_ucDestination.FolderPath = VProUtils.GetLocationDisplayPath(folderLoc);
                }                      
            }
            catch (Exception ex)
            {
                Alvovio.UI.Forms.AlertDialog.Show( StringTable.GetString("ERR_OPTIONS_SETTINGS") + "\n" + 
                    ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error );
            }

            initialized = true;
            m_ucDestination.SetFolderFocus();
        }	

		/// <summary>
		/// The protector options are written before the location is saved, so a failure while
		/// saving the location still leaves the checkbox options applied.
		/// </summary>
		public override bool Apply()
		{
			if( ! initialized )
				return true;

            if( false == UIMainUtils.CheckControlAccess(m_Connection, null) )
                return false;

            FolderLocation newDefaultLoc = null;
            IImageLocation dest = m_ucDestination.Destination;
            string strFolderPath = m_ucDestination.FolderPath.Trim();
            bool bDriveInUseJustChange = false;

            // A null destination means the user typed folder text instead of picking an entry, so
            // the text must be parsed.
            if (dest == null)
            {
                // folder text changed, need to parse the text
                if ((strFolderPath.Length > 0) && (ProtectorUtils.AreFolderCharactersValid(strFolderPath, Text) == false))
                {
                    m_ucDestination.SetFolderFocus();
                    return false;
                }

                // strFolderPath is passed by ref and may be rewritten. When no location type
                // matches, the shared template is used instead.
                newDefaultLoc = ProtectorUtils.GetLocationType(m_Connection, ref strFolderPath);
                if (newDefaultLoc == null)
                {
                    // no location type was found, parse it
                    newDefaultLoc = ProtectorUtils.s_FolderLocTemplate;
                }

                // Marks that newDefaultLoc came from a template or lookup and still needs its own
                // copy and path.
                bDriveInUseJustChange = true;
            }
            else
            {
                newDefaultLoc = dest as FolderLocation;
            }

            // Make sure cannot save default image location to a FTP
            if ( newDefaultLoc is VProObj.FtpLocation )
            {
                AlertDialog.Show( StringTable.GetString("ERR_CANNOT_BACKUP_TO_FTP"), this.ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error );
                return false;
            }

            if (newDefaultLoc != null)
            {
                // if the user doesnt have a drive mapping, get it here. We dont want to ask the user silently from the service
                if (bDriveInUseJustChange)
                {
                    // Copying keeps the shared template unchanged when its path is filled in
                    // below.
                    newDefaultLoc = (FolderLocation)newDefaultLoc.Copy();  // make a copy so that template is not changed.
                    if (newDefaultLoc is IOstLocation)
                    {
                        VProUtils.ParseOpenStoragePath(strFolderPath, newDefaultLoc as IOstLocation);
                    }
                    else
                        newDefaultLoc.Path = strFolderPath;

                    // Open storage and network locations each open a dialog; cancelling it aborts
                    // Apply with nothing saved.
                    if (newDefaultLoc is IOstLocation)
                    {
                        DlgOpenStorageDestination dlg = new DlgOpenStorageDestination(m_Connection, newDefaultLoc, m_lDest);
                        dlg.ShowDialog(this);
                        if (DialogResult.OK == dlg.DialogResult)
                        {
                            m_ucDestination.Destination = newDefaultLoc;  // update UI, maybe uername, drive changed
                        }
                        else
                        {
                            return (false);
                        }
                    }
                    else if (newDefaultLoc is INetworkLocation)
                    {
                        DlgNetworkDestination dlg = new DlgNetworkDestination( m_Connection, newDefaultLoc, true);  // always prompt for credentials
                        dlg.ShowDialog(this);
                        if (DialogResult.OK == dlg.DialogResult)
                        {
                            m_ucDestination.Destination = newDefaultLoc;  // update UI, maybe uername, drive changed
                        }
                        else
                        {
                            return (false);
                        }
                    }
                }              
            }

            // now that we have the proper path, set the fields and DoValidateLoc
            if (newDefaultLoc != null)
            {
                // A fresh GUID FileSpec is set only for the validation steps; it is cleared again
                // before the location is stored.
                newDefaultLoc.FileSpec = Guid.NewGuid().ToString();

                // Get password or specify new drive letter if required.
                // Note: this also validates the location(drivespace, creds) cause we dont have another cases to do it.
                if (!VProUtils.PromptForDriveNameAsNeeded(this.ParentForm, m_Connection, newDefaultLoc))
                {
                    return false;
                }
            }

            // The trimmed text plus one must not exceed 210. For example, a 210-character path
            // gives 211 and is rejected, while 209 characters passes.
            int iPathLen = strFolderPath.Length + 1;
            if (iPathLen > 210)
            {
                AlertDialog.Show( StringTable.Format( "ERR_PATH_TOO_LONG", 210), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error );
                return false;
            }

            // ask the user if the drivespace is exceeding the limits. returns true if its ok with the user
            // only do this stuff when changing backup location etc.
            if (newDefaultLoc != null && strFolderPath.Length > 0)
            {
                bool bCreateFolder = false;
                LocationConstraints constraints = new LocationConstraints();
                constraints.Context = eLOCATION_CONTEXT.eLOCATION_CONTEXT_NONE;

                // External locations validate against DisplayFilename, and other locations against
                // NextFilename. DisplayFilename is also the fallback when NextFilename is empty.
                string newFilename = newDefaultLoc is ExternalLocation ? newDefaultLoc.DisplayFilename : newDefaultLoc.NextFilename;
                if (newFilename.Length > 0)
                {
                    constraints.Filename = newFilename;
                }
                else
                {
                    constraints.Filename = newDefaultLoc.DisplayFilename;
                }

                if (!ProtectorUtils.ValidateLocation(m_Connection, parentForm, newDefaultLoc, constraints, ref bCreateFolder, null))
                {
                    // Reopens the destination control's edit UI so the user can correct the
                    // rejected location.
                    Invoke(new MethodInvoker(this.m_ucDestination.PressEditButton));
                    return false;
                }
            }

            // Save Computer Name prepend option
            // allow for pre-PIAS protector
            try
            {
                //IProtectorAuto2 is an extension to IProtectorAuto implementing
                //append computer name property
                IProtectorAuto2 protectorEx = (IProtectorAuto2)m_Protector;
                protectorEx.PrependUniqueFileName = m_chkbxComputerName.Checked;
            }
            catch (Exception)
            { //the case of pre-PIAS, does nothing
            }
            try
            {
                IProtectorAuto5 protectorEx = (IProtectorAuto5)m_Protector;
                protectorEx.CreateMachineSpecificFolder = m_chkbxCreateFolder.Checked;
            }
            catch (Exception)
            { //the case of pre-PIAS, does nothing
            }
            // set state for remembering whether or not to show startup splash screen
            if (m_chkbxShowSplash.Checked)
            {
                // Writing null stores the "show" state, which Load reads back as checked; 0 is the
                // only value Load treats as off.
                VProUtils.SetCurrentUserRegistryInt("AllowSplash", null);
            } else {
                VProUtils.SetCurrentUserRegistryInt("AllowSplash", 0);
            }

			try
			{				
				// If a destination has been selected,
				if( newDefaultLoc != null )
				{
                    // Call UI callback to delete old defaults
                    FolderLocation oldDefaultLoc = m_Protector.DefaultImageLocation as FolderLocation;
                    if (oldDefaultLoc != null)
                    {
                        // The callback fires only when both paths are non-empty and differ;
                        // args[0] is the old path and args[1] the new one, both trimmed.
                        if (oldDefaultLoc.Path.Length > 0 && newDefaultLoc.Path.Length > 0 && newDefaultLoc.Path != oldDefaultLoc.Path)
                        {
                            if (ap != null)
                            {
                                string[] args = new string[2];
                                args[0] = oldDefaultLoc.Path.Trim();
                                args[1] = newDefaultLoc.Path.Trim();

                                if (args[0].Length > 0 && args[1].Length > 0)
                                {
                                    ap(m_Connection, null, args);
                                }
                            }
                        }
                    }

                    // Clears the temporary FileSpec so the stored location does not carry it.
                    newDefaultLoc.FileSpec = string.Empty;  // do not save this fields in new location store anways, produce error
                    // Stores a copy, so later changes to newDefaultLoc, which the destination
                    // control may also hold, don't alter the saved default.
                    m_Protector.DefaultImageLocation = newDefaultLoc.Copy();
				}
				else
				{
                    // With no resolved location the protector's default is cleared.
                    m_Protector.DefaultImageLocation = null;
				}
			}
			catch (UnauthorizedAccessException ex)
			{
				Result res = new Result( "MSG_NO_PERMISSIONS" );
                VProUtils.ShowErrorMessage(Handle, Text, res, ex.Message, VProUtils.MessageFlags.Error);
                m_ucDestination.SetFolderFocus();
				return false;
			}
			catch (Exception ex)
			{
				Result res = new Result( "ERR_GENERIC" );
                VProUtils.ShowErrorMessage(Handle, Text, res, ex.Message, VProUtils.MessageFlags.Error);
                m_ucDestination.SetFolderFocus();
				return false;
			}

            // The page is marked clean only after every step above has succeeded.
            isDirty = false;
			return true;
        }

        /// <summary>
        /// Forwards any control change to the parent dialog, but only once Load has set
        /// initialized.
        /// </summary>
        private void OnChanged (System.Object sender, System.EventArgs e)
        {
            if (initialized)
            {
                this.DlgParent.NotifyDataChanged((Alvovio.UI.Forms.RandomAccessOrWizardBasePage)this);
            }
        }

        #region Location Widget Callbacks

        private void Destination_FolderTextChanged()
        {
            OnChanged(null, null);
        }

        private void Destination_DestinationChanged(IImageLocation loc)
        {
            OnChanged(null, null);
        }

        #endregion

        #region Component Initialization

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.CheckBox m_chkbxComputerName;
        private System.Windows.Forms.CheckBox m_chkbxCreateFolder;
        private UCtrlDestinationDetails m_ucDestination;
        private System.Windows.Forms.CheckBox m_chkbxShowSplash;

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
        /// The asterisked texts and the header keys are placeholders that LocalizeText replaces.
        /// Both option boxes start checked, but Load overwrites them from the protector.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_chkbxComputerName = new System.Windows.Forms.CheckBox();
            this.m_chkbxCreateFolder = new System.Windows.Forms.CheckBox();
            this.m_ucDestination = new VProUI.UCtrlDestinationDetails();
            this.m_chkbxShowSplash = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // m_chkbxComputerName
            // 
            this.m_chkbxComputerName.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            this.m_chkbxComputerName.Checked = true;
            this.m_chkbxComputerName.CheckState = CheckState.Checked;
            this.m_chkbxComputerName.FlatStyle = FlatStyle.System;
            this.m_chkbxComputerName.Location = new System.Drawing.Point(7, 7);
            this.m_chkbxComputerName.Name = "m_chkbxComputerName";
            this.m_chkbxComputerName.Size = new System.Drawing.Size(329, 39);
            this.m_chkbxComputerName.TabIndex = 0;
            this.m_chkbxComputerName.Text = "*Add computer &name to default image filename.";
            this.m_chkbxComputerName.CheckedChanged += new System.EventHandler(this.OnChanged);
			// 
			// m_chkbxCreateFolder
			// 
			this.m_chkbxCreateFolder.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.m_chkbxCreateFolder.Checked = true;
			this.m_chkbxCreateFolder.CheckState = CheckState.Checked;
			this.m_chkbxCreateFolder.FlatStyle = FlatStyle.System;
			this.m_chkbxCreateFolder.Location = new System.Drawing.Point(7, 53);
			this.m_chkbxCreateFolder.Name = "m_chkbxCreateFolder";
			this.m_chkbxCreateFolder.Size = new System.Drawing.Size(329, 39);
			this.m_chkbxCreateFolder.TabIndex = 1;
			this.m_chkbxCreateFolder.Text = "*Save backups to a unique folder.";
			this.m_chkbxCreateFolder.CheckedChanged += new System.EventHandler(this.OnChanged);
            // 
            // m_ucDestination
            // 
            this.m_ucDestination.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            this.m_ucDestination.BrowseHidden = true;
            this.m_ucDestination.Destination = null;
            this.m_ucDestination.FolderPath = "";
            this.m_ucDestination.Location = new System.Drawing.Point(7, 105);
            this.m_ucDestination.Name = "m_ucDestination";
            this.m_ucDestination.Size = new System.Drawing.Size(329, 163);
            this.m_ucDestination.TabIndex = 8;
            // 
            // m_chkbxShowSplash
            // 
            this.m_chkbxShowSplash.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            this.m_chkbxShowSplash.AutoSize = true;
            this.m_chkbxShowSplash.FlatStyle = FlatStyle.System;
            this.m_chkbxShowSplash.Location = new System.Drawing.Point(7, 275);
            this.m_chkbxShowSplash.Name = "m_chkbxShowSplash";
            this.m_chkbxShowSplash.Size = new System.Drawing.Size(181, 18);
            this.m_chkbxShowSplash.TabIndex = 9;
            this.m_chkbxShowSplash.Text = "*Show splash screen on startup";
            this.m_chkbxShowSplash.CheckedChanged += new System.EventHandler(this.OnChanged);
            // 
            // RADPageOptionsGeneral
            // 
			this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.m_chkbxShowSplash);
            this.Controls.Add(this.m_ucDestination);			
			this.Controls.Add(this.m_chkbxCreateFolder);
            this.Controls.Add(this.m_chkbxComputerName);
            this.HeaderDescription = "RAD_GENERAL_DESC";
            this.HeaderTitle = "RAD_TITLE_GENERAL";
            this.Name = "RADPageOptionsGeneral";
            this.PageGroup = "TAB_AGENTPP_DEFAULTS";
            this.PageTitle = "RAD_TITLE_GENERAL";
            this.Size = new System.Drawing.Size(349, 317);
            this.Load += new System.EventHandler(this.RADPageOptionsGeneral_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
