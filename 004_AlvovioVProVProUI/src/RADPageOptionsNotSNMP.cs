/*
 * Options page that edits the SNMP trap notification handler held by the connection's protector:
 * which message types are forwarded, the minimum priority and whether SNMP v2 is used. The
 * constructor builds the controls, localized text and the four priority items. Load copies the
 * handler's filters into the controls and only then sets initialized, so changes made while
 * loading do not mark the page dirty. OnPriorityChanged greys out the type checkboxes when "no
 * messages" is chosen, saving their states in three fields and restoring them later. Apply writes
 * the controls back to the handler, stores it through the protector and sends a test notification.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Alvovio.Resources;
using Alvovio.UI.Forms;
using NotifyHandler;

namespace Alvovio.VPro.VProUI
{
	public class RADPageOptionsNotSNMP : RandomAccessDialogPage
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label m_lblSNMPVersion;
		private System.Windows.Forms.RadioButton m_rbVersion1;
		private System.Windows.Forms.RadioButton m_rbVersion2;
		private System.Windows.Forms.GroupBox m_gbPriorityLevel;
		private System.Windows.Forms.CheckBox m_checkErrors;
		private System.Windows.Forms.CheckBox m_checkWarnings;
		private System.Windows.Forms.CheckBox m_checkInformation;
		private System.Windows.Forms.Label m_labelPriority;
		private System.Windows.Forms.ComboBox m_cbPriority;

		public RADPageOptionsNotSNMP(VProConnection conn) : base()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
			// InitializeComponent must run before LoadStrings, because LoadStrings sets text on
			// the controls it creates.
			vproConn = conn;
			protector = (VProAuto.IProtectorAuto)conn.Protector;

			LoadStrings();


		}

		#region Class Type
		/// <summary>
		/// Key passed to both get_NotificationHandler and set_NotificationHandler to pick the
		/// handler this page edits.
		/// </summary>
		private const string CLSID_NOTIFY_HANDLER_SNMP_TRAPS		= "{439FC729-7E5C-4038-A1E4-09F33307AF62}";
		#endregion

		#region Class Fields
		private bool initialized = false;	// Used for data change notification
		private VProAuto.IProtectorAuto protector;
		private VProConnection vproConn;
		/// <summary>
		/// Stays null when the protector's handler is not an INotifySNMPTrap, which makes Apply
		/// return true without writing anything.
		/// </summary>
		protected NotifyHandler.INotifyHandler m_Handler;
		/// <summary>
		/// The priority items are compared by reference, so they must be the same instances that
		/// were added to m_cbPriority.
		/// </summary>
		private NotificationPriorityItem m_npiHigh;
		private NotificationPriorityItem m_npiMedium;
		private NotificationPriorityItem m_npiLow;
		private NotificationPriorityItem m_npiNone;
		private bool m_bErrorCheck = true;	//last value of the error checkbox, used in changed-non-changed toggles.
		private bool m_bWarningCheck = true;	//last value of the warning checkbox, used in changed-non-changed toggles.
		private bool m_bInfoCheck = true;	//last value of the information checkbox, used in changed-non-changed toggles.
		#endregion

		private void LoadStrings()
		{
			PageTitle = StringTable.GetString("SHORT_NAME_SNMP_TRAPS");
			PageGroup = StringTable.GetString("TAB_AGENTPP_NOTIFICATIONS");
			HeaderTitle = StringTable.GetString("SHORT_NAME_SNMP_TRAPS");
			HeaderDescription = StringTable.GetString("LABEL_OPTIONS_NOTIFY_SNMP_TRAPS_DESC");
			
			m_gbPriorityLevel.Text = StringTable.GetString("LABEL_NOTIFY_PRIORITY_LEVEL");
			m_labelPriority.Text = StringTable.GetString("LABEL_NOTIFY_MIN_PRIORITY_LEVEL");
			m_checkErrors.Text = StringTable.GetString("LABEL_NOTIFY_ERRORS");
			m_checkWarnings.Text = StringTable.GetString("LABEL_NOTIFY_WARNINGS");
			m_checkInformation.Text = StringTable.GetString("LABEL_NOTIFY_INFORMATION");
			// The "no messages" item carries NOTIFY_PRIORITY_UNKNOWN and stands for the off
			// choice.
			m_npiNone		= new NotificationPriorityItem(StringTable.GetString("LABEL_NO_MESSAGES"), VProSvc.ePQ_NOTIFY_PRIORITY.NOTIFY_PRIORITY_UNKNOWN);
			m_npiHigh		= new NotificationPriorityItem(StringTable.GetString("LABEL_HIGH"), VProSvc.ePQ_NOTIFY_PRIORITY.NOTIFY_PRIORITY_HIGH);
			m_npiMedium		= new NotificationPriorityItem(StringTable.GetString("LABEL_MEDIUM"), VProSvc.ePQ_NOTIFY_PRIORITY.NOTIFY_PRIORITY_MEDIUM);
			m_npiLow		= new NotificationPriorityItem(StringTable.GetString("LABEL_LOW"), VProSvc.ePQ_NOTIFY_PRIORITY.NOTIFY_PRIORITY_LOW);

			Text = StringTable.GetString("TITLE_SNMP_TRAPS_PROP");
			m_lblSNMPVersion.Text = StringTable.GetString("LABEL_SNMP_VERSION");
			m_rbVersion1.Text = StringTable.GetString("RB_SNMP_VERSION1");
			m_rbVersion2.Text = StringTable.GetString("RB_SNMP_VERSION2");
		}

		public override void LocalizeText()
		{
		}

		private void RADPageOptionsNotSNMP_Load(object sender, System.EventArgs e)
		{
			try 
			{
				// Initialize controls
				m_cbPriority.Items.AddRange(new NotificationPriorityItem[] {m_npiLow, m_npiMedium, m_npiHigh, m_npiNone});

				// The as cast yields null for a handler of any other type, skipping all of the
				// reading below.
				m_Handler = protector.get_NotificationHandler(CLSID_NOTIFY_HANDLER_SNMP_TRAPS) as NotifyHandler.INotifySNMPTrap;
				if (m_Handler != null)
				{
					if (m_checkErrors != null)
					{
						// Each checkbox is set from one bit of TypeFilter; a TypeFilter of
						// ERROR|INFO checks Errors and Information only.
						m_checkErrors.Checked = ((m_Handler.TypeFilter & VProSvc.ePQ_NOTIFY_TYPE.NOTIFY_TYPE_ERROR) == VProSvc.ePQ_NOTIFY_TYPE.NOTIFY_TYPE_ERROR);
					}
					if (m_checkWarnings != null)
					{
						m_checkWarnings.Checked = ((m_Handler.TypeFilter & VProSvc.ePQ_NOTIFY_TYPE.NOTIFY_TYPE_WARNING) == VProSvc.ePQ_NOTIFY_TYPE.NOTIFY_TYPE_WARNING);
					}
					if (m_checkInformation != null)
					{
						m_checkInformation.Checked = ((m_Handler.TypeFilter & VProSvc.ePQ_NOTIFY_TYPE.NOTIFY_TYPE_INFO) == VProSvc.ePQ_NOTIFY_TYPE.NOTIFY_TYPE_INFO);
					}
					// LOW is tested first, so a PriorityFilter with both LOW and HIGH bits selects
					// Low; with none of the three bits set, the off item is selected. Each
					// selection raises OnPriorityChanged, which does not mark the page dirty yet
					// because initialized is still false.
					if ((m_Handler.PriorityFilter & VProSvc.ePQ_NOTIFY_PRIORITY.NOTIFY_PRIORITY_LOW) == VProSvc.ePQ_NOTIFY_PRIORITY.NOTIFY_PRIORITY_LOW)
					{
						m_cbPriority.SelectedItem = m_npiLow;
					}
					else if ((m_Handler.PriorityFilter & VProSvc.ePQ_NOTIFY_PRIORITY.NOTIFY_PRIORITY_MEDIUM) == VProSvc.ePQ_NOTIFY_PRIORITY.NOTIFY_PRIORITY_MEDIUM)
					{
						m_cbPriority.SelectedItem = m_npiMedium;
					}
					else if ((m_Handler.PriorityFilter & VProSvc.ePQ_NOTIFY_PRIORITY.NOTIFY_PRIORITY_HIGH) == VProSvc.ePQ_NOTIFY_PRIORITY.NOTIFY_PRIORITY_HIGH)
					{
						m_cbPriority.SelectedItem = m_npiHigh;
					}
					else
					{
						// Selecting the off item saves the loaded checkbox states in the m_b*Check
						// fields and clears and greys the checkboxes, so choosing a priority later
						// restores them.
						m_cbPriority.SelectedItem = m_npiNone;
					}

					// A handler with no type bits but a real priority is shown as off.
					if (m_checkErrors.Checked == false &&
						m_checkWarnings.Checked == false &&
						m_checkInformation.Checked == false &&
						m_cbPriority.SelectedItem != m_npiNone)
					{
						m_cbPriority.SelectedItem = m_npiNone;
					}
				}

				NotifyHandler.INotifySNMPTrap snmptrap = null;

				if( m_Handler != null)
					snmptrap = m_Handler as NotifyHandler.INotifySNMPTrap;

				if(snmptrap != null)
				{
					m_rbVersion2.Checked = snmptrap.SNMPVersionV2;
					// Both buttons are set explicitly so exactly one is checked.
					m_rbVersion1.Checked = !m_rbVersion2.Checked;
				}

			}
			catch (Exception ex)
			{
				Result r = new Result("ERR_AGENT_PROPERTIES", null);
				VProUtils.ShowErrorMessage(Handle, Text, r, ex.Message, VProUtils.MessageFlags.Error);
			}
			// Set even after an error, so Apply writes back to the handler whenever it was
			// obtained.
			initialized = true;
		}
		private void OnChanged(object sender, System.EventArgs e)
		{
			// Ignores CheckedChanged events raised by the designer setup and by Load.
			if (initialized)
				DlgParent.NotifyDataChanged(this);
		}
		private void OnPriorityChanged(object sender, System.EventArgs e)
		{
			bool bEnabled = false;
			NotificationPriorityItem npi = m_cbPriority.SelectedItem as NotificationPriorityItem;

			if (npi == m_npiNone)  //Off selected
			{
				bEnabled = false;

				// Enabled doubles as a marker that the states are not yet saved, so a second off
				// selection cannot overwrite the saved states with the cleared ones.
				if (m_checkErrors.Enabled)  //If the checks are not already grey, store the current check status and clear them.
				{
					//Save check check states
					m_bErrorCheck = m_checkErrors.Checked;
					m_bWarningCheck = m_checkWarnings.Checked;
					m_bInfoCheck = m_checkInformation.Checked;

					m_checkErrors.Checked = false;
					m_checkWarnings.Checked = false;
					m_checkInformation.Checked = false;
				}
			}
			else  //Off not selected
			{
				bEnabled = true;
				// States are restored only when leaving the off item; switching between Low,
				// Medium and High leaves the checkboxes as they are.
				if (!(m_checkErrors.Enabled))  //If checks are already grey.
				{
					m_checkErrors.Checked = m_bErrorCheck;
					m_checkWarnings.Checked = m_bWarningCheck;
					m_checkInformation.Checked = m_bInfoCheck;
				}
			}
			//enable after as there will be a dirty event bubbled when clearing
			m_checkErrors.Enabled = bEnabled;
			m_checkWarnings.Enabled = bEnabled;
			m_checkInformation.Enabled = bEnabled;

			if (initialized)
				DlgParent.NotifyDataChanged(this);
		}


		/// <summary>
		/// Returns true without writing anything if the page never loaded or has no handler.
		/// </summary>
		public override bool Apply()
		{
			if (!initialized || m_Handler == null)
				return true;

			// A failed access check returns false before anything is written.
			if (UIMainUtils.CheckControlAccess(vproConn, null) == false)
				return false;

			try
			{
				//Fix for case where prioroity is set to medium, errors unchecked, priroy changed to off then errors onlt checked. Result was priority = medium, errors = checked when
				//it should have been priority = off, errors = checked
				if(m_checkErrors.Checked == false && 
					m_checkWarnings.Checked == false && 
					m_checkInformation.Checked == false)
				{
					m_cbPriority.SelectedItem = m_npiNone;
				}
				NotificationPriorityItem npi = m_cbPriority.SelectedItem as NotificationPriorityItem;
				// npi is null only when nothing is selected, and then PriorityFilter keeps its old
				// value.
				if (npi != null)
					m_Handler.PriorityFilter = npi.Priority;

				// Rebuilds the filter from the checkboxes; Errors and Warnings checked give
				// ERROR|WARNING, and none checked gives 0.
				m_Handler.TypeFilter = (m_checkErrors.Checked == true? VProSvc.ePQ_NOTIFY_TYPE.NOTIFY_TYPE_ERROR : 0) | (m_checkWarnings.Checked == true? VProSvc.ePQ_NOTIFY_TYPE.NOTIFY_TYPE_WARNING : 0) | (m_checkInformation.Checked == true? VProSvc.ePQ_NOTIFY_TYPE.NOTIFY_TYPE_INFO : 0);

				NotifyHandler.INotifySNMPTrap snmptrap = null;

				if(m_Handler != null)
					snmptrap = m_Handler as NotifyHandler.INotifySNMPTrap;

				if(snmptrap != null)
					snmptrap.SNMPVersionV2 = m_rbVersion2.Checked;
			}
			catch (Exception ex)
			{
				Result r = new Result("ERR_VALIDATING_SETTINGS");
				VProUtils.ShowErrorMessage(Handle, Text, r, ex.Message, VProUtils.MessageFlags.Error);
				return false;
			}

			try
			{
				// The handler is stored only after all its fields are set; on failure the page
				// stays dirty.
				protector.set_NotificationHandler(CLSID_NOTIFY_HANDLER_SNMP_TRAPS, m_Handler);
			}
			catch (Exception ex)
			{
				Result r = new Result("ERR_UPDATING_SETTINGS");
				VProUtils.ShowErrorMessage(Handle, Text, r, ex.Message, VProUtils.MessageFlags.Error);
				return false;
			}

			// Send a test notification
			try
			{
				// If the test fails, answering Yes still treats Apply as successful; answering No
				// returns false, although the handler has already been stored.
				protector.Notify(VProSvc.ePQ_NOTIFY_TYPE.NOTIFY_TYPE_INFO, VProSvc.ePQ_NOTIFY_PRIORITY.NOTIFY_PRIORITY_HIGH, 0, StringTable.GetString("NOTIFY_TEST_SUBJECT"), StringTable.GetString("NOTIFY_TEST_SOURCE"));
			}
			catch (Exception ex)
			{
				DialogResult dr1 = AlertDialog.Show(StringTable.Format("ERR_TESTING_NOTIFY_SETTINGS", VProUtils.GetErrorMessage(ex.Message, false)), Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if (dr1 != DialogResult.Yes)
				{
					return false;
				}
			}

			// Cleared only on the success path, so any false return above leaves the page dirty.
			isDirty = false;
			return true;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_lblSNMPVersion = new System.Windows.Forms.Label();
			this.m_rbVersion1 = new System.Windows.Forms.RadioButton();
			this.m_rbVersion2 = new System.Windows.Forms.RadioButton();
			this.m_gbPriorityLevel = new System.Windows.Forms.GroupBox();
			this.m_checkErrors = new System.Windows.Forms.CheckBox();
			this.m_checkWarnings = new System.Windows.Forms.CheckBox();
			this.m_checkInformation = new System.Windows.Forms.CheckBox();
			this.m_labelPriority = new System.Windows.Forms.Label();
			this.m_cbPriority = new System.Windows.Forms.ComboBox();
			this.m_gbPriorityLevel.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_lblSNMPVersion
			// 
			this.m_lblSNMPVersion.AutoSize = true;
			this.m_lblSNMPVersion.Location = new System.Drawing.Point(7, 166);
			this.m_lblSNMPVersion.Name = "m_lblSNMPVersion";
			this.m_lblSNMPVersion.Size = new System.Drawing.Size(131, 14);
			this.m_lblSNMPVersion.TabIndex = 10;
			this.m_lblSNMPVersion.Text = "*SNMP Version for Traps:";
			// 
			// m_rbVersion1
			// 
			this.m_rbVersion1.AutoSize = true;
			this.m_rbVersion1.Location = new System.Drawing.Point(7, 183);
			this.m_rbVersion1.Name = "m_rbVersion1";
			this.m_rbVersion1.Size = new System.Drawing.Size(43, 18);
			this.m_rbVersion1.TabIndex = 11;
			this.m_rbVersion1.Text = "*V1";
			this.m_rbVersion1.CheckedChanged += new System.EventHandler(this.OnChanged);
			// 
			// m_rbVersion2
			// 
			this.m_rbVersion2.AutoSize = true;
			this.m_rbVersion2.Location = new System.Drawing.Point(7, 208);
			this.m_rbVersion2.Name = "m_rbVersion2";
			this.m_rbVersion2.Size = new System.Drawing.Size(43, 18);
			this.m_rbVersion2.TabIndex = 12;
			this.m_rbVersion2.Text = "*V2";
			this.m_rbVersion2.CheckedChanged += new System.EventHandler(this.OnChanged);
			// 
			// m_gbPriorityLevel
			// 
			this.m_gbPriorityLevel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.m_gbPriorityLevel.Controls.Add(this.m_checkErrors);
			this.m_gbPriorityLevel.Controls.Add(this.m_checkWarnings);
			this.m_gbPriorityLevel.Controls.Add(this.m_checkInformation);
			this.m_gbPriorityLevel.Controls.Add(this.m_cbPriority);
			this.m_gbPriorityLevel.Controls.Add(this.m_labelPriority);
			this.m_gbPriorityLevel.Location = new System.Drawing.Point(7, 7);
			this.m_gbPriorityLevel.Name = "m_gbPriorityLevel";
			this.m_gbPriorityLevel.Size = new System.Drawing.Size(322, 147);
			this.m_gbPriorityLevel.TabIndex = 19;
			this.m_gbPriorityLevel.TabStop = false;
			this.m_gbPriorityLevel.Text = "*Priority Level";
			// 
			// m_checkErrors
			// 
			this.m_checkErrors.AutoSize = true;
			this.m_checkErrors.Location = new System.Drawing.Point(21, 70);
			this.m_checkErrors.Name = "m_checkErrors";
			this.m_checkErrors.Size = new System.Drawing.Size(60, 18);
			this.m_checkErrors.TabIndex = 7;
			this.m_checkErrors.Text = "*Errors";
			this.m_checkErrors.CheckedChanged += new System.EventHandler(this.OnChanged);
			// 
			// m_checkWarnings
			// 
			this.m_checkWarnings.AutoSize = true;
			this.m_checkWarnings.Location = new System.Drawing.Point(21, 94);
			this.m_checkWarnings.Name = "m_checkWarnings";
			this.m_checkWarnings.Size = new System.Drawing.Size(76, 18);
			this.m_checkWarnings.TabIndex = 8;
			this.m_checkWarnings.Text = "*Warnings";
			this.m_checkWarnings.CheckedChanged += new System.EventHandler(this.OnChanged);
			// 
			// m_checkInformation
			// 
			this.m_checkInformation.AutoSize = true;
			this.m_checkInformation.Location = new System.Drawing.Point(21, 118);
			this.m_checkInformation.Name = "m_checkInformation";
			this.m_checkInformation.Size = new System.Drawing.Size(83, 18);
			this.m_checkInformation.TabIndex = 9;
			this.m_checkInformation.Text = "*Information";
			this.m_checkInformation.CheckedChanged += new System.EventHandler(this.OnChanged);
			// 
			// m_labelPriority
			// 
			this.m_labelPriority.AutoSize = true;
			this.m_labelPriority.Location = new System.Drawing.Point(7, 21);
			this.m_labelPriority.Name = "m_labelPriority";
			this.m_labelPriority.Size = new System.Drawing.Size(115, 14);
			this.m_labelPriority.TabIndex = 5;
			this.m_labelPriority.Text = "*Minimum priority level:";
			// 
			// m_cbPriority
			// 
			this.m_cbPriority.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cbPriority.FormattingEnabled = true;
			this.m_cbPriority.Location = new System.Drawing.Point(7, 38);
			this.m_cbPriority.Name = "m_cbPriority";
			this.m_cbPriority.Size = new System.Drawing.Size(250, 22);
			this.m_cbPriority.TabIndex = 6;
			this.m_cbPriority.SelectedIndexChanged += new System.EventHandler(this.OnPriorityChanged);
			// 
			// RADPageOptionsNotSNMP
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.m_gbPriorityLevel);
			this.Controls.Add(this.m_rbVersion2);
			this.Controls.Add(this.m_rbVersion1);
			this.Controls.Add(this.m_lblSNMPVersion);
			this.HeaderDescription = "LABEL_OPTIONS_NOTIFY_SNMP_TRAPS_DESC";
			this.HeaderTitle = "SHORT_NAME_SNMP_TRAPS";
			this.Name = "RADPageOptionsNotSNMP";
			this.PageGroup = "TAB_AGENTPP_NOTIFICATIONS";
			this.PageTitle = "SHORT_NAME_SNMP_TRAPS";
			this.Size = new System.Drawing.Size(340, 278);
			this.Load += new System.EventHandler(this.RADPageOptionsNotSNMP_Load);
			this.m_gbPriorityLevel.ResumeLayout(false);
			this.m_gbPriorityLevel.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
