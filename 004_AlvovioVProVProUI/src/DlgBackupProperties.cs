/*
 * Shows a read-only properties dialog for either an ImageJob or an IP2vSystemInfo conversion job,
 * depending on which constructor built it. Each constructor builds the controls and stores the
 * connection plus one job. LocalizeText replaces the placeholder texts and aligns the name and
 * type rows. When the form loads, DisplayPropertiesDetails picks the image-job path or the
 * conversion path; that path fills the name, type, icon and a multi-line summary box, and any
 * exception it throws is shown in an alert. For conversion jobs the summary is assembled from
 * several StringBuilders in a fixed section order.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Alvovio.Resources;
using Alvovio.UI.Controls;
using Alvovio.UI.Forms;

using Alvovio.VPro.VProUI.Properties;

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// Each constructor sets only one of m_ImageJob and p2vJob and leaves the other null, so the
	/// null checks in LocalizeText and DisplayPropertiesDetails decide which view is built.
	/// </summary>
	public class DlgBackupProperties : BaseDialog
	{
		private IContainer components;
		private TabControl m_TabControl;
		private SymButton m_CloseButton;
		private TabPage m_tpGeneral;
		private TextBox m_lNameValue;
		private Label m_lName;
		private Label m_lTypeValue;
		private TextBox m_tbSummary;
		private Label m_lType;
		private PictureBox m_pb;
		/// <summary>
		/// Passed to the summary helpers, compared against the job's computer name, and used to
		/// look up volumes by drive letter.
		/// </summary>
		private VProConnection m_Connection;
        private VProObj.ImageJob m_ImageJob;
        /// <summary>
        /// Also read as IP2vSystemInfo2 in DisplayP2vJob for options, volumes, sysprep and schedule
        /// data.
        /// </summary>
        private VProObj.IP2vSystemInfo p2vJob;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Texts starting with '*' are placeholders that LocalizeText and the display methods
		/// overwrite. The Close button is both AcceptButton and CancelButton and returns
		/// DialogResult.Cancel, so Enter and Escape both close the dialog.
		/// </summary>
		private void InitializeComponent()
		{
            this.m_TabControl = new System.Windows.Forms.TabControl();
            this.m_tpGeneral = new System.Windows.Forms.TabPage();
            this.m_lNameValue = new System.Windows.Forms.TextBox();
            this.m_lName = new System.Windows.Forms.Label();
            this.m_lTypeValue = new System.Windows.Forms.Label();
            this.m_tbSummary = new System.Windows.Forms.TextBox();
            this.m_lType = new System.Windows.Forms.Label();
            this.m_pb = new System.Windows.Forms.PictureBox();
            this.m_CloseButton = new Alvovio.UI.Controls.SymButton();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.m_TabControl.SuspendLayout();
            this.m_tpGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pb)).BeginInit();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.m_CloseButton);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 372);
            this.BaseButtonBar.Size = new System.Drawing.Size(422, 40);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_TabControl);
            this.ContentArea.Size = new System.Drawing.Size(422, 372);
            // 
            // m_TabControl
            // 
            this.m_TabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_TabControl.Controls.Add(this.m_tpGeneral);
            this.m_TabControl.Location = new System.Drawing.Point(7, 8);
            this.m_TabControl.Name = "m_TabControl";
            this.m_TabControl.SelectedIndex = 0;
            this.m_TabControl.Size = new System.Drawing.Size(408, 355);
            this.m_TabControl.TabIndex = 0;
            // 
            // m_tpGeneral
            // 
            this.m_tpGeneral.BackColor = System.Drawing.SystemColors.Window;
            this.m_tpGeneral.Controls.Add(this.m_lNameValue);
            this.m_tpGeneral.Controls.Add(this.m_lName);
            this.m_tpGeneral.Controls.Add(this.m_lTypeValue);
            this.m_tpGeneral.Controls.Add(this.m_tbSummary);
            this.m_tpGeneral.Controls.Add(this.m_lType);
            this.m_tpGeneral.Controls.Add(this.m_pb);
            this.m_tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.m_tpGeneral.Name = "m_tpGeneral";
            this.m_tpGeneral.Size = new System.Drawing.Size(400, 329);
            this.m_tpGeneral.TabIndex = 0;
            this.m_tpGeneral.Text = "*General";
            // 
            // m_lNameValue
            // 
            this.m_lNameValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lNameValue.BackColor = System.Drawing.SystemColors.Window;
            this.m_lNameValue.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_lNameValue.Location = new System.Drawing.Point(147, 7);
            this.m_lNameValue.Name = "m_lNameValue";
            this.m_lNameValue.ReadOnly = true;
            this.m_lNameValue.Size = new System.Drawing.Size(245, 13);
            this.m_lNameValue.TabIndex = 1;
            this.m_lNameValue.Text = "*{0}";
            // 
            // m_lName
            // 
            this.m_lName.AutoSize = true;
            this.m_lName.Location = new System.Drawing.Point(63, 7);
            this.m_lName.Name = "m_lName";
            this.m_lName.Size = new System.Drawing.Size(42, 13);
            this.m_lName.TabIndex = 0;
            this.m_lName.Text = "*Name:";
            // 
            // m_lTypeValue
            // 
            this.m_lTypeValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lTypeValue.Location = new System.Drawing.Point(147, 35);
            this.m_lTypeValue.Name = "m_lTypeValue";
            this.m_lTypeValue.Size = new System.Drawing.Size(245, 23);
            this.m_lTypeValue.TabIndex = 3;
            this.m_lTypeValue.Text = "*{0}";
            this.m_lTypeValue.UseMnemonic = false;
            // 
            // m_tbSummary
            // 
            this.m_tbSummary.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbSummary.BackColor = System.Drawing.SystemColors.Window;
            this.m_tbSummary.Location = new System.Drawing.Point(63, 63);
            this.m_tbSummary.Multiline = true;
            this.m_tbSummary.Name = "m_tbSummary";
            this.m_tbSummary.ReadOnly = true;
            this.m_tbSummary.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.m_tbSummary.Size = new System.Drawing.Size(329, 253);
            this.m_tbSummary.TabIndex = 4;
            this.m_tbSummary.Text = "*Image Files";
            this.m_tbSummary.WordWrap = false;
            // 
            // m_lType
            // 
            this.m_lType.AutoSize = true;
            this.m_lType.Location = new System.Drawing.Point(63, 35);
            this.m_lType.Name = "m_lType";
            this.m_lType.Size = new System.Drawing.Size(38, 13);
            this.m_lType.TabIndex = 2;
            this.m_lType.Text = "*Type:";
            // 
            // m_pb
            // 
            this.m_pb.Image = global::Alvovio.VPro.VProUI.Properties.Resources.my_computer_48x48;
            this.m_pb.Location = new System.Drawing.Point(7, 7);
            this.m_pb.Name = "m_pb";
            this.m_pb.Size = new System.Drawing.Size(48, 48);
            this.m_pb.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.m_pb.TabIndex = 0;
            this.m_pb.TabStop = false;
            // 
            // m_CloseButton
            // 
            this.m_CloseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_CloseButton, true);
            this.m_CloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_CloseButton.Location = new System.Drawing.Point(341, 9);
            this.m_CloseButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_CloseButton.Name = "m_CloseButton";
            this.m_CloseButton.Size = new System.Drawing.Size(75, 23);
            this.m_CloseButton.TabIndex = 3;
            this.m_CloseButton.Text = "*Close";
            this.m_CloseButton.UseVisualStyleBackColor = false;
            // 
            // DlgBackupProperties
            // 
            this.AcceptButton = this.m_CloseButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.m_CloseButton;
            this.ClientSize = new System.Drawing.Size(422, 412);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgBackupProperties";
            this.Text = "*Backup Properties";
            this.Load += new System.EventHandler(this.OnDlgBackupPropertiesLoad);
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.m_TabControl.ResumeLayout(false);
            this.m_tpGeneral.ResumeLayout(false);
            this.m_tpGeneral.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pb)).EndInit();
            this.ResumeLayout(false);

		}

		public DlgBackupProperties(VProConnection conn, VProObj.ImageJob ij)
		{
			InitializeComponent();
			m_Connection = conn;
			m_ImageJob = ij;
		}

        public DlgBackupProperties(VProConnection conn, VProObj.IP2vSystemInfo ij)
        {
            InitializeComponent();
            m_Connection = conn;
            p2vJob = ij;
        }

		/// <summary>
		/// Any exception here is swallowed, and labels not yet reached keep their placeholder text.
		/// </summary>
		public override void LocalizeText()
		{
			try
			{
				Text = StringTable.GetString("TITLE_BACKUP_PROPERTIES");

                // The backup title is set first and replaced only when a conversion job is
                // present.
                if (p2vJob != null)
                {
                    Text = StringTable.GetString("TITLE_CONVERSION_PROPERTIES");
                }

				m_CloseButton.Text = StringTable.GetString("BUTTON_CLOSE");
				
				m_tpGeneral.Text = StringTable.GetString("TAB_GENERAL");

				m_lName.Text = StringTable.GetString("LABEL_IMAGEJOBPROPERTY_NAME");
				m_lType.Text = StringTable.GetString("UIM_LABEL_TYPE");

				// Runs after the AutoSize labels receive their localized texts, so the value
				// controls are lined up against the final label widths.
				ControlAligner ca = new ControlAligner();
				ca.AddControls(m_lName, m_lNameValue);
				ca.AddControls(m_lType, m_lTypeValue);
				ca.LayoutColumn2();
			}
			catch
			{
			}

		}

		/// <summary>
		/// Runs on Load, so the controls already exist. An error while building the summary reaches
		/// the user as a message rather than leaving the dialog unopened.
		/// </summary>
		private void OnDlgBackupPropertiesLoad(object sender, EventArgs e)
		{
			try
			{
				DisplayPropertiesDetails();
			}
			catch (Exception exc)
			{
				AlertDialog.Show(exc.Message);
			}
		}

		private void DisplayPropertiesDetails()
		{
			// The image job is checked first; if neither job is set, nothing is filled and the
			// placeholders stay visible.
			if (m_ImageJob != null)
			{
				DisplayImageJob();
			}
            else if (p2vJob != null)
            {
                DisplayP2vJob();
            }
		}

		private void DisplayImageJob()
		{
			m_lNameValue.Text = m_ImageJob.DisplayName;

			// set tab stops
			int[] tabs = new int[] {8};
			// Win32 EM_SETTABSTOPS with a count of 1 sets a tab stop at every 8 dialog template
			// units, so the "\t" indents in the summary line up. Reading Handle creates the window
			// handle if it does not exist yet.
			VProUtils.SendMessage(m_tbSummary.Handle, VProUtils.EM_SETTABSTOPS, 1, tabs);
	
			// Full and file-based images get their own icon and text; every other image type is
			// reported as base plus incremental.
			switch (m_ImageJob.Type)
			{
				case VProSvc.eIMAGE_TYPE.IMAGE_FULL:
				{
					m_pb.Image = Properties.Resources.icon_image_backup_48;

					m_lTypeValue.Text = StringTable.GetString("UIM_TYPE_FULL_BACKUP");
					m_tbSummary.Text =  ProtectorUtils.GetCreateFinishInfo(m_Connection, m_ImageJob,  true, false);
					
					break;
				}
				case VProSvc.eIMAGE_TYPE.IMAGE_FILE_BASE:
				{
					m_pb.Image = Properties.Resources.my_documents_48x48;

					m_lTypeValue.Text = StringTable.GetString("UIM_TYPE_FILE_FOLDER");
					m_tbSummary.Text = VProUtils.GetFileFolderBackupSummaryText(m_Connection, m_ImageJob);
				
					break;
				}
				default:
				{
					m_pb.Image = Properties.Resources.my_computer_48x48;

					m_lTypeValue.Text = StringTable.GetString("UIM_TYPE_BASE_AND_INCREMENTAL");
					m_tbSummary.Text =  ProtectorUtils.GetCreateFinishInfo(m_Connection, m_ImageJob,  true, false);

					break;
				}
			}
		}

        private void DisplayP2vJob()
        {
            // This cast is used later for Options, VolumesToConvert, OneDiskPerVolume, SysPrep and
            // Task.
            VProObj.IP2vSystemInfo2 p2vSysJob = p2vJob as VProObj.IP2vSystemInfo2;

            m_lNameValue.Text = p2vJob.RunJobDisplayText;

            // set tab stops
            int[] tabs = new int[] { 8 };
            VProUtils.SendMessage(m_tbSummary.Handle, VProUtils.EM_SETTABSTOPS, 1, tabs);

            m_pb.Image = Properties.Resources.Convert_32;

            // The provider defaults to SERVER and is read from the options only for VMDK
            // conversions.
            VProObj.eVMDK_TARGET_OPTIONS provider = VProObj.eVMDK_TARGET_OPTIONS.VMDK_TARGET_SERVER;
            if (p2vJob.DestinationConversionType == VProObj.eP2V_CONVERSION_TYPES.P2V_CONVERSION_VMDK)
            {
                VProObj.IVmdkDiskOptions oTmpDisk = p2vSysJob.Options as VProObj.IVmdkDiskOptions;
                provider = oTmpDisk.TargetProduct;
            }

            string conversionType = string.Empty;
            // Only VHD and VMDK produce a type text; any other conversion type leaves the label
            // empty. A VMDK provider not listed below keeps the plain VMDK text, and the two ESX
            // providers use the ESX VMDK prefix instead.
            switch (p2vJob.DestinationConversionType)
            {
                case VProObj.eP2V_CONVERSION_TYPES.P2V_CONVERSION_VHD:
                    {
                        conversionType = StringTable.GetString("CBX_CONVERT_SEL_VHD");
                        break;
                    }
                case VProObj.eP2V_CONVERSION_TYPES.P2V_CONVERSION_VMDK:
                    {
                        conversionType = StringTable.GetString("CBX_CONVERT_SEL_VMDK");
                        if (provider == VProObj.eVMDK_TARGET_OPTIONS.VMDK_TARGET_WORKSTATION_4)
                        {
                            conversionType = StringTable.GetString("CBX_CONVERT_SEL_VMDK") + " - " + StringTable.GetString("CBX_VMDK_WORKSTATION_4");
                        }
                        else if (provider == VProObj.eVMDK_TARGET_OPTIONS.VMDK_TARGET_WORKSTATION_5)
                        {
                            conversionType = StringTable.GetString("CBX_CONVERT_SEL_VMDK") + " - " + StringTable.GetString("CBX_VMDK_WORKSTATION_5");
                        }
                        else if (provider == VProObj.eVMDK_TARGET_OPTIONS.VMDK_TARGET_WORKSTATION_6)
                        {
                            conversionType = StringTable.GetString("CBX_CONVERT_SEL_VMDK") + " - " + StringTable.GetString("CBX_VMDK_WORKSTATION_6");
                        }
                        else if (provider == VProObj.eVMDK_TARGET_OPTIONS.VMDK_TARGET_SERVER)
                        {
                            conversionType = StringTable.GetString("CBX_CONVERT_SEL_VMDK") + " - " + StringTable.GetString("CBX_VMDK_SERVER");
                        }
                        else if (provider == VProObj.eVMDK_TARGET_OPTIONS.VMDK_TARGET_ESX)
                        {
                            conversionType = StringTable.GetString("CBX_CONVERT_SEL_ESX_VMDK") + " - " + StringTable.GetString("CBX_ESX_2_0");
                        }
                        else if (provider == VProObj.eVMDK_TARGET_OPTIONS.VMDK_TARGET_ESX_3)
                        {
                            conversionType = StringTable.GetString("CBX_CONVERT_SEL_ESX_VMDK") + " - " + StringTable.GetString("CBX_ESX_3_0");
                        }

                        break;
                    }
            }

            m_lTypeValue.Text = conversionType;

            StringBuilder sbGeneral = new StringBuilder();
            StringBuilder sbDisks = new StringBuilder();

            // The system name section is added only for a remote system: the name must be
            // non-empty and differ from the connection's computer name, ignoring case. For
            // example, "HOST1" against "host1" omits the section.
            if (!string.IsNullOrEmpty(p2vJob.ComputerName) && !string.Equals(p2vJob.ComputerName, m_Connection.ComputerName, StringComparison.CurrentCultureIgnoreCase))
            {
                sbGeneral.AppendLine(StringTable.GetString("LABEL_CONVERT_SYSTEM_NAME"));
                sbGeneral.Append("\t");
                sbGeneral.AppendLine(p2vJob.ComputerName);
                sbGeneral.AppendLine();
            }

            // Collects the source file name of each included volume; the section is printed only
            // if at least one was found.
            StringBuilder sbOutputImageFiles = new StringBuilder();

            // Per-disk details are used when the job has disks; otherwise the summary falls back
            // to VolumesToConvert.
            object[] oDisks = (object[])p2vJob.Disks;
            if (oDisks != null && oDisks.Length > 0)
            {
                for (int d = 0; d < oDisks.Length; d++)
                {
                    VProObj.IP2vDiskInfo oDisk = (VProObj.IP2vDiskInfo)oDisks.GetValue(d);
                    // Disks not marked CreateVirtualDisk contribute nothing, neither volumes nor a
                    // file name.
                    if (oDisk != null && oDisk.CreateVirtualDisk)
                    {
                        object[] oVols = (object[])oDisk.Volumes;
                        if (oVols != null && oVols.Length > 0)
                        {
                            // The first included volume is preceded by a tab and each later one by
                            // ", ". For example, volumes "System" on C and an unlabeled D give
                            // "\tSystem (C), (D): " followed by the disk's FileSpec and Extension.
                            bool bFirst = true;
                            int iVol;
                            VProObj.IP2vVolumeInfo oVol;

                            for (iVol = 0; iVol < oVols.Length; iVol++)
                            {
                                oVol = (VProObj.IP2vVolumeInfo)oVols.GetValue(iVol);
                                if (oVol != null && oVol.IncludeInVirtualDisk)
                                {
                                    if (!string.IsNullOrEmpty(oVol.SourceLocation.DisplayFilename))
                                    {
                                        sbOutputImageFiles.AppendLine("\t" + oVol.SourceLocation.DisplayFilename);
                                    }

                                    if (bFirst)
                                    {
                                        sbDisks.Append("\t");
                                    }
                                    else
                                    {
                                        sbDisks.Append(", ");
                                    }

                                    bFirst = false;

                                    if (!string.IsNullOrEmpty(oVol.Label))
                                    {
                                        sbDisks.Append(oVol.Label + " ");
                                    }

                                    sbDisks.Append("(" + oVol.DriveLetter + ")");
                                }
                            }

                            VProObj.IFolderLocation oFolder = oDisk.Location as VProObj.IFolderLocation;
                            // Each disk line ends with its target file name, built from the folder
                            // location's FileSpec followed by its Extension.
                            sbDisks.AppendLine(": " + oFolder.FileSpec + oFolder.Extension);
                        }
                    }
                }
            }
            else
            {
                // Entries are treated as drive-letter strings. If the connection has no matching
                // volume, "*" is shown as all drives and anything else is shown as given. An empty
                // or missing list also means all drives.
                object[] oVols = p2vSysJob.VolumesToConvert as object[];
                if (oVols != null && oVols.Length > 0)
                {
                    VProObj.Volume oVol;
                    foreach (string sDriveLetter in oVols)
                    {
                        sbDisks.Append("\t");
                        oVol = m_Connection.GetVolume(sDriveLetter);
                        if (oVol != null)
                        {
                            if (!string.IsNullOrEmpty(oVol.Label))
                            {
                                sbDisks.Append(oVol.Label + " ");
                            }

                            sbDisks.AppendLine("(" + oVol.MountPoint + ")");
                        }
                        else
                        {
                            if (sDriveLetter == "*")
                            {
                                sbDisks.AppendLine(StringTable.GetString("MSG_ALL_DRIVES"));
                            }
                            else
                            {
                                sbDisks.AppendLine(sDriveLetter);
                            }
                        }
                    }
                }
                else
                {
                    sbDisks.Append("\t");
                    sbDisks.AppendLine(StringTable.GetString("MSG_ALL_DRIVES"));
                }
            }

            // Section order in the summary: system name, source files, destination folder, disk
            // file names with the one-disk-per-volume check, general options, then the schedule.
            if (sbOutputImageFiles.Length > 0)
            {
                sbGeneral.AppendLine(StringTable.GetString("CONVERT_SOURCE_FILE_TO_BE_CONVERTED"));
                sbGeneral.Append(sbOutputImageFiles.ToString());
                sbGeneral.AppendLine();
            }

            sbGeneral.AppendLine(StringTable.GetString("MSG_CONVERT_FOLDER_FOR_VIRTUAL_DISK"));

            // The not-applicable text stands in when the destination has no display file name.
            string filename = StringTable.GetString("UIM_NOT_APPLICABLE");

            if (!string.IsNullOrEmpty(p2vJob.DestinationLocation.DisplayFilename))
            {
                filename = p2vJob.DestinationLocation.DisplayFilename;
            }

            sbGeneral.AppendLine("\t" + filename);

            // Checkboxes are drawn as text, "[X]" when set and "[  ]" when clear.
            string sCheck = "[  ] ";
            if (p2vSysJob.OneDiskPerVolume)
            {
                sCheck = "[X] ";
            }

            sbGeneral.AppendLine();
            sbGeneral.AppendLine(StringTable.GetString("CONVERT_DISK_FILENAMES"));
            sbGeneral.Append(sbDisks.ToString());

            sbGeneral.AppendLine("\t" + sCheck + StringTable.GetString("MSG_CONVERT_SEL_ONEDISKPERVOLUME"));

            // General options
            sbGeneral.AppendLine();
            sbGeneral.AppendLine(StringTable.GetString("MSG_CONVERT_GENERAL_OPTION"));

            sCheck = "[  ]";
            string
			tmpSpanSize = "[  ]";
            if (p2vSysJob.SysPrep)
            {
                sCheck = "[X]";
            }
            sbGeneral.AppendLine("\t" + sCheck + " " + StringTable.GetString("MSG_CONVERT_SEL_RUNSYSPREP"));

            VProObj.IP2vDiskInfo oTmpDisk1;
            VProObj.IVmdkDiskOptions oTmpDiskVmdk;
            // The split option is checked using only the first disk's options. It is marked when
            // that disk has VMDK options with a nonzero SpanSize; otherwise, or when there are no
            // disks, it stays unchecked.
            if (oDisks != null && oDisks.Length > 0)
            {
                oTmpDisk1 = (VProObj.IP2vDiskInfo)oDisks.GetValue(0);
                oTmpDiskVmdk = oTmpDisk1.Options as VProObj.IVmdkDiskOptions;
                if (oTmpDiskVmdk != null)
                {
                    if (oTmpDiskVmdk.SpanSize != 0)
                    {
                        tmpSpanSize = "[X]";
                    }
                }
            }
						
            sbGeneral.AppendLine("\t" + tmpSpanSize + " " + StringTable.GetString("MSG_CONVERT_SEL_DIVIDE"));
            sbGeneral.AppendLine(string.Empty);

            // The schedule text comes from the job's scheduler task and is appended last.
            VProScheduler.Task oTask = (VProScheduler.Task)p2vSysJob.Task;

            string tmp = VProUtils.GetConvertScheduleSummaryText(oTask);
            sbGeneral.Append(tmp);

            m_tbSummary.Text = ProtectorUtils.FixLineFeeds(sbGeneral.ToString());
         }
	}
}
