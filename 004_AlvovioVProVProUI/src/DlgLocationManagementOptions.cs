/*
 * Shows and edits the space-quota and file-version settings of one backup location, and applies
 * them to every image job stored there when OK is pressed. The constructor fills the controls
 * through ReadSettings from the BackupLocationItem and the connection's disk-space and
 * version-count queries. The handlers keep the percent slider and the gigabyte box in step and
 * enable or disable dependent controls. m_OKButton_Click validates the input and may first remove
 * extra file versions. It then writes the quota, cleanup mode and version limit into each job
 * through the protector and closes with DialogResult.OK.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Text;

using Alvovio.UI.Forms;
using Alvovio.VPro.VProUI;
using Alvovio.Resources;
using VProAuto;
using VProSvc;
using VProObj;

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// Modal dialog built on BaseDialog; its controls go into the ContentArea and BaseButtonBar
	/// panels supplied by that base class.
	/// </summary>
	public class DlgLocationManagementOptions : BaseDialog
	{
        /// <summary>
        /// May be null; m_Protector is then left unset, though the OK handler still uses both.
        /// </summary>
        protected VProConnection m_Connection = null;
        private VProAuto.IProtectorAuto m_Protector;
        private BackupLocationItem m_blItem;
        /// <summary>
        /// Total bytes of the location's volume, filled by ReadSettings; it stays 0 when the item
        /// has no drive string, and both slider/box conversion handlers divide by or scale with it.
        /// </summary>
        private ulong m_lVolumeTotalSpace;
        /// <summary>
        /// Version limit found at load time, with 0 meaning no limit; the OK handler compares the
        /// new value against it to decide whether to delete versions, and Versions_ValueChanged
        /// uses it as the baseline.
        /// </summary>
        int m_iNumVersions;

        #region generated code
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.CheckBox m_chbDelayChanges;
        private System.Windows.Forms.Label m_lSizeOfBackupsFF;
        private System.Windows.Forms.NumericUpDown m_numVersions;
        private System.Windows.Forms.CheckBox m_chbLimitVersions;
        private System.Windows.Forms.Label m_lAutomaticDescription;
        private System.Windows.Forms.RadioButton m_rbAlert;
        private System.Windows.Forms.RadioButton m_rbAutomatic;
        private System.Windows.Forms.CheckBox m_cbMonitorDiskSpace;
        private System.Windows.Forms.Label m_lSizeOfBackups;
        private System.Windows.Forms.Label m_lManagedLocation;
        private System.Windows.Forms.Label m_lGB;
        private System.Windows.Forms.NumericUpDown m_udQuotaAmount;
        private System.Windows.Forms.TrackBar m_tbQuotaPercent;
        private System.Windows.Forms.Label m_lAmountBeforeTrigger;
        private Alvovio.UI.Controls.SymButton m_OKButton;
        private Alvovio.UI.Controls.SymButton m_MyCancelButton;

		/// <summary>
		/// Order matters: controls must exist before LoadStrings sets their text, and m_Connection
		/// and m_blItem must be assigned before ReadSettings reads through them.
		/// </summary>
		public DlgLocationManagementOptions(VProConnection vProConn, BackupLocationItem blItem)
		{
			InitializeComponent();
			LoadStrings();
            
            m_Connection = vProConn;
            if (vProConn != null)
            {
                m_Protector = vProConn.Protector;
            }
            m_blItem = blItem;

            ReadSettings();

            // Prefers the volume's display text and falls back to the raw drive string when the
            // volume or its display name is null.
            if(m_blItem.Volume != null && m_blItem.Volume.DisplayName != null)
              m_lManagedLocation.Text = StringTable.Format("UIM_LABEL_STORAGE_LOCATION_AT",VProUtils.GetVolumeDisplayText(m_blItem.Volume));
            else
              m_lManagedLocation.Text = StringTable.Format("UIM_LABEL_STORAGE_LOCATION_AT", m_blItem.sDrive);
            m_lSizeOfBackups.Text = StringTable.Format("UIM_LABEL_CURRENT_SIZE_OF_BACKUPS", UIMainUtils.GetSizeString(m_blItem.uSizeOfImageBackups));
            m_lSizeOfBackupsFF.Text = StringTable.Format("UIM_LABEL_CURRENT_SIZE_OF_FF_BACKUPS", UIMainUtils.GetSizeString(m_blItem.uSizeOfFileFolderBackups));
		}
        #endregion

        #region overridden methods
        /// <summary>
        /// Left empty; the text is set once by LoadStrings from the constructor instead.
        /// </summary>
        public override void LocalizeText()
        {
        }

        private void LoadStrings()
        {
            // Any lookup failure is swallowed, so the remaining controls keep their designer
            // placeholder text, which begins with "*".
            try
            {
                this.Text = StringTable.GetString("UIM_TITLE_LOCATION_MANAGEMENT_OPTIONS");
                m_cbMonitorDiskSpace.Text = StringTable.GetString("UIM_CB_MONITOR_DISK_SPACE");
                m_lAmountBeforeTrigger.Text = StringTable.GetString("UIM_MSG_AMOUNT_BEFORE_TRIGGER");
                m_lGB.Text = StringTable.GetString("UIM_MSG_GIGABYTES");
                m_rbAlert.Text = StringTable.GetString("UIM_RB_ALERT_ME");
                m_rbAutomatic.Text = StringTable.GetString("UIM_RB_AUTO_MANAGE_POINTS");
                m_lAutomaticDescription.Text = StringTable.GetString("UIM_LABEL_AUTO_DESCRIPTION");
                m_chbLimitVersions.Text = StringTable.GetString("UIM_CB_LIMIT_FILE_VERSIONS");
                m_chbDelayChanges.Text = StringTable.GetString("UIM_DELAY_CHANGES");
                this.m_OKButton.Text = StringTable.GetString("BUTTON_OK");
                this.m_MyCancelButton.Text = StringTable.GetString("BUTTON_CANCEL");
            }
            catch (System.Exception)
            {
            }
        }
        #endregion

        #region event handlers
        private void m_OKButton_Click(object sender, System.EventArgs e)
        {
            // The box holds gigabytes with one decimal place; multiplying by MB_TO_GB gives
            // megabytes, and the ulong cast drops any fractional megabyte.
            ulong ulMegaBytes = (ulong) (this.m_udQuotaAmount.Value * UIMainUtils.MB_TO_GB);
            int iNumVersions = 0;
            if (m_chbLimitVersions.Checked)
            {
                iNumVersions = Decimal.ToInt32(m_numVersions.Value);
            }

            if (m_cbMonitorDiskSpace.Checked)
            {
                // A zero quota is rejected only while monitoring is on; returning leaves the
                // dialog open with nothing saved.
                if (ulMegaBytes == 0)
                {
                    AlertDialog.Show(this, StringTable.GetString("UIM_MSG_CANNOT_BE_ZERO"),
                        this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // Choosing automatic cleanup needs a second confirmation; answering No aborts the
                // whole save.
                if (m_rbAutomatic.Checked && DialogResult.No == AlertDialog.Show(this, StringTable.GetString("UIM_MSG_AUTOMATIC_WARNING"),
                    this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    return;
                }
            }

            //implement quotas or version removal
            if (m_chbDelayChanges.Enabled && m_chbDelayChanges.Checked == false)
            {
                // Deletion is needed when the limit shrinks or none existed before. Example: old
                // 5, new 3 gives delete; old 5, new 7 gives no delete; old 0, new 7 gives delete.
                bool doDelete = true;
                if (iNumVersions >= m_iNumVersions)
                {
                    doDelete = false;
                    if (m_iNumVersions == 0) // they didn't actually change it
                        doDelete = true;
                }
                if (m_chbLimitVersions.Checked)
                {
                    if (doDelete)
                    {
                        if (AlertDialog.Show(this, StringTable.GetString("UIM_MSG_CONFIRM_REMOVE_FILE_VERSIONS"),
                             StringTable.GetString("UIM_TITLE_CONFIRM_REMOVE_FILE_VERSIONS"),
                             MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            return;
                        }
                        this.Cursor = Cursors.WaitCursor;
                        try
                        {
                            // Only file-based jobs have versions trimmed, down to iNumVersions
                            // each.
                            if (m_blItem.alImageJobs.Count != 0)
                            {
                                foreach (ImageJob job in m_blItem.alImageJobs)
                                {
                                    IImageJob ijob = (IImageJob)m_Protector.get_ImageJob(job.ID);
                                    if (ijob.Type == eIMAGE_TYPE.IMAGE_FILE_BASE)
                                    {
                                        // Only remove the file versions when the job is file folder type
                                       
                                        IProtectorAuto4 p4 = m_Protector as IProtectorAuto4;
                                        p4.RemoveExtraVersions((object)ijob, (uint)iNumVersions);
                                    }
                                }
                            }
                            this.Cursor = Cursors.Default;
                        }
                        catch (Exception ex)
                        {
                            // A failure here is reported, but control falls through to the
                            // settings save below instead of returning.
                            this.Cursor = Cursors.Default;
                            Result res = new Result("ERR_SAVING_BACKUP_PROPERTIES");
                            VProUtils.ShowErrorMessage(this.Handle, this.Text, res, ex.Message, VProUtils.MessageFlags.Error);
                        }
                    }
                }
            }

            // Second pass: writes the quota settings into every job at this location, whether or
            // not versions were removed above.
            this.Cursor = Cursors.WaitCursor;
            if (m_blItem.alImageJobs.Count != 0)
            {
                foreach (ImageJob job in m_blItem.alImageJobs)
                {
                    try
                    {
                        IImageJob ijob = (IImageJob)m_Protector.get_ImageJob(job.ID);
                        IImageJob2 ijob2 = ijob as IImageJob2;
                        // Jobs that do not expose IImageJob2 skip the quota fields.
                        if (ijob2 != null)
                        {
                            object[] locs = (object[])ijob.Volumes;
                            if (locs != null)
                            {
                                // Each entry of the Volumes array is read as a location name and
                                // its quota support follows the monitor checkbox.
                                foreach (string loc in locs)
                                {
                                    IImageLocation iLoc = (IImageLocation)ijob.get_Location(loc);
                                    if (m_cbMonitorDiskSpace.Checked)
                                    {
                                        iLoc.SupportsSizeQuota = true;
                                    }
                                    else
                                    {
                                        iLoc.SupportsSizeQuota = false;
                                    }
                                }
                            }
                            // The megabyte quota is stored even when monitoring is off; only the
                            // per-location SupportsSizeQuota flag reflects the checkbox.
                            ijob2.SizeQuotaMB = (uint)ulMegaBytes;
                            // Exactly one of notify and auto-cleanup is set, matching the selected
                            // radio button.
                            if (m_rbAutomatic.Checked)
                            {
                                ijob2.NotifyOverSizeQuota = false;
                                ijob2.OverSizeQuotaAutoCleanup = true;
                            }
                            else
                            {
                                ijob2.NotifyOverSizeQuota = true;
                                ijob2.OverSizeQuotaAutoCleanup = false;
                            }
                            if (ijob2.Type == eIMAGE_TYPE.IMAGE_FILE_BASE)
                            {
                                // Gets 0 when the limit checkbox is unchecked.
                                ijob2.Quota = iNumVersions;
                            }
                        }
                        // When this returns true the handler exits with the dialog still open;
                        // jobs already written stay saved and later jobs are skipped.
                        if (VProUtils.IsJobLockedOrManaged(this, this.Text, m_Connection, (IImageJob)ijob2))
                        {
                            return;
                        }
                        // Sends the modified job back to the protector, and the location list is
                        // refreshed after each job.
                        m_Protector.AddImageJob(ijob2);
                        m_Connection.BackupLocationItemsRefresh(); // mainly for image jobs
                    }
                    catch (UnauthorizedAccessException ex) 
                    {
                        this.Cursor = Cursors.Default;
                        Result res = new Result("MSG_NO_PERMISSIONS");
                        VProUtils.ShowErrorMessage(this.Handle, this.Text, res, ex.Message, VProUtils.MessageFlags.Error);
                        return;
                    }
                    catch (Exception ex)
                    {
                        this.Cursor = Cursors.Default;
                        Result res = new Result("ERR_SAVING_BACKUP_PROPERTIES");
                        VProUtils.ShowErrorMessage(this.Handle, this.Text, res, ex.Message, VProUtils.MessageFlags.Error);

                        return;
                    }
                }
            }

            this.Cursor = Cursors.Default;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void m_MyCancelButton_Click(object sender, System.EventArgs e)
        {
            // The designer also sets DialogResult.Cancel on this button; Close ends the dialog
            // either way.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void m_tbQuotaPercent_Scroll(object sender, System.EventArgs e)
        {
            int percent = m_tbQuotaPercent.Value;
            // Turns a slider percent into gigabytes. Example: with the volume equal to 200 GB_SIZE
            // units, 25 percent gives 200 × 25 / 100 = 50.
            decimal percentVal = ((decimal)m_lVolumeTotalSpace / UIMainUtils.GB_SIZE) * (decimal)percent / 100;
            // Setting Value raises ValueChanged, whose handler recomputes the percent; skipping
            // equal values keeps the two handlers from rewriting each other needlessly.
            if (m_udQuotaAmount.Value != percentVal)
            {
                m_udQuotaAmount.Value = percentVal;
            }
            this.EnableApply();
        }

        private void m_udQuotaAmount_ValueChanged(object sender, System.EventArgs e)
        {
            decimal bytes = m_udQuotaAmount.Value;
            // Reverse conversion; Decimal.ToInt32 truncates, so a box value equal to 33.3 percent
            // of the volume moves the slider to 33.
            int percentVal = Decimal.ToInt32(100 * (bytes * UIMainUtils.GB_SIZE) / m_lVolumeTotalSpace);
            if (m_tbQuotaPercent.Value != percentVal)
            {
                // Setting Value in code does not raise Scroll, so this does not call back into
                // m_tbQuotaPercent_Scroll.
                m_tbQuotaPercent.Value = percentVal;
            }
            this.EnableApply();
        }

        private void m_cbMonitorDiskSpace_CheckedChanged(object sender, System.EventArgs e)
        {
            // Every threshold control follows the monitor checkbox; ReadSettings also calls this
            // directly to sync the initial state.
            if (m_cbMonitorDiskSpace.Checked)
            {
                m_lAmountBeforeTrigger.Enabled = true;
                m_udQuotaAmount.Enabled = true;
                m_tbQuotaPercent.Enabled = true;
                m_rbAlert.Enabled = true;
                m_rbAutomatic.Enabled = true;
                m_lAutomaticDescription.Enabled = true;
                m_lGB.Enabled = true;
            }
            else
            {
                m_lAmountBeforeTrigger.Enabled = false;
                m_udQuotaAmount.Enabled = false;
                m_tbQuotaPercent.Enabled = false;
                m_rbAlert.Enabled = false;
                m_rbAutomatic.Enabled = false;
                m_lAutomaticDescription.Enabled = false;
                m_lGB.Enabled = false;
            }
            this.EnableApply();
        }

        private void LimitVersions_CheckedChanged(object sender, System.EventArgs e)
        {
            // limitVer simply mirrors Checked; only the version count box depends on it.
            bool limitVer = true;
            if (m_chbLimitVersions.Checked)
            {
                limitVer = true;
            }
            else
            {
                limitVer = false;
            }
            m_numVersions.Enabled = limitVer;
            this.EnableApply();
        }
        
        /// <summary>
        /// Wired only to m_rbAlert, but since the radio buttons share a container, choosing
        /// automatic also unchecks alert and raises this event.
        /// </summary>
        private void Alert_CheckedChanged(object sender, System.EventArgs e)
        {
            this.EnableApply();
        }
        private void EnableApply()
        {
            // The delay option is offered only when there is something to apply, either monitoring
            // or the version limit.
            if (m_cbMonitorDiskSpace.Checked == false && m_chbLimitVersions.Checked == false)
            {
                m_chbDelayChanges.Enabled = false;
            }
            else
            {
                m_chbDelayChanges.Enabled = true;
            }
        }

        private void Versions_ValueChanged(object sender, EventArgs e)
        {
            // Wired to both ValueChanged and Leave; the delay option is re-evaluated only when the
            // count differs from the loaded value.
            if (m_numVersions.Value != m_iNumVersions)
                this.EnableApply();
        }
        #endregion

        #region private functions
        private void ReadSettings()
        {
            // With no drive string nothing is read, so the controls keep their designer defaults
            // and m_lVolumeTotalSpace stays 0.
            if (m_blItem.sDrive != null && m_blItem.sDrive.Length != 0)
            {
                ulong lFreeBytes;
                ulong lTotalBytes;
                VProUtils.GetDiskSpace(m_Connection, m_blItem.Location, out lFreeBytes, out lTotalBytes);
                m_lVolumeTotalSpace = lTotalBytes;
                // The box cannot exceed the whole volume in gigabytes, which also bounds what the
                // slider handler can write into it.
                m_udQuotaAmount.Maximum = (decimal)m_lVolumeTotalSpace / UIMainUtils.GB_SIZE;
                
                //quota
                ulong lValue;
                if (m_blItem.bSupportsSizeQuota)
                {
                    m_cbMonitorDiskSpace.Checked = true;
                    lValue = m_blItem.uSizeQuotaMB;
                    // A stored quota below 1 MB or above the volume size falls back to the full
                    // volume at 100 percent.
                    if (lValue < 1 || ((decimal)lValue > (decimal) lTotalBytes / UIMainUtils.MB_SIZE)) // in MB
                    { // if setting this from a prior version, size can be 0
                        m_udQuotaAmount.Value = (decimal)lTotalBytes / UIMainUtils.GB_SIZE;
                        m_tbQuotaPercent.Value = 100;
                    }
                    else
                    {
                        m_udQuotaAmount.Value = (decimal)lValue / UIMainUtils.MB_TO_GB;
                        // Adding 0.4 before truncation rounds up only from .6 upward. Example:
                        // 37.5 percent becomes 37.9 and shows 37; 37.6 becomes 38.0 and shows 38.
                        m_tbQuotaPercent.Value = Decimal.ToInt32(((decimal)lValue * UIMainUtils.MB_SIZE / lTotalBytes) * 100 + 0.4M);
                    }
                    if (m_blItem.bOverSizeQuotaAutoCleanup) //enabled or not - show it
                    {
                        m_rbAutomatic.Checked = true;
                    }
                    else
                    {
                        m_rbAlert.Checked = true;
                    }
                }
                else
                {
                    m_cbMonitorDiskSpace.Checked = false;
                    m_udQuotaAmount.Value = (decimal)lTotalBytes / UIMainUtils.GB_SIZE;
                    m_tbQuotaPercent.Value = 100;
                    m_rbAlert.Checked = true; //default
                }
                // Called directly because setting Checked to its current value raises no
                // CheckedChanged, which would leave the enabled state out of step.
                m_cbMonitorDiskSpace_CheckedChanged(null, null);

                bool isLimited = false;
                // Returns the current limit, with 0 for none, and reports through isLimited
                // whether limiting applies to this drive.
                m_iNumVersions = UIMainUtils.GetFileVersionBackupCount(m_Connection, m_blItem.sDrive, ref isLimited);
                if (m_iNumVersions == 0)
                {
                    m_chbLimitVersions.Checked = false;
                    // With no limit stored, the box shows 6 as the starting suggestion while
                    // staying unchecked.
                    m_numVersions.Value = 6;
                }
                else
                {
                    m_chbLimitVersions.Checked = true;
                    m_numVersions.Value = m_iNumVersions;
                }
                // Where limiting does not apply, the checkbox is forced off and locked whatever
                // count was read.
                if (isLimited == false)
                {
                    m_chbLimitVersions.Checked = false;
                    m_chbLimitVersions.Enabled = false;
                }
                this.LimitVersions_CheckedChanged(null, null);

                // Loading the controls may have enabled the delay option through EnableApply, so
                // it is turned off until the user changes something.
                m_chbDelayChanges.Enabled = false;
            }
        }


        #endregion

        private void DlgLocationManagementOptions_Load(object sender, EventArgs e)
        {
            // When access is refused the dialog closes during Load, before the user can edit
            // anything.
            if (!UIMainUtils.CheckControlAccess(m_Connection, this, true))
            {
                this.Close();
            }
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only managed components are released, and only on an explicit dispose; the base
            // class is always called last.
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
            this.m_chbDelayChanges = new System.Windows.Forms.CheckBox();
            this.m_lSizeOfBackupsFF = new System.Windows.Forms.Label();
            this.m_numVersions = new System.Windows.Forms.NumericUpDown();
            this.m_chbLimitVersions = new System.Windows.Forms.CheckBox();
            this.m_lAutomaticDescription = new System.Windows.Forms.Label();
            this.m_rbAlert = new System.Windows.Forms.RadioButton();
            this.m_rbAutomatic = new System.Windows.Forms.RadioButton();
            this.m_cbMonitorDiskSpace = new System.Windows.Forms.CheckBox();
            this.m_lSizeOfBackups = new System.Windows.Forms.Label();
            this.m_lManagedLocation = new System.Windows.Forms.Label();
            this.m_lGB = new System.Windows.Forms.Label();
            this.m_udQuotaAmount = new System.Windows.Forms.NumericUpDown();
            this.m_tbQuotaPercent = new System.Windows.Forms.TrackBar();
            this.m_lAmountBeforeTrigger = new System.Windows.Forms.Label();
            this.m_OKButton = new Alvovio.UI.Controls.SymButton();
            this.m_MyCancelButton = new Alvovio.UI.Controls.SymButton();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_numVersions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_udQuotaAmount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbQuotaPercent)).BeginInit();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.m_OKButton);
            this.BaseButtonBar.Controls.Add(this.m_MyCancelButton);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 311);
            this.BaseButtonBar.Size = new System.Drawing.Size(550, 40);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_chbDelayChanges);
            this.ContentArea.Controls.Add(this.m_lSizeOfBackupsFF);
            this.ContentArea.Controls.Add(this.m_numVersions);
            this.ContentArea.Controls.Add(this.m_chbLimitVersions);
            this.ContentArea.Controls.Add(this.m_lAutomaticDescription);
            this.ContentArea.Controls.Add(this.m_rbAlert);
            this.ContentArea.Controls.Add(this.m_rbAutomatic);
            this.ContentArea.Controls.Add(this.m_cbMonitorDiskSpace);
            this.ContentArea.Controls.Add(this.m_lSizeOfBackups);
            this.ContentArea.Controls.Add(this.m_lManagedLocation);
            this.ContentArea.Controls.Add(this.m_lGB);
            this.ContentArea.Controls.Add(this.m_udQuotaAmount);
            this.ContentArea.Controls.Add(this.m_tbQuotaPercent);
            this.ContentArea.Controls.Add(this.m_lAmountBeforeTrigger);
            this.ContentArea.Size = new System.Drawing.Size(550, 311);
            // 
            // m_chbDelayChanges
            // 
            this.m_chbDelayChanges.AutoSize = true;
            this.m_chbDelayChanges.Checked = true;
            this.m_chbDelayChanges.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_chbDelayChanges.Enabled = false;
            this.m_chbDelayChanges.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_chbDelayChanges.Location = new System.Drawing.Point(12, 289);
            this.m_chbDelayChanges.Name = "m_chbDelayChanges";
            this.m_chbDelayChanges.Size = new System.Drawing.Size(191, 18);
            this.m_chbDelayChanges.TabIndex = 13;
            this.m_chbDelayChanges.Text = "*Delay changes until next backup";
            // 
            // m_lSizeOfBackupsFF
            // 
            this.m_lSizeOfBackupsFF.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lSizeOfBackupsFF.BackColor = System.Drawing.Color.Transparent;
            this.m_lSizeOfBackupsFF.Location = new System.Drawing.Point(24, 39);
            this.m_lSizeOfBackupsFF.Name = "m_lSizeOfBackupsFF";
            this.m_lSizeOfBackupsFF.Size = new System.Drawing.Size(518, 16);
            this.m_lSizeOfBackupsFF.TabIndex = 2;
            this.m_lSizeOfBackupsFF.Text = "*Space currently used for file and folder storage: {0}";
            // 
            // m_numVersions
            // 
            this.m_numVersions.Enabled = false;
            this.m_numVersions.Location = new System.Drawing.Point(24, 87);
            this.m_numVersions.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.m_numVersions.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_numVersions.Name = "m_numVersions";
            this.m_numVersions.Size = new System.Drawing.Size(56, 20);
            this.m_numVersions.TabIndex = 4;
            this.m_numVersions.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_numVersions.ValueChanged += new System.EventHandler(this.Versions_ValueChanged); // For Mouse          
            this.m_numVersions.Leave += new System.EventHandler(this.Versions_ValueChanged); // For Keyboard

            // 
            // m_chbLimitVersions
            // 
            this.m_chbLimitVersions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_chbLimitVersions.AutoSize = true;
            this.m_chbLimitVersions.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_chbLimitVersions.Location = new System.Drawing.Point(8, 63);
            this.m_chbLimitVersions.Name = "m_chbLimitVersions";
            this.m_chbLimitVersions.Size = new System.Drawing.Size(115, 18);
            this.m_chbLimitVersions.TabIndex = 3;
            this.m_chbLimitVersions.Text = "*Limit file versions";
            this.m_chbLimitVersions.CheckedChanged += new System.EventHandler(this.LimitVersions_CheckedChanged);
            // 
            // m_lAutomaticDescription
            // 
            this.m_lAutomaticDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lAutomaticDescription.Location = new System.Drawing.Point(40, 253);
            this.m_lAutomaticDescription.Name = "m_lAutomaticDescription";
            this.m_lAutomaticDescription.Size = new System.Drawing.Size(502, 32);
            this.m_lAutomaticDescription.TabIndex = 12;
            this.m_lAutomaticDescription.Text = "*Remove old recovery points to remain within threshold without prompting";
            // 
            // m_rbAlert
            // 
            this.m_rbAlert.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_rbAlert.AutoSize = true;
            this.m_rbAlert.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_rbAlert.Location = new System.Drawing.Point(24, 207);
            this.m_rbAlert.Name = "m_rbAlert";
            this.m_rbAlert.Size = new System.Drawing.Size(304, 18);
            this.m_rbAlert.TabIndex = 10;
            this.m_rbAlert.Text = "*Warn me when recovery point storage exceeds threshold";
            this.m_rbAlert.CheckedChanged += new System.EventHandler(this.Alert_CheckedChanged);
            // 
            // m_rbAutomatic
            // 
            this.m_rbAutomatic.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_rbAutomatic.AutoSize = true;
            this.m_rbAutomatic.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_rbAutomatic.Location = new System.Drawing.Point(24, 231);
            this.m_rbAutomatic.Name = "m_rbAutomatic";
            this.m_rbAutomatic.Size = new System.Drawing.Size(176, 18);
            this.m_rbAutomatic.TabIndex = 11;
            this.m_rbAutomatic.Text = "*Automatically optimize storage";
            this.m_rbAutomatic.UseVisualStyleBackColor = false;
            // 
            // m_cbMonitorDiskSpace
            // 
            this.m_cbMonitorDiskSpace.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cbMonitorDiskSpace.AutoSize = true;
            this.m_cbMonitorDiskSpace.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_cbMonitorDiskSpace.Location = new System.Drawing.Point(8, 119);
            this.m_cbMonitorDiskSpace.Name = "m_cbMonitorDiskSpace";
            this.m_cbMonitorDiskSpace.Size = new System.Drawing.Size(280, 18);
            this.m_cbMonitorDiskSpace.TabIndex = 5;
            this.m_cbMonitorDiskSpace.Text = "*Monitor disk space usage for recovery point storage";
            this.m_cbMonitorDiskSpace.UseVisualStyleBackColor = false;
            this.m_cbMonitorDiskSpace.CheckedChanged += new System.EventHandler(this.m_cbMonitorDiskSpace_CheckedChanged);
            // 
            // m_lSizeOfBackups
            // 
            this.m_lSizeOfBackups.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lSizeOfBackups.BackColor = System.Drawing.Color.Transparent;
            this.m_lSizeOfBackups.Location = new System.Drawing.Point(24, 23);
            this.m_lSizeOfBackups.Name = "m_lSizeOfBackups";
            this.m_lSizeOfBackups.Size = new System.Drawing.Size(518, 16);
            this.m_lSizeOfBackups.TabIndex = 1;
            this.m_lSizeOfBackups.Text = "*Space currently used for recovery point storage: {0}";
            // 
            // m_lManagedLocation
            // 
            this.m_lManagedLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lManagedLocation.BackColor = System.Drawing.Color.Transparent;
            this.m_lManagedLocation.Location = new System.Drawing.Point(8, 7);
            this.m_lManagedLocation.Name = "m_lManagedLocation";
            this.m_lManagedLocation.Size = new System.Drawing.Size(534, 16);
            this.m_lManagedLocation.TabIndex = 0;
            this.m_lManagedLocation.Text = "*Storage location: {0}";
            // 
            // m_lGB
            // 
            this.m_lGB.Location = new System.Drawing.Point(497, 161);
            this.m_lGB.Name = "m_lGB";
            this.m_lGB.Size = new System.Drawing.Size(48, 23);
            this.m_lGB.TabIndex = 9;
            this.m_lGB.Text = "GB";
            this.m_lGB.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_udQuotaAmount
            // 
            this.m_udQuotaAmount.DecimalPlaces = 1;
            this.m_udQuotaAmount.Location = new System.Drawing.Point(385, 161);
            this.m_udQuotaAmount.Maximum = new decimal(new int[] {
            268435455,
            1042612833,
            542101086,
            0});
            this.m_udQuotaAmount.Name = "m_udQuotaAmount";
            this.m_udQuotaAmount.Size = new System.Drawing.Size(104, 20);
            this.m_udQuotaAmount.TabIndex = 8;
            this.m_udQuotaAmount.ValueChanged += new System.EventHandler(this.m_udQuotaAmount_ValueChanged);
            // 
            // m_tbQuotaPercent
            // 
            this.m_tbQuotaPercent.Location = new System.Drawing.Point(24, 159);
            this.m_tbQuotaPercent.Maximum = 100;
            this.m_tbQuotaPercent.Name = "m_tbQuotaPercent";
            this.m_tbQuotaPercent.Size = new System.Drawing.Size(361, 45);
            this.m_tbQuotaPercent.TabIndex = 7;
            this.m_tbQuotaPercent.TickFrequency = 5;
            this.m_tbQuotaPercent.Value = 100;
            this.m_tbQuotaPercent.Scroll += new System.EventHandler(this.m_tbQuotaPercent_Scroll);
            // 
            // m_lAmountBeforeTrigger
            // 
            this.m_lAmountBeforeTrigger.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lAmountBeforeTrigger.Location = new System.Drawing.Point(24, 143);
            this.m_lAmountBeforeTrigger.Name = "m_lAmountBeforeTrigger";
            this.m_lAmountBeforeTrigger.Size = new System.Drawing.Size(518, 16);
            this.m_lAmountBeforeTrigger.TabIndex = 6;
            this.m_lAmountBeforeTrigger.Text = "*Threshold amount of disk space to use for recovery point storage:";
            // 
            // m_OKButton
            // 
            this.m_OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_OKButton, true);
            this.m_OKButton.Location = new System.Drawing.Point(387, 10);
            this.m_OKButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_OKButton.Name = "m_OKButton";
            this.m_OKButton.Size = new System.Drawing.Size(75, 23);
            this.m_OKButton.TabIndex = 0;
            this.m_OKButton.Text = "*OK";
            this.m_OKButton.UseVisualStyleBackColor = false;
            this.m_OKButton.Click += new System.EventHandler(this.m_OKButton_Click);
            // 
            // m_MyCancelButton
            // 
            this.m_MyCancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_MyCancelButton, true);
            this.m_MyCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_MyCancelButton.Location = new System.Drawing.Point(468, 10);
            this.m_MyCancelButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_MyCancelButton.Name = "m_MyCancelButton";
            this.m_MyCancelButton.Size = new System.Drawing.Size(75, 23);
            this.m_MyCancelButton.TabIndex = 1;
            this.m_MyCancelButton.Text = "*Cancel";
            this.m_MyCancelButton.UseVisualStyleBackColor = false;
            this.m_MyCancelButton.Click += new System.EventHandler(this.m_MyCancelButton_Click);
            // 
            // DlgLocationManagementOptions
            // 
            this.AcceptButton = this.m_OKButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.m_MyCancelButton;
            this.ClientSize = new System.Drawing.Size(550, 351);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgLocationManagementOptions";
            this.Text = "*Location Management Options";
            this.Load += new System.EventHandler(this.DlgLocationManagementOptions_Load);
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_numVersions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_udQuotaAmount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbQuotaPercent)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
