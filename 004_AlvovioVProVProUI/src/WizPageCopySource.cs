/*
 * Lists the agent's volumes so the user can pick the source drive of a copy job, shows the picked
 * drive's size and free space in a chart, and writes its ID into the job when the wizard moves on.
 * Activate sets the sort order and fills the list. Load starts a background wait on the protector,
 * and each completed wait starts the next one and refills the list through UpdateVolList, which
 * moves itself onto the UI thread. Next rejects an empty selection, exFAT volumes and volumes
 * tagged as nested surface VHD volumes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using Alvovio.UI.Controls;
using VProAuto;
using VProObj;
using Alvovio.UI.Forms;
using Alvovio.UI.Wizards;
using Alvovio.Resources;
using Alvovio.VPro.VProUI;
using System.Security.Permissions;

namespace Alvovio.VPro.VProUI
{
	public partial class WizPageCopySource : ClassicWizardPage
	{
		private System.ComponentModel.IContainer components;		
		private System.Windows.Forms.Label lblVolumes;
		private System.Windows.Forms.ColumnHeader chName;
		private System.Windows.Forms.ColumnHeader chSize;
		private System.Windows.Forms.ColumnHeader chUsedSpace;
		protected System.Windows.Forms.ListView lvVolumes;
		protected System.Windows.Forms.ImageList imageList;		
		private Alvovio.VPro.VProUI.UCtrlVolAllocationChart volumeChart;
		private System.Windows.Forms.CheckBox m_chkShowHiddenDrives;
		private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Carries the F5 menu item so its shortcut key is handled while the strip itself stays
        /// hidden.
        /// </summary>
        private MenuStatusStrip menuHidden = new MenuStatusStrip();
        private System.Windows.Forms.ToolStripMenuItem miF5Handler = new System.Windows.Forms.ToolStripMenuItem();
		/// <summary>
		/// Read by UpdateVolList to preselect the saved source on the first fill, and written by
		/// Next with the chosen volume's ID.
		/// </summary>
		private VProObj.CopyJob copyJob;
		/// <summary>
		/// Stays null when no connection is given; Load then starts no wait for volume changes.
		/// </summary>
		private VProAuto.IProtectorAuto protector;
		private VProConnection m_vproConn;
		
		/// <summary>
		/// Clean up any resources being used.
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

		

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizPageCopySource));
            this.components = new System.ComponentModel.Container();
            this.lblVolumes = new System.Windows.Forms.Label();
            this.lvVolumes = new System.Windows.Forms.ListView();
            this.chName = new System.Windows.Forms.ColumnHeader();
            this.chSize = new System.Windows.Forms.ColumnHeader();
            this.chUsedSpace = new System.Windows.Forms.ColumnHeader();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.m_chkShowHiddenDrives = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.volumeChart = new Alvovio.VPro.VProUI.UCtrlVolAllocationChart();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblVolumes
            // 
            this.lblVolumes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblVolumes.Location = new System.Drawing.Point(7, 7);
            this.lblVolumes.Name = "lblVolumes";
            this.lblVolumes.Size = new System.Drawing.Size(249, 21);
            this.lblVolumes.TabIndex = 0;
            this.lblVolumes.Text = "*Select drive:";
            this.lblVolumes.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lvVolumes
            // 
            this.lvVolumes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvVolumes.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chName,
            this.chSize,
            this.chUsedSpace});
            this.lvVolumes.FullRowSelect = true;
            this.lvVolumes.GridLines = true;
            this.lvVolumes.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvVolumes.HideSelection = false;
            this.lvVolumes.Location = new System.Drawing.Point(7, 28);
            this.lvVolumes.MultiSelect = false;
            this.lvVolumes.Name = "lvVolumes";
            this.lvVolumes.Size = new System.Drawing.Size(469, 174);
            this.lvVolumes.SmallImageList = this.imageList;
            this.lvVolumes.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvVolumes.TabIndex = 2;
            this.lvVolumes.UseCompatibleStateImageBehavior = false;
            this.lvVolumes.View = System.Windows.Forms.View.Details;
            this.lvVolumes.Enter += new System.EventHandler(this.lvVolumes_Enter);
            this.lvVolumes.SelectedIndexChanged += new System.EventHandler(this.lvVolumes_SelectedIndexChanged);
            // 
            // chName
            // 
            this.chName.Text = "*Source Drive";
            this.chName.Width = 125;
            // 
            // chSize
            // 
            this.chSize.Text = "*Size";
            this.chSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.chSize.Width = 75;
            // 
            // chUsedSpace
            // 
            this.chUsedSpace.Text = "*Used Space";
            this.chUsedSpace.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.chUsedSpace.Width = 75;
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "Image.bmp");
            this.imageList.Images.SetKeyName(1, "");
            this.imageList.Images.SetKeyName(2, "");
            this.imageList.Images.SetKeyName(3, "");
            // 
            // m_chkShowHiddenDrives
            // 
            this.m_chkShowHiddenDrives.AutoSize = true;
            this.m_chkShowHiddenDrives.Dock = System.Windows.Forms.DockStyle.Right;
            this.m_chkShowHiddenDrives.Location = new System.Drawing.Point(94, 0);
            this.m_chkShowHiddenDrives.Name = "m_chkShowHiddenDrives";
            this.m_chkShowHiddenDrives.Size = new System.Drawing.Size(123, 21);
            this.m_chkShowHiddenDrives.TabIndex = 4;
            this.m_chkShowHiddenDrives.Text = "*Show hidden drives";
            this.m_chkShowHiddenDrives.UseVisualStyleBackColor = true;
            this.m_chkShowHiddenDrives.CheckedChanged += new System.EventHandler(this.ShowHiddenDrives_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.m_chkShowHiddenDrives);
            this.panel1.Location = new System.Drawing.Point(259, 7);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(217, 21);
            this.panel1.TabIndex = 5;
            // 
            // volumeChart
            // 
            this.volumeChart.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.volumeChart.FreeSpaceColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(209)))), ((int)(((byte)(113)))));
            this.volumeChart.FreeSpaceShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(146)))), ((int)(((byte)(72)))));
            this.volumeChart.Location = new System.Drawing.Point(7, 245);
            this.volumeChart.MountPoint = "*Drive New Volume (D:)";
            this.volumeChart.Name = "volumeChart";
            this.volumeChart.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.volumeChart.Size = new System.Drawing.Size(465, 92);
            this.volumeChart.TabIndex = 3;
            this.volumeChart.TabStop = false;
            this.volumeChart.UsedSpaceColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(186)))), ((int)(((byte)(254)))));
            this.volumeChart.UsedSpaceShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(155)))), ((int)(((byte)(223)))));
            this.volumeChart.VolumeFreeSpace = ((ulong)(0));
            this.volumeChart.VolumeSize = ((ulong)(0));
            // 
            // WizPageCopySource
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.volumeChart);
            this.Controls.Add(this.lvVolumes);
            this.Controls.Add(this.lblVolumes);
            this.HeaderDescription = "*Select the drives to include in the recovery points.";
            this.HeaderTitle = "*Drives";
            this.Name = "WizPageCopySource";
            this.Size = new System.Drawing.Size(490, 377);
            this.Load += new System.EventHandler(this.WizPageCopySource_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

		public WizPageCopySource(VProConnection vProConn, VProObj.CopyJob cpyJob) : base()
		{
			InitializeComponent();						
			copyJob = cpyJob;
			m_vproConn = vProConn;
			if (vProConn != null)
				protector = vProConn.Protector;
			else
				protector = null;
            // A hidden menu item with a shortcut still receives the key press, which gives the
            // page an F5 refresh without visible UI.
            miF5Handler.ShortcutKeys = Keys.F5;
            miF5Handler.Click += new EventHandler(miF5Handler_Click);
            this.menuHidden.Items.Add(miF5Handler);
            menuHidden.Visible = false;
            this.Controls.Add(menuHidden);
        }

		public override void LocalizeText()
		{
			this.HeaderTitle          = Alvovio.Resources.StringTable.GetString("LABEL_COPYVOLUME_SOURCE_TITLE");
			this.HeaderDescription    = Alvovio.Resources.StringTable.GetString("LABEL_COPYVOLUME_SOURCE_SUBTITLE");
			chName.Text		      = Alvovio.Resources.StringTable.GetString("COL_VOLUMES_DRIVENAME");
			chSize.Text			  = Alvovio.Resources.StringTable.GetString("COL_SIZE");
			chUsedSpace.Text	      = Alvovio.Resources.StringTable.GetString("COL_VOLUMES_USEDSPACE");
			lblVolumes.Text	      = Alvovio.Resources.StringTable.GetString("LABEL_COPYVOLUME_SOURCE_SOURCEVOLUME");
			volumeChart.TabStop = false;		
			this.m_chkShowHiddenDrives.Text = Alvovio.Resources.StringTable.GetString("BUTTON_SHOW_HIDDEN_DRIVES");
		}

		public override void Activate()
		{
			// The sorter is set on every activation, before the list is refilled.
			lvVolumes.ListViewItemSorter = new Alvovio.VPro.VProUI.CopyVolumeItemComparer(0, true);
			this.UpdateVolList();
		}
		
		public override bool Next()
		{
			try
			{
				// The message names the parent form, and focus goes back to the list so the user
				// can pick a drive at once.
				if (lvVolumes.SelectedItems.Count == 0)
				{
					AlertDialog.Show( Alvovio.Resources.StringTable.GetString( "ERR_VOLUME_REQUIRED"), 
									  this.ParentForm.Text,
									  MessageBoxButtons.OK,
									  MessageBoxIcon.Hand);
					lvVolumes.Focus();
					return false;
				}
				// Exclusive volume tags come as one string separated by ';'.
				char[] separator = {';'} ;
				foreach (CopyVolumeItem item in lvVolumes.SelectedItems)
				{
					Volume srcVolume = item.Volume;
					VProObj.IVolume srcIVolume = (VProObj.IVolume)srcVolume;

					// The first exFAT volume found stops the check, and the page stays put.
					if (srcIVolume.FileSystem.Equals("exFAT", System.StringComparison.CurrentCultureIgnoreCase))
					{
						AlertDialog.ShowError(base.WizParent.Text,
							StringTable.Format("MSG_CANNOT_COPY_EXFAT", srcIVolume.DisplayName.Trim()));

						return false;
					}
					if (srcVolume is VProObj.IVolume5)
					{
						VProObj.IVolume5 srcIVolume5 = srcVolume as VProObj.IVolume5;
						if (srcIVolume5.VolumeTagExclusive != null)
						{
							string[] splitedTags = srcIVolume5.VolumeTagExclusive.Split(separator);
							if(splitedTags.Length > 0)
							{
								foreach (string tag in splitedTags)
								{
									if (!string.IsNullOrEmpty(tag))
									{
										string strMsg = string.Empty;
										// Each tag is a name, then "::", then more text; for
										// "Nested Surface VHD Volumes::x" the first part
										// upper-cased matches and the volume is refused.
										string[] splitTags = tag.Split(new string[] {"::"}, StringSplitOptions.None);
										if (splitTags[0].ToUpper() == "NESTED SURFACE VHD VOLUMES")
										{
											strMsg = "TAG__NESTED_SVHD_MESSAGE";
											AlertDialog.ShowError(base.WizParent.Text,
												StringTable.Format(strMsg, srcIVolume.DisplayName));

											return false;
										}
									}
								}
							}
						}
					}
				}
				// MultiSelect is off, so the first selected item is the only one.
				copyJob.SourceVolumeID = ((VProObj.IVolume)((CopyVolumeItem)lvVolumes.SelectedItems[0]).Volume).ID;
			}
			catch (Exception exc)
			{
				// Any failure while checking or saving shows an error and keeps the wizard on this
				// page.
				Result r = new Result("ERR_UPDATING_SETTINGS");
				VProUtils.ShowErrorMessage( this.Handle, this.ParentForm.Text, r, exc.Message, VProUtils.MessageFlags.Error );
				return false;
			}

			return true;
		}

        [SecurityPermission(SecurityAction.LinkDemand)]
        public void RefreshPage()
        {
            // The wait cursor stays until UpdateVolList resets it in its finally block.
            Cursor = Cursors.WaitCursor;
            m_vproConn.RescanDisks();

        }

		private void lvVolumes_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// With nothing selected the chart is cleared rather than left showing the last volume.
			if (lvVolumes.SelectedItems.Count == 0)
			{
				volumeChart.MountPoint     = "";
				volumeChart.VolumeSize     = 0;
				volumeChart.VolumeFreeSpace = 0;
				return;
			}
			Volume volume = ((CopyVolumeItem)lvVolumes.SelectedItems[0]).Volume;
			ulong free, total;
			// Size and free space come from VProUtils.GetDiskSpace, not from the list item.
			VProUtils.GetDiskSpace(m_vproConn, volume, out free, out total);
			volumeChart.MountPoint      = volume.MountPoint;
			volumeChart.VolumeSize      = total;
			volumeChart.VolumeFreeSpace = free;
		}

		private void lvVolumes_Enter(object sender, System.EventArgs e)
		{
			// Entering the list with no selection selects the first item, which in turn updates
			// the chart.
			if (lvVolumes.Items.Count > 0 && lvVolumes.SelectedItems.Count == 0)
			{
				lvVolumes.Items[0].Selected = true;
			}
		}

		public void UpdateVolList()
		{
			// Calls from the volume-change callback arrive on a worker thread; they are rerun on
			// the UI thread and this call returns.
			if (this.InvokeRequired)
			{
				this.Invoke(new MethodInvoker(UpdateVolList), (object[])null);
				return;
			}
			try
			{
				lvVolumes.BeginUpdate();
				// Only the first fill of an empty list preselects the job's saved source volume.
				bool empty = lvVolumes.Items.Count == 0;
				Array volumes = m_vproConn.Volumes;
				
				// Every existing row is marked stale first; rows matched to a current volume are
				// unmarked below, and rows still marked are removed at the end.
				foreach (CopyVolumeItem item in lvVolumes.Items)
					item.Tag = true;

				foreach (VProObj.Volume vol in volumes)
				{
					if (!((IVolume)vol).Valid)
						continue;
					// Unmounted volumes are listed only while the hidden-drives box is checked;
					// invalid ones are never listed.
					if(m_chkShowHiddenDrives.Checked || ((IVolume)vol).Mounted )
					{
						bool add=true;
						foreach (CopyVolumeItem item in lvVolumes.Items)
						{
							if (((IVolume)item.Volume).ID == ((IVolume)vol).ID)
							{
								item.Tag = false;
								// A matched row keeps its place and selection but gets the newer
								// volume object.
								item.Volume = vol;
								add = false;
								break;
							}
						}
						if (add)
						{
							CopyVolumeItem i = new CopyVolumeItem(vol);
							i.Tag = false;
							lvVolumes.Items.Add(i);
							if (empty && ((IVolume)vol).ID == copyJob.SourceVolumeID)
								i.Selected = true;
						}
					}
				}
				foreach (CopyVolumeItem item in lvVolumes.Items)
					if ((bool)item.Tag)
						lvVolumes.Items.Remove(item);
				
				// A kept selection is scrolled into view; otherwise the first row is selected.
				if (lvVolumes.SelectedItems.Count > 0 )
				{
					lvVolumes.SelectedItems[0].EnsureVisible();
					lvVolumes.SelectedItems[0].Focused = true;
				}
				else if (lvVolumes.Items.Count > 0)
				{
					lvVolumes.Items[0].Selected = true;
					lvVolumes.Items[0].Focused = true;
				}
			}
			catch (Exception e)
			{
				Result r = new Result( "ERR_VOLUME_PROPERTIES");
				VProUtils.ShowErrorMessage( this.Handle, this.ParentForm.Text, r, e.Message, VProUtils.MessageFlags.Error );
			}
			finally
			{
				lvVolumes.EndUpdate();
				// Ends the wait cursor set by RefreshPage, also when the update fails.
				Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Starts waiting for drive changes on the agent; OnVolumesChanged refills the list after
		/// each change (a rescan with F5 among them) and waits again.
		/// </summary>
		private void WizPageCopySource_Load(object sender, System.EventArgs e)
		{
			if (protector == null)
				return;
			// BeginInvoke runs the blocking WaitForVolumeChanges on a pool thread and calls
			// OnVolumesChanged when it returns.
			MethodInvoker del = new MethodInvoker(protector.WaitForVolumeChanges);
			del.BeginInvoke(new AsyncCallback(this.OnVolumesChanged), null);
		}

		private void OnVolumesChanged( IAsyncResult ar )
		{
			try
			{
				// The finished delegate is taken back from the result so the same wait can be
				// started again.
				MethodInvoker del = ((System.Runtime.Remoting.Messaging.AsyncResult)ar).AsyncDelegate as MethodInvoker;
				if(del == null)return;
				// EndInvoke rethrows any error from the wait; the catch below then ends the loop
				// with no new wait started.
				del.EndInvoke(ar);
				// The next wait starts before the list is refilled.
				del.BeginInvoke( new AsyncCallback(
						this.OnVolumesChanged),
						null);				
				UpdateVolList();
			}
			catch (Exception)
			{
			}
		}

		private void ShowHiddenDrives_CheckedChanged(object sender, EventArgs e)
		{
			// Toggling the box refills the list at once so unmounted volumes appear or vanish.
			UpdateVolList();
		}

        private void miF5Handler_Click (object sender, EventArgs e)
        {
            // F5 rescans the disks through RefreshPage.
            RefreshPage();
        }
	}

	#region exceptions
    /// <summary>
    /// Exception class for validating Create volume
    /// and internal pages for allowing second instance of 
    /// wizard
    /// </summary>
    public class MultipleInstancesException : System.ApplicationException
    {
        /// <summary>
        /// Thrown without a message; the other constructor passes one to the base class.
        /// </summary>
        public MultipleInstancesException()
        {
        }
        public MultipleInstancesException(string sMessage)
            : base(sMessage)
        {
        }
    }
	#endregion
}
