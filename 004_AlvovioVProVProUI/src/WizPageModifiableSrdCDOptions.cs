/*
 * Wizard page that collects where a custom recovery disk is written: a CD/DVD or USB drive picked
 * from a list, an ISO file path, a disk label, and whether to skip the later customization pages.
 * Activate clears the output settings on the parent WizardModifiableSrd. While the drive list is
 * still empty, it fills the list from the wizard's m_SreApiWrapper.WritableMedia and keeps
 * disqualified drives behind a link that opens a separate dialog. The checkbox and selection
 * handlers keep Next enabled while at least one output can be produced. Next runs the validations
 * in a fixed order, and any failure keeps the user on the page. Only after every check passes does
 * it write the choices into m_wizardSettings.WritableDeviceOptions and show or hide the follow-on
 * pages.
 */
namespace Alvovio.VPro.VProUI
{
    #region <<Using Directives>>

    using System;
    using System.IO;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;

    using Alvovio.UI.Forms;
    using Alvovio.Resources;
    using Alvovio.UI.Controls;
    using Alvovio.VPro.VProUI.Properties;
    using System.Collections.Generic;
    using System.Text;
    #endregion

    /// <summary>
    /// Relies on WizParent being a WizardModifiableSrd, which Activate casts and stores in
    /// parentWizard; Next and the disqualified-drives link read that field, so they depend on
    /// Activate having run first.
    /// </summary>
    public class WizPageModifiableSrdCDOptions : RandomAccessOrWizardBasePage
    {
        #region <<Constants>>
        /// <summary>
        /// Default space requirement, compared with a drive's FreeSpace or Capacity when the source
        /// is not an .iso file. In the ISO case it is replaced by the file size divided by
        /// UIMainUtils.MB_SIZE, so it is in that same unit.
        /// </summary>
        private const ulong minimumSRDFreeSpace = 650;
        /// <summary>
        /// Compared exactly with WritableMedia.MediaType; Next treats a USB drive of this type as
        /// holding an active bootable image.
        /// </summary>
        const string MEDIA_TYPE_USBHDD = "USB HDD";
        /// <summary>
        /// Compared exactly with WritableMedia.FileSystem to decide whether the 11-byte label limit
        /// applies.
        /// </summary>
        const string FILESYSTEM_FAT32 = "FAT 32";
        /// <summary>
        /// Matched against the lowercased source location to tell an ISO source from a folder or
        /// drive source.
        /// </summary>
        const string ISO_EXTENSION = ".iso";
        #endregion

        #region <<Fields>>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label m_lblDiskLabel;
        private System.Windows.Forms.TextBox m_tbDiskLabel;
        private System.Windows.Forms.GroupBox m_gbCreateRemovableDisk;
        private System.Windows.Forms.Label m_lblSelectRemovableDevice;
        private System.Windows.Forms.CheckBox m_cbCreateMedia;
        private System.Windows.Forms.GroupBox m_gbCreateIso;
        private System.Windows.Forms.CheckBox m_cbCreateIso;
        private System.Windows.Forms.Label m_lblIsoFileName;
        private Alvovio.UI.Controls.SymButton m_btnBrowseForDestination;
        private System.Windows.Forms.TextBox m_tbIsoFileName;
        private System.Windows.Forms.OpenFileDialog m_OpenFileDialog;
        private System.Windows.Forms.ImageList m_SmallImageList;
        private Alvovio.UI.Controls.SymListView m_lvRemovableDevices;
        private System.Windows.Forms.ColumnHeader colHeaderDrives;
        private System.Windows.Forms.ColumnHeader colHeaderMedia;
        private System.Windows.Forms.ColumnHeader colHeaderFileSystem;
        private System.Windows.Forms.ColumnHeader colHeaderPartition;
        private System.Windows.Forms.ColumnHeader colHeaderSize;
        private System.Windows.Forms.ColumnHeader colHeaderFreeSpace;
        private System.Windows.Forms.CheckBox earlyExitCheckBox;
        private System.Windows.Forms.LinkLabel m_llblViewDisqualifiedDrives;
        /// <summary>
        /// Set in Activate and null before that, which is why EnablePage and EnableNextButton test
        /// it before refreshing the wizard's buttons.
        /// </summary>
        private WizardModifiableSrd parentWizard;
        /// <summary>
        /// Default ISO path built in the constructor; the file name box is reset to this value when
        /// the typed name becomes too long.
        /// </summary>
        private string m_sIsoPath;
        /// <summary>
        /// Set to true by FillExternalDevices when any drive is disqualified and never reset here;
        /// it decides whether the link to view disqualified drives is shown.
        /// </summary>
        private bool containsDisqualifiedDrives;
        #endregion

