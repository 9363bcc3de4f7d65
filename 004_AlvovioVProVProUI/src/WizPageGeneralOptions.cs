/*
 * Conversion wizard page that edits the job's display name, whether mini-setup (SysPrep) runs, and
 * whether a VMDK disk is divided. OnLoad resets the controls, fits the layout to the agent version
 * and, when editing, reads the current job. Activate sets visibility from the destination type,
 * fills a unique default name and enables Next. The divide checkbox writes the job's span size as
 * soon as it changes, while Next writes the name and the SysPrep flag. All job data comes from the
 * parent WizardConvert's GetCurrentJob.
 */
using System;
using VProObj;

namespace Alvovio.VPro.VProUI
{
	public class WizPageGeneralOptions : Alvovio.UI.Wizards.ClassicWizardPage
	{
		/// <summary>
		/// The only nonzero span size this page writes or recognizes; 0 means the disk is not
		/// divided.
		/// </summary>
		const int SPANSIZE_2GB = 2097152;
		
		VProConnection m_Connection;
		/// <summary>
		/// Set in Activate and read by the TextChanged handler and ToString; it stays false until
		/// the page is first activated.
		/// </summary>
		bool isOneTimeConversion;
		private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label divide2GBLabel;
        private System.Windows.Forms.Label runSysPrepLabel;
        private System.Windows.Forms.Label labelDisplayName;
        private System.Windows.Forms.TextBox textBoxDisplayName;
        private System.Windows.Forms.CheckBox checkBoxDivideVmdk;
        private System.Windows.Forms.CheckBox checkBoxRunMiniSetup;
		
		public WizPageGeneralOptions(VProConnection vProConn)
		{
			InitializeComponent();
			m_Connection = vProConn;
		}

        /// <summary>
        /// Fills the controls from the existing job in the edit flow. Only a span size equal to
        /// SPANSIZE_2GB checks the divide box; missing options, 0 or any other size leave it
        /// unchecked.
        /// </summary>
        public void OnEditJob()
        {
            WizardConvert wzrdconvert = ((WizardConvert)wizardParent);
            IP2vSystemInfo p2vsysJob = wzrdconvert.GetCurrentJob();

            textBoxDisplayName.Text = p2vsysJob.RunJobDisplayText;
            checkBoxRunMiniSetup.Checked = ((IP2vSystemInfo2)p2vsysJob).SysPrep;

            IVmdkDiskOptions vmdkOptions = ((IP2vSystemInfo2)p2vsysJob).Options as IVmdkDiskOptions;
            if (vmdkOptions == null)
            {
                checkBoxDivideVmdk.Checked = false;
            }
            else if (vmdkOptions.SpanSize == 0)
            {
                checkBoxDivideVmdk.Checked = false;
            }
            else if (SPANSIZE_2GB == vmdkOptions.SpanSize)
            {
                // Setting Checked raises CheckedChanged, which writes SPANSIZE_2GB back to the job
                // through UpdateDiskOptions.
                checkBoxDivideVmdk.Checked = true;
            }
            else
            {
                checkBoxDivideVmdk.Checked = false;
            }
        }

		public override void LocalizeText()
		{
            this.checkBoxDivideVmdk.Text = Alvovio.Resources.StringTable.GetString("CB_CONVERT_SEL_DIVIDE");
			this.HeaderDescription = Alvovio.Resources.StringTable.GetString("CONVERT_GENERAL_OPTION_HDR_TEXT");
			this.HeaderTitle = Alvovio.Resources.StringTable.GetString("CONVERT_GENERAL_OPTION_HDR");
            this.checkBoxRunMiniSetup.Text = Alvovio.Resources.StringTable.GetString("CB_CONVERT_SEL_RUN_MINI_SETUP");
            this.labelDisplayName.Text = Alvovio.Resources.StringTable.GetString("LABEL_CONVERT_DISPLAY_NAME");
            this.divide2GBLabel.Text = Alvovio.Resources.StringTable.GetString("CONVERT_GENERAL_OPTION_SPLIT_DISK");
            this.runSysPrepLabel.Text = Alvovio.Resources.StringTable.GetString("CONVERT_GENERAL_OPTION_RUN_MINI_SETUP");
		}

