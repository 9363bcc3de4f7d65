/*
 * Shows a dialog that lists managed computers and lets the user add, remove, connect and upgrade
 * them, then writes the list back when the dialog closes. On Load the status delegate is created
 * first, and then every computer from every group is added to the list view. Each row keeps its
 * Computer in Tag and subscribes to that connection's status events. Status events raised off the
 * UI thread are marshalled onto it and update the matching row's icon and status text. The local
 * computer is tied to a checkbox and kept at the top of the list. On closing, the handlers are
 * detached and, unless loading failed, the rows are saved into the first group.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ServiceProcess;
using Alvovio.VPro;
using Alvovio.Resources;
using Alvovio.UI.Forms;
using Alvovio.UI.Controls;
using VProAuto;
namespace Alvovio.VPro.VProUI
{
	public class DlgComputerGroupMgmt : Alvovio.UI.Forms.BaseDialog
	{
		/// <summary>
		/// Index of the status subitem. Subitem 0 is the item's own text, the computer name.
		/// </summary>
		private const int COL_STATUS = 1;

		private Alvovio.UI.Controls.SymButton m_btnClose;
		private System.Windows.Forms.ListView m_lvComputers;
		private System.Windows.Forms.ColumnHeader m_colMachineName;
		private System.Windows.Forms.CheckBox m_chkLocalComputer;
		private Alvovio.UI.Controls.SymButton m_btnConnect;
		private System.Windows.Forms.ColumnHeader m_colStatus;
		private System.Windows.Forms.ToolStrip m_ToolStrip;
		private System.Windows.Forms.ToolStripButton m_btnAdd;
		private System.Windows.Forms.ToolStripButton m_btnRemove;
		private System.Windows.Forms.ToolStripButton m_btnConnectAll;
		private System.Windows.Forms.ToolStripButton m_btnUpgrade;
		/// <summary>
		/// The list is read from this in Load and written back to it on close. When it is null, as
		/// with the parameterless constructor, the list starts empty and nothing is saved.
		/// </summary>
		private ManagedComputers m_managedComputers = null;
		/// <summary>
		/// The row to preselect after loading. It is matched by object reference, not by name.
		/// </summary>
		private Computer m_initialComputer = null;
		/// <summary>
		/// Set when a loaded connection reports it is local, or created from
		/// SystemInformation.ComputerName when the checkbox is ticked and none exists yet. It is
		/// then reused, so unticking and ticking again re-adds the same object.
		/// </summary>
		private Computer m_localComputer = null;
        
        /// <summary>
        /// Set while rows are added, whenever a non-local computer is upgradable. Load reads it
        /// only once, after filling the list, to make the upgrade button visible.
        /// </summary>
        private bool m_bShowUpgradeButton = false;

        /// <summary>
        /// Set when reading the groups fails while loading, so a partial list is not saved.
        /// </summary>
        private bool m_bLoadFailed = false;
        /// <summary>
        /// Created in Load before any row is added. Subscribing a null delegate attaches nothing,
        /// so rows added before it exists would receive no status updates.
        /// </summary>
        private VProConnection.StatusInfoChangedDelegate StatusInfoChangedDel;

		/// <summary>
		/// Passes nulls, which gives an empty list that is never saved.
		/// </summary>
		public DlgComputerGroupMgmt() : this(null, null)
		{
		}

        public DlgComputerGroupMgmt(ManagedComputers managedComputers, Computer cpu)
		{
			//
			// The Visual Studio.NET Windows Forms Designer requires this call.
			//
			InitializeComponent();
			// Runs after InitializeComponent because it overwrites the placeholder texts that the
			// designer assigns to the controls.
			LoadStrings();

			m_managedComputers = managedComputers;
			m_initialComputer = cpu;

			// Set toolbar images
			m_ToolStrip.ImageList = ImageService.MasterImageList16;
			m_btnAdd.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.COMMON_ADDNEW);
			m_btnRemove.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.COMMON_MINUS);
            m_btnConnectAll.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.COMPUTER_GROUP);
            m_btnUpgrade.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.IMAGEACTION_APPLY_OR_DEPLOY);

			// Set status column image
			m_lvComputers.SmallImageList = ImageService.MasterImageList16;
		}

		public override void LocalizeText()
		{
		}

		private void LoadStrings()
		{
			//set text - buttons, labels, columns, tabs, other controls
			this.Text = StringTable.GetString("TITLE_GROUP_MANAGEMENT");
			m_chkLocalComputer.Text = StringTable.GetString("CHECKBOX_INCLUDE_LOCAL");

			m_btnAdd.Text = StringTable.GetString("TOOLBTN_ADD");
			m_btnAdd.ToolTipText = StringTable.GetString("TOOLBTN_ADD_TIP");
            m_btnRemove.Text = StringTable.GetString("TOOLBTN_REMOVE");
			m_btnRemove.ToolTipText = StringTable.GetString("TOOLBTN_REMOVE_TIP");
			m_btnConnectAll.Text = StringTable.GetString("TOOLBTN_CONNECT_ALL");
			m_btnConnectAll.ToolTipText = StringTable.GetString("TOOLBTN_CONNECT_ALL_TIP");
			m_btnUpgrade.Text = StringTable.GetString("TOOLBTN_UPGRADE");
			m_btnUpgrade.ToolTipText = StringTable.GetString("TOOLBTN_UPGRADE_TIP");

			m_btnConnect.Text = StringTable.GetString("BUTTON_CONNECT");
			m_btnClose.Text = StringTable.GetString("BUTTON_CLOSE");

			m_colMachineName.Text = StringTable.GetString("COL_HDR_COMPUTER");
			m_colStatus.Text = StringTable.GetString("COL_STATUS");

			// Realign the dialog buttons
			ButtonAligner balign = new ButtonAligner();
			// Alignment runs after the texts are set, because both buttons are AutoSize and their
			// widths follow the localized text.
			balign.AddControl(m_btnConnect);
			balign.AddControl(m_btnClose);
			balign.Layout();
		}

		// Event handler when the dialog is loaded
		[System.Security.Permissions.SecurityPermissionAttribute(
			System.Security.Permissions.SecurityAction.LinkDemand)]
		public void DlgComputerGroupMgmt_Load(object sender, System.EventArgs e)
		{
            // Must come before the list is filled, because AddComputerToListView subscribes this
            // delegate to each connection.
            this.StatusInfoChangedDel = new VProConnection.StatusInfoChangedDelegate(this.OnStatusInfoChanged);
			LoadComputerGroupListViewControl();

            // Checked only after filling, because adding the rows is what sets this flag.
            if (m_bShowUpgradeButton)
            {
                m_btnUpgrade.Visible = true;
            }
		}

		// Event handler when dialog is closing. 
		private void DlgComputerGroupMgmt_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
            // Detaches from each listed connection and also from m_localComputer. The local
            // computer may have been unticked or removed from the list while still subscribed, so
            // it is detached separately.
            if (this.StatusInfoChangedDel != null)
            {
                Computer cpu;
                foreach (ListViewItem item in m_lvComputers.Items)
                {
                    cpu = item.Tag as Computer;
                    if (cpu != null && cpu.Connection != null)
                    {
                        cpu.Connection.StatusInfoChanged -= this.StatusInfoChangedDel;
                    }
                }
                if (m_localComputer != null)
                {
                    m_localComputer.Connection.StatusInfoChanged -= this.StatusInfoChangedDel;
                }
            }
			// Saving happens on every close, whether by Connect, Close or the window frame,
			// unless loading the list failed.
			if (!m_bLoadFailed)
			{
				SaveComputerGroupData();
			}
		}

		public Computer SelectedComputer
		{
			get 
			{
				Computer cpu = null;
				System.Windows.Forms.ListView.SelectedListViewItemCollection lvItems = m_lvComputers.SelectedItems;
				// Returns null unless exactly one row is selected.
				if (lvItems.Count == 1)
				{
					cpu = lvItems[0].Tag as Computer;
				}
				return cpu;
			}
		}

		[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand)]
		private void LoadComputerGroupListViewControl()
		{
			// Clear runs before BeginUpdate. The catch below records any failure while reading
			// the groups, so EndUpdate is still reached and whatever was added stays shown.
			m_lvComputers.Items.Clear();
			m_lvComputers.BeginUpdate();
			try
			{
				if (m_managedComputers != null && m_managedComputers.ComputerGroups != null && m_managedComputers.ComputerGroups.Length > 0)
				{
					// Records whether any loaded computer is local. The checkbox is set from this
					// after the loop, so it ends up unticked when none is.
					bool bLocal = false;
					foreach(ComputerGroup cpuGroup in m_managedComputers.ComputerGroups)
					{
						foreach(Computer cpu in cpuGroup.Computers)
						{
							if (cpu.Connection != null && cpu.Connection.IsLocalComputer)
							{
								m_localComputer = cpu;
								bLocal = true;
							}
							// Each computer's own Selected flag decides whether its row starts
							// selected.
							AddComputerToListView(cpu, cpu.Selected);
						}
					}
					m_chkLocalComputer.Checked = bLocal;
				}
			}
			catch (System.Exception ex)
			{
				m_bLoadFailed = true;
				ProtectorUtils.OutputDebugInfo("DlgComputerGroupMgmt.LoadComputerGroupListViewControl Exception: " + ex.Message);
			}
			m_lvComputers.EndUpdate();

		    // Selects the row whose Computer is the same object as m_initialComputer. With no
		    // match, the selection stays as loading left it.
		    if (m_lvComputers.Items.Count > 0)
		    {
                foreach (ListViewItem item in m_lvComputers.Items)
                {
                    Computer cpu = item.Tag as Computer;
                    if (cpu == m_initialComputer)
                    {
                        item.Selected = true;
                        break;
                    }
                }
		    }

		    m_lvComputers.Focus();
		}      

		private void SaveComputerGroupData()
		{
			try
			{
				if (m_managedComputers != null && m_managedComputers.ComputerGroups != null && m_managedComputers.ComputerGroups.Length > 0)
				{
                    // Every row goes into the first group, whichever group it was loaded from.
                    // Other groups are not touched here.
                    ComputerGroup cpuGroup = m_managedComputers.ComputerGroups[0];
					// An empty list therefore clears the group and writes it back with no
					// computers.
					cpuGroup.ClearComputers();
					Computer cpu = null;
					foreach(ListViewItem item in m_lvComputers.Items)
					{
                        cpu = (Computer)item.Tag;
						cpuGroup.AddComputer(cpu);
					}
                    // A write failure is shown in an alert, and the dialog still closes.
                    m_managedComputers.WriteComputersData();
				}
			}
			catch (System.Exception ex)
			{
				// Show the error message window
				Alvovio.UI.Forms.AlertDialog.Show(string.Format(StringTable.GetString("ERR_SAVING_COMPUTER_GROUPS"), ex.Message), this.Text, 
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private Computer AddComputerNameToListView(string sComputerName)
		{
			Computer retVal = null;
			// Returns null when the name is already listed, and callers use that to skip
			// connecting duplicates.
			if (!IsItemFound(sComputerName))
			{
				// Rows added by name start selected.
				retVal = AddComputerToListView(new Computer(sComputerName, false, false), true);
			}
			return retVal;
		}

        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand)]
		private Computer AddComputerToListView(Computer cpu, bool bSel)
		{
		    if (cpu != null && cpu.Connection != null)
		    {
                string sComputerName = cpu.Connection.ComputerName;
                if (cpu.Connection.IsLocalComputer)
                {
                    // Only the display text gets the local label. The duplicate check below uses
                    // the raw connection name.
                    sComputerName = StringTable.Format("LBL_LOCAL_COMPUTER", sComputerName);
                }

		        if (!IsItemFound(cpu.Connection.ComputerName))
		        {
		            ListViewItem item = new ListViewItem(sComputerName);
		            item.Tag = cpu;
		            SetListViewItemProperties(item, "", 0);

		            if (cpu.Connection.IsLocalComputer)
		            {
		                // The local computer is inserted at index 0, so it stays first no matter
		                // when it is added.
		                m_lvComputers.Items.Insert(0, item);
		            }
		            else
		            {
		                m_lvComputers.Items.Add(item);
		            }

		            if (bSel)
		            {
		                item.Selected = true;
		                item.Focused = true;
		            }
                    // Subscribes only when a new row is made, so adding a duplicate does not
                    // subscribe twice.
                    cpu.Connection.StatusInfoChanged += this.StatusInfoChangedDel;
		        }

		        // The box is ticked only after the row exists. Ticking raises CheckedChanged,
		        // which calls back into this method, and that call finds the local name already
		        // listed and adds nothing.
		        if (cpu.Connection.IsLocalComputer)
		        {
		            if (!m_chkLocalComputer.Checked)
		            {
		                m_chkLocalComputer.Checked = true;
		            }
		        }
		    }

            if (!cpu.Local && VProUtils.IsComputerUpgradable(cpu.Connection))
            {
                m_bShowUpgradeButton = true;
            }

		    // Returns the Computer it was given, whether or not a new row was made.
		    return cpu;
		}

		private void SetListViewItemProperties(ListViewItem lvItem, string statusDescription, int statusProgress)
		{
            if (lvItem != null)
            {
                Computer cpu = lvItem.Tag as Computer;

                if (cpu != null && cpu.Connection != null)
                {
                    // A null or empty description falls back to the connection's own Status text.
                    string sStatusDesc = statusDescription;
                    if (sStatusDesc == null || sStatusDesc.Length == 0)
                    {
                        sStatusDesc = cpu.Connection.Status;
                    }

			        ProtectorUtils.OutputDebugInfo("DlgComputerGroupMgmt.SetListViewItemProperties start: " + cpu.Connection.ComputerName + " - Status: " + sStatusDesc);

			        if (cpu.Connection.IsConnected)
			        {
				        // The percentage is added only while connected and only when progress is
				        // above 0. For example, "Backing up" with 40 gives "Backing up - 40%".
				        if (statusProgress > 0)
				        {
					        sStatusDesc += " - " + string.Format("{0}%", statusProgress);
				        }
					
				        // Set status image
                        if (cpu.Connection.OverallComputerStatus == (int)VPRO_STATUS_CATEGORY.VPROSCOK)
				        {
					        // The icon follows OverallComputerStatus: green for OK, orange for
					        // attention, red for critical, and a storage icon for a backup in
					        // progress. Any other value gets the no-protection-required icon.
					        lvItem.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.DRIVESTATUS_GREEN);
                        }
                        else if (cpu.Connection.OverallComputerStatus == (int)VPRO_STATUS_CATEGORY.VPROSCATTENTION)
				        {
					        lvItem.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.DRIVESTATUS_ORANGE);
				        }
                        else if (cpu.Connection.OverallComputerStatus == (int)VPRO_STATUS_CATEGORY.VPROSCCRITICAL)
				        {
					        lvItem.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.DRIVESTATUS_RED);
                        }
                        else if (cpu.Connection.OverallComputerStatus == (int)VPRO_STATUS_CATEGORY.VPROSCBACKUPINPROGRESS)
                        {
                            lvItem.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.DRIVESTATUS_BACKUP_STORAGE);
                        }
				        else
				        {
					        lvItem.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.DRIVESTATUS_NO_PROTECTION_REQUIRED);
				        }
			        }
			        else
			        {
				        // A disconnected computer gets the disconnected icon, whatever its status
				        // text says.
				        lvItem.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.COMPUTER_DISCONNECTED);
			        }

                    // The status text goes into the subitem at COL_STATUS, beside the name.
                    lvItem.SubItems.Insert(COL_STATUS, new ListViewItem.ListViewSubItem(lvItem, sStatusDesc));
		        }
            }
		}

		/// <summary>
		/// Checks the computer name in the list view.
		/// </summary>
		private bool IsItemFound(string sName)
		{
		    bool bFound = false;
		    Computer cpu;
		    foreach (ListViewItem item in m_lvComputers.Items)
		    {
		        cpu = item.Tag as Computer;
		        // Case-insensitive match against each row's Computer.Name, so "PC01" matches
		        // "pc01". Rows without a Computer tag are skipped.
		        if (cpu != null && String.Compare(sName, cpu.Name, true) == 0)
		        {
		            bFound = true;
		            break;
		        }
		    }
		    return bFound;
		}

		private void Computers_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			System.Windows.Forms.ListView.SelectedListViewItemCollection selItems = m_lvComputers.SelectedItems;

			if (selItems.Count > 0)
			{
				// Remove and Connect follow whether anything is selected. Upgrade also needs the
				// first selected computer to be non-local and upgradable.
				m_btnRemove.Enabled = true;
                m_btnConnect.Enabled = true;

				// Enable the upgrade button only if the selected computer is upgradable.
                m_btnUpgrade.Enabled = false;
                Computer cpu = (m_lvComputers.SelectedItems[0].Tag as Computer);
                if (cpu != null && !cpu.Local && VProUtils.IsComputerUpgradable(cpu.Connection))
                {
                    m_btnUpgrade.Enabled = true;
                }
			}
			else
			{
				m_btnRemove.Enabled = false;
                m_btnConnect.Enabled = false;
                m_btnUpgrade.Enabled = false;
			}
		}

		private void LocalComputer_CheckedChanged(object sender, System.EventArgs e)
		{
			if (m_chkLocalComputer.Checked)
			{
				if (m_localComputer == null)
				{
					m_localComputer = new Computer(SystemInformation.ComputerName, false, false);
				}
				// AddComputerToListView also ticks the box, but it is already ticked here, so no
				// further CheckedChanged is raised.
				AddComputerToListView(m_localComputer, true);
			}
			else
			{
                Computer cpu;
                // Unticking removes every row whose connection is local. Its status handler stays
                // attached until FormClosing detaches it.
                foreach (ListViewItem item in m_lvComputers.Items)
                {
                    cpu = item.Tag as Computer;
                    if (cpu != null && cpu.Connection != null && cpu.Connection.IsLocalComputer)
                    {
                        m_lvComputers.Items.Remove(item);
                    }
                }
			}
		}

        private void m_btnAdd_Click(object sender, System.EventArgs e)
        {
            DlgAddComputer dlgAdd = new DlgAddComputer();
            dlgAdd.AllowMultiSelect = true;
            // Acts only when the add dialog returns OK with at least one name.
            if (DialogResult.OK == dlgAdd.ShowDialog(this) && dlgAdd.MachineList != null && dlgAdd.MachineList.Count > 0)
            {
                Computer cpu;
                foreach (string sComp in dlgAdd.MachineList)
                {
                    cpu = AddComputerNameToListView(sComp);
                    // Duplicates come back as null and are not connected. New computers are
                    // connected only when the user asked for it and they are not already
                    // connected.
                    if (dlgAdd.ConnectToComputer && cpu != null && cpu.Connection != null && !cpu.Connection.IsConnected)
                    {
                        // Connect to remote computer
                        cpu.Connection.ConnectComputer();
                    }
                }
            }
        }

        private void m_btnRemove_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.ListView.SelectedListViewItemCollection selItems = m_lvComputers.SelectedItems;
            if (selItems.Count > 0)
            {
                // Answering anything but Yes returns with the list unchanged.
                if (AlertDialog.Show(this, StringTable.GetString("UIM_MSG_CONFIRM_REMOVE_COMPUTER"),
                    this.Text,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Exclamation) != DialogResult.Yes)
                {
                    return;
                }

                bool removeLocal = false;

                Computer cpu;
                foreach (ListViewItem item in selItems)
                {
                    cpu = item.Tag as Computer;
                    if (cpu != null && cpu.Connection != null)
                    {
                        // Only non-local connections are detached here. The local handler is
                        // detached through m_localComputer on close.
                        if (cpu.Connection.IsLocalComputer)
                        {
                            removeLocal = true;
                        }
                        else
                        {
                            cpu.Connection.StatusInfoChanged -= this.StatusInfoChangedDel;
                        }
                    }
                    m_lvComputers.Items.Remove(item);
                }
				// Keeps the checkbox in step with the list. The CheckedChanged this raises finds
				// no local row left to remove.
				if (removeLocal)
				{
					m_chkLocalComputer.Checked = false;
				}
            }
        }

        private void m_btnConnectAll_Click(object sender, System.EventArgs e)
        {
            // Starts a connection for each row not already connected, with no prompt.
            foreach (ListViewItem item in m_lvComputers.Items)
            {
                Computer cpu = item.Tag as Computer;
                if (cpu != null && cpu.Connection != null && !cpu.Connection.IsConnected)
                {
                    // Connect to remote computer
                    cpu.Connection.ConnectComputer();
                }
            }
        }

        private void m_btnConnect_Click(object sender, System.EventArgs e)
        {
            // Closing raises FormClosing, which saves the list. The button's designer-set
            // DialogResult of OK is what ShowDialog returns.
            this.Close();
        }

        private void OnStatusInfoChanged(VProConnection vProConn, string statusDescription, int statusProgress)
        {
            // Events that arrive after the form is disposed are ignored.
            if (this.IsDisposed || vProConn == null)
                return;
            try
            {
                // Invoke blocks until the UI thread runs this same method, which then takes the
                // else branch.
                if (this.InvokeRequired)
                {
                    this.Invoke(new VProConnection.StatusInfoChangedDelegate(this.OnStatusInfoChanged), new object[] { vProConn, statusDescription, statusProgress });
                }
                else
                {
                    Computer cpu;
                    ProtectorUtils.OutputDebugInfo("DlgComputerGroupMgmt.OnStatusInfoChanged start: " + vProConn.ComputerName + " - " + statusDescription);

                    // Stops at the first row whose connection is the same object as the sender.
                    foreach (ListViewItem item in m_lvComputers.Items)
                    {
                        cpu = item.Tag as Computer;
                        if (cpu != null && cpu.Connection == vProConn)
                        {
                            SetListViewItemProperties(item, statusDescription, statusProgress);
                            break;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Errors are only logged, so a failed update leaves the row as it was.
                ProtectorUtils.OutputDebugInfo("DlgComputerGroupMgmt.OnStatusInfoChanged Exception: " + ex.Message);
            }
        }

        /// <summary>
        /// Deploy ProtectorAgent to selected computer
        /// </summary>
        private void Upgrade_Click(object sender, System.EventArgs e)
        {
            try
            {
                // With nothing selected, indexing throws, and the catch below only logs it. The
                // button is enabled only while a row is selected.
                Computer cpu = (m_lvComputers.SelectedItems[0].Tag as Computer);
                if (cpu != null && !cpu.Local)
                {
                    // The OS check comes before the upgradable check. An unsupported OS shows an
                    // error and stops.
                    if (!cpu.Connection.IsSupportedOS())
                    {
                        AlertDialog.Show(StringTable.GetString("ERR_DEPLOY_UNSUPPORTED_OS"), this.Text,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                        return;
                    }

                    //Show Deploy Agent dialog
                    if (VProUtils.IsComputerUpgradable(cpu.Connection))
                    {
                        DlgDeployAgent dlgDeployAgent = new DlgDeployAgent(cpu.Connection.ComputerName, cpu.Connection);
                        dlgDeployAgent.ShowDialog();
                    }
                }
            }
            catch (System.Exception ex)
            {
                ProtectorUtils.OutputDebugInfo("MainForm.miDeployAgent_Click exception: " + ex.Message);
            }
        }
 

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are disposed only on an explicit Dispose, and the base class is
			// always called.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Designer generated code

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.m_btnClose = new Alvovio.UI.Controls.SymButton();
            this.m_lvComputers = new System.Windows.Forms.ListView();
            this.m_colMachineName = new System.Windows.Forms.ColumnHeader();
            this.m_colStatus = new System.Windows.Forms.ColumnHeader();
            this.m_chkLocalComputer = new System.Windows.Forms.CheckBox();
            this.m_btnConnect = new Alvovio.UI.Controls.SymButton();
            this.m_ToolStrip = new System.Windows.Forms.ToolStrip();
            this.m_btnAdd = new System.Windows.Forms.ToolStripButton();
            this.m_btnRemove = new System.Windows.Forms.ToolStripButton();
            this.m_btnConnectAll = new System.Windows.Forms.ToolStripButton();
            this.m_btnUpgrade = new System.Windows.Forms.ToolStripButton();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.m_ToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.m_btnClose);
            this.BaseButtonBar.Controls.Add(this.m_btnConnect);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 326);
            this.BaseButtonBar.Size = new System.Drawing.Size(512, 40);
            this.BaseButtonBar.TabIndex = 0;
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_ToolStrip);
            this.ContentArea.Controls.Add(this.m_chkLocalComputer);
            this.ContentArea.Controls.Add(this.m_lvComputers);
            this.ContentArea.Size = new System.Drawing.Size(512, 326);
            // 
            // m_btnClose
            // 
            this.m_btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_btnClose, true);
            this.m_btnClose.AutoSize = true;
            this.m_btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_btnClose.Location = new System.Drawing.Point(428, 10);
            this.m_btnClose.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnClose.Name = "m_btnClose";
            this.m_btnClose.Size = new System.Drawing.Size(75, 24);
            this.m_btnClose.TabIndex = 3;
            this.m_btnClose.Text = "*Close";
            this.m_btnClose.UseVisualStyleBackColor = false;
            // 
            // m_lvComputers
            // 
            this.m_lvComputers.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lvComputers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_colMachineName,
            this.m_colStatus});
            this.m_lvComputers.FullRowSelect = true;
            this.m_lvComputers.GridLines = true;
            this.m_lvComputers.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.m_lvComputers.HideSelection = false;
            this.m_lvComputers.Location = new System.Drawing.Point(7, 39);
            this.m_lvComputers.MultiSelect = false;
            this.m_lvComputers.Name = "m_lvComputers";
            this.m_lvComputers.Size = new System.Drawing.Size(493, 257);
            this.m_lvComputers.TabIndex = 0;
            this.m_lvComputers.UseCompatibleStateImageBehavior = false;
            this.m_lvComputers.View = System.Windows.Forms.View.Details;
            this.m_lvComputers.SelectedIndexChanged += new System.EventHandler(this.Computers_SelectedIndexChanged);
            // 
            // m_colMachineName
            // 
            this.m_colMachineName.Text = "*Remote Computers";
            this.m_colMachineName.Width = 200;
            // 
            // m_colStatus
            // 
            this.m_colStatus.Text = "*Status";
            this.m_colStatus.Width = 286;
            // 
            // m_chkLocalComputer
            // 
            this.m_chkLocalComputer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_chkLocalComputer.AutoSize = true;
            this.m_chkLocalComputer.Location = new System.Drawing.Point(7, 303);
            this.m_chkLocalComputer.Name = "m_chkLocalComputer";
            this.m_chkLocalComputer.Size = new System.Drawing.Size(137, 17);
            this.m_chkLocalComputer.TabIndex = 1;
            this.m_chkLocalComputer.Text = "*Include local computer";
            this.m_chkLocalComputer.UseVisualStyleBackColor = true;
            this.m_chkLocalComputer.CheckedChanged += new System.EventHandler(this.LocalComputer_CheckedChanged);
            // 
            // m_btnConnect
            // 
            this.m_btnConnect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_btnConnect, true);
            this.m_btnConnect.AutoSize = true;
            this.m_btnConnect.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_btnConnect.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_btnConnect.Location = new System.Drawing.Point(347, 10);
            this.m_btnConnect.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnConnect.Name = "m_btnConnect";
            this.m_btnConnect.Size = new System.Drawing.Size(75, 24);
            this.m_btnConnect.TabIndex = 2;
            this.m_btnConnect.Text = "*Connect";
            this.m_btnConnect.UseVisualStyleBackColor = false;
            this.m_btnConnect.Click += new System.EventHandler(this.m_btnConnect_Click);
            // 
            // m_ToolStrip
            // 
            this.m_ToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.m_ToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_btnAdd,
            this.m_btnRemove,
            this.m_btnConnectAll,
            this.m_btnUpgrade});
            this.m_ToolStrip.Location = new System.Drawing.Point(0, 0);
            this.m_ToolStrip.Name = "m_ToolStrip";
            this.m_ToolStrip.Size = new System.Drawing.Size(512, 25);
            this.m_ToolStrip.TabIndex = 4;
            this.m_ToolStrip.TabStop = true;
            this.m_ToolStrip.Text = "toolStrip1";
            // 
            // m_btnAdd
            // 
            this.m_btnAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_btnAdd.Name = "m_btnAdd";
            this.m_btnAdd.Size = new System.Drawing.Size(36, 22);
            this.m_btnAdd.Text = "*Add";
            this.m_btnAdd.Click += new System.EventHandler(this.m_btnAdd_Click);
            // 
            // m_btnRemove
            // 
            this.m_btnRemove.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_btnRemove.Name = "m_btnRemove";
            this.m_btnRemove.Size = new System.Drawing.Size(56, 22);
            this.m_btnRemove.Text = "*Remove";
            this.m_btnRemove.Click += new System.EventHandler(this.m_btnRemove_Click);
            // 
            // m_btnConnectAll
            // 
            this.m_btnConnectAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_btnConnectAll.Name = "m_btnConnectAll";
            this.m_btnConnectAll.Size = new System.Drawing.Size(71, 22);
            this.m_btnConnectAll.Text = "*Connect All";
            this.m_btnConnectAll.Click += new System.EventHandler(this.m_btnConnectAll_Click);
            // 
            // m_btnUpgrade
            // 
            this.m_btnUpgrade.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_btnUpgrade.Name = "m_btnUpgrade";
            this.m_btnUpgrade.Size = new System.Drawing.Size(70, 22);
            this.m_btnUpgrade.Text = "*Upgrade...";
            this.m_btnUpgrade.Visible = false;
            this.m_btnUpgrade.Click += new System.EventHandler(this.Upgrade_Click);
            // 
            // DlgComputerGroupMgmt
            // 
            this.AcceptButton = this.m_btnConnect;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.m_btnClose;
            this.ClientSize = new System.Drawing.Size(512, 366);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(400, 350);
            this.Name = "DlgComputerGroupMgmt";
            this.Text = "*Remote Computer List";
            this.Load += new System.EventHandler(this.DlgComputerGroupMgmt_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DlgComputerGroupMgmt_FormClosing);
            this.BaseButtonBar.ResumeLayout(false);
            this.BaseButtonBar.PerformLayout();
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            this.m_ToolStrip.ResumeLayout(false);
            this.m_ToolStrip.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
