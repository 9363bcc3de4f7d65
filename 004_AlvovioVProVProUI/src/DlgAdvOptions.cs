/*
 * Shows and edits the advanced options of one image job: span size, smart sector copying, bad
 * sector handling, full VSS backup, and a password with an optional AES level. The constructors
 * build the controls and load localized text, and the copy-operation constructor also hides the
 * image-only options. The Load handler reads the job into the controls, and the check-box handlers
 * keep dependent controls enabled or disabled. OK validates the input and writes it back into the
 * same ImageJob object, resetting DialogResult to keep the dialog open when anything is invalid.
 * The newPassword flag, shared by the load, key and text handlers, tells stored password text from
 * user input.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using Alvovio.UI.Controls;
using Alvovio.UI.Forms;
using VProObj;
using VProAuto;
using Alvovio.Resources;

namespace Alvovio.VPro.VProUI
{
    public class DlgAdvOptions : Alvovio.UI.Forms.BaseDialog
    {
        /// <summary>
        /// Compared with imgJob.ID: a job with this ID hides the image-only check boxes in Load and
        /// opens the copy help topic from the link.
        /// </summary>
        public const string ARCHIVE_ID = "archive";

        private ImageJob imgJob;
        /// <summary>
        /// Set by any text change in either password box and reset at the end of Load. While false,
        /// the boxes still hold the stored value, so the first keystroke clears them and OK leaves
        /// the job's password untouched.
        /// </summary>
        private bool newPassword;
        private IProtectorAuto m_Protector;
        /// <summary>
        /// Set in Load when the job already spans and has offsite copy locations; OK then asks
        /// before letting spanning be turned off.
        /// </summary>
        private bool forceSpan;
        /// <summary>
        /// When true, encryption is forced off on load and the AES check box stays disabled
        /// whatever the password box says.
        /// </summary>
        private bool m_bIsDedupeLocation = false;
        private bool m_isCopyOperation = false;

        private System.ComponentModel.IContainer components = null;
        private SymButton btnCancel;
        private SymButton btnOk;
        private CheckBox ckbxDisableSSCopy;
        private CheckBox ckbxIgnoreBadSectors;
        private CheckBox ckbxDivideImage;
        private Label lblFileSize;
        private ComboBox cbxFileSize;
        private GroupBox gbSecurityOpts;
        private CheckBox ckbxUsePassword;
        private Label lblPassword;
        private TextBox tbPassword;
        private TextBox tbConfirmPassword;
        private Label lblConfirmPassword;
        private CheckBox ckbxUseEncryption;
        private ComboBox cbxEncryptionType;
        private CheckBox ckbxVssBackup;
        private LinkLabel m_llTellMeMore;

        /// <summary>
        /// Indexed by cbxEncryptionType.SelectedIndex: index 0 needs 8 characters, 1 needs 16 and 2
        /// needs 32, so a 20-character password is refused for the third item.
        /// </summary>
        private int[] A_ENC_PWD_LENGTHS = new int[] { 8, 16, 32 };  // must keep in line with eIMAGE_ENCRYPTION

        /// <summary>
        /// Leaves m_Protector null and m_isCopyOperation false and skips SetupControls, so every
        /// option stays visible.
        /// </summary>
        public DlgAdvOptions(ImageJob imgJob)
        {
            InitializeComponent();
            LoadStrings();
            this.imgJob = imgJob;
        }

        /// <summary>
        /// SetupControls must follow InitializeComponent because it reads the designer positions of
        /// the controls it moves.
        /// </summary>
        public DlgAdvOptions(ImageJob imgJob, IProtectorAuto protector, bool isCopyOperation)
        {
            InitializeComponent();
            LoadStrings();
            this.imgJob = imgJob;
            m_Protector = protector;
            m_isCopyOperation = isCopyOperation;
            SetupControls();
        }

        /// <summary>
        /// All texts come from LoadStrings, which both constructors call, so this override adds
        /// nothing.
        /// </summary>
        public override void LocalizeText()
        {
            // do nothing
        }
        /// <summary>
        /// The encryption items are added in the order standard, medium, high; Load, btnOk_Click
        /// and A_ENC_PWD_LENGTHS all rely on that index order.
        /// </summary>
        private void LoadStrings()
        {
            this.Text = Alvovio.Resources.StringTable.GetString("TITLE_WINDOW_ADVANCED_OPTIONS");
            btnOk.Text = Alvovio.Resources.StringTable.GetString("BUTTON_OK");
            btnCancel.Text = Alvovio.Resources.StringTable.GetString("BUTTON_CANCEL");

            gbSecurityOpts.Text = Alvovio.Resources.StringTable.GetString("LABEL_ADVANCEDOPTIONS_SECURITY_OPTIONS");
            ckbxUsePassword.Text = Alvovio.Resources.StringTable.GetString("CB_ADVANCEDOPTIONS_USEPASSWORD");
            lblPassword.Text = Alvovio.Resources.StringTable.GetString("LABEL_PASSWORD");
            lblConfirmPassword.Text = Alvovio.Resources.StringTable.GetString("LABEL_ADVANCEDOPTIONS_CONFIRMPASSWORD");
            ckbxUseEncryption.Text = Alvovio.Resources.StringTable.GetString("CB_ADVANCEDOPTIONS_ENCRYPT");
            cbxEncryptionType.Items.Add(StringTable.GetString("IMAGE_ENCRYPTION_STANDARD"));
            cbxEncryptionType.Items.Add(StringTable.GetString("IMAGE_ENCRYPTION_MEDIUM"));
            cbxEncryptionType.Items.Add(StringTable.GetString("IMAGE_ENCRYPTION_HIGH"));

            ckbxDivideImage.Text = Alvovio.Resources.StringTable.GetString("CB_CREATEIMAGE_OPTIONS_SPANIMAGE");
            lblFileSize.Text = Alvovio.Resources.StringTable.GetString("LABEL_CREATEIMAGE_OPTIONS_SPANIMAGESIZE");

            ckbxIgnoreBadSectors.Text = Alvovio.Resources.StringTable.GetString("CB_ADVANCEDOPTIONS_BADSECTORS");
            ckbxDisableSSCopy.Text = Alvovio.Resources.StringTable.GetString("CB_OPTIONS_SMARTSECTOR");
            ckbxVssBackup.Text = Alvovio.Resources.StringTable.GetString("CB_OPTIONS_PERFORM_FULL_VSS_BACKUP");

            m_llTellMeMore.Text = StringTable.GetString("CW_SELECT_TELL_ME_MORE_LINK");

            ControlAligner aligner = new ControlAligner();
            aligner.AddControls(lblFileSize, cbxFileSize);
            aligner.LayoutColumn2(false);

        }

        /// <summary>
        /// Runs once from the copy-operation constructor, before Load.
        /// </summary>
        private void SetupControls()
        {
            if (m_isCopyOperation)
            {
                ckbxDisableSSCopy.Visible = false;
                ckbxIgnoreBadSectors.Visible = false;
                ckbxVssBackup.Visible = false;

                // With the designer positions the group box sits at 146 and the first check box at
                // 68, so diff is 78. The group box moves up to 68, the link moves from 347 to 269
                // and the dialog shrinks by 78, closing the gap left by the three hidden boxes.
                int diff = gbSecurityOpts.Top - ckbxDisableSSCopy.Top;
                gbSecurityOpts.Top = ckbxDisableSSCopy.Top;
                m_llTellMeMore.Top -= diff;
                Height -= diff;
            }
        }

        /// <summary>
        /// Fills the controls from imgJob. A null job skips straight to the enable handlers,
        /// leaving the controls at their designer state.
        /// </summary>
        private void dlgAdvOptions_Load(object sender, EventArgs e)
        {
            try
            {
                if (imgJob != null)
                {
                    // technically we should be checking if any of the destintions
                    // are dedupe locations, however with the way the UI currently is,
                    // there will only be at most one destination per image job.
                    IImageLocation imageLocation = ProtectorUtils.GetBackupLocationObject(imgJob);
                    // The location is also used below to test for an optical destination.
                    m_bIsDedupeLocation = VProUtils.IsDedupeLocation(imageLocation);
                    if (m_bIsDedupeLocation)
                    {
                        // The job's encryption is cleared before it is read into the controls, so
                        // the AES check box loads unchecked.
                        imgJob.Encryption = eIMAGE_ENCRYPTION.E_IMAGE_ENCRYPTION_NONE;
                        ckbxUseEncryption.Enabled = false;
                    }

                    ckbxDisableSSCopy.Checked = !imgJob.SmartSector;
                    ckbxIgnoreBadSectors.Checked = imgJob.SkipBadSectors;

                    // do password stuff
                    ckbxUsePassword.Checked = imgJob.Encryption == eIMAGE_ENCRYPTION.E_IMAGE_ENCRYPTION_BADPASSWORD
                        || (imgJob.EncryptedPassword != null && imgJob.EncryptedPassword.Length != 0);
                    // Both boxes get the same stored text so they match unless the user edits
                    // them.
                    tbPassword.Text = tbConfirmPassword.Text = imgJob.EncryptedPassword;

                    // None and password-only both show the first item. Any other level is shown at
                    // its enum value minus one, the same mapping btnOk_Click compares against.
                    cbxEncryptionType.SelectedIndex = (imgJob.Encryption == eIMAGE_ENCRYPTION.E_IMAGE_ENCRYPTION_NONE
                        || imgJob.Encryption == eIMAGE_ENCRYPTION.E_IMAGE_ENCRYPTION_BADPASSWORD)
                            ? 0 : (int)imgJob.Encryption - 1;
                    ckbxUseEncryption.Checked = imgJob.Encryption != eIMAGE_ENCRYPTION.E_IMAGE_ENCRYPTION_NONE
                        && imgJob.Encryption != eIMAGE_ENCRYPTION.E_IMAGE_ENCRYPTION_BADPASSWORD;

                    IImageJob5 imgj5 = imgJob as IImageJob5;
                    // Only the full VSS type checks the box; OK writes back the read-writer type
                    // when it is unchecked.
                    ckbxVssBackup.Checked = imgj5.VssBackupType == eVSSBACKUP_TYPE.VSSBACKUP_TYPE_FULLVSSBACKUP;
 
                    // Stays true for a job that has neither volumes nor the archive ID.
                    bool bIsVolumeJob = true;
                    // Check the image job type
                    object[] volumes = imgJob.Volumes;
                    // A job with volumes can span unless its destination is an OpticalLocation.
                    if (volumes != null && volumes.Length > 0) 
                    { 
                        // Only enable if not optical location
                        bIsVolumeJob = !(imageLocation is OpticalLocation); 
                    } 
                    else if (imgJob.ID.Equals(DlgAdvOptions.ARCHIVE_ID))
                    {
                        // For the archive job, spanning follows the job's Enabled flag, and the
                        // smart sector, bad sector and VSS boxes are hidden.
                        bIsVolumeJob = imgJob.Enabled;
                        ckbxDisableSSCopy.Visible = false;
                        ckbxIgnoreBadSectors.Visible = false;
                        ckbxVssBackup.Visible = false;

                        // Same layout shift as in SetupControls, pulling the security group up
                        // into the space of the hidden check boxes.
                        int diff = gbSecurityOpts.Top - ckbxDisableSSCopy.Top;
                        gbSecurityOpts.Top = ckbxDisableSSCopy.Top;
                        m_llTellMeMore.Top -= diff;
                        Height -= diff;
                    }
                    // Disable (but still visible) for raw image jobs and
                    // somewhat for OpticalLocation
                    // This should happen for any raw image job, but we can directly
                    // look at the raw image job member because this method is only 
                    // called (at this time) for advanced options from the backup 
                    // preferences window
                    ckbxDivideImage.Enabled = cbxFileSize.Enabled = lblFileSize.Enabled =
                        bIsVolumeJob;
                    if (bIsVolumeJob)
                    {
                        IImageJob5 j5 = imgJob as IImageJob5;
                        object[] cloudLocs = j5.OffsiteCopyLocations as object[];
                        // True only when a span size above zero is already stored and at least one
                        // offsite copy location exists.
                        forceSpan = (imgJob.SpanSizeMB > 0 && cloudLocs != null
                            && cloudLocs.Length > 0);

                        // With no stored span size the box is unchecked and the list shows its
                        // third item, 640.
                        ckbxDivideImage.Checked = imgJob.SpanSizeMB != 0;
                        if (imgJob.SpanSizeMB != 0)
                            cbxFileSize.Text = imgJob.SpanSizeMB.ToString();
                        else
                            cbxFileSize.SelectedIndex = 2;
                    }
                }

                // set up control enables
                ckbxUsePassword_CheckedChanged(null, null);
                // Calling the handlers directly syncs enables even when no Checked value changed.
                // This call also re-derives the file size controls' Enabled from the divide check
                // box, replacing the value set from bIsVolumeJob.
                ckbxDivideImage_CheckedChanged(null, null);
                // Must come after the password boxes are filled, because filling them fires
                // TextChanged and sets the flag.
                newPassword = false;
            }

            catch (Exception ex)
            {
                // Any failure while reading the job is shown as an error, and the dialog stays
                // open with whatever controls were already filled.
                Result result = new Result("ERR_IMAGEJOB_PROPERTIES");
                VProUtils.ShowErrorMessage(this.Handle, this.Text, result, ex.Message, VProUtils.MessageFlags.Error);
            }
        }

        private void ckbxUsePassword_CheckedChanged(object sender, EventArgs e)
        {
            lblPassword.Enabled = lblConfirmPassword.Enabled = tbPassword.Enabled =
                tbConfirmPassword.Enabled = ckbxUsePassword.Checked;
            // Dedupe locations keep the AES box disabled even with a password.
            ckbxUseEncryption.Enabled = ckbxUsePassword.Checked && !m_bIsDedupeLocation;
            // Chained so the encryption combo box follows the new Enabled state of the AES box.
            ckbxUseEncryption_CheckedChanged(sender, e);
            if (ckbxUsePassword.Checked)
                tbPassword.Focus();     // make this the default
        }

        /// <summary>
        /// Selecting the whole text on entry lets typing replace the masked stored password.
        /// </summary>
        private void tbPassword_Enter(object sender, EventArgs e)
        {
            TextBox tb = sender as TextBox;
            if (tb != null)
                tb.SelectAll();
        }

        /// <summary>
        /// Clearing sets Text, which fires TextChanged and sets newPassword, so only the first
        /// keystroke after load clears both boxes.
        /// </summary>
        private void tbPassword_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!newPassword)
                tbPassword.Text = tbConfirmPassword.Text = "";
        }

        private void tbPassword_TextChanged(object sender, EventArgs e)
        {
            newPassword = true;
        }

        private void ckbxUseEncryption_CheckedChanged(object sender, EventArgs e)
        {
            // Needs both Enabled and Checked, so a disabled but checked AES box still disables the
            // combo box.
            cbxEncryptionType.Enabled = ckbxUseEncryption.Enabled && ckbxUseEncryption.Checked;
        }

        /// <summary>
        /// Widens the drop-down list to the widest item text plus the vertical scroll bar width,
        /// then adds the width of one "0" as margin.
        /// </summary>
        private void cbxEncryptionType_DropDown(object sender, EventArgs e)
        {
            System.Drawing.Graphics g = this.CreateGraphics();
            int vertScrollBarWidth = SystemInformation.VerticalScrollBarWidth;
            int maxWidth = 0;
            int thisWidth = 0;

            foreach (object item in cbxEncryptionType.Items)
            {
                System.Drawing.SizeF size = g.MeasureString(item.ToString(), cbxEncryptionType.Font);
                thisWidth = (int)size.Width + vertScrollBarWidth;
                maxWidth = (thisWidth > maxWidth) ? thisWidth : maxWidth;
            }

            maxWidth += (int)g.MeasureString("0", cbxEncryptionType.Font).Width;
            cbxEncryptionType.DropDownWidth = maxWidth;

            g.Dispose();
        }

        /// <summary>
        /// The file size label and list follow the divide check box.
        /// </summary>
        private void ckbxDivideImage_CheckedChanged(object sender, EventArgs e)
        {
            cbxFileSize.Enabled = lblFileSize.Enabled = ckbxDivideImage.Checked;
        }

        /// <summary>
        /// Typed characters other than digits and control keys such as backspace are swallowed;
        /// btnOk_Click still validates the text.
        /// </summary>
        private void cbxFileSize_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar))
            {
                e.Handled = true;
            }
        }
        private void TellMeMore_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The archive job opens the copy help topic; every other job opens the backup options
            // topic.
            if (imgJob.ID.Equals(DlgAdvOptions.ARCHIVE_ID))
            {
                ProtectorUtils.DisplayHelp("CopyRecoveryPoint.htm");
            }
            else
            {
                ProtectorUtils.DisplayHelp("BackupAdvancedOptions.htm");
            }
        }

        /// <summary>
        /// Each failed check focuses the offending control, shows an error and sets DialogResult to
        /// None, which stops the OK button's DialogResult from closing the dialog.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // update settings, focusing and showing error if any invalid data found
            Result result = new Result("ERR_UPDATING_SETTINGS");

            // update the span size in MB first, if checked, in case we need to 
            // correct the setting based on the media selected in media selection
            // window
            int newSpanSizeMB = 0;
            if (this.ckbxDivideImage.Checked)
            {
                bool bValid = false;
                int spanSize;
                // Three to five digits, matching the combo box's MaxLength of 5. "99" fails the
                // pattern, while "099" passes it but converts to 99 and fails the 100 to 99999
                // range.
                Regex reValidSpan = new Regex(@"^[0-9]{3,5}$");

                if (reValidSpan.IsMatch(cbxFileSize.Text))
                {
                    spanSize = Convert.ToInt32(cbxFileSize.Text, 10);
                    if (spanSize >= 100 && spanSize <= 99999)
                    {
                        newSpanSizeMB = spanSize;
                        bValid = true;
                    }
                }

                if (!bValid)
                {
                    cbxFileSize.Focus();
                    AlertDialog.ShowError( this.Text,
                    StringTable.Format("ERR_NUMBER_NOT_IN_RANGE",
                            100,
                            99999),
                            this);
                    // None keeps the dialog open with the span size still unsaved.
                    DialogResult = DialogResult.None;
                    return;
                }
            }
            else if ( forceSpan &&
                    AlertDialog.Show(
                    StringTable.GetString("WARN_OFFSITE_MAY_NEED_SPANNING"),
                    this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button1) == DialogResult.Yes )
            {
                // Yes returns to the dialog so the user can turn spanning back on; No continues
                // with a span size of 0.
                ckbxDivideImage.Focus();
                DialogResult = DialogResult.None;
                return;
            }


            // These four values are written before the password checks, so a password error that
            // keeps the dialog open still leaves them on the job.
            imgJob.SpanSizeMB = newSpanSizeMB;
            imgJob.SmartSector =  !ckbxDisableSSCopy.Checked;
            imgJob.SkipBadSectors = ckbxIgnoreBadSectors.Checked;
            IImageJob5 imgj5 = imgJob as IImageJob5;
            if ( ckbxVssBackup.Checked )
            {
                imgj5.VssBackupType = eVSSBACKUP_TYPE.VSSBACKUP_TYPE_FULLVSSBACKUP;
            }
            else
            {
                imgj5.VssBackupType = eVSSBACKUP_TYPE.VSSBACKUP_TYPE_READWRITER;
            }

            if (ckbxUsePassword.Checked)
            {
                // validate and set password
                if (tbPassword.Text.Length == 0)
                {
                    tbPassword.Focus();
                    AlertDialog.ShowError(this.Text, StringTable.GetString("ERR_PASSWORD_REQUIRED"), this);
                    DialogResult = DialogResult.None;
                    return;
                }

                // The match is checked only for a changed password; the stored text loaded into
                // both boxes is not compared.
                if (newPassword)
                {
                    // password has changed
                    if (newPassword && tbPassword.Text != tbConfirmPassword.Text)
                    {
                        tbPassword.Focus();
                        AlertDialog.ShowError(this.Text, StringTable.GetString("ERR_PASSWORD_MISMATCH"), this);
                        DialogResult = DialogResult.None;
                        return;
                    }
                }

                // A new password counts as password-only. The encryption step below writes it
                // and may then raise it to an AES level.
                eIMAGE_ENCRYPTION oldEncryption = newPassword
                    ? eIMAGE_ENCRYPTION.E_IMAGE_ENCRYPTION_BADPASSWORD : imgJob.Encryption;

                // if encryption settings may have changed, validate and set up
                bool bSetAdvOptions = newPassword;
                // Example: the job loaded at index 2 and the user picks index 1 without a new
                // password, so the indices differ and the settings are rewritten.
                if (ckbxUseEncryption.Checked)
                {
                    if (oldEncryption == eIMAGE_ENCRYPTION.E_IMAGE_ENCRYPTION_NONE 
                        || oldEncryption == eIMAGE_ENCRYPTION.E_IMAGE_ENCRYPTION_BADPASSWORD)
                        bSetAdvOptions = true;
                    else if ((int)oldEncryption - 1 != cbxEncryptionType.SelectedIndex)
                        bSetAdvOptions = true;
                }
                // no encryption option selected
                else
                {
                    // previously encryption type was not none or bad password, so
                    // it was changed
                    if (oldEncryption != eIMAGE_ENCRYPTION.E_IMAGE_ENCRYPTION_NONE 
                        && oldEncryption != eIMAGE_ENCRYPTION.E_IMAGE_ENCRYPTION_BADPASSWORD)
                        bSetAdvOptions = true;
                }

                // Nothing is written when the password is unchanged and the AES choice and level
                // match what was loaded.
                if (bSetAdvOptions)
                {
                    // no encryption option selected
                    if (! ckbxUseEncryption.Checked)
                    {
                        // Without a new password only the encryption level drops to password-only
                        // and the stored password is kept.
                        if (newPassword)
                            imgJob.Password = tbPassword.Text;
                        imgJob.Encryption = eIMAGE_ENCRYPTION.E_IMAGE_ENCRYPTION_BADPASSWORD;
                    }
                    // new advanced encryption options
                    else
                    {
                        // still too short in case just changed encryption type
                        if (tbPassword.Text.Length < A_ENC_PWD_LENGTHS[cbxEncryptionType.SelectedIndex])
                        {
                            // The length check runs only here, so a password-only job accepts a
                            // password of any nonempty length.
                            tbPassword.Focus();
                            AlertDialog.ShowError(this.Text,
                                StringTable.Format("ERR_PASSWORD_TOOSHORT",
                                    A_ENC_PWD_LENGTHS[cbxEncryptionType.SelectedIndex]),
                                this);
                            DialogResult = DialogResult.None;
                            return;
                        }

                        // An unchanged password is not rewritten, and only the AES level below is
                        // changed.
                        if (newPassword)
                        {
                            imgJob.Password = tbPassword.Text;
                            // A new password first marks the job as password-only before the
                            // AES level is set.
                            imgJob.Encryption = eIMAGE_ENCRYPTION.E_IMAGE_ENCRYPTION_BADPASSWORD;
                        }

                        // Index 1 is medium and 2 is high; any other index, including 0, gives
                        // standard AES.
                        if (cbxEncryptionType.SelectedIndex == 1)
                            imgJob.Encryption = eIMAGE_ENCRYPTION.E_IMAGE_ENCRYPTION_AES_MEDIUM;
                        else if (cbxEncryptionType.SelectedIndex == 2)
                            imgJob.Encryption = eIMAGE_ENCRYPTION.E_IMAGE_ENCRYPTION_AES_HIGH;
                        else
                            imgJob.Encryption = eIMAGE_ENCRYPTION.E_IMAGE_ENCRYPTION_AES;
                    }
                }
            } // password checkbox was checked
            else
            {
                // remove encryption
                imgJob.Encryption = eIMAGE_ENCRYPTION.E_IMAGE_ENCRYPTION_NONE;
                // Turning off the password check box clears both the encryption level and the
                // stored password.
                imgJob.Password = null;
            }
        }

        /// <summary>
        /// Disposes the designer container when it exists, then lets the base dialog release its
        /// own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places the controls and wires their events. Both password boxes share the
        /// same Enter, KeyPress and TextChanged handlers, and the encryption list is a
        /// DropDownList, so SelectedIndex is its only input. The design-time texts are overwritten
        /// by LoadStrings, which runs after this.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new Alvovio.UI.Controls.SymButton();
            this.btnOk = new Alvovio.UI.Controls.SymButton();
            this.ckbxDisableSSCopy = new System.Windows.Forms.CheckBox();
            this.ckbxIgnoreBadSectors = new System.Windows.Forms.CheckBox();
            this.ckbxDivideImage = new System.Windows.Forms.CheckBox();
            this.lblFileSize = new System.Windows.Forms.Label();
            this.cbxFileSize = new System.Windows.Forms.ComboBox();
            this.gbSecurityOpts = new System.Windows.Forms.GroupBox();
            this.cbxEncryptionType = new System.Windows.Forms.ComboBox();
            this.ckbxUseEncryption = new System.Windows.Forms.CheckBox();
            this.tbConfirmPassword = new System.Windows.Forms.TextBox();
            this.lblConfirmPassword = new System.Windows.Forms.Label();
            this.tbPassword = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.ckbxUsePassword = new System.Windows.Forms.CheckBox();
            this.ckbxVssBackup = new System.Windows.Forms.CheckBox();
            this.m_llTellMeMore = new System.Windows.Forms.LinkLabel();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.gbSecurityOpts.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.btnOk);
            this.BaseButtonBar.Controls.Add(this.btnCancel);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 368);
            this.BaseButtonBar.Size = new System.Drawing.Size(383, 40);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_llTellMeMore);
            this.ContentArea.Controls.Add(this.ckbxVssBackup);
            this.ContentArea.Controls.Add(this.gbSecurityOpts);
            this.ContentArea.Controls.Add(this.cbxFileSize);
            this.ContentArea.Controls.Add(this.lblFileSize);
            this.ContentArea.Controls.Add(this.ckbxDivideImage);
            this.ContentArea.Controls.Add(this.ckbxIgnoreBadSectors);
            this.ContentArea.Controls.Add(this.ckbxDisableSSCopy);
            this.ContentArea.Size = new System.Drawing.Size(383, 368);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.btnCancel, true);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(299, 10);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 102;
            this.btnCancel.Text = "*&Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.btnOk, true);
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(217, 10);
            this.btnOk.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 101;
            this.btnOk.Text = "*&OK";
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // ckbxDisableSSCopy
            // 
            this.ckbxDisableSSCopy.AutoSize = true;
            this.ckbxDisableSSCopy.Location = new System.Drawing.Point(12, 68);
            this.ckbxDisableSSCopy.Name = "ckbxDisableSSCopy";
            this.ckbxDisableSSCopy.Size = new System.Drawing.Size(169, 17);
            this.ckbxDisableSSCopy.TabIndex = 3;
            this.ckbxDisableSSCopy.Text = "*Disable Smart Sector copying";
            // 
            // ckbxIgnoreBadSectors
            // 
            this.ckbxIgnoreBadSectors.AutoSize = true;
            this.ckbxIgnoreBadSectors.Location = new System.Drawing.Point(12, 93);
            this.ckbxIgnoreBadSectors.Name = "ckbxIgnoreBadSectors";
            this.ckbxIgnoreBadSectors.Size = new System.Drawing.Size(176, 17);
            this.ckbxIgnoreBadSectors.TabIndex = 4;
            this.ckbxIgnoreBadSectors.Text = "*Ignore bad sectors during copy";
            // 
            // ckbxDivideImage
            // 
            this.ckbxDivideImage.AutoSize = true;
            this.ckbxDivideImage.Location = new System.Drawing.Point(12, 15);
            this.ckbxDivideImage.Name = "ckbxDivideImage";
            this.ckbxDivideImage.Size = new System.Drawing.Size(230, 17);
            this.ckbxDivideImage.TabIndex = 0;
            this.ckbxDivideImage.Text = "*Divide into smaller files to simplify archiving";
            this.ckbxDivideImage.CheckedChanged += new System.EventHandler(this.ckbxDivideImage_CheckedChanged);
            // 
            // lblFileSize
            // 
            this.lblFileSize.AutoSize = true;
            this.lblFileSize.Location = new System.Drawing.Point(26, 42);
            this.lblFileSize.Name = "lblFileSize";
            this.lblFileSize.Size = new System.Drawing.Size(76, 13);
            this.lblFileSize.TabIndex = 1;
            this.lblFileSize.Text = "*File size (MB):";
            // 
            // cbxFileSize
            // 
            this.cbxFileSize.FormattingEnabled = true;
            this.cbxFileSize.Items.AddRange(new object[] {
            "100",
            "250",
            "640",
            "650",
            "700",
            "1024",
            "2048",
            "3857",
            "4589",
            "5078",
            "9180"});
            this.cbxFileSize.Location = new System.Drawing.Point(152, 38);
            this.cbxFileSize.MaxLength = 5;
            this.cbxFileSize.Name = "cbxFileSize";
            this.cbxFileSize.Size = new System.Drawing.Size(69, 21);
            this.cbxFileSize.TabIndex = 2;
            this.cbxFileSize.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cbxFileSize_KeyPress);
            // 
            // gbSecurityOpts
            // 
            this.gbSecurityOpts.Controls.Add(this.cbxEncryptionType);
            this.gbSecurityOpts.Controls.Add(this.ckbxUseEncryption);
            this.gbSecurityOpts.Controls.Add(this.tbConfirmPassword);
            this.gbSecurityOpts.Controls.Add(this.lblConfirmPassword);
            this.gbSecurityOpts.Controls.Add(this.tbPassword);
            this.gbSecurityOpts.Controls.Add(this.lblPassword);
            this.gbSecurityOpts.Controls.Add(this.ckbxUsePassword);
            this.gbSecurityOpts.Location = new System.Drawing.Point(12, 146);
            this.gbSecurityOpts.Name = "gbSecurityOpts";
            this.gbSecurityOpts.Size = new System.Drawing.Size(356, 197);
            this.gbSecurityOpts.TabIndex = 6;
            this.gbSecurityOpts.TabStop = false;
            this.gbSecurityOpts.Text = "*Security options";
            // 
            // cbxEncryptionType
            // 
            this.cbxEncryptionType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxEncryptionType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxEncryptionType.FormattingEnabled = true;
            this.cbxEncryptionType.Location = new System.Drawing.Point(49, 159);
            this.cbxEncryptionType.Name = "cbxEncryptionType";
            this.cbxEncryptionType.Size = new System.Drawing.Size(286, 21);
            this.cbxEncryptionType.TabIndex = 6;
            this.cbxEncryptionType.DropDown += new System.EventHandler(this.cbxEncryptionType_DropDown);
            // 
            // ckbxUseEncryption
            // 
            this.ckbxUseEncryption.AutoSize = true;
            this.ckbxUseEncryption.Location = new System.Drawing.Point(35, 136);
            this.ckbxUseEncryption.Name = "ckbxUseEncryption";
            this.ckbxUseEncryption.Size = new System.Drawing.Size(125, 17);
            this.ckbxUseEncryption.TabIndex = 5;
            this.ckbxUseEncryption.Text = "*Use AES encryption";
            this.ckbxUseEncryption.CheckedChanged += new System.EventHandler(this.ckbxUseEncryption_CheckedChanged);
            // 
            // tbConfirmPassword
            // 
            this.tbConfirmPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tbConfirmPassword.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.tbConfirmPassword.Location = new System.Drawing.Point(35, 104);
            this.tbConfirmPassword.MaxLength = 64;
            this.tbConfirmPassword.Name = "tbConfirmPassword";
            this.tbConfirmPassword.PasswordChar = '*';
            this.tbConfirmPassword.Size = new System.Drawing.Size(300, 20);
            this.tbConfirmPassword.TabIndex = 4;
            this.tbConfirmPassword.TextChanged += new System.EventHandler(this.tbPassword_TextChanged);
            this.tbConfirmPassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbPassword_KeyPress);
            this.tbConfirmPassword.Enter += new System.EventHandler(this.tbPassword_Enter);
            // 
            // lblConfirmPassword
            // 
            this.lblConfirmPassword.AutoSize = true;
            this.lblConfirmPassword.Location = new System.Drawing.Point(35, 87);
            this.lblConfirmPassword.Name = "lblConfirmPassword";
            this.lblConfirmPassword.Size = new System.Drawing.Size(97, 13);
            this.lblConfirmPassword.TabIndex = 3;
            this.lblConfirmPassword.Text = "*Confirm password:";
            // 
            // tbPassword
            // 
            this.tbPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tbPassword.Location = new System.Drawing.Point(35, 62);
            this.tbPassword.MaxLength = 64;
            this.tbPassword.Name = "tbPassword";
            this.tbPassword.PasswordChar = '*';
            this.tbPassword.Size = new System.Drawing.Size(300, 20);
            this.tbPassword.TabIndex = 2;
            this.tbPassword.TextChanged += new System.EventHandler(this.tbPassword_TextChanged);
            this.tbPassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbPassword_KeyPress);
            this.tbPassword.Enter += new System.EventHandler(this.tbPassword_Enter);
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(35, 45);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(60, 13);
            this.lblPassword.TabIndex = 1;
            this.lblPassword.Text = "*Password:";
            // 
            // ckbxUsePassword
            // 
            this.ckbxUsePassword.AutoSize = true;
            this.ckbxUsePassword.Location = new System.Drawing.Point(19, 23);
            this.ckbxUsePassword.Name = "ckbxUsePassword";
            this.ckbxUsePassword.Size = new System.Drawing.Size(97, 17);
            this.ckbxUsePassword.TabIndex = 0;
            this.ckbxUsePassword.Text = "*Use password";
            this.ckbxUsePassword.CheckedChanged += new System.EventHandler(this.ckbxUsePassword_CheckedChanged);
            // 
            // ckbxVssBackup
            // 
            this.ckbxVssBackup.AutoSize = true;
            this.ckbxVssBackup.Location = new System.Drawing.Point(12, 118);
            this.ckbxVssBackup.Name = "ckbxVssBackup";
            this.ckbxVssBackup.Size = new System.Drawing.Size(145, 17);
            this.ckbxVssBackup.TabIndex = 5;
            this.ckbxVssBackup.Text = "*Perform full VSS backup";
            // 
            // m_llTellMeMore
            // 
            this.m_llTellMeMore.AutoSize = true;
            this.m_llTellMeMore.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.m_llTellMeMore.Location = new System.Drawing.Point(12, 347);
            this.m_llTellMeMore.Name = "m_llTellMeMore";
            this.m_llTellMeMore.Size = new System.Drawing.Size(80, 13);
            this.m_llTellMeMore.TabIndex = 7;
            this.m_llTellMeMore.TabStop = true;
            this.m_llTellMeMore.Text = "*Tell me more...";
            this.m_llTellMeMore.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.TellMeMore_LinkClicked);
            // 
            // DlgAdvOptions
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(383, 408);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(1000, 440);
            this.MinimizeBox = false;
            this.Name = "DlgAdvOptions";
            this.Text = "*Advanced options";
            this.Load += new System.EventHandler(this.dlgAdvOptions_Load);
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            this.gbSecurityOpts.ResumeLayout(false);
            this.gbSecurityOpts.PerformLayout();
            this.ResumeLayout(false);
        }

    }
}
