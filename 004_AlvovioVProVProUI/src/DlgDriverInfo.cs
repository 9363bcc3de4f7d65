/*
 * Lets the user pick a driver .inf file, asks the SreApiWrapper for its details, shows them in a
 * five-row property list and exposes the accepted result through SelectedDriver. The constructor
 * subscribes to the wrapper's driver-data and error events, and the FormClosed handler removes
 * them. In between, Browse checks the extension, disables OK and calls GetDriverInfo. The reply
 * arrives in OnDriverData or OnErrorHandler, which marshal onto the UI thread before touching
 * controls. OK stays disabled until OnDriverData accepts a driver, and a rejected driver, an error
 * or Cancel leave SelectedDriver null.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Alvovio.UI.Controls;
using Alvovio.UI.Forms;
using System.Reflection;
using Alvovio.Resources;

using Alvovio.VPro.VProUI.Properties;


namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// Dialog for choosing a driver installation file and showing its details.
	/// </summary>
	public class DlgDriverInfo : Alvovio.UI.Forms.BaseDialog
	{
		#region Constants
		/// <summary>
		/// Row indices into lvDriverDetails; they must match the order in which DlgDriverInfo_Load
		/// adds the five rows: type, id, platform, version, description.
		/// </summary>
		private const int DRIVERITEM_CLASS       = 0;
		private const int DRIVERITEM_CLASSGUID = 1;
		private const int DRIVERITEM_PLATFORM    = 2;
		private const int DRIVERITEM_VERSION     = 3;
		private const int DRIVERITEM_DESCRIPTION = 4;

		#endregion

		#region Designer generated Code
		/// <summary>
		/// Starts as an empty DriverItem, is set to null by Cancel or ClearDriverInformation, and
		/// is refilled field by field in OnDriverData.
		/// </summary>
		private DriverItem m_SelectedDriver = new DriverItem();
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label	m_lblDriverInstallationFileName;
		private System.Windows.Forms.TextBox	m_tbDriverInfLocation;
		private Alvovio.UI.Controls.SymButton	m_btnBrowse;
		private Alvovio.UI.Controls.SymButton	m_btnOk;
		private Alvovio.UI.Controls.SymButton	m_btnCancel;
		private System.Windows.Forms.OpenFileDialog  m_OpenFileDialog;
		private Alvovio.UI.Controls.SymListView lvDriverDetails;
		private System.Windows.Forms.ColumnHeader chProperties;
		private System.Windows.Forms.ColumnHeader chValues;
		private System.Windows.Forms.Label lblDriverDetails;
		private System.Windows.Forms.PictureBox m_pbWarning64BitDriversMissing;
		private System.Windows.Forms.Label m_lblWarning64BitDriversMissing;
		private System.Windows.Forms.Label m_lblAdd32BitDrivers;


		/// <summary>
		/// The handlers are kept in fields so the same delegate instances can be removed in
		/// DlgDriverInfo_FormClosed; otherwise the wrapper would still hold and invoke them after
		/// the form closes.
		/// </summary>
		public DlgDriverInfo(SreApiWrapper sreApiWrapper, ModifiableSrdSettings settings)
		{
			InitializeComponent();

			m_SreApiWrapper = sreApiWrapper;

			this.Load += new System.EventHandler(this.DlgDriverInfo_Load);

			m_DriverDataFunction = new SreApiWrapper.DriverInfDataDelegate(OnDriverData);
			m_SreApiWrapper.DriverInfDataFound += m_DriverDataFunction;

			m_ErrorHandlerFunction = new SreApiWrapper.ErrorHandlerDelegate( OnErrorHandler );
			m_SreApiWrapper.ErrorOccured += m_ErrorHandlerFunction;

			m_Settings = settings;

		}

		private void DlgDriverInfo_Load(object sender, System.EventArgs e)
		{
            // The product check ignores case; for that one product the 64-bit warning is hidden,
            // and OnDriverData refuses 64-bit drivers.
            isThisNortonGhost = VProUtils.GetProductShortName().ToUpper() == "NORTON GHOST";
			// Sorting is switched off before rows are added, overriding the designer's Ascending,
			// so rows keep insertion order and the DRIVERITEM_* indices point at the right rows.
			lvDriverDetails.Sorting = SortOrder.None;

			// Each row gets an empty second subitem so SetDriverInfo can write SubItems[1] without
			// adding it first.
			ListViewItem lviDeviceClass = new ListViewItem(StringTable.GetString("UIM_LABEL_DEVICE_TYPE"));
			lviDeviceClass.SubItems.Add(string.Empty);
			ListViewItem lviDeviceId = new ListViewItem(StringTable.GetString("UIM_LABEL_DEVICE_ID"));
			lviDeviceId.SubItems.Add(string.Empty);
			ListViewItem lviPlatform = new ListViewItem(StringTable.GetString("UIM_LABEL_PLATFORM"));
			lviPlatform.SubItems.Add(string.Empty);
			ListViewItem lviVersion = new ListViewItem(StringTable.GetString("UIM_LABEL_DRIVER_VERSION"));
			lviVersion.SubItems.Add(string.Empty);
			ListViewItem lviDescription = new ListViewItem(StringTable.GetString("UIM_LABEL_DESCRIPTION"));
			lviDescription.SubItems.Add(string.Empty);
			
			this.lvDriverDetails.Items.AddRange(
				new System.Windows.Forms.ListViewItem[] {
					lviDeviceClass,
					lviDeviceId,
					lviPlatform,
					lviVersion,
					lviDescription});
			//if this srd is being built from Norton Ghost
			if (isThisNortonGhost)
			{
				Set64BitWarningVisible(false);
			}
			else
			{
				Set64BitWarningVisible(true);
			}
		}

		public override void LocalizeText()
		{
			this.Text								= StringTable.GetString("TITLE_ADD_DRIVER");
			m_lblDriverInstallationFileName.Text	= StringTable.GetString("UIM_LABEL_DRIVER_FILENAME");
			lblDriverDetails.Text					= StringTable.GetString("UIM_LABEL_DRIVER_DETAILS");
			m_lblWarning64BitDriversMissing.Text	= StringTable.GetString("WARNING_OS_SRD_MISMATCH_64_TO_32");
			m_lblAdd32BitDrivers.Text				= StringTable.GetString("WARNING_OS_SRD_ADD_32");
			
			// Blanks the value column; this indexes rows 0 to 4, so it relies on the rows added in
			// DlgDriverInfo_Load being present.
			SetDriverInfo(null);

			m_btnOk.Text				= StringTable.GetString("BUTTON_OK");
			m_btnCancel.Text			= StringTable.GetString("BUTTON_CANCEL");
			m_btnBrowse.Text			= StringTable.GetString("BUTTON_BROWSE");

			chProperties.Text			= StringTable.GetString("COL_PROPERTY");
			chValues.Text				= StringTable.GetString("COL_VALUE");

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
					components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgDriverInfo));
			this.m_lblDriverInstallationFileName = new System.Windows.Forms.Label();
			this.m_btnBrowse = new Alvovio.UI.Controls.SymButton();
			this.m_tbDriverInfLocation = new System.Windows.Forms.TextBox();
			this.m_btnCancel = new Alvovio.UI.Controls.SymButton();
			this.m_btnOk = new Alvovio.UI.Controls.SymButton();
			this.m_OpenFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.lvDriverDetails = new Alvovio.UI.Controls.SymListView();
			this.chProperties = new System.Windows.Forms.ColumnHeader();
			this.chValues = new System.Windows.Forms.ColumnHeader();
			this.lblDriverDetails = new System.Windows.Forms.Label();
			this.m_pbWarning64BitDriversMissing = new System.Windows.Forms.PictureBox();
			this.m_lblWarning64BitDriversMissing = new System.Windows.Forms.Label();
			this.m_lblAdd32BitDrivers = new System.Windows.Forms.Label();
			this.BaseButtonBar.SuspendLayout();
			this.ContentArea.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_pbWarning64BitDriversMissing)).BeginInit();
			this.SuspendLayout();
			// 
			// BaseButtonBar
			// 
			this.BaseButtonBar.Controls.Add(this.m_btnCancel);
			this.BaseButtonBar.Controls.Add(this.m_btnOk);
			this.BaseButtonBar.Location = new System.Drawing.Point(0, 296);
			this.BaseButtonBar.Size = new System.Drawing.Size(571, 40);
			// 
			// ContentArea
			// 
			this.ContentArea.Controls.Add(this.m_pbWarning64BitDriversMissing);
			this.ContentArea.Controls.Add(this.m_lblWarning64BitDriversMissing);
			this.ContentArea.Controls.Add(this.m_lblAdd32BitDrivers);
			this.ContentArea.Controls.Add(this.lblDriverDetails);
			this.ContentArea.Controls.Add(this.lvDriverDetails);
			this.ContentArea.Controls.Add(this.m_tbDriverInfLocation);
			this.ContentArea.Controls.Add(this.m_btnBrowse);
			this.ContentArea.Controls.Add(this.m_lblDriverInstallationFileName);
			this.ContentArea.Size = new System.Drawing.Size(571, 296);
			// 
			// m_lblDriverInstallationFileName
			// 
			this.m_lblDriverInstallationFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.m_lblDriverInstallationFileName.AutoSize = true;
			this.m_lblDriverInstallationFileName.Location = new System.Drawing.Point(13, 36);
			this.m_lblDriverInstallationFileName.Name = "m_lblDriverInstallationFileName";
			this.m_lblDriverInstallationFileName.Size = new System.Drawing.Size(136, 13);
			this.m_lblDriverInstallationFileName.TabIndex = 0;
			this.m_lblDriverInstallationFileName.Text = "*Driver installation filename:";
			// 
			// m_btnBrowse
			// 
			this.m_btnBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnBrowse.Location = new System.Drawing.Point(463, 51);
            this.m_btnBrowse.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.m_btnBrowse.Name = "m_btnBrowse";
			this.m_btnBrowse.Size = new System.Drawing.Size(96, 23);
			this.m_btnBrowse.TabIndex = 1;
			this.m_btnBrowse.Text = "*Browse...";
			this.m_btnBrowse.UseVisualStyleBackColor = false;
			this.m_btnBrowse.Click += new System.EventHandler(this.m_btnBrowse_Click);
			// 
			// m_tbDriverInfLocation
			// 
			this.m_tbDriverInfLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.m_tbDriverInfLocation.Location = new System.Drawing.Point(16, 53);
			this.m_tbDriverInfLocation.Name = "m_tbDriverInfLocation";
			this.m_tbDriverInfLocation.ReadOnly = true;
			this.m_tbDriverInfLocation.Size = new System.Drawing.Size(441, 20);
			this.m_tbDriverInfLocation.TabIndex = 2;
			// 
			// m_btnCancel
			// 
			this.m_btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_btnCancel, true);
			this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Location = new System.Drawing.Point(484, 10);
            this.m_btnCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.m_btnCancel.Name = "m_btnCancel";
			this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
			this.m_btnCancel.TabIndex = 4;
			this.m_btnCancel.Text = "*Cancel";
			this.m_btnCancel.UseVisualStyleBackColor = false;
			this.m_btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// m_btnOk
			// 
			this.m_btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_btnOk, true);
			this.m_btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_btnOk.Enabled = false;
            this.m_btnOk.Location = new System.Drawing.Point(403, 10);
            this.m_btnOk.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.m_btnOk.Name = "m_btnOk";
			this.m_btnOk.Size = new System.Drawing.Size(75, 23);
			this.m_btnOk.TabIndex = 5;
			this.m_btnOk.Text = "*OK";
			this.m_btnOk.UseVisualStyleBackColor = false;
			this.m_btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// m_OpenFileDialog
			// 
			this.m_OpenFileDialog.Filter = "Driver file (*.inf)|*.inf|All files (*.*)|*.*";
			this.m_OpenFileDialog.InitialDirectory = ".";
			this.m_OpenFileDialog.RestoreDirectory = true;
			// 
			// lvDriverDetails
			// 
			this.lvDriverDetails.AscendingSortImage = ((System.Drawing.Image)(resources.GetObject("lvDriverDetails.AscendingSortImage")));
			this.lvDriverDetails.AutoArrange = false;
			this.lvDriverDetails.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chProperties,
            this.chValues});
			this.lvDriverDetails.ColumnSortOrder = System.Windows.Forms.SortOrder.None;
			this.lvDriverDetails.DescendingSortImage = ((System.Drawing.Image)(resources.GetObject("lvDriverDetails.DescendingSortImage")));
			this.lvDriverDetails.GridLines = true;
			this.lvDriverDetails.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.lvDriverDetails.Location = new System.Drawing.Point(16, 105);
			this.lvDriverDetails.MultiSelect = false;
			this.lvDriverDetails.Name = "lvDriverDetails";
			this.lvDriverDetails.OwnerDraw = true;
			this.lvDriverDetails.Scrollable = false;
			this.lvDriverDetails.ShowGroups = false;
			this.lvDriverDetails.Size = new System.Drawing.Size(452, 100);
			this.lvDriverDetails.SortColumn = 0;
			this.lvDriverDetails.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.lvDriverDetails.TabIndex = 4;
			this.lvDriverDetails.UseCompatibleStateImageBehavior = false;
			this.lvDriverDetails.View = System.Windows.Forms.View.Details;
			// 
			// chProperties
			// 
			this.chProperties.Text = "*Properties";
			this.chProperties.Width = 119;
			// 
			// chValues
			// 
			this.chValues.Text = "*Values";
			this.chValues.Width = 328;
			// 
			// lblDriverDetails
			// 
			this.lblDriverDetails.AutoSize = true;
			this.lblDriverDetails.Location = new System.Drawing.Point(13, 89);
			this.lblDriverDetails.Name = "lblDriverDetails";
			this.lblDriverDetails.Size = new System.Drawing.Size(77, 13);
			this.lblDriverDetails.TabIndex = 5;
			this.lblDriverDetails.Text = "*Driver Details:";
			// 
			// m_pbWarning64BitDriversMissing
			// 
            this.m_pbWarning64BitDriversMissing.Image = global::Alvovio.VPro.VProUI.Properties.Resources.icon_Information_32;
			this.m_pbWarning64BitDriversMissing.Location = new System.Drawing.Point(16, 224);
			this.m_pbWarning64BitDriversMissing.Name = "m_pbWarning64BitDriversMissing";
			this.m_pbWarning64BitDriversMissing.Size = new System.Drawing.Size(32, 32);
			this.m_pbWarning64BitDriversMissing.TabIndex = 9;
			this.m_pbWarning64BitDriversMissing.TabStop = false;
			this.m_pbWarning64BitDriversMissing.Visible = false;
			// 
			// m_lblWarning64BitDriversMissing
			// 
			this.m_lblWarning64BitDriversMissing.BackColor = System.Drawing.Color.White;
			this.m_lblWarning64BitDriversMissing.Location = new System.Drawing.Point(58, 211);
			this.m_lblWarning64BitDriversMissing.Name = "m_lblWarning64BitDriversMissing";
			this.m_lblWarning64BitDriversMissing.Size = new System.Drawing.Size(410, 32);
			this.m_lblWarning64BitDriversMissing.TabIndex = 8;
			this.m_lblWarning64BitDriversMissing.Text = "*The 64-bit drivers are used only for Hardware Independent Restore (HIR).";
			this.m_lblWarning64BitDriversMissing.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_lblAdd32BitDrivers
			// 
			this.m_lblAdd32BitDrivers.BackColor = System.Drawing.Color.White;
			this.m_lblAdd32BitDrivers.Location = new System.Drawing.Point(58, 242);
			this.m_lblAdd32BitDrivers.Name = "m_lblAdd32BitDrivers";
			this.m_lblAdd32BitDrivers.Size = new System.Drawing.Size(410, 47);
			this.m_lblAdd32BitDrivers.TabIndex = 8;
			this.m_lblAdd32BitDrivers.Text = "*The Alvovio Recovery Disk can only use 32-bit drivers.Add 32-bit driver for ea" +
				"ch 64-bit driver listed.";
			this.m_lblAdd32BitDrivers.Visible = false;
			// 
			// DlgDriverInfo
			// 
			this.AcceptButton = this.m_btnOk;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.CancelButton = this.m_btnCancel;
			this.ClientSize = new System.Drawing.Size(571, 336);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DlgDriverInfo";
			this.Text = "*Add Driver";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DlgDriverInfo_FormClosed);
			this.BaseButtonBar.ResumeLayout(false);
			this.ContentArea.ResumeLayout(false);
			this.ContentArea.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_pbWarning64BitDriversMissing)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		#endregion

		/// <summary>
		/// Read by the caller after the dialog closes; it is null after Cancel or after a rejected
		/// or failed driver query.
		/// </summary>
		public DriverItem SelectedDriver
		{
			get
			{
				return m_SelectedDriver;
			}
		}

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
			catch (Exception exception)
			{
				AlertDialog.Show(exception.ToString());
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.DialogResult = DialogResult.Cancel;
				m_SelectedDriver = null;
				this.Close();
			}
			catch (Exception exception)
			{
				AlertDialog.Show(exception.ToString());
			}
		}

		private void m_btnBrowse_Click(object sender, System.EventArgs e)
		{
			try
			{
				// AutoUpgradeEnabled is looked up by reflection and set to false only when the
				// property exists, so the step is skipped where the type lacks it.
				Type type = typeof(OpenFileDialog);
                PropertyInfo autoUpgradePi = type.GetProperty("AutoUpgradeEnabled");
				if (autoUpgradePi != null)
				{
					autoUpgradePi.SetValue(m_OpenFileDialog, false, null);
				}
				if(m_tbDriverInfLocation.Text.Trim().Length > 0)
				{
					m_OpenFileDialog.InitialDirectory = m_tbDriverInfLocation.Text.Trim();
				}
				if (this.m_OpenFileDialog.ShowDialog() != DialogResult.OK)
				{
					return;
				}
				// The extension test trims and lowercases the name, so "NET.INF " passes, while a
				// file with another extension picked under the All files filter is refused and no
				// query is made.
				if (!this.m_OpenFileDialog.FileName.Trim().ToLower().EndsWith(".inf"))
				{
					AlertDialog.Show(this, StringTable.GetString("UIM_ERR_INVALID_DRIVER_FILE"), StringTable.GetString("TITLE_ADD_DRIVER"),  MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				m_tbDriverInfLocation.Text = this.m_OpenFileDialog.FileName;
			}
			
			catch (System.NotSupportedException)
			{

				AlertDialog.Show(this, StringTable.GetString("UIM_ERR_MUST_ENTER_VALID_FILE"), StringTable.GetString("TITLE_ADD_DRIVER"),  MessageBoxButtons.OK, MessageBoxIcon.Hand);

			}

            // Reached once a file is accepted. OK stays disabled and the wait cursor is shown
            // until OnDriverData or OnErrorHandler answers. If GetDriverInfo throws, only the
            // cursor is reset here.
            try
            {

                EnablePage(false);
                this.Cursor = Cursors.WaitCursor;
                m_SreApiWrapper.GetDriverInfo(m_tbDriverInfLocation.Text);
            }
            catch (Exception exception)
            {
                AlertDialog.Show(this, exception.ToString(), StringTable.GetString("TITLE_ADD_DRIVER"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.Cursor = Cursors.Default;
            }
		}

		/// <summary>
		/// Removes the exact delegate instances added in the constructor, so later wrapper events
		/// no longer reach this form.
		/// </summary>
		private void DlgDriverInfo_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			try
			{
				m_SreApiWrapper.DriverInfDataFound -= m_DriverDataFunction;
				m_SreApiWrapper.ErrorOccured -= m_ErrorHandlerFunction;
			}
			catch(Exception exception)
			{
				AlertDialog.Show(exception.ToString());
			}

		}

		/// <summary>
		/// A null argument blanks all five value cells. Otherwise class, class GUID, version and
		/// description come straight from DriverInfo.Item, and the platform cell is the LABEL_BIT
		/// string formatted with 64 or 32.
		/// </summary>
		private void SetDriverInfo(DriverItem DriverInfo)
		{
			if(DriverInfo == null)
			{
				this.lvDriverDetails.Items[0].SubItems[1].Text = string.Empty;
				this.lvDriverDetails.Items[1].SubItems[1].Text = string.Empty;
				this.lvDriverDetails.Items[2].SubItems[1].Text = string.Empty;
				this.lvDriverDetails.Items[3].SubItems[1].Text = string.Empty;
				this.lvDriverDetails.Items[4].SubItems[1].Text = string.Empty;

				return;
			}

			//add driver details accordingly
			this.lvDriverDetails.Items[DRIVERITEM_CLASS].SubItems[1].Text     = DriverInfo.Item.sClass;
			this.lvDriverDetails.Items[DRIVERITEM_CLASSGUID].SubItems[1].Text = DriverInfo.Item.sClassGuid;
			this.lvDriverDetails.Items[DRIVERITEM_PLATFORM].SubItems[1].Text  = DriverInfo.Is64BitDriver ? StringTable.Format("LABEL_BIT", 64) : StringTable.Format("LABEL_BIT", 32);
			this.lvDriverDetails.Items[DRIVERITEM_VERSION].SubItems[1].Text	  = DriverInfo.Item.sVersion;
			this.lvDriverDetails.Items[DRIVERITEM_DESCRIPTION].SubItems[1].Text = DriverInfo.Item.sDescription;
		}

		/// <summary>
		/// Only the OK button is toggled; Browse and the list stay usable.
		/// </summary>
		private void EnablePage(bool bEnabled)
		{
			m_btnOk.Enabled                                   = bEnabled;                           
		}

		/// <summary>
		/// Sets Visibility of Warning 64 bit drivers not used
		/// </summary>
		private void Set64BitWarningVisible(bool isVisible)
		{
			m_lblWarning64BitDriversMissing.Visible = isVisible;
			m_pbWarning64BitDriversMissing.Visible = isVisible;
		}

		private SreApiWrapper								m_SreApiWrapper;
		private SreApiWrapper.DriverInfDataDelegate			m_DriverDataFunction;
		private SreApiWrapper.ErrorHandlerDelegate			m_ErrorHandlerFunction;
		private ModifiableSrdSettings						m_Settings;
		private bool										isThisNortonGhost;


		/// <summary>
		/// May be raised off the UI thread, so it re-invokes itself synchronously on the form's
		/// thread before touching any control.
		/// </summary>
		private void OnDriverData( DriverItem driverInfo )
		{
			if(InvokeRequired)
			{
				Invoke( new SreApiWrapper.DriverInfDataDelegate(OnDriverData), new object[] {driverInfo});
				return;
			}

            // A 64-bit driver is refused for that product: the user is told, the path and details
            // are cleared, OK is disabled and the cursor restored.
            if (VProUtils.GetProductShortName().ToUpper() == "NORTON GHOST" && driverInfo.Is64BitDriver)
            {
                AlertDialog.Show(this, StringTable.GetString("UIM_ERR_INVALID_DRIVER_FILE"), StringTable.GetString("TITLE_ADD_DRIVER"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                ClearDriverInformation();
                EnablePage(false);
                this.Cursor = Cursors.Default;
                return;
            }

			// An empty device class is treated as an unusable .inf and cleared the same way.
			if(String.IsNullOrEmpty(driverInfo.Item.sClass))
			{
				AlertDialog.Show(this, StringTable.GetString("UIM_ERR_INVALID_DRIVER_FILE"), StringTable.GetString("TITLE_ADD_DRIVER"),  MessageBoxButtons.OK, MessageBoxIcon.Hand);
				ClearDriverInformation();
				EnablePage( false );
				return;
			}

			//Add driver details of the inf file in the Driver Details group box
			SetDriverInfo(driverInfo);
		
			// m_SelectedDriver is null after Cancel or a cleared selection, so it is recreated
			// before its fields are copied in.
			if (m_SelectedDriver == null)
			{
				m_SelectedDriver = new DriverItem();
			}

			m_SelectedDriver.DriverMustBeMined 					= false;
			m_SelectedDriver.Item								= driverInfo.Item;
			m_SelectedDriver.Is64BitDriver						= driverInfo.Is64BitDriver;
			// The location comes from the text box, which m_btnBrowse_Click filled before starting
			// the query.
			m_SelectedDriver.DriverLocation						= m_tbDriverInfLocation.Text;

			this.Cursor = Cursors.Default;

			// On a 64-bit OS the note about adding 32-bit drivers follows the driver's bitness; on
			// other architectures the label keeps its designer default of hidden.
			if(m_SreApiWrapper.OsArchitecture() == SreAPICom.eSRE_OSARCHITECTURE.eSRE_OSARCHITECTURE_64 )
			{
				if(driverInfo.Is64BitDriver)
				{
					m_lblAdd32BitDrivers.Visible = true;
				}
				else
				{
					m_lblAdd32BitDrivers.Visible = false;
				}
			}

			EnablePage(true);
		}

		/// <summary>
		/// Marshals to the UI thread like OnDriverData, then restores the cursor, shows the
		/// wrapper's error text and clears the selection. If any of that throws, the dialog reports
		/// it and closes.
		/// </summary>
		private void OnErrorHandler( SreApiWrapper.Error error )
		{
			try
			{
				if(InvokeRequired)
				{
					Invoke( new SreApiWrapper.ErrorHandlerDelegate(OnErrorHandler), new object[] {error});
					return;
				}

				this.Cursor = Cursors.Default;
				AlertDialog.Show(error.ErrorText, StringTable.GetString("TITLE_ERROR"),  MessageBoxButtons.OK, MessageBoxIcon.Hand);
				ClearDriverInformation();
			}
			catch (Exception exception)
			{
				AlertDialog.Show(StringTable.GetString("UIM_ERR_CREATING_CUSTOM_SRD")+"\n\n"+exception.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				this.Close();
			}
		}

		/// <summary>
		/// Resets the selection, the path and the value cells together; OK is not touched here, so
		/// callers disable it themselves.
		/// </summary>
		private void ClearDriverInformation()
		{				
			m_SelectedDriver = null;
			m_tbDriverInfLocation.Text = null;
			SetDriverInfo(null);			
		}

	}
}
