/*
 * Lets the user assemble the list of storage and network drivers stored in the wizard settings.
 * Activate resets that list and, while the wizard still needs a driver search, disables the page
 * until the asynchronous FindDrivers result arrives in OnMissingDriversFound and fills the list
 * view. Add runs in two steps for each platform: the first add requests the existing-driver list
 * for that platform and finishes in OnExistingDriverListReceived. That callback uses the shared
 * selectedDriverItem and isGetting32bitDrivers fields. Next copies the list view into the
 * settings, and RemoveCallback detaches both wrapper handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

using Alvovio.UI.Controls;
using Alvovio.UI.Forms;

namespace Alvovio.VPro.VProUI
{
    public class WizPageModifiableSrdSelectDrivers : RandomAccessOrWizardBasePage
    {
        #region WinformDesigner
        /// <summary>
        /// Holds designer components. Dispose releases it only when disposing is true, before the
        /// base class runs its own cleanup.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizPageModifiableSrdSelectDrivers));
            this.m_lblStorageAndNetworkDrivers = new System.Windows.Forms.Label();
            this.m_btnAdd = new Alvovio.UI.Controls.SymButton();
            this.m_btnRemove = new Alvovio.UI.Controls.SymButton();
            this.m_OpenFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.m_btnReset = new Alvovio.UI.Controls.SymButton();
            this.m_lblWarning64BitDriversMissing = new System.Windows.Forms.Label();
            this.m_lblAdd32BitDrivers = new System.Windows.Forms.Label();
            this.m_pbWarning64BitDriversMissing = new System.Windows.Forms.PictureBox();
            this.m_lvStorageAndNetworkDrivers = new Alvovio.UI.Controls.SymListView();
            this.chDriverName = new System.Windows.Forms.ColumnHeader();
            this.chDriverType = new System.Windows.Forms.ColumnHeader();
            this.chVersion = new System.Windows.Forms.ColumnHeader();
            this.chExistingVersion = new System.Windows.Forms.ColumnHeader();
            this.chPlatform = new System.Windows.Forms.ColumnHeader();
            this.chUpgrade = new System.Windows.Forms.ColumnHeader();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbWarning64BitDriversMissing)).BeginInit();
            this.SuspendLayout();
            // 
            // m_lblStorageAndNetworkDrivers
            // 
            this.m_lblStorageAndNetworkDrivers.AutoSize = true;
            this.m_lblStorageAndNetworkDrivers.Location = new System.Drawing.Point(23, 35);
            this.m_lblStorageAndNetworkDrivers.Name = "m_lblStorageAndNetworkDrivers";
            this.m_lblStorageAndNetworkDrivers.Size = new System.Drawing.Size(151, 13);
            this.m_lblStorageAndNetworkDrivers.TabIndex = 0;
            this.m_lblStorageAndNetworkDrivers.Text = "*Storage and Network Drivers:";
            // 
            // m_btnAdd
            // 
            this.m_btnAdd.Location = new System.Drawing.Point(26, 282);
            this.m_btnAdd.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnAdd.Name = "m_btnAdd";
            this.m_btnAdd.Size = new System.Drawing.Size(90, 23);
            this.m_btnAdd.TabIndex = 2;
            this.m_btnAdd.Text = "*&Add...";
            this.m_btnAdd.UseVisualStyleBackColor = true;
            this.m_btnAdd.Click += new System.EventHandler(this.m_btnAdd_Click);
            // 
            // m_btnRemove
            // 
            this.m_btnRemove.Location = new System.Drawing.Point(122, 282);
            this.m_btnRemove.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnRemove.Name = "m_btnRemove";
            this.m_btnRemove.Size = new System.Drawing.Size(90, 23);
            this.m_btnRemove.TabIndex = 3;
            this.m_btnRemove.Text = "*&Remove...";
            this.m_btnRemove.UseVisualStyleBackColor = true;
            this.m_btnRemove.Click += new System.EventHandler(this.m_btnRemove_Click);
            // 
            // m_OpenFileDialog
            // 
            this.m_OpenFileDialog.Filter = "Driver file(*.inf)|*.inf|All files(*.*)|*.*";
            // 
            // m_btnReset
            // 
            this.m_btnReset.Enabled = false;
            this.m_btnReset.Location = new System.Drawing.Point(218, 282);
            this.m_btnReset.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnReset.Name = "m_btnReset";
            this.m_btnReset.Size = new System.Drawing.Size(90, 23);
            this.m_btnReset.TabIndex = 4;
            this.m_btnReset.Text = "*Reset...";
            this.m_btnReset.UseVisualStyleBackColor = true;
            this.m_btnReset.Click += new System.EventHandler(this.m_btnReset_Click);
            // 
            // m_lblWarning64BitDriversMissing
            // 
            this.m_lblWarning64BitDriversMissing.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblWarning64BitDriversMissing.Location = new System.Drawing.Point(68, 337);
            this.m_lblWarning64BitDriversMissing.Name = "m_lblWarning64BitDriversMissing";
            this.m_lblWarning64BitDriversMissing.Size = new System.Drawing.Size(449, 32);
            this.m_lblWarning64BitDriversMissing.TabIndex = 5;
            this.m_lblWarning64BitDriversMissing.Text = "*The 64-bit drivers are used only for Hardware Independent Restore (HIR).";
            this.m_lblWarning64BitDriversMissing.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblAdd32BitDrivers
            // 
            this.m_lblAdd32BitDrivers.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblAdd32BitDrivers.Location = new System.Drawing.Point(68, 370);
            this.m_lblAdd32BitDrivers.Name = "m_lblAdd32BitDrivers";
            this.m_lblAdd32BitDrivers.Size = new System.Drawing.Size(449, 32);
            this.m_lblAdd32BitDrivers.TabIndex = 5;
            this.m_lblAdd32BitDrivers.Text = "*The Alvovio Recovery Disk can only use 32-bit drivers.Add 32-bit driver for eac" +
    "h 64-bit driver listed.";
            this.m_lblAdd32BitDrivers.Visible = false;
            // 
            // m_pbWarning64BitDriversMissing
            // 
            this.m_pbWarning64BitDriversMissing.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_pbWarning64BitDriversMissing.Image = global::Alvovio.VPro.VProUI.Properties.Resources.icon_Information_32;
            this.m_pbWarning64BitDriversMissing.Location = new System.Drawing.Point(26, 349);
            this.m_pbWarning64BitDriversMissing.Name = "m_pbWarning64BitDriversMissing";
            this.m_pbWarning64BitDriversMissing.Size = new System.Drawing.Size(32, 32);
            this.m_pbWarning64BitDriversMissing.TabIndex = 7;
            this.m_pbWarning64BitDriversMissing.TabStop = false;
            this.m_pbWarning64BitDriversMissing.Visible = false;
            // 
            // m_lvStorageAndNetworkDrivers
            // 
            this.m_lvStorageAndNetworkDrivers.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lvStorageAndNetworkDrivers.AscendingSortImage = ((System.Drawing.Image)(resources.GetObject("m_lvStorageAndNetworkDrivers.AscendingSortImage")));
            this.m_lvStorageAndNetworkDrivers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chDriverName,
            this.chDriverType,
            this.chVersion,
            this.chExistingVersion,
            this.chPlatform,
            this.chUpgrade});
            this.m_lvStorageAndNetworkDrivers.ColumnSortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.m_lvStorageAndNetworkDrivers.DescendingSortImage = ((System.Drawing.Image)(resources.GetObject("m_lvStorageAndNetworkDrivers.DescendingSortImage")));
            this.m_lvStorageAndNetworkDrivers.FullRowSelect = true;
            this.m_lvStorageAndNetworkDrivers.GridLines = true;
            this.m_lvStorageAndNetworkDrivers.Location = new System.Drawing.Point(26, 52);
            this.m_lvStorageAndNetworkDrivers.Name = "m_lvStorageAndNetworkDrivers";
            this.m_lvStorageAndNetworkDrivers.OwnerDraw = true;
            this.m_lvStorageAndNetworkDrivers.Size = new System.Drawing.Size(491, 225);
            this.m_lvStorageAndNetworkDrivers.SortColumn = 0;
            this.m_lvStorageAndNetworkDrivers.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.m_lvStorageAndNetworkDrivers.TabIndex = 8;
            this.m_lvStorageAndNetworkDrivers.UseCompatibleStateImageBehavior = false;
            this.m_lvStorageAndNetworkDrivers.View = System.Windows.Forms.View.Details;
            this.m_lvStorageAndNetworkDrivers.SelectedIndexChanged += new System.EventHandler(this.m_lvStorageAndNetworkDrivers_SelectedIndexChanged);
            // 
            // chDriverName
            // 
            this.chDriverName.Text = "*Driver Name";
            this.chDriverName.Width = 200;
            // 
            // chDriverType
            // 
            this.chDriverType.Text = "*Type";
            this.chDriverType.Width = 75;
            // 
            // chVersion
            // 
            this.chVersion.Text = "*Version";
            this.chVersion.Width = 80;
            // 
            // chExistingVersion
            // 
            this.chExistingVersion.Text = "*Existing Version";
            this.chExistingVersion.Width = 90;
            // 
            // chPlatform
            // 
            this.chPlatform.Text = "*Platform";
            this.chPlatform.Width = 50;
            // 
            // chUpgrade
            // 
            this.chUpgrade.Text = "*Upgrade";
            // 
            // WizPageModifiableSrdSelectDrivers
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_lvStorageAndNetworkDrivers);
            this.Controls.Add(this.m_pbWarning64BitDriversMissing);
            this.Controls.Add(this.m_lblWarning64BitDriversMissing);
            this.Controls.Add(this.m_lblAdd32BitDrivers);
            this.Controls.Add(this.m_btnReset);
            this.Controls.Add(this.m_btnRemove);
            this.Controls.Add(this.m_btnAdd);
            this.Controls.Add(this.m_lblStorageAndNetworkDrivers);
            this.Name = "WizPageModifiableSrdSelectDrivers";
            this.Size = new System.Drawing.Size(546, 415);
            ((System.ComponentModel.ISupportInitialize)(this.m_pbWarning64BitDriversMissing)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        #endregion

        #region Variables
        /// <summary>
        /// These controls are built in InitializeComponent. LoadStrings then overwrites their
        /// designer placeholder text, which starts with an asterisk, with string table entries.
        /// </summary>
        private Label m_lblStorageAndNetworkDrivers;
        private SymButton m_btnAdd;
        private SymButton m_btnRemove;
        private OpenFileDialog m_OpenFileDialog;
        private SymButton m_btnReset;
        private Label m_lblWarning64BitDriversMissing;
        private Label m_lblAdd32BitDrivers;
        private PictureBox m_pbWarning64BitDriversMissing;
        private SymListView m_lvStorageAndNetworkDrivers;
        private ColumnHeader chDriverName;
        private ColumnHeader chDriverType;
        private ColumnHeader chVersion;
        private ColumnHeader chExistingVersion;
        private ColumnHeader chPlatform;
        private ColumnHeader chUpgrade;
        /// <summary>
        /// Set on each Activate from WizParent. It stays null until the first activation, which is
        /// why EnablePage and RemoveCallback check it before use.
        /// </summary>
        private WizardModifiableSrd parentWizard = null;

        /// <summary>
        /// Holds the result of the last driver search. Reset rebuilds the list view from it and
        /// does nothing while it is still null.
        /// </summary>
        private List<DriverItem> m_missingDrivers = null;
        /// <summary>
        /// The delegate instances are kept so RemoveCallback can unsubscribe exactly the handlers
        /// that were attached.
        /// </summary>
        private SreApiWrapper.MissingDriversDelegate m_MissingDriversFoundFunction = null;
        private SreApiWrapper.ListOfExistingDriversReceivedDelegate m_ExistingDriversFunction = null;

        /// <summary>
        /// Activate only ever sets this to true. Once set, it is never cleared on a later
        /// activation.
        /// </summary>
        private bool m_IsRunning64BitOS = false;
        /// <summary>
        /// Makes sure the existing-driver handler is attached, and both lists are created, only on
        /// the first activation. A second subscription would cause each result to be validated
        /// twice.
        /// </summary>
        private bool isExistingDriverListRequired = true;
        private bool isThisNortonGhost = false;

        /// <summary>
        /// Existing drivers for each platform, compared against drivers the user adds. They start
        /// empty and are replaced by whatever OnExistingDriverListReceived delivers, which may be
        /// null.
        /// </summary>
        private List<DriverItem> existingDriverList32;
        private List<DriverItem> existingDriverList64;
        /// <summary>
        /// Both requests share one event, so this flag, set just before each request, decides which
        /// list the next result is stored in.
        /// </summary>
        private bool isGetting32bitDrivers = false;
        /// <summary>
        /// Once a platform's list has arrived, further adds for that platform validate at once
        /// without a new request.
        /// </summary>
        private bool is32bitDriverLoaded = false;
        private bool is64bitDriverLoaded = false;
        /// <summary>
        /// Holds the driver picked in the Add dialog across the asynchronous list request, so the
        /// callback can finish validating it. It is cleared when validation rejects the driver.
        /// </summary>
        private DriverItem selectedDriverItem = null;
        #endregion

        #region Constructors
        public WizPageModifiableSrdSelectDrivers():base()
        {
            InitializeComponent();
            LoadStrings();
            // The comparison uses the upper-cased product short name. Activate uses the result to
            // hide the 64-bit warning for that product.
            isThisNortonGhost = VProUtils.GetProductShortName().ToUpper() == "NORTON GHOST";
        }
        #endregion

        #region Class Methods
        #region OverLapped Methods
        /// <summary>
        /// Loads localized strings in the initialization file to the wizard form.
        /// </summary>
        /// 
        public override void LocalizeText()
        {
        }

        /// <summary>
        /// Called once from the constructor, which is why LocalizeText has nothing left to do.
        /// </summary>
        private void LoadStrings()
        {
            HeaderTitle = Resources.StringTable.GetString("UIM_TITLE_DRIVERS_TO_INCLUDE");
            HeaderDescription = Resources.StringTable.GetString("LABEL_ADD_OR_REMOVE_DRIVERS_SUBTITLE");
            m_lblStorageAndNetworkDrivers.Text = Resources.StringTable.GetString("UIM_LABEL_STORAGE_AND_NETWORK_DRIVERS");
            m_lblWarning64BitDriversMissing.Text = Resources.StringTable.GetString("WARNING_OS_SRD_MISMATCH_64_TO_32");
            m_lblAdd32BitDrivers.Text = Resources.StringTable.GetString("WARNING_OS_SRD_ADD_32");
            m_btnAdd.Text = Resources.StringTable.GetString("BTN_ADD");
            m_btnRemove.Text = Resources.StringTable.GetString("BTN_REMOVE");
            m_btnReset.Text = Resources.StringTable.GetString("BUTTON_RESET");

            chDriverName.Text = Resources.StringTable.GetString("COL_DRIVER_NAME");
            chDriverType.Text = Resources.StringTable.GetString("COL_TYPE");
            chVersion.Text = Resources.StringTable.GetString("COL_FEATURE_VERSION");
            chExistingVersion.Text = Resources.StringTable.GetString("COL_EXISTING_VERSION");
            chPlatform.Text = Resources.StringTable.GetString("COL_PLATFORM");
            chUpgrade.Text = Resources.StringTable.GetString("COL_UPGRADE");
        }

        public override void Activate()
        {
            // The cast throws InvalidCastException if the page is hosted by any other wizard type.
            parentWizard = (WizardModifiableSrd)WizParent;

            // Reset
            parentWizard.m_wizardSettings.Drivers = null;
            // Only AMD64 sets the flag. Other architectures leave whatever value an earlier
            // activation left.
            if (parentWizard.m_SreApiWrapper.OsArchitecture() == SreAPICom.eSRE_OSARCHITECTURE.eSRE_OSARCHITECTURE_AMD64)
                m_IsRunning64BitOS = true;

            if (isThisNortonGhost)
                Set64BitWarningVisible(false);
            else
                Set64BitWarningVisible(true);

            // OnMissingDriversFound clears this wizard flag, so later activations keep the current
            // list instead of searching again. The page stays disabled until the result arrives.
            if (parentWizard.m_bNeedToSearchForDrivers)
            {
                EnablePage(false);

                // Register listener
                if (parentWizard.m_SreApiWrapper.MissingDriversFound == null)
                {
                    // A handler is attached only when the wrapper's MissingDriversFound has none,
                    // so reactivating the page does not add a second callback.
                    m_MissingDriversFoundFunction = OnMissingDriversFound;
                    parentWizard.m_SreApiWrapper.MissingDriversFound += m_MissingDriversFoundFunction;
                }

                // Search for missing drivers
                Cursor = Cursors.WaitCursor;
                // Results come back through OnMissingDriversFound, possibly on another thread.
                // That callback restores the cursor and re-enables the page.
                parentWizard.m_SreApiWrapper.FindDrivers(parentWizard.m_wizardSettings.SourceLocation);
            }
            else
            {
                // With no search pending, this only refreshes the Remove button from the current
                // selection.
                m_lvStorageAndNetworkDrivers_SelectedIndexChanged(this, EventArgs.Empty);
            }

            if (isExistingDriverListRequired)
            {
                m_ExistingDriversFunction = OnExistingDriverListReceived;
                parentWizard.m_SreApiWrapper.ListOfExistingDriversReceived += m_ExistingDriversFunction;

                this.existingDriverList64 = new List<DriverItem>();
                this.existingDriverList32 = new List<DriverItem>();
                isExistingDriverListRequired = false;
            }
        }

        // Store settings and moves to next page
        public override bool Next()
        {
            // Only list items with a non-null Driver are kept. The method always returns true, so
            // this page never blocks moving forward.
            List<DriverItem> driverList = new List<DriverItem>();

            foreach (DriverListItem item in m_lvStorageAndNetworkDrivers.Items)
            {
                if (item.Driver != null)
                    driverList.Add(item.Driver);
            }

            parentWizard.m_wizardSettings.Drivers = driverList;

            return true;
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Opens the driver dialog. When the chosen platform's existing list is not loaded yet,
        /// validation is deferred to OnExistingDriverListReceived instead of happening here.
        /// </summary>
        private void m_btnAdd_Click(object sender, EventArgs e)
        {
            SreApiWrapper sreApiWrapper = parentWizard.m_SreApiWrapper;
            DlgDriverInfo dlgAdd = new DlgDriverInfo(sreApiWrapper, parentWizard.m_wizardSettings);
            
            if (dlgAdd.ShowDialog() == DialogResult.OK)
            {
                // A cancelled dialog, or a driver without a class name, is ignored silently.
                if (dlgAdd.SelectedDriver != null && dlgAdd.SelectedDriver.Item != null && !string.IsNullOrEmpty(dlgAdd.SelectedDriver.Item.sClass))
                {
                    this.selectedDriverItem = dlgAdd.SelectedDriver;

                    if (this.selectedDriverItem.Is64BitDriver)
                    {
                        if (!this.is64bitDriverLoaded)
                        {
                            GetExistingDriverList64();
                        }
                        else
                        {
                            ValidateAndAddDriver(this.selectedDriverItem);
                        }
                    }
                    else
                    {
                        if (!this.is32bitDriverLoaded)
                        {
                            GetExistingDriverList32();
                        }
                        else
                        {
                            ValidateAndAddDriver(this.selectedDriverItem);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checks the driver against the existing list for its own platform. A provider and
        /// sys-file match with an equal version shows "already added" and stops; a match with a
        /// different version asks whether to replace, and No stops. Example: existing provider
        /// "ABC", file "x.sys", version 1.0, new version 2.0 gives the replace prompt. Because the
        /// version check also requires a class match, a driver with the same provider and sys file
        /// but a different class also reaches the prompt.
        /// </summary>
        private void ValidateAndAddDriver(DriverItem driverItem)
        {
            if (driverItem.Is64BitDriver)
            {
                if (IsDriverExistsInDriverList(driverItem, this.existingDriverList64))
                {
                    if (!IsSameDriverVersionExistsInDriverList(driverItem, this.existingDriverList64))
                    {
                        if (DialogResult.No == AlertDialog.Show(Resources.StringTable.GetString("UIM_REPLACE_DRIVER"), Resources.StringTable.GetString("TITLE_ADD_DRIVER"), MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            this.selectedDriverItem = null;
                            return;
                        }
                    }
                    else
                    {
                        AlertDialog.Show(Resources.StringTable.GetString("ERR_DRIVER_ALREADY_ADDED"), Resources.StringTable.GetString("TITLE_ADD_DRIVER"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.selectedDriverItem = null;
                        return;
                    }
                }
                // AddDriverToUIList then runs its own duplicate check against the list view, so
                // the user can be prompted a second time.
                AddDriverToUIList(driverItem);
            }
            else
            {
                if (IsDriverExistsInDriverList(driverItem, this.existingDriverList32))
                {
                    if (!IsSameDriverVersionExistsInDriverList(driverItem, this.existingDriverList32))
                    {
                        if (DialogResult.No == AlertDialog.Show(Resources.StringTable.GetString("UIM_REPLACE_DRIVER"), Resources.StringTable.GetString("TITLE_ADD_DRIVER"), MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            this.selectedDriverItem = null;
                            return;
                        }
                    }
                    else
                    {
                        AlertDialog.Show(Resources.StringTable.GetString("ERR_DRIVER_ALREADY_ADDED"), Resources.StringTable.GetString("TITLE_ADD_DRIVER"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.selectedDriverItem = null;
                        return;
                    }
                }
                AddDriverToUIList(driverItem);
            }
        }

        /// <summary>
        /// A match already in the list view with a different version is replaced only if the user
        /// answers Yes. The same version shows a warning and nothing is added. Any successful add
        /// enables Reset and refreshes the Remove button.
        /// </summary>
        private void AddDriverToUIList(DriverItem driverItem)
        {
            DriverListItem itemExists = isDriverExistInTheUIList(driverItem);
            if (itemExists != null)
            {
                if (itemExists.Driver.Item.sVersion != driverItem.Item.sVersion)
                {
                    if (DialogResult.Yes == AlertDialog.Show(Resources.StringTable.GetString("UIM_REPLACE_DRIVER"), Resources.StringTable.GetString("TITLE_ADD_DRIVER"), MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        m_lvStorageAndNetworkDrivers.Items.Remove(itemExists);
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    AlertDialog.Show(Resources.StringTable.GetString("ERR_DRIVER_ALREADY_ADDED"), Resources.StringTable.GetString("TITLE_ADD_DRIVER"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }

            m_btnReset.Enabled = true;
            m_lvStorageAndNetworkDrivers.Items.Add(new DriverListItem(driverItem));
            m_lvStorageAndNetworkDrivers_SelectedIndexChanged(this, System.EventArgs.Empty);
        }

        /// <summary>
        /// Matches on provider and sys-file name, ignoring case, and returns true at the first hit.
        /// A null or empty list never matches.
        /// </summary>
        private bool IsDriverExistsInDriverList(DriverItem driverItem, List<DriverItem> existingDriverList)
        {
            if(existingDriverList == null || existingDriverList.Count < 1)
                return false;

            foreach (DriverItem item in existingDriverList)
            {
                // ignore case and compare sProvider and sDriversysFile
                if (item.Item.sProvider.ToUpper() == driverItem.Item.sProvider.ToUpper()
                    && item.Item.sDriversysFile.ToUpper() == driverItem.Item.sDriversysFile.ToUpper())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Provider, sys file and class are compared ignoring case, but the version is compared
        /// exactly. When a match has a different version, that entry's version and inf path are
        /// written into the new driver's replace fields, and the last such match wins. The method
        /// returns true at the first equal version.
        /// </summary>
        private bool IsSameDriverVersionExistsInDriverList(DriverItem driverItem, List<DriverItem> existingDriverList)
        {
            if (existingDriverList == null || existingDriverList.Count < 1)
                return false;

            foreach (DriverItem item in existingDriverList)
            {
                if (item.Item.sProvider.ToUpper() == driverItem.Item.sProvider.ToUpper()
                    && item.Item.sDriversysFile.ToUpper() == driverItem.Item.sDriversysFile.ToUpper()
                    && item.Item.sClass.ToUpper() == driverItem.Item.sClass.ToUpper())
                {
                    if (item.Item.sVersion == driverItem.Item.sVersion)
                    {
                        // there is an existing driver with the same version
                        return true;
                    }
                    driverItem.Item.sDrvVersionForReplace = item.Item.sVersion;
                    driverItem.Item.sDrvInfPathForReplace = item.Item.sInfFileName;
                }
            }
            return false;
        }

        /// <summary>
        /// The flag is set before the request so the callback stores the result as the 32-bit list.
        /// The file name is appended to the source location. Exceptions are swallowed, and because
        /// only the callback sets the loaded flag, the next 32-bit add requests the list again.
        /// </summary>
        private void GetExistingDriverList32()
        {
            this.isGetting32bitDrivers = true;
            string fileName = parentWizard.m_wizardSettings.SourceLocation + "\\SYMDRIVERINFO.XML";
            try
            {
                parentWizard.m_SreApiWrapper.GetExistingListOfDrivers(fileName);
            }
            catch
            {
            }
        }

        /// <summary>
        /// The 64-bit counterpart: it clears the flag and reads the 64-bit info file from the same
        /// source location.
        /// </summary>
        private void GetExistingDriverList64()
        {
            this.isGetting32bitDrivers = false;
            string fileName = parentWizard.m_wizardSettings.SourceLocation + "\\SYMDRIVERINFO64BIT.XML";
            try
            {
                parentWizard.m_SreApiWrapper.GetExistingListOfDrivers(fileName);
            }
            catch
            {
            }
        }

        /// <summary>
        /// This check is stricter than the existing-list checks. The class GUID must match exactly,
        /// class, provider and sys file must match ignoring case, and the platform must match. So a
        /// 32-bit and a 64-bit copy of the same driver can both appear. It returns the first match
        /// or null.
        /// </summary>
        private DriverListItem isDriverExistInTheUIList(DriverItem driverItem)
        {
            foreach (DriverListItem item in m_lvStorageAndNetworkDrivers.Items)
            {
                if (item.Driver.Item.sClassGuid == driverItem.Item.sClassGuid
                    && item.Driver.Item.sClass.ToUpper() == driverItem.Item.sClass.ToUpper()
                    && item.Driver.Item.sProvider.ToUpper() == driverItem.Item.sProvider.ToUpper()
                    && item.Driver.Is64BitDriver == driverItem.Is64BitDriver
                    && item.Driver.Item.sDriversysFile.ToUpper() == driverItem.Item.sDriversysFile.ToUpper())
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Selected items are copied out first, because removing them while enumerating
        /// SelectedItems would change that collection during the loop. The Remove button state is
        /// refreshed even when the user answers No.
        /// </summary>
        private void m_btnRemove_Click(object sender, EventArgs e)
        {
            if (m_lvStorageAndNetworkDrivers.SelectedItems.Count > 0)
            {
                if (DialogResult.Yes == AlertDialog.Show(Resources.StringTable.GetString("QUES_ARE_YOU_SURE"), Resources.StringTable.GetString("TITLE_REMOVE_DRIVER"), MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    List<DriverListItem> itemList = new List<DriverListItem>();
                    foreach (DriverListItem item in m_lvStorageAndNetworkDrivers.SelectedItems)
                    {
                        itemList.Add(item);
                    }

                    foreach (DriverListItem item in itemList)
                    {
                        m_lvStorageAndNetworkDrivers.Items.Remove(item);
                    }
                    m_btnReset.Enabled = true;
                }
                m_lvStorageAndNetworkDrivers_SelectedIndexChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Sets Remove to the same state as Add, whatever the selection is, so callers refresh it
        /// afterwards. Focus moves to Next only when the list is non-empty, both navigation buttons
        /// are enabled and the wizard is known.
        /// </summary>
        private void EnablePage(bool bEnabled)
        {
            m_btnAdd.Enabled = bEnabled;
            m_btnRemove.Enabled = bEnabled;

            this.EnableButtonNext = bEnabled;
            this.EnableButtonBack = bEnabled;

            if (parentWizard != null)
                parentWizard.UpdatePageButtons();

            if ((m_lvStorageAndNetworkDrivers.Items.Count > 0) &&
               this.EnableButtonNext && this.EnableButtonBack && parentWizard != null)
            {
                parentWizard.SetFocusToNextButton();
            }
        }

        /// <summary>
        /// Does nothing unless a search result exists and the user confirms. After a reset, Reset
        /// stays disabled until the next add or remove.
        /// </summary>
        private void m_btnReset_Click(object sender, EventArgs e)
        {
            if ((m_missingDrivers != null) && (DialogResult.Yes == AlertDialog.Show(Resources.StringTable.GetString("QUES_RESTORE_DEFAULT_ITEMS"), Resources.StringTable.GetString("TITLE_RESET_DRIVER_LIST"), MessageBoxButtons.YesNo, MessageBoxIcon.Question)))
            {
                RestoreDefaultDrivers();
                m_btnReset.Enabled = false;
                m_lvStorageAndNetworkDrivers_SelectedIndexChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Re-adds the same DriverItem objects the search returned. Any 64-bit marking applied by
        /// OnMissingDriversFound therefore still applies.
        /// </summary>
        private void RestoreDefaultDrivers()
        {
            m_lvStorageAndNetworkDrivers.Items.Clear();

            if (m_missingDrivers != null)
            {
                foreach (DriverItem item in m_missingDrivers)
                {
                    m_lvStorageAndNetworkDrivers.Items.Add(new DriverListItem(item));
                }
            }
        }

        /// <summary>
        /// Remove is enabled exactly when at least one row is selected.
        /// </summary>
        private void m_lvStorageAndNetworkDrivers_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_lvStorageAndNetworkDrivers.SelectedItems.Count > 0)
                m_btnRemove.Enabled = true;
            else
                m_btnRemove.Enabled = false;
        }

        /// <summary>
        /// Keeps the warning label and its icon in step.
        /// </summary>
        private void Set64BitWarningVisible(bool isVisible)
        {
            m_lblWarning64BitDriversMissing.Visible = isVisible;
            m_pbWarning64BitDriversMissing.Visible = isVisible;
        }

        #endregion

        #region Callback Methods

        /// <summary>
        /// Invoke runs this method again on the UI thread and blocks the calling thread until it
        /// returns. On a 64-bit OS, every driver found is marked as 64-bit, and the 32-bit hint is
        /// shown when there is at least one. A null result leaves the list view unchanged but still
        /// re-enables the page.
        /// </summary>
        void OnMissingDriversFound(List<DriverItem> missingDrivers)
        {
            // Needs to invoke so changes are in main thread
            if (this.InvokeRequired == true)
            {
                this.Invoke(new SreApiWrapper.MissingDriversDelegate(OnMissingDriversFound), new object[] { missingDrivers });
            }
            else
            {
                parentWizard.m_bNeedToSearchForDrivers = false;
                m_missingDrivers = missingDrivers;

                if (m_IsRunning64BitOS && missingDrivers != null)
                {
                    foreach (DriverItem driverListItem in missingDrivers)
                    {
                        driverListItem.Is64BitDriver = true;
                    }
                    if (missingDrivers.Count > 0)
                        m_lblAdd32BitDrivers.Visible = true;
                }

                if (missingDrivers != null)
                {
                    m_lvStorageAndNetworkDrivers.Items.Clear();
                    foreach (DriverItem item in missingDrivers)
                    {
                        m_lvStorageAndNetworkDrivers.Items.Add(new DriverListItem(item));
                    }
                }

                Cursor = Cursors.Default;
                EnablePage(true);

                m_lvStorageAndNetworkDrivers_SelectedIndexChanged(this, EventArgs.Empty);
            }
        }


        /// <summary>
        /// Marshals to the UI thread like the search callback. It stores the list for whichever
        /// platform the last request was for, marks that platform as loaded, and then validates the
        /// pending selected driver.
        /// </summary>
        void OnExistingDriverListReceived(List<DriverItem> driverItemList)
        {
            // Needs to invoke so changes are in main thread
            if (this.InvokeRequired == true)
            {
                this.Invoke(new SreApiWrapper.ListOfExistingDriversReceivedDelegate(OnExistingDriverListReceived), new object[] { driverItemList });
            }
            else
            {
                if (this.isGetting32bitDrivers)
                {
                    this.existingDriverList32 = driverItemList;
                    this.is32bitDriverLoaded = true;
                }
                else
                {
                    this.existingDriverList64 = driverItemList;
                    this.is64bitDriverLoaded = true;
                }
                ValidateAndAddDriver(this.selectedDriverItem);
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Detaches both stored handlers from the wrapper. Before the first Activate, parentWizard
        /// is null and nothing is detached.
        /// </summary>
        public void RemoveCallback()
        {
            if (this.parentWizard != null && this.parentWizard.m_SreApiWrapper != null)
            {
                this.parentWizard.m_SreApiWrapper.MissingDriversFound -= m_MissingDriversFoundFunction;
                this.parentWizard.m_SreApiWrapper.ListOfExistingDriversReceived -= m_ExistingDriversFunction;
            }
        }
        #endregion

        #endregion
    }
}
