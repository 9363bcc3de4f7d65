/*
 * Edits the event triggers of one image job: user logon, user logoff, data added to a drive,
 * application installation, and launch of selected applications. On Load the page reads the job's
 * existing monitors into the checkboxes and the application list, then marks itself initialized.
 * Apply turns the checked boxes into a new list of monitor objects. SetDetails then writes that
 * list back to the job, together with any push button and ThreatCon monitors the job already had.
 * The parent dialog is told of changes only after Load has finished, so filling the controls from
 * the job does not count as a user edit.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Alvovio.UI.Forms;
using Alvovio.UI.Controls;
using VProObj;
using VProAuto;
using EventMonitors;

namespace Alvovio.VPro.VProUI
{
	public partial class RADPageSchedTriggers : RandomAccessDialogPage
	{
		public const string EVENT_MONITOR_APPLICATION_INSTALLATION = "EventApplicationInstallation";
		public const string EVENT_MONITOR_DRIVE_CHANGE = "EventDriveChange";
		public const string EVENT_MONITOR_USER_LOGON = "EventUserLogon";
		public const string EVENT_MONITOR_USER_LOGOFF = "EventUserLogoff";
		public const string EVENT_MONITOR_OUTBREAKALERT = "EventOutbreakAlert";
		public const string EVENT_MONITOR_APPLICATION = "EventApplication";
		public const string NETWORKSHARE_PATH = @"\\";

		private CheckBox m_cbApplication;
		private System.ComponentModel.IContainer components;
		private CheckBox m_cbUserLogoff;
		private Label m_lMegaBytes;
		private NumericUpDown m_udMaxChanges;
		private CheckBox m_cbDriveChanges;
		private CheckBox m_cbUserLogon;
		private Label m_lTriggerDesc;
		private SymButton m_btnSelect;		
		private CheckBox m_cbApplicationInstall;
		private Label m_lblNoApplications;
		/// <summary>
		/// Monitors built by Apply. This stays null until Apply runs on an initialized page, and
		/// SetDetails does nothing while it is null.
		/// </summary>
		private ArrayList m_alMonitors;
		/// <summary>
		/// Set at the end of Load, even after a load error. Before that, Apply returns true without
		/// building monitors, and OnChanged does not notify the parent.
		/// </summary>
		private bool m_bInitialized;
		/// <summary>
		/// Application entries given to the launch monitor. The select dialog edits them, and Load
		/// fills them from the job.
		/// </summary>
		List<string> ApplicationsList = new List<string>();
		/// <summary>
		/// The added and removed lists from the select dialog are used only to decide whether the
		/// parent is told of a change.
		/// </summary>
		List<string> AddedApplicationsList = new List<string>();
		List<string> RemovedApplicationsList = new List<string>();
		private VProConnection m_Connection;
		private VProAuto.IProtectorAuto m_Protector;
		private VProObj.ImageJob m_ImageJob;
		private Form parentForm;
		/// <summary>
		/// True once Load has found an application launch monitor on the job. This stops the
		/// checkbox handler from filling in the default application list.
		/// </summary>
		private bool m_bAppEventMonitor = false;

		#region Windows Form Designer generated code

		public RADPageSchedTriggers(Form parentFrm,VProConnection conn, VProObj.ImageJob ij)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			parentForm = parentFrm;
			m_ImageJob = ij;
			m_Connection = conn;
			if (m_Connection != null)
			{
				m_Protector = m_Connection.Protector;
			}

			// Texts are localized once here, since LocalizeText is empty.
			LoadStrings();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.m_cbApplication = new System.Windows.Forms.CheckBox();
			this.m_cbUserLogoff = new System.Windows.Forms.CheckBox();
			this.m_lMegaBytes = new System.Windows.Forms.Label();
			this.m_udMaxChanges = new System.Windows.Forms.NumericUpDown();
			this.m_cbDriveChanges = new System.Windows.Forms.CheckBox();
			this.m_cbUserLogon = new System.Windows.Forms.CheckBox();
			this.m_lTriggerDesc = new System.Windows.Forms.Label();
			this.m_btnSelect = new Alvovio.UI.Controls.SymButton();
			this.m_cbApplicationInstall = new System.Windows.Forms.CheckBox();
			this.m_lblNoApplications = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.m_udMaxChanges)).BeginInit();
			this.SuspendLayout();
			// 
			// m_cbApplication
			// 
			this.m_cbApplication.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.m_cbApplication.AutoSize = true;
			this.m_cbApplication.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_cbApplication.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.m_cbApplication.Location = new System.Drawing.Point(28, 80);
			this.m_cbApplication.Name = "m_cbApplication";
			this.m_cbApplication.Size = new System.Drawing.Size(207, 19);
			this.m_cbApplication.TabIndex = 3;
			this.m_cbApplication.Text = "*Specified applications are &launched";
			this.m_cbApplication.CheckedChanged += new System.EventHandler(this.m_cbApplication_CheckedChanged);
			// 
			// m_cbUserLogoff
			// 
			this.m_cbUserLogoff.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.m_cbUserLogoff.AutoSize = true;
			this.m_cbUserLogoff.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_cbUserLogoff.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.m_cbUserLogoff.Location = new System.Drawing.Point(28, 166);
			this.m_cbUserLogoff.Name = "m_cbUserLogoff";
			this.m_cbUserLogoff.Size = new System.Drawing.Size(212, 19);
			this.m_cbUserLogoff.TabIndex = 6;
			this.m_cbUserLogoff.Text = "*Any user logs o&ff from the computer";
			this.m_cbUserLogoff.CheckedChanged += new System.EventHandler(this.OnChanged);
			// 
			// m_lMegaBytes
			// 
			this.m_lMegaBytes.AutoSize = true;
			this.m_lMegaBytes.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.m_lMegaBytes.Location = new System.Drawing.Point(122, 219);
			this.m_lMegaBytes.Name = "m_lMegaBytes";
			this.m_lMegaBytes.Size = new System.Drawing.Size(26, 14);
			this.m_lMegaBytes.TabIndex = 0;
			this.m_lMegaBytes.Text = "*MB";
			// 
			// m_udMaxChanges
			// 
			this.m_udMaxChanges.Location = new System.Drawing.Point(47, 216);
			this.m_udMaxChanges.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
			this.m_udMaxChanges.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.m_udMaxChanges.Name = "m_udMaxChanges";
			this.m_udMaxChanges.Size = new System.Drawing.Size(72, 20);
			this.m_udMaxChanges.TabIndex = 8;
			this.m_udMaxChanges.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.m_udMaxChanges.Value = new decimal(new int[] {
            500,
            0,
            0,
            0});
			this.m_udMaxChanges.ValueChanged += new System.EventHandler(this.OnChanged);
			// 
			// m_cbDriveChanges
			// 
			this.m_cbDriveChanges.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.m_cbDriveChanges.AutoSize = true;
			this.m_cbDriveChanges.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_cbDriveChanges.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.m_cbDriveChanges.Location = new System.Drawing.Point(28, 194);
			this.m_cbDriveChanges.Name = "m_cbDriveChanges";
			this.m_cbDriveChanges.Size = new System.Drawing.Size(207, 19);
			this.m_cbDriveChanges.TabIndex = 7;
			this.m_cbDriveChanges.Text = "*The data &added to a drive exceeds:";
			this.m_cbDriveChanges.CheckedChanged += new System.EventHandler(this.OnChanged);
			// 
			// m_cbUserLogon
			// 
			this.m_cbUserLogon.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.m_cbUserLogon.AutoSize = true;
			this.m_cbUserLogon.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_cbUserLogon.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.m_cbUserLogon.Location = new System.Drawing.Point(28, 138);
			this.m_cbUserLogon.Name = "m_cbUserLogon";
			this.m_cbUserLogon.Size = new System.Drawing.Size(197, 19);
			this.m_cbUserLogon.TabIndex = 5;
			this.m_cbUserLogon.Text = "*Any user logs &on to the computer";
			this.m_cbUserLogon.CheckedChanged += new System.EventHandler(this.OnChanged);
			// 
			// m_lTriggerDesc
			// 
			this.m_lTriggerDesc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.m_lTriggerDesc.Location = new System.Drawing.Point(21, 14);
			this.m_lTriggerDesc.Name = "m_lTriggerDesc";
			this.m_lTriggerDesc.Size = new System.Drawing.Size(358, 40);
			this.m_lTriggerDesc.TabIndex = 1;
			this.m_lTriggerDesc.Text = "*In addition to the scheduled backup, create a backup recovery point in response" +
				" to the following event triggers:";
			// 
			// m_btnSelect
			// 
			this.m_btnSelect.AutoSize = true;
			this.m_btnSelect.Location = new System.Drawing.Point(47, 103);
			this.m_btnSelect.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.m_btnSelect.Name = "m_btnSelect";
			this.m_btnSelect.Size = new System.Drawing.Size(75, 24);
			this.m_btnSelect.TabIndex = 4;
			this.m_btnSelect.Text = "*Select...";
			this.m_btnSelect.UseVisualStyleBackColor = false;
			this.m_btnSelect.Click += new System.EventHandler(this.m_btnSelect_Click);
			// 
			// m_cbApplicationInstall
			// 
			this.m_cbApplicationInstall.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.m_cbApplicationInstall.AutoSize = true;
			this.m_cbApplicationInstall.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_cbApplicationInstall.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.m_cbApplicationInstall.Location = new System.Drawing.Point(28, 55);
			this.m_cbApplicationInstall.Name = "m_cbApplicationInstall";
			this.m_cbApplicationInstall.Size = new System.Drawing.Size(176, 19);
			this.m_cbApplicationInstall.TabIndex = 2;
			this.m_cbApplicationInstall.Text = "*Any application gets &installed";
			// 
			// m_lblNoApplications
			// 
			this.m_lblNoApplications.AutoSize = true;
			this.m_lblNoApplications.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.m_lblNoApplications.Location = new System.Drawing.Point(161, 108);
			this.m_lblNoApplications.Name = "m_lblNoApplications";
			this.m_lblNoApplications.Size = new System.Drawing.Size(127, 14);
			this.m_lblNoApplications.TabIndex = 9;
			this.m_lblNoApplications.Text = " No applications selected";
			// 
			// RADPageSchedTriggers
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.m_lblNoApplications);
			this.Controls.Add(this.m_cbApplicationInstall);
			this.Controls.Add(this.m_btnSelect);
			this.Controls.Add(this.m_cbApplication);
			this.Controls.Add(this.m_cbUserLogoff);
			this.Controls.Add(this.m_lMegaBytes);
			this.Controls.Add(this.m_udMaxChanges);
			this.Controls.Add(this.m_cbDriveChanges);
			this.Controls.Add(this.m_cbUserLogon);
			this.Controls.Add(this.m_lTriggerDesc);
			this.HeaderDescription = "UIM_TAB_TITLE_SCHEDULING";
			this.HeaderTitle = "RAD_TITLE_GENERAL";
			this.Name = "RADPageSchedTriggers";
			this.PageGroup = "TAB_AGENTPP_DEFAULTS";
			this.PageTitle = "UIM_TAB_TITLE_SCHEDULING";
			this.Size = new System.Drawing.Size(400, 299);
			this.Load += new System.EventHandler(this.RADPageSchedTriggers_Load);
			((System.ComponentModel.ISupportInitialize)(this.m_udMaxChanges)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		public override void LocalizeText()
		{
			
		}

		private void LoadStrings()
		{
			PageTitle = Alvovio.Resources.StringTable.GetString("TAB_GENERAL");
			PageGroup = Alvovio.Resources.StringTable.GetString("TITLE_EVENT_TRIGGERS");

			HeaderTitle = Alvovio.Resources.StringTable.GetString("TAB_GENERAL");
			HeaderDescription = Alvovio.Resources.StringTable.GetString("UIM_TAB_MSG_TRIGGERS");
			m_lTriggerDesc.Text = Alvovio.Resources.StringTable.GetString("UIM_MSG_TRIGGERS_DESC");
			m_cbUserLogon.Text = Alvovio.Resources.StringTable.GetString("UIM_MSG_TRIGGER_LOGON");
			m_cbUserLogoff.Text = Alvovio.Resources.StringTable.GetString("UIM_MSG_TRIGGER_LOGOFF");
			m_cbApplicationInstall.Text = Alvovio.Resources.StringTable.GetString("UIM_MSG_TRIGGER_APPLICATION_INSTALLATION");
			m_cbApplication.Text = Alvovio.Resources.StringTable.GetString("UIM_MSG_TRIGGER_APPLICATION");
			m_cbDriveChanges.Text = Alvovio.Resources.StringTable.GetString("CB_CREATEJOB_EVENTS_DRIVECHANGES");
			m_lMegaBytes.Text = Alvovio.Resources.StringTable.GetString("MSG_MEGABYTES");
			m_btnSelect.Text = Alvovio.Resources.StringTable.GetString("BUTTON_APPLICATION");
			m_lblNoApplications.Text = Alvovio.Resources.StringTable.GetString("MSG_NO_APPS_SELECTED");
		
			// This runs after the button and label texts are set, so the alignment works on the
			// localized texts.
			ControlAligner layout = new ControlAligner();
			layout.Padding = 7;
			layout.AddControls(m_btnSelect, m_lblNoApplications);
			layout.LayoutColumn2(false);
		}


		public override bool Apply()
		{
			// An uninitialized page reports success but leaves m_alMonitors null, so a later
			// SetDetails keeps the job's monitors unchanged.
			if (!m_bInitialized)
			{
				return true;
			}
			try
			{
				ArrayList lvm = new ArrayList();
				if (m_cbUserLogon.Checked)
				{
					IUserLogonMonitor iul = new UserLogonMonitorClass();
					// Every new logon monitor gets the same fixed delay of 10.
					iul.Delay = 10;
					lvm.Add(iul);
				}
				if (m_cbUserLogoff.Checked)
				{
					IUserLogoffMonitor iuo = new UserLogoffMonitorClass();
					lvm.Add(iuo);
				}

				if (m_cbDriveChanges.Checked)
				{
					// Clamps the box into its designer range of 10 to 99999 before conversion. For
					// example, an empty text gives 10.
					if (m_udMaxChanges.Value < m_udMaxChanges.Minimum || m_udMaxChanges.Text.Length == 0)
					{
						m_udMaxChanges.Value = m_udMaxChanges.Minimum;
					}
					else if (m_udMaxChanges.Value > m_udMaxChanges.Maximum)
					{
						m_udMaxChanges.Value = m_udMaxChanges.Maximum;
					}

					uint nChangeLimit = Convert.ToUInt32(m_udMaxChanges.Value);

					IDriveChangesMonitor idc = new DriveChangesMonitorClass();
					idc.ChangeLimitMB = nChangeLimit;

					ArrayList arlDrives = new ArrayList();
					// Each volume of the job is looked up on the connection and replaced by its
					// mount point. The drive monitor therefore watches the job's own drives.
					object[] oVol2Drives = ((IImageJob)m_ImageJob).Volumes as object[];
					foreach (string vol in oVol2Drives)
					{
						IVolume iv = m_Connection.GetVolume(vol);
						arlDrives.Add(iv.MountPoint);
					}
					idc.DriveLetters = arlDrives.ToArray();
					lvm.Add(idc);
				}

				if (m_cbApplicationInstall.Checked)
				{
					IAppInstallMonitor AppInst = new AppInstallMonitorClass();
					lvm.Add(AppInst);
				}

				if (m_cbApplication.Checked)
				{
					IAppDetectMonitor AppDetect = new AppDetectMonitorClass();
					// A checked launch box with an empty application list adds no launch monitor,
					// so the trigger is dropped from the job.
					if (ApplicationsList.Count > 0)
					{
						foreach (string Extension in ApplicationsList)
						{
							AppDetect.AddApplication(Extension);
						}
						lvm.Add(AppDetect);
					}
				}

				// This replaces any earlier list, so each Apply starts the monitor set over from
				// the current controls.
				m_alMonitors = lvm;

			}
			catch (Exception e)
			{
				Result result = new Result("ERR_SAVING_SCHEDULE");

				VProUtils.ShowErrorMessage(this.Handle, this.Text,
					result, e.Message,
					VProUtils.MessageFlags.Error);

				return false;
			}

			return true;
		}

		/// <summary>
		/// Ticks the boxes for the monitors the job already has and takes over the applications
		/// of its launch monitor.
		/// </summary>
		private void RADPageSchedTriggers_Load(object sender, EventArgs e)
		{
			try
			{
				// Setting Checked here fires the CheckedChanged handlers. They do not notify the
				// parent, because m_bInitialized is still false.
				object[] oMonitors = (object[])((IImageJob)m_ImageJob).EventMonitors;
				if (oMonitors != null)
				{
					foreach (object o in oMonitors)
					{
						if (o is IUserLogonMonitor)
						{
							m_cbUserLogon.Checked = true;
						}
						else if (o is IUserLogoffMonitor)
						{
							m_cbUserLogoff.Checked = true;
						}
						else if (o is IDriveChangesMonitor)
						{
							m_cbDriveChanges.Checked = true;
							decimal limit = Convert.ToDecimal(((IDriveChangesMonitor)o).ChangeLimitMB);
							// Keeps a stored limit inside the box's range. A limit of 5 shows as
							// 10, and 200000 shows as 99999.
							m_udMaxChanges.Value = Math.Max(m_udMaxChanges.Minimum, Math.Min(m_udMaxChanges.Maximum, limit));
						}
						else if (o is IAppInstallMonitor)
						{
							m_cbApplicationInstall.Checked = true;
						}
						else if (o is IAppDetectMonitor)
						{
							m_bAppEventMonitor = true;
							// The job's list replaces whatever the page held before. A null list
							// leaves it empty.
							ApplicationsList.Clear();
							Array AppList = (Array)((IAppDetectMonitor)o).ApplicationList;
							if (AppList != null)
							{
								foreach (string app in AppList)
								{
									ApplicationsList.Add(app);
								}
							}
							m_cbApplication.Checked = true;
						}
					}
				}
				// These enable and show states are set once here, because the handlers fired above
				// may have run in any order.
				m_udMaxChanges.Enabled = m_cbDriveChanges.Checked;
				m_btnSelect.Enabled = m_cbApplication.Checked;
				m_lblNoApplications.Visible = m_cbApplication.Checked && ApplicationsList.Count < 1;
			}
			catch (Exception ex)
			{
				Result result = new Result("ERR_SCHEDULE_PROPERTIES");
				VProUtils.ShowErrorMessage(this.Handle, this.Text, result, ex.Message, VProUtils.MessageFlags.Error);
			}

			m_bInitialized = true;
		}

		private void OnChanged(object sender, System.EventArgs e)
		{
			if (m_bInitialized)
			{
				this.DlgParent.NotifyDataChanged(this);
			}
			// The number box follows the drive checkbox on every change, whether or not the page
			// is initialized.
			m_udMaxChanges.Enabled = m_cbDriveChanges.Checked;
		}

		private void m_cbDriveChanges_CheckedChanged(object sender, System.EventArgs e)
		{

			if (m_cbDriveChanges.Checked)
			{
				m_udMaxChanges.Enabled = true;
			}
			else
			{
				m_udMaxChanges.Enabled = false;
			}
		}

		private void m_udMaxChanges_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Digits are accepted only while the text is shorter than 5 characters, which matches
			// the maximum of 99999. Control keys such as backspace always pass, and all other
			// characters are dropped.
			if (Char.IsDigit(e.KeyChar))
			{
				if (m_udMaxChanges.Text.Length >= 5)
				{
					e.Handled = true;
				}
			}
			else if (!Char.IsControl(e.KeyChar))
			{
				e.Handled = true;
			}
		}

		private void m_cbApplication_CheckedChanged(object sender, EventArgs e)
		{
			if (m_cbApplication.Checked)
			{
				// With no monitor loaded from the job and an empty list, the list is seeded with
				// the ApplicationList of a newly created launch monitor.
				if (!m_bAppEventMonitor && ApplicationsList.Count < 1)
				{
					EventMonitors.IAppDetectMonitor AppDetect = new EventMonitors.AppDetectMonitorClass();
					Array AppList = (Array)AppDetect.ApplicationList;
					foreach (string currentElement in AppList)
					{
						ApplicationsList.Add(currentElement);
					}
				}

				m_btnSelect.Enabled = true;

				if (ApplicationsList.Count < 1)
				{
					this.m_lblNoApplications.Visible = true;
				}
				else
				{
					this.m_lblNoApplications.Visible = false;
				}
			}
			else
			{
				m_btnSelect.Enabled = false;
				this.m_lblNoApplications.Visible = false;
			}

			// The shared handler also runs so the parent is notified and the number box state is
			// refreshed.
			this.OnChanged(sender, e);
		}

		private void m_btnSelect_Click(object sender, EventArgs e)
		{
			// On OK the page's list is replaced by the dialog's Applications. Cancel leaves the
			// list and the label unchanged.
			DlgJobIncEventPrograms DialogAddApplication = new DlgJobIncEventPrograms(ApplicationsList);
			DialogAddApplication.ShowDialog();
			if (DialogAddApplication.DialogResult == DialogResult.OK)
			{
				AddedApplicationsList = DialogAddApplication.NewApplications;
				RemovedApplicationsList = DialogAddApplication.RemovedApplications;
				ApplicationsList.Clear();
				ApplicationsList = DialogAddApplication.Applications;
				// The parent is told of a change only when the dialog reports at least one added
				// or removed application.
				if (AddedApplicationsList.Count > 0 || RemovedApplicationsList.Count > 0)
				{
					if (m_bInitialized)
					{
						this.DlgParent.NotifyDataChanged(this);
					}
				}
				if (ApplicationsList.Count < 1)
				{
					m_lblNoApplications.Visible = true;
				}
				else
				{
					m_lblNoApplications.Visible = false;
				}
			}
		}

		/// <summary>
		/// Writes the monitors built by Apply into the job and does nothing if Apply has not built
		/// them. Every push button or ThreatCon monitor already on the job is carried over,
		/// because these have no checkbox on this page.
		/// </summary>
		public void SetDetails()
		{
			if (m_alMonitors != null)
			{
				object[] oMonitors = (object[])((IImageJob)m_ImageJob).EventMonitors;
				if (oMonitors != null)
				{
					foreach (object o in oMonitors)
					{
						if (o is EventMonitors.PushButtonBackupMonitor ||
							o is EventMonitors.ThreatConMonitor)
						{
							m_alMonitors.Add(o);
						}
					}
				}
				((IImageJob)m_ImageJob).EventMonitors = m_alMonitors.ToArray();
			}
		}
	}
}
