/*
 * Builds the options dialog for one connection by adding property pages in a fixed order. Some
 * pages are added only when the connection's licensing abilities allow them, when the connection
 * is the local computer, or when the protector reports SNMP traps enabled. The constructor stores
 * the connection, its protector and the host name, and LocalizeText later puts the host into the
 * window title. Failures while building pages are shown in a message box, and pages added before
 * the failure stay in the dialog.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Alvovio.UI.Controls;
using Alvovio.UI.Forms;
using VProAuto;

namespace Alvovio.VPro.VProUI
{
	public class RADOptions : RandomAccessDialog
	{
		string host;
		protected VProConnection m_Connection;
		VProAuto.IProtectorAuto protector;
		private System.ComponentModel.IContainer components;



		public RADOptions(VProConnection vProConn, string host)
		{
			InitializeComponent();
			this.m_Connection = vProConn;
			// With no connection the protector stays null, so the interface casts below fail and
			// their pages or checks are skipped by the empty catches.
			if (vProConn != null)
			{
				this.protector = vProConn.Protector;
			}
			this.host = host;

			// Anything not caught inside ends page building here: a missing permission gets the
			// no-permissions message, and any other exception gets the agent properties error.
			try
			{
				AddPage(new RADPageOptionsGeneral(this, this.m_Connection));
				AddPage(new RADPageOptionsPerf(this.m_Connection));

				VProAuto.IProtectorAuto2 Protector2;
				// The value read is discarded. The read only lets an UnauthorizedAccessException
				// reach the message below. Any other failure, such as the protector not
				// implementing IProtectorAuto2, is ignored and building continues.
				try
				{
					Protector2 = (VProAuto.IProtectorAuto2)(this.protector);
					int ret = Protector2.TrayVisibility;
				}
				catch (UnauthorizedAccessException exp)
				{
					Result result = new Result("MSG_NO_PERMISSIONS");
					VProUtils.ShowErrorMessage(this.Handle,
						Alvovio.Resources.StringTable.GetString("TITLE_ERROR"),
						result, exp.Message,
						VProUtils.MessageFlags.Error);
				}
				catch
				{ }

				VProAuto.IProtectorAuto4 Protector4;
				// Same check against IProtectorAuto4. Reading MissedBackupVisibility only serves
				// to report missing permissions before the tray page is added.
				try
				{
					Protector4 = (VProAuto.IProtectorAuto4)(this.protector);
					int ret = Protector4.MissedBackupVisibility;
				}
				catch (UnauthorizedAccessException exp)
				{
					Result result = new Result("MSG_NO_PERMISSIONS");
					VProUtils.ShowErrorMessage(this.Handle,
						Alvovio.Resources.StringTable.GetString("TITLE_ERROR"),
						result, exp.Message,
						VProUtils.MessageFlags.Error);
				}
				catch
				{ }

				AddPage(new RADPageOptionsTray(this.m_Connection));

				// Add ExtGroups Page only in IndSafe. Ignore if require.
				bool bIsIndSafe = (new LicensingAbilities(m_Connection)).
					IsFileAndFolderBackupEnabled;
				if (bIsIndSafe)
				{
					// The extension groups page needs a non-null connection on the local computer
					// and a GetExtensionGroups call that does not throw. Any exception here skips
					// the page without a message.
					try
					{
						if (m_Connection != null)
						{
							if (m_Connection.IsLocalComputer)
							{
								object objExts = ProtectorUtils.GetExtensionGroups(protector);
								AddPage(new RADPageOptionsExtGroups(this.m_Connection));
							}
						}
					}
					catch
					{ }
				}

				// Each licensing check builds a new LicensingAbilities for the same connection.
				bool bIsGoogleDesktopEnabled = (new LicensingAbilities(m_Connection)).
					IsGoogleDesktopEnabled;
				if (bIsGoogleDesktopEnabled)
				{
					if (m_Connection.IsLocalComputer)
					{
						AddPage(new RADPageOptionsGooglePlugin(this.m_Connection));
					}
				}

				AddPage(new RADPageOptionsExternalDrives(this.m_Connection));

				//show the page only if the license is valid
				bool bIsOffsiteCopyEnabled = (new LicensingAbilities(m_Connection)).IsOffsiteCopyEnabled;
				if (bIsOffsiteCopyEnabled)
				{
					AddPage(new RADPageOptionsFtp(this, this.m_Connection));
				}
				AddPage(new RADPageOptionsNotLog(this.m_Connection));
				AddPage(new RADPageOptionsNotEvt(this.m_Connection));
				AddPage(new RADPageOptionsNotSMTP(this.m_Connection));
				// The SNMP page appears only when the protector casts to IProtectorAuto2 and
				// reports SNMP traps enabled. Any exception skips it silently.
				try
				{
					VProAuto.IProtectorAuto2 temp =(VProAuto.IProtectorAuto2)protector;
					if (temp.IsSNMPTrapEnabled())
					{
						AddPage(new RADPageOptionsNotSNMP(this.m_Connection));
					}
				}
				catch
				{}
			}
			catch (UnauthorizedAccessException ex)
			{
				Result result = new Result("MSG_NO_PERMISSIONS");
				VProUtils.ShowErrorMessage(this.Handle, Alvovio.Resources.StringTable.GetString("TITLE_ERROR"),
					result, ex.Message,
					VProUtils.MessageFlags.Error);
			}
			catch (Exception ex)
			{
				VProUtils.ShowErrorMessage(this.Handle, this.Text,
					Alvovio.Resources.StringTable.GetString("ERR_AGENT_PROPERTIES"),
					ex.Message,
					VProUtils.MessageFlags.Error);
			}
		}

		public override void LocalizeText()
		{
			base.LocalizeText();
			// The localized title and the host are joined with nothing between them, so any
			// separator must be part of the string table entry.
			this.Text = Alvovio.Resources.StringTable.GetString("TITLE_OPTIONS") + host;
			this.FinishButtonText = Alvovio.Resources.StringTable.GetString("BUTTON_OK");
		}

		private void RADOptions_Load(object sender, EventArgs e)
		{
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// RADOptions
			// 
			this.ClientSize = new System.Drawing.Size(632, 496);
			this.ContentPanelMinWidth = 300;
			this.MinimumSize = new System.Drawing.Size(640, 530);
			this.Name = "RADOptions";
			this.ShowApplyButton = true;
			this.ShowCancelButton = true;
			this.Load += new System.EventHandler(this.RADOptions_Load);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