        #region <<Designer Generated Code>>
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if ( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizPageModifiableSrdCDOptions));
            this.m_lblDiskLabel = new System.Windows.Forms.Label();
            this.m_tbDiskLabel = new System.Windows.Forms.TextBox();
            this.m_gbCreateRemovableDisk = new System.Windows.Forms.GroupBox();
            this.m_llblViewDisqualifiedDrives = new System.Windows.Forms.LinkLabel();
            this.m_lvRemovableDevices = new Alvovio.UI.Controls.SymListView();
            this.colHeaderDrives = new System.Windows.Forms.ColumnHeader();
            this.colHeaderMedia = new System.Windows.Forms.ColumnHeader();
            this.colHeaderFileSystem = new System.Windows.Forms.ColumnHeader();
            this.colHeaderPartition = new System.Windows.Forms.ColumnHeader();
            this.colHeaderSize = new System.Windows.Forms.ColumnHeader();
            this.colHeaderFreeSpace = new System.Windows.Forms.ColumnHeader();
            this.m_SmallImageList = new System.Windows.Forms.ImageList(this.components);
            this.m_lblSelectRemovableDevice = new System.Windows.Forms.Label();
            this.m_cbCreateMedia = new System.Windows.Forms.CheckBox();
            this.m_gbCreateIso = new System.Windows.Forms.GroupBox();
            this.m_btnBrowseForDestination = new Alvovio.UI.Controls.SymButton();
            this.m_tbIsoFileName = new System.Windows.Forms.TextBox();
            this.m_lblIsoFileName = new System.Windows.Forms.Label();
            this.m_cbCreateIso = new System.Windows.Forms.CheckBox();
            this.m_OpenFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.earlyExitCheckBox = new System.Windows.Forms.CheckBox();
            this.m_gbCreateRemovableDisk.SuspendLayout();
            this.m_gbCreateIso.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_lblDiskLabel
            // 
            this.m_lblDiskLabel.AutoSize = true;
            this.m_lblDiskLabel.Location = new System.Drawing.Point(26, 15);
            this.m_lblDiskLabel.Name = "m_lblDiskLabel";
            this.m_lblDiskLabel.Size = new System.Drawing.Size(60, 13);
            this.m_lblDiskLabel.TabIndex = 0;
            this.m_lblDiskLabel.Text = "*&Disk label:";
            // 
            // m_tbDiskLabel
            // 
            this.m_tbDiskLabel.Location = new System.Drawing.Point(26, 31);
            this.m_tbDiskLabel.MaxLength = 32;
            this.m_tbDiskLabel.Name = "m_tbDiskLabel";
            this.m_tbDiskLabel.Size = new System.Drawing.Size(237, 20);
            this.m_tbDiskLabel.TabIndex = 1;
            this.m_tbDiskLabel.Text = "*Custom SSRD";
            // 
            // m_gbCreateRemovableDisk
            // 
            this.m_gbCreateRemovableDisk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.m_gbCreateRemovableDisk.Controls.Add(this.m_llblViewDisqualifiedDrives);
            this.m_gbCreateRemovableDisk.Controls.Add(this.m_lvRemovableDevices);
            this.m_gbCreateRemovableDisk.Controls.Add(this.m_lblSelectRemovableDevice);
            this.m_gbCreateRemovableDisk.Controls.Add(this.m_cbCreateMedia);
            this.m_gbCreateRemovableDisk.Location = new System.Drawing.Point(26, 57);
            this.m_gbCreateRemovableDisk.Name = "m_gbCreateRemovableDisk";
            this.m_gbCreateRemovableDisk.Size = new System.Drawing.Size(667, 185);
            this.m_gbCreateRemovableDisk.TabIndex = 2;
            this.m_gbCreateRemovableDisk.TabStop = false;
            this.m_gbCreateRemovableDisk.Text = "CD/DVD/USB";
            // 
            // m_llblViewDisqualifiedDrives
            // 
            this.m_llblViewDisqualifiedDrives.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_llblViewDisqualifiedDrives.Location = new System.Drawing.Point(145, 165);
            this.m_llblViewDisqualifiedDrives.Name = "m_llblViewDisqualifiedDrives";
            this.m_llblViewDisqualifiedDrives.Size = new System.Drawing.Size(495, 17);
            this.m_llblViewDisqualifiedDrives.TabIndex = 3;
            this.m_llblViewDisqualifiedDrives.TabStop = true;
            this.m_llblViewDisqualifiedDrives.Text = "*View disqualified Drives";
            this.m_llblViewDisqualifiedDrives.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.m_llblViewDisqualifiedDrives.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_llblViewDisqualifiedDrives_LinkClicked);
            // 
            // m_lvRemovableDevices
            // 
            this.m_lvRemovableDevices.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lvRemovableDevices.AscendingSortImage = ((System.Drawing.Image)(resources.GetObject("m_lvRemovableDevices.AscendingSortImage")));
            this.m_lvRemovableDevices.AutoArrange = false;
            this.m_lvRemovableDevices.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colHeaderDrives,
            this.colHeaderMedia,
            this.colHeaderFileSystem,
            this.colHeaderPartition,
            this.colHeaderSize,
            this.colHeaderFreeSpace});
            this.m_lvRemovableDevices.ColumnSortOrder = System.Windows.Forms.SortOrder.None;
            this.m_lvRemovableDevices.DescendingSortImage = ((System.Drawing.Image)(resources.GetObject("m_lvRemovableDevices.DescendingSortImage")));
            this.m_lvRemovableDevices.FullRowSelect = true;
            this.m_lvRemovableDevices.HideSelection = false;
            this.m_lvRemovableDevices.Location = new System.Drawing.Point(29, 66);
            this.m_lvRemovableDevices.MultiSelect = false;
            this.m_lvRemovableDevices.Name = "m_lvRemovableDevices";
            this.m_lvRemovableDevices.OwnerDraw = true;
            this.m_lvRemovableDevices.ShowGroups = false;
            this.m_lvRemovableDevices.ShowItemToolTips = true;
            this.m_lvRemovableDevices.Size = new System.Drawing.Size(611, 91);
            this.m_lvRemovableDevices.SmallImageList = this.m_SmallImageList;
            this.m_lvRemovableDevices.SortColumn = 0;
            this.m_lvRemovableDevices.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.m_lvRemovableDevices.TabIndex = 2;
            this.m_lvRemovableDevices.UseCompatibleStateImageBehavior = false;
            this.m_lvRemovableDevices.View = System.Windows.Forms.View.Details;
            this.m_lvRemovableDevices.SelectedIndexChanged += new System.EventHandler(this.m_lvRemovableDevices_SelectedIndexChanged);
            // 
            // colHeaderDrives
            // 
            this.colHeaderDrives.Text = "COL_DRIVES";
            this.colHeaderDrives.Width = 138;
            // 
            // colHeaderMedia
            // 
            this.colHeaderMedia.Text = "COL_MEDIA";
            this.colHeaderMedia.Width = 81;
            // 
            // colHeaderFileSystem
            // 
            this.colHeaderFileSystem.Text = "COL_FILE_SYSTEM";
            this.colHeaderFileSystem.Width = 68;
            // 
            // colHeaderPartition
            // 
            this.colHeaderPartition.Text = "COL_PARTITION";
            this.colHeaderPartition.Width = 74;
            // 
            // colHeaderSize
            // 
            this.colHeaderSize.Text = "COL_DRIVE_SIZE";
            this.colHeaderSize.Width = 69;
            // 
            // colHeaderFreeSpace
            // 
            this.colHeaderFreeSpace.Text = "COL_USED_SPACE";
            this.colHeaderFreeSpace.Width = 71;
            // 
            // m_SmallImageList
            // 
            this.m_SmallImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.m_SmallImageList.ImageSize = new System.Drawing.Size(16, 16);
            
            this.m_SmallImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // m_lblSelectRemovableDevice
            // 
            this.m_lblSelectRemovableDevice.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblSelectRemovableDevice.AutoSize = true;
            this.m_lblSelectRemovableDevice.Location = new System.Drawing.Point(26, 50);
            this.m_lblSelectRemovableDevice.Name = "m_lblSelectRemovableDevice";
            this.m_lblSelectRemovableDevice.Size = new System.Drawing.Size(79, 13);
            this.m_lblSelectRemovableDevice.TabIndex = 1;
            this.m_lblSelectRemovableDevice.Text = "*Select a dr&ive:";
            // 
            // m_cbCreateMedia
            // 
            this.m_cbCreateMedia.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cbCreateMedia.Location = new System.Drawing.Point(6, 17);
            this.m_cbCreateMedia.Name = "m_cbCreateMedia";
            this.m_cbCreateMedia.Size = new System.Drawing.Size(634, 24);
            this.m_cbCreateMedia.TabIndex = 0;
            this.m_cbCreateMedia.Text = "*Create Alvovio System &Recovery Disk on CD/DVD/USB";
            this.m_cbCreateMedia.UseVisualStyleBackColor = true;
            this.m_cbCreateMedia.CheckedChanged += new System.EventHandler(this.OnBurnCdOrSaveIsoCheckedChanged);
            // 
            // m_gbCreateIso
            // 
            this.m_gbCreateIso.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_gbCreateIso.Controls.Add(this.m_btnBrowseForDestination);
            this.m_gbCreateIso.Controls.Add(this.m_tbIsoFileName);
            this.m_gbCreateIso.Controls.Add(this.m_lblIsoFileName);
            this.m_gbCreateIso.Controls.Add(this.m_cbCreateIso);
            this.m_gbCreateIso.Location = new System.Drawing.Point(26, 252);
            this.m_gbCreateIso.Name = "m_gbCreateIso";
            this.m_gbCreateIso.Size = new System.Drawing.Size(667, 100);
            this.m_gbCreateIso.TabIndex = 3;
            this.m_gbCreateIso.TabStop = false;
            this.m_gbCreateIso.Text = "ISO";
            // 
            // m_btnBrowseForDestination
            // 
            this.m_btnBrowseForDestination.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnBrowseForDestination.Enabled = false;
            this.m_btnBrowseForDestination.Location = new System.Drawing.Point(565, 67);
            this.m_btnBrowseForDestination.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnBrowseForDestination.Name = "m_btnBrowseForDestination";
            this.m_btnBrowseForDestination.Size = new System.Drawing.Size(75, 23);
            this.m_btnBrowseForDestination.TabIndex = 3;
            this.m_btnBrowseForDestination.Text = "*Browse...";
            this.m_btnBrowseForDestination.UseVisualStyleBackColor = true;
            this.m_btnBrowseForDestination.Click += new System.EventHandler(this.m_btnBrowseForDestination_Click);
            // 
            // m_tbIsoFileName
            // 
            this.m_tbIsoFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbIsoFileName.Enabled = false;
            this.m_tbIsoFileName.Location = new System.Drawing.Point(29, 70);
            this.m_tbIsoFileName.Name = "m_tbIsoFileName";
            this.m_tbIsoFileName.Size = new System.Drawing.Size(530, 20);
            this.m_tbIsoFileName.TabIndex = 2;
            this.m_tbIsoFileName.Text = "*AlvovioSrd.iso";
            this.m_tbIsoFileName.TextChanged += new System.EventHandler(this.OnTextboxIsoFileName_Changed);
            // 
            // m_lblIsoFileName
            // 
            this.m_lblIsoFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblIsoFileName.AutoSize = true;
            this.m_lblIsoFileName.Location = new System.Drawing.Point(26, 54);
            this.m_lblIsoFileName.Name = "m_lblIsoFileName";
            this.m_lblIsoFileName.Size = new System.Drawing.Size(77, 13);
            this.m_lblIsoFileName.TabIndex = 1;
            this.m_lblIsoFileName.Text = "*ISO file n&ame:";
            // 
            // m_cbCreateIso
            // 
            this.m_cbCreateIso.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cbCreateIso.Location = new System.Drawing.Point(6, 19);
            this.m_cbCreateIso.Name = "m_cbCreateIso";
            this.m_cbCreateIso.Size = new System.Drawing.Size(654, 24);
            this.m_cbCreateIso.TabIndex = 0;
            this.m_cbCreateIso.Text = "*&Save a copy of the custom Alvovio System Recovery Disk (ISO file)";
            this.m_cbCreateIso.UseVisualStyleBackColor = true;
            this.m_cbCreateIso.CheckedChanged += new System.EventHandler(this.OnBurnCdOrSaveIsoCheckedChanged);
            // 
            // m_OpenFileDialog
            // 
            this.m_OpenFileDialog.CheckFileExists = false;
            this.m_OpenFileDialog.FileName = "AlvovioSrd.iso";
            this.m_OpenFileDialog.Filter = "ISO file (*.iso)|*.iso|All files (*.*)|*.*";
            this.m_OpenFileDialog.InitialDirectory = ".";
            this.m_OpenFileDialog.RestoreDirectory = true;
            // 
            // earlyExitCheckBox
            // 
            this.earlyExitCheckBox.AutoSize = true;
            this.earlyExitCheckBox.Location = new System.Drawing.Point(26, 365);
            this.earlyExitCheckBox.Name = "earlyExitCheckBox";
            this.earlyExitCheckBox.Size = new System.Drawing.Size(284, 17);
            this.earlyExitCheckBox.TabIndex = 4;
            this.earlyExitCheckBox.Text = "*S&kip Alvovio System Recovery Disk Customizations";
            this.earlyExitCheckBox.UseVisualStyleBackColor = true;
            // 
            // WizPageModifiableSrdCDOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.earlyExitCheckBox);
            this.Controls.Add(this.m_gbCreateIso);
            this.Controls.Add(this.m_gbCreateRemovableDisk);
            this.Controls.Add(this.m_tbDiskLabel);
            this.Controls.Add(this.m_lblDiskLabel);
            this.Name = "WizPageModifiableSrdCDOptions";
            this.Size = new System.Drawing.Size(722, 385);
            this.m_gbCreateRemovableDisk.ResumeLayout(false);
            this.m_gbCreateRemovableDisk.PerformLayout();
            this.m_gbCreateIso.ResumeLayout(false);
            this.m_gbCreateIso.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Left empty; the page's text is set once by LoadStrings, which the constructor calls.
        /// </summary>
        public override void LocalizeText()
        {

        }

        /// <summary>
        /// Replaces the designer's placeholder texts with localized strings and fills the icon list
        /// used by the drive rows.
        /// </summary>
        private void LoadStrings()
        {
            HeaderTitle = StringTable.GetString("UIM_TITLE_MODIFIABLE_SRD_CD_BURNING_SETTINGS");
            HeaderDescription = StringTable.GetString("LABEL_MODIFIABLE_SRD_CD_BURNING_SETTINGS_SUBTITLE");
            m_lblDiskLabel.Text = StringTable.GetString("UIM_LABEL_DISK_LABEL");
            // The default label comes from the string table, so the page starts with a non-empty
            // label that passes the first check in Next.
            m_tbDiskLabel.Text = StringTable.GetString("UIM_SRD_CD_LABEL");
            m_cbCreateMedia.Text = StringTable.GetString("UIM_LABEL_SELECT_CREATE_CD_MEDIA");
            m_lblSelectRemovableDevice.Text = StringTable.GetString("UIM_LABEL_SELECT_REMOVABLE_DEVICE");
            m_cbCreateIso.Text = StringTable.GetString("UIM_LABEL_SELECT_CREATE_ISO");
            m_lblIsoFileName.Text = StringTable.GetString("UIM_LABEL_ISO_FILE_NAME");
            m_btnBrowseForDestination.Text = StringTable.GetString("BUTTON_BROWSE_O");
            this.earlyExitCheckBox.Text = StringTable.GetString("CHECKBOX_SKIP_SRD_CUSTOMIZATION");
            this.colHeaderDrives.Text = StringTable.GetString("COL_VOLUME");
            this.colHeaderMedia.Text = StringTable.GetString("COL_MEDIA");
            this.colHeaderFileSystem.Text = StringTable.GetString("COL_FILE_SYSTEM");
            this.colHeaderPartition.Text = StringTable.GetString("COL_PARTITION");
            this.colHeaderSize.Text = StringTable.GetString("COL_DRIVE_SIZE");
            this.colHeaderFreeSpace.Text = StringTable.GetString("COL_FREE_SPACE");
            m_llblViewDisqualifiedDrives.Text = StringTable.GetString("UIM_LABEL_VIEW_DISQUALIFIED_DRIVES");
            // The add order fixes the indexes: 0 is the CD/DVD icon and 1 the USB icon, which
            // FillExternalDevices relies on when it picks ImageIndex by category.
            m_SmallImageList.Images.Add(Resources.CD_DVD_16);
            m_SmallImageList.Images.Add(Resources.USB_16);
        }

        /// <summary>
        /// Any ISO name of this many characters or more is rejected as soon as it is typed; a
        /// 260-character path already triggers the error and reset.
        /// </summary>
        private int m_iIsoFileNameMaxLength = 260;
        /// <summary>
        /// Lets the active-bootable-USB warning in Next be confirmed once. It becomes false after
        /// the user answers Yes and returns to true when the drive list has no selection.
        /// </summary>
        bool isVolumeActiveMessageRequired = true;
        public WizPageModifiableSrdCDOptions()
        {
            // The InitializeComponent() call is required for Windows Forms designer support.
            InitializeComponent();

            // Must follow InitializeComponent, because it writes into the controls that call
            // creates.
            LoadStrings();

            string sMyDocumentsPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            // The default path is the user's Documents folder joined with the localized default
            // ISO name.
            m_sIsoPath = Path.Combine(sMyDocumentsPath, StringTable.GetString("UIM_LABEL_CUSTOM_SRD_ISO_NAME"));

            m_tbIsoFileName.Text = m_sIsoPath;
            // Leaves the list empty so that the first Activate sees zero items and loads the
            // drives.
            m_lvRemovableDevices.Items.Clear();
        }

        /// <summary>
        /// Called whenever the page becomes current. Because the output settings are wiped on every
        /// visit, Next has to run again to fill them; the device scan below runs only while the
        /// list is empty.
        /// </summary>
        public override void Activate()
        {
            // hold local copy of the parent wizard
            parentWizard = (WizardModifiableSrd)WizParent;

            //clear data in this page
            parentWizard.m_wizardSettings.WritableDeviceOptions.Drive = null;
            parentWizard.m_wizardSettings.WritableDeviceOptions.Label = null;
            parentWizard.m_wizardSettings.WritableDeviceOptions.IsoName = null;
            parentWizard.m_wizardSettings.WritableDeviceOptions.IsWritingToCd = false;
            parentWizard.m_wizardSettings.WritableDeviceOptions.IsWritingToUSB = false;
            parentWizard.m_wizardSettings.WritableDeviceOptions.IsWritingToIso = false;

            // Once the list holds drives, it is kept across visits together with the selection and
            // checkbox states, so coming back does not rescan. If no drive qualified, the list
            // stays empty and the scan repeats on each visit.
            if (m_lvRemovableDevices.Items.Count > 0)
                return;

            // The Back button is disabled while the drive list is read and filled, then enabled
            // again at the end of this method.
            EnablePage(false);
            List<WritableMedia> currentDrives = parentWizard.m_SreApiWrapper.WritableMedia;
            FillExternalDevices(currentDrives);

            // When no drive was disqualified, the link is hidden and the list grows by the link's
            // height to take over its space.
            if (containsDisqualifiedDrives) m_llblViewDisqualifiedDrives.Visible = true;
            else
            {
                m_llblViewDisqualifiedDrives.Visible = false;
                m_lvRemovableDevices.Height += m_llblViewDisqualifiedDrives.Height;
            }

            if (m_lvRemovableDevices.Items.Count > 0)
            {
                // Preselects the first row so the user can go on without clicking a drive.
                m_lvRemovableDevices.Items[0].Selected = true;
                m_lvRemovableDevices.Items[0].Focused = true;
                EnableCdItems(true);
            }
            else
            {
                // With no usable drive, the CD/USB option is unchecked and disabled, which leaves
                // the ISO file as the only possible output.
                EnableCdItems(false);
            }

            // Next is enabled only if at least one of the two outputs is checked.
            EnableNextButton(m_cbCreateMedia.Checked || m_cbCreateIso.Checked);

            EnablePage(true);
        }

        /// <summary>
        /// Fill the devices in the list view
        /// </summary>
        /// <param name="currentDrives"></param>
        private void FillExternalDevices(List<WritableMedia> currentDrives)
        {
            m_lvRemovableDevices.Items.Clear();
            // A null list leaves the view empty, which Activate treats the same as having no
            // usable drive.
            if (currentDrives != null)
            {
                foreach (WritableMedia current in currentDrives)
                {
                    if (!current.IsDisqualified)
                    {
                        // Each qualified drive becomes a row whose columns follow the header
                        // order: details, media, file system, partition, capacity and free space,
                        // the last two formatted with SIZE_MB. The WritableMedia object goes into
                        // Tag, where Next and isDestinationSpaceSufficient read it back.
                        ListViewItem lvi = new ListViewItem(current.DriveDetails);
                        lvi.SubItems.Add(current.MediaType);
                        lvi.SubItems.Add(current.FileSystem);
                        lvi.SubItems.Add(current.Partition);
                        lvi.SubItems.Add(StringTable.Format("SIZE_MB", current.Capacity.ToString()));
                        lvi.SubItems.Add(StringTable.Format("SIZE_MB", current.FreeSpace.ToString()));
                        lvi.Tag = current;
                        lvi.ToolTipText = string.Empty;
                        // CD gets icon 0; every other category, USB included, gets icon 1.
                        lvi.ImageIndex = current.Category == DeviceCategory.CD ? 0 : 1;

                        m_lvRemovableDevices.Items.Add(lvi);
                    }
                    else
                    {
                        // Disqualified drives are not listed; they only set this flag and appear
                        // in the separate dialog.
                        containsDisqualifiedDrives = true;
                    }
                }
            }
        }

        /// <summary>
        /// Checking as well as enabling means the CD/USB option starts checked when drives exist.
        /// Changing Checked raises CheckedChanged, so OnBurnCdOrSaveIsoCheckedChanged also updates
        /// the ISO controls and the Next button.
        /// </summary>
        private void EnableCdItems(bool enabled)
        {
            m_cbCreateMedia.Enabled = enabled;
            m_cbCreateMedia.Checked = enabled;
            m_lvRemovableDevices.Enabled = enabled;
            m_lblSelectRemovableDevice.Enabled = enabled;
        }

        /// <summary>
        /// This method gets ISO file size
        /// </summary>
        /// <param name="ISOFullPath"></param>
        /// <returns></returns>
        private long GetISOFileSize(string ISOFullPath)
        {
            // Returns -1 for a null or empty path; otherwise it returns the file length in bytes,
            // and FileInfo.Length throws if the file does not exist.
            if(string.IsNullOrEmpty(ISOFullPath))
                return -1;

            FileInfo info = new FileInfo(ISOFullPath);
            return info.Length;
        }

        /// <summary>
        /// This method returns the size of the contents of the specified directory
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private long GetDirectorySize(string path)
        {
            if (string.IsNullOrEmpty(path))
                return -1;

            long sizeOfDir = 0;
            string[] files = Directory.GetFiles(path, "*.*", SearchOption.AllDirectories);
            foreach (string file in files)
            {
                FileInfo info = new FileInfo(file);
                sizeOfDir += info.Length;
            }
            return sizeOfDir;
        }

        /// <summary>
        /// Checks run in this order: label, at least one output, drive selection, FAT32 label
        /// length, space, USB source and active-image checks, then the ISO path checks. Any failure
        /// returns false and the wizard stays on this page.
        /// </summary>
        public override bool Next()
        {
            // Validate Disk Label
            if (string.IsNullOrEmpty(m_tbDiskLabel.Text.Trim()))
            {
                // A label of only whitespace counts as empty.
                m_tbDiskLabel.Focus();
                AlertDialog.Show(StringTable.GetString("ERR_NAME_REQUIRED"));
                return false;
            }

            // Validate If User has selected Create ISO or Burn CD or both check boxes.
            if (m_cbCreateMedia.Checked == false && m_cbCreateIso.Checked == false)
            {
                AlertDialog.Show(this, StringTable.GetString("UIM_ERR_MUST_SELECT_CD_OR_ISO"), ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (m_cbCreateMedia.Checked == true)
            {
                // Validate If user has selected any destination for CD Burning
                if (m_lvRemovableDevices.SelectedIndices.Count == 0)
                {
                    AlertDialog.Show(this, StringTable.GetString("UIM_ERR_MUST_SELECT_CD_DRIVE"), ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                // Validate whether the label exceeds the FAT32 drive label restriction of 11 bytes
                if (m_lvRemovableDevices.SelectedItems.Count > 0)
                {
                    // Tag holds the WritableMedia stored by FillExternalDevices; MultiSelect is
                    // off, so at most one item is selected.
                    WritableMedia selectedMedia = m_lvRemovableDevices.SelectedItems[0].Tag as WritableMedia;

                    if (selectedMedia.Category == DeviceCategory.USB)
                    {
                        // The limit is counted in bytes of the system default code page, not in
                        // characters. Eight characters that take two bytes each (16 bytes) exceed
                        // it, while 11 single-byte characters do not.
                        int nDiskLabelByteCount = System.Text.Encoding.Default.GetByteCount(m_tbDiskLabel.Text);
                        if (selectedMedia.FileSystem == FILESYSTEM_FAT32 && nDiskLabelByteCount > 11)
                        {
                            if (DialogResult.Yes == AlertDialog.Show(this, StringTable.GetString("UIM_WARNING_SRD_DISK_LABEL_FAT32_EXCEEDED"), ParentForm.Text,
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                            {
                                // On Yes the label is shortened to fit and validation goes on with
                                // the new text; on No, focus returns to the label box.
                                m_tbDiskLabel.Text = TruncateString(m_tbDiskLabel.Text, 11);
                            }
                            else
                            {
                                m_tbDiskLabel.Focus();
                                return false;
                            }
                        }
                    }

                    /* For [ISO file + USB] mode, partial validation of destination space takes place here.
                     * More accurate validation takes place during the file copy itself.
                     */
                    if (!isDestinationSpaceSufficient())
                    {
                        // The check runs for both CD and USB; isDestinationSpaceSufficient picks
                        // free space or capacity by category.
                        AlertDialog.Show(this, StringTable.GetString("UIM_ERROR_SRD_INSUFFICIENT_SPACE_DESTINATION"),
                            ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    if (selectedMedia.Category == DeviceCategory.USB)
                    {
                        bool isSameSourceAndDestination = false;
                        bool isActive = false;

                        // Validation if the destination drive.
                        // Does Source == Destination?
                        string sourcePath = parentWizard.m_wizardSettings.SourceLocation.ToLower();
                        // An ISO source skips this test, so isSameSourceAndDestination stays false
                        // for it.
                        if (!sourcePath.ToLower().EndsWith(ISO_EXTENSION))
                        {
                            // Example: a source of d:\srd\files gives the root d:\, trimmed to d:,
                            // which matches a drive whose Drive is D: after lowering.
                            sourcePath = Directory.GetDirectoryRoot(sourcePath);
                            if (sourcePath.EndsWith("\\"))
                                sourcePath = sourcePath.Substring(0, sourcePath.Length - 1);

                            if (selectedMedia.Drive.ToLower() == sourcePath)
                                isSameSourceAndDestination = true;
                        }


                        // Does the destination contain active bootable image?
                        if (selectedMedia.MediaType == MEDIA_TYPE_USBHDD)
                        {
                            // The media type alone decides this; the drive's contents are not
                            // inspected.
                            isActive = true;
                        }

                        // Same drive with an active image: the warning joins both messages, and No
                        // cancels.
                        if (isSameSourceAndDestination == true && isActive != false)
                        {
                            // Show warning message for Source and Destination are same and a bootable image exist on the USB.
                            // using the HDD boot
                            string WarnSameAsSource = StringTable.GetString("UIM_WARNING_SAME_USB_SOURCE_DESTINATION") + System.Environment.NewLine + System.Environment.NewLine + StringTable.GetString("UIM_MSG_USB_BOOT_ACTIVE");
                            if (DialogResult.No == AlertDialog.Show(this, WarnSameAsSource, ParentForm.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
                            {
                                return false;
                            }
                        }

                        // Same drive without an active image: the user is asked whether to
                        // proceed.
                        if (isSameSourceAndDestination == true && isActive == false)
                        {
                            string WarnSameAsSource = StringTable.GetString("UIM_WARNING_SAME_USB_SOURCE_DESTINATION") + System.Environment.NewLine + System.Environment.NewLine + StringTable.GetString("UIM_WANT_TO_PROCEED");

                            if (DialogResult.No == AlertDialog.Show(this, WarnSameAsSource, ParentForm.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
                            {
                                return false;
                            }
                        }

                        // A different drive with an active image is warned about only while
                        // isVolumeActiveMessageRequired is true. After one Yes, the warning is
                        // skipped until the selection is cleared.
                        if ((isSameSourceAndDestination == false && isActive == true) && isVolumeActiveMessageRequired)
                        {
                            // Show warning message for active bootable image when it is different from source
                            if (DialogResult.No == AlertDialog.Show(this, StringTable.GetString("UIM_MSG_USB_BOOT_ACTIVE"), ParentForm.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
                            {
                                return false;
                            }
                            else isVolumeActiveMessageRequired = false;
                        }
                    }
                }
            }

            // Trimmed once here and then reused by the ISO checks and as the saved IsoName.
            String isoFileName = m_tbIsoFileName.Text.Trim();

            // Validate if the user wants to create a ISO but dosn't enter a valid file name for the ISO file.
            if (m_cbCreateIso.Checked == true && String.IsNullOrEmpty(isoFileName))
            {
                AlertDialog.Show(this, StringTable.GetString("UIM_ERR_MUST_ENTER_VALID_FILE"), ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Validate if the user is trying to overwrite the source.
            if (m_cbCreateIso.Checked == true && isoFileName.ToLower() == parentWizard.m_wizardSettings.SourceLocation.ToLower())
            {
                // The comparison is case-insensitive and uses the text as typed, before it is
                // expanded to a full path.
                AlertDialog.Show(this, StringTable.GetString("UIM_WARNING_SAME_ISO_SOURCE_DESTINATION"), ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            try
            {
                // Validate if the user is trying to save the ISO file in an valid destination.
                if (m_cbCreateIso.Checked == true)
                {
                    // Relative names are resolved against the current directory; an invalid path
                    // throws, and the catch at the end of this block reports it.
                    isoFileName = Path.GetFullPath(isoFileName);
                    String destinationPath = Path.GetDirectoryName(isoFileName);

                    // For a UNC path, the share must be reachable before the remaining checks run.
                    if (isoFileName.StartsWith("\\\\"))
                    {
                        if (String.IsNullOrEmpty(destinationPath))
                        {
                            AlertDialog.Show(StringTable.Format("ERR_INVALID_PATH", isoFileName), ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                        else
                        {
                            // Cuts the directory down to \\server\share. For
                            // \\server\share\dir\a.iso, the directory is \\server\share\dir; the
                            // first IndexOf from position 2 finds the backslash after server, the
                            // second finds the one after share, and Substring keeps
                            // \\server\share.
                            int index = destinationPath.IndexOf("\\", 2);
                            if (index != -1)
                            {
                                index = destinationPath.IndexOf("\\", index + 1);
                                if (index != -1)
                                {
                                    destinationPath = destinationPath.Substring(0, index);
                                }
                            }

                            string currentServer = destinationPath;

                            // Lets check to see if we can reach the server

                            try
                            {
                                // Listing the share's subfolders serves as a reachability test. On
                                // failure, VProUtils.ConnectToServer is called with the parent
                                // form's window handle and the listing is tried once more.
                                Directory.GetDirectories(currentServer);
                            }
                            catch
                            {
                                // Make the connection to the server            
                                VProUtils.ConnectToServer(ParentForm.Handle, currentServer);

                                // Lets try again
                                try
                                {
                                    Directory.GetDirectories(currentServer);
                                }
                                catch
                                {
                                    // A second failure returns false without a message from this
                                    // page.
                                    return false;
                                }
                            }

                        }
                    }

                    // Rejects paths with no file name part, such as ones ending in a separator,
                    // and paths that GetFullPath rejects.
                    if (IsValidSyntaxForFilePath(isoFileName) == false)
                    {
                        AlertDialog.Show(StringTable.Format("UIM_ERR_MUST_ENTER_VALID_FILE", new object[] { isoFileName }), ParentForm.Text,
                                  MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    // Only the file name part is checked here, and a false result returns without
                    // a message from this page.
                    if (!ProtectorUtils.AreFilenameCharactersValid(Path.GetFileName(isoFileName), ParentForm.Text))
                    {
                        return false;
                    }

                    // Do not allow the user to choose a folder name
                    if (Directory.Exists(isoFileName))
                    {
                        AlertDialog.Show(StringTable.Format("UIM_ERR_MUST_ENTER_VALID_FILE", new object[] { isoFileName }), ParentForm.Text,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    // Check whether the destination path is valid
                    if (!Directory.Exists(destinationPath))
                    {
                        // A missing destination folder is created only after the user agrees; No
                        // returns false.
                        if (DialogResult.Yes == AlertDialog.Show(ParentForm, StringTable.Format("UIM_QUES_CREATE_FOLDER", destinationPath), ParentForm.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            try
                            {
                                Directory.CreateDirectory(destinationPath);
                            }
                            catch (Exception ex)
                            {
                                Result r = new Result("ERR_CREATING_FOLDER");
                                // If creating the folder fails, the exception is shown and focus
                                // moves back to the ISO name box.
                                AlertDialog.ShowError(ParentForm.Text,
                                    StringTable.Format("ESX_CREATE_FOLDER_FAILURE", destinationPath, VProUtils.GetDirectoryName(destinationPath)), ex);

                                m_tbIsoFileName.Focus();
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }

                    // Prompt user whether wants to overwrite the existed file
                    bool bFileExisted = File.Exists(isoFileName);
                    if (bFileExisted)
                    {
                        // Any answer but Yes keeps the user on the page.
                        if (DialogResult.Yes != AlertDialog.Show(this, StringTable.Format("ERR_FILE_ALREADY_EXISTS_OVERWRITE", isoFileName), ParentForm.Text,
                                MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
                        {
                            return false;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Any exception from the path checks above, for example from GetFullPath or the
                // Directory calls, ends up here and is reported as an invalid file name.
                AlertDialog.ShowError(ParentForm.Text, StringTable.Format("UIM_ERR_MUST_ENTER_VALID_FILE", isoFileName), ex);
                return false;
            }

            // save the wizard settings
            if (m_cbCreateMedia.Checked == true)
            {
                // Reached only after validation saw a selected item, so SelectedItems[0] exists
                // here.
                WritableMedia selectedMedia = m_lvRemovableDevices.SelectedItems[0].Tag as WritableMedia;

                parentWizard.m_wizardSettings.WritableDeviceOptions.Drive = selectedMedia.Drive;
                parentWizard.m_wizardSettings.WritableDeviceOptions.IsWritingToCd = selectedMedia.Category == DeviceCategory.CD;
                parentWizard.m_wizardSettings.WritableDeviceOptions.IsWritingToUSB = selectedMedia.Category == DeviceCategory.USB;
            }
            // The label is saved even when only an ISO is made, and it may already be shortened by
            // the FAT32 prompt.
            parentWizard.m_wizardSettings.WritableDeviceOptions.Label = m_tbDiskLabel.Text;
            if (m_cbCreateIso.Checked == true)
            {
                // IsoName receives the expanded full path, not the text as typed.
                parentWizard.m_wizardSettings.WritableDeviceOptions.IsoName = isoFileName;
            }

            parentWizard.m_wizardSettings.WritableDeviceOptions.IsWritingToIso = m_cbCreateIso.Checked;

            // Skipping customizations hides the drivers, network, startup and license pages.
            // Unchecking the box and pressing Next again shows them once more.
            foreach (RandomAccessOrWizardBasePage page in parentWizard.WizardPages)
            {
                if (page is WizPageModifiableSrdSelectDrivers ||
                    page is WizPageModifiableSrdNetworkOptions ||
                    page is WizPageModifiableSrdStartupOptions ||
                    page is WizPageModifiableSrdGetLicense)
                {
                    page.ShowPage = !this.earlyExitCheckBox.Checked;
                }
            }

            parentWizard.isEarlyExit = this.earlyExitCheckBox.Checked;


            return true;
        }

        /// <summary>
        /// Cuts s to at most trimLength bytes in the default encoding. It starts at the smaller of
        /// the string length and trimLength in characters, then drops one character per pass until
        /// the byte count fits. With an 11-byte limit and two-byte characters, 8 characters give 16
        /// bytes, then 7 give 14, 6 give 12 and 5 give 10, where the loop stops. A string already
        /// short enough comes back unchanged.
        /// </summary>
        private string TruncateString(string s, int trimLength)
        {
            int currentLength = System.Text.Encoding.Default.GetByteCount(s);

            int charLength = s.Length < trimLength ? s.Length : trimLength;

            do
            {
                s = s.Substring(0, charLength);
                charLength -= 1;
                currentLength = System.Text.Encoding.Default.GetByteCount(s);
            }
            while (currentLength > trimLength);

            return s;
        }

        /// <summary>
        /// This method is called to ensure we have enough free space. This is called if burning is required
        /// </summary>
        /// <returns></returns>
        private bool isDestinationSpaceSufficient()
        {
            // Reads the selected row's media, so it may be called only while a row is selected,
            // which Next ensures.
            WritableMedia selectedMedia = m_lvRemovableDevices.SelectedItems[0].Tag as WritableMedia;
            ulong requiredFreeSpace = minimumSRDFreeSpace;
            // An ISO source needs room for its own size: a file of 700 times MB_SIZE bytes gives
            // 700, which replaces the 650 default.
            if (parentWizard.m_wizardSettings.SourceLocation.ToLower().EndsWith(ISO_EXTENSION))
            {
                requiredFreeSpace = (ulong)GetISOFileSize(parentWizard.m_wizardSettings.SourceLocation);
                requiredFreeSpace = (ulong)((Decimal)requiredFreeSpace / UIMainUtils.MB_SIZE);
            }

            // Check to ensure we have enough free space
            if (selectedMedia.Category == DeviceCategory.USB)
            {
                // USB drives are judged by free space and CD/DVD by total capacity. Equality
                // counts as too little, so 650 free against a 650 requirement fails.
                if (selectedMedia.FreeSpace <= requiredFreeSpace)
                    return false;
            }
            else
            {
                if (selectedMedia.Capacity <= requiredFreeSpace)
                    return false;
            }
            return true;
        }

        /// <summary>This method is used to validate whether the file path passed is valid or not</summary>
        ///<param name="filePath">The absolute path displayed in the text box.</param>
        /// <returns>"true" if file path is valid, "false" otherwise</returns>
        private static bool IsValidSyntaxForFilePath(string filePath)
        {
            try
            {
                String fileName = Path.GetFileName(filePath);

                // GetFileName returns an empty string when the path ends in a directory separator,
                // for example C:\isos\.
                if (fileName.Length == 0)
                    return false;

                // Called only for its exceptions: ArgumentException or PathTooLongException means
                // the syntax is invalid, and any other exception type passes up to the caller.
                Path.GetFullPath(filePath);
            }
            catch (ArgumentException)
            {
                return false;
            }
            catch (PathTooLongException)
            {
                return false;
            }

            return true;
        }

        private void EnablePage(bool bEnabled)
        {
            // Only the Back button is set here. The wizard refreshes its buttons only once
            // Activate has set parentWizard.
            EnableButtonBack = bEnabled;
            if (parentWizard != null)
            {
                parentWizard.UpdatePageButtons();
            }
        }

        private void EnableNextButton(bool bEnabled)
        {
            // Same pattern as EnablePage, for the Next button.
            EnableButtonNext = bEnabled;
            if (parentWizard != null)
            {
                parentWizard.UpdatePageButtons();
            }
        }

        #region Event Handlers
        private void m_btnBrowseForDestination_Click(object sender, EventArgs e)
        {
            try
            {
                // AutoUpgradeEnabled is set through reflection, so the code still runs where the
                // property does not exist; false selects the older dialog style.
                PropertyInfo prop = typeof(OpenFileDialog).GetProperty("AutoUpgradeEnabled");
                if (prop != null)
                {
                    prop.SetValue(m_OpenFileDialog, false, null);
                }
                if (!string.IsNullOrEmpty(m_tbIsoFileName.Text.Trim()))
                {
                    // The box's whole text, including the file name, becomes the initial
                    // directory.
                    m_OpenFileDialog.InitialDirectory = m_tbIsoFileName.Text.Trim();
                }
                if (m_OpenFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // Only OK copies the chosen path; cancelling leaves the box unchanged.
                    m_tbIsoFileName.Text = m_OpenFileDialog.FileName;
                }
            }
            catch (System.NotSupportedException)
            {
                AlertDialog.Show(this, StringTable.GetString("UIM_ERR_MUST_ENTER_VALID_FILE"), ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void OnBurnCdOrSaveIsoCheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The ISO controls follow the ISO checkbox and the drive list follows the media
                // checkbox, while Next stays enabled as long as either box is checked.
                m_tbIsoFileName.Enabled = m_cbCreateIso.Checked;
                m_btnBrowseForDestination.Enabled = m_cbCreateIso.Checked;
                m_lvRemovableDevices.Enabled = m_cbCreateMedia.Checked;

                EnableNextButton(m_cbCreateMedia.Checked || m_cbCreateIso.Checked);
            }
            catch (Exception ex)
            {
                // Exceptions are shown as raw text and not rethrown.
                AlertDialog.Show(ex.ToString());
            }
        }

        private void OnTextboxIsoFileName_Changed(object sender, EventArgs e)
        {
            // The check runs on every change, so typing or pasting up to 260 characters replaces
            // the whole text with the default path.
            if (m_tbIsoFileName.Text.Length >= m_iIsoFileNameMaxLength)
            {
                AlertDialog.Show(this, StringTable.GetString("UIM_ERR_INVALID_ISO_FILE_NAME_LENGTH"),
                    ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                m_tbIsoFileName.Text = m_sIsoPath;
            }
        }

        private void m_lvRemovableDevices_SelectedIndexChanged(object sender, EventArgs e)
        {
            // if none of the items are selected then disable the CD burning part
            if (m_lvRemovableDevices.SelectedIndices.Count < 1)
            {
                // Losing the selection re-arms the active-USB warning; Next stays enabled if an
                // ISO is still wanted.
                isVolumeActiveMessageRequired = true;
                if (!m_cbCreateIso.Checked)
                {
                    EnableNextButton(false);
                }
            }
            else
                EnableNextButton(true);
        }

        #endregion

        private void m_llblViewDisqualifiedDrives_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The dialog receives the full media list, qualified and disqualified, and is shown
            // modally over this page.
            DlgCustomSrdDisqualifiedDrives dlg = new DlgCustomSrdDisqualifiedDrives(parentWizard.m_SreApiWrapper.WritableMedia);
            dlg.ShowDialog(this);
        }
    }
}
