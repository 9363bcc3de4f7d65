/*
 * Edits the offsite copy targets of one image job in a dialog with up to two destination controls,
 * the second shown or hidden by a toggle link. The load handler reads the job's event monitors and
 * existing offsite locations, builds a filtered list of candidate destinations shared by both
 * controls, and fills in saved paths. It also decides whether the second control starts expanded.
 * On OK each filled path is turned into a folder location by BuildOffsiteLocation, validated,
 * checked for duplicates and conflicts, and then written back to the job together with a rebuilt
 * event monitor list. When the dialog was opened in write mode, the job is also submitted to the
 * protector. m_bExtended and the snapshot of the loaded folder paths are the shared state that the
 * handlers depend on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections;
using System.Management;
using System.Windows.Forms;
using System.IO;

using Alvovio.Resources;
using Alvovio.UI;
using Alvovio.UI.Controls;
using Alvovio.UI.Forms;
using Alvovio.UI.Themes;
using System.Drawing;


namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// Dialog for configuring the offsite copy locations of an image job.
	/// </summary>
	public class DlgOffsiteSettings : Alvovio.UI.Forms.BaseDialog
	{
		#region private members

		/// <summary>
		/// Container for designer components; released in Dispose when disposing is true.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private Alvovio.UI.Controls.SymButton	m_btnOk;
		private Alvovio.UI.Controls.SymButton	m_btnCancel;
		private System.Windows.Forms.CheckBox	m_chkAutoTrigger;
        private MnemonicLinkLabel m_llAddAnother;
        private System.Windows.Forms.Label m_lblOffsiteHeader2;
        private System.Windows.Forms.Label m_lblOffsiteHeader;
        private System.Windows.Forms.LinkLabel m_llAddAnotherImage;
        private System.Windows.Forms.PictureBox m_pbInfo;
        private System.Windows.Forms.Label m_lblAddSecondInfo;
        private System.Windows.Forms.CheckBox m_chkEnableOffsite;
        private System.Windows.Forms.PictureBox m_pbDrive;
        private System.Windows.Forms.PictureBox m_pbDrive2;
        /// <summary>
        /// True while the second destination section is shown; only then does Ok_Click read the
        /// second control. Each call to AddAnother_LinkClicked flips it, so its starting value and
        /// the load handler together decide the first layout.
        /// </summary>
        private bool m_bExtended = true;
        private UCtrlDestinationDetails m_ucDestination1;
        private UCtrlDestinationDetails m_ucDestination2;
        #endregion

		#region protected members

		/// <summary>
		/// Connection used for destination lookups, volume queries, child dialogs and, in write
		/// mode, for submitting the job.
		/// </summary>
		protected VProConnection			m_Connection = null;
		private VProObj.ImageJob			m_ImageJob = null;
		/// <summary>
		/// The same job seen through IImageJob5, or null when the job lacks that interface; the
		/// load handler does nothing job-related when it is null.
		/// </summary>
		private VProObj.IImageJob5			m_ij5 = null;
		/// <summary>
		/// When true, OK runs the extra conflict checks and submits the job; it also allows the
		/// user to leave offsite copy switched off.
		/// </summary>
		private bool						m_bWriteJob = false;
		/// <summary>
		/// Candidate destinations built on load; shared by both destination controls and passed to
		/// the storage-pool child dialog.
		/// </summary>
		protected List<VProObj.IImageLocation>	m_lDest = null;
        /// <summary>
        /// Whether the job's primary backup location is a dedupe location; offsite candidates must
        /// match it, and it is passed on to the controls and the network dialog.
        /// </summary>
        private bool                m_bIsPrimaryDedupe = false;

        /// <summary>
        /// Folder paths shown in the two controls right after load; NeedToValidate compares against
        /// them to skip validating unchanged external drives.
        /// </summary>
        private string              m_sSavedFolder1 = null;
        private string              m_sSavedFolder2 = null;

		#endregion

		#region construction & destruction

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit dispose, not during
			// finalization.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_btnOk = new Alvovio.UI.Controls.SymButton();
            this.m_btnCancel = new Alvovio.UI.Controls.SymButton();
            this.m_chkAutoTrigger = new System.Windows.Forms.CheckBox();
            this.m_lblOffsiteHeader = new System.Windows.Forms.Label();
            this.m_lblOffsiteHeader2 = new System.Windows.Forms.Label();
            this.m_lblAddSecondInfo = new System.Windows.Forms.Label();
            this.m_pbInfo = new System.Windows.Forms.PictureBox();
            this.m_llAddAnotherImage = new System.Windows.Forms.LinkLabel();
            this.m_chkEnableOffsite = new System.Windows.Forms.CheckBox();
            this.m_pbDrive = new System.Windows.Forms.PictureBox();
            this.m_pbDrive2 = new System.Windows.Forms.PictureBox();
            this.m_llAddAnother = new Alvovio.VPro.VProUI.MnemonicLinkLabel();
            this.m_ucDestination2 = new Alvovio.VPro.VProUI.UCtrlDestinationDetails();
            this.m_ucDestination1 = new Alvovio.VPro.VProUI.UCtrlDestinationDetails();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbDrive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbDrive2)).BeginInit();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.m_btnOk);
            this.BaseButtonBar.Controls.Add(this.m_btnCancel);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 597);
            this.BaseButtonBar.Size = new System.Drawing.Size(578, 40);
            this.BaseButtonBar.TabIndex = 0;
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_ucDestination2);
            this.ContentArea.Controls.Add(this.m_ucDestination1);
            this.ContentArea.Controls.Add(this.m_pbDrive2);
            this.ContentArea.Controls.Add(this.m_pbDrive);
            this.ContentArea.Controls.Add(this.m_lblOffsiteHeader);
            this.ContentArea.Controls.Add(this.m_chkEnableOffsite);
            this.ContentArea.Controls.Add(this.m_llAddAnotherImage);
            this.ContentArea.Controls.Add(this.m_pbInfo);
            this.ContentArea.Controls.Add(this.m_lblAddSecondInfo);
            this.ContentArea.Controls.Add(this.m_lblOffsiteHeader2);
            this.ContentArea.Controls.Add(this.m_llAddAnother);
            this.ContentArea.Controls.Add(this.m_chkAutoTrigger);
            this.ContentArea.Size = new System.Drawing.Size(578, 597);
            // 
            // m_btnOk
            // 
            this.m_btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_btnOk, true);
            this.m_btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_btnOk.Location = new System.Drawing.Point(417, 10);
            this.m_btnOk.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnOk.Name = "m_btnOk";
            this.m_btnOk.Size = new System.Drawing.Size(75, 23);
            this.m_btnOk.TabIndex = 0;
            this.m_btnOk.Text = "*OK";
            this.m_btnOk.UseVisualStyleBackColor = false;
            this.m_btnOk.Click += new System.EventHandler(this.Ok_Click);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_btnCancel, true);
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Location = new System.Drawing.Point(499, 10);
            this.m_btnCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
            this.m_btnCancel.TabIndex = 1;
            this.m_btnCancel.Text = "*Cancel";
            this.m_btnCancel.UseVisualStyleBackColor = false;
            this.m_btnCancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // m_chkAutoTrigger
            // 
            this.m_chkAutoTrigger.AutoSize = true;
            this.m_chkAutoTrigger.Checked = true;
            this.m_chkAutoTrigger.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_chkAutoTrigger.Location = new System.Drawing.Point(7, 35);
            this.m_chkAutoTrigger.Name = "m_chkAutoTrigger";
            this.m_chkAutoTrigger.Size = new System.Drawing.Size(419, 17);
            this.m_chkAutoTrigger.TabIndex = 1;
            this.m_chkAutoTrigger.Text = "*Automatically copy recovery points to offsite locations when they become availab" +
                "le";
            this.m_chkAutoTrigger.UseVisualStyleBackColor = true;
            // 
            // m_lblOffsiteHeader
            // 
            this.m_lblOffsiteHeader.AutoSize = true;
            this.m_lblOffsiteHeader.Location = new System.Drawing.Point(63, 77);
            this.m_lblOffsiteHeader.Name = "m_lblOffsiteHeader";
            this.m_lblOffsiteHeader.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.m_lblOffsiteHeader.Size = new System.Drawing.Size(137, 13);
            this.m_lblOffsiteHeader.TabIndex = 2;
            this.m_lblOffsiteHeader.Text = "*Offsite Storage Location 1";
            // 
            // m_lblOffsiteHeader2
            // 
            this.m_lblOffsiteHeader2.AutoSize = true;
            this.m_lblOffsiteHeader2.Location = new System.Drawing.Point(63, 343);
            this.m_lblOffsiteHeader2.Name = "m_lblOffsiteHeader2";
            this.m_lblOffsiteHeader2.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.m_lblOffsiteHeader2.Size = new System.Drawing.Size(137, 13);
            this.m_lblOffsiteHeader2.TabIndex = 11;
            this.m_lblOffsiteHeader2.Text = "*Offsite Storage Location 2";
            // 
            // m_lblAddSecondInfo
            // 
            this.m_lblAddSecondInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblAddSecondInfo.Location = new System.Drawing.Point(49, 553);
            this.m_lblAddSecondInfo.Name = "m_lblAddSecondInfo";
            this.m_lblAddSecondInfo.Size = new System.Drawing.Size(511, 35);
            this.m_lblAddSecondInfo.TabIndex = 18;
            this.m_lblAddSecondInfo.Text = "*You may need to attach the second removeable drive in order to configure this.";
            this.m_lblAddSecondInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_pbInfo
            // 
            this.m_pbInfo.Image = global::Alvovio.VPro.VProUI.Properties.Resources.icon_Information_32;
            this.m_pbInfo.Location = new System.Drawing.Point(14, 553);
            this.m_pbInfo.Name = "m_pbInfo";
            this.m_pbInfo.Size = new System.Drawing.Size(32, 32);
            this.m_pbInfo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.m_pbInfo.TabIndex = 18;
            this.m_pbInfo.TabStop = false;
            // 
            // m_llAddAnotherImage
            // 
            this.m_llAddAnotherImage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_llAddAnotherImage.Enabled = false;
            this.m_llAddAnotherImage.Image = global::Alvovio.VPro.VProUI.Properties.Resources.add_new16;
            this.m_llAddAnotherImage.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_llAddAnotherImage.Location = new System.Drawing.Point(7, 301);
            this.m_llAddAnotherImage.Name = "m_llAddAnotherImage";
            this.m_llAddAnotherImage.Size = new System.Drawing.Size(21, 16);
            this.m_llAddAnotherImage.TabIndex = 9;
            this.m_llAddAnotherImage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.AddAnother_LinkClicked);
            this.m_llAddAnotherImage.Click += new System.EventHandler(this.AddAnotherImage_Click);
            // 
            // m_chkEnableOffsite
            // 
            this.m_chkEnableOffsite.AutoSize = true;
            this.m_chkEnableOffsite.Location = new System.Drawing.Point(7, 7);
            this.m_chkEnableOffsite.Name = "m_chkEnableOffsite";
            this.m_chkEnableOffsite.Size = new System.Drawing.Size(120, 17);
            this.m_chkEnableOffsite.TabIndex = 0;
            this.m_chkEnableOffsite.Text = "*Enable offsite copy";
            this.m_chkEnableOffsite.UseVisualStyleBackColor = true;
            this.m_chkEnableOffsite.CheckedChanged += new System.EventHandler(this.EnableOffsite_CheckedChanged);
            // 
            // m_pbDrive
            // 
            this.m_pbDrive.Image = global::Alvovio.VPro.VProUI.Properties.Resources.storage_48x48;
            this.m_pbDrive.Location = new System.Drawing.Point(7, 63);
            this.m_pbDrive.Name = "m_pbDrive";
            this.m_pbDrive.Size = new System.Drawing.Size(48, 48);
            this.m_pbDrive.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.m_pbDrive.TabIndex = 21;
            this.m_pbDrive.TabStop = false;
            // 
            // m_pbDrive2
            // 
            this.m_pbDrive2.Image = global::Alvovio.VPro.VProUI.Properties.Resources.storage_48x48;
            this.m_pbDrive2.Location = new System.Drawing.Point(7, 329);
            this.m_pbDrive2.Name = "m_pbDrive2";
            this.m_pbDrive2.Size = new System.Drawing.Size(48, 48);
            this.m_pbDrive2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.m_pbDrive2.TabIndex = 22;
            this.m_pbDrive2.TabStop = false;
            // 
            // m_llAddAnother
            // 
            this.m_llAddAnother.AutoSize = true;
            this.m_llAddAnother.Enabled = false;
            this.m_llAddAnother.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.m_llAddAnother.Location = new System.Drawing.Point(28, 303);
            this.m_llAddAnother.Name = "m_llAddAnother";
            this.m_llAddAnother.Size = new System.Drawing.Size(140, 13);
            this.m_llAddAnother.TabIndex = 10;
            this.m_llAddAnother.TabStop = true;
            this.m_llAddAnother.Text = "*Add another offsite location";
            this.m_llAddAnother.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.AddAnother_LinkClicked);
            // 
            // m_ucDestination2
            // 
            this.m_ucDestination2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_ucDestination2.BrowseHidden = true;
            this.m_ucDestination2.Destination = null;
            this.m_ucDestination2.FolderPath = "";
            this.m_ucDestination2.Location = new System.Drawing.Point(14, 385);
            this.m_ucDestination2.Name = "m_ucDestination2";
            this.m_ucDestination2.Size = new System.Drawing.Size(546, 163);
            this.m_ucDestination2.TabIndex = 24;
            // 
            // m_ucDestination1
            // 
            this.m_ucDestination1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_ucDestination1.BrowseHidden = true;
            this.m_ucDestination1.Destination = null;
            this.m_ucDestination1.FolderPath = "";
            this.m_ucDestination1.Location = new System.Drawing.Point(14, 119);
            this.m_ucDestination1.Name = "m_ucDestination1";
            this.m_ucDestination1.Size = new System.Drawing.Size(546, 163);
            this.m_ucDestination1.TabIndex = 23;
            // 
            // DlgOffsiteSettings
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(578, 637);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgOffsiteSettings";
            this.Text = "*Offsite Copy Settings";
            this.Load += new System.EventHandler(this.DlgOffsiteSettings_Load);
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbDrive)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbDrive2)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

		#endregion

		#region de-factor construction

		/// <summary>
		/// Stores the connection and job before InitializeComponent; the controls exist only after
		/// it, so every control setup step must come later.
		/// </summary>
		public DlgOffsiteSettings( VProConnection conn, VProObj.ImageJob ij, bool bWriteJob )
		{
			m_Connection	= conn;
			m_ImageJob		= ij;
			m_ij5			= ij as VProObj.IImageJob5;
			m_bWriteJob		= bWriteJob;

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Enter and Escape map to OK and Cancel.
			AcceptButton = m_btnOk;
			CancelButton = m_btnCancel;

			m_lblOffsiteHeader.Font = Alvovio.UI.Themes.Enterprise.GetEnterpriseFont( 10, FontStyle.Bold );
            m_lblOffsiteHeader2.Font = Alvovio.UI.Themes.Enterprise.GetEnterpriseFont(10, FontStyle.Bold);

			// Replaces the designer placeholder texts with entries from the string table.
			LoadStrings();

            m_ucDestination1.Connection = m_Connection;
            m_ucDestination2.Connection = m_Connection;

            // Initial help text; the load handler replaces it with the dedupe variant when the
            // primary location is dedupe.
            m_ucDestination1.DefaultPathHelpText = StringTable.GetString( "MSG_EXAMPLE_OFFSITE_DESTINATION" );
            m_ucDestination2.DefaultPathHelpText = StringTable.GetString("MSG_EXAMPLE_OFFSITE_DESTINATION");

            // Each path edit in either control re-evaluates whether OK may be enabled.
            m_ucDestination1.FolderTextChanged += new UCtrlDestinationDetails.FolderTextChangedDelegate(Destination1_FolderTextChanged);
            m_ucDestination2.FolderTextChanged += new UCtrlDestinationDetails.FolderTextChangedDelegate(Destination2_FolderTextChanged);
            // Only the first control reports destination selection, because the add-another links
            // depend on the first destination alone.
            m_ucDestination1.OnDestinationSelected += new EventHandler(m_ucDestination1_OnDestinationSelected);

        } // DlgOffsiteSettings()

        private void m_ucDestination1_OnDestinationSelected(object sender, EventArgs e)
        {
            // Acts only while the second section is collapsed; a non-null sender enables the link
            // pair, a null sender disables it.
            if (!m_bExtended)
            {
                bool enableVal = sender != null;
                m_llAddAnotherImage.Enabled = enableVal;
                m_llAddAnother.Enabled = enableVal;
            }
        }

		#endregion

		#region implement methods

		public override void LocalizeText()
		{
		}

		private void LoadStrings()
		{
			// Keys are looked up as they stand; each control gets its own prompt, group, edit and
			// browse texts.
			Text						= StringTable.GetString( "TITLE_OFFSITE_COPY_SETTINGS" );

            m_chkEnableOffsite.Text = StringTable.GetString("CHECKBOX_ENABLE_OFFSITE");
			m_chkAutoTrigger.Text		= StringTable.GetString( "CHECKBOX_AUTOMATIC_TRIGGER_OFFSITE" );
			m_lblOffsiteHeader.Text		= StringTable.GetString( "HEADER_OFFSITE_DESTINATION" );
            m_lblOffsiteHeader2.Text = StringTable.GetString("HEADER_OFFSITE_DESTINATION");
            m_lblAddSecondInfo.Text = StringTable.GetString("MSG_ADD_SECOND_OFFSITE_DESTINATION_INFO");

            m_btnOk.Text = StringTable.GetString("BUTTON_OK");
            m_btnCancel.Text = StringTable.GetString("BUTTON_CANCEL");

            m_ucDestination1.FolderPrompt = StringTable.GetString("LABEL_OFFSITE_FOLDER_F");
            m_ucDestination2.FolderPrompt = StringTable.GetString("LABEL_OFFSITE_FOLDER_L");
            m_ucDestination1.GroupBoxText = StringTable.GetString("GROUP_DESTINATION_DETAILS");
            m_ucDestination2.GroupBoxText = StringTable.GetString("GROUP_DESTINATION_DETAILS_N");
            m_ucDestination1.EditButtonText = StringTable.GetString("UIM_BTN_EDIT_I");
            m_ucDestination2.EditButtonText = StringTable.GetString("UIM_BTN_EDIT_D");
            m_ucDestination1.OldBrowseButtonText = StringTable.GetString("BUTTON_BROWSE");
            m_ucDestination2.OldBrowseButtonText = StringTable.GetString("BUTTON_BROWSE_O");
        }

        /// <summary>
        /// Runs after the constructor once the form loads; when m_ij5 is null only the layout and
        /// enable steps at the end run.
        /// </summary>
        private void DlgOffsiteSettings_Load(object sender, EventArgs e)
        {
            if (m_ij5 != null)
            {
                // Set when the job already carries an offsite volume monitor; it drives the
                // automatic copy checkbox.
                bool bDisableOffsite = false;
                object[] evMonitors = m_ij5.EventMonitors as object[];
                if (evMonitors != null)
                {
                    foreach (EventMonitors.IEventMonitor evMonitor in evMonitors)
                    {
                        if (evMonitor is EventMonitors.OffsiteVolumeMonitor)
                        {
                            bDisableOffsite = true;
                            break;
                        }
                    }
                }
                // Existing jobs show the auto-copy box checked only if such a monitor was found;
                // the else branch below checks it anyway when no offsite location exists yet.
                m_chkAutoTrigger.Checked = bDisableOffsite;

                // Get all the locations that can be used for backup
                List<VProObj.IImageLocation> dests = m_Connection.GetBackupDestinations();

                // Check for one or two existing offsite destinations
                object[] offsiteLocations = m_ij5.OffsiteCopyLocations as object[];
                if (offsiteLocations != null && offsiteLocations.Length > 0)
                {
                    foreach (VProObj.IImageLocation foo in offsiteLocations)
                        // add back to dests list so we can make sure we don't offsite to the same place twice
                        VProUtils.AddBackUpDestination(dests, foo);
                }

                // Verify that the selected destination is not one of the available offsite locations
                VProObj.IImageLocation backupLocationObject = ProtectorUtils.GetBackupLocationObject( m_ImageJob );
                // Dedupe status of the primary location decides which candidates pass the filter
                // below and which help text is shown.
                m_bIsPrimaryDedupe = VProUtils.IsDedupeLocation(backupLocationObject);
                m_ucDestination1.AllowDedupe = m_bIsPrimaryDedupe;
                m_ucDestination2.AllowDedupe = m_bIsPrimaryDedupe;

                if (m_bIsPrimaryDedupe)
                {
                    m_ucDestination1.DefaultPathHelpText = StringTable.GetString("MSG_EXAMPLE_OFFSITE_DESTINATION_DEDUPE");
                    m_ucDestination2.DefaultPathHelpText = StringTable.GetString("MSG_EXAMPLE_OFFSITE_DESTINATION_DEDUPE");
                }

                // Create new locations array
                m_lDest = new List<VProObj.IImageLocation>();
                // Keeps a candidate only if it is not an ESX container, its display path differs
                // from the primary's (case-insensitive), and its dedupe status equals the
                // primary's. For a dedupe primary of OpenStorage type, the candidate must also be
                // OpenStorage with the same plugin name; for a dedupe network primary, the
                // candidate must also be a network location.
                foreach (VProObj.IImageLocation foo in dests)
                {
                    // exclude esx container locations from being offsited to
                    // and exclude the primary backup location itself
                    if (!(foo is VProObj.IESXLocation)
                        && !string.Equals(VProUtils.GetLocationDisplayPath(foo), VProUtils.GetLocationDisplayPath(backupLocationObject), StringComparison.CurrentCultureIgnoreCase))
                    {
                        // Check if the primary and offsite destinations match
                        // in their dedupe values
                        if (m_bIsPrimaryDedupe == VProUtils.IsDedupeLocation(foo))
                        {
                            // Check for further comparisions
                            if (m_bIsPrimaryDedupe)
                            {
                                // If its OpenStorage compare the same plugin names
                                if (backupLocationObject is VProObj.IOstLocation)
                                {
                                    if (foo is VProObj.IOstLocation)
                                    {
                                        if ((backupLocationObject as VProObj.IOstLocation).OstPluginName != (foo as VProObj.IOstLocation).OstPluginName)
                                            continue; // Different plugin name, loop again
                                    }
                                    else
                                        continue; // Both dont match, loop again
                                }
                                else if (backupLocationObject is VProObj.INetworkLocation3)
                                {
                                    // exclude non-dedupe locations
                                    if (!(foo is VProObj.INetworkLocation3))
                                        continue; // Both dont match, loop again
                                }
                            }

                            // Add destination
                            m_lDest.Add(foo);
                        }
                    }
                }

                // Both controls share the same list instance.
                m_ucDestination1.DestinationList = m_lDest;
                m_ucDestination2.DestinationList = m_lDest;

                if (offsiteLocations != null && offsiteLocations.Length > 0)
                {
                    // 0 will always be the primary location
                    // 1 will always be the secondary location when 2 are set

                    m_chkEnableOffsite.Checked = true;
                    bool bFirstHasData = false;

                    // The first saved location fills control 1; a second is loaded only if the
                    // first was present.
                    if (offsiteLocations[0] != null)
                    {
                        m_ucDestination1.FolderPath = VProUtils.GetLocationDisplayPath( offsiteLocations[ 0 ] as VProObj.IImageLocation );
                        bFirstHasData = true;
                    }

                    // Needs at least two entries and a non-null second entry.
                    if (bFirstHasData && (offsiteLocations.Length > 1) && (offsiteLocations[1] != null))
                        m_ucDestination2.FolderPath = VProUtils.GetLocationDisplayPath( offsiteLocations[ 1 ] as VProObj.IImageLocation );
                }
                else
                {
                    // no offsite locations set yet: default the auto offsite copy checkbox to checked
                    m_chkAutoTrigger.Checked = true;
                }
            }

            // default a second offsite location is not set
            if (m_ucDestination2.FolderPath.Trim().Length > 0)
            {
                // Cleared here so that the toggle call below flips it back to true and shows the
                // second section. With an empty second path it stays true, and the toggle
                // collapses the section.
                m_bExtended = false;
            }            
            // Applies the chosen layout, link text, icon and window height.
            AddAnother_LinkClicked(null, null);
            if (!m_bWriteJob && !m_chkEnableOffsite.Checked)
            {
                // only write jobs should be able to disable offsite
                // otherwise users may accidental clear settings
                m_chkEnableOffsite.Checked = true;
            }
            // Called directly because assigning Checked raises CheckedChanged only when the value
            // changes, so an unchanged box would leave the control states unset.
            EnableOffsite_CheckedChanged(null, null);
            // Must follow the path loading above so the snapshot holds the saved offsite paths.
            SaveCurrentLocations();
            m_ucDestination1.SetFolderFocus();
        }// DlgOffsiteSettings_Load

        /// <summary>
        /// Turns the path in one destination control into a folder location; returns false after
        /// showing any error or after the user cancels a child dialog. It can change the job's span
        /// size as a side effect.
        /// </summary>
        private bool BuildOffsiteLocation( UCtrlDestinationDetails destControl, out VProObj.FolderLocation imageLoc )
        {
            // Trimmed path; invalid characters stop here with ProtectorUtils showing its own
            // message.
            string sFilePath = destControl.FolderPath.Trim();
            imageLoc = null;
            if ( !ProtectorUtils.AreFolderCharactersValid( sFilePath, this.Text ) )
                return false;

            // A one-character path such as "D" is rejected; UpdateOKButton likewise needs more
            // than one character.
            if (sFilePath.Length == 1)
            {
                AlertDialog.Show(StringTable.Format("UIM_ERR_INVALID_PATH_SPECIFIED", sFilePath), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (ProtectorUtils.IsDriveCD(m_Connection, sFilePath))
            {
                AlertDialog.Show(StringTable.GetString("ERR_CANNOT_OFFSITE_OPTICAL"), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Validate the current destination using the given image job
            // and also check if you can add a duplex destination
            imageLoc = destControl.validateLocation(m_ImageJob, imageLoc, true);
            if (imageLoc == null)
                return false;

            VProObj.FolderLocation orig = null;
            VProObj.IImageLocation dest = destControl.Destination;

            // No destination object means the user typed a path; the location type is worked out
            // from the text, which GetLocationType may rewrite through ref.
            if (dest == null)
            {
                orig = ProtectorUtils.GetLocationType(m_Connection, ref sFilePath);
                // Falls back to the plain folder template when no type matches.
                if (orig == null)
                    orig = ProtectorUtils.s_FolderLocTemplate;

                // The template itself is not edited; the path is written into the object returned
                // by Copy().
                imageLoc = orig.Copy() as VProObj.FolderLocation;
                if (imageLoc is VProObj.IOstLocation)
                    VProUtils.ParseOpenStoragePath(sFilePath, imageLoc as VProObj.IOstLocation);
                else
                    imageLoc.Path = sFilePath;

                // prompt for more information if this is an external storage pool
                if (imageLoc is VProObj.IOstLocation)
                {
                    // Storage pools need extra settings; cancelling the child dialog aborts the
                    // build and leaves the control's destination unchanged.
                    DlgOpenStorageDestination destDlg = new DlgOpenStorageDestination(m_Connection, imageLoc, m_lDest);
                    destDlg.ShowDialog(this);
                    if (destDlg.DialogResult == DialogResult.OK)
                        destControl.Destination = imageLoc;
                    else
                        return false;
                }
                // prompt for more information if this is a network location
                else if (imageLoc is VProObj.INetworkLocation)
                {
                    // Network locations get their details from a child dialog that also honors the
                    // dedupe setting of the primary.
                    DlgNetworkDestination netDlg = new DlgNetworkDestination(m_Connection, imageLoc, true);
                    netDlg.AllowDedupe = m_bIsPrimaryDedupe;
                    netDlg.ShowDialog(this);
                    if (netDlg.DialogResult == DialogResult.OK)
                        destControl.Destination = imageLoc;
                    else
                        return false;
                }
            }
            else
            {
                // A destination already chosen in the control is used as is.
                imageLoc = dest as VProObj.FolderLocation;
            }

            // orig is only set on the typed-path branch, so this check applies only to typed
            // paths.
            if (orig is VProObj.OpticalLocation)
            {
                AlertDialog.Show(StringTable.GetString("ERR_CANNOT_OFFSITE_OPTICAL"), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Every offsite location gets the same fixed file spec.
            imageLoc.FileSpec = "DefaultOffsiteFile_MES";

            // set spanning size here
            if (imageLoc is VProObj.IFtpLocation)
            {
                // For FTP a span size of 0 or over 2048 MB triggers a question; Yes caps it at
                // 2048, No leaves it as it is. The prompt is shown only when the size test passes,
                // because && short-circuits.
                if ((m_ij5.SpanSizeMB == 0 || m_ij5.SpanSizeMB > 2048) &&
                    AlertDialog.Show(StringTable.GetString("WARN_OFFSITE_MAY_NEED_SPANNING"), Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    m_ij5.SpanSizeMB = 2048;
                }
            }
            else
            {
                // Without the IProtectorAuto5 interface no file system check is made.
                VProAuto.IProtectorAuto5 auto5 = m_Connection.Protector as VProAuto.IProtectorAuto5;
                if (auto5 != null)
                {
                    // If GetDestinationVolume returns nothing usable as an IDestinationVolume,
                    // no spanning size is set.
                    VProObj.IDestinationVolume destVol = auto5.GetDestinationVolume(imageLoc) as VProObj.IDestinationVolume;
                    // FAT caps span size at 2048 MB: 0 becomes 2048 after a notice, 3000 becomes
                    // 2048 silently, and 1024 stays.
                    if (destVol != null && String.Compare(destVol.FileSystem, "FAT", true) == 0)
                    {
                        if (m_ij5.SpanSizeMB == 0)
                        {
                            AlertDialog.Show(StringTable.GetString("OFFSITE_WILL_BE_SPANNED"), Text, MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
                            m_ij5.SpanSizeMB = 2048;
                        }
                        else if (m_ij5.SpanSizeMB > 2048)
                        {
                            m_ij5.SpanSizeMB = 2048;
                        }
                    }
                    else if (destVol != null && String.Compare(destVol.FileSystem, "FAT32", true) == 0)
                    {
                        // FAT32 caps at 4096 MB in the same way; for example 8192 becomes 4096.
                        // The comparison ignores case, so "fat32" also matches.
                        if (m_ij5.SpanSizeMB == 0)
                        {
                            AlertDialog.Show(StringTable.GetString("OFFSITE_WILL_BE_SPANNED"), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            m_ij5.SpanSizeMB = 4096;
                        }
                        else if (m_ij5.SpanSizeMB > 4096)
                        {
                            m_ij5.SpanSizeMB = 4096;
                        }
                    }
                }
            }

            return true;
        } //BuildOffsiteLocation

		/// <summary>
		/// Setting DialogResult to None on any failure below keeps the dialog open, since the OK
		/// button's own result would otherwise close it.
		/// </summary>
		private void Ok_Click( object sender, System.EventArgs e )
		{
            // Stays empty when offsite copy is off, so an empty location array is written to the
            // job further down.
            System.Collections.ArrayList arrOffsite = new System.Collections.ArrayList();
            if ( m_chkEnableOffsite.Checked )
            {
                string sTestCase1 = m_ucDestination1.FolderPath.Trim();
                string sTestCase2 = m_ucDestination2.FolderPath.Trim();

                // Identical trimmed texts in both visible controls are refused before any location
                // is built; this comparison is case-sensitive, while the later root check is not.
                if (m_bExtended && !string.IsNullOrEmpty(sTestCase1) && !string.IsNullOrEmpty(sTestCase2) && sTestCase1 == sTestCase2)
                {
                    AlertDialog.Show(StringTable.GetString("ERR_DUP_OFFSITE_DESTINATION"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    DialogResult = DialogResult.None;
                    return;
                }

                VProObj.FolderLocation newLoc;
                // An empty first control is skipped; the first control is built before the second,
                // so an error in it stops the second from being processed.
                if (!string.IsNullOrEmpty(sTestCase1))
                {
                    if (!BuildOffsiteLocation(m_ucDestination1, out newLoc))
                    {
                        m_ucDestination1.SetFolderFocus();
                        DialogResult = DialogResult.None;
                        return;
                    }
                    else
                    {
                        arrOffsite.Add(newLoc);
                    }
                }

                // The second control counts only while its section is shown.
                if (m_bExtended && !string.IsNullOrEmpty(sTestCase2))
                {
                    VProObj.FolderLocation newLoc2;
                    if (!BuildOffsiteLocation(m_ucDestination2, out newLoc2))
                    {
                        m_ucDestination2.SetFolderFocus();
                        DialogResult = DialogResult.None;
                        return;
                    }
                    else
                    {
                        arrOffsite.Add(newLoc2);
                    }
                }
            }

            // Any exception in validation or in writing to the job shows a save error and keeps
            // the dialog open.
            try
            {
                // get total space being stored
                int MBOfImageFiles = 0;
                // Used space of each source volume is summed; for example a 100000 MB volume with
                // 40000 MB free adds 60000 MB to the size each offsite location must hold.
                object[] volumes = m_ImageJob.Volumes as object[];
                if (volumes != null)
                {
                    for (int i = 0; i < volumes.Length; i++)
                    {
                        VProObj.Volume vol = m_Connection.GetVolume((string)volumes[i]);
                        MBOfImageFiles += (vol.SizeMB - vol.FreeSpaceMB);
                    }
                }

                VProObj.LocationConstraints constraints = new VProObj.LocationConstraints();
                constraints.RequiredSizeMB = MBOfImageFiles;
                constraints.Context = VProObj.eLOCATION_CONTEXT.eLOCATION_CONTEXT_WRITE;
                bool bCreateFolder = false;

                // The built locations in control order; the loop below copies each one that passes
                // into arrValidLocations.
                VProObj.FolderLocation[] newDestArr = (VProObj.FolderLocation[])arrOffsite.ToArray(typeof(VProObj.FolderLocation));

				// valid each one that is to be written
				object[] arrValidLocations			= new object[ newDestArr.Length ];
				int		 nCurLocation				= 0;
                // Tracks the 1-based position in newDestArr; position 1 opens the edit view of
                // control 1 and position 2 that of control 2.
                int locationCounter = 0;

				foreach ( VProObj.FolderLocation fLoc in newDestArr )
				{
                    //increment the counter so we get an accurate location.
                    locationCounter++;
                    
                    //reset context to image for the next one
                    constraints.Context = VProObj.eLOCATION_CONTEXT.eLOCATION_CONTEXT_WRITE;
                    bCreateFolder = false;

					// Check the ID here, if the child settings dialog was displayed....
                    if (!VProUtils.PromptForDriveNameAsNeeded(this, m_Connection, fLoc ))
                    {
                        DialogResult = DialogResult.None;
                        return;
                    }

                    // Locations with IFolderLocation2 get the volume GUID of their path before
                    // validation.
                    VProObj.IFolderLocation2 localFolderLoc = fLoc as VProObj.IFolderLocation2;
                    if (localFolderLoc != null)
                        localFolderLoc.GUIDValue = VProUtils.GetVolumeGUIDForFilePath(localFolderLoc.Path);

                    if (NeedToValidate(fLoc))
                    {
                        bool bContainsDepLoc = false;
                        bool isValidLocation = ProtectorUtils.ValidateLocation(m_Connection, this, fLoc, constraints, ref bCreateFolder, null, "ERR_INSUFFICIENT_OFFSITE_SPACE", true, false, ref bContainsDepLoc);
                        // A failed validation opens the edit view of the matching control, and
                        // the dialog stays open without adding the location.
                        if (!isValidLocation ) 
						{
                            if (locationCounter == 1)
                            {
                                if (m_ucDestination1 != null)
                                {
                                    // Invoke runs the edit-button press through the control's
                                    // message loop; this handler already runs on the UI thread.
                                    Invoke(new MethodInvoker(m_ucDestination1.PressEditButton));
                                }
                            }
                            else if (locationCounter == 2)
                            {
                                if (m_ucDestination2 != null)
                                {
                                    Invoke(new MethodInvoker(m_ucDestination2.PressEditButton));
                                }
                            }
                            DialogResult = DialogResult.None;
                            return;
						}
					} // if_then

					// Only locations that reached this line are stored, in the same order as
					// newDestArr.
					arrValidLocations[nCurLocation++]				= fLoc;
				} // for_each


                //checking for possible duplicate offsite locations i.e same drive D1 and D2
                if (newDestArr.Length == 2)
                {
                    bool errFlag = false;
                    //checking for local hard drive 
                    if (((newDestArr[0] as VProObj.IExternalLocation) != null) && ((newDestArr[1] as VProObj.IExternalLocation) != null))
                    {
                        VProObj.IExternalLocation tempDest1 = (newDestArr[0] as VProObj.IExternalLocation);
                        VProObj.IExternalLocation tempDest2 = (newDestArr[1] as VProObj.IExternalLocation);
                        string driveName1 = GetExternalDriveName(tempDest1);
                        string driveName2 = GetExternalDriveName(tempDest2);
                        if (String.Compare(driveName1, driveName2, true) == 0)
                            errFlag = true;
                    }
                    else if (((newDestArr[0] as VProObj.IFolderLocation2) != null) && ((newDestArr[1] as VProObj.IFolderLocation2) != null))
                    {
                        VProObj.IFolderLocation2 tempDest1 = (newDestArr[0] as VProObj.IFolderLocation2);
                        VProObj.IFolderLocation2 tempDest2 = (newDestArr[1] as VProObj.IFolderLocation2);
                        string root1 = Path.GetPathRoot(tempDest1.Path);
                        string root2 = Path.GetPathRoot(tempDest2.Path);
                        if (String.Compare(root1, root2, true) == 0)
                            errFlag = true;
                    }
                    else if ((newDestArr[0] as VProObj.INetworkLocation2) != null && (newDestArr[1] as VProObj.INetworkLocation2) != null) //Network (Windows Network Share), FTP/Proprietary Storage Appliance
                    {
                        VProObj.INetworkLocation2 tempDest1 = (newDestArr[0] as VProObj.INetworkLocation2);
                        VProObj.INetworkLocation2 tempDest2 = (newDestArr[1] as VProObj.INetworkLocation2);
                        //both are FTP dest
                        if (((tempDest1 as VProObj.IFtpLocation) != null) && ((tempDest2 as VProObj.IFtpLocation) != null))
                        {
                            string Dest1 = tempDest1.Path;
                            string Dest2 = tempDest2.Path;
                            int sep1 = tempDest1.Path.IndexOf('/', 6);
                            if (sep1 != -1)
                                Dest1 = tempDest1.Path.Substring(0, sep1);
                            int sep2 = tempDest2.Path.IndexOf('/', 6);
                            if (sep2 != -1)
                                Dest2 = tempDest2.Path.Substring(0, sep2);
                            if (String.Compare(Dest1, Dest2, true) == 0)
                                errFlag = true;
                        }
                        //both not FTP dest
                        else if (((tempDest1 as VProObj.IFtpLocation) == null) && ((tempDest2 as VProObj.IFtpLocation) == null))
                        {
                            // For network shares the root is the share, so "\\srv\share\a" and
                            // "\\srv\share\b" both give "\\srv\share".
                            string root1 = Path.GetPathRoot(tempDest1.Path);
                            string root2 = Path.GetPathRoot(tempDest2.Path);
                            if (String.Compare(root1, root2, true) == 0)
                                errFlag = true;
                        }
                    }
                    if (errFlag)
                    {
						AlertDialog.Show( StringTable.GetString( "ERR_DUP_OFFSITE_DESTINATION" ), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error );
						DialogResult = DialogResult.None;
						return;
                    }
                }

                // This should only be called from the wizard because the 
                // destination accounted for may not be saved.
                if (m_bWriteJob)
                {
                    // Each check returns true when it found a conflict and keeps the dialog open;
                    // they run in order and stop at the first conflict.
                    if (ProtectorUtils.CheckDestinationSameAsOffsite(m_Connection, this, m_ImageJob, arrValidLocations, null))
                    {
                        DialogResult = DialogResult.None;
                        return;
                    }

                    if (ProtectorUtils.CheckSourceSameAsOffsite(m_Connection, this, m_ImageJob, arrValidLocations, null))
                    {
                        DialogResult = DialogResult.None;
                        return;
                    }

                    if (ProtectorUtils.CheckFtpFilenames(m_Connection, this, m_ImageJob, arrValidLocations))
                    {
                        DialogResult = DialogResult.None;
                        return;
                    }

                    if (ProtectorUtils.CheckOffsiteDedupeConflicts(m_Connection, this, m_ImageJob, arrValidLocations))
                    {
                        DialogResult = DialogResult.None;
                        return;
                    }
                }

				// Replaces the job's offsite list; an empty array when offsite copy is turned off.
				m_ij5.OffsiteCopyLocations = arrValidLocations;

                // Rebuilds the monitor list: a new offsite monitor first when auto copy is
                // checked, then every existing monitor that is not an offsite monitor. This code
                // therefore adds at most one offsite monitor.
                bool setAutoRotate = m_chkAutoTrigger.Checked;
                ArrayList evMonitorArr = new ArrayList();
                if (setAutoRotate)
                {
                    evMonitorArr.Add(new EventMonitors.OffsiteVolumeMonitorClass());
                }
                object[] evMonitors = m_ij5.EventMonitors as object[];
                if (evMonitors != null)
                {
                    foreach (object obj in evMonitors)
                    {
                        if (!(obj is EventMonitors.OffsiteVolumeMonitor))
                        {
                            evMonitorArr.Add(obj);
                        }
                    }
                }
                m_ij5.EventMonitors = evMonitorArr.ToArray();
            }
            catch (Exception ex)
            {
                // Reports the exception text with a generic save error.
                Result result = new Result("ERR_SAVING_BACKUP_PROPERTIES", new object[0]);
                VProUtils.ShowErrorMessage(base.Handle, base.Text, result, ex.Message, VProUtils.MessageFlags.Error);
                DialogResult = DialogResult.None;
                return;
            }

			if ( m_bWriteJob )
			{
				try
				{
					// Submits the job and then syncs its locations; a failure in either keeps the
					// dialog open, and the job settings written above stay in place.
					m_Connection.Protector.AddImageJob( m_ij5 );
					VProUtils.SyncLocations( m_Connection, m_ij5 );
				}
				catch ( Exception ex )
				{
					Result result = new Result( "ERR_ADDING_PROTECTION", new object[0] );
					VProUtils.ShowErrorMessage( Handle, Text, result, ex.Message, VProUtils.MessageFlags.Error );

					DialogResult = DialogResult.None;
				} // catch
			} // if_then
        }// Ok_Click


		private void Cancel_Click( object sender, System.EventArgs e )
		{
            // Closing through the Cancel button uses its Cancel result.
            Close();
		}// Cancel_Click()

        /// <summary>
        /// Toggles the second destination section and resizes the window. Collapsing sets the
        /// height to the link's bottom plus the button bar plus 14; with designer values that is
        /// 316 + 40 + 14 = 370. Expanding uses the info label's bottom plus the bar plus 21, which
        /// is 588 + 40 + 21 = 649.
        /// </summary>
        private void AddAnother_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Size newSize = ClientSize;
            if (m_bExtended)
            {
                newSize.Height = m_llAddAnother.Bottom + BaseButtonBar.Height + 14;
                m_llAddAnotherImage.Image = Alvovio.VPro.VProUI.Properties.Resources.add_new16;
                m_llAddAnother.Text = StringTable.GetString("LINK_ADD_ANOTHER_DESTINATION");

                m_bExtended = false;
            }
            else
            {
                newSize.Height = m_lblAddSecondInfo.Bottom + BaseButtonBar.Height + 21;
                // The remove icon comes from an icon resource, so it is converted to a bitmap.
                m_llAddAnotherImage.Image = Alvovio.VPro.VProUI.Properties.Resources.RemoveProtect2_16.ToBitmap();
                m_llAddAnother.Text = StringTable.GetString("LINK_USE_ONLY_ONE_DESTINATION");

                m_bExtended = true;
            }

            // The second section's picture, header, control and info lines all follow the new
            // state.
            m_pbDrive2.Visible = m_bExtended;
            m_lblOffsiteHeader2.Visible = m_bExtended;
            m_ucDestination2.Visible = m_bExtended;
            m_pbInfo.Visible = m_bExtended;
            m_lblAddSecondInfo.Visible = m_bExtended;

            ClientSize = newSize;
            // Re-centers after the height change when the dialog has an owner.
            FormCenterParent(this);
        }// AddAnother_LinkClicked

        private void AddAnotherImage_Click(object sender, EventArgs e)
        {
            // The image link shares the toggle with the text link.
            AddAnother_LinkClicked(null, null);
        }

        private void Destination1_FolderTextChanged()
        {
            UpdateOKButton();
        }

        private void Destination2_FolderTextChanged()
        {
            UpdateOKButton();
        }

        /// <summary>
        /// Centers the form over its owner; for example an owner at (100, 50) sized 800×600 and a
        /// form 578×637 give Left 100 + 400 − 289 = 211 and Top 50 + 300 − 318 = 32. Without an
        /// owner nothing moves.
        /// </summary>
        public static void FormCenterParent(Form form)
        {
            if ((null != form) && (null != form.Owner))
            {
                Size marker = form.Owner.Size;
                Point point = form.Owner.Location;
                form.Left = point.X + (marker.Width / 2) - ((form.Size.Width / 2));
                form.Top = point.Y + (marker.Height / 2) - (form.Size.Height / 2);
            }
        }

        /// <summary>
        /// Enables or disables every offsite control to match the checkbox; the add-another links
        /// follow it only once control 1 holds a destination.
        /// </summary>
        private void EnableOffsite_CheckedChanged(object sender, EventArgs e)
        {
            bool enableVal = m_chkEnableOffsite.Checked;

            m_chkAutoTrigger.Enabled = enableVal;
            m_pbDrive.Enabled = enableVal;
            m_lblOffsiteHeader.Enabled = enableVal;
            m_ucDestination1.Enabled = enableVal;
            if (m_ucDestination1.Destination != null)
            {
                m_llAddAnotherImage.Enabled = enableVal;
                m_llAddAnother.Enabled = enableVal;
            }

            m_pbDrive2.Enabled = enableVal;
            m_lblOffsiteHeader2.Enabled = enableVal;
            m_ucDestination2.Enabled = enableVal;
            m_pbInfo.Enabled = enableVal;
            m_lblAddSecondInfo.Enabled = enableVal;

            // OK must be re-evaluated because its rule depends on this checkbox.
            UpdateOKButton();
        }

        /// <summary>
        /// OK is enabled when offsite copy is off, or when either control holds a trimmed path of
        /// at least two characters; a hidden second control still counts here.
        /// </summary>
        private void UpdateOKButton()
        {
            // if the offsite is to be enabled, at least one destination 
            // of the two should be filled up
            bool enableVal = false;
            if (m_chkEnableOffsite.Checked)
            {
                if (m_ucDestination1.FolderPath.Trim().Length > 1 || m_ucDestination2.FolderPath.Trim().Length > 1)
                {
                    enableVal = true;
                }
            }
            else
            {
                enableVal = true;
            }

            m_btnOk.Enabled = enableVal;
        }

        /// <summary>
        /// Takes the snapshot NeedToValidate compares against; called once at the end of loading.
        /// </summary>
        private void SaveCurrentLocations()
        {
            m_sSavedFolder1 = m_ucDestination1.FolderPath;
            m_sSavedFolder2 = m_ucDestination2.FolderPath;
        }

        /// <summary>
        /// Validation is skipped only for an external drive whose display path matches one of the
        /// folders present when the dialog loaded. Even then it is skipped only if the volume
        /// cannot be found or reports itself as not valid. Any other location is always validated.
        /// </summary>
        private bool NeedToValidate(VProObj.FolderLocation fLoc)
        {
            bool isValidationNeeded = true;
            if (fLoc is VProObj.IExternalLocation)
            {
                VProObj.IExternalLocation extLoc = fLoc as VProObj.IExternalLocation;
                string folderPath = extLoc.DisplayPath;
                if (m_sSavedFolder1 != null && m_sSavedFolder1.Length>0 &&
                    folderPath.Equals(m_sSavedFolder1, StringComparison.CurrentCultureIgnoreCase))
                    isValidationNeeded = false;

                if (m_sSavedFolder2 != null && m_sSavedFolder2.Length > 0 && 
                    folderPath.Equals(m_sSavedFolder2, StringComparison.CurrentCultureIgnoreCase))
                    isValidationNeeded = false;

                if (!isValidationNeeded)
                {
                    // Reached only for a path unchanged since load; a volume that is not found
                    // leaves validation skipped, and a found one is validated only when it reports
                    // itself as valid.
                    VProObj.Volume vol = VProUtils.GetExternalLocationVolume(m_Connection, fLoc);
                    if (vol != null)
                    {
                        isValidationNeeded = vol.Valid;
                    }
                }
            }

            return isValidationNeeded;
        }

        /// <summary>
        /// Returns the drive name only when the volume found for the location has both the external
        /// volume and external drive interfaces; otherwise returns null.
        /// </summary>
        private string GetExternalDriveName(VProObj.IExternalLocation extLoc)
        {
            string driveName = null;
            VProObj.Volume vol = VProUtils.GetExternalLocationVolume(m_Connection, extLoc);
            if (vol != null)
            {
                VProObj.IExternalVolume extVol = vol as VProObj.IExternalVolume;
                VProObj.IExternalDrive extDrive = vol as VProObj.IExternalDrive;
                if ((extVol != null) && (extDrive != null))
                {
                    driveName = extDrive.Name;
                }
            }

            return driveName;
        }
		#endregion
	} // Class_DlgOffsiteSettings
} // end_ns