		private void OnLoad(object sender, EventArgs e)
		{
			this.textBoxDisplayName.Text = string.Empty;
            this.checkBoxRunMiniSetup.Checked = true;
			this.checkBoxDivideVmdk.Checked = false;

            // Without the newer agent the SysPrep controls are hidden and the divide controls move
            // up into their place. Next then leaves the job's SysPrep untouched.
            if (!WizardConvert.IsAgentVersion85)
            {
                //Changing the UI related to SysPrep.                
                this.checkBoxRunMiniSetup.Visible = false;
                this.runSysPrepLabel.Visible = false;
                this.checkBoxDivideVmdk.Top = this.checkBoxRunMiniSetup.Top;
                this.divide2GBLabel.Top = this.runSysPrepLabel.Top;
            }

            if (!WizardConvert.IsCreateJob)
            {
                // 'Edit job' flow
                this.OnEditJob();
            }
		}

		public override void Activate()
		{
			try
			{
				// Next starts disabled and is re-enabled at the end of Activate by a direct call
				// to the TextChanged handler.
				EnableNextButton(false);

				WizardConvert wzrdconvert = ((WizardConvert)wizardParent);
                IP2vSystemInfo p2vsysJob = wzrdconvert.GetCurrentJob();
                IP2vSystemInfo2 p2vsysJob2 = p2vsysJob as IP2vSystemInfo2;
                IVmdkDiskOptions vmdkOptions = p2vsysJob2.Options as IVmdkDiskOptions; 

                // The divide option is offered only for VMDK destinations, and not for the vSphere
                // targets listed.
                if (p2vsysJob.DestinationConversionType == eP2V_CONVERSION_TYPES.P2V_CONVERSION_VMDK)
                {
                    if ((vmdkOptions.TargetProduct == eVMDK_TARGET_OPTIONS.VMDK_TARGET_VSPHERE_4) ||
                        (vmdkOptions.TargetProduct == eVMDK_TARGET_OPTIONS.VMDK_TARGET_VSPHERE_5) ||
                        (vmdkOptions.TargetProduct == eVMDK_TARGET_OPTIONS.VMDK_TARGET_VSPHERE_5_1))
                    {
                        // If the box was checked, unchecking raises CheckedChanged, so
                        // UpdateDiskOptions resets the job's span size to 0.
                        checkBoxDivideVmdk.Checked = false;
                        checkBoxDivideVmdk.Visible = false;
                        divide2GBLabel.Visible = false;
                    }
                    else
                    {
                        divide2GBLabel.Visible = true;
                        checkBoxDivideVmdk.Visible = true;
                    }
                }
                else
                {
                    checkBoxDivideVmdk.Visible = false;
                    divide2GBLabel.Visible = false;
                }
			}
			catch (Exception ex)
			{
				// An error here is logged and shown, and Activate still goes on to the naming and
				// visibility steps.
				System.Diagnostics.Trace.WriteLine(ex);
				Result ret = new Result("ERR_GENERIC");
				VProUtils.ShowErrorMessage(Handle, ParentForm.Text, ret, ex.Message, VProUtils.MessageFlags.Error);
			}

			// A one-time conversion is a new job that is not scheduled; its name box is hidden
			// below.
			isOneTimeConversion = WizardConvert.IsCreateJob && !WizardConvert.IsScheduleP2VJob;

			// Default job name should be "<computername>" when there are no same name conversion jobs, "<computername> (number)" otherwise.
			if (!isOneTimeConversion && string.IsNullOrEmpty(this.textBoxDisplayName.Text.Trim()))
			{
				// Only an empty name is replaced, so a name typed earlier or loaded in the edit
				// flow survives repeated activation.
				string strCandidateName = Alvovio.Resources.StringTable.Format("DEFAULT_CONVERSION_JOB_NAME", m_Connection.ComputerName); //Add like 'MyComputerName'
				string strCandidateNameTemplate = strCandidateName + " ({0})"; //Add like 'MyComputerName (xx)'
				bool isVaildCandidateName = true;
				int i = 1;

				System.Collections.Generic.List<IP2vSystemInfo> list = m_Connection.GetConversionJobs();
				// With no job list, the base name is used without checking for duplicates.
				if (list != null)
				{
					// The candidate is compared case-insensitively with every job's display text,
					// and on a match the next number is tried. Example: jobs "PC1" and "pc1 (2)"
					// make the loop try "PC1", then "PC1 (2)", and settle on "PC1 (3)". Suffixes
					// start at 2 because i is incremented before formatting.
					while (isVaildCandidateName)
					{
						isVaildCandidateName = false;

						foreach (IP2vSystemInfo item in list)
						{
							if (string.Compare(strCandidateName, item.RunJobDisplayText, true) == 0)
							{
								isVaildCandidateName = true;
								break;
							}
						}

						if (isVaildCandidateName)
						{
							i++;
							strCandidateName = string.Format(strCandidateNameTemplate, i);
						}
					}
				}

				this.textBoxDisplayName.Text = strCandidateName;
			}

			#region one-time conversion job specific ui changes.
			if (isOneTimeConversion)
			{
				labelDisplayName.Visible = false;
				textBoxDisplayName.Visible = false;

				// add "one-time" to the end of the display name in the case it will be effective.
				string strCandidateName = Alvovio.Resources.StringTable.Format("DEFAULT_CONVERSION_JOB_NAME", m_Connection.ComputerName);
				// The hidden box still gets the name plus the one-time label on every activation,
				// and Next writes it to the job.
				textBoxDisplayName.Text = strCandidateName + string.Format(" ({0})", Alvovio.Resources.StringTable.GetString("LABEL_ONETIME_CONVERSION_TITLE"));
			}
			else
			{
				labelDisplayName.Visible = true;
				textBoxDisplayName.Visible = true;
			}
			#endregion

			//Enable/disable next button.
			textBoxDisplayName_TextChanged(this, EventArgs.Empty);
			
			if (isOneTimeConversion)
			{
				checkBoxRunMiniSetup.Focus();
			}
			else
			{
				textBoxDisplayName.Focus();
			}
		}

