/*
 * Provides an options dialog page for editing extension groups: named sets of file extension
 * patterns, read from and written back to the protector through ProtectorUtils. The left list view
 * holds one item per group, with its DisplayExtensionGroup object kept in the item's Tag. The
 * right list view shows the extensions of the one selected group, and m_sCurrentGroupID records
 * which group that is, so the edited list can be copied back into that group's Tag before the view
 * changes. Toolbar buttons add, rename, remove and restore groups and extensions, and the
 * label-edit handlers check and normalize the names typed in. Apply first flushes the extensions
 * on screen, then collects every Tag and writes the whole set back in a single call.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using Alvovio.UI;
using Alvovio.UI.Forms;
using Alvovio.Resources;

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// Extension groups.
	/// </summary>
	public class RADPageOptionsExtGroups : RandomAccessDialogPage
	{
		/// <summary>
		/// Designer container that owns the two sort timers, so disposing it also disposes them.
		/// </summary>
		private System.ComponentModel.IContainer components;

		#region Fields

		/// <summary>
		/// Set only after the page loads successfully. Until then, Apply writes nothing and
		/// OnChanged raises no change notification.
		/// </summary>
		private bool initialized = false;

		/// <summary>
		/// Id of the group whose extensions are shown in m_lvExtensions, or null when none is
		/// shown. FillExtensionsList uses it to write the visible list back to the right group
		/// before showing another one.
		/// </summary>
		private string			m_sCurrentGroupID		= null;
		/// <summary>
		/// Taken from the connection in the constructor. It is the target of both reads and writes
		/// of extension groups, and it supplies the computer name for the page text.
		/// </summary>
		private VProAuto.IProtectorAuto	m_Protector				= null;
		/// <summary>
		/// Kept so Apply can check control access on this connection before saving.
		/// </summary>
		private VProConnection	m_VproConn;

		// Used to store item info before editing
		private string m_sItemBeforeEdit = null;

		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.ListView m_lvExtensions;
		private System.Windows.Forms.ColumnHeader m_chExtensions;
		private System.Windows.Forms.Label m_lblExtensions;
		private System.Windows.Forms.ListView m_lvGroups;
		private System.Windows.Forms.ColumnHeader m_chTypes;
		private System.Windows.Forms.Label m_lblExtensionGroups;
		private System.Windows.Forms.Timer m_timerSortGroups;
		private System.Windows.Forms.Timer m_timerSortExtensions;
		private System.Windows.Forms.ToolStrip m_TypesToolStrip;
		private System.Windows.Forms.ToolStripButton m_tsbAddFileTypeButton;
		private System.Windows.Forms.ToolStripButton m_tsbRemoveFileTypeButton;
		private System.Windows.Forms.ToolStripButton m_tsbEditFileTypeButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;		
		private System.Windows.Forms.ToolStripButton m_tsbRestoreFileTypesButton;
		private System.Windows.Forms.ToolStrip m_ExtensionsToolStrip;
		private System.Windows.Forms.ToolStripButton m_tsbAddExtensionButton;
		private System.Windows.Forms.ToolStripButton m_tsbRemoveExtensionButton;
		private System.Windows.Forms.ToolStripButton m_tsbEditExtensionButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripButton m_tsbRestoreExtensionsButton;

		#endregion


		#region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) 
		{
			// The components container exists only if InitializeComponent ran, so it is checked
			// for null before it is disposed.
			if (disposing && components != null) 
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		#endregion

		#region Designer
		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{			
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem(new string[] {
            "*.test"}, -1, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F));
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.m_lvExtensions = new System.Windows.Forms.ListView();
			this.m_chExtensions = new System.Windows.Forms.ColumnHeader();
			this.m_lblExtensions = new System.Windows.Forms.Label();
			this.m_lvGroups = new System.Windows.Forms.ListView();
			this.m_chTypes = new System.Windows.Forms.ColumnHeader();
			this.m_lblExtensionGroups = new System.Windows.Forms.Label();
			this.m_timerSortGroups = new System.Windows.Forms.Timer(this.components);
			this.m_timerSortExtensions = new System.Windows.Forms.Timer(this.components);
			this.m_TypesToolStrip = new System.Windows.Forms.ToolStrip();
			this.m_tsbAddFileTypeButton = new System.Windows.Forms.ToolStripButton();
			this.m_tsbRemoveFileTypeButton = new System.Windows.Forms.ToolStripButton();
			this.m_tsbEditFileTypeButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.m_tsbRestoreFileTypesButton = new System.Windows.Forms.ToolStripButton();
			this.m_ExtensionsToolStrip = new System.Windows.Forms.ToolStrip();
			this.m_tsbAddExtensionButton = new System.Windows.Forms.ToolStripButton();
			this.m_tsbRemoveExtensionButton = new System.Windows.Forms.ToolStripButton();
			this.m_tsbEditExtensionButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.m_tsbRestoreExtensionsButton = new System.Windows.Forms.ToolStripButton();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.m_TypesToolStrip.SuspendLayout();
			this.m_ExtensionsToolStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.Transparent;
			this.panel2.Controls.Add(this.m_ExtensionsToolStrip);
			this.panel2.Location = new System.Drawing.Point(186, 280);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(152, 32);
			this.panel2.TabIndex = 11;
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.Transparent;
			this.panel1.Controls.Add(this.m_TypesToolStrip);
			this.panel1.Location = new System.Drawing.Point(7, 280);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(152, 32);
			this.panel1.TabIndex = 8;
			// 
			// m_lvExtensions
			// 
			this.m_lvExtensions.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_chExtensions});
			this.m_lvExtensions.GridLines = true;
			this.m_lvExtensions.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.m_lvExtensions.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem2});
			this.m_lvExtensions.LabelEdit = true;
			this.m_lvExtensions.Location = new System.Drawing.Point(188, 39);
			this.m_lvExtensions.Name = "m_lvExtensions";
			this.m_lvExtensions.Size = new System.Drawing.Size(152, 241);
			this.m_lvExtensions.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.m_lvExtensions.TabIndex = 10;
			this.m_lvExtensions.UseCompatibleStateImageBehavior = false;
			this.m_lvExtensions.View = System.Windows.Forms.View.Details;
			this.m_lvExtensions.SelectedIndexChanged += new System.EventHandler(this.Extensions_SelectedIndexChanged);
			this.m_lvExtensions.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.Extensions_AfterLabelEdit);
			// 
			// m_chExtensions
			// 
			this.m_chExtensions.Text = "*N/A";
			this.m_chExtensions.Width = 125;
			// 
			// m_lblExtensions
			// 
			this.m_lblExtensions.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.m_lblExtensions.Location = new System.Drawing.Point(188, 8);
			this.m_lblExtensions.Name = "m_lblExtensions";
			this.m_lblExtensions.Size = new System.Drawing.Size(152, 27);
			this.m_lblExtensions.TabIndex = 9;
			this.m_lblExtensions.Text = "*Extensions:";
			this.m_lblExtensions.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// m_lvGroups
			// 
			this.m_lvGroups.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_chTypes});
			this.m_lvGroups.GridLines = true;
			this.m_lvGroups.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.m_lvGroups.HideSelection = false;
			this.m_lvGroups.LabelEdit = true;
			this.m_lvGroups.Location = new System.Drawing.Point(7, 39);
			this.m_lvGroups.Name = "m_lvGroups";
			this.m_lvGroups.Size = new System.Drawing.Size(152, 241);
			this.m_lvGroups.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.m_lvGroups.TabIndex = 7;
			this.m_lvGroups.UseCompatibleStateImageBehavior = false;
			this.m_lvGroups.View = System.Windows.Forms.View.Details;
			this.m_lvGroups.SelectedIndexChanged += new System.EventHandler(this.Groups_SelectedIndexChanged);
			this.m_lvGroups.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.Groups_AfterLabelEdit);
			// 
			// m_chTypes
			// 
			this.m_chTypes.Text = "*Group";
			this.m_chTypes.Width = 120;
			// 
			// m_lblExtensionGroups
			// 
			this.m_lblExtensionGroups.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.m_lblExtensionGroups.Location = new System.Drawing.Point(7, 8);
			this.m_lblExtensionGroups.Name = "m_lblExtensionGroups";
			this.m_lblExtensionGroups.Size = new System.Drawing.Size(152, 27);
			this.m_lblExtensionGroups.TabIndex = 6;
			this.m_lblExtensionGroups.Text = "*Extension groups:";
			this.m_lblExtensionGroups.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// m_timerSortGroups
			// 
			this.m_timerSortGroups.Tick += new System.EventHandler(this.SortGroups_Tick);
			// 
			// m_timerSortExtensions
			// 
			this.m_timerSortExtensions.Tick += new System.EventHandler(this.SortExtensions_Tick);
			// 
			// m_TypesToolStrip
			// 
			this.m_TypesToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.m_TypesToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_tsbAddFileTypeButton,
            this.m_tsbRemoveFileTypeButton,
            this.m_tsbEditFileTypeButton,
            this.toolStripSeparator1,
            this.m_tsbRestoreFileTypesButton});
			this.m_TypesToolStrip.Location = new System.Drawing.Point(0, 0);
			this.m_TypesToolStrip.Name = "m_TypesToolStrip";
			this.m_TypesToolStrip.Size = new System.Drawing.Size(152, 25);
			this.m_TypesToolStrip.TabIndex = 12;
			this.m_TypesToolStrip.TabStop = true;
			this.m_TypesToolStrip.Text = "toolStrip1";
			// 
			// m_tsbAddFileTypeButton
			// 
			this.m_tsbAddFileTypeButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.m_tsbAddFileTypeButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.m_tsbAddFileTypeButton.Name = "m_tsbAddFileTypeButton";
			this.m_tsbAddFileTypeButton.Size = new System.Drawing.Size(23, 22);
			this.m_tsbAddFileTypeButton.Text = "*Add";
			this.m_tsbAddFileTypeButton.Click += new System.EventHandler(this.m_tsbAddFileTypeButton_Click);
			// 
			// m_tsbRemoveFileTypeButton
			// 
			this.m_tsbRemoveFileTypeButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.m_tsbRemoveFileTypeButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.m_tsbRemoveFileTypeButton.Name = "m_tsbRemoveFileTypeButton";
			this.m_tsbRemoveFileTypeButton.Size = new System.Drawing.Size(23, 22);
			this.m_tsbRemoveFileTypeButton.Text = "*Remove";
			this.m_tsbRemoveFileTypeButton.Click += new System.EventHandler(this.m_tsbRemoveFileTypeButton_Click);
			// 
			// m_tsbEditFileTypeButton
			// 
			this.m_tsbEditFileTypeButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.m_tsbEditFileTypeButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.m_tsbEditFileTypeButton.Name = "m_tsbEditFileTypeButton";
			this.m_tsbEditFileTypeButton.Size = new System.Drawing.Size(23, 22);
			this.m_tsbEditFileTypeButton.Text = "*Edit";
			this.m_tsbEditFileTypeButton.Click += new System.EventHandler(this.m_tsbEditFileTypeButton_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// m_tsbRestoreFileTypesButton
			// 
			this.m_tsbRestoreFileTypesButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.m_tsbRestoreFileTypesButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.m_tsbRestoreFileTypesButton.Name = "m_tsbRestoreFileTypesButton";
			this.m_tsbRestoreFileTypesButton.Size = new System.Drawing.Size(23, 22);
			this.m_tsbRestoreFileTypesButton.Text = "*Defaults";
			this.m_tsbRestoreFileTypesButton.Click += new System.EventHandler(this.m_tsbRestoreFileTypesButton_Click);
			// 
			// m_ExtensionsToolStrip
			// 
			this.m_ExtensionsToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.m_ExtensionsToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_tsbAddExtensionButton,
            this.m_tsbRemoveExtensionButton,
            this.m_tsbEditExtensionButton,
            this.toolStripSeparator2,
            this.m_tsbRestoreExtensionsButton});
			this.m_ExtensionsToolStrip.Location = new System.Drawing.Point(0, 0);
			this.m_ExtensionsToolStrip.Name = "m_ExtensionsToolStrip";
			this.m_ExtensionsToolStrip.Size = new System.Drawing.Size(152, 25);
			this.m_ExtensionsToolStrip.TabIndex = 13;
			this.m_ExtensionsToolStrip.TabStop = true;
			this.m_ExtensionsToolStrip.Text = "toolStrip1";
			// 
			// m_tsbAddExtensionButton
			// 
			this.m_tsbAddExtensionButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.m_tsbAddExtensionButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.m_tsbAddExtensionButton.Name = "m_tsbAddExtensionButton";
			this.m_tsbAddExtensionButton.Size = new System.Drawing.Size(23, 22);
			this.m_tsbAddExtensionButton.Text = "*Add";
			this.m_tsbAddExtensionButton.Click += new System.EventHandler(this.m_tsbAddExtensionButton_Click);
			// 
			// m_tsbRemoveExtensionButton
			// 
			this.m_tsbRemoveExtensionButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.m_tsbRemoveExtensionButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.m_tsbRemoveExtensionButton.Name = "m_tsbRemoveExtensionButton";
			this.m_tsbRemoveExtensionButton.Size = new System.Drawing.Size(23, 22);
			this.m_tsbRemoveExtensionButton.Text = "*Remove";
			this.m_tsbRemoveExtensionButton.Click += new System.EventHandler(this.m_tsbRemoveExtensionButton_Click);
			// 
			// m_tsbEditExtensionButton
			// 
			this.m_tsbEditExtensionButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.m_tsbEditExtensionButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.m_tsbEditExtensionButton.Name = "m_tsbEditExtensionButton";
			this.m_tsbEditExtensionButton.Size = new System.Drawing.Size(23, 22);
			this.m_tsbEditExtensionButton.Text = "*Edit";
			this.m_tsbEditExtensionButton.Click += new System.EventHandler(this.m_tsbEditExtensionButton_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
			// 
			// m_tsbRestoreExtensionsButton
			// 
			this.m_tsbRestoreExtensionsButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.m_tsbRestoreExtensionsButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.m_tsbRestoreExtensionsButton.Name = "m_tsbRestoreExtensionsButton";
			this.m_tsbRestoreExtensionsButton.Size = new System.Drawing.Size(23, 22);
			this.m_tsbRestoreExtensionsButton.Text = "*Defaults";
			this.m_tsbRestoreExtensionsButton.Click += new System.EventHandler(this.m_tsbRestoreExtensionsButton_Click);
			// 
			// RADPageOptionsExtGroups
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.m_lvExtensions);
			this.Controls.Add(this.m_lblExtensions);
			this.Controls.Add(this.m_lvGroups);
			this.Controls.Add(this.m_lblExtensionGroups);
			this.Name = "RADPageOptionsExtGroups";
			this.PageGroup = "TAB_AGENTPP_DEFAULTS";
			this.PageTitle = "TITLE_EXTENSION_CATEGORIES";
			this.Size = new System.Drawing.Size(350, 329);
			this.Load += new System.EventHandler(this.RADPageOptionsExtGroups_Load);
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.m_TypesToolStrip.ResumeLayout(false);
			this.m_TypesToolStrip.PerformLayout();
			this.m_ExtensionsToolStrip.ResumeLayout(false);
			this.m_ExtensionsToolStrip.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		#region Public methods
		/// <summary>
		/// Construct and initialize controls.
		/// </summary>
		public RADPageOptionsExtGroups(VProConnection conn)
		{
			// Controls must exist before LoadGraphics and LoadStrings assign images and texts to
			// them.
			InitializeComponent();
			m_VproConn = conn;
			// Must be set before LoadStrings, which reads the connected computer name from it for
			// the page text.
			m_Protector = conn.Protector;

			LoadGraphics();
			LoadStrings();
		}


		public override void LocalizeText()
		{
		}
		#endregion

		#region Embedded Methods

		// Initialize graphics.
		private void LoadGraphics()
		{
			// Types list view
			m_TypesToolStrip.ImageList = ImageService.MasterImageList16;
			// Both toolbars share the master 16-pixel image list, so each button only needs an
			// index into it. The group and extension toolbars use the same four icons in the same
			// order.
			this.m_tsbAddFileTypeButton.ImageIndex    = ImageService.GetImageIndex(ImageService.Image16.COMMON_ADDNEW);
			this.m_tsbRemoveFileTypeButton.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.COMMON_MINUS);
			this.m_tsbEditFileTypeButton.ImageIndex   = ImageService.GetImageIndex(ImageService.Image16.IMAGEACTION_RENAME);
			this.m_tsbRestoreFileTypesButton.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.COMMON_RESET);

			// Extensions list view
			m_ExtensionsToolStrip.ImageList = ImageService.MasterImageList16;
			this.m_tsbAddExtensionButton.ImageIndex    = ImageService.GetImageIndex(ImageService.Image16.COMMON_ADDNEW);
			this.m_tsbRemoveExtensionButton.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.COMMON_MINUS);
			this.m_tsbEditExtensionButton.ImageIndex   = ImageService.GetImageIndex(ImageService.Image16.IMAGEACTION_RENAME);
			this.m_tsbRestoreExtensionsButton.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.COMMON_RESET);
		}

		// Fill in control strings.
		private void LoadStrings()
		{
			// Every string lookup is inside one try with an empty catch. If any lookup throws, the
			// remaining texts keep their designer defaults and the page still opens.
			try
			{
				// misc
				this.Text  					= StringTable.GetString("TITLE_OPTIONS") + this.m_Protector.ConnectedComputer;
				this.PageTitle				= StringTable.GetString("TITLE_EXTENSION_CATEGORIES");
				this.PageGroup				= StringTable.GetString("TAB_AGENTPP_DEFAULTS");
				this.HeaderTitle			= StringTable.GetString("TITLE_EXTENSION_CATEGORIES");
				this.HeaderDescription		= StringTable.GetString("TITLE_EXTENSION_DESCRIPTION");
				m_lblExtensionGroups.Text	= StringTable.GetString("LABEL_FILE_EXTENSION_CATEGORIES");
				m_lblExtensions.Text		= StringTable.GetString("LABEL_EXTENSIONS");

				m_tsbAddFileTypeButton.ToolTipText			= StringTable.GetString("ALT_BUTTON_ADD_FILE_TYPE");
				m_tsbRemoveFileTypeButton.ToolTipText		= StringTable.GetString("ALT_BUTTON_REMOVE_FILE_TYPE");
				m_tsbEditFileTypeButton.ToolTipText			= StringTable.GetString("ALT_BUTTON_EDIT_FILE_TYPE");
				m_tsbRestoreFileTypesButton.ToolTipText		= StringTable.GetString("ALT_BUTTON_RESTORE_DEFAULT_FILE_TYPES");
				m_tsbAddExtensionButton.ToolTipText			= StringTable.GetString("ALT_BUTTON_ADD_EXTENSION");
				m_tsbRemoveExtensionButton.ToolTipText		= StringTable.GetString("ALT_BUTTON_REMOVE_EXTENSION");
				m_tsbEditExtensionButton.ToolTipText		= StringTable.GetString("ALT_BUTTON_EDIT_EXTENSION");
				m_tsbRestoreExtensionsButton.ToolTipText		= StringTable.GetString("ALT_BUTTON_RESTORE_DEFAULT_EXTENSIONS");

				// List view column headers
				m_chTypes.Text		= StringTable.GetString("UIM_TITLE_FILE_TYPE");
				m_chExtensions.Text	= StringTable.GetString("UIM_TITLE_EXTENSION");
			}
			catch
			{
			}
		}
		#endregion

		#region OnLoad

		// Load extension group info.
		private void RADPageOptionsExtGroups_Load(object sender, EventArgs e)
		{
			// If loading fails, this page is disabled and the dialog switches to the general
			// options page, provided that page exists. initialized then stays unset.
			try
			{
				// A failure here, in filling the list or in selecting an item, leads to the catch
				// below.
				DisplayExtensionGroup[] dega = ProtectorUtils.GetExtensionGroups(this.m_Protector);

				FillGroupsList(dega);
				// Called with no group selected, so it clears the extension list and disables the
				// group-dependent buttons before anything is selected.
				Groups_SelectedIndexChanged(null, null);

				// Selecting the first group raises SelectedIndexChanged, which shows that group's
				// extensions and enables the buttons that fit its type.
				if(m_lvGroups.Items != null && m_lvGroups.Items.Count > 0)
				    m_lvGroups.Items[0].Selected = true;
			}
			catch
			{
				if(null != this.dialogParent)
				{
					RandomAccessOrWizardBasePage page = dialogParent.FindPage("RADPageOptionsGeneral");
					if(null != page)
					{
						// Switches pages before disabling this one, so the dialog is not left
						// showing a page that is disabled.
						dialogParent.ShowPage("RADPageOptionsGeneral");
						dialogParent.DisablePage("RADPageOptionsExtGroups");
					}
				}
				return;
			}

			this.initialized = true;
		}

		#endregion

		#region Apply()

		// Apply any changes.
		override public bool Apply()
		{
			// A page that never loaded reports success without saving, so it does not stop the
			// rest of the dialog from applying.
			if( !this.initialized)
				return true;

			// Without control access the save is refused and false is returned, with nothing
			// written.
			if (!UIMainUtils.CheckControlAccess(m_VproConn, null))
			{
				return false;
			}
			
			try
			{
				// Clearing the extension view first copies any edits still on screen into the
				// selected group's Tag, so the array built below includes them. It also deselects
				// nothing; it only refreshes the right-hand list and the buttons.
				Groups_SelectedIndexChanged(null, null);
				int size = m_lvGroups.Items.Count;
				DisplayExtensionGroup [] dega = new DisplayExtensionGroup[size];
				int i = 0;

				foreach (ListViewItem lvi in m_lvGroups.Items)
				{
					// Each group item's Tag is a DisplayExtensionGroup, set in FillGroupsList or
					// AddFileType. The array follows the current display order.
					dega[i++] = (DisplayExtensionGroup)lvi.Tag;
				}


				// The full set replaces whatever the protector held. isDirty is cleared only once
				// this call returns without throwing.
				ProtectorUtils.SetExtensionGroups(this.m_Protector, dega);
				this.isDirty = false;

				return true;
			}
			catch(Exception e)
			{
				// Any failure during collection or saving is reported as a generic error that
				// includes the exception message, and Apply returns false.
				Result Ret = new Result("ERR_GENERIC");
				VProUtils.ShowErrorMessage(this.Handle, this.Text, Ret, e.Message, VProUtils.MessageFlags.Error);
				return false;
			}
		}

		#endregion 

		#region MiscCode

		/// <summary>
		/// Tells the parent dialog that data changed, but only after a successful load.
		/// </summary>
		private void OnChanged(object sender, System.EventArgs e)
		{
			if (this.initialized)
			{
				this.DlgParent.NotifyDataChanged(this);
			}
		}

		#region List manipulation -- file groups

		// Load extension group display list view.
		private void FillGroupsList(DisplayExtensionGroup[] dega)
		{
			// Flushes the extensions currently shown into their old group and empties the
			// right-hand list before the groups are replaced.
			FillExtensionsList(null);
			m_lvGroups.BeginUpdate();
			m_lvGroups.Items.Clear();

			ListViewItem lvi = null;

			foreach (DisplayExtensionGroup deg in dega)
			{
				lvi = new ListViewItem();
				lvi.Text = deg.Name;
				// The group object travels with its list item. Renames, extension edits and Apply
				// all work on this Tag.
				lvi.Tag = deg;
				m_lvGroups.Items.Add(lvi);
			}

			m_lvGroups.EndUpdate();
		}

		// Load extension display list view.
		private void FillExtensionsList(DisplayExtensionGroup deg)
		{
			// Before the view switches, the extensions on screen are written back into the group
			// they belong to. Without this step, edits made to the previous group would be lost.
			if (m_sCurrentGroupID != null)
			{
				UpdateExtensions(m_sCurrentGroupID);
			}			
			if(deg != null)
				m_sCurrentGroupID = deg.Id;
			else
				m_sCurrentGroupID = null;

			bool bCanRestore = false;			

			m_lvExtensions.BeginUpdate();
			m_lvExtensions.Items.Clear();

			if (deg != null)
			{
				m_lblExtensions.Text = 
					StringTable.Format("LABEL_EXTENSIONS_FOR_X", deg.Name);
				foreach (string ext in deg.Extensions)
				{
					m_lvExtensions.Items.Add(ext);
				}
				// Only default groups have factory extensions to go back to, so only they enable
				// the restore-extensions button.
				if (deg.Type == DisplayExtensionGroup.GroupType.Default)
				{
					bCanRestore = true;
				}								
			}
			else
			{
				m_lblExtensions.Text = StringTable.GetString("LABEL_EXTENSIONS");
			}

			m_lvExtensions.EndUpdate();			
			m_tsbRestoreExtensionsButton.Enabled = bCanRestore;
			// Refreshes the edit and remove buttons for the new list, which has nothing selected.
			Extensions_SelectedIndexChanged(null, null);
		}

		/// <summary>
		/// Copies the texts of all items in the extension view, as a string array, into the
		/// Extensions of the group whose Id matches sId. A null sId does nothing.
		/// </summary>
		private void UpdateExtensions(string sId)
		{
			if (sId != null)
			{
				ArrayList arr = new ArrayList();
				foreach (ListViewItem lvi in m_lvExtensions.Items)
				{					
					arr.Add(lvi.Text);
				}

				DisplayExtensionGroup degSrch;
				{
					String[] sItems = null;
					sItems = (String[])arr.ToArray(typeof(System.String));
					foreach (ListViewItem lvi in m_lvGroups.Items)
					{
						degSrch = lvi.Tag as DisplayExtensionGroup;
						// Stops at the first group with a matching Id, so only one group is
						// updated.
						if (degSrch.Id == sId)
						{
							degSrch.Extensions = sItems;
							break;
						}
					}
				}
			}
		}

		// The selected group changed. Update the list of extensions.
		private void Groups_SelectedIndexChanged(object sender, System.EventArgs e)
		{						
			// Always clears and flushes first. The selected group, if there is exactly one, is
			// shown again below.
			FillExtensionsList(null);

			bool bCanAdd = false;
			bool bCanEdit = false;
			bool bCanRemove = false;

			if (m_lvGroups.SelectedIndices.Count > 0)
			{
				// An extension can be added only when exactly one group is selected, whatever its
				// type.
				bCanAdd = m_lvGroups.SelectedIndices.Count == 1;

				if (m_lvGroups.SelectedIndices.Count == 1)
				{
					ListViewItem lvi = m_lvGroups.SelectedItems[0];
					DisplayExtensionGroup deg = (DisplayExtensionGroup)lvi.Tag;

					// Default groups can be selected and their extensions edited, but they cannot
					// be renamed or removed.
					if (deg.Type == DisplayExtensionGroup.GroupType.User)
					{
						bCanEdit = true;
						bCanRemove = true;
					}

					FillExtensionsList(deg);
				}
				else
				{
					// Several groups can be removed together only if none of them is a default
					// group. Adding an extension needs exactly one selected group.
					bCanRemove = true;
					foreach (ListViewItem lvi in m_lvGroups.SelectedItems)
					{
						DisplayExtensionGroup deg = (DisplayExtensionGroup)lvi.Tag;
						if (deg.Type == DisplayExtensionGroup.GroupType.Default)
						{
							bCanRemove = false;
							break;
						}
					}
				}
			}

			m_tsbAddExtensionButton.Enabled = bCanAdd;
			m_tsbEditFileTypeButton.Enabled = bCanEdit;
			m_tsbRemoveFileTypeButton.Enabled = bCanRemove;
		}

		// Add a new file type.
		private void AddFileType()
		{
			// Looks for a unique name by trying the plain placeholder and then adding " (2)", "
			// (3)" and so on. For example, if the placeholder and "placeholder (2)" are both
			// taken, the loop settles on "placeholder (3)". The comparison is case-sensitive.
			ListViewItem lvi = new ListViewItem();
			string sItemText = null;

			bool bExists = true;
			int counter = 1;
			while (bExists)
			{
				bExists = false;
				if (counter == 1)
				{
					sItemText = StringTable.GetString("MSG_NEW_FILE_TYPE");
				}
				else
				{
					sItemText = StringTable.GetString("MSG_NEW_FILE_TYPE") + string.Format(" ({0})", counter);
				}
		
				counter++;
				foreach (ListViewItem l in m_lvGroups.Items)
				{
					if (l.Text == sItemText)
					{
						bExists = true;
						break;
					}
				}			
			}			
			
			lvi.Text = sItemText;			
			{
				DisplayExtensionGroup deg = new DisplayExtensionGroup();
				deg.Name = lvi.Text;
				// A new group starts with one placeholder extension, so it is never empty.
				deg.Extensions = new string[] {StringTable.GetString("MSG_NEW_EXTENSION")};
				lvi.Tag = deg;
				// Sorting is turned off so the new item stays at the end while it is being edited.
				// The sort timer turns ascending sorting back on after a rename is accepted.
				this.m_lvGroups.Sorting = SortOrder.None;
				m_lvGroups.Items.Add(lvi);
				lvi.Selected = true;
				// Starts in-place rename. Groups_AfterLabelEdit checks the typed name.
				lvi.BeginEdit();
				OnChanged(null, null);
			}
		}


		// Edit file type name.
		private void EditFileType()
		{
			// Only one selected user group can be renamed. The change is signalled as soon as
			// editing starts.
			if (m_lvGroups.SelectedItems.Count == 1)
			{
				ListViewItem lvi = m_lvGroups.SelectedItems[0];
				DisplayExtensionGroup deg = lvi.Tag as DisplayExtensionGroup;
				if (deg.Type == DisplayExtensionGroup.GroupType.User)
				{
					lvi.Selected = true;
					lvi.BeginEdit();
					OnChanged(null, null);
				}
			}
		}

		// Remove the selected user file types.
		private void RemoveFileType()
		{
			if (m_lvGroups.SelectedItems.Count > 0)
			{
				foreach (ListViewItem lvi in m_lvGroups.SelectedItems)
				{
					DisplayExtensionGroup deg = lvi.Tag as DisplayExtensionGroup;

					// Default groups in the selection are skipped, and only user groups are
					// removed.
					if (deg.Type == DisplayExtensionGroup.GroupType.User)
					{
						m_lvGroups.Items.Remove(lvi);
						OnChanged(null, null);
					}
				}
			}
		}

		// Restore factory file types.
		private void RestoreFileTypes()
		{
			try
			{
				// Replaces every group, including user groups, with the factory set. Any exception
				// is swallowed, and the page is then left as it was or half-filled.
				DisplayExtensionGroup[] dega = ProtectorUtils.GetDefaultExtensionGroups();
				FillGroupsList(dega);

				OnChanged(null, null);
			}
			catch
			{

			}
		}

		#endregion

		#region List Manipulation -- file extensions

		// Add a new extension.
		private void AddExtension()
		{
			// Uses the same unique-placeholder scheme as AddFileType, checked only against the
			// extensions of the group on screen.
			string sItemText = null;
			// Need to make sure the default name isn't taken.
			bool bExists = true;
			int counter = 1;
			while (bExists)
			{
				bExists = false;
				if (counter == 1)
				{
					sItemText = StringTable.GetString("MSG_NEW_EXTENSION");
				}
				else
				{
					sItemText = StringTable.GetString("MSG_NEW_EXTENSION") + string.Format(" ({0})", counter);
				}
		
				counter++;
				foreach (ListViewItem l in m_lvExtensions.Items)
				{
					if (l.Text == sItemText)
					{
						bExists = true;
						break;
					}
				}			
			}			
			
			// Sorting is suspended so the new item stays put for in-place editing, and the sort
			// timer turns it back on afterwards.
			m_lvExtensions.Sorting = SortOrder.None;
			{
				ListViewItem lvi = new ListViewItem();
				lvi.Text = sItemText;
				m_lvExtensions.Items.Add(lvi);
				lvi.Selected = true;
				lvi.BeginEdit();
				OnChanged(null, null);
			}
		}

		// Edit an extension.
		private void EditExtension()
		{	
			// Acts only when exactly one extension is selected.
			if (m_lvExtensions.SelectedIndices.Count == 1)
			{
				ListViewItem lvi = m_lvExtensions.SelectedItems[0];
				if (lvi != null)
				{
					lvi.BeginEdit();
					OnChanged(null, null);
				}
			}
		}

		// Remove an extension.
		private void RemoveExtension()
		{
			foreach (ListViewItem lvi in m_lvExtensions.SelectedItems)
			{
				// An extension is removed only while more than one remains, so a group always
				// keeps at least one extension.
				if (m_lvExtensions.Items.Count > 1)
				{
					m_lvExtensions.Items.Remove(lvi);
					OnChanged(null, null);
				}
			}
			
			// Selects the focused item again after removal, which refreshes the extension buttons.
			ListViewItem focuslvi = m_lvExtensions.FocusedItem;
			if (focuslvi != null)
			{
				focuslvi.Selected = true;
			}
		}

		// Restore selected extension to factory default.
		private void RestoreExtensions()
		{
			// Null unless exactly one group is selected. Only default groups can be restored.
			DisplayExtensionGroup deg = this.GetCurrentGroup();

			if (null != deg && deg.Type == DisplayExtensionGroup.GroupType.Default)
			{
				DisplayExtensionGroup[] dega = ProtectorUtils.GetDefaultExtensionGroups();

				foreach (DisplayExtensionGroup degSrch in dega)
				{
					if (deg.Id == degSrch.Id)
					{
						// FillExtensionsList first flushes the current edits, then shows the
						// factory extensions. UpdateExtensions then copies those factory
						// extensions into the selected group's own Tag object, so the group keeps
						// its name and type and only its extensions change.
						this.FillExtensionsList(degSrch);
						UpdateExtensions(deg.Id);
						break;
					}
				}

				OnChanged(null, null);
			}
		}

		/// <summary>
		/// Returns the selected group's Tag when exactly one group is selected, and otherwise null.
		/// </summary>
		private DisplayExtensionGroup GetCurrentGroup()
		{
			DisplayExtensionGroup deg = null;

			if (m_lvGroups.SelectedItems.Count == 1)
			{
				ListViewItem lvi = m_lvGroups.SelectedItems[0];
				deg = lvi.Tag as DisplayExtensionGroup;
			}

			return(deg);
		}
		#endregion

		#region Event Handlers -- Name List Box

		// The user finished editing an extension group.
		private void Groups_AfterLabelEdit(object sender, LabelEditEventArgs e)
		{
			// A null label means no new text was committed, so there is nothing to check.
			if (e.Label == null)
			{
				return;
			}

			string sOriginalLabel = e.Label;
			ListViewItem currentItem = m_lvGroups.Items[e.Item];

			string sLabel = e.Label;
			sLabel = sLabel.Trim();

			// The check uses the trimmed text, so a name made only of spaces is rejected and the
			// editor reopens.
			if ( sLabel.Length == 0)
			{
				AlertDialog.Show(this, 
					StringTable.GetString("ERR_NAME_REQUIRED"), this.Text,
					MessageBoxButtons.OK, MessageBoxIcon.Stop);
				e.CancelEdit = true;
				currentItem.BeginEdit();
				return;
			}

			//check if the name has valid filename characters
			if(!ProtectorUtils.AreFilenameCharactersValid(sLabel,this.ParentForm.Text))
			{
				e.CancelEdit = true;
				currentItem.BeginEdit();
				return;
			}
			// wait until this point after we have trimmed the string

			foreach (ListViewItem lvi in m_lvGroups.Items)
			{
				// Duplicate names are compared case-insensitively, and the item being edited is
				// excluded by its index.
				if ((sLabel.ToUpper() == lvi.Text.ToUpper()) && (currentItem.Index != lvi.Index))
				{
					AlertDialog.Show(this, 
						StringTable.GetString("ERR_FILE_TYPE_EXISTS"), this.ParentForm.Text,
						MessageBoxButtons.OK, MessageBoxIcon.Stop);
					e.CancelEdit = true;
					currentItem.BeginEdit();
					return;
				}
			}
			
			{
				DisplayExtensionGroup deg = (DisplayExtensionGroup)currentItem.Tag;
				// The list view's own commit is cancelled, and the trimmed text is set on both the
				// item and its group. This way the saved name never carries leading or trailing
				// spaces.
				e.CancelEdit = true;
				currentItem.Text = sLabel;
				deg.Name = sLabel;

				OnChanged(null, null);
				// The timer's tick turns ascending sorting back on once this handler has returned,
				// rather than while the edit is still being handled.
				m_timerSortGroups.Start();
			}			
		}

		private void Extensions_AfterLabelEdit(object sender, LabelEditEventArgs e)
		{
			string sOriginalLabel = e.Label;
			ListViewItem currentItem = m_lvExtensions.Items[e.Item];

			// A null label means the text was left unchanged, so the current text is checked
			// instead. m_sItemBeforeEdit is updated only when new text was committed.
			if (sOriginalLabel == null)
			{
				sOriginalLabel = currentItem.Text;
			}
			else
			{
				m_sItemBeforeEdit = m_lvExtensions.Items[e.Item].Text;
			}

			sOriginalLabel = sOriginalLabel.Trim();

			if (sOriginalLabel.Length == 0)
			{
				AlertDialog.Show(this, 
					   StringTable.GetString("ERR_BLANK_EXTENSION"), this.Text,
					   MessageBoxButtons.OK, MessageBoxIcon.Stop);
				e.CancelEdit = true;
				currentItem.BeginEdit();
				return;
			}

			// File name validation

			string strProhibit = System.IO.Path.DirectorySeparatorChar.ToString()
				+System.IO.Path.VolumeSeparatorChar
				+System.IO.Path.AltDirectorySeparatorChar;
			
			// Rejects the directory separators, the volume separator and every character that is
			// invalid in a path. The list of these characters is shown in the error message.
			strProhibit += new string (System.IO.Path.GetInvalidPathChars());

			try
			{
				if( sOriginalLabel.Length == 0)
				{
					throw new Exception("");
				}
				if (-1 != (sOriginalLabel.IndexOfAny(strProhibit.ToCharArray())))
				{
					throw new Exception(StringTable.Format("ERR_FILENAME_INVALID_CHARACTERS", strProhibit));
				}
			}
			catch(Exception ex)
			{
				AlertDialog.Show(StringTable.Format("ERR_FILENAME_INVALID", ex.Message),
						 this.Text,
						 MessageBoxButtons.OK, MessageBoxIcon.Stop);
				e.CancelEdit = true;
				currentItem.BeginEdit();
				return;
			}

			bool bChanged = false;

			// Only a placeholder item that is still unedited gets the automatic prefix. For
			// example, typing "txt" becomes "*.txt", while a pattern that already has '*' or '?'
			// is left as typed.
			if (currentItem != null && 
				currentItem.Text == StringTable.GetString("MSG_NEW_EXTENSION"))
			{
				// character check																																  
				char[] wildchars = {'*', '?'};

				// If no wildcards, add "*." prefix.
				if (sOriginalLabel.IndexOfAny(wildchars) == -1)
				{
					sOriginalLabel = "*." + sOriginalLabel;
					bChanged = true;
				}
			}

			// Every accepted extension must start with "*.". The rest of the text is trimmed
			// again, so "*.  doc" becomes "*.doc". If "*." is typed with nothing after it, the
			// item goes back to the placeholder text.
			if (sOriginalLabel.StartsWith("*."))
			{
				e.CancelEdit = true;
				sOriginalLabel = sOriginalLabel.Substring(2).Trim();

				if (sOriginalLabel.Equals(""))
				{					
					currentItem.Text = StringTable.GetString("MSG_NEW_EXTENSION");
				}
				else
				{
					sOriginalLabel = "*." + sOriginalLabel;
					currentItem.Text = sOriginalLabel;
				}
			}
			else
			{
				// Text that does not start with "*." is rejected with the blank-extension message,
				// and the editor reopens.
				AlertDialog.Show(this, 
					StringTable.GetString("ERR_BLANK_EXTENSION"), this.Text,
					MessageBoxButtons.OK, MessageBoxIcon.Stop);
				e.CancelEdit = true;
				currentItem.BeginEdit();
				return;
			}

			foreach (ListViewItem lvi in m_lvExtensions.Items)
			{
				// Duplicates are compared case-insensitively within the group on screen. The
				// item's text before the edit is put back if it was recorded.
				if ((sOriginalLabel.ToUpper() == lvi.Text.ToUpper()) && (currentItem.Index != lvi.Index))
				{
					AlertDialog.Show(this, 
						StringTable.GetString("ERR_UNIQUE_EXTENSION"), this.Text,
						MessageBoxButtons.OK, MessageBoxIcon.Stop);
					if(m_sItemBeforeEdit!=null)
						currentItem.Text = m_sItemBeforeEdit;
					m_lvExtensions.Items[e.Item].Selected = true;
					currentItem.BeginEdit();
					e.CancelEdit = true;
					return;
				}
			}

			// The automatic prefix has to be written explicitly, because the control would
			// otherwise commit the text without the prefix.
			if (bChanged)
			{
				e.CancelEdit = true;
				currentItem.Text = sOriginalLabel;
			}
			OnChanged(null, null);
			m_timerSortExtensions.Start();
		}

		// The selection in the extensions list view changed.
		private void Extensions_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ListView.SelectedListViewItemCollection col =  m_lvExtensions.SelectedItems;
			bool bCanEdit = false;
			bool bCanRemove = false;

			// Remove is enabled only if the selection leaves at least one extension. Selecting
			// every item disables it.
			if (col.Count > 0 && col.Count < m_lvExtensions.Items.Count)
			{
				bCanRemove = true;
			}

			if (col.Count == 1)
			{
				bCanEdit = true;
			}

			m_tsbEditExtensionButton.Enabled = bCanEdit;
			m_tsbRemoveExtensionButton.Enabled = bCanRemove;
		}
		#endregion

		#region Sorting callbacks
		/// <summary>
		/// Stopping the timer first makes it fire once per start. Turning ascending sorting back on
		/// re-sorts the list, including the item just renamed.
		/// </summary>
		private void SortGroups_Tick(object sender, System.EventArgs e)
		{
			m_timerSortGroups.Stop();
			m_lvGroups.Sorting = SortOrder.Ascending;
		}

		private void SortExtensions_Tick(object sender, System.EventArgs e)
		{
			m_timerSortExtensions.Stop();
			m_lvExtensions.Sorting = SortOrder.Ascending;
		}

		#endregion

		#endregion


		#region MiscEventHandlers

		/// <summary>
		/// Each toolbar button delegates to the matching list operation. Those methods check the
		/// selection and group type themselves.
		/// </summary>
		private void m_tsbAddFileTypeButton_Click(object sender, System.EventArgs e)
		{
			AddFileType();
		}

		private void m_tsbRemoveFileTypeButton_Click(object sender, System.EventArgs e)
		{
			RemoveFileType();
		}

		private void m_tsbEditFileTypeButton_Click(object sender, System.EventArgs e)
		{
			EditFileType();
		}

		private void m_tsbRestoreFileTypesButton_Click(object sender, System.EventArgs e)
		{
			RestoreFileTypes();
		}

		private void m_tsbAddExtensionButton_Click(object sender, System.EventArgs e)
		{
			AddExtension();
		}

		private void m_tsbRemoveExtensionButton_Click(object sender, System.EventArgs e)
		{
			RemoveExtension();
		}

		private void m_tsbEditExtensionButton_Click(object sender, System.EventArgs e)
		{
			EditExtension();
		}

		private void m_tsbRestoreExtensionsButton_Click(object sender, System.EventArgs e)
		{
			RestoreExtensions();
		}

		#endregion


	}
}
