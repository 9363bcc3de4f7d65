/*
 * Shows and saves the settings of the email notification handler that the protector object keeps
 * under a fixed class ID: which message types and minimum priority trigger mail, the to/from
 * addresses, the SMTP server and the SMTP sign-in method with its credentials. The constructor
 * builds the controls and loads the localized texts. The Load handler fills the lists and reads
 * the handler's current values into the controls. Change handlers keep the checkboxes, the
 * credential fields and the encrypted-password flag consistent while the user edits. Apply
 * validates the input, writes it to the handler, stores the handler with the protector and then
 * sends a test notification.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Alvovio.UI.Forms;
using Alvovio.UI.Controls;
using Alvovio.Resources;
using VProAuto;
using NotifyHandler;
using ePQ_NOTIFY_TYPE = VProSvc.ePQ_NOTIFY_TYPE;
using ePQ_NOTIFY_PRIORITY = VProSvc.ePQ_NOTIFY_PRIORITY;

namespace Alvovio.VPro.VProUI
{
	public class RADPageOptionsNotSMTP : RandomAccessDialogPage
	{
		/// <summary>
		/// Key passed to both get_NotificationHandler in the Load handler and
		/// set_NotificationHandler in Apply, so the handler that is read is the one that is saved
		/// back.
		/// </summary>
		private const string CLSID_NOTIFY_HANDLER_EMAIL    = "{69EB42D1-2701-437A-BFA4-EDA0042E2F0F}";
		private const int DISPID_NOTIFY_HANDLER_TYPE       = 258;
		private const int DISPID_NOTIFY_PROPERTY_EMAIL_ADDRESS = 0x200;            // 512 decimal
		private const int DISPID_NOTIFY_PROPERTY_EMAIL_SERVER  = 0x201;            // 513 decimal
		private const int DISPID_NOTIFY_PROPERTY_EMAIL_FROM    = 0x203;            // 515 decimal
		
		/// <summary>
		/// Remember the checkbox states while "no messages" is selected, so they can come back when
		/// another priority is chosen. They start true, so leaving "no messages" after a load that
		/// chose it checks all three boxes.
		/// </summary>
		private bool m_bErrorCheck = true;
		private bool m_bWarningCheck = true;
		private bool m_bInfoCheck = true;

		/// <summary>
		/// Credentials remembered per sign-in method, so switching between basic and NTLM and back
		/// brings each method's last user, password and encrypted flag back.
		/// </summary>
		string m_ExistingUserNameBasic = "";
		string m_ExistingPasswordBasic = "";
		string m_ExistingUserNameNTLM = "";
		string m_ExistingPasswordNTLM = "";
		bool m_ExistingEncryptedBasic = false;
		bool m_ExistingEncryptedNTLM = false;

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Disposing the components container also disposes the error provider, which was created
		/// with that container.
		/// </summary>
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

		private System.Windows.Forms.Label m_labelToAddress;
		private System.Windows.Forms.TextBox m_tbEmailAddress;
		private System.Windows.Forms.TextBox m_tbFromAddress;
		private System.Windows.Forms.Label m_labelFromAddress;
		private System.Windows.Forms.TextBox m_tbEmailServer;
		private System.Windows.Forms.Label m_labelEmailServer;
		private System.Windows.Forms.Label m_labelAuthentication;
		private System.Windows.Forms.ComboBox m_cbAuthentication;

		private System.Windows.Forms.Label m_labelUser;
		private System.Windows.Forms.TextBox m_tbUser;
		private System.Windows.Forms.TextBox m_tbPassword;
		private System.Windows.Forms.Label m_labelPassword;
		protected ErrorProvider m_errorProvider;
		private System.Windows.Forms.GroupBox m_gbPriorityLevel;
		private System.Windows.Forms.CheckBox m_checkErrors;
		private System.Windows.Forms.CheckBox m_checkWarnings;
		private System.Windows.Forms.CheckBox m_checkInformation;
		private System.Windows.Forms.Label m_labelPriority;
		private System.Windows.Forms.ComboBox m_cbPriority;
		private bool	 initialized		= false;
	
		private NotificationPriorityItem m_npiHigh;
		private NotificationPriorityItem m_npiMedium;
		private NotificationPriorityItem m_npiLow;
		private NotificationPriorityItem m_npiNone;

		private SMTPAuthenticationItem m_saiAnonymous;
		private SMTPAuthenticationItem m_saiBasic;
		private SMTPAuthenticationItem m_saiNTLM;
			
		protected IProtectorAuto protector;
		protected VProConnection vproConn;
		protected INotifyHandler m_Handler;
		/// <summary>
		/// True while the password box holds the encrypted string read from the service rather than
		/// text the user typed; Apply uses it to choose between EncryptedPassword and Password.
		/// </summary>
		private bool m_EncryptedPassword = false;
			
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.m_labelToAddress = new System.Windows.Forms.Label();
			this.m_tbEmailAddress = new System.Windows.Forms.TextBox();
			this.m_tbFromAddress = new System.Windows.Forms.TextBox();
			this.m_labelFromAddress = new System.Windows.Forms.Label();
			this.m_tbEmailServer = new System.Windows.Forms.TextBox();
			this.m_labelEmailServer = new System.Windows.Forms.Label();
			this.m_labelAuthentication = new System.Windows.Forms.Label();
			this.m_cbAuthentication = new System.Windows.Forms.ComboBox();
			this.m_labelUser = new System.Windows.Forms.Label();
			this.m_tbUser = new System.Windows.Forms.TextBox();
			this.m_tbPassword = new System.Windows.Forms.TextBox();
			this.m_labelPassword = new System.Windows.Forms.Label();
			this.m_errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.m_gbPriorityLevel = new System.Windows.Forms.GroupBox();
			this.m_checkErrors = new System.Windows.Forms.CheckBox();
			this.m_checkWarnings = new System.Windows.Forms.CheckBox();
			this.m_checkInformation = new System.Windows.Forms.CheckBox();
			this.m_labelPriority = new System.Windows.Forms.Label();
			this.m_cbPriority = new System.Windows.Forms.ComboBox();
			((System.ComponentModel.ISupportInitialize)(this.m_errorProvider)).BeginInit();
			this.m_gbPriorityLevel.SuspendLayout();
			this.SuspendLayout();
			this.m_labelToAddress.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.m_labelToAddress.AutoSize = true;
			this.m_labelToAddress.Location = new System.Drawing.Point(7, 166);
			this.m_labelToAddress.Name = "m_labelToAddress";
			this.m_labelToAddress.Size = new System.Drawing.Size(173, 14);
			this.m_labelToAddress.TabIndex = 10;
			this.m_labelToAddress.Text = "*To address (admin@domain.com)";
			this.m_tbEmailAddress.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.m_tbEmailAddress.Location = new System.Drawing.Point(7, 183);
			this.m_tbEmailAddress.Name = "m_tbEmailAddress";
			this.m_tbEmailAddress.Size = new System.Drawing.Size(320, 20);
			this.m_tbEmailAddress.TabIndex = 11;
			this.m_tbEmailAddress.TextChanged += new System.EventHandler(this.OnChanged);
			this.m_tbFromAddress.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.m_tbFromAddress.Location = new System.Drawing.Point(7, 229);
			this.m_tbFromAddress.Name = "m_tbFromAddress";
			this.m_tbFromAddress.Size = new System.Drawing.Size(320, 20);
			this.m_tbFromAddress.TabIndex = 13;
			this.m_tbFromAddress.TextChanged += new System.EventHandler(this.OnChanged);
			this.m_labelFromAddress.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.m_labelFromAddress.AutoSize = true;
			this.m_labelFromAddress.Location = new System.Drawing.Point(7, 212);
			this.m_labelFromAddress.Name = "m_labelFromAddress";
			this.m_labelFromAddress.Size = new System.Drawing.Size(78, 14);
			this.m_labelFromAddress.TabIndex = 12;
			this.m_labelFromAddress.Text = "*From address";
			this.m_tbEmailServer.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.m_tbEmailServer.Location = new System.Drawing.Point(7, 275);
			this.m_tbEmailServer.Name = "m_tbEmailServer";
			this.m_tbEmailServer.Size = new System.Drawing.Size(320, 20);
			this.m_tbEmailServer.TabIndex = 15;
			this.m_tbEmailServer.TextChanged += new System.EventHandler(this.OnChanged);
			this.m_labelEmailServer.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.m_labelEmailServer.AutoSize = true;
			this.m_labelEmailServer.Location = new System.Drawing.Point(7, 258);
			this.m_labelEmailServer.Name = "m_labelEmailServer";
			this.m_labelEmailServer.Size = new System.Drawing.Size(167, 14);
			this.m_labelEmailServer.TabIndex = 14;
			this.m_labelEmailServer.Text = "*SMTP server (smtp.domain.com)";
			this.m_labelAuthentication.AutoSize = true;
			this.m_labelAuthentication.Location = new System.Drawing.Point(7, 307);
			this.m_labelAuthentication.Name = "m_labelAuthentication";
			this.m_labelAuthentication.Size = new System.Drawing.Size(113, 14);
			this.m_labelAuthentication.TabIndex = 16;
			this.m_labelAuthentication.Text = "*SMTP Authentication:";
			this.m_cbAuthentication.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.m_cbAuthentication.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cbAuthentication.FormattingEnabled = true;
			this.m_cbAuthentication.Location = new System.Drawing.Point(206, 304);
			this.m_cbAuthentication.Name = "m_cbAuthentication";
			this.m_cbAuthentication.Size = new System.Drawing.Size(121, 22);
			this.m_cbAuthentication.TabIndex = 17;
			this.m_cbAuthentication.SelectedIndexChanged += new System.EventHandler(this.m_cbAuthentication_SelectedIndexChanged);
			this.m_labelUser.AutoSize = true;
			this.m_labelUser.Location = new System.Drawing.Point(7, 333);
			this.m_labelUser.Name = "m_labelUser";
			this.m_labelUser.Size = new System.Drawing.Size(66, 14);
			this.m_labelUser.TabIndex = 18;
			this.m_labelUser.Text = "*User name:";
			this.m_tbUser.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.m_tbUser.Location = new System.Drawing.Point(206, 331);
			this.m_tbUser.Name = "m_tbUser";
			this.m_tbUser.Size = new System.Drawing.Size(121, 20);
			this.m_tbUser.TabIndex = 19;
			this.m_tbUser.TextChanged += new System.EventHandler(this.OnChanged);
			this.m_tbPassword.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.m_tbPassword.Location = new System.Drawing.Point(206, 357);
			this.m_tbPassword.Name = "m_tbPassword";
			this.m_tbPassword.PasswordChar = '*';
			this.m_tbPassword.Size = new System.Drawing.Size(121, 20);
			this.m_tbPassword.TabIndex = 21;
			this.m_tbPassword.Enter += new System.EventHandler(this.m_tbPassword_Enter);
			this.m_tbPassword.TextChanged += new System.EventHandler(this.m_tbPassword_TextChanged);
			this.m_tbPassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_tbPassword_KeyPress);
			this.m_labelPassword.AutoSize = true;
			this.m_labelPassword.Location = new System.Drawing.Point(7, 359);
			this.m_labelPassword.Name = "m_labelPassword";
			this.m_labelPassword.Size = new System.Drawing.Size(64, 14);
			this.m_labelPassword.TabIndex = 20;
			this.m_labelPassword.Text = "*Password:";
			this.m_errorProvider.ContainerControl = this;
			this.m_gbPriorityLevel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.m_gbPriorityLevel.Controls.Add(this.m_checkErrors);
			this.m_gbPriorityLevel.Controls.Add(this.m_checkWarnings);
			this.m_gbPriorityLevel.Controls.Add(this.m_checkInformation);
			this.m_gbPriorityLevel.Controls.Add(this.m_cbPriority);
			this.m_gbPriorityLevel.Controls.Add(this.m_labelPriority);
			this.m_gbPriorityLevel.Location = new System.Drawing.Point(7, 7);
			this.m_gbPriorityLevel.Name = "m_gbPriorityLevel";
			this.m_gbPriorityLevel.Size = new System.Drawing.Size(322, 147);
			this.m_gbPriorityLevel.TabIndex = 22;
			this.m_gbPriorityLevel.TabStop = false;
			this.m_gbPriorityLevel.Text = "*Priority Level";
			this.m_checkErrors.AutoSize = true;
			this.m_checkErrors.Location = new System.Drawing.Point(21, 70);
			this.m_checkErrors.Name = "m_checkErrors";
			this.m_checkErrors.Size = new System.Drawing.Size(60, 18);
			this.m_checkErrors.TabIndex = 7;
			this.m_checkErrors.Text = "*Errors";
			this.m_checkErrors.CheckedChanged += new System.EventHandler(this.OnChanged);
			this.m_checkWarnings.AutoSize = true;
			this.m_checkWarnings.Location = new System.Drawing.Point(21, 94);
			this.m_checkWarnings.Name = "m_checkWarnings";
			this.m_checkWarnings.Size = new System.Drawing.Size(76, 18);
			this.m_checkWarnings.TabIndex = 8;
			this.m_checkWarnings.Text = "*Warnings";
			this.m_checkWarnings.CheckedChanged += new System.EventHandler(this.OnChanged);
			this.m_checkInformation.AutoSize = true;
			this.m_checkInformation.Location = new System.Drawing.Point(21, 118);
			this.m_checkInformation.Name = "m_checkInformation";
			this.m_checkInformation.Size = new System.Drawing.Size(83, 18);
			this.m_checkInformation.TabIndex = 9;
			this.m_checkInformation.Text = "*Information";
			this.m_checkInformation.CheckedChanged += new System.EventHandler(this.OnChanged);
			this.m_labelPriority.AutoSize = true;
			this.m_labelPriority.Location = new System.Drawing.Point(7, 21);
			this.m_labelPriority.Name = "m_labelPriority";
			this.m_labelPriority.Size = new System.Drawing.Size(115, 14);
			this.m_labelPriority.TabIndex = 5;
			this.m_labelPriority.Text = "*Minimum priority level:";
			this.m_cbPriority.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cbPriority.FormattingEnabled = true;
			this.m_cbPriority.Location = new System.Drawing.Point(7, 38);
			this.m_cbPriority.Name = "m_cbPriority";
			this.m_cbPriority.Size = new System.Drawing.Size(250, 22);
			this.m_cbPriority.TabIndex = 6;
			this.m_cbPriority.SelectedIndexChanged += new System.EventHandler(this.OnPriorityChanged);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.m_gbPriorityLevel);
			this.Controls.Add(this.m_tbPassword);
			this.Controls.Add(this.m_labelPassword);
			this.Controls.Add(this.m_tbUser);
			this.Controls.Add(this.m_labelUser);
			this.Controls.Add(this.m_cbAuthentication);
			this.Controls.Add(this.m_labelAuthentication);
			this.Controls.Add(this.m_tbEmailServer);
			this.Controls.Add(this.m_labelEmailServer);
			this.Controls.Add(this.m_tbFromAddress);
			this.Controls.Add(this.m_labelFromAddress);
			this.Controls.Add(this.m_tbEmailAddress);
			this.Controls.Add(this.m_labelToAddress);
			this.HeaderDescription = "LABEL_OPTIONS_NOTIFY_EMAIL_DESC";
			this.HeaderTitle = "SHORT_NAME_SMTP_EMAIL_NOTIFICATION";
			this.Name = "RADPageOptionsNotSMTP";
			this.PageGroup = "TAB_AGENTPP_NOTIFICATIONS";
			this.PageTitle = "SHORT_NAME_SMTP_EMAIL_NOTIFICATION";
			this.Size = new System.Drawing.Size(360, 388);
			this.Load += new System.EventHandler(this.RADPageOptionsNotSMTP_Load);
			((System.ComponentModel.ISupportInitialize)(this.m_errorProvider)).EndInit();
			this.m_gbPriorityLevel.ResumeLayout(false);
			this.m_gbPriorityLevel.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Sign-in method that was selected before the current change, so its fields can be saved
		/// before the new method's fields are shown.
		/// </summary>
		private SMTPAuthenticationItem tempauth;

		public RADPageOptionsNotSMTP(VProConnection conn)
		{
			// The designer placeholder texts are set here and then replaced by LoadStrings.
			InitializeComponent();

			vproConn = conn;
			protector = conn.Protector;

			// Also builds the priority and sign-in items; they are added to the combo boxes only
			// in the Load handler.
			LoadStrings();
		}
		
		public override void LocalizeText()
		{
		}

		private void LoadStrings()
		{
			this.PageTitle   = StringTable.GetString("SHORT_NAME_SMTP_EMAIL_NOTIFICATION");
			this.PageGroup   = StringTable.GetString("TAB_AGENTPP_NOTIFICATIONS");

			this.HeaderTitle = StringTable.GetString("SHORT_NAME_SMTP_EMAIL_NOTIFICATION");
			this.HeaderDescription = StringTable.GetString("LABEL_OPTIONS_NOTIFY_EMAIL_DESC");
			
			this.m_gbPriorityLevel.Text = StringTable.GetString("LABEL_NOTIFY_PRIORITY_LEVEL");
			this.m_labelPriority.Text = StringTable.GetString("LABEL_NOTIFY_MIN_PRIORITY_LEVEL");
			this.m_checkErrors.Text = StringTable.GetString("LABEL_NOTIFY_ERRORS");
			this.m_checkWarnings.Text = StringTable.GetString("LABEL_NOTIFY_WARNINGS");
			this.m_checkInformation.Text = StringTable.GetString("LABEL_NOTIFY_INFORMATION");
		
			m_npiNone = new NotificationPriorityItem(StringTable.GetString("LABEL_NO_MESSAGES"), ePQ_NOTIFY_PRIORITY.NOTIFY_PRIORITY_UNKNOWN);
			m_npiHigh = new NotificationPriorityItem(StringTable.GetString("LABEL_HIGH"), ePQ_NOTIFY_PRIORITY.NOTIFY_PRIORITY_HIGH);
			// Each priority item carries every level at or above it as bit flags: medium is
			// HIGH|MEDIUM and low is all three, so a lower minimum level sends more mail.
			m_npiMedium = new NotificationPriorityItem(StringTable.GetString("LABEL_MEDIUM"), ePQ_NOTIFY_PRIORITY.NOTIFY_PRIORITY_HIGH | ePQ_NOTIFY_PRIORITY.NOTIFY_PRIORITY_MEDIUM);
			m_npiLow = new NotificationPriorityItem(StringTable.GetString("LABEL_LOW"), ePQ_NOTIFY_PRIORITY.NOTIFY_PRIORITY_HIGH | ePQ_NOTIFY_PRIORITY.NOTIFY_PRIORITY_MEDIUM | ePQ_NOTIFY_PRIORITY.NOTIFY_PRIORITY_LOW);

			this.m_labelToAddress.Text = StringTable.GetString("LABEL_AGENTPP_TOADDRESS");
			this.m_labelFromAddress.Text = StringTable.GetString("LABEL_AGENTPP_FROMADDRESS");
			this.m_labelEmailServer.Text = StringTable.GetString("LABEL_AGENTPP_EMAILSERVER");
			this.m_labelAuthentication.Text = StringTable.GetString("LABEL_AGENTPP_AUTHENTICATION");
			this.m_labelUser.Text = StringTable.GetString("LABEL_USER_NAME");
			this.m_labelPassword.Text = StringTable.GetString("LABEL_PASSWORD");
		
			m_saiAnonymous = new SMTPAuthenticationItem(StringTable.GetString("LABEL_ANONYMOUS"), ePQ_NOTIFY_SMTP_AUTHENTICATION.ePQ_NSA_ANONYMOUS);
			m_saiBasic = new SMTPAuthenticationItem(StringTable.GetString("LABEL_BASIC"), ePQ_NOTIFY_SMTP_AUTHENTICATION.ePQ_NSA_BASIC);
			m_saiNTLM = new SMTPAuthenticationItem(StringTable.GetString("LABEL_NTLM"), ePQ_NOTIFY_SMTP_AUTHENTICATION.ePQ_NSA_NTLM);

			// Lines the authentication, user and password labels up with their input controls in a
			// second column, 7 pixels apart.
			ControlAligner aligner = new ControlAligner();
			aligner.Padding = 7;
			aligner.AddControls(m_labelAuthentication, m_cbAuthentication);
			aligner.AddControls(m_labelUser, m_tbUser);
			aligner.AddControls(m_labelPassword, m_tbPassword);
			aligner.LayoutColumn2();
		}

		private void	RADPageOptionsNotSMTP_Load(object sender, System.EventArgs e)
		{
			try
			{
				// Listed from low to none; the same item objects are compared by reference later,
				// so they must not be recreated.
				m_cbPriority.Items.AddRange(new NotificationPriorityItem[] { m_npiLow, m_npiMedium, m_npiHigh, m_npiNone });

				m_cbAuthentication.Items.AddRange(new SMTPAuthenticationItem[] { m_saiAnonymous, m_saiBasic, m_saiNTLM });

				// A handler that does not implement INotifyEmail makes this cast throw, and the
				// outer catch then shows ERR_AGENT_PROPERTIES.
				m_Handler = (INotifyEmail)protector.get_NotificationHandler(CLSID_NOTIFY_HANDLER_EMAIL);
				
				if(m_Handler != null)
				{
					if(m_checkErrors != null)
					{
						m_checkErrors.Checked = ((m_Handler.TypeFilter & ePQ_NOTIFY_TYPE.NOTIFY_TYPE_ERROR) == ePQ_NOTIFY_TYPE.NOTIFY_TYPE_ERROR);
					}
					if(m_checkWarnings != null)
					{
						m_checkWarnings.Checked = ((m_Handler.TypeFilter & ePQ_NOTIFY_TYPE.NOTIFY_TYPE_WARNING) == ePQ_NOTIFY_TYPE.NOTIFY_TYPE_WARNING);
					}
					if(m_checkInformation != null)
					{
						m_checkInformation.Checked = ((m_Handler.TypeFilter & ePQ_NOTIFY_TYPE.NOTIFY_TYPE_INFO) == ePQ_NOTIFY_TYPE.NOTIFY_TYPE_INFO);
					}
					// The lowest set bit picks the item: a filter of HIGH|MEDIUM has no LOW bit
					// but has MEDIUM, so "medium" is selected. Setting SelectedItem raises
					// OnPriorityChanged, which for "no messages" saves and clears the checkboxes
					// set just above.
					if((m_Handler.PriorityFilter & ePQ_NOTIFY_PRIORITY.NOTIFY_PRIORITY_LOW) == ePQ_NOTIFY_PRIORITY.NOTIFY_PRIORITY_LOW)
					{
						m_cbPriority.SelectedItem = m_npiLow;
					}
					else if((m_Handler.PriorityFilter & ePQ_NOTIFY_PRIORITY.NOTIFY_PRIORITY_MEDIUM) == ePQ_NOTIFY_PRIORITY.NOTIFY_PRIORITY_MEDIUM)
					{
						m_cbPriority.SelectedItem = m_npiMedium;
					}
					else if((m_Handler.PriorityFilter & ePQ_NOTIFY_PRIORITY.NOTIFY_PRIORITY_HIGH) == ePQ_NOTIFY_PRIORITY.NOTIFY_PRIORITY_HIGH)
					{
						m_cbPriority.SelectedItem = m_npiHigh;
					}
					else
					{
						m_cbPriority.SelectedItem = m_npiNone;
					}

					// A handler with no type enabled is shown as "no messages" even when its
					// priority filter has bits set.
					if(m_checkErrors.Checked == false && m_checkWarnings.Checked == false && m_checkInformation.Checked == false && m_cbPriority.SelectedItem != m_npiNone)
					{
						m_cbPriority.SelectedItem = m_npiNone;
					}
				}
				
				INotifyEmail handlerEmail = null;
				if(m_Handler != null)
				{
					handlerEmail = (INotifyEmail)m_Handler;
				}

				if(handlerEmail != null)
				{
					m_tbEmailAddress.Text = handlerEmail.Address;
					m_tbFromAddress.Text = handlerEmail.AddressFrom;
					
					m_tbEmailServer.Text = handlerEmail.SMTPServer;
				}

				try
				{
					// Any failure in this block, whether the handler lacks INotifyEmail2 or is
					// null, is caught below and hides the authentication controls rather than
					// stopping the load.
					INotifyEmail2 handlerEmail2 = (INotifyEmail2)m_Handler;
					ePQ_NOTIFY_SMTP_AUTHENTICATION auth = handlerEmail2.Authentication;
				
					m_labelUser.Enabled = m_tbUser.Enabled = (auth != ePQ_NOTIFY_SMTP_AUTHENTICATION.ePQ_NSA_ANONYMOUS);
					m_labelPassword.Enabled = m_tbPassword.Enabled = (auth != ePQ_NOTIFY_SMTP_AUTHENTICATION.ePQ_NSA_ANONYMOUS);
				
					if(auth == ePQ_NOTIFY_SMTP_AUTHENTICATION.ePQ_NSA_ANONYMOUS)
					{
						// Selecting an item raises m_cbAuthentication_SelectedIndexChanged, which
						// fills the user and password boxes with stored (empty) values. The user
						// name and password are therefore set after the selection so they are not
						// overwritten.
						m_cbAuthentication.SelectedItem = m_saiAnonymous;
					}
					else
					{
						if(auth == ePQ_NOTIFY_SMTP_AUTHENTICATION.ePQ_NSA_NTLM)
						{
							m_cbAuthentication.SelectedItem = m_saiNTLM;
						}
						else
						{
							m_cbAuthentication.SelectedItem = m_saiBasic;
						}

						m_tbUser.Text = handlerEmail2.User;
						if(handlerEmail2.EncryptedPassword != null)
						{
							// Setting the text raises m_tbPassword_TextChanged, which clears
							// m_EncryptedPassword, so the flag has to be set after the text.
							m_tbPassword.Text = handlerEmail2.EncryptedPassword;
							m_EncryptedPassword = true;
						}
					}
				}
				catch (Exception)
				{
					//  Earlier versions of the service don't supported it; hide controls
					m_labelAuthentication.Visible = false;
					// Hidden controls stay at their loaded values.
					m_cbAuthentication.Visible = false;
					m_labelUser.Visible = false;
					m_tbUser.Visible = false;
					m_labelPassword.Visible = false;
					m_tbPassword.Visible = false;
				}
			}
			catch (Exception ex)
			{
				Result r = new Result("ERR_AGENT_PROPERTIES");
				VProUtils.ShowErrorMessage(this.Handle, this.Text , r, ex.Message, VProUtils.MessageFlags.Error);
			}
			// Set whether or not loading failed, so change notifications start only after the
			// controls have been filled by code.
			initialized = true;
		}
		
		/// <summary>
		/// Ignores the change events raised while the Load handler fills the controls, so loading
		/// does not mark the page as changed.
		/// </summary>
		private void OnChanged(object sender, System.EventArgs e)
		{
			if(initialized)
			{
				DlgParent.NotifyDataChanged(this);
			}
		}
		
		private void OnPriorityChanged(object sender, System.EventArgs e)
		{
			bool setenabled = false;
			
			NotificationPriorityItem priority = m_cbPriority.SelectedItem as NotificationPriorityItem;
			
			// The Enabled state tells whether the boxes were already cleared by an earlier "no
			// messages" selection. Without this check a second selection would save the cleared
			// states over the real ones.
			if(priority == m_npiNone)
			{
				setenabled = false;
				
				if(m_checkErrors.Enabled == true)
				{
					m_bErrorCheck = m_checkErrors.Checked;
					m_bWarningCheck = m_checkWarnings.Checked;
					m_bInfoCheck = m_checkInformation.Checked;
				
					m_checkErrors.Checked = false;
					m_checkWarnings.Checked = false;
					m_checkInformation.Checked = false;
				}
			}
			else
			{
				setenabled = true;

				// Restores only when coming back from "no messages", where the boxes were
				// disabled; moving between other levels leaves them untouched.
				if(m_checkErrors.Enabled == false)
				{
					m_checkErrors.Checked = m_bErrorCheck;
					m_checkWarnings.Checked = m_bWarningCheck;
					m_checkInformation.Checked = m_bInfoCheck;
				}
			}

			m_checkErrors.Enabled = setenabled;
			m_checkWarnings.Enabled = setenabled;
			m_checkInformation.Enabled = setenabled;

			if(initialized)
			{
				DlgParent.NotifyDataChanged(this);
			}
		}

		private void m_cbAuthentication_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Marks the page as changed before updating the credential fields.
			OnChanged(null, null);
			
			SMTPAuthenticationItem auth = m_cbAuthentication.SelectedItem as SMTPAuthenticationItem;
			
			// Errors from an earlier Apply apply to the old method's fields.
			m_errorProvider.SetError(m_tbUser, null);
			m_errorProvider.SetError(m_tbPassword, null);
			
			// Remember last login/password for 2 methods
			if(tempauth != null)
			{
				// The fields still show the previous method's values here, so they are stored
				// under that method. Anonymous is not stored because its fields are always empty.
				if(tempauth.Mechanism == ePQ_NOTIFY_SMTP_AUTHENTICATION.ePQ_NSA_BASIC)
				{
					m_ExistingUserNameBasic = m_tbUser.Text;
					m_ExistingPasswordBasic = m_tbPassword.Text;
					m_ExistingEncryptedBasic = m_EncryptedPassword;
				}
				else if(tempauth.Mechanism == ePQ_NOTIFY_SMTP_AUTHENTICATION.ePQ_NSA_NTLM)
				{
					m_ExistingUserNameNTLM = m_tbUser.Text;
					m_ExistingPasswordNTLM = m_tbPassword.Text;
					m_ExistingEncryptedNTLM = m_EncryptedPassword;
				}
			}
			

			//Display stored login/password for different methods
			if(auth != null)
			{
				m_labelUser.Enabled = m_tbUser.Enabled = (auth.Mechanism != ePQ_NOTIFY_SMTP_AUTHENTICATION.ePQ_NSA_ANONYMOUS);
				m_labelPassword.Enabled = m_tbPassword.Enabled = (auth.Mechanism != ePQ_NOTIFY_SMTP_AUTHENTICATION.ePQ_NSA_ANONYMOUS);
			
				if(auth.Mechanism == ePQ_NOTIFY_SMTP_AUTHENTICATION.ePQ_NSA_ANONYMOUS)
				{
					// Anonymous sign-in needs no credentials, so the fields are emptied and
					// disabled.
					m_tbUser.Text = "";
					m_tbPassword.Text = "";
				}
				else if(auth.Mechanism == ePQ_NOTIFY_SMTP_AUTHENTICATION.ePQ_NSA_BASIC)
				{
					m_tbUser.Text = m_ExistingUserNameBasic;
					m_tbPassword.Text = m_ExistingPasswordBasic;
					// The flag is restored after the text because setting the password text clears
					// it through m_tbPassword_TextChanged.
					m_EncryptedPassword = m_ExistingEncryptedBasic;
				}
				else if(auth.Mechanism == ePQ_NOTIFY_SMTP_AUTHENTICATION.ePQ_NSA_NTLM)
				{
					m_tbUser.Text = m_ExistingUserNameNTLM;
					m_tbPassword.Text = m_ExistingPasswordNTLM;
					m_EncryptedPassword = m_ExistingEncryptedNTLM;
				}
			}
			// The first change after load finds tempauth null, so it stores nothing.
			tempauth = auth;
		}

		private void m_tbPassword_TextChanged(object sender, System.EventArgs e)
		{
			OnChanged(null, null);
			// Any change, including one made by code, means the box no longer holds the service's
			// encrypted string unless the caller sets the flag again afterwards.
			m_EncryptedPassword = false;
		}

		private void m_tbPassword_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// If the user is editing an encrypted password, we want to start clean, so are wiped the box 
			//  at first editting. Also we remember that we won't want to encrypt them.
			if(m_EncryptedPassword)
			{
				// Only the first key press clears the box: clearing raises TextChanged, which
				// resets m_EncryptedPassword, and the typed character then goes into the empty
				// box.
				m_tbPassword.Text = "";
			}
		}

		private void m_tbPassword_Enter(object sender, System.EventArgs e)
		{
			TextBox textBox = sender as TextBox;
			if(textBox != null)
			{
				// Selecting everything on entry lets typing replace a stored password in one step.
				textBox.SelectAll();
			}
		}

		public override bool	Apply ()
		{
			if(false == initialized)
			{
				// A page that was never loaded has nothing to save and does not block the dialog.
				return true;
			}

			if(false == UIMainUtils.CheckControlAccess(vproConn))
			{
				return false;
			}

			try
			{
				// With no message type checked, the priority is saved as "no messages" whatever
				// the combo showed.
				if(m_checkErrors.Checked == false && m_checkWarnings.Checked == false && m_checkInformation.Checked == false)
				{
					m_cbPriority.SelectedItem = m_npiNone;
				}

				NotificationPriorityItem priority = m_cbPriority.SelectedItem as NotificationPriorityItem;
				
				if(priority != null)
				{
					// A null selection leaves the handler's priority filter unchanged.
					m_Handler.PriorityFilter = priority.Priority;
				}

				// Each unchecked type adds NOTIFY_TYPE_UNKNOWN; with no box checked the result is
				// NOTIFY_TYPE_UNKNOWN and the address checks below are skipped.
				m_Handler.TypeFilter = (m_checkErrors.Checked ? ePQ_NOTIFY_TYPE.NOTIFY_TYPE_ERROR : ePQ_NOTIFY_TYPE.NOTIFY_TYPE_UNKNOWN) |
									   (m_checkWarnings.Checked ? ePQ_NOTIFY_TYPE.NOTIFY_TYPE_WARNING : ePQ_NOTIFY_TYPE.NOTIFY_TYPE_UNKNOWN) |
									   (m_checkInformation.Checked ? ePQ_NOTIFY_TYPE.NOTIFY_TYPE_INFO : ePQ_NOTIFY_TYPE.NOTIFY_TYPE_UNKNOWN);
				
				m_errorProvider.SetError(m_tbEmailAddress, null);
				m_errorProvider.SetError(m_tbEmailServer, null);
				m_errorProvider.SetError(m_tbFromAddress, null);

				// We only require a address/Server to be specified of we are sending notifcations
				//
				string address = m_tbEmailAddress.Text.Trim();
				// Only the trimmed values are checked and saved.
				string server = m_tbEmailServer.Text.Trim();
				
				// Now we are intentionally leaving the From address as an optional field to allow
				// the FROM address to be bogus in cases where our mail relay is configured to
				// send all email from an internal domain (i.e. foo.com)
				//
				string fromaddress = m_tbFromAddress.Text.Trim();
				
				// Address and server are required only when some message type is enabled.
				if(m_Handler.TypeFilter != ePQ_NOTIFY_TYPE.NOTIFY_TYPE_UNKNOWN)
				{
					// Needs at least three characters and an '@' after the first one: "a@b"
					// passes, while "@bc" (at index 0) and "abc" (index -1) fail.
					if((address.Length < 3 || address.IndexOf('@') < 1))
					{
						m_errorProvider.SetError(m_tbEmailAddress, StringTable.GetString("ERR_INVALID_EMAIL_ADDRESS"));
						m_tbEmailAddress.Focus();
						return false;
					}
					// The server is checked only for being empty after trimming.
					if(server.Length == 0)
					{
						m_errorProvider.SetError(m_tbEmailServer, StringTable.GetString("ERR_INVALID_SMTP_SERVER"));
						m_tbEmailServer.Focus();
						return false;
					}
					// An empty from address is accepted; a non-empty one must pass the same test
					// as the to address.
					if(fromaddress.Length > 0)
					{
						if((fromaddress.Length < 3 || fromaddress.IndexOf('@') < 1))
						{
							m_errorProvider.SetError(m_tbFromAddress, StringTable.GetString("ERR_INVALID_EMAIL_ADDRESS"));
							m_tbFromAddress.Focus();
							return false;
						}
					}
				}
				
				// These values go into the handler object before the credential checks below, so a
				// later failure returns false with the handler changed but not yet stored with the
				// protector.
				INotifyEmail handlerEmail = (INotifyEmail)m_Handler;
				handlerEmail.Address = address;
				handlerEmail.AddressFrom = m_tbFromAddress.Text.Trim();;
				handlerEmail.SMTPServer = server;
				
				m_errorProvider.SetError(m_tbUser, null);
				m_errorProvider.SetError(m_tbPassword, null);
				
				// Handlers without INotifyEmail2 skip the sign-in settings.
				INotifyEmail2 handlerEmail2 = m_Handler as INotifyEmail2;

				if(handlerEmail2 != null)
				{
					SMTPAuthenticationItem auth = m_cbAuthentication.SelectedItem as SMTPAuthenticationItem;
					
					if(auth != null)
					{
						handlerEmail2.Authentication = auth.Mechanism;
					}
					
					// Credentials are required only when mail is enabled and the method is not
					// anonymous. The user name is trimmed for the check, but the password is
					// checked untrimmed.
					if(priority != m_npiNone && auth.Mechanism != ePQ_NOTIFY_SMTP_AUTHENTICATION.ePQ_NSA_ANONYMOUS)
					{
						if(m_tbUser.Text.Trim().Length == 0)
						{
							m_errorProvider.SetError(m_tbUser, StringTable.GetString("UIM_ERR_MUST_ENTER_USERNAME"));
							m_tbUser.Focus();
							return false;
						}
						if(m_tbPassword.Text.Length == 0)
						{
							m_errorProvider.SetError(m_tbPassword, StringTable.GetString("ERR_PASSWORD_REQUIRED"));
							m_tbPassword.Focus();
							return false;
						}
					}
					handlerEmail2.User = m_tbUser.Text;
					// An unchanged encrypted string is written back as encrypted, while typed text
					// is passed as a plain password.
					if (m_EncryptedPassword)
					{
						handlerEmail2.EncryptedPassword = m_tbPassword.Text;
					}
					else
					{
						handlerEmail2.Password = m_tbPassword.Text;
					}
				}

			}
			catch (Exception ex)
			{
				Result r = new Result("ERR_VALIDATING_SETTINGS");
				VProUtils.ShowErrorMessage(this.Handle, this.Text, r, ex.Message, VProUtils.MessageFlags.Error);
				return false;
			}

			try
			{
				// Stores the changed handler under the same class ID it was read from.
				protector.set_NotificationHandler(CLSID_NOTIFY_HANDLER_EMAIL, m_Handler);
			}
			catch (Exception setex)
			{
				Result r = new Result("ERR_UPDATING_SETTINGS");
				VProUtils.ShowErrorMessage(this.Handle, this.Text, r, setex.Message, VProUtils.MessageFlags.Error);
				return false;
			}

			try
			{
				// Sends a test notification with the saved settings; the settings are already
				// stored whatever this call reports.
				protector.Notify(VProSvc.ePQ_NOTIFY_TYPE.NOTIFY_TYPE_TEST, VProSvc.ePQ_NOTIFY_PRIORITY.NOTIFY_PRIORITY_TEST, 0, StringTable.GetString("NOTIFY_TEST_SUBJECT"), StringTable.GetString("NOTIFY_TEST_SOURCE"));
			}
			catch (COMException ex)
			{
				// A blank-credentials error offers a Yes/No question: Yes keeps the page open by
				// returning false, and No accepts the settings.
				if (ex.ErrorCode == -2147220975) //EMAIL_AUTH_BLANK_CREDENTIALS
				{
					string message = VProUtils.GetErrorMessage(ex.Message, false);
					message += "\r\n\r\n" + StringTable.GetString("ERR_CREDENTIALS_BLANK");
					if(DialogResult.Yes == AlertDialog.Show(message, this.PageTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
					{
						return false;
					}
				}
				else
				{
					// For any other test error, only Yes accepts the settings; any other answer
					// keeps the page open.
					if(DialogResult.Yes != AlertDialog.Show(StringTable.Format("ERR_TESTING_NOTIFY_SETTINGS", VProUtils.GetErrorMessage(ex.Message, false)), this.PageTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
					{
						return false;
					}
				}
			}

			// The page counts as clean only after the handler has been stored and the test step
			// has finished.
			isDirty = false;

			return true;
		}
	}
}
