/*
 * Provides a wizard page where the user either enters a four-part product key or defers
 * activation. It also provides a text box that spreads a pasted dashed key across the four boxes.
 * On Load, FillinText takes the connection from the constructor or from the parent ConfigWizard
 * and picks header and instruction text from the activation, trial-day and expiry state. It then
 * builds the purchase link and reveals the controls that the constructor hid. Keystrokes in the
 * boxes are filtered, focus moves between boxes as each fills or empties, and Next stays enabled
 * only while every box is full. Next records the choice on the parent wizard and installs the key
 * through the protector; a hidden button, shown only when the product has expired, installs a
 * fixed key instead.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using Alvovio.Resources;
using Alvovio.UI.Forms;
using Alvovio.VPro.VProUI;
using VProAuto;
using VProObj;

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// Summary description for WizPageConsumerLicense.
	/// </summary>
	public class WizPageConsumerLicense : RandomAccessOrWizardBasePage
	{
		/// <summary>
		/// Null when the parameterless constructor is used; FillinText then takes the parent
		/// ConfigWizard's connection, which InstallLicense and ExtendTrial_Click later rely on.
		/// </summary>
		private VProConnection m_Connection = null;
		/// <summary>
		/// Set in FillinText; it gates both revealing the hidden extend-trial button and acting on
		/// its click.
		/// </summary>
		bool m_bExpired = false;
		/// <summary>
		/// Cleared only after a successful trial extension, so Cancel then returns true without
		/// asking the parent wizard.
		/// </summary>
		private bool m_bConfirmExit = true;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Passing null defers choosing a connection to FillinText, which looks at the parent
		/// wizard.
		/// </summary>
		public WizPageConsumerLicense() : this(null as VProConnection) { }
		public WizPageConsumerLicense( VProConnection conn )
		{
			m_Connection = conn;

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// LoadStrings hides every key-entry control until FillinText has filled in their text
			// on Load.
			LoadStrings();

			// KeyUp handlers for extending trialware
			m_rbHaveKey.KeyUp += new KeyEventHandler(CheckExtendTrialwareKeyUp);
			// The shortcut is seen only while one of these six controls has focus, because the
			// handler is attached to them and not to the page.
			m_rbActivateLater.KeyUp += new KeyEventHandler(CheckExtendTrialwareKeyUp);
			m_tbVIPSerialPart1.KeyUp += new KeyEventHandler(CheckExtendTrialwareKeyUp);
			m_tbVIPSerialPart2.KeyUp += new KeyEventHandler(CheckExtendTrialwareKeyUp);
			m_tbVIPSerialPart3.KeyUp += new KeyEventHandler(CheckExtendTrialwareKeyUp);
			m_tbVIPSerialPart4.KeyUp += new KeyEventHandler(CheckExtendTrialwareKeyUp);
		}

		#region Properties

		/// <summary>
		/// Set Part 1
		/// </summary>
		public string Part1 { set { m_tbVIPSerialPart1.Text = value; } }
		/// <summary>
		/// Set Part 2
		/// </summary>
		public string Part2 { set { m_tbVIPSerialPart2.Text = value; } }
		/// <summary>
		/// Set Part 3
		/// </summary>
		public string Part3 { set { m_tbVIPSerialPart3.Text = value; } }
		/// <summary>
		/// Set Part 4
		/// </summary>
		public string Part4 { set { m_tbVIPSerialPart4.Text = value; } }

		#endregion

		#region Control Methods
		/// <summary>
		/// Left empty; the page's text comes from LoadStrings at construction and from FillinText
		/// on Load.
		/// </summary>
		public override void LocalizeText()
		{
		}
		private void LoadStrings()
		{
			this.ShowHeader = true;
			this.m_btnExtendTrial.Text = StringTable.GetString("BTN_EXTEND_TRIAL");
			ShowText(false);
		}
		/// <summary>
		/// Toggles the key-entry controls as one group; the extend-trial button is not part of it
		/// and is shown separately.
		/// </summary>
		private void ShowText(bool bShow)
		{
			this.m_llBuyNow.Visible = bShow;
			this.m_lblInstructions.Visible = bShow;
			this.m_rbHaveKey.Visible = bShow;
			this.m_lblProductKey.Visible = bShow;
			this.m_rbActivateLater.Visible = bShow;
			this.m_tbVIPSerialPart1.Visible = bShow;
			this.m_tbVIPSerialPart2.Visible = bShow;
			this.m_tbVIPSerialPart3.Visible = bShow;
			this.m_tbVIPSerialPart4.Visible = bShow;
			this.m_lblDash1.Visible = bShow;
			this.m_lblDash2.Visible = bShow;
			this.m_lblDash3.Visible = bShow;
		}
		private void FillinText()
		{
			// Any exception in this block is swallowed, and execution then continues to ShowText
			// and Focus below, so the page is still revealed with whatever text was set before the
			// failure.
			try
			{
				ConfigWizard cw = WizParent as ConfigWizard;
				if ( null == m_Connection && null != cw ) // If Connection wasn't passed in, try to find our own from the parent wizard
				{
					m_Connection = cw.Connection;
				}
				// Fill in the header stuff
				string strProduct = VProUtils.GetFullProductName( m_Connection );
				// Chooses between the change-key header for an activated product and the
				// activation header computed from the license below.
				bool bActivated = VProUtils.IsProductActivated( m_Connection );
				if ( bActivated )
				{
					this.HeaderTitle = StringTable.GetString( "LIC_CHANGE_PRODUCT_KEY_TITLE" );
					this.HeaderDescription = StringTable.Format( "LIC_CHANGE_PRODUCT_KEY_DESC", strProduct );
				}
				else
				{
					// Default of 60 is replaced only when the agent's major version is 9 or above.
					int nDays = 60;
					// is the license installed 
					IProtectorAuto2 protAuto;
					AgentLicense lic = null;
					// First asks IProtectorAuto2 for the license and falls back to
					// Protector.License; if both fail, lic stays null and the header description
					// is left unchanged.
					try
					{
						protAuto = (IProtectorAuto2)m_Connection.Protector;
						lic = (AgentLicense)protAuto.get_LicenseEx(null, null);
					}
					catch 
					{
						try
						{
							lic = (AgentLicense)m_Connection.Protector.License;
						}
						catch{}
					}
					using ( ICanDispose idisp = new ICanDispose( lic ) )
					{
						// IAgentLicense.LicenseInstalled is true if EITHER VIP_LICENSE_READ_ERROR or
						// VIP_LICENSE_INSTALL is true.
						// Only want to check for VIP_LICENSE_INSTALL here
						if ( null != lic && !lic.LicenseInstalled )
						{
							// Check if license trial extension period is supported
							string strProt = m_Connection.AgentVersion;
							string[] sProt = strProt.Split( new char[] { '.' } );
							// Only the first dotted component is compared, e.g. "9.2.1" gives 9; a
							// non-numeric value throws into the outer catch.
							int nProtMajVer = Int32.Parse( sProt[0] );
							if ( nProtMajVer >= 9 )
							{
								// Trial extension period is supported
								// Check for trial extension and fill info appropriately
								nDays = (int)( idisp.Value as IAgentLicense4 ).TrialDays;
								// Ranges: 0 gives the generic text, 30 or more is treated as the
								// initial trial with an empty description, and 1 to 29 shows the
								// day count, e.g. 14 yields the trial text with 14.
								if ( 0 == nDays )
								{
									// Trial extension days is 0
									this.HeaderDescription = StringTable.GetString("LIC_PRODUCT_ACTIVATION_GENERIC_DESC");
								}
								else if ( 29 < nDays )
								{
									// Initial trial period: the header description is not displayed
									this.HeaderDescription = "";
								}
								else
								{
									// Trial extension is XX days
									this.HeaderDescription = StringTable.Format("LIC_PRODUCT_ACTIVATION_TRIAL_DESC", nDays);
								}
							}
							else
							{
								// Trial extension period is not supported
								this.HeaderDescription = StringTable.Format("LIC_PRODUCT_ACTIVATION_DESC");
							}
						}
					}
					// Set after the description in every not-activated case, including when the
					// license could not be read.
					this.HeaderTitle = StringTable.GetString("LIC_PRODUCT_ACTIVATION_TITLE");
				}

				// Setup the URL
				m_llBuyNow.Links.Clear();
				string title = StringTable.GetString("LABEL_CONSUMER_INSTALL_BUY_NOW");
				string name = StringTable.GetString("LABEL_CONSUMER_INSTALL_BUY_NOW_LINK");
				m_llBuyNow.Text = string.Format( title, name );
				try
				{
					// The link starts where the placeholder sits in the unformatted title and
					// spans the inserted name, e.g. title "Buy at {0}." and name "store" give
					// start 7 and length 5; with no '{' the link starts at 0.
					int nStart = title.IndexOf('{');
					int linkStart = 0;
					if ( -1 != nStart )
						linkStart = nStart;
					int linkLength = name.Length;

					// The stored link data is the URL that BuyNow_LinkClicked later opens, after
					// ProcessSettingsMacros has processed it.
					if ( VProUIConfig.UseConsumerURLs )
						m_llBuyNow.Links.Add( linkStart, linkLength, VProUtils.ProcessSettingsMacros( StringTable.GetString("PRODUCT_URL_CONSUMER_PURCHASE") ) );
					else
						m_llBuyNow.Links.Add( linkStart, linkLength, VProUtils.ProcessSettingsMacros( StringTable.GetString("PRODUCT_URL_ENTERPRISE_PURCHASE") ) );
				}
				catch (System.Runtime.InteropServices.COMException e)
				{
					AlertDialog.Show(StringTable.Format("ERR_CONNECTING", SystemInformation.ComputerName) + "\n" + VProUtils.GetErrorMessage(e.Message,true),
						(WizParent as Form).Text,
						MessageBoxButtons.OK, MessageBoxIcon.Error);
				}

				// Set up the the how many days are left
				string strDays = null;
				int nDays2 = VProUtils.GetExpirationDays( m_Connection );
				strDays = nDays2.ToString();
				// Stored for the extend-trial handlers as well as for choosing the instructions
				// below.
				m_bExpired = VProUtils.IsProductExpired( m_Connection );

				// Dependent on how many days are left, load different strings
				m_rbActivateLater.Text = StringTable.Format( "LIC_RADIO_ACTIVATE_LATER", strDays );
				m_rbHaveKey.Text = StringTable.GetString("LIC_RADIO_HAVE_KEY");
				// The first match wins: expired, then activated with change-key wording, then days
				// remaining, and otherwise the no-days wording with empty instructions.
				if ( m_bExpired )
				{
					m_lblInstructions.Text = StringTable.Format("LIC_PRODUCT_EXPIRED_INSTRUCTIONS", strProduct );
				}
				else if ( bActivated )
				{
					m_lblInstructions.Text = "";
					m_rbHaveKey.Text = StringTable.GetString( "LIC_RADIO_DIFFERENT_KEY" );
					m_rbActivateLater.Text = StringTable.GetString( "LIC_RADIO_CHANGE_LATER" );
				}
				else if ( nDays2 > 0 )
				{
					m_lblInstructions.Text = StringTable.Format("LIC_PRODUCT_ACTIVATION_INSTRUCTIONS", strProduct, strDays );
				}
				else
				{
					m_lblInstructions.Text = "";
					m_rbActivateLater.Text = StringTable.GetString( "LIC_RADIO_ACTIVATE_LATER_NO_DAYS" );
				}

				// Set the label
				m_lblProductKey.Text = StringTable.GetString("LIC_LABEL_PRODUCT_KEY");

				// Reset the TextBoxes
				m_tbVIPSerialPart1.Text = "";
				// Each clear raises that box's TextChanged handler when the text actually changes,
				// which moves focus back and recomputes Next as disabled.
				m_tbVIPSerialPart2.Text = "";
				m_tbVIPSerialPart3.Text = "";
				m_tbVIPSerialPart4.Text = "";

				// This fixes the new Firstrun screen missing part 1 of the product key
				Size s = (WizParent as Form).Size;
				s.Width += 1;
				(WizParent as Form).Size = s;
				// Growing by one pixel and shrinking back leaves the parent form at its original
				// size.
				s.Width -= 1;
				(WizParent as Form).Size = s;
			}
			catch {}
			// Reached even after the catch above, so the controls always become visible and Part1
			// gets focus.
			ShowText(true);
			m_tbVIPSerialPart1.Focus();
		}
		/// <summary>
		/// Returning false keeps the wizard on this page; this happens only when InstallLicense
		/// fails, and when neither radio is checked the page allows moving on.
		/// </summary>
		public override bool Next()
		{
			ConfigWizard cw = WizParent as ConfigWizard;
			WizardInstallLicense wl = WizParent as WizardInstallLicense;
			if (this.m_rbActivateLater.Checked)
			{
				if ( null != wl )
					wl.LicenseLater = true;
				else if ( null != cw )
					cw.LicenseLater = true;
				return true;
			}
			else if ( this.m_rbHaveKey.Checked )
			{
				if ( null != wl )
					wl.LicenseLater = false;
				else if ( null != cw )
					cw.LicenseLater = false;
				return InstallLicense();
			}
			return true;
		}
		public override void Activate()
		{
			m_tbVIPSerialPart1.Focus();
		}
		public override bool Finish()
		{
			return true;
		}
		/// <summary>
		/// Returns true to allow cancelling; with confirmation on and a parent of neither wizard
		/// type, it returns false.
		/// </summary>
		public override bool Cancel()
		{
			bool bCancel = false;
			if ( m_bConfirmExit )
			{
				ConfigWizard cw = WizParent as ConfigWizard;
				WizardInstallLicense wl = WizParent as WizardInstallLicense;
				if ( null != wl )
				{
					bCancel = wl.ConfirmExit();
				}
				else if ( null != cw )
				{
					bCancel = cw.ConfirmExit();
				}
			}
			else
			{
				bCancel = true;
			}

			return bCancel;
		}
		#endregion

		#region Control Handling Methods
		/// <summary>
		/// Both radio buttons share this handler, so it runs for the one being unchecked as well as
		/// for the one being checked.
		/// </summary>
		private void Radio_CheckedChanged(object sender, EventArgs e)
		{
			// This writes 4 lines, so that the form doesn't need to be repainted every change of the if else
			m_lblProductKey.Enabled
				= m_tbVIPSerialPart1.Enabled
				= m_lblDash1.Enabled
				= m_tbVIPSerialPart2.Enabled
				= m_lblDash2.Enabled
				= m_tbVIPSerialPart3.Enabled
				= m_lblDash3.Enabled
				= m_tbVIPSerialPart4.Enabled
				= m_rbHaveKey.Checked;
			if ( m_rbHaveKey.Checked )
			{
				m_tbVIPSerialPart1.Focus();
				VIPSerialPartChanged();
			}
			else if ( m_rbActivateLater.Checked )
			{
				// Deferring always allows Next, whatever the boxes contain.
				this.EnableButtonNext = true;
				WizParent.UpdatePageButtons();
			}
		}
		/// <summary>
		/// Concatenates the parts without dashes and uppercases them, e.g.
		/// "ab","1234","5678","9abcde" becomes "AB123456789ABCDE", and reports the outcome to the
		/// parent wizard as LicenseSuccess.
		/// </summary>
		private bool InstallLicense()
		{
			bool bOK = false;
			StringBuilder str = new StringBuilder();
			str.Append( m_tbVIPSerialPart1.Text );
			str.Append( m_tbVIPSerialPart2.Text );
			str.Append( m_tbVIPSerialPart3.Text );
			str.Append( m_tbVIPSerialPart4.Text );
			string strKey = str.ToString().ToUpper();
			try
			{
				IProtectorAuto2 protAuto = (IProtectorAuto2)m_Connection.Protector;
				protAuto.InstallLicenseEx( null, null, strKey );
				bOK = true;
			}
			catch(Exception e)
			{
				bOK = false;

				StringBuilder strVIPKey = new StringBuilder();
				strVIPKey.Append( m_tbVIPSerialPart1.Text );
				strVIPKey.Append( "-" );
				strVIPKey.Append( m_tbVIPSerialPart2.Text );
				strVIPKey.Append( "-" );
				strVIPKey.Append( m_tbVIPSerialPart3.Text );
				strVIPKey.Append( "-" );
				strVIPKey.Append( m_tbVIPSerialPart4.Text );

				Result result;
				// Do the heuristics to detect type of error
				if ( 0 == e.Message.Length || -1 != e.Message.IndexOf("VPRO_ERROR_LICENSE_INSTALLATION") )
				{
					result = new Result("ERROR_INVALID_VIP_LICENSE", strVIPKey);
				}
				else if ( 0 == e.Message.Length || -1 != e.Message.IndexOf("VPRO_ERROR_SISTER_LICENSE") )
				{
					result = new Result("ERROR_SISTER_PRODUCT_LICENSE", strVIPKey);
				}
				else
				{
					//we don't know what he problem is, better just tell them that the key is invalid
					result = new Result("ERROR_INVALID_VIP_LICENSE", strVIPKey);
				}
				VProUtils.ShowErrorMessage(Handle,
					StringTable.GetString("TITLE_ERROR"),
					result,
					e.Message, VProUtils.MessageFlags.Error);
			}

			// Store the results so that other pages can later use the info
			ConfigWizard cw = WizParent as ConfigWizard;
			// WizardInstallLicense is checked before ConfigWizard, the same order Next and Cancel
			// use.
			WizardInstallLicense wl = WizParent as WizardInstallLicense;
			if ( null != wl )
				wl.LicenseSuccess = bOK;
			else if ( null != cw )
				cw.LicenseSuccess = bOK;

			return bOK;
		}
		/// <summary>
		/// Suppresses any key that is neither a control character nor a letter or digit, so '-' and
		/// space are dropped while Backspace still passes.
		/// </summary>
		private void AllowDigitKeyPress( KeyPressEventArgs e )
		{
			if ( null != e && !Char.IsControl( e.KeyChar ) && !Char.IsLetterOrDigit( e.KeyChar ) )
			{
				e.Handled = true;
			}
		}
		private void VIPSerialPart1_KeyPress(object sender, KeyPressEventArgs e)
		{
			AllowDigitKeyPress( e );
		}

		private void VIPSerialPart2_KeyPress(object sender, KeyPressEventArgs e)
		{
			AllowDigitKeyPress( e );
		}

		private void VIPSerialPart3_KeyPress(object sender, KeyPressEventArgs e)
		{
			AllowDigitKeyPress( e );
		}

		private void m_tbVIPSerialPart4_KeyPress(object sender, KeyPressEventArgs e)
		{
			AllowDigitKeyPress( e );
		}

		/// <summary>
		/// With MaxLength values of 2, 4, 4 and 6, Next is enabled only once all 16 characters are
		/// present.
		/// </summary>
		private void VIPSerialPartChanged()
		{
			bool bChanged = false;
			if ( IsMaxLength( m_tbVIPSerialPart1 ) && IsMaxLength( m_tbVIPSerialPart2 ) && IsMaxLength( m_tbVIPSerialPart3 ) && IsMaxLength( m_tbVIPSerialPart4 ) )
			{
				bChanged = true;
			}
			this.EnableButtonNext = bChanged;
			WizParent.UpdatePageButtons();
		}

		/// <summary>
		/// Text assigned in code, such as through the Part setters, is not cut to MaxLength, so a
		/// longer piece leaves the box counted as not full.
		/// </summary>
		private bool IsMaxLength( System.Windows.Forms.TextBox tb )
		{
			string strSerial = tb.Text;
			// Next button enabled if all the fields are filled in
			if ( strSerial.Length == tb.MaxLength )
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Part1 has no earlier box, so it only moves forward.
		/// </summary>
		private void VIPSerialPart1_TextChanged(object sender, EventArgs e)
		{
			if ( IsMaxLength( m_tbVIPSerialPart1 ) )
			{
				m_tbVIPSerialPart2.Focus();
			}
			VIPSerialPartChanged();
		}

		private void VIPSerialPart2_TextChanged(object sender, EventArgs e)
		{
			// Emptying the box sends focus back to the previous one, so Backspace can walk back
			// across the boxes.
			string strSerial = m_tbVIPSerialPart2.Text;
			if ( IsMaxLength( m_tbVIPSerialPart2 ) )
			{
				m_tbVIPSerialPart3.Focus();
			}
			else if ( 0 == strSerial.Length )
			{
				m_tbVIPSerialPart1.Focus();
			}
			VIPSerialPartChanged();
		}

		private void VIPSerialPart3_TextChanged(object sender, EventArgs e)
		{
			string strSerial = m_tbVIPSerialPart3.Text;
			if ( IsMaxLength( m_tbVIPSerialPart3 ) )
			{
				m_tbVIPSerialPart4.Focus();
			}
			else if ( 0 == strSerial.Length )
			{
				m_tbVIPSerialPart2.Focus();
			}
			VIPSerialPartChanged();
		}

		/// <summary>
		/// Part4 has no later box, so it only moves back.
		/// </summary>
		private void VIPSerialPart4_TextChanged(object sender, EventArgs e)
		{
			string strSerial = m_tbVIPSerialPart4.Text;
			if ( 0 == strSerial.Length )
			{
				m_tbVIPSerialPart3.Focus();
			}
			VIPSerialPartChanged();
		}

		// Edit this line for usual redirect of Buy Now
		private void BuyNow_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Redirect the user to the correct Alvovio URL
			if ( null != e )
			{
				// The link data is the URL set in FillinText; an empty one is ignored, and
				// Process.Start failures are only logged.
				string strUrl = e.Link.LinkData.ToString();
				if ( "" != strUrl )
				{
					try 
					{
						Process.Start( strUrl );
					} 
					catch ( Exception ex )
					{
						ProtectorUtils.OutputDebugInfo( ex, "WizPageConsumerLicense::BuyNow_LinkClicked" );
					}
				}
			}
		}
		#endregion

		#region Event Handlers
		/// <summary>
		/// Text is filled at Load rather than in the constructor because the parent wizard and its
		/// connection are only reachable through WizParent once the page is hosted.
		/// </summary>
		private void WizPageConsumerLicense_Load(object sender, EventArgs e)
		{
			FillinText();
		}
		private void CheckExtendTrialwareKeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Requires an expired product and Ctrl+Shift+F12 together.
			if( m_bExpired && null != e && Keys.F12 == e.KeyCode && e.Shift && e.Control )
			{
				m_btnExtendTrial.Visible = true;
			}
		}
		/// <summary>
		/// On success the confirm-exit flag is cleared before the parent form closes; on failure
		/// the error is shown and the page stays open.
		/// </summary>
		private void ExtendTrial_Click(object sender, System.EventArgs e)
		{
			if ( m_bExpired )
			{
				//Extend the trial (undocumented feature)
				try
				{
					const string TRIALWARE_KEY = "<TRIALWARE-KEY>";
					IProtectorAuto2 protAuto = (IProtectorAuto2)m_Connection.Protector;
					protAuto.InstallLicenseEx( null, null, TRIALWARE_KEY );
					AlertDialog.ShowSuccess(ParentForm.Text, StringTable.GetString("EXTEND_TRIAL_SUCCESS_DESC"));
					m_bConfirmExit = false;
					ParentForm.Close();
				}
				catch (Exception ex)
				{
					string errorMsg = null;
					errorMsg = VProUtils.GetErrorMessage(ex.Message, true);
					AlertDialog.ShowError(this.ParentForm.Text, errorMsg, this);
				}
			}
		}
		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes designer-owned components before the base control releases its own
			// resources.
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_lblProductKey = new System.Windows.Forms.Label();
			this.m_lblInstructions = new System.Windows.Forms.Label();
			this.m_rbHaveKey = new System.Windows.Forms.RadioButton();
			this.m_rbActivateLater = new System.Windows.Forms.RadioButton();
			m_tbVIPSerialPart2 = new System.Windows.Forms.TextBox();
			m_tbVIPSerialPart3 = new System.Windows.Forms.TextBox();
			m_tbVIPSerialPart4 = new System.Windows.Forms.TextBox();
			m_lblDash1 = new System.Windows.Forms.Label();
			m_lblDash2 = new System.Windows.Forms.Label();
			m_lblDash3 = new System.Windows.Forms.Label();
			m_tbVIPSerialPart1 = new PasteTextBox();
			m_llBuyNow = new System.Windows.Forms.LinkLabel();
			this.m_btnExtendTrial = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// m_lblProductKey
			// 
			m_lblProductKey.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			m_lblProductKey.FlatStyle = System.Windows.Forms.FlatStyle.System;
			m_lblProductKey.Location = new System.Drawing.Point( 28, 131 );
			m_lblProductKey.Name = "m_lblProductKey";
			m_lblProductKey.Size = new System.Drawing.Size( 397, 17 );
			m_lblProductKey.TabIndex = 3;
			m_lblProductKey.Text = "*Product key:";
			// 
			// m_lblInstructions
			// 
			m_lblInstructions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			m_lblInstructions.FlatStyle = System.Windows.Forms.FlatStyle.System;
			m_lblInstructions.Location = new System.Drawing.Point(7, 7);
			m_lblInstructions.Name = "m_lblInstructions";
			m_lblInstructions.Size = new System.Drawing.Size(418, 46);
			m_lblInstructions.TabIndex = 0;
			m_lblInstructions.Text = "*Your <ProductName> trial period expires in XX days. When the trial period ends, <ProductName> will no longer protect your computer, files or folders.";
			m_lblInstructions.UseMnemonic = false;
			// 
			// m_rbHaveKey
			// 
			m_rbHaveKey.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			m_rbHaveKey.Checked = true;
			m_rbHaveKey.Location = new System.Drawing.Point(10, 94);
			m_rbHaveKey.Name = "m_rbHaveKey";
			m_rbHaveKey.Size = new System.Drawing.Size(415, 34);
			m_rbHaveKey.TabIndex = 2;
			m_rbHaveKey.TabStop = true;
			m_rbHaveKey.Text = "*I've already purchased the product and have a product key";
			m_rbHaveKey.UseVisualStyleBackColor = true;
			m_rbHaveKey.CheckedChanged += new System.EventHandler(this.Radio_CheckedChanged);
			// 
			// m_rbActivateLater
			// 
			m_rbActivateLater.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			m_rbActivateLater.Location = new System.Drawing.Point(10, 179);
			m_rbActivateLater.Name = "m_rbActivateLater";
			m_rbActivateLater.Size = new System.Drawing.Size(415, 34);
			m_rbActivateLater.TabIndex = 11;
			m_rbActivateLater.Text = "*Activate later";
			m_rbActivateLater.UseVisualStyleBackColor = true;
			m_rbActivateLater.CheckedChanged += new System.EventHandler(this.Radio_CheckedChanged);
			// 
			// m_tbVIPSerialPart2
			// 
			m_tbVIPSerialPart2.Location = new System.Drawing.Point(78, 151);
			m_tbVIPSerialPart2.MaxLength = 4;
			m_tbVIPSerialPart2.Name = "m_tbVIPSerialPart2";
			m_tbVIPSerialPart2.Size = new System.Drawing.Size(38, 20);
			m_tbVIPSerialPart2.TabIndex = 6;
			m_tbVIPSerialPart2.Text = "0000";
			m_tbVIPSerialPart2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.VIPSerialPart2_KeyPress);
			m_tbVIPSerialPart2.TextChanged += new System.EventHandler(this.VIPSerialPart2_TextChanged);
			// 
			// m_tbVIPSerialPart3
			// 
			m_tbVIPSerialPart3.Location = new System.Drawing.Point(139, 151);
			m_tbVIPSerialPart3.MaxLength = 4;
			m_tbVIPSerialPart3.Name = "m_tbVIPSerialPart3";
			m_tbVIPSerialPart3.Size = new System.Drawing.Size(38, 20);
			m_tbVIPSerialPart3.TabIndex = 8;
			m_tbVIPSerialPart3.Text = "8888";
			m_tbVIPSerialPart3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.VIPSerialPart3_KeyPress);
			m_tbVIPSerialPart3.TextChanged += new System.EventHandler(this.VIPSerialPart3_TextChanged);
			// 
			// m_tbVIPSerialPart4
			// 
			m_tbVIPSerialPart4.Location = new System.Drawing.Point(200, 151);
			m_tbVIPSerialPart4.MaxLength = 6;
			m_tbVIPSerialPart4.Name = "m_tbVIPSerialPart4";
			m_tbVIPSerialPart4.Size = new System.Drawing.Size(48, 20);
			m_tbVIPSerialPart4.TabIndex = 10;
			m_tbVIPSerialPart4.Text = "888888";
			m_tbVIPSerialPart4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_tbVIPSerialPart4_KeyPress);
			m_tbVIPSerialPart4.TextChanged += new System.EventHandler(this.VIPSerialPart4_TextChanged);
			// 
			// m_lblDash1
			// 
			m_lblDash1.AutoSize = true;
			m_lblDash1.Location = new System.Drawing.Point(61, 154);
			m_lblDash1.Name = "m_lblDash1";
			m_lblDash1.Size = new System.Drawing.Size(10, 13);
			m_lblDash1.TabIndex = 5;
			m_lblDash1.Text = "-";
			// 
			// m_lblDash2
			// 
			m_lblDash2.AutoSize = true;
			m_lblDash2.Location = new System.Drawing.Point(122, 154);
			m_lblDash2.Name = "m_lblDash2";
			m_lblDash2.Size = new System.Drawing.Size(10, 13);
			m_lblDash2.TabIndex = 7;
			m_lblDash2.Text = "-";
			// 
			// m_lblDash3
			// 
			m_lblDash3.AutoSize = true;
			m_lblDash3.Location = new System.Drawing.Point(183, 154);
			m_lblDash3.Name = "m_lblDash3";
			m_lblDash3.Size = new System.Drawing.Size(10, 13);
			m_lblDash3.TabIndex = 9;
			m_lblDash3.Text = "-";
			// 
			// m_tbVIPSerialPart1
			// 
			m_tbVIPSerialPart1.Location = new System.Drawing.Point(30, 151);
			m_tbVIPSerialPart1.MaxLength = 2;
			m_tbVIPSerialPart1.Name = "m_tbVIPSerialPart1";
			m_tbVIPSerialPart1.Size = new System.Drawing.Size(25, 20);
			m_tbVIPSerialPart1.TabIndex = 4;
			m_tbVIPSerialPart1.Text = "00";
			m_tbVIPSerialPart1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.VIPSerialPart1_KeyPress);
			m_tbVIPSerialPart1.TextChanged += new System.EventHandler(this.VIPSerialPart1_TextChanged);
			// 
			// m_llBuyNow
			// 
			m_llBuyNow.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			m_llBuyNow.LinkArea = new System.Windows.Forms.LinkArea(89, 21);
			m_llBuyNow.Location = new System.Drawing.Point(7, 59);
			m_llBuyNow.Name = "m_llBuyNow";
			m_llBuyNow.Size = new System.Drawing.Size(420, 28);
			m_llBuyNow.TabIndex = 1;
			m_llBuyNow.TabStop = true;
			m_llBuyNow.Text = "*If this is a trial product and you do not have a product key, purchase one today" +
				" at the Alvovio Global Store.";
			m_llBuyNow.UseCompatibleTextRendering = true;
			m_llBuyNow.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.BuyNow_LinkClicked);
			// 
			// m_btnExtendTrial
			// 
			this.m_btnExtendTrial.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.m_btnExtendTrial.AutoSize = true;
			this.m_btnExtendTrial.Location = new System.Drawing.Point(7, 266);
			this.m_btnExtendTrial.Name = "m_btnExtendTrial";
			this.m_btnExtendTrial.Size = new System.Drawing.Size(95, 23);
			this.m_btnExtendTrial.TabIndex = 12;
			this.m_btnExtendTrial.Text = "** Extend Trial **";
			this.m_btnExtendTrial.UseVisualStyleBackColor = true;
			this.m_btnExtendTrial.Visible = false;
			this.m_btnExtendTrial.Click += new System.EventHandler(this.ExtendTrial_Click);
			// 
			// WizPageConsumerLicense
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.m_btnExtendTrial);
			this.Controls.Add(m_llBuyNow);
			this.Controls.Add(m_lblDash3);
			this.Controls.Add(m_lblDash2);
			this.Controls.Add(m_lblDash1);
			this.Controls.Add(m_tbVIPSerialPart4);
			this.Controls.Add(m_tbVIPSerialPart3);
			this.Controls.Add(m_tbVIPSerialPart2);
			this.Controls.Add(m_tbVIPSerialPart1);
			this.Controls.Add(m_rbActivateLater);
			this.Controls.Add(m_rbHaveKey);
			this.Controls.Add(m_lblProductKey);
			this.Controls.Add(m_lblInstructions);
			this.Name = "WizPageConsumerLicense";
			this.Size = new System.Drawing.Size(440, 300);
			this.Load += new System.EventHandler(this.WizPageConsumerLicense_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private System.Windows.Forms.Label m_lblProductKey;
		private System.Windows.Forms.Label m_lblInstructions;
		private System.Windows.Forms.RadioButton m_rbHaveKey;
		private System.Windows.Forms.RadioButton m_rbActivateLater;
		private PasteTextBox m_tbVIPSerialPart1;
		private System.Windows.Forms.TextBox m_tbVIPSerialPart2;
		private System.Windows.Forms.TextBox m_tbVIPSerialPart3;
		private System.Windows.Forms.TextBox m_tbVIPSerialPart4;
		private System.Windows.Forms.Label m_lblDash1;
		private System.Windows.Forms.Label m_lblDash2;
		private System.Windows.Forms.Label m_lblDash3;
		private System.Windows.Forms.LinkLabel m_llBuyNow;
		private System.Windows.Forms.Button m_btnExtendTrial;
	}

	/// <summary>
	/// Intercepts pasting into the first key box so that a whole dashed key fills all four boxes.
	/// </summary>
	public class PasteTextBox : System.Windows.Forms.TextBox
	{
		private const int WM_PASTE = 0x0302;
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand)]
		protected override void WndProc(ref Message m)
		{
			WizPageConsumerLicense parentWnd = this.Parent as WizPageConsumerLicense;
			// Only WM_PASTE is handled, and only when the box sits directly on the license page;
			// every other message goes to the base TextBox.
			if ( (m.Msg == WM_PASTE) && null != parentWnd )
			{
				// A non-string clipboard yields null, which falls through to the normal paste.
				string s = Clipboard.GetDataObject().GetData( typeof( string ) ) as string;
				if ( null != s && 0 < s.Length )
				{
					// Do the pasting
					s = s.Trim();
					// Exactly four pieces are distributed, e.g. "AB-1234-5678-9ABCDE" fills all
					// four boxes, and an empty piece leaves its box unchanged. Any other non-empty
					// text is dropped without pasting, because the return below applies to every
					// non-empty string. Each assignment raises TextChanged, which moves focus and
					// updates Next.
					string[] strSplit = s.Split('-');
					if( 4 == strSplit.Length )
					{
						if ( 0 < strSplit[0].Length)
							parentWnd.Part1 = strSplit[0];
						if ( 0 < strSplit[1].Length)
							parentWnd.Part2 = strSplit[1];
						if ( 0 < strSplit[2].Length)
							parentWnd.Part3 = strSplit[2];
						if ( 0 < strSplit[3].Length)
							parentWnd.Part4 = strSplit[3];
					}
					
					// Return val ignores the paste string from the base class
					return;
				}
			}
			// Pass to base class (TextBox) for default pasting
			base.WndProc( ref m );
		}
	}
}
