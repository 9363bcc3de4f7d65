/*
 * Shows a checklist of volume restore jobs, one checked row per job, and turns the checked rows
 * into one multi-image restore run. The constructor fills the list before Load, and check events
 * raised while filling are ignored until the Load handler sets the loaded flag. Details opens a
 * per-job wizard on the selected row and then redraws every row, and unchecking a row asks for
 * confirmation. Recover Now rewrites the shared job list to the checked jobs, validates each job's
 * source image, destinations and new drive letter, asks for overwrite and quiescence confirmation,
 * then hands the list on and closes.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Text;
using System.Collections;
using System.Management;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Alvovio.Resources;
using Alvovio.UI.Controls;
using Alvovio.UI.Forms;

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// Dialog built on VProDialog, whose m_Connection supplies the protector used for item display,
	/// validation and the final restore run.
	/// </summary>
	public class DlgRestoreMultipleVolumes : Alvovio.VPro.VProUI.VProDialog
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button m_HiddenDetailsButton;
		private System.Windows.Forms.ListView m_listView;
		private System.Windows.Forms.ColumnHeader m_Volume;
		private System.Windows.Forms.ColumnHeader m_NewDriveLetter;
		private System.Windows.Forms.ColumnHeader m_RecoveryPointFile;
		private Alvovio.UI.Controls.SymContextMenuStrip m_ListViewContextMenu;
		private ToolStripMenuItem m_DetailsContextMenuItem;
		private ToolStripSeparator menuItem2;
		private ToolStripMenuItem m_RecoverNowContextMenuItem;
		private System.Windows.Forms.Label m_lDescription;
		private System.Windows.Forms.Button m_HiddenCloseButton;
		private System.Windows.Forms.Button m_HiddenRemoveButton;
		private ToolStripMenuItem m_HelpMenu;
		private ToolStripMenuItem m_ProgramHelpMenuItem;
		private ToolStripMenuItem m_DialogHelpMenuItem;
		private ToolStripMenuItem m_RecoverNowMenuItem;
		private ToolStripSeparator menuItem1;
		private ToolStripMenuItem m_DetailsMenuItem;
		private ToolStripMenuItem m_FileMenu;
		private ToolStripMenuItem m_ExitMenuItem;
		private ToolStripMenuItem m_ToolsMenu;
		private MenuStatusStrip m_baseMenu;
		private SymButton m_RecoverNowButton;
		private ToolStrip m_ToolStrip;
		private ToolStripButton m_tsbRecoverNowButton;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripButton m_tsbDetailsButton;

		/// <summary>
		/// Holds the caller's own list object after construction, so the clear-and-refill in
		/// RecoverNow leaves the caller's list holding only the checked jobs.
		/// </summary>
		ArrayList							m_alRestoreJobs = new ArrayList();
		/// <summary>
		/// One sort direction per list column, sized in the constructor to the three columns and
		/// flipped on each header click.
		/// </summary>
		bool[]								SortAscending;
		/// <summary>
		/// False until the form's Load event; the ItemChecked handler does nothing while it is
		/// false, so checking every row during ShowItems raises no prompts.
		/// </summary>
		bool								m_bLoaded = false;
		/// <summary>
		/// Maps a job ID to an image object read as IImage5; consulted only in RecoverNow for jobs
		/// whose source was already validated, and may stay null.
		/// </summary>
		Hashtable							m_htImages = null;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}



		/// <summary>
		/// Recover Now is wired from four places (button, Tools menu, context menu, toolbar) and
		/// Details from three plus double-click, all to the same handlers. The hidden buttons sit
		/// at -1000,-1000, outside the visible area.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgRestoreMultipleVolumes));
            this.m_HelpMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.m_ProgramHelpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_DialogHelpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_RecoverNowMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.m_HiddenCloseButton = new System.Windows.Forms.Button();
            this.m_HiddenRemoveButton = new System.Windows.Forms.Button();
            this.m_HiddenDetailsButton = new System.Windows.Forms.Button();
            this.m_DetailsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_ListViewContextMenu = new Alvovio.UI.Controls.SymContextMenuStrip();
            this.m_DetailsContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.m_RecoverNowContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_RecoveryPointFile = new System.Windows.Forms.ColumnHeader();
            this.m_listView = new System.Windows.Forms.ListView();
            this.m_Volume = new System.Windows.Forms.ColumnHeader();
            this.m_NewDriveLetter = new System.Windows.Forms.ColumnHeader();
            this.m_FileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.m_ExitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_ToolsMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.m_baseMenu = new Alvovio.UI.Controls.MenuStatusStrip();
            this.m_lDescription = new System.Windows.Forms.Label();
            this.m_RecoverNowButton = new Alvovio.UI.Controls.SymButton();
            this.m_ToolStrip = new System.Windows.Forms.ToolStrip();
            this.m_tsbRecoverNowButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.m_tsbDetailsButton = new System.Windows.Forms.ToolStripButton();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.m_baseMenu.SuspendLayout();
            this.m_ToolStrip.SuspendLayout();
            this.SuspendLayout();

            this.BaseButtonBar.Controls.Add(this.m_RecoverNowButton);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 254);
            this.BaseButtonBar.Size = new System.Drawing.Size(600, 40);

            this.ContentArea.Controls.Add(this.m_ToolStrip);
            this.ContentArea.Controls.Add(this.m_HiddenDetailsButton);
            this.ContentArea.Controls.Add(this.m_listView);
            this.ContentArea.Controls.Add(this.m_lDescription);
            this.ContentArea.Controls.Add(this.m_HiddenCloseButton);
            this.ContentArea.Controls.Add(this.m_HiddenRemoveButton);
            this.ContentArea.Location = new System.Drawing.Point(0, 24);
            this.ContentArea.Size = new System.Drawing.Size(600, 230);
            // 
            // m_HelpMenu
            // 
            this.m_HelpMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_ProgramHelpMenuItem,
            this.m_DialogHelpMenuItem});
            this.m_HelpMenu.Name = "m_HelpMenu";
            this.m_HelpMenu.Size = new System.Drawing.Size(45, 20);
            this.m_HelpMenu.Text = "*Help";
            // 
            // m_ProgramHelpMenuItem
            // 
            this.m_ProgramHelpMenuItem.Name = "m_ProgramHelpMenuItem";
            this.m_ProgramHelpMenuItem.Size = new System.Drawing.Size(155, 22);
            this.m_ProgramHelpMenuItem.Text = "*Program Help";
            this.m_ProgramHelpMenuItem.Click += new System.EventHandler(this.m_ProgramHelpMenuItem_Click);
            // 
            // m_DialogHelpMenuItem
            // 
            this.m_DialogHelpMenuItem.Name = "m_DialogHelpMenuItem";
            this.m_DialogHelpMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.m_DialogHelpMenuItem.Size = new System.Drawing.Size(155, 22);
            this.m_DialogHelpMenuItem.Text = "*Dialog Help";
            this.m_DialogHelpMenuItem.Click += new System.EventHandler(this.m_DialogHelpMenuItem_Click);
            // 
            // m_RecoverNowMenuItem
            // 
            this.m_RecoverNowMenuItem.Name = "m_RecoverNowMenuItem";
            this.m_RecoverNowMenuItem.Size = new System.Drawing.Size(147, 22);
            this.m_RecoverNowMenuItem.Text = "*Recover Now";
            this.m_RecoverNowMenuItem.Click += new System.EventHandler(this.m_RecoverNowButton_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.Name = "menuItem1";
            this.menuItem1.Size = new System.Drawing.Size(144, 6);
            // 
            // m_HiddenCloseButton
            // 
            this.m_HiddenCloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_HiddenCloseButton.Location = new System.Drawing.Point(-1000, -1000);
            this.m_HiddenCloseButton.Name = "m_HiddenCloseButton";
            this.m_HiddenCloseButton.Size = new System.Drawing.Size(84, 32);
            this.m_HiddenCloseButton.TabIndex = 24;
            this.m_HiddenCloseButton.TabStop = false;
            this.m_HiddenCloseButton.Text = "*Close";
            // 
            // m_HiddenRemoveButton
            // 
            this.m_HiddenRemoveButton.Location = new System.Drawing.Point(-1000, -1000);
            this.m_HiddenRemoveButton.Name = "m_HiddenRemoveButton";
            this.m_HiddenRemoveButton.Size = new System.Drawing.Size(85, 33);
            this.m_HiddenRemoveButton.TabIndex = 22;
            this.m_HiddenRemoveButton.TabStop = false;
            this.m_HiddenRemoveButton.Text = "button1";
            // 
            // m_HiddenDetailsButton
            // 
            this.m_HiddenDetailsButton.Location = new System.Drawing.Point(-1000, -1000);
            this.m_HiddenDetailsButton.Name = "m_HiddenDetailsButton";
            this.m_HiddenDetailsButton.Size = new System.Drawing.Size(85, 33);
            this.m_HiddenDetailsButton.TabIndex = 23;
            this.m_HiddenDetailsButton.TabStop = false;
            this.m_HiddenDetailsButton.Text = "*Details...";
            // 
            // m_DetailsMenuItem
            // 
            this.m_DetailsMenuItem.Name = "m_DetailsMenuItem";
            this.m_DetailsMenuItem.Size = new System.Drawing.Size(147, 22);
            this.m_DetailsMenuItem.Text = "*Details...";
            this.m_DetailsMenuItem.Click += new System.EventHandler(this.m_DetailsMenuItem_Click);
            // 
            // m_ListViewContextMenu
            // 
            this.m_ListViewContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_DetailsContextMenuItem,
            this.menuItem2,
            this.m_RecoverNowContextMenuItem});
            // 
            // m_DetailsContextMenuItem
            // 
            this.m_DetailsContextMenuItem.Text = "*Details";
            this.m_DetailsContextMenuItem.Click += new System.EventHandler(this.m_DetailsMenuItem_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Text = "-";
            // 
            // m_RecoverNowContextMenuItem
            // 
            this.m_RecoverNowContextMenuItem.Text = "*Recover Now";
            this.m_RecoverNowContextMenuItem.Click += new System.EventHandler(this.m_RecoverNowButton_Click);
            // 
            // m_RecoveryPointFile
            // 
            this.m_RecoveryPointFile.Text = "*Recovery Point File";
            this.m_RecoveryPointFile.Width = 275;
            // 
            // m_listView
            // 
            this.m_listView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_listView.CheckBoxes = true;
            this.m_listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_Volume,
            this.m_NewDriveLetter,
            this.m_RecoveryPointFile});
            this.m_listView.ContextMenuStrip = this.m_ListViewContextMenu;
            this.m_listView.FullRowSelect = true;
            this.m_listView.GridLines = true;
            this.m_listView.HideSelection = false;
            this.m_listView.Location = new System.Drawing.Point(7, 77);
            this.m_listView.MultiSelect = false;
            this.m_listView.Name = "m_listView";
            this.m_listView.Size = new System.Drawing.Size(588, 144);
            this.m_listView.TabIndex = 1;
            this.m_listView.UseCompatibleStateImageBehavior = false;
            this.m_listView.View = System.Windows.Forms.View.Details;
            this.m_listView.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.m_listView_ItemChecked);
            this.m_listView.SelectedIndexChanged += new System.EventHandler(this.m_listView_SelectedIndexChanged);
            this.m_listView.DoubleClick += new System.EventHandler(this.m_listView_DoubleClick);
            this.m_listView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.m_listView_ColumnClick);
            // 
            // m_Volume
            // 
            this.m_Volume.Text = "*Drives";
            this.m_Volume.Width = 148;
            // 
            // m_NewDriveLetter
            // 
            this.m_NewDriveLetter.Text = "*New Drive Letter";
            this.m_NewDriveLetter.Width = 132;
            // 
            // m_FileMenu
            // 
            this.m_FileMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_ExitMenuItem});
            this.m_FileMenu.Name = "m_FileMenu";
            this.m_FileMenu.Size = new System.Drawing.Size(39, 20);
            this.m_FileMenu.Text = "*File";
            // 
            // m_ExitMenuItem
            // 
            this.m_ExitMenuItem.Name = "m_ExitMenuItem";
            this.m_ExitMenuItem.Size = new System.Drawing.Size(98, 22);
            this.m_ExitMenuItem.Text = "*Exit";
            this.m_ExitMenuItem.Click += new System.EventHandler(this.m_ExitMenuItem_Click);
            // 
            // m_ToolsMenu
            // 
            this.m_ToolsMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_RecoverNowMenuItem,
            this.menuItem1,
            this.m_DetailsMenuItem});
            this.m_ToolsMenu.Name = "m_ToolsMenu";
            this.m_ToolsMenu.Size = new System.Drawing.Size(49, 20);
            this.m_ToolsMenu.Text = "*Tools";
            // 
            // m_baseMenu
            // 
            this.m_baseMenu.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_baseMenu.BackgroundImage")));
            this.m_baseMenu.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_baseMenu.HideItemsDirection = Alvovio.UI.Controls.MenuStatusStrip.HideItemsDirectionStyle.Left;
            this.m_baseMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_FileMenu,
            this.m_ToolsMenu,
            this.m_HelpMenu});
            this.m_baseMenu.Location = new System.Drawing.Point(0, 0);
            this.m_baseMenu.Name = "m_baseMenu";
            this.m_baseMenu.Size = new System.Drawing.Size(600, 24);
            this.m_baseMenu.TabIndex = 101;
            // 
            // m_lDescription
            // 
            this.m_lDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lDescription.BackColor = System.Drawing.Color.Transparent;
            this.m_lDescription.Location = new System.Drawing.Point(7, 35);
            this.m_lDescription.Name = "m_lDescription";
            this.m_lDescription.Size = new System.Drawing.Size(588, 37);
            this.m_lDescription.TabIndex = 0;
            this.m_lDescription.Text = "*Select a Volume and then select Details from the Tools menu to specify advanced" +
                " options. Press Recover Now to begin recovering the volumes.";
            // 
            // m_RecoverNowButton
            // 
            this.m_RecoverNowButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_RecoverNowButton, true);
            this.m_RecoverNowButton.Location = new System.Drawing.Point(483, 10);
            this.m_RecoverNowButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_RecoverNowButton.Name = "m_RecoverNowButton";
            this.m_RecoverNowButton.Size = new System.Drawing.Size(109, 23);
            this.m_RecoverNowButton.TabIndex = 0;
            this.m_RecoverNowButton.Text = "*Recover Now";
            this.m_RecoverNowButton.UseVisualStyleBackColor = false;
            this.m_RecoverNowButton.Click += new System.EventHandler(this.m_RecoverNowButton_Click);
            // 
            // m_ToolStrip
            // 
            this.m_ToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.m_ToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_tsbRecoverNowButton,
            this.toolStripSeparator1,
            this.m_tsbDetailsButton});
            this.m_ToolStrip.Location = new System.Drawing.Point(0, 0);
            this.m_ToolStrip.Name = "m_ToolStrip";
            this.m_ToolStrip.Size = new System.Drawing.Size(600, 25);
            this.m_ToolStrip.TabIndex = 29;
            this.m_ToolStrip.TabStop = true;
            this.m_ToolStrip.Text = "toolStrip1";
            // 
            // m_tsbRecoverNowButton
            // 
            this.m_tsbRecoverNowButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tsbRecoverNowButton.Name = "m_tsbRecoverNowButton";
            this.m_tsbRecoverNowButton.Size = new System.Drawing.Size(81, 22);
            this.m_tsbRecoverNowButton.Text = "*Recover Now";
            this.m_tsbRecoverNowButton.Click += new System.EventHandler(this.m_RecoverNowButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // m_tsbDetailsButton
            // 
            this.m_tsbDetailsButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tsbDetailsButton.Name = "m_tsbDetailsButton";
            this.m_tsbDetailsButton.Size = new System.Drawing.Size(61, 22);
            this.m_tsbDetailsButton.Text = "*Details...";
            this.m_tsbDetailsButton.Click += new System.EventHandler(this.m_DetailsMenuItem_Click);
            // 
            // DlgRestoreMultipleVolumes
            // 
            this.AcceptButton = this.m_RecoverNowButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(600, 294);
            this.Controls.Add(this.m_baseMenu);
            this.MainMenuStrip = this.m_baseMenu;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(608, 250);
            this.Name = "DlgRestoreMultipleVolumes";
            this.Text = "*Recover Multiple Volumes";
            this.Load += new System.EventHandler(this.RestoreMultipleVolumes_Load);
            this.Controls.SetChildIndex(this.m_baseMenu, 0);
            this.Controls.SetChildIndex(this.BaseButtonBar, 0);
            this.Controls.SetChildIndex(this.ContentArea, 0);
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            this.m_baseMenu.ResumeLayout(false);
            this.m_baseMenu.PerformLayout();
            this.m_ToolStrip.ResumeLayout(false);
            this.m_ToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		/// <summary>
		/// Chains to the two-argument constructor, so the list is already shown before the image
		/// table is stored; the table is only read later, in RecoverNow.
		/// </summary>
		public DlgRestoreMultipleVolumes(VProConnection vProConn, ArrayList alRestoreJobs, Hashtable htImages)
			: this(vProConn, alRestoreJobs)
		{
			m_htImages = htImages;
		}

		public DlgRestoreMultipleVolumes(VProConnection vProConn, ArrayList alRestoreJobs)
			:base(vProConn)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			LoadGraphics();

			LoadStrings();

			m_alRestoreJobs = alRestoreJobs;

			// With three columns this gives {true, true, true}, so the first click on any header
			// passes true to the comparer.
			SortAscending = new bool[ m_listView.Columns.Count ];

            for (int i = 0; i < m_listView.Columns.Count; i++)
            {
                SortAscending[i] = true;
            }

            // The bottom button is hidden; recovery is started from the toolbar, Tools menu or
            // context menu, which share its click handler.
            m_RecoverNowButton.Visible = false;

			ShowItems();		

		}
		public override void LocalizeText()
		{
		}

		private void LoadStrings()
		{
			// If any lookup throws, the controls not yet reached keep their designer text, which
			// starts with an asterisk.
			try
			{
				Text = Alvovio.Resources.StringTable.GetString( "UIM_TITLE_RECOVER_MULTIPLE_VOLUMES" );
				m_lDescription.Text = Alvovio.Resources.StringTable.GetString( "UIM_MSG_RECOVER_MULT_VOLUMES_DESC" );
				m_RecoverNowButton.Text = Alvovio.Resources.StringTable.GetString( "BUTTON_RECOVER_NOW" );
                m_tsbRecoverNowButton.Text = Alvovio.Resources.StringTable.GetString("TOOLBUTTON_RECOVER_NOW");
                m_tsbRecoverNowButton.ToolTipText = Alvovio.Resources.StringTable.GetString("TOOLTIP_RECOVER_NOW");
                m_tsbDetailsButton.Text = Alvovio.Resources.StringTable.GetString("UIM_BUTTON_MODIFY_PROTECTION");
                m_tsbDetailsButton.ToolTipText = Alvovio.Resources.StringTable.GetString("UIM_ALT_DETAILS");
				m_HiddenDetailsButton.Text = Alvovio.Resources.StringTable.GetString( "BUTTON_DETAILS" );
				m_HiddenRemoveButton.Text = Alvovio.Resources.StringTable.GetString( "BUTTON_REMOVE_FROM_LIST" );

				m_Volume.Text = Alvovio.Resources.StringTable.GetString( "COL_DRIVES" );
				m_NewDriveLetter.Text = Alvovio.Resources.StringTable.GetString( "UIM_COL_NEW_DRIVE_LETTER" );
				m_RecoveryPointFile.Text = Alvovio.Resources.StringTable.GetString( "UIM_COL_RECOVERY_POINT_FILE" );

				m_FileMenu.Text = Alvovio.Resources.StringTable.GetString( "MENU_FILE" );
				m_ExitMenuItem.Text = Alvovio.Resources.StringTable.GetString( "UIM_MENU_EXIT" );
				m_ToolsMenu.Text = Alvovio.Resources.StringTable.GetString( "UIM_MENU_TOOLS" );
				m_RecoverNowMenuItem.Text = Alvovio.Resources.StringTable.GetString( "BUTTON_RECOVER_NOW" );
				m_RecoverNowContextMenuItem.Text = Alvovio.Resources.StringTable.GetString( "BUTTON_RECOVER_NOW" );
				m_DetailsMenuItem.Text = Alvovio.Resources.StringTable.GetString( "UIM_MENU_MODIFY_PROTECTION" );
				m_DetailsContextMenuItem.Text = Alvovio.Resources.StringTable.GetString( "UIM_MENU_MODIFY_PROTECTION" );

				m_HelpMenu.Text = Alvovio.Resources.StringTable.GetString( "MENU_HELP" );
				m_ProgramHelpMenuItem.Text = Alvovio.Resources.StringTable.GetString( "UIM_MENU_PROGRAM_HELP_SUPPORT" );
				m_DialogHelpMenuItem.Text = Alvovio.Resources.StringTable.GetString( "UIM_HELP_RECOVER_MULTIPLE_VOLUMES" );
			}
			catch
			{
			}
		}

		private void LoadGraphics()
		{
            // Toolbar buttons take their images from the shared 16-pixel list by index rather than
            // owning bitmaps.
            m_ToolStrip.ImageList = ImageService.MasterImageList16;
            m_tsbRecoverNowButton.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.IMAGEACTION_APPLY_OR_DEPLOY);
            m_tsbDetailsButton.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.IMAGEACTION_PROPERTIES);
		}

		private void m_ExitMenuItem_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void m_DetailsMenuItem_Click(object sender, System.EventArgs e)
		{
			Details();
		}

		private void m_listView_DoubleClick(object sender, System.EventArgs e)
		{
			Details();
		}

		private void m_RecoverNowButton_Click(object sender, System.EventArgs e)
		{
			RecoverNow();
		}

		private void m_listView_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
            // The comparer gets the column's current flag and the flag is then inverted, so
            // repeated clicks on one header alternate direction; clicking another column uses that
            // column's own flag.
            m_listView.ListViewItemSorter = new RestoreJobItemComparer(e.Column, SortAscending[e.Column]);
            SortAscending[e.Column] = !SortAscending[e.Column];
		}
        /// <summary>
        /// MultiSelect is off, so the count is 0 or 1; Details commands are enabled only when one
        /// row is selected.
        /// </summary>
        private void m_listView_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_listView.SelectedItems.Count == 0)
            {
                m_tsbDetailsButton.Enabled = false;
                m_DetailsMenuItem.Enabled = false;
                m_DetailsContextMenuItem.Enabled = false;
            }
            else
            {
                m_tsbDetailsButton.Enabled = true;
                m_DetailsMenuItem.Enabled = true;
                m_DetailsContextMenuItem.Enabled = true;
            }
        }

		private void m_ProgramHelpMenuItem_Click(object sender, System.EventArgs e)
		{
			DlgUserAssistance dlg = new DlgUserAssistance();
			dlg.ShowDialog(this);
		}

		private void m_DialogHelpMenuItem_Click(object sender, System.EventArgs e)
		{
			ProtectorUtils.DisplayHelp("RecoverCdrive.htm");
		}

		private void RestoreMultipleVolumes_Load(object sender, System.EventArgs e)
		{
			m_bLoaded = true;
		}

		private bool RemoveImage()
		{
			if(m_listView.SelectedItems.Count > 0)
			{

				if(DialogResult.Yes != AlertDialog.Show(this, Alvovio.Resources.StringTable.GetString("UIM_QUES_REMOVE_FROM_LIST"), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
					return false;

				if(0==m_listView.CheckedItems.Count)
				{
					m_RecoverNowButton.Enabled=false;
                    m_tsbRecoverNowButton.Enabled = false;
                    m_RecoverNowMenuItem.Enabled = false;
                    m_RecoverNowContextMenuItem.Enabled = false;
				}
				return true;
			}
			return false;
		}

		private void ShowItems()
		{
			// BeginUpdate/EndUpdate hold off redrawing while rows are rebuilt from the job list.
			m_listView.BeginUpdate();
			m_listView.Items.Clear();
            foreach (VProObj.RestoreJob restoreJob in m_alRestoreJobs)
            {
                RestoreJobItem item = new RestoreJobItem(m_Connection.Protector, restoreJob);				
				item.ShowProperties();
				ListViewItem lvi = m_listView.Items.Add(item);
                // Setting Checked raises ItemChecked, which is ignored here because m_bLoaded is
                // still false during construction.
                lvi.Checked = true;

				// Only the first row added becomes selected and focused; later rows see a
				// selection already present.
				if(0==m_listView.SelectedItems.Count)
				{
					item.Selected=true;
					item.Focused=true;
				}
			}

			// With an empty job list every Recover Now entry point is disabled.
			if(0==m_listView.Items.Count)
			{
				m_RecoverNowButton.Enabled = false;
                m_tsbRecoverNowButton.Enabled = false;
                m_RecoverNowMenuItem.Enabled = false;
                m_RecoverNowContextMenuItem.Enabled = false;
			}

			m_listView.ListViewItemSorter = new RestoreJobItemComparer( 0, false );
			m_listView.EndUpdate();
			// Called directly, with null arguments, to sync the Details commands with the
			// selection made above.
			m_listView_SelectedIndexChanged(null, null);
		}

		private void Details()
		{
			// Exactly one row must be selected; with none, only the redraw loop below runs.
			if(1==m_listView.SelectedItems.Count)
			{
				// The base topmost flag is cleared while the wizard is modal and set again once it
				// closes.
				m_bIsTopmostWindow = false;

				RestoreJobItem item = m_listView.SelectedItems[0] as RestoreJobItem;

				WizardRestoreVolume dlg = new WizardRestoreVolume(m_Connection, item.RestoreJob, true);

				dlg.StartPosition = FormStartPosition.CenterParent;
				dlg.ShowInTaskbar = false;

				dlg.ShowDialog();

				m_bIsTopmostWindow = true;
			}

			// Every row is redrawn from its job after the wizard closes, so settings changed in
			// the wizard show in the list.
			foreach(RestoreJobItem item in m_listView.Items)
			{
				item.ShowProperties();
			}

		}

		private void RecoverNow()
		{
			// Clears the caller's list in place; from here on it holds only checked jobs, even if
			// a later check returns early.
			m_alRestoreJobs.Clear();

			foreach( RestoreJobItem item in m_listView.Items )
			{
				if ( item.Checked )
					m_alRestoreJobs.Add( item.RestoreJob );
			}

			if ( m_alRestoreJobs.Count == 0 )
			{
				AlertDialog.Show( this, Alvovio.Resources.StringTable.GetString( "UIM_ERR_NOTHING_TO_RECOVER" ),
					Text, MessageBoxButtons.OK, MessageBoxIcon.Error );
				return;
			}


			ArrayList arDestinationDrivesSelected = new ArrayList();
			ArrayList arNewDriveLetters = new ArrayList();
            string unquiescedImagesMessage = null;
            
			string originalpwd = null;

			// Any failing check below returns at once, with an error shown, and nothing is run.
			// Jobs validated before the failure keep SourceValidated and their password, so a
			// second click skips their image lookup.
			foreach ( VProObj.RestoreJob job in m_alRestoreJobs )
			{
				VProObj.IImageLocation imageLocation = job.Source;

				try
				{
					// Password order: the job's stored encrypted password, else the first password
					// obtained earlier in this loop, else an empty string.
					string password = "";
					string encryptedPassword = job.EncryptedPassword;
					if (!string.IsNullOrEmpty(encryptedPassword))
					{
						// password is encrypted, just use it and decrypt as needed
						password = encryptedPassword;
					}
					else if (originalpwd != null)
					{
						// no password was stored when creating this job, reuse the remembered one
						password = originalpwd;
					}

					VProObj.IRestoreJob3 job3 = job as VProObj.IRestoreJob3;

					// Jobs without IRestoreJob3, or not yet validated, have their image located
					// through GetImageForFile, which may replace both the password and the image
					// location.
					if (job3 == null || job3.SourceValidated == false)
					{
						VProObj.Image image = ProtectorUtils.GetImageForFile(this, (VProAuto.IProtectorAuto4)m_Connection.Protector, job.ID,
							ref password, ref imageLocation, this.Text);

						// A null image ends Recover Now without further messages.
						if (image == null)
							return;

						VProObj.IImage5 image5 = image as VProObj.IImage5;
						if (image5.QuiescedState == VProObj.eIMAGE_QUIESCED_STATE.IMAGE_QUIESCED_STATE_NOT_CLEANLY)
						{
							// Concatenating onto a null string treats it as empty, so the message
							// is non-null only once an image is listed; e.g. two flagged images
							// give "\nA\nB".
							unquiescedImagesMessage += "\n" + image5.DisplayFilename;
						}

						job.EncryptedPassword = password;

						if (job3 != null)
							job3.SourceValidated = true;

						// The first password obtained is remembered for later jobs that have no
						// stored password of their own.
						if (originalpwd == null)
						{
							originalpwd = password;
						}
					}
                    else if (m_htImages != null && m_htImages.ContainsKey(job3.ID) )
                    {
                        // Already validated jobs are checked against the supplied image table; an
                        // ID missing from the table, or a null table, adds nothing to the warning.
                        if( ((VProObj.IImage5)m_htImages[job3.ID]).QuiescedState != VProObj.eIMAGE_QUIESCED_STATE.IMAGE_QUIESCED_STATE_CLEANLY)
                        {
                            unquiescedImagesMessage += "\n" + job3.DisplayFilename;
                        }
                    }
				}
				catch ( UnauthorizedAccessException err )
				{
					Result result = new Result( "MSG_NO_PERMISSIONS" );

					Alvovio.VPro.VProUI.VProUtils.ShowErrorMessage(Handle, Text, result, err.Message,
						Alvovio.VPro.VProUI.VProUtils.MessageFlags.Error);
					return;
				}
				catch ( Exception err )
				{
					// imageLocation may already have been replaced by GetImageForFile, so the
					// message names the location last tried.
					Result resultErr = new Result( "ERR_VALIDATE_IMAGE_LOCATION", imageLocation.DisplayFilename );

					Alvovio.VPro.VProUI.VProUtils.ShowErrorMessage(Handle, Text, resultErr, err.Message,
						Alvovio.VPro.VProUI.VProUtils.MessageFlags.Error);
					return;
				}
                try
                {
                    object[] destArray = (object[])job.Destinations;
                    if (destArray != null)
                    {
                        for (int nCtr = 0; nCtr < destArray.Length; nCtr++)
                        {
                            // Each destination is looked up on the protector; any exception goes
                            // to the catch blocks below.
                            m_Connection.Protector.get_Destination((string)destArray[nCtr]);
                        }
                    }
                    
                    m_Connection.Protector.ValidateRestoreDestination(job, destArray);

                    // A null Destinations array makes this foreach throw, which the generic catch
                    // reports as a destination validation error. Destinations are compared across
                    // all checked jobs, so two jobs both targeting the same drive stop the run at
                    // the second job.
                    foreach (string destDrive in destArray)
                    {
                        if (arDestinationDrivesSelected.Contains(destDrive))
                        {
                            AlertDialog.Show(this, Alvovio.Resources.StringTable.GetString("UIM_ERR_DUPLICATE_DESTINATIONS"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        else
                        {
                            arDestinationDrivesSelected.Add(destDrive);
                        }
                    }
                }
                catch (System.UnauthorizedAccessException err)
                {
                    Result result = new Result("MSG_NO_PERMISSIONS");
                    VProUtils.ShowErrorMessage(Handle, Text, result, err.Message, VProUtils.MessageFlags.Error);
                    return;
                }
                catch (Exception err)
                {

                    Result resultErr = new Result("UIM_ERR_VALIDATE_DESTINATION", imageLocation.DisplayFilename);

                    VProUtils.ShowErrorMessage(Handle, Text, resultErr, err.Message, VProUtils.MessageFlags.Error);
                    return;
                }



               // check for null or empty
                string newMountPoint = job.NewMountPoint;
                // Jobs with no new mount point are skipped, so several jobs may leave the drive
                // letter unchanged; only a letter repeated across jobs is rejected.
                if ((newMountPoint != null) &&(newMountPoint.Length != 0) )
				{
					if (arNewDriveLetters.Contains(newMountPoint))
					{
						AlertDialog.Show(this, Alvovio.Resources.StringTable.GetString("UIM_ERR_DUPLICATE_DRIVE_LETTERS"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}
					else
					{
                        arNewDriveLetters.Add(newMountPoint);
					}
				}
			}

            // Only a Yes answer continues; any other answer cancels without changing the jobs.
            if (DialogResult.Yes != AlertDialog.Show(this, StringTable.GetString("UIM_WARNING_DESTINATIONS_OVERWRITE"), Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
            {
                return;
            }

            // The quiescence warning appears only when at least one image was flagged, and Cancel
            // stops the run there.
            if ((unquiescedImagesMessage != null) 
                && (AlertDialog.Show(this, StringTable.Format("MSG_CLEANLY_QUIESCED_WARN", unquiescedImagesMessage + "\n"), 
                 Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel) )
            {
                return;
            }

			// The filtered job list goes to the multi-image restore dialog, and this dialog closes
			// afterwards.
			UIMainUtils.RunRestoreMultipleImagesJobDlg( Handle, m_Connection.Protector, m_alRestoreJobs, false, false );
			Close();

		}

		private void m_listView_ItemChecked(object sender, System.Windows.Forms.ItemCheckedEventArgs e)
		{
			// Ignored until Load, so rows checked while the list is filled do not trigger prompts.
			if (m_bLoaded)
			{
                if (!e.Item.Checked)
				{
					if(DialogResult.Yes != AlertDialog.Show(this, Alvovio.Resources.StringTable.GetString("UIM_QUES_REMOVE_FROM_LIST"), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
					{
						// Re-checking the row raises this handler again with Checked true, which
						// re-enables the Recover Now commands.
						e.Item.Checked = true;
						return;
					}

					// With the last row unchecked, all four Recover Now entry points are disabled.
					if (m_listView.CheckedItems.Count == 0)
					{
						m_RecoverNowButton.Enabled = false;
                        m_tsbRecoverNowButton.Enabled = false;
                        m_RecoverNowMenuItem.Enabled = false;
                        m_RecoverNowContextMenuItem.Enabled = false;
					}
					return;
				}
				else
				{
					if ( m_listView.CheckedItems.Count > 0 )
					{
						m_RecoverNowButton.Enabled = true;
                        m_tsbRecoverNowButton.Enabled = true;
                        m_RecoverNowMenuItem.Enabled = true;
                        m_RecoverNowContextMenuItem.Enabled = true;
					}
				}
			}
		}
	}
}
