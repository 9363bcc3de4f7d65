/*
 * Shows each volume from the parent archive wizard as a checkable row, with its drive letter and
 * destination filename, and records which ones to include. Activate rebuilds the list from the
 * wizard's P2vVolumes array and tags each row with its volume ID. Next uses that ID to copy each
 * row's checked state back to the matching volume. Checking a row turns the Next button on or off.
 * A column click flips the sort order while the isSorting flag is set, and the check handler skips
 * its work while that flag is set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using Alvovio.UI.Controls;
using Alvovio.UI.Wizards;
using Alvovio.Resources;
using Alvovio.VPro.VProUI;

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// Wizard page for selecting the volumes to be included in the archive.
	/// </summary>
	public class WizPageArchiveMultiVol : ClassicWizardPage
	{
		private System.ComponentModel.IContainer components;
		private Alvovio.UI.Controls.SymListView m_lvMultiVolumes;
		private System.Windows.Forms.ColumnHeader m_chDrives;
		private System.Windows.Forms.ColumnHeader m_chFilename;
		private System.Windows.Forms.Label m_lblVols;
		#region Constructor etc.
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if ( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizPageArchiveMultiVol));
            this.m_lvMultiVolumes = new Alvovio.UI.Controls.SymListView();
            this.m_chDrives = new System.Windows.Forms.ColumnHeader();
            this.m_chFilename = new System.Windows.Forms.ColumnHeader();
            this.m_lblVols = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_lvMultiVolumes
            // 
            this.m_lvMultiVolumes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lvMultiVolumes.AscendingSortImage = ((global::System.Drawing.Image)(resources.GetObject("m_lvMultiVolumes.AscendingSortImage")));
            this.m_lvMultiVolumes.CheckBoxes = true;
            this.m_lvMultiVolumes.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_chDrives,
            this.m_chFilename});
            this.m_lvMultiVolumes.ColumnSortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.m_lvMultiVolumes.DescendingSortImage = ((global::System.Drawing.Image)(resources.GetObject("m_lvMultiVolumes.DescendingSortImage")));
            this.m_lvMultiVolumes.FullRowSelect = true;
            this.m_lvMultiVolumes.GridLines = true;
            this.m_lvMultiVolumes.Location = new System.Drawing.Point(14, 35);
            this.m_lvMultiVolumes.MultiSelect = false;
            this.m_lvMultiVolumes.Name = "m_lvMultiVolumes";
            this.m_lvMultiVolumes.OwnerDraw = true;
            this.m_lvMultiVolumes.Size = new System.Drawing.Size(497, 162);
            this.m_lvMultiVolumes.SortColumn = 0;
            this.m_lvMultiVolumes.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.m_lvMultiVolumes.TabIndex = 0;
            this.m_lvMultiVolumes.UseCompatibleStateImageBehavior = false;
            this.m_lvMultiVolumes.View = System.Windows.Forms.View.Details;
            this.m_lvMultiVolumes.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.m_lvMultiVolumes_ItemChecked);
            this.m_lvMultiVolumes.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.m_lvMultiVolumes_ColumnClick);
            // 
            // m_chDrives
            // 
            this.m_chDrives.Text = "*Drives";
            this.m_chDrives.Width = 150;
            // 
            // m_chFilename
            // 
            this.m_chFilename.Text = "*Filename";
            this.m_chFilename.Width = 300;
            // 
            // m_lblVols
            // 
            this.m_lblVols.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblVols.AutoSize = true;
            this.m_lblVols.Location = new System.Drawing.Point(14, 16);
            this.m_lblVols.Name = "m_lblVols";
            this.m_lblVols.Size = new System.Drawing.Size(134, 13);
            this.m_lblVols.TabIndex = 1;
            this.m_lblVols.Text = "*Select drives to be copied";
            // 
            // WizPageArchiveMultiVol
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_lblVols);
            this.Controls.Add(this.m_lvMultiVolumes);
            this.HeaderDescription = "*Select the volume to be archived";
            this.HeaderTitle = "*Volume Selection";
            this.Name = "WizPageArchiveMultiVol";
            this.Size = new System.Drawing.Size(529, 338);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion /Designer generated code
        #endregion /Constructor etc.

		#region Localisation things
		public WizPageArchiveMultiVol()
		{
			// Required for WinForms Designer support
			InitializeComponent();

			// Runs after InitializeComponent, because the controls must exist first; it replaces
			// the asterisk-marked designer texts with string-table entries.
			LoadStrings();
		}
		public override void LocalizeText()
		{
		}
		private void LoadStrings()
		{
			this.HeaderDescription =	StringTable.GetString("LABEL_ARCHIVE_MULTIVOL_HEADER_DESC");
			this.HeaderTitle = StringTable.GetString("LABEL_ARCHIVE_MULTIVOL_HEADER_TITLE");
			m_lblVols.Text = StringTable.GetString("LABEL_ARCHIVE_MULTIVOL_TEXT");
			m_chDrives.Text = StringTable.GetString("COL_VOLUMES_DRIVENAME");
			m_chFilename.Text = StringTable.GetString("COL_CONVERT_DEST_FILENAME");
		}
		#endregion /Localisation things

		#region Public Methods
		public override void Activate()
		{
			WizardArchive wiz = this.WizParent as WizardArchive;

            // Clearing first keeps repeated activations from duplicating rows. Check marks are
            // re-read from IncludeInVirtualDisk, so only choices already committed by Next
            // reappear.
            m_lvMultiVolumes.Items.Clear();
			if (wiz.P2vVolumes != null)
			{
				string drive;
				string name;
				ListViewItem item;

				foreach(VProObj.P2vVolumeInfo pInfo in wiz.P2vVolumes)
				{
					drive = pInfo.DriveLetter;
					name = pInfo.SourceLocation.DisplayFilename;
					item = new ListViewItem();
					item.Text = drive;
					// Index 0 is the drive text, so inserting at 1 puts the filename under the
					// Filename column.
					item.SubItems.Insert(1, new ListViewItem.ListViewSubItem(item,name));
					item.Checked = pInfo.IncludeInVirtualDisk;
					// The volume ID is the key Next matches on, because sorting can reorder the
					// rows away from the array order.
					item.Tag = pInfo.VolumeID;
					m_lvMultiVolumes.Items.Add(item);
				}
				if (m_lvMultiVolumes.Items.Count > 0)
					m_lvMultiVolumes.Items[0].Selected = true;
			}

            m_lvMultiVolumes.Sorting = SortOrder.Ascending;
            m_lvMultiVolumes.Sort();
		}
		#endregion /Public Methods

		public override bool Next() 
		{
			WizardArchive parentWizard = WizParent as WizardArchive;
			
			// Returns false, so the wizard does not advance, when no row is checked; the volumes
			// are only updated on this path.
			if ( m_lvMultiVolumes.Items.Count > 0 && m_lvMultiVolumes.CheckedItems.Count>0)
			{
				foreach (ListViewItem lvi in  m_lvMultiVolumes.Items)
				{
					// Every volume whose ID equals the row's tag receives the row's state, so an
					// unchecked row sets IncludeInVirtualDisk to false.
					for (int i=0;i<parentWizard.P2vVolumes.Length;i++)
					{
						if ((string)lvi.Tag == ((VProObj.IP2vVolumeInfo)parentWizard.P2vVolumes[i]).VolumeID )
						{
							((VProObj.IP2vVolumeInfo)parentWizard.P2vVolumes[i]).IncludeInVirtualDisk = lvi.Checked;
						}
					}
				}
				return true;
			}

			return false; 
		}

        /// <summary>
        /// Set only while a column click changes Sorting and SortColumn.
        /// </summary>
        private bool isSorting = false;
		private void m_lvMultiVolumes_ItemChecked(object sender, System.Windows.Forms.ItemCheckedEventArgs e)
		{
            if(isSorting == false)
            {
                try
                {
                    if (m_lvMultiVolumes.CheckedItems != null && m_lvMultiVolumes.CheckedItems.Count > 0)
                        this.EnableButtonNext = true;
                    else
                        this.EnableButtonNext = false;

                    // Selecting the toggled row keeps the highlight on the row the user just
                    // changed.
                    e.Item.Selected = true;
                    wizardParent.UpdatePageButtons();
                }
                catch
                {
                }
            } // end of if(isSorting == false)
		}

        private void m_lvMultiVolumes_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            isSorting = true;
            if (m_lvMultiVolumes.Sorting == SortOrder.Ascending)
            {
                m_lvMultiVolumes.Sorting = SortOrder.Descending;
            }
            else
            {
                m_lvMultiVolumes.Sorting = SortOrder.Ascending;
            }
            // For example, if the list is ascending and the user clicks column 1, the list becomes
            // descending by filename.
            m_lvMultiVolumes.SortColumn = e.Column;
            isSorting = false;
        }
	}
}
