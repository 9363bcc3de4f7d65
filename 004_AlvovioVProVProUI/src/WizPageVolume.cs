/*
 * Lists the computer's drives with check boxes and saves the checked ones into an image job.
 * Activate takes the container's current job when there is one. It lists valid drives that are
 * mounted or already in the job, checks the job's drives, and enables Next only while something is
 * checked. Next writes the checked drive IDs into the job and collects the inclusive tags of the
 * checked drives. It hands the tags, and the unchecked listed drives that share one, to static
 * properties of WizPageVolumeRelationships. It then shows or hides that page among WizardPages
 * and, when no drive is related and the job has no name, gives the job a default name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Alvovio.Resources;
using Alvovio.UI.Forms;
using Alvovio.UI.Wizards;
using VProObj;

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// Wizard page that picks the drives a backup includes. Next stores the checked drives in the
	/// job and tells the related-drives page which other drives share a tag with them; that page
	/// is hidden when there are none.
	/// </summary>
	public class WizPageVolume : ClassicWizardPage
	{
		#region Designer generated member vars
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label lblVolumes;
		protected System.Windows.Forms.ListView lvVolumes;
		private System.Windows.Forms.ColumnHeader chName;
		private System.Windows.Forms.ColumnHeader chSize;
		private System.Windows.Forms.ColumnHeader chUsedSpace;
		private System.Windows.Forms.ColumnHeader chLastImage;
		#endregion

		/// <summary>
		/// Optional. When set and it has a current job, that job replaces m_ImageJob on each
		/// activation.
		/// </summary>
		protected IImgJobContainer m_ImageJobContainer;
		protected VProConnection m_Connection;
		protected VProObj.ImageJob m_ImageJob;
		/// <summary>
		/// Set through WizardPages. While it is null, Next shows or hides no page.
		/// </summary>
		protected RandomAccessOrWizardBasePage[] m_WizPages;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Designer generated code
		private void InitializeComponent()
		{
			this.lblVolumes = new System.Windows.Forms.Label();
			this.lvVolumes = new System.Windows.Forms.ListView();
			this.chName = new System.Windows.Forms.ColumnHeader();
			this.chSize = new System.Windows.Forms.ColumnHeader();
			this.chUsedSpace = new System.Windows.Forms.ColumnHeader();
			this.chLastImage = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// lblVolumes
			// 
			this.lblVolumes.AutoSize = true;
			this.lblVolumes.Location = new System.Drawing.Point(8, 8);
			this.lblVolumes.Name = "lblVolumes";
			this.lblVolumes.Size = new System.Drawing.Size(150, 13);
			this.lblVolumes.TabIndex = 0;
			this.lblVolumes.Text = "*Drives to back up:";
			// 
			// lvVolumes
			// 
			this.lvVolumes.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.lvVolumes.CheckBoxes = true;
			this.lvVolumes.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.chName,
				this.chSize,
				this.chUsedSpace,
				this.chLastImage});
			this.lvVolumes.FullRowSelect = true;
			this.lvVolumes.HideSelection = false;
			this.lvVolumes.Location = new System.Drawing.Point(8, 26);
			this.lvVolumes.Name = "lvVolumes";
			this.lvVolumes.Size = new System.Drawing.Size(474, 340);
			this.lvVolumes.TabIndex = 1;
			this.lvVolumes.UseCompatibleStateImageBehavior = false;
			this.lvVolumes.View = System.Windows.Forms.View.Details;
			this.lvVolumes.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lvVolumes_ItemChecked);
			// 
			// chName
			// 
			this.chName.Text = "*Drive";
			this.chName.Width = 150;
			// 
			// chSize
			// 
			this.chSize.Text = "*Size";
			this.chSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.chSize.Width = 90;
			// 
			// chUsedSpace
			// 
			this.chUsedSpace.Text = "*Used Space";
			this.chUsedSpace.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.chUsedSpace.Width = 90;
			// 
			// chLastImage
			// 
			this.chLastImage.Text = "*Last Backup";
			this.chLastImage.Width = 120;
			// 
			// WizPageVolume
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.lvVolumes);
			this.Controls.Add(this.lblVolumes);
			this.HeaderDescription = "*Select the drives to include in the recovery points.";
			this.HeaderTitle = "*Drives";
			this.Name = "WizPageVolume";
			this.Size = new System.Drawing.Size(490, 377);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		public WizPageVolume( IImgJobContainer imgJobContainer, VProConnection vProConn, VProObj.ImageJob ij ) : base()
		{
			InitializeComponent();
			m_ImageJobContainer = imgJobContainer;
			m_Connection = vProConn;
			m_ImageJob = ij;
			lvVolumes.SmallImageList = ImageService.MasterImageList16;
		}

		/// <summary>
		/// The wizard's pages; the related-drives page among them is shown or hidden by Next.
		/// </summary>
		[Category("Wizard"), Description("The wizard pages to show.")]
		public virtual RandomAccessOrWizardBasePage[] WizardPages
		{
			set { m_WizPages = value; }
		}

		public override void LocalizeText()
		{
			this.HeaderTitle = StringTable.GetString( "HEADER_DRIVES" );
			this.HeaderDescription = StringTable.GetString( "LABEL_CREATEIMAGE_VOLUME_SUBTITLE" );
			lblVolumes.Text = StringTable.GetString( "LABEL_CREATEIMAGE_VOLUME_VOLUMESTOBACKUP" );
			chName.Text = StringTable.GetString( "COL_VOLUMES_DRIVENAME" );
			chSize.Text = StringTable.GetString( "COL_SIZE" );
			chUsedSpace.Text = StringTable.GetString( "COL_VOLUMES_USEDSPACE" );
			chLastImage.Text = StringTable.GetString( "COL_CREATEIMAGE_VOLUME_LASTIMAGE" );
		}

		/// <summary>
		/// Lists the valid drives with the job's drives checked.
		/// </summary>
		public override void Activate()
		{
			// The current job is read again on each activation, so the page edits whichever job
			// the container holds now.
			if( m_ImageJobContainer != null && m_ImageJobContainer.GetCurrentJob() != null )
				m_ImageJob = m_ImageJobContainer.GetCurrentJob();

			try
			{
				ArrayList alJobVolumes = new ArrayList();
				// A missing or non-array Volumes value leaves the list with no drives checked.
				object[] jobVolumes = m_ImageJob.Volumes as object[];
				if( jobVolumes != null )
					alJobVolumes.AddRange( jobVolumes );

				lvVolumes.BeginUpdate();
				lvVolumes.Items.Clear();
				object[] volumes = m_Connection.Volumes;
				if( volumes != null )
				{
					foreach( VProObj.Volume vol in volumes )
					{
						// Invalid volumes are never listed. A job drive that is invalid is
						// therefore dropped from the job when Next saves the checked items.
						if( !vol.Valid )
							continue;
						bool inJob = alJobVolumes.Contains( vol.ID );
						// Unmounted volumes appear only when the job already includes them. For
						// example, with job drives A and B and B unmounted, both are listed and
						// checked, while an unmounted C outside the job is skipped.
						if( !vol.Mounted && !inJob )
							continue;
						VolumeItem item = new VolumeItem( m_Connection, vol );
						item.Checked = inJob;
						lvVolumes.Items.Add( item );
					}
				}
				// Assigning the sorter also sorts the items just added.
				lvVolumes.ListViewItemSorter = new VolumeItemComparer( 0, true );
				lvVolumes.EndUpdate();
			}
			catch( Exception e )
			{
				// EndUpdate is called on the failure path as well, so the list is not left
				// suspended.
				lvVolumes.EndUpdate();
				Result r = new Result( "ERR_VOLUME_PROPERTIES" );
				VProUtils.ShowErrorMessage( Handle, ParentForm.Text, r, e.Message, VProUtils.MessageFlags.Error );
			}
			// This runs after either path, so the Next button matches whatever ended up checked.
			UpdateNextState();
		}

		/// <summary>
		/// At least one drive must be checked. The checked drives become the job's drives.
		/// </summary>
		public override bool Next()
		{
			// The button state already blocks an empty selection; this check stops Next when it is
			// called with nothing checked anyway.
			if( lvVolumes.CheckedItems.Count == 0 )
			{
				AlertDialog.Show( StringTable.GetString( "ERR_VOLUME_REQUIRED" ), ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error );
				lvVolumes.Focus();
				return false;
			}

			try
			{
				List<VProObj.Volume> selected = new List<VProObj.Volume>();
				// The array size equals the number of checked items, and i fills it in the list's
				// checked order.
				object[] volIds = new object[lvVolumes.CheckedItems.Count];
				int i = 0;
				foreach( VolumeItem item in lvVolumes.CheckedItems )
				{
					selected.Add( item.Volume );
					volIds[i++] = item.Volume.ID;
				}
				// The job's drive list is replaced, not merged.
				m_ImageJob.Volumes = volIds;

				bool bRelated = FindRelatedVolumes( selected );
				ShowRelationshipsPage( bRelated );
				// The default name is set only when the related-drives page stays hidden and the
				// job has no name.
				if( !bRelated && ( m_ImageJob.DisplayName == null || m_ImageJob.DisplayName.Length == 0 ) )
				{
					m_ImageJob.DisplayName = ProtectorUtils.GetDefaultDisplayNameForJob( m_Connection, m_ImageJob );
				}
			}
			catch( Exception e )
			{
				Result r = new Result( "ERR_SAVING_VOLUMES" );
				VProUtils.ShowErrorMessage( Handle, ParentForm.Text, r, e.Message, VProUtils.MessageFlags.Error );
				return false;
			}
			return true;
		}

		/// <summary>
		/// The unchecked drives that share an inclusive tag with a checked drive are handed to the
		/// related-drives page, with the tags of the checked drives. Returns true when there is
		/// at least one.
		/// </summary>
		protected bool FindRelatedVolumes( List<VProObj.Volume> selected )
		{
			// This builds the union of the checked drives' tags without duplicates. For example, C
			// with "sys;data" and D with "data" give ["sys", "data"].
			List<string> tags = new List<string>();
			foreach( VProObj.Volume v in selected )
			{
				foreach( string tag in GetInclusiveTags( v ) )
				{
					if( !tags.Contains( tag ) )
						tags.Add( tag );
				}
			}

			List<VProObj.Volume> related = new List<VProObj.Volume>();
			if( tags.Count > 0 )
			{
				// Only listed, unchecked drives are considered. The break adds each drive at most
				// once, even when it shares several tags.
				foreach( VolumeItem item in lvVolumes.Items )
				{
					if( item.Checked )
						continue;
					foreach( string tag in GetInclusiveTags( item.Volume ) )
					{
						if( tags.Contains( tag ) )
						{
							related.Add( item.Volume );
							break;
						}
					}
				}
			}

			// Both static properties are written on every call, even when empty, so values from an
			// earlier Next are replaced.
			Alvovio.VPro.VProUI.WizardCreate.WizPageVolumeRelationships.AllVolTags = tags;
			Alvovio.VPro.VProUI.WizardCreate.WizPageVolumeRelationships.RelatedVolumes = related;
			return related.Count > 0;
		}

		private static string[] GetInclusiveTags( VProObj.Volume v )
		{
			// A volume without IVolume5 or without an inclusive tag string has no tags. Empty
			// entries are dropped, so "a;;b;" yields "a" and "b".
			IVolume5 v5 = v as IVolume5;
			if( v5 == null || String.IsNullOrEmpty( v5.VolumeTagInclusive ) )
				return new string[0];
			return v5.VolumeTagInclusive.Split( new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries );
		}

		private void ShowRelationshipsPage( bool show )
		{
			if( m_WizPages == null )
				return;
			foreach( RandomAccessOrWizardBasePage p in m_WizPages )
			{
				// Every relationships page in the list gets the same visibility.
				if( p is Alvovio.VPro.VProUI.WizardCreate.WizPageVolumeRelationships )
					p.ShowPage = show;
			}
		}

		private void UpdateNextState()
		{
			// Next is enabled only while at least one drive is checked. UpdatePageButtons makes
			// the parent wizard redraw its buttons with that state.
			this.EnableButtonNext = lvVolumes.CheckedItems.Count > 0;
			if( this.WizParent != null )
				this.WizParent.UpdatePageButtons();
		}

		private void lvVolumes_ItemChecked( object sender, ItemCheckedEventArgs e )
		{
			UpdateNextState();
		}
	}
}