		public override bool Next()
		{	
			base.Next();
			
			// An empty name blocks Next only for a scheduled job; the name is stored trimmed.
			if (WizardConvert.IsScheduleP2VJob && String.Compare(this.textBoxDisplayName.Text.Trim(), String.Empty) == 0)
			{
				Alvovio.UI.Forms.AlertDialog.Show(Alvovio.Resources.StringTable.GetString("ERR_INVALID_NAME"), ParentForm.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
				return false;
			}

			WizardConvert wzrdconvert = ((WizardConvert)wizardParent);			
			IP2vSystemInfo p2vsysJob = wzrdconvert.GetCurrentJob();

			p2vsysJob.RunJobDisplayText = this.textBoxDisplayName.Text.Trim();
			// SysPrep is written only for the newer agent, matching the checkbox that OnLoad hides
			// otherwise.
			if (WizardConvert.IsAgentVersion85)
			{
				((IP2vSystemInfo2)p2vsysJob).SysPrep = checkBoxRunMiniSetup.Checked;
			}

			return true;
		}

		/// <summary>
		/// Builds the summary from the job's stored values rather than the controls. It gives a
		/// header, then the display name unless the conversion is one-time, the SysPrep marker for
		/// the newer agent and the divide marker for VMDK destinations. [X] marks a set option.
		/// </summary>
		public override string ToString()
		{
            WizardConvert wzrdconvert = ((WizardConvert)wizardParent);
            IP2vSystemInfo p2vsysJob = wzrdconvert.GetCurrentJob();
            IP2vSystemInfo2 p2vsysJob2 = p2vsysJob as IP2vSystemInfo2;
            
			if (p2vsysJob == null)
			{
				return string.Empty;
			}
			else
			{
				string runsysprep = "[  ]";
				string divide2GB = "[  ]";

                if (p2vsysJob2.SysPrep)
                {
                    runsysprep = "[X]";
                }

                IVmdkDiskOptions vmdkOptions = p2vsysJob2.Options as IVmdkDiskOptions;
                if (vmdkOptions != null && vmdkOptions.SpanSize == SPANSIZE_2GB)
				{
					divide2GB = "[X]";
				}

				System.Text.StringBuilder desc = new System.Text.StringBuilder();
				desc.AppendLine(Alvovio.Resources.StringTable.GetString("MSG_CONVERT_GENERAL_OPTION"));
                if (!isOneTimeConversion)
                {
                    desc.AppendLine("\t" + Alvovio.Resources.StringTable.GetString("MSG_CONVERT_DISPLAY_NAME") + " " + p2vsysJob.RunJobDisplayText);
                }

                if (WizardConvert.IsAgentVersion85)
                {
                    desc.AppendLine("\t" + runsysprep + " " + Alvovio.Resources.StringTable.GetString("MSG_CONVERT_SEL_RUNSYSPREP"));
                }

                if (p2vsysJob.DestinationConversionType == eP2V_CONVERSION_TYPES.P2V_CONVERSION_VMDK)
				{
					desc.AppendLine("\t" + divide2GB + " " + Alvovio.Resources.StringTable.GetString("MSG_CONVERT_SEL_DIVIDE"));
				}

				return desc.ToString();
			}
		}

		/// <summary>
		/// A one-time conversion always allows Next, since its name box is hidden.
		/// </summary>
		private void textBoxDisplayName_TextChanged(object sender, EventArgs e)
		{
			//Enable/disable next button.
			if (this.textBoxDisplayName.Text.Trim().Length == 0 && !isOneTimeConversion) 
			{
				this.EnableNextButton(false);
				return;
			}
			else
			{
				this.EnableNextButton(true);
			}
		}

		/// <summary>
		/// The span size changes on the job as soon as the box is toggled, not when Next is
		/// pressed. Any error is shown in an alert.
		/// </summary>
		private void checkBoxDivideVmdk_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				this.UpdateDiskOptions();
			}
			catch (Exception ex)
			{
                Alvovio.UI.Forms.AlertDialog.Show(ex.ToString());
			}
		}

