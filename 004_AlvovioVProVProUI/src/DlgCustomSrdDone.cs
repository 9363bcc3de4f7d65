/*
 * Shows the last page after a custom recovery disk is created (or, when IsCreatingRecoveryDisk is
 * false, after a LOR setup) and offers to test it by rebooting. The constructor sets
 * settings-driven text through LoadStrings, then fills a read-only box with one line per driver
 * that failed injection or DDB copy. That box starts hidden, and a link toggles it, resizing the
 * form each time. Yes asks for confirmation and reboots on a Yes answer, No may show a USB eject
 * notice, and both then close the dialog.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Alvovio.VPro;
using Alvovio.Resources;
using Alvovio.UI.Forms;
using Org.Mentalis.Utilities;

namespace Alvovio.VPro.VProUI
{	
	/// <summary>
	/// Summary description for DlgCustomSrdDone.
	/// </summary>
	public partial class DlgCustomSrdDone : BaseDialog
	{
		/// <summary>
		/// Read by LoadStrings and by both button handlers to pick texts and actions, so it must be
		/// set before LoadStrings runs.
		/// </summary>
		ModifiableSrdSettings m_wizardSettings;

		private System.ComponentModel.IContainer components;

        private Alvovio.UI.Controls.SymButton m_btnYes;
		private System.Windows.Forms.Label m_lblTestRecoveryEnvironment;
		private Alvovio.UI.Controls.SymButton m_btnNo;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label m_lblSuccessfulFinish;
		private System.Windows.Forms.Label m_lblTestRecoveryEnvironmentNow;
        private System.Windows.Forms.TextBox m_txtBox_errors;
        private System.Windows.Forms.LinkLabel m_llblErrors;

		

		/// <summary>
		/// Left empty because all text is set once by LoadStrings, which the constructor calls.
		/// </summary>
		public override void LocalizeText()
		{
		}
		
		private void LoadStrings(string title)
		{
			// Set the title
			this.Text = title;

			// Load common text
			m_btnYes.Text = StringTable.GetString("BUTTON_YES");
			m_btnNo.Text = StringTable.GetString("BUTTON_NO");

            // The designer lays the error box out as visible, so this first call hides it and
            // shrinks the form by the box's designed height of 123.
            SetErrorsAndWarningVisibility(false);

			if(m_wizardSettings.IsCreatingRecoveryDisk)
			{
				m_lblSuccessfulFinish.Text = StringTable.GetString("UIM_CREATE_CUSTOM_SRD_CD_FINISHED");
				m_lblTestRecoveryEnvironment.Text = StringTable.GetString("UIM_TEST_CUSTOM_SRD");
				
				// With neither CD nor USB chosen, only an ISO file is written. The dialog then
				// names that file, turns No into an OK button and hides Yes, so m_btnYes_Click is
				// never reached in that case.
				if(m_wizardSettings.WritableDeviceOptions.IsWritingToCd || m_wizardSettings.WritableDeviceOptions.IsWritingToUSB)
				{
					m_lblTestRecoveryEnvironmentNow.Text = StringTable.GetString("UIM_TEST_CUSTOM_SRD_NOW");
				}
				else // Writing ISO image only
				{
					m_lblTestRecoveryEnvironmentNow.Text = StringTable.Format("UIM_TEST_CUSTOM_SRD_ISO_NOW", m_wizardSettings.WritableDeviceOptions.IsoName);
					
					m_btnNo.Text = StringTable.GetString("BUTTON_OK");
					m_btnYes.Hide();
				}
			}
			else
			{
				m_lblSuccessfulFinish.Text = StringTable.GetString("UIM_SETUP_LOR_FINISHED");
				m_lblTestRecoveryEnvironment.Text = StringTable.GetString("UIM_TEST_LOR");
				m_lblTestRecoveryEnvironmentNow.Text = StringTable.GetString("UIM_TEST_LOR_NOW");
			}	
		}
		
		/// <summary>
		/// Each call moves Height by the error box height, so calls must flip the current state
		/// rather than repeat it. A height H becomes H-123 on hide and H again on show. The link
		/// handler keeps this pairing by passing the negation of Visible.
		/// </summary>
		private void SetErrorsAndWarningVisibility(bool show)
		{
			if(!show)
			{
				this.m_txtBox_errors.Visible = false;
				this.Height = this.Height - m_txtBox_errors.Height;
				this.m_llblErrors.Text = StringTable.GetString("LABEL_SHOW_ERRORS_AND_WARNINGS");
			}
			else
			{
				this.Height = this.Height + m_txtBox_errors.Height;
				this.m_llblErrors.Text = StringTable.GetString("LABEL_HIDE_ERRORS_AND_WARNINGS");
				this.m_txtBox_errors.Visible = true;
			}
		}
		
		#region Constructor
		
		public DlgCustomSrdDone(string title, ModifiableSrdSettings settings, List<DriverItem> injectionFailedDriverList, List<DriverItem> copyDDBFailedDriverList)
		{
			InitializeComponent();

			m_wizardSettings = settings;
			
			LoadStrings(title);

            // Add error and warnings
            if (injectionFailedDriverList != null && copyDDBFailedDriverList != null)
            {
                // If either list is null nothing is written. If both are empty, the single
                // LABEL_SELECT_NONE string is written in place of driver lines.
                if (injectionFailedDriverList.Count == 0 && copyDDBFailedDriverList.Count == 0)
                {
                    m_txtBox_errors.AppendText(Alvovio.Resources.StringTable.GetString("LABEL_SELECT_NONE"));
                }

                // Each entry with a non-null Item adds one line "name (version) - message", using
                // sDescription as the name or sInfFileName when that is empty. For example,
                // sInfFileName "net.inf" with version "2.1" gives "net.inf (2.1) - " followed by
                // the injection-failed text. Entries whose Item is null are skipped.
                foreach (DriverItem item in injectionFailedDriverList)
                {
                    if (item.Item != null)
                    {
                        if (String.IsNullOrEmpty(item.Item.sDescription))
                        {
                            m_txtBox_errors.AppendText(String.Format("{0} ({1}) - {2}{3}", item.Item.sInfFileName,
                                item.Item.sVersion, StringTable.GetString("UIM_DRIVER_INJECTION_FAILED"),
                                Environment.NewLine));
                        }
                        else
                        {
                            m_txtBox_errors.AppendText(String.Format("{0} ({1}) - {2}{3}", item.Item.sDescription,
                                item.Item.sVersion, StringTable.GetString("UIM_DRIVER_INJECTION_FAILED"),
                                Environment.NewLine));
                        }
                    }
                }

                // Same line format as the injection list, but with the DDB-failed message.
                foreach (DriverItem item in copyDDBFailedDriverList)
                {
                    if (item.Item != null)
                    {
                        if (String.IsNullOrEmpty(item.Item.sDescription))
                        {
                            m_txtBox_errors.AppendText(String.Format("{0} ({1}) - {2}{3}", item.Item.sInfFileName,
                                item.Item.sVersion, StringTable.GetString("UIM_DRIVER_DDB_FAILED"),
                                Environment.NewLine));
                        }
                        else
                        {
                            m_txtBox_errors.AppendText(String.Format("{0} ({1}) - {2}{3}", item.Item.sDescription,
                                item.Item.sVersion, StringTable.GetString("UIM_DRIVER_DDB_FAILED"),
                                Environment.NewLine));
                        }
                    }
                }
            }

            // A read-only TextBox paints with the control background by default; white makes it
            // read as a normal text area.
            m_txtBox_errors.BackColor = System.Drawing.Color.White;
			
			this.BringToFront();
		}
		#endregion

		private void m_btnYes_Click(object sender, EventArgs e)
		{
			string qsMessage = String.Empty;
						
			string qsTitle = String.Empty;

			if(m_wizardSettings.IsCreatingRecoveryDisk)
			{
				qsTitle = StringTable.GetString("TITLE_CUSTOM_SRD_TEST");
				// In recovery-disk mode Yes is visible only for CD or USB targets, so any case
				// that is not CD gets the USB reboot question.
				if(m_wizardSettings.WritableDeviceOptions.IsWritingToCd)
				{
					qsMessage = StringTable.GetString("QUES_REBOOT_TO_CUSTOM_SRD_NOW");
				}
				else
				{
					qsMessage = StringTable.GetString("QUES_REBOOT_TO_CUSTOM_SRD_USB_NOW");
				}
			}
			else
			{
				qsTitle = StringTable.GetString("TITLE_LOR_TEST");
				qsMessage = StringTable.Format("QUES_REBOOT_TO_LOR_NOW", m_wizardSettings.BootMenuOptions.BootMenuText);
			}

			// To present a good UI, hide the current window before loading the ReBootTo form
			Hide();
			
			// ExitWindows with RestartOptions.Reboot restarts the machine, and only a Yes answer
			// requests it. On No the dialog simply closes.
			if (DialogResult.Yes == AlertDialog.Show(this, qsMessage, qsTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
			{	
				//No undo after reboot
				WindowsController.ExitWindows(RestartOptions.Reboot, false);
			}

			this.Close();
		}

		private void m_btnNo_Click(object sender, EventArgs e)
		{
			// Only USB targets get the eject notice. The form is hidden first so the notice
			// appears on its own, and the dialog closes in either case.
			if(m_wizardSettings.WritableDeviceOptions.IsWritingToUSB)
			{
				this.Hide();
				AlertDialog.Show(this, StringTable.GetString("UIM_TEST_CUSTOM_SRD_EJECT_USB"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			this.Close();
		}

        private void m_llblErrors_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Passing the negation of the current visibility keeps each height change paired with
            // the box's real state.
            SetErrorsAndWarningVisibility(!m_txtBox_errors.Visible);
        }
	}
}
