/*
 * A wizard page that reads and edits a restore job's options: pre-verify, error check, resize to
 * fill, set active, original disk signature, partition type and drive letter. Activate resolves
 * the job's destination names through the connection's protector. It copies the job's settings
 * into the controls, then enables or disables them based on the first destination and on how many
 * destinations there are. Next copies the controls back into the job, including the fill size and
 * signature flag, which are reached through later job interfaces. LocalizeText supplies all
 * visible text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Alvovio.VPro;
using Alvovio.VPro.VProUI;
using VProObj;
using VProAuto;
using Alvovio.UI.Forms;
using Alvovio.UI.Controls;
using Alvovio.UI.Wizards;
using Alvovio.Resources;
using Alvovio.UI;

namespace Alvovio.VPro.VProUI
{
    public class WizPageRestoreOptions : ClassicWizardPage
    {
        private System.ComponentModel.IContainer components;
        private VProObj.RestoreJob restoreJob;
        /// <summary>
        /// Divisor used twice to turn the summed destination size in bytes into megabytes.
        /// </summary>
        private const int KILOBYTE = 1024;
        private Label lblPartitionType;
        private CheckBox ckbxPreVerify;
        private CheckBox ckbxCheckForErrors;
        private CheckBox ckbxFillDestination;
        private CheckBox ckbxSetActive;
        private CheckBox ckbxRestoreSignature;
        private RadioButton rbtnPrimary;
        private RadioButton rbtnLogical;
        private Label lblDriveLetter;
        private Label lblAdvOptions;
        private VProConnection m_Connection;
        /// <summary>
        /// The connection's protector cast to IProtectorAuto. If the cast fails this is null, and
        /// Activate's first lookup throws into its destination-invalid error path.
        /// </summary>
        private IProtectorAuto protector;
        private ComboBox cbxDriveLetter;
        private Label lblSelectOptions;
        private NumericUpDown nupdnResizeFill;
        private Label lblSize;

        public WizPageRestoreOptions(VProConnection conn, RestoreJob restJob)
        {
            InitializeComponent();
            restoreJob = restJob;
            protector = conn.Protector as IProtectorAuto;
            m_Connection = conn;
        }

        public override void LocalizeText()
        {
            this.HeaderTitle = StringTable.GetString("LABEL_RESTORE_OPTIONS_TITLE");
            this.HeaderDescription = StringTable.GetString("LABEL_RESTORE_OPTIONS_SUBTITLE");
            lblSelectOptions.Text = StringTable.GetString("LABEL_RESTORE_OPTIONS_SELECT_OPTIONS");
            ckbxPreVerify.Text = StringTable.GetString("CB_RESTORE_OPTIONS_PREVERIFY");
            ckbxCheckForErrors.Text = StringTable.GetString("CB_RESTORE_OPTIONS_CHECKFORERRORS");
            ckbxFillDestination.Text = StringTable.GetString("CB_RESTORE_OPTIONS_RESIZE");
            lblAdvOptions.Text = StringTable.GetString("LABEL_RESTORE_OPTIONS_ADVANCED_OPTIONS");
            ckbxSetActive.Text = StringTable.GetString("CB_RESTORE_OPTIONS_SETACTIVE");
            lblPartitionType.Text = StringTable.GetString("LABEL_RESTORE_OPTIONS_PARTITIONTYPE");
            rbtnPrimary.Text = StringTable.GetString("RB_RESTORE_OPTIONS_PRIMARYPARTITION");
            rbtnLogical.Text = StringTable.GetString("RB_RESTORE_OPTIONS_LOGICALPARTITION");
            lblDriveLetter.Text = StringTable.GetString("LABEL_DRIVE_LETTER");
            ckbxRestoreSignature.Text = StringTable.GetString("CB_RESTORE_OPTIONS_ORIG_DISKSIG");
            lblSize.Text = StringTable.GetString("LABEL_SIZE_MB");
            // Each label/control pair gets its own aligner, run only after the localized label
            // text has been set.
            ControlAligner aligner3 = new ControlAligner();
            aligner3.AddControls(lblSize, nupdnResizeFill);
            aligner3.LayoutColumn2(false);
            aligner3 = new ControlAligner();
            aligner3.AddControls(lblDriveLetter, cbxDriveLetter);
            aligner3.LayoutColumn2(false);

        }

        public override void Activate()
        {
            //Determine if any destinations already have partitions
            Destination firstDestination = null;
            bool hasPartitions = false;
            bool isMultiple = false;
            bool canCreateLogical = false;
            bool canCreatePrim = false;
            bool isFreeSpace = false;
            bool isDynamic = false;
            object[] destArray = null;
            try
            {
                destArray = restoreJob.Destinations as object[];
                // The first destination alone decides the partition-type, free-space and dynamic
                // flags. An empty or non-array Destinations throws here, so the error is shown and
                // the page returns before any control is set.
                firstDestination = protector.get_Destination(destArray[0] as string) as Destination;
                isMultiple = destArray.Length > 1;
                hasPartitions = firstDestination.Allocated;
                canCreateLogical = firstDestination.CanCreateLogical;
                canCreatePrim = firstDestination.CanCreatePrimary;
                // The mount point "*:\" marks a destination with no drive letter; the drive-letter
                // loop below skips such entries.
                isFreeSpace = firstDestination.MountPoint == "*:\\";
                isDynamic = firstDestination.Dynamic;
            }
            catch (Exception ex)
            {
                Result result = new Result("ERR_DESTINATION_INVALID");
                VProUtils.ShowErrorMessage(
                    Handle, ParentForm.Text, result, ex.Message, VProUtils.MessageFlags.Error);
                return;
            }
            try
            {
                // With exactly one destination, the job's SetActive is replaced by the current
                // volume's Active flag, or false if no volume is found. This has to happen before
                // the checkbox reads SetActive below.
                if (destArray.Length == 1)
                {
                    //Check if volume is currently active
                    string sDest = destArray[0] as string;
                    Destination objDest = protector.get_Destination(sDest) as Destination;
                    string sMountPoint = objDest.MountPoint;
                    Volume objVolume = ProtectorUtils.GetVolume(m_Connection, sMountPoint);

                    if (objVolume != null)
                        restoreJob.SetActive = objVolume.Active;
                    else
                        restoreJob.SetActive = false;
                }

                ckbxFillDestination.Checked = restoreJob.FillDestination;

                ckbxCheckForErrors.Checked = restoreJob.CheckForSystemErrors;

                ckbxPreVerify.Checked = restoreJob.PreVerifyImage;

                ckbxSetActive.Checked = restoreJob.SetActive;

                ckbxRestoreSignature.Enabled = !isDynamic;

                IRestoreJob2 thirdRevision = restoreJob as IRestoreJob2;
                // On a dynamic destination the signature box is both disabled and forced off,
                // whatever the job holds.
                ckbxRestoreSignature.Checked = isDynamic ? false : thirdRevision.RestoreOriginalSig;

                try
                {
                    IRestoreJob3 fourthRevision = restoreJob as IRestoreJob3;
                    // Integer division truncates: a MinVolumeSize of 1,572,864,000 bytes becomes
                    // 1500 MB. The inner try means any failure in this block leaves the size box
                    // with its designer limits, while the rest of the page still loads.
                    decimal minSize = (decimal)(fourthRevision.MinVolumeSize / 1024UL / 1024UL);
                    this.nupdnResizeFill.Minimum = minSize;
                    decimal destSizeTotal = new decimal(0);
                    object[] destinations = fourthRevision.Destinations as object[];
                    Destination nextDest;
                    foreach (string sItem in destinations)
                    {
                        nextDest = protector.get_Destination(sItem) as Destination;
                        destSizeTotal += (decimal)nextDest.Size;
                    }
                    // Unlike the minimum, this uses decimal division and keeps fractions. For
                    // example, destinations of 10 GiB and 5 GiB total 16,106,127,360 bytes, giving
                    // a maximum of 15360 MB.
                    decimal destSizeMB = destSizeTotal / KILOBYTE / KILOBYTE;
                    this.nupdnResizeFill.Maximum = destSizeMB;
                    // With resizing off, the box is preset to the full destination size, so
                    // turning it on starts from the largest value.
                    if (!ckbxFillDestination.Checked) //set as max by default if unchecked
                        this.nupdnResizeFill.Value = destSizeMB;
                }
                catch (Exception)
                {
                }
                // Check if partition type options should be enabled
                this.rbtnPrimary.Enabled = hasPartitions || !canCreatePrim ? false : canCreateLogical;
                // Both partition-type buttons share one rule: disabled when the destination
                // already has partitions or cannot take a primary one; otherwise they follow
                // canCreateLogical.
                this.rbtnLogical.Enabled = hasPartitions || !canCreatePrim ? false : canCreateLogical;

                // When only one partition type is possible, that type is chosen. Otherwise the
                // choice is logical if the destination is already logical or the job asked for
                // logical, and primary in every other case.
                if (canCreatePrim && !canCreateLogical)
                {
                    rbtnPrimary.Checked = true;
                }
                else if (canCreateLogical && !canCreatePrim)
                {
                    rbtnLogical.Checked = true;
                }
                else if (firstDestination.Logical || restoreJob.MakeLogical)
                {
                    rbtnLogical.Checked = true;
                }
                else
                {
                    rbtnPrimary.Checked = true;
                }
                // Resizing can be chosen when the first destination is unallocated, or when there
                // is more than one destination.
                ckbxFillDestination.Enabled = !hasPartitions ? true : isMultiple;
                // Called directly because assigning Checked raises CheckedChanged only when the
                // value actually changes. Without this call, the size label and box could stay out
                // of step with the checkbox.
                ckbxFillDestination_CheckedChanged(null, null);
                // Check if set as active check box should be enabled
                this.ckbxSetActive.Enabled = rbtnPrimary.Checked && !isDynamic;

                // Setting the radio buttons above has already run rbtnPrimary_CheckedChanged. This
                // line applies the dynamic-disk rule on top, clearing any set-active choice the
                // user can no longer change.
                if (!this.ckbxSetActive.Enabled) this.ckbxSetActive.Checked = false;

                #region Mount Drive
                //Check if any drives are available and listing them

                cbxDriveLetter.Items.Clear();
                try
                {
                    // A failure here shows an error and returns, leaving the list empty and the
                    // selection logic below unrun.
                    cbxDriveLetter.Items.AddRange(protector.AvailableDriveLetters as object[]);
                }
                catch (Exception ex)
                {
                    Result result = new Result("ERR_AVAILABLE_DRIVE_LETTERS");
                    VProUtils.ShowErrorMessage(
                        Handle, ParentForm.Text, result, ex.Message, VProUtils.MessageFlags.Error);
                    return;
                }
                //add the drive letters of the destination volumes
                Destination destination = null;
                for (int i = 0; i < destArray.Length; ++i)
                {
                    destination = protector.get_Destination(destArray[i] as string) as Destination;
                    string mountPoint = destination.MountPoint;
                    // Only real letters such as "E:\" are added, trimmed to "E:". Free-space
                    // entries starting with '*' and strings shorter than three characters are
                    // skipped.
                    if (mountPoint.Length >= 3 && mountPoint[0] != '*') //add drive not free space label
                    {
                        cbxDriveLetter.Items.Add(mountPoint.Substring(0, 2));    //add drive not free space label

                    }
                }
                
                cbxDriveLetter.Sorted = true;
                // Sorting is switched on once to order the collected letters, then off, so the
                // "none" entry inserted next stays at index 0.
                cbxDriveLetter.Sorted = false;  //turn off sorted for user selection
                cbxDriveLetter.Items.Insert(0, StringTable.GetString("DRIVE_LETTER_NONE"));
                cbxDriveLetter.SelectedIndex = 0;

                string sSelection = "";
                // The drive letter can be chosen only when the first destination is free space or
                // there are several destinations. Otherwise the page just shows the destination's
                // existing letter.
                cbxDriveLetter.Enabled = lblDriveLetter.Enabled = isFreeSpace ? true : isMultiple;
                if (cbxDriveLetter.Enabled)
                {
                    if (restoreJob.NewMountPoint.Length > 0)
                    {
                        sSelection = restoreJob.NewMountPoint;
                    }
                }
                else if (firstDestination.MountPoint.Length == 3)
                {
                    sSelection = firstDestination.MountPoint.Substring(0, 2);
                }
                // A selection that is not in the list, including the empty string, is ignored and
                // leaves "none" selected.
                if (cbxDriveLetter.Items.Contains(sSelection))
                    cbxDriveLetter.SelectedItem = sSelection;
                //If there were any drive letters available, pick one instead of none.
                if (cbxDriveLetter.Items.Count > 1)
                {
                    // If real letters exist and "none" is still selected, the first real letter is
                    // picked instead. For example, with ["none", "E:", "F:"] and no saved mount
                    // point, index 1 ("E:") is chosen.
                    if (cbxDriveLetter.SelectedIndex <= 0)
                        cbxDriveLetter.SelectedIndex = 1;
                }
                else if (1 == cbxDriveLetter.Items.Count)
                {
                    cbxDriveLetter.SelectedIndex = 0;
                }
                #endregion
            }

            catch (Exception) { }
        }

        public override bool Next()
        {
            try
            {
                // Copies control state into the job in order. The job's own properties are
                // required and abort with an error if they fail. The revision-2 and revision-3
                // settings are each wrapped so that a failure skips only that setting.
                restoreJob.FillDestination = ckbxFillDestination.Checked;

                restoreJob.CheckForSystemErrors = ckbxCheckForErrors.Checked;

                restoreJob.PreVerifyImage = ckbxPreVerify.Checked;

                restoreJob.SetActive = ckbxSetActive.Checked;

                restoreJob.MakeLogical = rbtnLogical.Checked;

                try
                { // try in case of some datacenter exception
                    IRestoreJob3 fourthRevision = restoreJob as IRestoreJob3;
                    // Megabytes back to bytes: 500 in the box gives 524,288,000. The decimal is
                    // cast to ulong first, which drops any fraction.
                    fourthRevision.FillVolumeSize = (ulong)this.nupdnResizeFill.Value * 1024UL * 1024UL;
                }
                catch (Exception) { }

                string sMountPointHint = ((string)cbxDriveLetter.SelectedItem);
                // Picking "none" stores an empty mount point. Any other item is stored as shown,
                // for example "E:".
                restoreJob.NewMountPoint = (sMountPointHint == StringTable.GetString("DRIVE_LETTER_NONE")) ? "" : sMountPointHint;
                restoreJob.DismountDestination = false;

                try
                {
                    // Get thirdRevision interface
                    IRestoreJob2 thirdRevision = restoreJob as IRestoreJob2;
                    thirdRevision.RestoreOriginalSig = ckbxRestoreSignature.Checked;
                }
                catch (Exception) { }
            }
            catch (Exception _e)
            {
                Result result = new Result("ERR_UPDATING_SETTINGS");
                VProUtils.ShowErrorMessage(
                    Handle, ParentForm.Text, result, _e.Message, VProUtils.MessageFlags.Error);
                // On failure the error is shown and false is returned; job properties set before
                // the failure keep their new values.
                return false;
            }
            return true;
        }

        private void rbtnPrimary_CheckedChanged(object sender, EventArgs e)
        {
            // Also runs when Logical is picked, because that unchecks Primary. The set-active box
            // follows Primary and is cleared whenever it becomes disabled.
            ckbxSetActive.Enabled = rbtnPrimary.Checked;
            if (!ckbxSetActive.Enabled)
                ckbxSetActive.Checked = false;
        }

        private void ckbxFillDestination_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps the size label and box enabled exactly while resizing is checked.
            if (ckbxFillDestination.Checked)
            {
                lblSize.Enabled = true;
                nupdnResizeFill.Enabled = true;
            }
            else
            {
                lblSize.Enabled = false;
                nupdnResizeFill.Enabled = false;
            }
            return;
        }

        private void nupdnResizeFill_Validating(object sender, CancelEventArgs e)
        {
            // If the user clears the size box, it is refilled with the maximum, the full
            // destination size in MB, so an empty value never reaches Next.
            if (this.nupdnResizeFill.Text == null || this.nupdnResizeFill.Text == string.Empty)
                this.nupdnResizeFill.Text = nupdnResizeFill.Maximum.ToString();
        }

        #region Component Designer generated code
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
        private void InitializeComponent()
        {
            this.lblPartitionType = new System.Windows.Forms.Label();
            this.ckbxPreVerify = new System.Windows.Forms.CheckBox();
            this.ckbxCheckForErrors = new System.Windows.Forms.CheckBox();
            this.ckbxFillDestination = new System.Windows.Forms.CheckBox();
            this.ckbxSetActive = new System.Windows.Forms.CheckBox();
            this.ckbxRestoreSignature = new System.Windows.Forms.CheckBox();
            this.rbtnPrimary = new System.Windows.Forms.RadioButton();
            this.rbtnLogical = new System.Windows.Forms.RadioButton();
            this.lblDriveLetter = new System.Windows.Forms.Label();
            this.lblAdvOptions = new System.Windows.Forms.Label();
            this.cbxDriveLetter = new System.Windows.Forms.ComboBox();
            this.lblSelectOptions = new System.Windows.Forms.Label();
            this.nupdnResizeFill = new System.Windows.Forms.NumericUpDown();
            this.lblSize = new System.Windows.Forms.Label();
            this.nupdnResizeFill.BeginInit();
            this.SuspendLayout();
            // 
            // lblPartitionType
            // 
            this.lblPartitionType.AutoSize = true;
            this.lblPartitionType.Location = new System.Drawing.Point(49, 224);
            this.lblPartitionType.Name = "lblPartitionType";
            this.lblPartitionType.Size = new System.Drawing.Size(76, 14);
            this.lblPartitionType.TabIndex = 0;
            this.lblPartitionType.Text = "*Partition type:";
            // 
            // ckbxPreVerify
            // 
            this.ckbxPreVerify.AutoSize = true;
            this.ckbxPreVerify.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ckbxPreVerify.Location = new System.Drawing.Point(28, 35);
            this.ckbxPreVerify.Name = "ckbxPreVerify";
            this.ckbxPreVerify.Size = new System.Drawing.Size(266, 19);
            this.ckbxPreVerify.TabIndex = 2;
            this.ckbxPreVerify.Text = "*&Verify image file before restore (recommended)";
            // 
            // ckbxCheckForErrors
            // 
            this.ckbxCheckForErrors.AutoSize = true;
            this.ckbxCheckForErrors.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ckbxCheckForErrors.Location = new System.Drawing.Point(28, 63);
            this.ckbxCheckForErrors.Name = "ckbxCheckForErrors";
            this.ckbxCheckForErrors.Size = new System.Drawing.Size(171, 19);
            this.ckbxCheckForErrors.TabIndex = 3;
            this.ckbxCheckForErrors.Text = "*Check for file system &errors";
            // 
            // ckbxFillDestination
            // 
            this.ckbxFillDestination.AutoSize = true;
            this.ckbxFillDestination.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ckbxFillDestination.Location = new System.Drawing.Point(28, 91);
            this.ckbxFillDestination.Name = "ckbxFillDestination";
            this.ckbxFillDestination.Size = new System.Drawing.Size(234, 19);
            this.ckbxFillDestination.TabIndex = 4;
            this.ckbxFillDestination.Text = "*&Resize volume to fill unallocated space to";
            this.ckbxFillDestination.CheckedChanged += new System.EventHandler(this.ckbxFillDestination_CheckedChanged);
            // 
            // ckbxSetActive
            // 
            this.ckbxSetActive.AutoSize = true;
            this.ckbxSetActive.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ckbxSetActive.Location = new System.Drawing.Point(49, 168);
            this.ckbxSetActive.Name = "ckbxSetActive";
            this.ckbxSetActive.Size = new System.Drawing.Size(270, 19);
            this.ckbxSetActive.TabIndex = 5;
            this.ckbxSetActive.Text = "*Set volume &active (for booting operating system)";
            // 
            // ckbxRestoreSignature
            // 
            this.ckbxRestoreSignature.AutoSize = true;
            this.ckbxRestoreSignature.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ckbxRestoreSignature.Location = new System.Drawing.Point(49, 196);
            this.ckbxRestoreSignature.Name = "ckbxRestoreSignature";
            this.ckbxRestoreSignature.Size = new System.Drawing.Size(181, 19);
            this.ckbxRestoreSignature.TabIndex = 6;
            this.ckbxRestoreSignature.Text = "*Restore &original disk signature";
            // 
            // rbtnPrimary
            // 
            this.rbtnPrimary.AutoSize = true;
            this.rbtnPrimary.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rbtnPrimary.Location = new System.Drawing.Point(70, 245);
            this.rbtnPrimary.Name = "rbtnPrimary";
            this.rbtnPrimary.Size = new System.Drawing.Size(112, 19);
            this.rbtnPrimary.TabIndex = 7;
            this.rbtnPrimary.Text = "*&Primary partition";
            this.rbtnPrimary.CheckedChanged += new System.EventHandler(this.rbtnPrimary_CheckedChanged);
            // 
            // rbtnLogical
            // 
            this.rbtnLogical.AutoSize = true;
            this.rbtnLogical.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rbtnLogical.Location = new System.Drawing.Point(70, 266);
            this.rbtnLogical.Name = "rbtnLogical";
            this.rbtnLogical.Size = new System.Drawing.Size(110, 19);
            this.rbtnLogical.TabIndex = 8;
            this.rbtnLogical.Text = "*&Logical partition";
            // 
            // lblDriveLetter
            // 
            this.lblDriveLetter.AutoSize = true;
            this.lblDriveLetter.Location = new System.Drawing.Point(28, 294);
            this.lblDriveLetter.Name = "lblDriveLetter";
            this.lblDriveLetter.Size = new System.Drawing.Size(66, 14);
            this.lblDriveLetter.TabIndex = 9;
            this.lblDriveLetter.Text = "*&Drive letter:";
            this.lblDriveLetter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblAdvOptions
            // 
            this.lblAdvOptions.AutoSize = true;
            this.lblAdvOptions.Location = new System.Drawing.Point(28, 147);
            this.lblAdvOptions.Name = "lblAdvOptions";
            this.lblAdvOptions.Size = new System.Drawing.Size(96, 14);
            this.lblAdvOptions.TabIndex = 10;
            this.lblAdvOptions.Text = "*Advance options:";
            this.lblAdvOptions.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbxDriveLetter
            // 
            this.cbxDriveLetter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxDriveLetter.FormattingEnabled = true;
            this.cbxDriveLetter.Location = new System.Drawing.Point(130, 290);
            this.cbxDriveLetter.Name = "cbxDriveLetter";
            this.cbxDriveLetter.Size = new System.Drawing.Size(112, 22);
            this.cbxDriveLetter.TabIndex = 12;
            // 
            // lblSelectOptions
            // 
            this.lblSelectOptions.AutoSize = true;
            this.lblSelectOptions.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblSelectOptions.Location = new System.Drawing.Point(14, 14);
            this.lblSelectOptions.Name = "lblSelectOptions";
            this.lblSelectOptions.Size = new System.Drawing.Size(171, 14);
            this.lblSelectOptions.TabIndex = 13;
            this.lblSelectOptions.Text = "*Select the restore options to use:";
            this.lblSelectOptions.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // nupdnResizeFill
            // 
            this.nupdnResizeFill.Enabled = false;
            this.nupdnResizeFill.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nupdnResizeFill.Location = new System.Drawing.Point(122, 116);
            this.nupdnResizeFill.Name = "nupdnResizeFill";
            this.nupdnResizeFill.Size = new System.Drawing.Size(85, 20);
            this.nupdnResizeFill.TabIndex = 14;
            this.nupdnResizeFill.Validating += new System.ComponentModel.CancelEventHandler(this.nupdnResizeFill_Validating);
            // 
            // lblSize
            // 
            this.lblSize.AutoSize = true;
            this.lblSize.Location = new System.Drawing.Point(42, 119);
            this.lblSize.Name = "lblSize";
            this.lblSize.Size = new System.Drawing.Size(61, 14);
            this.lblSize.TabIndex = 16;
            this.lblSize.Text = "*Size (MB):";
            // 
            // WizPageRestoreOptions
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.lblSize);
            this.Controls.Add(this.nupdnResizeFill);
            this.Controls.Add(this.lblSelectOptions);
            this.Controls.Add(this.cbxDriveLetter);
            this.Controls.Add(this.lblAdvOptions);
            this.Controls.Add(this.lblDriveLetter);
            this.Controls.Add(this.rbtnLogical);
            this.Controls.Add(this.rbtnPrimary);
            this.Controls.Add(this.ckbxRestoreSignature);
            this.Controls.Add(this.ckbxSetActive);
            this.Controls.Add(this.ckbxFillDestination);
            this.Controls.Add(this.ckbxCheckForErrors);
            this.Controls.Add(this.ckbxPreVerify);
            this.Controls.Add(this.lblPartitionType);
            this.HeaderDescription = "*Select the events that will automatically create a recovery point.";
            this.HeaderTitle = "*Event Driven Incrementals";
            this.Name = "WizPageRestoreOptions";
            this.Size = new System.Drawing.Size(382, 334);
            this.nupdnResizeFill.EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
