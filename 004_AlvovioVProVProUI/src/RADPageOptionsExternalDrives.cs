/*
 * Shows the external drives known to a connection in a list, lets the user rename or forget them,
 * and holds every change back until Apply sends it to the protector. The constructor stores the
 * connection and builds the controls. Load fills the list and subscribes to the connection's
 * volume-change event, whose handler refills the list on the UI thread. Renames and removals go
 * into two queues and mark the dialog dirty. Apply sends those queues to the protector and then
 * clears them. Dispose removes the event subscription.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;

using Alvovio.Resources;
using Alvovio.UI.Forms;
using VProObj;

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// Summary description for RAPPageOptionsExternalDrives.
	/// </summary>
	public class RADPageOptionsExternalDrives : RandomAccessDialogPage
	{
        /// <summary>
        /// A list row that keeps its Volume in Tag and the drive name apart from it. Whenever
        /// either changes through its property, the row text is rebuilt from both, so the row
        /// always shows the current pair.
        /// </summary>
        class ExternalDriveItem : ListViewItem
        {
            /// <summary>
            /// The name the user sees and edits, which can differ from the protector's name until
            /// Apply compares the two.
            /// </summary>
            private string m_sCurrentDriveName;
            public ExternalDriveItem(Volume vol)
            {
                // The starting name comes from the volume's IExternalDrive view.
                IExternalDrive eDrive = vol as IExternalDrive;

                this.SubItems.Clear();
                this.m_sCurrentDriveName = eDrive.Name;
                this.Text = VProUtils.GetExternalDriveDisplayText(this.m_sCurrentDriveName, vol, false);
                this.Tag = vol;
            }
            /// <summary>
            /// the nickname
            /// </summary>
            public string DriveName
            {
                get { return m_sCurrentDriveName; }
                // Setting the name rebuilds Text at once, which is how EditDriveName makes a
                // rename show in the list.
                set
                {
                    m_sCurrentDriveName = value;
                    this.Text = VProUtils.GetExternalDriveDisplayText(this.m_sCurrentDriveName, Vol, false);
                }
            }
            /// <summary>
            /// Volume object
            /// </summary>
            public Volume Vol
            {
                get { return (Volume)Tag; }
                // Replacing the volume also rebuilds Text, so FillNameList can refresh volume
                // details on an existing row while keeping any pending name.
                set
                {
                    this.Tag = value;
                    this.Text = VProUtils.GetExternalDriveDisplayText(this.m_sCurrentDriveName, Vol, false);
                }
            }
        }
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// A localized placeholder. Apply treats a name equal to it as an empty name, so the
        /// placeholder itself is never sent to the protector as a name.
        /// </summary>
        private string m_sNoNameString = StringTable.GetString("MSG_NOT_NAMED");
        private System.Windows.Forms.ListView m_lvDriveNames;
        private System.Windows.Forms.ColumnHeader m_chDriveName;
        private System.Windows.Forms.Timer m_timerSortNames;
        private System.Windows.Forms.ToolStrip m_TypesToolStrip;
        private System.Windows.Forms.ToolStripButton m_tsbRemoveDriveNameButton;
        private System.Windows.Forms.ToolStripButton m_tsbEditDriveNameButton;
        /// <summary>
        /// Set at the end of Load. Until then OnChanged does not notify the parent, and Apply
        /// returns true without sending anything.
        /// </summary>
        private bool initialized;
        private VProConnection m_Connection;
        private VProAuto.IProtectorAuto m_Protector;
        /// <summary>
        /// Kept so Dispose can unsubscribe with the same delegate instance that Load subscribed.
        /// </summary>
        private VProConnection.VolumesChangedDelegate VolumesChangedDel;
        /// <summary>
        /// Volumes renamed since the last successful Apply. EditDriveName adds without checking, so
        /// the same volume can appear more than once.
        /// </summary>
        private ArrayList m_alVolsRenamed;
        /// <summary>
        /// Volumes taken off the list that are to be forgotten at the next Apply.
        /// </summary>
        private ArrayList m_alVolsDeleted;

		/// <summary>
		/// The queues are created before the controls are built. LoadGraphics and LoadStrings must
		/// run after InitializeComponent because they set properties on the controls it creates.
		/// </summary>
		public RADPageOptionsExternalDrives(VProConnection conn)
        {
            m_Connection = conn;
            m_Protector = conn.Protector;

            m_alVolsRenamed = new ArrayList();
            m_alVolsDeleted = new ArrayList();

            InitializeComponent();

			LoadGraphics();
			LoadStrings();
        }

        #region Public Interface
        /// <summary>
        /// Localize contents of this page.
        /// </summary>
		override public void LocalizeText()
		{
		}
        #endregion

        #region Control Event Handlers
        /// <summary>
        /// Called when the page is loaded.
        /// Fill in values and attach the volume change handler.
        /// </summary>
        void RADPageOptionsExternalDrives_Load(object sender, System.EventArgs e)
        {
            try
            {
                // FillNameList merges into whatever rows already exist, so clearing first makes
                // Load start from exactly the connection's current volumes.
                m_lvDriveNames.Items.Clear();
                FillNameList();
                // Called with nulls to set the toolbar buttons to match the selection that
                // FillNameList may just have made.
                DriveName_SelectedIndexChanged(null, null);

                if (null != m_Connection)
                {
                    // The delegate is kept in a field so Dispose can pass the same instance to
                    // unsubscribe.
                    VolumesChangedDel = new VProConnection.VolumesChangedDelegate(OnVolumesChanged);
                    m_Connection.VolumesChanged += VolumesChangedDel;
                }
            }
            catch (Exception ex)
            {
                // Any failure while filling the list is reported and the page is taken out of use,
                // instead of leaving a half-filled list in place.
                Result result = new Result("ERR_GENERIC");

                VProUtils.ShowErrorMessage(
                    this.Handle,
                    this.ParentForm.Text,
                    result,
                    ex.Message,
					VProUtils.MessageFlags.Error);

                //
                // Close this dialog and switch to the general page
                //
                if (null != dialogParent)
                {
                    // The page switches and disables itself only if a general page exists;
                    // otherwise the error message is the only effect.
                    RandomAccessOrWizardBasePage general = dialogParent.FindPage("RADPageOptionsGeneral");
                    if (null != general)
                    {
                        dialogParent.ShowPage("RADPageOptionsGeneral");
                        dialogParent.DisablePage("RADPageOptionsExternalDrives");
                    }
                }
            }
            // This is set even after the failure path, so Apply and OnChanged work normally from
            // here on.
            this.initialized = true;
        }
        #endregion
        /// <summary>
        /// Returns true to let the dialog go on, and false when access is refused or a protector
        /// call throws. Renames are sent before removals.
        /// </summary>
        public override bool Apply()
        {
            if (!this.initialized)
                return true;

            // When access is refused the queues stay as they are, so a later Apply can still send
            // them.
            if (!UIMainUtils.CheckControlAccess(m_Connection, null))
                return false;

            try
            {
                VProAuto.IProtectorAuto5 protector = (m_Protector as VProAuto.IProtectorAuto5);
                // For each queued rename, the matching row is found by ID to read its latest name.
                // If the row is gone, for example because it was removed, no rename is sent for
                // that volume.
                foreach (Volume vol in m_alVolsRenamed)
                {
                    if (vol is IExternalVolume)
                    {
                        IExternalDrive drive = vol as IExternalDrive;
                        
                        foreach (ExternalDriveItem item in m_lvDriveNames.Items)
                        {
                            if (item.Vol.ID == vol.ID)
                            {
                                string newName = item.DriveName;
                                // Maps the placeholder back to an empty name before comparing.
                                if (newName == m_sNoNameString)
                                    newName = "";
                                // A call is made only when the name differs from what the drive
                                // reports. Renaming "A" to "B" and then back to "A" sends nothing.
                                if (newName != drive.Name)
                                    protector.NameVolume(vol.ID, newName);
                                break;
                            }
                        }
                    }
                }

                // Removals are sent only now; until this point they existed only as rows gone from
                // the list.
                foreach (Volume vol in m_alVolsDeleted)
                {
                    protector.ForgetVolume(vol.ID);
                }

                // The queued lists are cleared after a successful Apply, and the page is marked
                // clean.
                m_alVolsRenamed.Clear();
                m_alVolsDeleted.Clear();
                this.isDirty = false;

                return true;
            }
            catch (Exception e)
            {
                // On error the queues are not cleared and the page stays dirty, so a later Apply
                // resends everything still queued.
                Result result = new Result("ERR_GENERIC");
                VProUtils.ShowErrorMessage(this.Handle,
                    this.ParentForm.Text, result,
                    e.Message,
                    VProUtils.MessageFlags.Error);
                return false;
            }
        }

        /// <summary>
        /// Callback when data in the dependent properties changes.
        /// </summary>
        private void OnChanged(object sender, EventArgs e)
        {
            // Tells the parent dialog that this page has unsaved changes, but only after Load has
            // finished.
            if (this.initialized)
                this.DlgParent.NotifyDataChanged(this);
        }

        #region private helper methods
        /// <summary>
        /// Retrieve names from the protector and fill name list with them. Note that we intentionally
        /// omit displaying the drive letter even though the icon list is potentially showing informaation
        /// pertaining to the drive letter currently in use. This is so that we avoid confusion in the case
        /// where the volume name is the same for both volumes after we swap drie letters.
        /// </summary>
        private void FillNameList()
        {
            // Take care of the total shutdown case
            if (m_Connection.Volumes == null)
            {
                // A null volume collection empties the list. This return happens before
                // BeginUpdate, so no update is left open.
                m_lvDriveNames.Items.Clear();
                return;
            }

            // Updates are suspended until EndUpdate so the list is not redrawn after each add or
            // remove.
            m_lvDriveNames.BeginUpdate();

            ExternalDriveItem item = null;

            // Make sure all volumes are in the list

            // (1) make sure all of the volumes from the protector are in the list
            foreach (Volume vol in m_Connection.Volumes)
            {
                // Only volumes that implement IExternalVolume get rows.
                if (vol is IExternalVolume)
                {
                    bool foundVol = false;

                    foreach (ExternalDriveItem item1 in m_lvDriveNames.Items)
                    {
                        Volume thisItemVol = item1.Vol;

                        // Rows are matched by ID, so a different Volume object for the same drive
                        // replaces the old one on the existing row.
                        if (thisItemVol.ID == vol.ID)
                        {
                            // Make sure our volume info is up to dat
                            item1.Vol = vol;
                            foundVol = true;
                            break;
                        }
                    }

                    // Add any new volumes
                    if (!foundVol)
                    {
                        // Add volume to the list
                        item = new ExternalDriveItem(vol);
                        // A new row takes its name from the drive itself.
                        m_lvDriveNames.Items.Add(item);
                    }
                }
            }

            // (2) Remove any volumes which are in the list but are NOT in the protector.
            //     Build the list of volumes to remove before removing them.
            List<ExternalDriveItem> theseItemsToRemove = new List<ExternalDriveItem>();
            bool foundItem;
            foreach (ExternalDriveItem item2 in m_lvDriveNames.Items)
            {
                foundItem = false;
                Volume thisItemVol = item2.Vol;
                // Any volume in the connection counts here, not only external ones; a matching ID
                // is enough to keep the row.
                foreach (Volume segVol in m_Connection.Volumes)
                {
                    if (thisItemVol.ID == segVol.ID)
                    {
                        foundItem = true;
                        break;
                    }
                }
                if (!foundItem)
                {
                    theseItemsToRemove.Add(item2);
                }
            }
            foreach (ExternalDriveItem item3 in theseItemsToRemove)
            {
                m_lvDriveNames.Items.Remove(item3);
            }
            
            // If we have items but none selected, select the first one
            if (m_lvDriveNames.SelectedItems.Count == 0 && m_lvDriveNames.Items.Count > 0)
            {
                item = (m_lvDriveNames.Items[0] as ExternalDriveItem);
                item.Selected = true;
                item.Focused = true;
            }
            m_lvDriveNames.EndUpdate();
        }
        #endregion
        #region private UI
        private void LoadGraphics()
        {
            // The buttons take their images by index from the shared 16-pixel image list assigned
            // to the strip.
            m_TypesToolStrip.ImageList = ImageService.MasterImageList16;
            m_tsbRemoveDriveNameButton.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.COMMON_MINUS);
            m_tsbEditDriveNameButton.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.IMAGEACTION_RENAME);

        }
		void LoadStrings()
		{
			try
			{
                // Because the catch swallows all errors, a failed lookup leaves this and the later
                // texts at their designer defaults (the "*" texts).
                this.Text = StringTable.GetString("TITLE_OPTIONS");
                this.PageTitle = StringTable.GetString("TITLE_EXTERNAL_DRIVES");
                this.PageGroup = StringTable.GetString("TAB_AGENTPP_DESTINATIONS");
                this.HeaderTitle = StringTable.GetString("TITLE_EXTERNAL_DRIVES");
                this.HeaderDescription = StringTable.GetString("TITLE_EXTERNAL_DRIVES_DESCRIPTION");

                m_tsbRemoveDriveNameButton.Text = StringTable.GetString("TOOLBTN_REMOVE");
                m_tsbRemoveDriveNameButton.ToolTipText = StringTable.GetString("ALT_BUTTON_REMOVE_DRIVE_NAME");
                m_tsbEditDriveNameButton.Text = StringTable.GetString("BTN_RENAME_N");
                m_tsbEditDriveNameButton.ToolTipText = StringTable.GetString("ALT_BUTTON_EDIT_DRIVE_NAME");

                m_chDriveName.Text = StringTable.GetString("COLUMN_TITLE_EXTERNAL_DRIVE");
			}
			catch
			{
			}
		}
        #endregion

        #region private event handlers

        /// <summary>
        /// The buttons are enabled when at least one row is selected; the loop stops at the first
        /// selected item.
        /// </summary>
        void DriveName_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            bool enable = false;
            foreach (ListViewItem li in m_lvDriveNames.SelectedItems)
            {
                enable = true;
                break;
            }

            m_tsbEditDriveNameButton.Enabled = enable;
            m_tsbRemoveDriveNameButton.Enabled = enable;
        }
        
        private void EditDriveName()
        {
            // Runs only when exactly one row is selected, which is the only selection the list
            // allows.
            if (m_lvDriveNames.SelectedItems.Count == 1)
            {
                ExternalDriveItem item = (m_lvDriveNames.SelectedItems[0] as ExternalDriveItem);
                Volume vol = item.Vol;
                if (null == vol)
                    return;

                // Only connected volumes can be renamed, while removal requires the opposite.
                if (!vol.Valid)
                {
                    AlertDialog.ShowError(this.ParentForm.Text, StringTable.GetString("MSG_CANNOT_RENAME_VOLUME_DISCONNECTED"));
                    return;
                }
                string sTempDriveName = item.DriveName;
                string sRootDir = vol.MountPoint;
                // A null name becomes empty, so the prompt and the comparisons below always get a
                // string.
                if (sTempDriveName == null)
                    sTempDriveName = "";  // keep zero length string around

                DialogResult dr;
                bool IsUnique = false;
                // Prompts again until the user cancels or enters a name that no other row already
                // uses. The comparison ignores case, so with "Backup" already in the list,
                // entering "BACKUP" shows an error and reopens the prompt with the entered text.
                do
                {
                    // The root of the mount point is passed, for example "E:\Data" becomes "E:\".
                    dr = VProUtils.PromptForDriveName(this.ParentForm, m_Connection, System.IO.Directory.GetDirectoryRoot(sRootDir), ref sTempDriveName, false);
                    if (dr == DialogResult.OK)
                    {
                        IsUnique = true;
                        foreach (ExternalDriveItem item1 in m_lvDriveNames.Items)
                        {
                            // The row being edited is skipped, so keeping its own name is not a
                            // conflict.
                            if (item != item1 &&
                                0 == string.Compare(sTempDriveName, item1.DriveName, true))
                            {
                                AlertDialog.ShowError(
                                    this.ParentForm.Text,
                                    StringTable.Format("MSG_EXTERNAL_DRIVE_NAME_NOT_UNIQUE", sTempDriveName));
                                IsUnique = false;
                                break;
                            }
                        }
                    }
                } while (dr == DialogResult.OK && !IsUnique);

                if (dr == DialogResult.OK)
                {
                    item.DriveName = sTempDriveName;

                    // The volume is queued even if the name did not change; Apply sends only names
                    // that differ.
                    m_alVolsRenamed.Add(vol);

                    //
                    // Update the form's condition to enable the save button.
                    //
                    OnChanged(null, null);

                    //
                    // Let the timer sort the names after a while,
                    // so the list does not scroll while the user
                    // is still in edit mode.
                    //
                    m_timerSortNames.Start();
                }
            }
        }

        private void RemoveDriveName()
        {
            // Checks the volume, asks the user, and then queues the volume and removes its row.
            // Every early exit leaves the list and the queues unchanged.
            if (m_lvDriveNames.SelectedItems.Count > 0)
            {
                foreach (ExternalDriveItem item in m_lvDriveNames.SelectedItems)
                {
                    Volume vol = item.Vol;
                    if (null == vol)
                        return;

                    // A volume that is still connected cannot be forgotten.
                    if (vol.Valid)
                    {
                        AlertDialog.ShowError(
                            this.ParentForm.Text,
                            StringTable.GetString("MSG_CANNOT_DELETE_VOLUME_CONNECTED"));
                        return;
                    }

                    // Check for jobs
                    ArrayList alInUseJobs = CheckForJobs(vol);
                    if (alInUseJobs.Count > 0)
                    {
                        AlertDialog.ShowError(
                            this.ParentForm.Text,
                            StringTable.GetString("MSG_CANNOT_DELETE_VOLUME_IN_USE"));
                        return;
                    }

                    //
                    // Ask if the user really wants to do this.
                    //
                    if (DialogResult.Yes != AlertDialog.Show(StringTable.GetString("QUES_FORGET_VOLUME"),
                        this.ParentForm.Text, MessageBoxButtons.YesNo))
                    {
                        // Answering No leaves without any change.
                        break;
                    }

                    //
                    // Keep track of what we are asking the protector to remove
                    //
                    m_alVolsDeleted.Add(vol);

                    //
                    // Visually remove the item from the list
                    //
                    m_lvDriveNames.Items.Remove(item);
                    //
                    // Update the form's condition to enable the save button.
                    //
                    OnChanged(null, null);
                    // At most one row is handled per call, and leaving here also stops the loop
                    // over the selection that was just changed.
                    break;
                }
            }
        }

        private void SortNames_Tick(object sender, System.EventArgs e)
        {
            // Stopping first makes the sort run once per timer start.
            m_timerSortNames.Stop();

            //
            // This refreshes the sort order of the name list.
            //
            m_lvDriveNames.Sorting = SortOrder.Ascending;
        }

        private void m_tsbRemoveDriveNameButton_Click(object sender, EventArgs e)
        {
            RemoveDriveName();
        }

        private void m_tsbEditDriveNameButton_Click(object sender, EventArgs e)
        {
            EditDriveName();
        }
        /// <summary>
        /// Can be raised off the UI thread. The call is then rerun through Invoke on the control's
        /// thread, which waits for it, before the list is touched.
        /// </summary>
        private void OnVolumesChanged(VProConnection vProConn)
        {
            if (null == vProConn)
            {
                return;
            }

            if (this.InvokeRequired)
            {
                this.Invoke(new VProConnection.VolumesChangedDelegate(OnVolumesChanged),
                    new object[] { vProConn });
                return;
            }

            // Changes from any other connection are ignored.
            if (vProConn != m_Connection)
            {
                return;
            }

            try
            {
                FillNameList();
            }
            catch (Exception exc)
            {
                Result result = new Result("ERR_GENERIC");

                VProUtils.ShowErrorMessage(
                    this.Handle,
                    this.ParentForm.Text,
                    result,
                    exc.Message,
					VProUtils.MessageFlags.Error);
            }
        }

        #endregion

        #region check for jobs stuff

        // Make sure volume is not referenced by jobs
        private ArrayList CheckForJobs(Volume vol)
        {
            //Count jobs
            ArrayList alInUseJobs = new ArrayList();
            IExternalDrive extVol = vol as IExternalDrive;
            if (null != extVol)
            {

                ImageJob[] imageJobs = m_Connection.Jobs;

                if (null != imageJobs)
                {
                    // Find who's use this volume
                    foreach (ImageJob imageJob in imageJobs)
                    {
                        // Skips the offsite check for a job that already matched, so no job is
                        // listed twice.
                        bool bAlreadyAdded = false;
                        foreach (string str in imageJob.Volumes)
                        {
                            IImageLocation imageLoc = imageJob.get_Location(str) as IImageLocation;

                            if (IsDriveUsedInLocation(extVol.Guid, imageLoc))
                            {
                                alInUseJobs.Add(imageJob);
                                bAlreadyAdded = true;
                                break;
                            }
                        }
                        if (!bAlreadyAdded)
                        {
                            IImageJob5 vtImageJob5 = imageJob as IImageJob5;
                            if (null != vtImageJob5)
                            {
                                foreach (IImageLocation imageLocation in vtImageJob5.OffsiteCopyLocations)
                                {
                                    if (IsDriveUsedInLocation(extVol.Guid, imageLocation))
                                    {
                                        alInUseJobs.Add(imageJob);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return alInUseJobs;
        }

        /// <summary>
        /// Returns true only for a location that is an ExternalLocation, is also an IExternalDrive
        /// and has an equal GUID string; the comparison is case-sensitive. A null location gives
        /// false.
        /// </summary>
        private bool IsDriveUsedInLocation(string sGuid, IImageLocation imageLoc)
        {
            bool bIsUsed = false;

            ExternalLocation extLocation = imageLoc as ExternalLocation;
            if (null != extLocation)
            {
                IExternalDrive extDrive = extLocation as IExternalDrive;
                if ((null != extDrive) && (sGuid == extDrive.Guid))
                {
                    bIsUsed = true;
                }
            }
            return bIsUsed;
        }

        #endregion

        #region dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removing the handler stops the connection from calling into a page that has been
                // disposed.
                if (null != m_Connection && null != VolumesChangedDel)
                {
                    m_Connection.VolumesChanged -= VolumesChangedDel;
                    VolumesChangedDel = null;
                }
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.m_TypesToolStrip = new System.Windows.Forms.ToolStrip();
            this.m_tsbRemoveDriveNameButton = new System.Windows.Forms.ToolStripButton();
            this.m_tsbEditDriveNameButton = new System.Windows.Forms.ToolStripButton();
            this.m_lvDriveNames = new System.Windows.Forms.ListView();
            this.m_chDriveName = new System.Windows.Forms.ColumnHeader();
            this.m_timerSortNames = new System.Windows.Forms.Timer(this.components);
            this.panel1.SuspendLayout();
            this.m_TypesToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.m_TypesToolStrip);
            this.panel1.Location = new System.Drawing.Point(7, 280);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(322, 32);
            this.panel1.TabIndex = 8;
            // 
            // m_TypesToolStrip
            // 
            this.m_TypesToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.m_TypesToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_tsbRemoveDriveNameButton,
            this.m_tsbEditDriveNameButton});
            this.m_TypesToolStrip.Location = new System.Drawing.Point(0, 0);
            this.m_TypesToolStrip.Name = "m_TypesToolStrip";
            this.m_TypesToolStrip.Size = new System.Drawing.Size(322, 25);
            this.m_TypesToolStrip.TabIndex = 12;
            this.m_TypesToolStrip.TabStop = true;
            this.m_TypesToolStrip.Text = "toolStrip1";
            // 
            // m_tsbRemoveDriveNameButton
            // 
            this.m_tsbRemoveDriveNameButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tsbRemoveDriveNameButton.Name = "m_tsbRemoveDriveNameButton";
            this.m_tsbRemoveDriveNameButton.Size = new System.Drawing.Size(56, 22);
            this.m_tsbRemoveDriveNameButton.Text = "*Remove";
            this.m_tsbRemoveDriveNameButton.Click += new System.EventHandler(this.m_tsbRemoveDriveNameButton_Click);
            // 
            // m_tsbEditDriveNameButton
            // 
            this.m_tsbEditDriveNameButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tsbEditDriveNameButton.Name = "m_tsbEditDriveNameButton";
            this.m_tsbEditDriveNameButton.Size = new System.Drawing.Size(35, 22);
            this.m_tsbEditDriveNameButton.Text = "*Edit";
            this.m_tsbEditDriveNameButton.Click += new System.EventHandler(this.m_tsbEditDriveNameButton_Click);
            // 
            // m_lvDriveNames
            // 
            this.m_lvDriveNames.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lvDriveNames.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_chDriveName});
            this.m_lvDriveNames.FullRowSelect = true;
            this.m_lvDriveNames.GridLines = true;
            this.m_lvDriveNames.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.m_lvDriveNames.HideSelection = false;
            this.m_lvDriveNames.Location = new System.Drawing.Point(7, 7);
            this.m_lvDriveNames.MultiSelect = false;
            this.m_lvDriveNames.Name = "m_lvDriveNames";
            this.m_lvDriveNames.Size = new System.Drawing.Size(322, 273);
            this.m_lvDriveNames.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.m_lvDriveNames.TabIndex = 7;
            this.m_lvDriveNames.UseCompatibleStateImageBehavior = false;
            this.m_lvDriveNames.View = System.Windows.Forms.View.Details;
            this.m_lvDriveNames.DoubleClick += new System.EventHandler(this.m_tsbEditDriveNameButton_Click);
            this.m_lvDriveNames.SelectedIndexChanged += new System.EventHandler(this.DriveName_SelectedIndexChanged);
            // 
            // m_chDriveName
            // 
            this.m_chDriveName.Text = "*Drive Name";
            this.m_chDriveName.Width = 250;
            // 
            // m_timerSortNames
            // 
            this.m_timerSortNames.Tick += new System.EventHandler(this.SortNames_Tick);
            // 
            // RADPageOptionsExternalDrives
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.m_lvDriveNames);
            this.Name = "RADPageOptionsExternalDrives";
            this.PageGroup = "TAB_AGENTPP_DESTINATIONS";
            this.PageTitle = "TITLE_EXTENSION_CATEGORIES";
            this.Size = new System.Drawing.Size(350, 329);
            this.Load += new System.EventHandler(this.RADPageOptionsExternalDrives_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.m_TypesToolStrip.ResumeLayout(false);
            this.m_TypesToolStrip.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
