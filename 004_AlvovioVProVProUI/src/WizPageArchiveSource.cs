/*
 * Wizard page that lets the user pick a recovery point to archive through a hosted selection
 * control, and enables Next as the selection changes. On Next it gathers every volume marked for
 * inclusion on disks marked for a virtual disk. It sorts those volumes by drive letter into the
 * parent WizardArchive's P2vVolumes and shows the multi-volume page only when there is more than
 * one. For an "archive" job it also copies the encryption, password and span settings from the
 * control into the image job.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using VProObj;
using Alvovio.Resources;
using Alvovio.UI.Forms;

namespace Alvovio.VPro.VProUI
{
	public class WizPageArchiveSource : RandomAccessOrWizardBasePage
	{
        private System.ComponentModel.IContainer components;
		private UCtrlRecPointSelection m_uCtrlRecPointSelection;
		private VProConnection m_Connection;
		private ImageJob m_ImageJob;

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

		// used by the Wizard editor
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// WizPageArchiveSource
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.HeaderDescription = "*Select the recovery point to be archived.";
			this.HeaderTitle = "*Source";
			this.Name = "WizPageArchiveSource";
			this.Size = new System.Drawing.Size(520, 316);
			this.Load += new System.EventHandler(this.WizPageArchiveSource_Load);
			this.ResumeLayout(false);
		}

		// Here is where the action is... the parent form should pass the wizard backing class here
		// and here we can take the info and save it in the backup job instance
		public WizPageArchiveSource(VProConnection vProConn, ImageJob imgJob, String sDefaultFile)
		{
			InitializeComponent();
			LoadStrings();
			// save away the connection
			m_Connection = vProConn;
			// The selection control is built here rather than in InitializeComponent because it
			// needs the connection and default file passed in.
			m_uCtrlRecPointSelection = new UCtrlRecPointSelection(m_Connection, true, sDefaultFile);
			this.m_uCtrlRecPointSelection.Cursor = System.Windows.Forms.Cursors.Default;
			this.m_uCtrlRecPointSelection.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_uCtrlRecPointSelection.Location = new System.Drawing.Point(0, 0);
			this.m_uCtrlRecPointSelection.Name = "m_uCtrlRecPointSelection";
			this.m_uCtrlRecPointSelection.Size = new System.Drawing.Size(520, 316);
			this.m_uCtrlRecPointSelection.TabIndex = 0;
			// Each selection change in the control enables or disables Next through
			// EnableNextButton.
			m_uCtrlRecPointSelection.RecoveryPointSelectionChanged += new UCtrlRecPointSelection.RecoveryPointSelectionHandler(this.EnableNextButton);
			this.Controls.Add(this.m_uCtrlRecPointSelection);

			// save away the imagejob. We are going to be working on our own copy
			m_ImageJob = imgJob;
		}

		private void m_uCtrlRecPointSelection_RecoveryPointSelectionChanged(bool isSelected)
		{
		}
		
		private void EnableNextButton(bool enable)
		{
			if (ParentForm != null)
			{
				EnableButtonNext = enable;

				Type type = ParentForm.GetType();
				// Compares full type names, so UpdatePageButtons is called only when the form's
				// direct base class is VProWizard. EnableButtonNext is still set for any parent
				// form.
				if (type.BaseType.FullName.CompareTo(typeof(VProWizard).FullName) == 0)
				{
					((Alvovio.UI.Wizards.ClassicWizard)ParentForm).UpdatePageButtons();
				}
			}
		}

		public override void LocalizeText()
		{
		}

		private void LoadStrings()
		{
			this.HeaderDescription = StringTable.GetString("ARCHIVE_SOURCE_HDR_TEXT");
			this.HeaderTitle = StringTable.GetString("ARCHIVE_SOURCE_HDR");
		}

		public override void Activate() 
		{
		}

		public override bool Next()
		{
			base.Next();

			// Nothing is collected unless the inner control's Next accepts the selection;
			// otherwise the page returns false.
			if (this.m_uCtrlRecPointSelection.Next())
			{
				IP2vSystemInfo info = this.m_uCtrlRecPointSelection.SystemInfo;

				if (info == null)
				{
					VProUtils.ShowErrorMessage(Handle, ParentForm.Text, "Can't get a valid System Information structure", "", VProUtils.MessageFlags.Error);
					return false;
				}

				// The first pass only counts included volumes, to size wz.P2vVolumes. The second
				// pass applies the same two checks, so the array is filled exactly.
				int i = 0;
				object[] disks = info.Disks as object[];
				foreach (IP2vDiskInfo disk in disks)
				{
					if (disk.CreateVirtualDisk == true)
					{
						object[] volumes = disk.Volumes as object[];
						if (volumes != null)
						{
							foreach (P2vVolumeInfo volume in volumes)
							{
								if (volume.IncludeInVirtualDisk == true)
								{
									i++;
								}
							}
						}
					}
				}

				// With no included volume the page refuses to advance, and it shows no message.
				if (i == 0)
				{
					return false;
				}

				// The page expects its wizard to be a WizardArchive, whose P2vVolumes receives the
				// sorted volumes.
				WizardArchive wz = WizParent as WizardArchive;
				wz.P2vVolumes = new P2vVolumeInfo[i];

				i = 0;
				int j = 0;

				System.Collections.Generic.SortedList<string, P2vVolumeInfo> list = new System.Collections.Generic.SortedList<string, P2vVolumeInfo>();
				
				foreach (IP2vDiskInfo disk in disks)
				{
					if (disk.CreateVirtualDisk == true)
					{
						object[] volumes = disk.Volumes as object[];
						if (volumes != null)
						{
							foreach (P2vVolumeInfo volume in volumes)
							{
								if (volume.IncludeInVirtualDisk == true)
								{
									// The key is the drive letter followed by a running number
									// that starts at 65. The number keeps keys unique if a letter
									// repeats, and the list order follows the letter. Example: D
									// seen first gets "D65", then C gets "C66", and the sorted
									// values come out C, then D.
									list.Add(volume.DriveLetter.ToString() + (65 + j++).ToString(), volume);
								}
							}
						}
					}
				}

                System.Collections.Generic.IList<P2vVolumeInfo> p2vVolSortedList = list.Values;

                foreach (P2vVolumeInfo p2vVol in p2vVolSortedList)
                {
                    // Copies in key order; afterwards i equals the number of volumes, which
                    // decides the multi-volume page below.
                    wz.P2vVolumes[i++] = p2vVol;
                }

				// Lets show the multi volume page if there are more than 1 volumes to show
				if (i > 1)
				{
					SetMultiVolPageShow(true);
				}
				else
				{
					SetMultiVolPageShow(false);
				}

				// if we are archiving, copy some properties back to the m_ImageJob, we will need it later
				if (m_ImageJob .ID == "archive")
				{
					// Copy the encrypt/decrypt pass only if not set already
					if (m_ImageJob.EncryptedPassword == null || m_ImageJob.EncryptedPassword.Length < 1)
					{
						// Encryption and Password are taken together from the control's current
						// sub-control, and an existing EncryptedPassword leaves both untouched.
						// SpanSizeMB below is copied on every archive pass.
						m_ImageJob.Encryption = m_uCtrlRecPointSelection.CurrentControl.Encryption;
						m_ImageJob.Password = m_uCtrlRecPointSelection.CurrentControl.Password;
						}
					
					// lets copy some of the multivolume data
					m_ImageJob.SpanSizeMB = m_uCtrlRecPointSelection.CurrentControl.SpanSizeMB;
					}
					
				return true;
				}
				

			return false;
		}

		private void SetMultiVolPageShow(bool showPage) 
		{
			// Only the first WizPageArchiveMultiVol page found is changed.
			foreach (RandomAccessOrWizardBasePage page in this.WizParent.WizardPages)
			{
				if (page is WizPageArchiveMultiVol) 
				{
					page.ShowPage = showPage;
					break;
				}
			}
		}
		private void WizPageArchiveSource_Load(object sender, System.EventArgs e)
		{
		}

		public delegate void SetButtonEnabledStateDelegate(bool bEnabled);
		public delegate void UpdateItemsInvoker();
	}
}