		private void UpdateDiskOptions()
		{
			WizardConvert wzrdconvert = ((WizardConvert)wizardParent);
            IP2vSystemInfo p2vsysJob = wzrdconvert.GetCurrentJob();
            IP2vSystemInfo2 p2vsysJob2 = p2vsysJob as IP2vSystemInfo2;
            IVmdkDiskOptions vmdkOptions = p2vsysJob2.Options as IVmdkDiskOptions;
			// Destinations whose options are not IVmdkDiskOptions are left unchanged.
			if (vmdkOptions == null)
			{
				return;
			}

			// A checked but disabled box still writes 0.
			if (checkBoxDivideVmdk.Checked && checkBoxDivideVmdk.Enabled)
			{
                vmdkOptions.SpanSize = SPANSIZE_2GB;
			}
			else
			{
                vmdkOptions.SpanSize = 0;
			}
		}

		/// <summary>
		/// As on the archive source page, EnableButtonNext is always set, but the buttons refresh
		/// only when the parent form's direct base class is VProWizard.
		/// </summary>
		private void EnableNextButton(bool enable)
		{
			if (ParentForm != null)
			{
				EnableButtonNext = enable;

				Type type = ParentForm.GetType(); //VProWizard
				if (type.BaseType.FullName.CompareTo(typeof(VProWizard).FullName) == 0)
				{
					((Alvovio.UI.Wizards.ClassicWizard)ParentForm).UpdatePageButtons();
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if( components != null )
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizPageGeneralOptions));
            this.divide2GBLabel = new System.Windows.Forms.Label();
            this.runSysPrepLabel = new System.Windows.Forms.Label();
            this.labelDisplayName = new System.Windows.Forms.Label();
            this.textBoxDisplayName = new System.Windows.Forms.TextBox();
            this.checkBoxDivideVmdk = new System.Windows.Forms.CheckBox();
            this.checkBoxRunMiniSetup = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // divide2GBLabel
            // 
            this.divide2GBLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.divide2GBLabel.Location = new System.Drawing.Point(34, 187);
            this.divide2GBLabel.Name = "divide2GBLabel";
            this.divide2GBLabel.Size = new System.Drawing.Size(610, 47);
            this.divide2GBLabel.TabIndex = 12;
            this.divide2GBLabel.Text = "*Check this option if your virtual disk is stored on a file system that does not" +
                " support files larger than 2 GB. \r\nThis option is a VMware-specific string.";
            // 
            // runSysPrepLabel
            // 
            this.runSysPrepLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.runSysPrepLabel.Location = new System.Drawing.Point(34, 92);
            this.runSysPrepLabel.Name = "runSysPrepLabel";
            this.runSysPrepLabel.Size = new System.Drawing.Size(610, 71);
            this.runSysPrepLabel.TabIndex = 11;
            this.runSysPrepLabel.Text = resources.GetString("runSysPrepLabel.Text");
            // 
            // labelDisplayName
            // 
            this.labelDisplayName.AutoSize = true;
            this.labelDisplayName.Location = new System.Drawing.Point(15, 15);
            this.labelDisplayName.Name = "labelDisplayName";
            this.labelDisplayName.Size = new System.Drawing.Size(76, 13);
            this.labelDisplayName.TabIndex = 7;
            this.labelDisplayName.Text = "*Display &Name";
            // 
            // textBoxDisplayName
            // 
            this.textBoxDisplayName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxDisplayName.Location = new System.Drawing.Point(18, 32);
            this.textBoxDisplayName.MaxLength = 255;
            this.textBoxDisplayName.Name = "textBoxDisplayName";
            this.textBoxDisplayName.Size = new System.Drawing.Size(628, 20);
            this.textBoxDisplayName.TabIndex = 8;
            this.textBoxDisplayName.TextChanged += new System.EventHandler(this.textBoxDisplayName_TextChanged);
            // 
            // checkBoxDivideVmdk
            // 
            this.checkBoxDivideVmdk.AutoSize = true;
            this.checkBoxDivideVmdk.Location = new System.Drawing.Point(18, 166);
            this.checkBoxDivideVmdk.Name = "checkBoxDivideVmdk";
            this.checkBoxDivideVmdk.Size = new System.Drawing.Size(125, 17);
            this.checkBoxDivideVmdk.TabIndex = 10;
            this.checkBoxDivideVmdk.Text = "*&Divide into 2GB files";
            this.checkBoxDivideVmdk.UseVisualStyleBackColor = true;
            this.checkBoxDivideVmdk.CheckedChanged += new System.EventHandler(this.checkBoxDivideVmdk_CheckedChanged);
            // 
            // checkBoxRunMiniSetup
            // 
            this.checkBoxRunMiniSetup.AutoSize = true;
            this.checkBoxRunMiniSetup.Location = new System.Drawing.Point(18, 71);
            this.checkBoxRunMiniSetup.Name = "checkBoxRunMiniSetup";
            this.checkBoxRunMiniSetup.Size = new System.Drawing.Size(103, 17);
            this.checkBoxRunMiniSetup.TabIndex = 9;
            this.checkBoxRunMiniSetup.Text = "*&Run Mini-Setup";
            this.checkBoxRunMiniSetup.UseVisualStyleBackColor = true;
            // 
            // WizPageGeneralOptions
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.textBoxDisplayName);
            this.Controls.Add(this.labelDisplayName);
            this.Controls.Add(this.divide2GBLabel);
            this.Controls.Add(this.runSysPrepLabel);
            this.Controls.Add(this.checkBoxDivideVmdk);
            this.Controls.Add(this.checkBoxRunMiniSetup);
            this.HeaderDescription = "*Enter the destination type and filename for the conversion.";
            this.HeaderTitle = "*Destination Type and Filename ";
            this.Name = "WizPageGeneralOptions";
            this.Size = new System.Drawing.Size(664, 350);
            this.Load += new System.EventHandler(this.OnLoad);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
