/*
 * Shows the recovery point sets stored on one backup location at a time, together with that
 * drive's space usage, and runs delete, consolidate, explore, export, clean-history, move and
 * settings actions on them. Load hooks Application.Idle. The first idle pass calls
 * ReadBackupLocations, which fills the location combo box and selects an entry, and that selection
 * drives AddItemsToLists and UpdateButtons. AddItemsToLists sets the shared m_bDisconnected flag,
 * which m_listView_SelectedIndexChanged, UpdateButtons and the action methods read to decide which
 * commands are enabled. Most actions that change storage end by calling ReadBackupLocations or
 * RefreshLists, so the list is rebuilt for the same drive. VolumesChanged and AgentStatusChanged
 * rebuild or clear the view when the connection reports changes.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Alvovio.Resources;
using Alvovio.UI.Controls;
using Alvovio.UI.Forms;
using Alvovio.VPro;

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// Dialog built on VProDialog, from which it uses the m_Connection field and the VolumesChanged
	/// and AgentStatusChanged overrides; a null m_Connection, as left by the parameterless
	/// constructor, keeps the dialog in its disconnected state.
	/// </summary>
	public class DlgBackupLocationContents : VProDialog
	{
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Despite the name, this is a group box that frames the recovery point toolbar panel and
        /// the list view; Load repaints its background to the content area color.
        /// </summary>
        private System.Windows.Forms.GroupBox BackupLocationStatisticsLabel;
        /// <summary>
        /// The four size labels pair a byte count with a size string: the FF pair reports the file
        /// and folder figure, the other pair the image backup figure; ReadBackupLocations resets
        /// all four to zero bytes and AddItemsToLists fills them in.
        /// </summary>
        private System.Windows.Forms.Label m_lPointBytesFF;
        private System.Windows.Forms.Label m_lSizeOfBackupsFF;
        private System.Windows.Forms.Label m_lPointSizeStringFF;
        private System.Windows.Forms.Label m_lFileSystem;
        private System.Windows.Forms.Label m_lPointBytes;
        private System.Windows.Forms.Label m_lSizeOfBackups;
        /// <summary>
        /// Allocation chart whose VolumeSize and VolumeFreeSpace are zeroed whenever the location
        /// is treated as disconnected, and are filled from the selected BackupLocationItem
        /// otherwise.
        /// </summary>
        private Alvovio.VPro.VProUI.UCtrlVolAllocationChart m_volumeChart;
        private System.Windows.Forms.Label m_lPointSizeString;
        /// <summary>
        /// Recovery point set list in which each row is an LvImageRangeItem; MultiSelect is off, so
        /// at most one row is selected, and its context menu carries the same commands as the Tools
        /// menu and the second toolbar.
        /// </summary>
        private Alvovio.UI.Controls.SymListView m_listView;
        private System.Windows.Forms.ColumnHeader m_RestorePoints;
        private System.Windows.Forms.ColumnHeader m_Range;
        private System.Windows.Forms.ColumnHeader m_Size;
        private System.Windows.Forms.ColumnHeader m_Contents;
        private System.Windows.Forms.ColumnHeader m_Location;
        private Alvovio.UI.Controls.SymContextMenuStrip m_ListViewContextMenu;
        private System.Windows.Forms.ToolStripMenuItem m_CleanHistoryContextMenuItem;
        private System.Windows.Forms.ToolStripSeparator menuItem5;
        private System.Windows.Forms.ToolStripMenuItem m_DeleteContextMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_MountContextMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_ExportContextMenuItem;
        private System.Windows.Forms.Label m_lManagedLocation;
        /// <summary>
        /// Drop-down-only list of BackupLocationItem entries; a change of selection is what reloads
        /// the list view and the button states.
        /// </summary>
        private System.Windows.Forms.ComboBox m_cbBackupLocations;
        private System.Windows.Forms.ToolStripMenuItem m_DeleteMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_CleanHistoryMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_ExportMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_MountMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_FileMenu;
        private System.Windows.Forms.ToolStripMenuItem m_ExitMenuItem;
        private Alvovio.UI.Controls.MenuStatusStrip m_baseMenu;
        private System.Windows.Forms.ToolStripMenuItem m_ToolsMenu;
        private System.Windows.Forms.ToolStripMenuItem m_MoveMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_OptionsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_ViewMenu;
        private System.Windows.Forms.ToolStripMenuItem m_RefreshMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_HelpMenu;
        private System.Windows.Forms.ToolStripMenuItem m_ProgramHelpMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_DialogHelpMenuItem;
        private System.Windows.Forms.Label m_lblStatusBar;
        private System.Windows.Forms.ToolStripSeparator menuItem6;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox m_gbxDriveDetails;
        private System.Windows.Forms.ColumnHeader m_Status;
        private System.Windows.Forms.ToolTip toolTip1;
        /// <summary>
        /// Placed off-screen at (-500,-500) and assigned as CancelButton with DialogResult.Cancel,
        /// so Escape closes the dialog without a visible close button; FormClosing still runs its
        /// unmount prompt.
        /// </summary>
        private System.Windows.Forms.Button m_HiddenCloseButton;
        /// <summary>
        /// Toolbar above the list for actions on the selected set: delete, archive (export) and
        /// explore.
        /// </summary>
        private System.Windows.Forms.ToolStrip m_ToolStrip2;
        private System.Windows.Forms.ToolStripButton m_tsbDeleteButton;
        private System.Windows.Forms.ToolStripButton m_tsbExportButton;
        private System.Windows.Forms.ToolStripButton m_tsbMountButton;
        /// <summary>
        /// Toolbar at the top of the content area for actions on the whole location: clean up, move
        /// and storage settings.
        /// </summary>
        private System.Windows.Forms.ToolStrip m_ToolStrip;
        private System.Windows.Forms.ToolStripButton m_tsbCleanHistoryBarButton;
        private System.Windows.Forms.ToolStripButton m_tsbMoveDestinationButton;
        private System.Windows.Forms.ToolStripButton m_tsbEditSettingsButton;
        private System.Windows.Forms.Label m_lVolumeInfo;
        /// <summary>
        /// Disposes the designer container, which owns the tool tip and the list context menu,
        /// before the base dialog disposes its controls.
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

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgBackupLocationContents));
            this.m_DeleteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_CleanHistoryMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_ExportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_MountMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_FileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.m_ExitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_baseMenu = new Alvovio.UI.Controls.MenuStatusStrip();
            this.m_ViewMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.m_RefreshMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_ToolsMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.m_MoveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_OptionsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.m_HelpMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.m_ProgramHelpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_DialogHelpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_lPointBytesFF = new System.Windows.Forms.Label();
            this.m_lSizeOfBackupsFF = new System.Windows.Forms.Label();
            this.m_lPointSizeStringFF = new System.Windows.Forms.Label();
            this.m_lFileSystem = new System.Windows.Forms.Label();
            this.m_lManagedLocation = new System.Windows.Forms.Label();
            this.m_cbBackupLocations = new System.Windows.Forms.ComboBox();
            this.menuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.m_DeleteContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_ListViewContextMenu = new Alvovio.UI.Controls.SymContextMenuStrip(this.components);
            this.m_CleanHistoryContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_ExportContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_MountContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_Size = new System.Windows.Forms.ColumnHeader();
            this.m_Range = new System.Windows.Forms.ColumnHeader();
            this.m_RestorePoints = new System.Windows.Forms.ColumnHeader();
            this.BackupLocationStatisticsLabel = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.m_ToolStrip2 = new System.Windows.Forms.ToolStrip();
            this.m_tsbDeleteButton = new System.Windows.Forms.ToolStripButton();
            this.m_tsbExportButton = new System.Windows.Forms.ToolStripButton();
            this.m_tsbMountButton = new System.Windows.Forms.ToolStripButton();
            this.m_listView = new Alvovio.UI.Controls.SymListView();
            this.m_Contents = new System.Windows.Forms.ColumnHeader();
            this.m_Status = new System.Windows.Forms.ColumnHeader();
            this.m_Location = new System.Windows.Forms.ColumnHeader();
            this.m_lPointBytes = new System.Windows.Forms.Label();
            this.m_lPointSizeString = new System.Windows.Forms.Label();
            this.m_lSizeOfBackups = new System.Windows.Forms.Label();
            this.m_volumeChart = new Alvovio.VPro.VProUI.UCtrlVolAllocationChart();
            this.m_lblStatusBar = new System.Windows.Forms.Label();
            this.m_gbxDriveDetails = new System.Windows.Forms.GroupBox();
            this.m_lVolumeInfo = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.m_HiddenCloseButton = new System.Windows.Forms.Button();
            this.m_ToolStrip = new System.Windows.Forms.ToolStrip();
            this.m_tsbCleanHistoryBarButton = new System.Windows.Forms.ToolStripButton();
            this.m_tsbMoveDestinationButton = new System.Windows.Forms.ToolStripButton();
            this.m_tsbEditSettingsButton = new System.Windows.Forms.ToolStripButton();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.m_baseMenu.SuspendLayout();
            this.m_ListViewContextMenu.SuspendLayout();
            this.BackupLocationStatisticsLabel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.m_ToolStrip2.SuspendLayout();
            this.m_gbxDriveDetails.SuspendLayout();
            this.m_ToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.m_lblStatusBar);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 450);
            this.BaseButtonBar.Size = new System.Drawing.Size(822, 40);
            this.BaseButtonBar.TabIndex = 0;
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_ToolStrip);
            this.ContentArea.Controls.Add(this.m_HiddenCloseButton);
            this.ContentArea.Controls.Add(this.m_gbxDriveDetails);
            this.ContentArea.Controls.Add(this.m_cbBackupLocations);
            this.ContentArea.Controls.Add(this.m_lManagedLocation);
            this.ContentArea.Controls.Add(this.BackupLocationStatisticsLabel);
            this.ContentArea.Location = new System.Drawing.Point(0, 24);
            this.ContentArea.Size = new System.Drawing.Size(822, 426);
            // 
            // m_DeleteMenuItem
            // 
            this.m_DeleteMenuItem.Name = "m_DeleteMenuItem";
            this.m_DeleteMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.m_DeleteMenuItem.Size = new System.Drawing.Size(149, 22);
            this.m_DeleteMenuItem.Text = "*Delete";
            this.m_DeleteMenuItem.Click += new System.EventHandler(this.m_DeleteMenuItem_Click);
            // 
            // m_CleanHistoryMenuItem
            // 
            this.m_CleanHistoryMenuItem.Name = "m_CleanHistoryMenuItem";
            this.m_CleanHistoryMenuItem.Size = new System.Drawing.Size(149, 22);
            this.m_CleanHistoryMenuItem.Text = "*Clean History";
            this.m_CleanHistoryMenuItem.Click += new System.EventHandler(this.m_CleanHistoryMenuItem_Click);
            // 
            // m_ExportMenuItem
            // 
            this.m_ExportMenuItem.Name = "m_ExportMenuItem";
            this.m_ExportMenuItem.Size = new System.Drawing.Size(149, 22);
            this.m_ExportMenuItem.Text = "*Export";
            this.m_ExportMenuItem.Click += new System.EventHandler(this.m_ExportMenuItem_Click);
            // 
            // m_MountMenuItem
            // 
            this.m_MountMenuItem.Name = "m_MountMenuItem";
            this.m_MountMenuItem.Size = new System.Drawing.Size(149, 22);
            this.m_MountMenuItem.Text = "*Explore";
            this.m_MountMenuItem.Click += new System.EventHandler(this.m_MountMenuItem_Click);
            // 
            // m_lPointBytesFF
            // 
            this.m_lPointBytesFF.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lPointBytesFF.BackColor = System.Drawing.Color.Transparent;
            this.m_lPointBytesFF.Location = new System.Drawing.Point(447, 154);
            this.m_lPointBytesFF.Name = "m_lPointBytesFF";
            this.m_lPointBytesFF.Size = new System.Drawing.Size(157, 16);
            this.m_lPointBytesFF.TabIndex = 6;
            this.m_lPointBytesFF.Text = "*0 bytes";
            this.m_lPointBytesFF.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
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
            // m_baseMenu
            // 
            this.m_baseMenu.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_baseMenu.BackgroundImage")));
            this.m_baseMenu.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_baseMenu.HideItemsDirection = Alvovio.UI.Controls.MenuStatusStrip.HideItemsDirectionStyle.UponDeactivate;
            this.m_baseMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_FileMenu,
            this.m_ViewMenu,
            this.m_ToolsMenu,
            this.m_HelpMenu});
            this.m_baseMenu.Location = new System.Drawing.Point(0, 0);
            this.m_baseMenu.Name = "m_baseMenu";
            this.m_baseMenu.Size = new System.Drawing.Size(822, 24);
            this.m_baseMenu.TabIndex = 1;
            // 
            // m_ViewMenu
            // 
            this.m_ViewMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_RefreshMenuItem});
            this.m_ViewMenu.Name = "m_ViewMenu";
            this.m_ViewMenu.Size = new System.Drawing.Size(46, 20);
            this.m_ViewMenu.Text = "*View";
            // 
            // m_RefreshMenuItem
            // 
            this.m_RefreshMenuItem.Name = "m_RefreshMenuItem";
            this.m_RefreshMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.m_RefreshMenuItem.Size = new System.Drawing.Size(137, 22);
            this.m_RefreshMenuItem.Text = "*Refresh";
            this.m_RefreshMenuItem.Click += new System.EventHandler(this.m_RefreshMenuItem_Click);
            // 
            // m_ToolsMenu
            // 
            this.m_ToolsMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_CleanHistoryMenuItem,
            this.m_MoveMenuItem,
            this.m_OptionsMenuItem,
            this.menuItem6,
            this.m_DeleteMenuItem,
            this.m_ExportMenuItem,
            this.m_MountMenuItem});
            this.m_ToolsMenu.Name = "m_ToolsMenu";
            this.m_ToolsMenu.Size = new System.Drawing.Size(49, 20);
            this.m_ToolsMenu.Text = "*Tools";
            // 
            // m_MoveMenuItem
            // 
            this.m_MoveMenuItem.Name = "m_MoveMenuItem";
            this.m_MoveMenuItem.Size = new System.Drawing.Size(149, 22);
            this.m_MoveMenuItem.Text = "*Moving...";
            this.m_MoveMenuItem.Click += new System.EventHandler(this.m_MoveButton_Click);
            // 
            // m_OptionsMenuItem
            // 
            this.m_OptionsMenuItem.Name = "m_OptionsMenuItem";
            this.m_OptionsMenuItem.Size = new System.Drawing.Size(149, 22);
            this.m_OptionsMenuItem.Text = "*Edit Settings...";
            this.m_OptionsMenuItem.Click += new System.EventHandler(this.m_OptionsButton_Click);
            // 
            // menuItem6
            // 
            this.menuItem6.Name = "menuItem6";
            this.menuItem6.Size = new System.Drawing.Size(146, 6);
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
            // m_lSizeOfBackupsFF
            // 
            this.m_lSizeOfBackupsFF.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_lSizeOfBackupsFF.BackColor = System.Drawing.Color.Transparent;
            this.m_lSizeOfBackupsFF.Location = new System.Drawing.Point(31, 154);
            this.m_lSizeOfBackupsFF.Name = "m_lSizeOfBackupsFF";
            this.m_lSizeOfBackupsFF.Size = new System.Drawing.Size(423, 16);
            this.m_lSizeOfBackupsFF.TabIndex = 5;
            this.m_lSizeOfBackupsFF.Text = "*Space used for file and folder storage:";
            // 
            // m_lPointSizeStringFF
            // 
            this.m_lPointSizeStringFF.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lPointSizeStringFF.AutoSize = true;
            this.m_lPointSizeStringFF.BackColor = System.Drawing.Color.Transparent;
            this.m_lPointSizeStringFF.Location = new System.Drawing.Point(608, 154);
            this.m_lPointSizeStringFF.MinimumSize = new System.Drawing.Size(59, 16);
            this.m_lPointSizeStringFF.Name = "m_lPointSizeStringFF";
            this.m_lPointSizeStringFF.Size = new System.Drawing.Size(59, 16);
            this.m_lPointSizeStringFF.TabIndex = 7;
            this.m_lPointSizeStringFF.Text = "*0 GB";
            this.m_lPointSizeStringFF.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_lFileSystem
            // 
            this.m_lFileSystem.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lFileSystem.Location = new System.Drawing.Point(487, 16);
            this.m_lFileSystem.Name = "m_lFileSystem";
            this.m_lFileSystem.Size = new System.Drawing.Size(187, 18);
            this.m_lFileSystem.TabIndex = 0;
            this.m_lFileSystem.Text = "*File System: FAT";
            this.m_lFileSystem.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // m_lManagedLocation
            // 
            this.m_lManagedLocation.AutoSize = true;
            this.m_lManagedLocation.BackColor = System.Drawing.Color.Transparent;
            this.m_lManagedLocation.Location = new System.Drawing.Point(14, 35);
            this.m_lManagedLocation.Name = "m_lManagedLocation";
            this.m_lManagedLocation.Size = new System.Drawing.Size(39, 13);
            this.m_lManagedLocation.TabIndex = 0;
            this.m_lManagedLocation.Text = "*Drive:";
            // 
            // m_cbBackupLocations
            // 
            this.m_cbBackupLocations.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbBackupLocations.FormattingEnabled = true;
            this.m_cbBackupLocations.Location = new System.Drawing.Point(112, 31);
            this.m_cbBackupLocations.Name = "m_cbBackupLocations";
            this.m_cbBackupLocations.Size = new System.Drawing.Size(273, 21);
            this.m_cbBackupLocations.TabIndex = 1;
            this.m_cbBackupLocations.SelectedIndexChanged += new System.EventHandler(this.m_cbBackupLocations_SelectedIndexChanged);
            // 
            // menuItem5
            // 
            this.menuItem5.Name = "menuItem5";
            this.menuItem5.Size = new System.Drawing.Size(140, 6);
            // 
            // m_DeleteContextMenuItem
            // 
            this.m_DeleteContextMenuItem.Name = "m_DeleteContextMenuItem";
            this.m_DeleteContextMenuItem.Size = new System.Drawing.Size(143, 22);
            this.m_DeleteContextMenuItem.Text = "*Delete";
            this.m_DeleteContextMenuItem.Click += new System.EventHandler(this.m_DeleteMenuItem_Click);
            // 
            // m_ListViewContextMenu
            // 
            this.m_ListViewContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_CleanHistoryContextMenuItem,
            this.menuItem5,
            this.m_DeleteContextMenuItem,
            this.m_ExportContextMenuItem,
            this.m_MountContextMenuItem});
            this.m_ListViewContextMenu.Name = "m_ListViewContextMenu";
            this.m_ListViewContextMenu.Size = new System.Drawing.Size(144, 98);
            // 
            // m_CleanHistoryContextMenuItem
            // 
            this.m_CleanHistoryContextMenuItem.Name = "m_CleanHistoryContextMenuItem";
            this.m_CleanHistoryContextMenuItem.Size = new System.Drawing.Size(143, 22);
            this.m_CleanHistoryContextMenuItem.Text = "*Clean History";
            this.m_CleanHistoryContextMenuItem.Click += new System.EventHandler(this.m_CleanHistoryMenuItem_Click);
            // 
            // m_ExportContextMenuItem
            // 
            this.m_ExportContextMenuItem.Name = "m_ExportContextMenuItem";
            this.m_ExportContextMenuItem.Size = new System.Drawing.Size(143, 22);
            this.m_ExportContextMenuItem.Text = "*Export";
            this.m_ExportContextMenuItem.Click += new System.EventHandler(this.m_ExportMenuItem_Click);
            // 
            // m_MountContextMenuItem
            // 
            this.m_MountContextMenuItem.Name = "m_MountContextMenuItem";
            this.m_MountContextMenuItem.Size = new System.Drawing.Size(143, 22);
            this.m_MountContextMenuItem.Text = "*Explore";
            this.m_MountContextMenuItem.Click += new System.EventHandler(this.m_MountMenuItem_Click);
            // 
            // m_Size
            // 
            this.m_Size.Text = "*Size";
            this.m_Size.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_Size.Width = 58;
            // 
            // m_Range
            // 
            this.m_Range.Text = "*Range";
            this.m_Range.Width = 146;
            // 
            // m_RestorePoints
            // 
            this.m_RestorePoints.Text = "*Recovery Points";
            this.m_RestorePoints.Width = 171;
            // 
            // BackupLocationStatisticsLabel
            // 
            this.BackupLocationStatisticsLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.BackupLocationStatisticsLabel.BackColor = System.Drawing.Color.White;
            this.BackupLocationStatisticsLabel.Controls.Add(this.panel1);
            this.BackupLocationStatisticsLabel.Controls.Add(this.m_listView);
            this.BackupLocationStatisticsLabel.Location = new System.Drawing.Point(14, 56);
            this.BackupLocationStatisticsLabel.Name = "BackupLocationStatisticsLabel";
            this.BackupLocationStatisticsLabel.Size = new System.Drawing.Size(791, 182);
            this.BackupLocationStatisticsLabel.TabIndex = 3;
            this.BackupLocationStatisticsLabel.TabStop = false;
            this.BackupLocationStatisticsLabel.Text = "*Disk Usage";
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.m_ToolStrip2);
            this.panel1.Location = new System.Drawing.Point(7, 21);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(778, 35);
            this.panel1.TabIndex = 1;
            // 
            // m_ToolStrip2
            // 
            this.m_ToolStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.m_ToolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_tsbDeleteButton,
            this.m_tsbExportButton,
            this.m_tsbMountButton});
            this.m_ToolStrip2.Location = new System.Drawing.Point(0, 0);
            this.m_ToolStrip2.Name = "m_ToolStrip2";
            this.m_ToolStrip2.Size = new System.Drawing.Size(778, 25);
            this.m_ToolStrip2.TabIndex = 1;
            this.m_ToolStrip2.TabStop = true;
            this.m_ToolStrip2.Text = "toolStrip1";
            // 
            // m_tsbDeleteButton
            // 
            this.m_tsbDeleteButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tsbDeleteButton.Name = "m_tsbDeleteButton";
            this.m_tsbDeleteButton.Size = new System.Drawing.Size(79, 22);
            this.m_tsbDeleteButton.Text = "*Delete Set...";
            this.m_tsbDeleteButton.Click += new System.EventHandler(this.m_DeleteMenuItem_Click);
            // 
            // m_tsbExportButton
            // 
            this.m_tsbExportButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tsbExportButton.Name = "m_tsbExportButton";
            this.m_tsbExportButton.Size = new System.Drawing.Size(65, 22);
            this.m_tsbExportButton.Text = "*Archive...";
            this.m_tsbExportButton.Click += new System.EventHandler(this.m_ExportMenuItem_Click);
            // 
            // m_tsbMountButton
            // 
            this.m_tsbMountButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tsbMountButton.Name = "m_tsbMountButton";
            this.m_tsbMountButton.Size = new System.Drawing.Size(65, 22);
            this.m_tsbMountButton.Text = "*Explore...";
            this.m_tsbMountButton.Click += new System.EventHandler(this.m_MountMenuItem_Click);
            // 
            // m_listView
            // 
            this.m_listView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_listView.AscendingSortImage = ((System.Drawing.Image)(resources.GetObject("m_listView.AscendingSortImage")));
            this.m_listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_RestorePoints,
            this.m_Range,
            this.m_Size,
            this.m_Contents,
            this.m_Status,
            this.m_Location});
            this.m_listView.ColumnSortOrder = System.Windows.Forms.SortOrder.None;
            this.m_listView.ContextMenuStrip = this.m_ListViewContextMenu;
            this.m_listView.DescendingSortImage = ((System.Drawing.Image)(resources.GetObject("m_listView.DescendingSortImage")));
            this.m_listView.FullRowSelect = true;
            this.m_listView.GridLines = true;
            this.m_listView.HideSelection = false;
            this.m_listView.Location = new System.Drawing.Point(7, 56);
            this.m_listView.MultiSelect = false;
            this.m_listView.Name = "m_listView";
            this.m_listView.OwnerDraw = true;
            this.m_listView.Size = new System.Drawing.Size(778, 116);
            this.m_listView.SortColumn = 0;
            this.m_listView.Sorting = System.Windows.Forms.SortOrder.Descending;
            this.m_listView.TabIndex = 2;
            this.m_listView.UseCompatibleStateImageBehavior = false;
            this.m_listView.View = System.Windows.Forms.View.Details;
            this.m_listView.ItemMouseHover += new System.Windows.Forms.ListViewItemMouseHoverEventHandler(this.m_listView_ItemMouseHover);
            this.m_listView.SelectedIndexChanged += new System.EventHandler(this.m_listView_SelectedIndexChanged);
            this.m_listView.DoubleClick += new System.EventHandler(this.m_listView_DoubleClick);
            this.m_listView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.m_listView_ColumnClick);
            // 
            // m_Contents
            // 
            this.m_Contents.Text = "*Contents";
            this.m_Contents.Width = 147;
            // 
            // m_Status
            // 
            this.m_Status.Text = "*Status";
            this.m_Status.Width = 100;
            // 
            // m_Location
            // 
            this.m_Location.Text = "*Location";
            this.m_Location.Width = 227;
            // 
            // m_lPointBytes
            // 
            this.m_lPointBytes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lPointBytes.BackColor = System.Drawing.Color.Transparent;
            this.m_lPointBytes.Location = new System.Drawing.Point(447, 133);
            this.m_lPointBytes.Name = "m_lPointBytes";
            this.m_lPointBytes.Size = new System.Drawing.Size(157, 16);
            this.m_lPointBytes.TabIndex = 3;
            this.m_lPointBytes.Text = "*0 bytes";
            this.m_lPointBytes.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_lPointSizeString
            // 
            this.m_lPointSizeString.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lPointSizeString.AutoSize = true;
            this.m_lPointSizeString.BackColor = System.Drawing.Color.Transparent;
            this.m_lPointSizeString.Location = new System.Drawing.Point(608, 133);
            this.m_lPointSizeString.MinimumSize = new System.Drawing.Size(59, 16);
            this.m_lPointSizeString.Name = "m_lPointSizeString";
            this.m_lPointSizeString.Size = new System.Drawing.Size(59, 16);
            this.m_lPointSizeString.TabIndex = 4;
            this.m_lPointSizeString.Text = "*0 GB";
            this.m_lPointSizeString.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_lSizeOfBackups
            // 
            this.m_lSizeOfBackups.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_lSizeOfBackups.BackColor = System.Drawing.Color.Transparent;
            this.m_lSizeOfBackups.Location = new System.Drawing.Point(31, 133);
            this.m_lSizeOfBackups.Name = "m_lSizeOfBackups";
            this.m_lSizeOfBackups.Size = new System.Drawing.Size(423, 16);
            this.m_lSizeOfBackups.TabIndex = 2;
            this.m_lSizeOfBackups.Text = "*Space used for recovery point storage:";
            // 
            // m_volumeChart
            // 
            this.m_volumeChart.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_volumeChart.FreeSpaceColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(209)))), ((int)(((byte)(113)))));
            this.m_volumeChart.FreeSpaceShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(146)))), ((int)(((byte)(72)))));
            this.m_volumeChart.Location = new System.Drawing.Point(7, 42);
            this.m_volumeChart.MountPoint = "Drive";
            this.m_volumeChart.Name = "m_volumeChart";
            this.m_volumeChart.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.m_volumeChart.Size = new System.Drawing.Size(777, 84);
            this.m_volumeChart.TabIndex = 1;
            this.m_volumeChart.UsedSpaceColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(186)))), ((int)(((byte)(254)))));
            this.m_volumeChart.UsedSpaceShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(155)))), ((int)(((byte)(223)))));
            this.m_volumeChart.VolumeFreeSpace = ((ulong)(0));
            this.m_volumeChart.VolumeSize = ((ulong)(0));
            // 
            // m_lblStatusBar
            // 
            this.m_lblStatusBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Label(this.m_lblStatusBar,true);
            this.m_lblStatusBar.BackColor = System.Drawing.Color.Transparent;
            this.m_lblStatusBar.Location = new System.Drawing.Point(20, 14);
            this.m_lblStatusBar.Name = "m_lblStatusBar";
            this.m_lblStatusBar.Size = new System.Drawing.Size(790, 16);
            this.m_lblStatusBar.TabIndex = 26;
            // 
            // m_gbxDriveDetails
            // 
            this.m_gbxDriveDetails.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_gbxDriveDetails.Controls.Add(this.m_lVolumeInfo);
            this.m_gbxDriveDetails.Controls.Add(this.m_lPointBytesFF);
            this.m_gbxDriveDetails.Controls.Add(this.m_lFileSystem);
            this.m_gbxDriveDetails.Controls.Add(this.m_lPointSizeStringFF);
            this.m_gbxDriveDetails.Controls.Add(this.m_volumeChart);
            this.m_gbxDriveDetails.Controls.Add(this.m_lSizeOfBackups);
            this.m_gbxDriveDetails.Controls.Add(this.m_lPointBytes);
            this.m_gbxDriveDetails.Controls.Add(this.m_lSizeOfBackupsFF);
            this.m_gbxDriveDetails.Controls.Add(this.m_lPointSizeString);
            this.m_gbxDriveDetails.Location = new System.Drawing.Point(14, 245);
            this.m_gbxDriveDetails.Name = "m_gbxDriveDetails";
            this.m_gbxDriveDetails.Size = new System.Drawing.Size(791, 175);
            this.m_gbxDriveDetails.TabIndex = 4;
            this.m_gbxDriveDetails.TabStop = false;
            this.m_gbxDriveDetails.Text = "*Drive Details";
            // 
            // m_lVolumeInfo
            // 
            this.m_lVolumeInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lVolumeInfo.Location = new System.Drawing.Point(6, 16);
            this.m_lVolumeInfo.Name = "m_lVolumeInfo";
            this.m_lVolumeInfo.Size = new System.Drawing.Size(475, 18);
            this.m_lVolumeInfo.TabIndex = 8;
            this.m_lVolumeInfo.Text = "*Drive: C\\";
            this.m_lVolumeInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_HiddenCloseButton
            // 
            this.m_HiddenCloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_HiddenCloseButton.Location = new System.Drawing.Point(-500, -500);
            this.m_HiddenCloseButton.Name = "m_HiddenCloseButton";
            this.m_HiddenCloseButton.Size = new System.Drawing.Size(75, 23);
            this.m_HiddenCloseButton.TabIndex = 25;
            this.m_HiddenCloseButton.TabStop = false;
            this.m_HiddenCloseButton.Text = "*Close";
            this.m_HiddenCloseButton.UseVisualStyleBackColor = true;
            // 
            // m_ToolStrip
            // 
            this.m_ToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.m_ToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_tsbCleanHistoryBarButton,
            this.m_tsbMoveDestinationButton,
            this.m_tsbEditSettingsButton});
            this.m_ToolStrip.Location = new System.Drawing.Point(0, 0);
            this.m_ToolStrip.Name = "m_ToolStrip";
            this.m_ToolStrip.Size = new System.Drawing.Size(822, 25);
            this.m_ToolStrip.TabIndex = 26;
            this.m_ToolStrip.TabStop = true;
            this.m_ToolStrip.Text = "toolStrip1";
            // 
            // m_tsbCleanHistoryBarButton
            // 
            this.m_tsbCleanHistoryBarButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tsbCleanHistoryBarButton.Name = "m_tsbCleanHistoryBarButton";
            this.m_tsbCleanHistoryBarButton.Size = new System.Drawing.Size(72, 22);
            this.m_tsbCleanHistoryBarButton.Text = "*Clean Up...";
            this.m_tsbCleanHistoryBarButton.Click += new System.EventHandler(this.m_CleanHistoryMenuItem_Click);
            // 
            // m_tsbMoveDestinationButton
            // 
            this.m_tsbMoveDestinationButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tsbMoveDestinationButton.Name = "m_tsbMoveDestinationButton";
            this.m_tsbMoveDestinationButton.Size = new System.Drawing.Size(55, 22);
            this.m_tsbMoveDestinationButton.Text = "*Move...";
            this.m_tsbMoveDestinationButton.Click += new System.EventHandler(this.m_MoveButton_Click);
            // 
            // m_tsbEditSettingsButton
            // 
            this.m_tsbEditSettingsButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tsbEditSettingsButton.Name = "m_tsbEditSettingsButton";
            this.m_tsbEditSettingsButton.Size = new System.Drawing.Size(109, 22);
            this.m_tsbEditSettingsButton.Text = "*Storage Settings...";
            this.m_tsbEditSettingsButton.Click += new System.EventHandler(this.m_OptionsButton_Click);
            // 
            // DlgBackupLocationContents
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.m_HiddenCloseButton;
            this.ClientSize = new System.Drawing.Size(822, 490);
            this.Controls.Add(this.m_baseMenu);
            this.MainMenuStrip = this.m_baseMenu;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(800, 500);
            this.Name = "DlgBackupLocationContents";
            this.Text = "*Clean Restore Points";           
            this.Load += new System.EventHandler(this.BackupLocationContents_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DlgBackupLocationContents_FormClosing);
            this.Controls.SetChildIndex(this.m_baseMenu, 0);
            this.Controls.SetChildIndex(this.BaseButtonBar, 0);
            this.Controls.SetChildIndex(this.ContentArea, 0);
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            this.m_baseMenu.ResumeLayout(false);
            this.m_baseMenu.PerformLayout();
            this.m_ListViewContextMenu.ResumeLayout(false);
            this.BackupLocationStatisticsLabel.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.m_ToolStrip2.ResumeLayout(false);
            this.m_ToolStrip2.PerformLayout();
            this.m_gbxDriveDetails.ResumeLayout(false);
            this.m_gbxDriveDetails.PerformLayout();
            this.m_ToolStrip.ResumeLayout(false);
            this.m_ToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Member variables
        /// <summary>
        /// Re-entry guard for AddItemsToLists, set for the length of a fill so that a nested
        /// selection change cannot start a second fill.
        /// </summary>
        private bool m_bInAddItems;
        /// <summary>
        /// Column the comparer sorts on, starting at column 1 (Range); Load copies this value over
        /// the designer's SortColumn of 0.
        /// </summary>
        private int m_iCurrentSortColumn = 1;
        /// <summary>
        /// True when the selected location cannot be reached (zero drive size, no drive string or a
        /// failed disk-space query) or when the agent is not connected; it limits the list actions
        /// to delete and turns off the location settings.
        /// </summary>
        private bool m_bDisconnected = false;
        /// <summary>
        /// Drive prefix to select on the first load, matched case-insensitively with StartsWith
        /// against each location's sDrive.
        /// </summary>
        private string m_sViewDrive = "";
        /// <summary>
        /// Drive of the last location filled into the list, so the not-available message appears
        /// once for each newly selected disconnected location rather than on every refresh.
        /// </summary>
        private string m_sLastItem = "";
        /// <summary>
        /// Protector taken from the connection in Load; a null value makes the first idle pass show
        /// the disconnected view.
        /// </summary>
        private VProAuto.IProtectorAuto m_protector = null;
        private bool m_bCurrentSortAscending = false;
        /// <summary>
        /// These flags are set during loading and consumed by Application_Idle; each message is
        /// shown once and its flag is cleared, and m_bInitList restricts the list fill to the first
        /// idle pass.
        /// </summary>
        private bool m_bShowNoDestinationsMsg;
        private bool m_bInitList;
        private bool m_bShowLocationNotAvailable;
        #endregion

        /// <summary>
        /// Without a connection the dialog starts fully disconnected: both lists are empty,
        /// location settings and move are off, and the call to the selection handler disables every
        /// list command.
        /// </summary>
        public DlgBackupLocationContents()
		{
			InitializeComponent();
            // LoadGraphics and LoadStrings must run after InitializeComponent because they set
            // properties on the controls it creates.
            LoadGraphics();
            LoadStrings();
            
            m_lblStatusBar.Text = StringTable.GetString("UIM_STATUS_NOT_CONNECTED");
            m_cbBackupLocations.Items.Clear();
            m_listView.Items.Clear();
            m_bDisconnected = true;
            m_tsbEditSettingsButton.Enabled = false;
            m_OptionsMenuItem.Enabled = false;
            m_MoveMenuItem.Enabled = false;
            m_tsbMoveDestinationButton.Enabled = false;
            m_listView.SmallImageList = ImageService.MasterImageList16;
            // The handler ignores its arguments, and with m_bDisconnected already true it never
            // reaches m_Connection, so the null connection here is not touched.
            m_listView_SelectedIndexChanged(null, null);
            this.Text = StringTable.GetString("UIM_TITLE_BACKUP_LOCATION_MANAGER");
        }

        /// <summary>
        /// Normal entry point, which stores the connection and the drive to preselect; no lists are
        /// read here, as that waits for Load and the first idle pass.
        /// </summary>
        public DlgBackupLocationContents(VProConnection vProConn, string sViewDrive)
		{
            InitializeComponent();
            m_sViewDrive = sViewDrive;
            LoadGraphics();
            LoadStrings();
            m_Connection = vProConn;
            m_listView.SmallImageList = ImageService.MasterImageList16;
            this.Text = StringTable.GetString("UIM_TITLE_BACKUP_LOCATION_MANAGER");
        }

        /// <summary>
        /// Left empty; all localized text is applied once by LoadStrings, which both constructors
        /// call.
        /// </summary>
        public override void LocalizeText()
        {
        }

        /// <summary>
        /// Replaces the designer's placeholder texts, which are prefixed with '*', by localized
        /// strings; because the catch is empty, a failure stops the remaining assignments and those
        /// controls keep their designer text.
        /// </summary>
        private void LoadStrings()
        {
            try
            {
                // Title of the dialog
                this.Text = StringTable.GetString( "UIM_TITLE_BACKUP_LOCATION_MANAGER" );

                m_RestorePoints.Text = StringTable.GetString( "UIM_COL_IMAGE_RESTORE_POINTS" );
                m_Range.Text = StringTable.GetString( "UIM_COL_IMAGE_RANGE" );
                
                m_Size.Text = StringTable.GetString( "COL_SIZE" );
                m_Contents.Text = StringTable.GetString( "COL_DRIVES" );
                m_Status.Text = StringTable.GetString( "COL_STATUS" );
                m_Location.Text = StringTable.GetString( "COL_DESTINATION" );
                
                this.BackupLocationStatisticsLabel.Text = StringTable.GetString( "UIM_LABEL_DISK_USAGE" );

                m_lManagedLocation.Text = StringTable.GetString( "UIM_LABEL_DRIVES" );

                m_lSizeOfBackups.Text = StringTable.GetString("UIM_LABEL_SIZE_OF_BACKUPS");
                m_lSizeOfBackupsFF.Text = StringTable.GetString("UIM_LABEL_SIZE_OF_FF_BACKUPS");

				// The drive and file-system labels start out blank and unknown; AddItemsToLists
				// fills them in once a location is selected.
				m_lVolumeInfo.Text = StringTable.Format ("LABEL_VOLUMEPROPERTY_VOLUME", "");
				m_lFileSystem.Text = StringTable.Format("UIM_LABEL_VOLUMEPROPERTY_FILESYSTEM", StringTable.GetString("MSG_UNKNOWN"));
                
                // clean up history button
                m_tsbCleanHistoryBarButton.Text = StringTable.GetString( "BUTTON_CLEAN_HISTORY" );
                m_tsbCleanHistoryBarButton.ToolTipText = StringTable.GetString( "UIM_ALT_CLEAN_HISTORY" );

                // move destination button
                m_tsbMoveDestinationButton.Text = StringTable.GetString( "BUTTON_MOVE_LOCATION" );
                m_tsbMoveDestinationButton.ToolTipText = StringTable.GetString( "TOOLTIP_MOVE_DESTINATION" );

                // edit settings button
                m_tsbEditSettingsButton.Text = StringTable.GetString( "UIM_BUTTON_EDIT_BACKUP_STORAGE" );
                m_tsbEditSettingsButton.ToolTipText = StringTable.GetString( "TOOLBUTTON_ALT_STORAGE_SETTINGS" );

                // delete button
                m_tsbDeleteButton.Text = StringTable.GetString( "BUTTON_DELETE_SET" );
                m_tsbDeleteButton.ToolTipText = StringTable.GetString( "UIM_ALT_DELETE_DATE_RANGE" );

                // export button
                m_tsbExportButton.Text = StringTable.GetString( "BUTTON_EXPORT" );
                m_tsbExportButton.ToolTipText = StringTable.GetString( "UIM_ALT_EXPORT" );

                // mount button
                m_tsbMountButton.Text = StringTable.GetString( "BUTTON_EXPLORE_CONTENTS" );
                m_tsbMountButton.ToolTipText = StringTable.GetString( "UIM_ALT_EXPLORE_DATE_RANGE" );
                
                // file menu
                m_FileMenu.Text = StringTable.GetString( "MENU_FILE" );
                m_ExitMenuItem.Text = StringTable.GetString( "UIM_MENU_EXIT" );

                // tools menu 
                m_ToolsMenu.Text = StringTable.GetString( "UIM_MENU_TOOLS" );
                m_CleanHistoryMenuItem.Text = StringTable.GetString( "MENU_CLEANUP_HISTORY" );
                // Each command appears both in the Tools menu and in the list context menu, and
                // both items get the same text.
                m_CleanHistoryContextMenuItem.Text = StringTable.GetString( "MENU_CLEANUP_HISTORY" );
                m_DeleteMenuItem.Text = StringTable.GetString( "MENU_DELETE_SET" );
                m_DeleteContextMenuItem.Text = StringTable.GetString( "MENU_DELETE_SET" );
                m_MountMenuItem.Text = StringTable.GetString( "MENU_EXPLORE_CONTENTS" );
                m_MountContextMenuItem.Text = StringTable.GetString( "MENU_EXPLORE_CONTENTS" );
                m_ExportMenuItem.Text = StringTable.GetString( "MENU_EXPORT" );
                m_ExportContextMenuItem.Text = StringTable.GetString( "MENU_EXPORT" );
                m_MoveMenuItem.Text = StringTable.GetString( "MENU_MOVE_LOCATION" );
                m_OptionsMenuItem.Text = StringTable.GetString( "UIM_MENU_EDIT_BACKUP_STORAGE" );
                
                // view menu
                m_ViewMenu.Text = StringTable.GetString( "MENU_VIEW" );
                m_RefreshMenuItem.Text = StringTable.GetString( "MENU_REFRESH" );
                
                // help menu
                m_HelpMenu.Text = StringTable.GetString( "MENU_HELP" );
                m_ProgramHelpMenuItem.Text = StringTable.GetString( "UIM_MENU_PROGRAM_HELP_SUPPORT" );
                m_DialogHelpMenuItem.Text = StringTable.GetString( "UIM_HELP_BACKUP_LOCATION_MANAGER" );

                // groupboxes
                m_gbxDriveDetails.Text = StringTable.GetString( "GROUP_VOLUMEPROPERTY_PROPERTIES" );

                // align controls
                ControlAligner ca = new ControlAligner();
                // Gives the drive label and the location combo box to ControlAligner with a
                // padding of 7; this runs after the drive label's localized text has been set
                // above.
                ca.Padding = 7;
                ca.AddControls( m_lManagedLocation, m_cbBackupLocations );
                ca.LayoutColumn2( false );
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Both toolbars share MasterImageList16, so each button only needs an image index; the
        /// move button reuses the export image.
        /// </summary>
        private void LoadGraphics()
        {
            // controls on the top tool strip
			m_ToolStrip.ImageList = ImageService.MasterImageList16;
            m_tsbCleanHistoryBarButton.ImageIndex = ImageService.GetImageIndex( ImageService.Image16.IMAGEACTION_CLEAN_HISTORY );
            m_tsbMoveDestinationButton.ImageIndex = ImageService.GetImageIndex( ImageService.Image16.IMAGEACTION_EXPORT );
            m_tsbEditSettingsButton.ImageIndex = ImageService.GetImageIndex( ImageService.Image16.IMAGEACTION_PROPERTIES );

            // controls on the recovery point tool strip
            m_ToolStrip2.ImageList = ImageService.MasterImageList16;
            m_tsbDeleteButton.ImageIndex = ImageService.GetImageIndex( ImageService.Image16.IMAGEACTION_REMOVE_PROTECT );
            m_tsbExportButton.ImageIndex = ImageService.GetImageIndex( ImageService.Image16.IMAGEACTION_EXPORT );
            m_tsbMountButton.ImageIndex = ImageService.GetImageIndex( ImageService.Image16.IMAGEACTION_EXPLORE );
        }

        /// <summary>
        /// Close raises FormClosing, so exiting from the menu still goes through the unmount
        /// prompt.
        /// </summary>
        private void m_ExitMenuItem_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// When any explored images are still mounted, asks Yes/No/Cancel: Cancel keeps the dialog
        /// open, Yes unmounts everything first and reports any failure, and No closes while leaving
        /// the mounts in place.
        /// </summary>
        private void DlgBackupLocationContents_FormClosing ( object sender, FormClosingEventArgs e )
        {
            int iNumMounted = Mount.GetNumberOfMountPoints();
            if ( iNumMounted > 0 )
            {
                // CHECK and see if we want to unMount first
                DialogResult dlgRes =  AlertDialog.Show(this, StringTable.GetString("UIM_MSG_WOULD_YOU_LIKE_TO_END_ALL_EXPLORES"), 
                    Text, 
                    MessageBoxButtons.YesNoCancel, 
                    MessageBoxIcon.Question);

                if ( dlgRes == DialogResult.Cancel )
                {
                    e.Cancel = true;
                    return;
                }
                else if ( dlgRes == DialogResult.Yes )
                {
                    this.Cursor = Cursors.WaitCursor;
                    try
                    {
                        Mount.UnMountAllImages();
                    }
                    catch (System.Exception ex)
                    {
                        // An unmount failure is reported, but it does not stop the dialog from
                        // closing.
                        Result r = new Result("ERR_END_EXPLORING_TIMES");
                        VProUtils.ShowErrorMessage(this.Handle, Text, r, ex.Message, VProUtils.MessageFlags.Error);
                        this.Cursor = Cursors.Default;
                    }
                    this.Cursor = Cursors.Default;
                }
            }

            // DO NOT cancel OK
            e.Cancel = false;

       }

        /// <summary>
        /// Change the sort on the list view
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_listView_ColumnClick ( object sender, ColumnClickEventArgs e )
        {
            // this is the sort we want to put on
            int iClickedColumn = e.Column;

            // if this is the same column we are already sorted on 
            // then swap the ascending flag
            if ( iClickedColumn == m_iCurrentSortColumn )
            {
                // A click on the current sort column flips the direction, and a click on another
                // column starts it ascending; from the initial state (column 1, descending), a
                // click on Range sorts ascending, a second click sorts descending, and a click on
                // Size sorts Size ascending.
                m_bCurrentSortAscending = !  m_bCurrentSortAscending;
            }

            else
            {
                m_bCurrentSortAscending = true;
            }

            // set the current sorted column
            m_iCurrentSortColumn = iClickedColumn;
            // Assigning ListViewItemSorter makes the ListView sort its items at once with the new
            // comparer.
            m_listView.ListViewItemSorter = new ImageRangeItemComparer ( m_iCurrentSortColumn, m_bCurrentSortAscending );
        }

        /// <summary>
        /// Handles the commands controlling what the user see at the bottom of the dialog.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_listView_SelectedIndexChanged ( object sender, System.EventArgs e )
        {
            // initialize with no selection
            m_tsbCleanHistoryBarButton.Enabled = false;
            // Every list command starts disabled and is then re-enabled from the connection state
            // and the selection; the toolbar, Tools menu and context menu controls of each command
            // are set together, and many methods call this handler with null arguments just to
            // recompute these states.
            m_CleanHistoryMenuItem.Enabled = false;
            m_CleanHistoryContextMenuItem.Enabled = false;
            m_tsbDeleteButton.Enabled = false;
            m_DeleteMenuItem.Enabled = false;
            m_DeleteContextMenuItem.Enabled = false;
            m_tsbMountButton.Enabled = false;
            m_MountMenuItem.Enabled = false;
            m_MountContextMenuItem.Enabled = false;
            m_tsbExportButton.Enabled = false;
            m_ExportMenuItem.Enabled = false;
            m_ExportContextMenuItem.Enabled = false;
            
            // enable clean history as long as we are connected and have enough recovery 
            // points for deminimus consolidation
            if ( m_bDisconnected == false && m_listView.Items.Count >= 2 )
            {
                // Clean history needs a reachable location that holds at least two sets; with one
                // set or none it stays off.
                m_tsbCleanHistoryBarButton.Enabled = true;
                m_CleanHistoryMenuItem.Enabled = true;
                m_CleanHistoryContextMenuItem.Enabled = true;
            }

            // selected a range item.  based on the path being available
            // and the state of the range item set enabled flags.
            if ( m_listView.SelectedItems.Count != 0)
            {
                // based on the selection we might have to turn off
                if ( m_bDisconnected )
                {
                    // A disconnected location still allows the selected set to be deleted, but not
                    // explored or exported.
                    m_tsbDeleteButton.Enabled = true;
                    m_DeleteMenuItem.Enabled = true;
                    m_DeleteContextMenuItem.Enabled = true;
                }
                else
                {
                    // Explore and export need every selected set to be available, so one set in
                    // any other state turns both off; AddItemsToLists adds every row as an
                    // LvImageRangeItem, which is what this foreach casts to.
                    bool bEnable = true;
                    foreach ( LvImageRangeItem lvIr in m_listView.SelectedItems )
                    {
                        if ( lvIr.ImageRangeItem.State != VProObj.eIMAGE_STATE.IMAGE_AVAILABLE )
                        {
                            bEnable = false;
                            break;
                        }
                    }
                    // Delete is offered whatever the state of the sets, as long as something is
                    // selected.
                    m_tsbDeleteButton.Enabled = true;
                    m_DeleteMenuItem.Enabled = true;
                    m_DeleteContextMenuItem.Enabled = true;

                    // exploring is only available on the local computer
                    if (m_Connection.IsLocalComputer)
                    {
                        // Explore also requires the connection to be to the local computer.
                        m_tsbMountButton.Enabled = bEnable;
                        m_MountMenuItem.Enabled = bEnable;
                        m_MountContextMenuItem.Enabled = bEnable;
                    }
                    else
                    {
                        m_tsbMountButton.Enabled = false;
                        m_MountMenuItem.Enabled = false;
                        m_MountContextMenuItem.Enabled = false;
                    }

                    m_tsbExportButton.Enabled = bEnable;
                    m_ExportMenuItem.Enabled = bEnable;
                    m_ExportContextMenuItem.Enabled = bEnable;
                }
            }
        }

        /// <summary>
        /// Double click the list view is like a mount.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_listView_DoubleClick ( object sender, EventArgs e )
        {
            // A double-click explores only while the explore button is enabled, so it follows the
            // same rules as the selection handler.
            if ( m_tsbMountButton.Enabled )
            {
                MountTimes();
            }
        }

        /// <summary>
        /// Handles deletes of selected time periods
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_DeleteMenuItem_Click(object sender, System.EventArgs e)
        {
            // The Tools menu item, the context menu item and the toolbar delete button all share
            // this handler; the clean-history, export and explore commands are wired the same way.
            DeleteTimes();
        }

        private void m_CleanHistoryMenuItem_Click ( object sender, EventArgs e )
        {
            CleanHistory();
        }
        
        private void m_MountMenuItem_Click ( object sender, EventArgs e )
        {
            MountTimes();
        }
        
        private void m_ExportMenuItem_Click ( object sender, EventArgs e )
        {
            ExportTimes();
        }

        /// <summary>
        /// When the user changes the backup location then we need to
        /// repopulate our list view with what is on the new destination
        /// and update the buttons.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_cbBackupLocations_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Reached both from a user selection and from ReadBackupLocations setting
            // SelectedItem; a null selection reloads nothing.
            BackupLocationItem blItem = m_cbBackupLocations.SelectedItem as BackupLocationItem;
            if ( blItem != null )
            {
                // AddItemsToLists runs first because it sets m_bDisconnected, which UpdateButtons
                // then reads.
                AddItemsToLists( blItem );
                UpdateButtons( blItem );
            }
        }

        /// <summary>
        /// Sets the location-level commands, storage settings and move, for the given location; a
        /// null item leaves the move buttons as they were.
        /// </summary>
        private void UpdateButtons(BackupLocationItem blItem)
        {
            if ( m_bDisconnected )
            {
                m_tsbEditSettingsButton.Enabled = false;
                m_OptionsMenuItem.Enabled = false;
                m_MoveMenuItem.Enabled = false;
                m_tsbMoveDestinationButton.Enabled = false;
            }
            else
            {
                m_tsbEditSettingsButton.Enabled = true;
                m_OptionsMenuItem.Enabled = true;

                if ( blItem != null )
                {
                    // Move is enabled only when at least one image job matches the location's
                    // drive: two matching jobs give a Count of 2 and enable it, while none gives 0
                    // and disables it.
                    ArrayList alImageJobs = UIMainUtils.GetMatchingImageJobsBackupDrive( m_Connection, blItem.sDrive );
                    bool bEnableMoveButtons = alImageJobs.Count == 0 ? false : true;
                    m_MoveMenuItem.Enabled = bEnableMoveButtons;
                    m_tsbMoveDestinationButton.Enabled = bEnableMoveButtons;
                }

                // we need to disable edit if we don't have a backup directory yet.
                // This implies a problem with the registry or network path.
                if ( blItem == null || blItem.alImageJobs == null || blItem.alImageJobs.Count == 0)
                {
                    // Settings need the location to have image jobs; with none, or when the
                    // disk-space query for its location fails, settings are turned off again after
                    // being enabled above.
                    m_tsbEditSettingsButton.Enabled = false;
                    m_OptionsMenuItem.Enabled = false;
                }
                else
                {
                    // local volume
                    ulong uSizeOfVolume, uFreeSpaceOnVolume;
                    if ( VProUtils.GetDiskSpace( m_Connection, blItem.Location, out uSizeOfVolume, out uFreeSpaceOnVolume ) == false )
                    {
                        m_tsbEditSettingsButton.Enabled = false;
                        m_OptionsMenuItem.Enabled = false;
                    }
                }

            }
        }

        /// <summary>
        /// Show the options settings.  If OK then we need to reload the backup locations
        /// and make sure we are settting the new one accordingly with the previous one.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_OptionsButton_Click(object sender, System.EventArgs e)
        {
            if (!UIMainUtils.CheckControlAccess(m_Connection, this))
            {
                return;
            }

            BackupLocationItem blItem = m_cbBackupLocations.SelectedItem as BackupLocationItem;

            if ( blItem != null )
            {
                DlgLocationManagementOptions dlg = new DlgLocationManagementOptions(m_Connection, blItem);
                dlg.ShowInTaskbar = false;
                dlg.ShowDialog(this);
                if ( dlg.DialogResult == DialogResult.OK )
                {
                    // ReadBackupLocations rebuilds the combo box and reselects this drive through
                    // its sViewDrive prefix match.
                    ReadBackupLocations( blItem.sDrive );
                }
            }
        }

        /// <summary>
        /// Show the change backup locations path dialog
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_MoveButton_Click(object sender, System.EventArgs e)
        {
            MoveDestination();
        }
        
        private void MoveDestination ()
        {
            if (!UIMainUtils.CheckControlAccess(m_Connection, this))
            {
                return;
            }

            BackupLocationItem blItem = m_cbBackupLocations.SelectedItem as BackupLocationItem;

            if ( blItem != null )
            {
                // The change-location dialog gets only the drive string; after OK, RefreshLists
                // reloads and tries to reselect the drive that was selected before.
                DlgChangeBackupLocation dlg = new DlgChangeBackupLocation (m_Connection, blItem.sDrive);
                dlg.ShowInTaskbar = false;
                dlg.ShowDialog ( this );

                if ( dlg.DialogResult == DialogResult.OK )
                {
                    RefreshLists ();
                }
            }
        }

        private void m_RefreshMenuItem_Click(object sender, System.EventArgs e)
        {
            // Only asks the connection to rescan; this handler does not rebuild the lists itself.
            m_Connection.RescanDisks ();
        }

        private void m_ProgramHelpMenuItem_Click(object sender, System.EventArgs e)
        {
            DlgUserAssistance dlg = new DlgUserAssistance ( );
            dlg.ShowDialog(this);
        }

        private void m_DialogHelpMenuItem_Click(object sender, System.EventArgs e)
        {
            ProtectorUtils.DisplayHelp("ManageBackupDest.htm");
        }


        private void BackupLocationContents_Load(object sender, System.EventArgs e)
        {
            // With the parameterless constructor m_Connection is null, so m_protector stays null
            // and the first idle pass shows the disconnected view.
            if (m_Connection != null)
            {
                m_protector = m_Connection.Protector;
            }
            BackupLocationStatisticsLabel.BackColor = BaseDialog.ContentAreaBackgroundColor;
            m_volumeChart.BackColor = BaseDialog.ContentAreaBackgroundColor;

            // set list view initial sort colors
            m_listView.SortColumn = m_iCurrentSortColumn;
            // Sets the list's sort column and comparer from the initial state of column 1,
            // descending.
            m_listView.ListViewItemSorter = new ImageRangeItemComparer ( m_iCurrentSortColumn, m_bCurrentSortAscending );

            // populate the lists once the dialog becomes idle
            m_bInitList = true;
            // The lists are filled from the Idle handler rather than here, so the first fill and
            // its message boxes happen after Load returns and the message queue empties.
            Application.Idle += new EventHandler( Application_Idle );
        }

        /// <summary>
        /// Load subscribes to idle processing each time the dialog is shown; closing it
        /// unsubscribes, whether or not the dialog is disposed afterwards.
        /// </summary>
        protected override void OnFormClosed ( FormClosedEventArgs e )
        {
            // Removing a new delegate works because delegate equality compares target and method,
            // so this detaches the handler that Load added.
            Application.Idle -= new EventHandler( Application_Idle );
            base.OnFormClosed( e );
        }

        /// <summary>
        /// Fill the lists the first time the dialog is idle and show any
        /// pending messages about the backup locations.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Application_Idle ( object sender, EventArgs e )
        {
            // Idle fires again and again, so m_bInitList is cleared at once to limit the fill to
            // the first pass after each Load, while the message flags below are checked on every
            // pass.
            if ( m_bInitList )
            {
                m_bInitList = false;
                // With a null m_Connection, the read of BackupLocationItems inside
                // ReadBackupLocations throws within that method's own try and is swallowed; the
                // protector-null branch below then produces the disconnected view.
                ReadBackupLocations( m_sViewDrive );
                if ( m_protector == null )
                {
                    m_lblStatusBar.Text = StringTable.GetString("UIM_STATUS_NOT_CONNECTED");
                    m_cbBackupLocations.Items.Clear();
                    m_listView.Items.Clear();
                    m_bDisconnected = true;
                    m_tsbEditSettingsButton.Enabled = false;
                    m_OptionsMenuItem.Enabled = false;
                    m_MoveMenuItem.Enabled = false;
                    m_tsbMoveDestinationButton.Enabled = false;
                    m_listView_SelectedIndexChanged(null,null);
                }
                else
                {
                    // Deleted, non-offsite images are offered for removal only while an agent is
                    // connected.
                    CleanupDeletedItemsAsNeeded();
                }

                // No connection, or an empty location list, queues the cannot-find-storage
                // message.
                ArrayList alBackupLocations = m_Connection != null ? m_Connection.BackupLocationItems : null;
                if ( alBackupLocations == null || alBackupLocations.Count == 0 )
                {
                    m_bShowNoDestinationsMsg = true;
                }
            }

            if ( m_bShowNoDestinationsMsg )
            {
                // Each flag is cleared before its modal message is shown, because Idle can fire
                // again while the message box runs its own loop, and the message would otherwise
                // appear twice.
                m_bShowNoDestinationsMsg = false;
                // This message is shown with no owner window, whereas the location-not-available
                // message below is owned by this dialog.
                AlertDialog.Show((IWin32Window) null, StringTable.GetString("UIM_ERR_CANNOT_FIND_STORAGE_LOCATION"), 
                    Text, 
                    MessageBoxButtons.OK, 
                    MessageBoxIcon.Exclamation);
            }

            if ( m_bShowLocationNotAvailable )
            {
                // Set by AddItemsToLists when a newly selected location turns out to be
                // disconnected.
                m_bShowLocationNotAvailable = false;
                AlertDialog.Show(this, StringTable.GetString("UIM_ERR_LOCATION_NOT_AVAILABLE"), 
                    Text, 
                    MessageBoxButtons.OK, 
                    MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Scan the backup locations we have and if any of them have
        /// deleted history items in them let the user know and remove them if necessary.
        /// </summary>
        private void CleanupDeletedItemsAsNeeded()
        {
            bool bShowDeleted = false;
            ArrayList alDeleted = new ArrayList();
            // Walks the images of every volume and collects those in the deleted state that have
            // no offsite copy; images with an offsite copy are left alone.
            object [] arVolumes = m_Connection.Volumes;
            if ( arVolumes != null )
            {
                foreach ( VProObj.Volume vol in arVolumes )
                {
                    // vol.Images is cast to an object array, and the foreach then casts each entry
                    // to VProObj.Image.
                    object [] arImages = (object []) vol.Images;
                    RestorePointItem rpItem = null;
                    foreach ( VProObj.Image img in arImages )
                    {
                        if ( img.State == VProObj.eIMAGE_STATE.IMAGE_DELETED )
                        {
                            // if this destination has an offsite copy then don't cleanup the image
                            if ( ! VProUtils.HasOffsiteCopies( img ) )
                            {
                                rpItem = new RestorePointHistoryItem( m_Connection, vol, img );
                                alDeleted.Add(rpItem);
                                bShowDeleted = true;
                            }
                        }
                    }
                }
            }

            // The removal dialog appears only when at least one image qualified; after OK the
            // locations are re-read with no preferred drive, so the selection falls back to the
            // default or the first connected location.
            if ( bShowDeleted && alDeleted.Count > 0 )
            {
                DlgRemoveDeletedPoints dlg = new DlgRemoveDeletedPoints( m_Connection, alDeleted );
                if ( dlg.ShowDialog(this) == DialogResult.OK )
                {
                    ReadBackupLocations ();
                }
            }
        }


        /// <summary>
        /// Locate the ToolTip text that we want to show for the MouseHover item.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_listView_ItemMouseHover ( object sender, ListViewItemMouseHoverEventArgs e )
        {
            ListViewItem lvItem = e.Item;

            if ( lvItem != null )
            {
                // strTip starts as null, and string concatenation treats null as empty, so the
                // first += yields just the formatted text.
                string strTip = null;

                // Only LvImageRangeItem rows with a range item produce a tip; for other rows
                // strTip stays null and the tool tip is left as it was.
                LvImageRangeItem lvIrItem = lvItem as LvImageRangeItem;
                if ( lvIrItem != null && lvIrItem.ImageRangeItem != null )
                {
                    string sJobName = lvIrItem.ImageRangeItem.JobName;
                    if ( sJobName != null && sJobName.Length > 0 )
                    {
                        // The tip is built from up to four lines: the backup name when there is
                        // one, the display path for IFolderLocation2 locations only, the location
                        // type, and the file name when there is one.
                        strTip += StringTable.Format( "UIM_MSG_BACKUP_NAME", sJobName );
                        strTip += "\r\n";
                    }

                    string strStorageType = null;
                    VProObj.FolderLocation flActiveLoc = null;
                    if (lvIrItem.ImageRangeItem.Image != null)
                        flActiveLoc = lvIrItem.ImageRangeItem.Image.Location as VProObj.FolderLocation;

                    if ( flActiveLoc != null && flActiveLoc is VProObj.IFolderLocation2 )
                    {
                        VProObj.IFolderLocation2 il2 = flActiveLoc as VProObj.IFolderLocation2;
                        strTip += StringTable.Format( "UIM_MSG_BACKUP_LOCATION", il2.DisplayPath );
                        strTip += "\r\n";
                    }

                    // A location that is null, or is neither network nor optical, is reported as
                    // local.
                    if ( flActiveLoc is VProObj.NetworkLocation )
                    {
                        strStorageType = StringTable.GetString( "UIM_MSG_FILE_SYSTEM_TYPE_NETWORK" );
                    }
                    else if ( flActiveLoc is VProObj.OpticalLocation )
                    {
                        strStorageType = StringTable.GetString( "UIM_MSG_FILE_SYSTEM_TYPE_OPTICAL" );
                    }
                    else
                    {
                        strStorageType = StringTable.GetString( "UIM_MSG_FILE_SYSTEM_TYPE_LOCAL" );
                    }
                    strTip += StringTable.Format( "UIM_MSG_LOCATION_TYPE", strStorageType );

                    string sRestoreFileName = lvIrItem.ImageRangeItem.FileName;
                    if ( sRestoreFileName != null && sRestoreFileName.Length > 0 )
                    {
                        strTip += "\r\n";
                        strTip += StringTable.Format( "UIM_MSG_FILE_NAME", lvIrItem.ImageRangeItem.FileName );
                    }
                }

                if ( strTip != null && strTip.Length > 0 )
                {
                    // The tip is set on the whole list view rather than on each row, so every
                    // hover replaces the previous text.
                    this.toolTip1.SetToolTip ( m_listView, strTip );
                }
            }

            // no item, clear the tool tip
            else
            {
                // Hovering over no item clears the tip.
                this.toolTip1.SetToolTip ( m_listView, string.Empty );
            }
        }

        /// <summary>
        /// We want to get the latest sorted list of backup locations.
        /// First we get the latest list.  Then try and see if the 
        /// previous one is still there so we can restore the selection.
        /// If not then select the first one in the list, or do nothing if
        /// there are not backup locations at all.
        /// </summary>
        private void ReadBackupLocations ()
        {
            // Passing null means no drive is preferred, so the selection falls back to the default
            // or the first connected location.
            ReadBackupLocations ( null );
        }

        /// <summary>
        /// Rebuilds the combo box from m_Connection.BackupLocationItems and picks one entry;
        /// setting SelectedItem raises the combo's SelectedIndexChanged, which fills the list view
        /// through AddItemsToLists.
        /// </summary>
        private void ReadBackupLocations ( string sViewDrive )
        {
            try
            {
                // we want to keep the previous one around.
                m_cbBackupLocations.BeginUpdate();
                // The combo box is cleared and the chart and size labels are reset first, so a
                // failure or an empty list leaves no figures from the previous location.
                m_cbBackupLocations.Items.Clear();
                m_volumeChart.MountPoint = "";                    
                m_volumeChart.VolumeSize = 0;
                m_volumeChart.VolumeFreeSpace = 0;
                m_lPointBytes.Text = StringTable.Format("LABEL_VAC_BYTES", 0);
                m_lPointSizeString.Text = StringTable.Format("LABEL_VAC_BYTES", 0);
				m_lPointBytesFF.Text = StringTable.Format("LABEL_VAC_BYTES", 0);
				m_lPointSizeStringFF.Text = StringTable.Format("LABEL_VAC_BYTES", 0);

                ArrayList alBackupLocations = m_Connection.BackupLocationItems;

                // if no jobs then no destinations
                if ( alBackupLocations == null || alBackupLocations.Count == 0 )
                {
                    // With no locations at all, settings and move are disabled, the status bar
                    // shows zero sets, and the list commands are recomputed.
                    m_tsbEditSettingsButton.Enabled = false;
                    m_OptionsMenuItem.Enabled = false;
                    m_tsbMoveDestinationButton.Enabled = false;
                    m_MoveMenuItem.Enabled = false;
                    m_lblStatusBar.Text = StringTable.Format( "UIM_STATUS_RECOVERY_POINT_SETS", 0);
                    m_listView_SelectedIndexChanged(null,null);
                }
                
                // if we have some destinations then process the list
                else
                {
                    BackupLocationItem blItem = null;
                
                    foreach ( BackupLocationItem bItem in alBackupLocations )
                    {
                        // CD locations are never added to the combo box.
                        if ( !bItem.IsDriveCD )
                        {
                            m_cbBackupLocations.Items.Add( bItem );

                            // if the flag was passed that we want to view a particular drive
                            // then select that one in the list
                            if ( blItem == null && sViewDrive != null && sViewDrive.Length != 0 )
                            {
                                // Case-insensitive prefix match on the drive, keeping the first
                                // match: with sViewDrive e: a location whose sDrive is E:\ is
                                // chosen.
                                if ( bItem.sDrive.ToLower().StartsWith( sViewDrive.ToLower() ) )
                                {
                                    blItem = bItem;
                                }
                            }
                        }
                    }

                    // if we have no backup drives in the list then make sure the button bar is 
                    // is disabled.
                    if ( m_cbBackupLocations.Items.Count == 0 )
                    {
                        // Every location was a CD, so the combo box stays empty and the same
                        // disabled state as above applies.
                        m_tsbEditSettingsButton.Enabled = false;
                        m_OptionsMenuItem.Enabled = false;
                        m_tsbMoveDestinationButton.Enabled = false;
                        m_MoveMenuItem.Enabled = false;
                        m_lblStatusBar.Text = StringTable.Format( "UIM_STATUS_RECOVERY_POINT_SETS", 0);
                        m_listView_SelectedIndexChanged(null,null);
                    }
                    // if we do have something in the list then try and get the selection
                    // to line up with it.  If not then use the first entry.
                    else
                    {
                        if ( blItem == null )
                        {
                            // Without a drive match, a default location with a nonzero drive size
                            // is preferred; the loop has no break, so when several such locations
                            // exist the last one in the list wins.
                            foreach ( BackupLocationItem bItem in alBackupLocations )
                            {
                                if ( bItem.Default && bItem.uSizeOfDrive > 0 )
                                {
                                    blItem = bItem;
                                }
                            }
                        }

                        // get the first item out that's connected
                        if ( blItem == null )
                        {
                            // Otherwise the choice starts from the first combo entry and moves to
                            // the first entry with a nonzero drive size, if there is one: sizes 0,
                            // 500 and 800 pick the second entry, and all zeros keep the first.
                            blItem = m_cbBackupLocations.Items[0] as BackupLocationItem;
                            foreach ( BackupLocationItem bItem in m_cbBackupLocations.Items )
                            {
                                if ( bItem.uSizeOfDrive > 0 )
                                {
                                    blItem = bItem;
                                    break;
                                }
                            }
                        }

                        // select the chosen one
                        if ( blItem != null )
                        {
                            // The items were just cleared, so this assignment normally changes the
                            // selection and raises SelectedIndexChanged, which runs
                            // AddItemsToLists and UpdateButtons.
                            m_cbBackupLocations.SelectedItem = blItem;
                        }

                        // UpdateButtons also runs here after the event handler has already run it,
                        // so the button state ends up matching blItem.
                        UpdateButtons( blItem );
                    }
                }
            }
            catch
            {
            }
            finally
            {
                // EndUpdate sits in finally so the combo box repaints even when the empty catch
                // swallows an error.
                m_cbBackupLocations.EndUpdate();
            }
        }


        /// <summary>
        /// Add items to the sub list view underneath the currently selected
        /// parent backup location that correspond to existing image restore points.
        /// </summary>
        public void AddItemsToLists ( BackupLocationItem blItem )
        {
            // Guard against re-entry while a fill is in progress; a nested call simply returns.
            if (m_bInAddItems)
                return;

            if ( blItem == null )
                return;

            // debugging code
            DateTime dt = ProtectorUtils.OutputDebugInfo ( "DlgBackupLocationContents AddItemsToLists start " );

            m_bInAddItems = true;
            try
            {
                m_listView.BeginUpdate();
                // The rows are cleared inside BeginUpdate, so the list redraws once after it is
                // refilled.
                m_listView.Items.Clear();

                // non null string
                if ( blItem.sDrive != null )
                {
					// if we have a volume with a valid directory
					if ((blItem.Volume != null) && (blItem.Volume.DisplayName != null))
					{
						// A location with a volume display name shows that volume's file system
						// and its drive in the two labels.
						m_volumeChart.MountPoint = blItem.sDrive;
						try
						{
							// Formatting failures in these labels are swallowed so that the rest
							// of the fill continues.
							m_lFileSystem.Text = StringTable.Format ("UIM_LABEL_VOLUMEPROPERTY_FILESYSTEM", blItem.Volume.FileSystem);               
							m_lVolumeInfo.Text = StringTable.Format ("LABEL_VOLUMEPROPERTY_VOLUME", blItem.sDrive);                            
						}
						catch (System.Exception)
						{
						}
					}
					
					// other type of location without FS.
					else
					{
						m_volumeChart.MountPoint = blItem.sDrive;
						try
						{
							string sFileSystemType = StringTable.GetString("MSG_UNKNOWN");							
							// Without a volume, the type comes from the location interface:
							// IOstLocation gives open storage, INetworkLocation gives network, and
							// anything else gives unknown; the same text goes into both labels.
							if (blItem.Location is VProObj.IOstLocation)
                            {
                                sFileSystemType = StringTable.GetString( "MSG_FILE_SYSTEM_TYPE_OPEN_STORAGE" );
                            }
    
                            else if (blItem.Location is VProObj.INetworkLocation)
                            {
                                sFileSystemType = StringTable.GetString( "UIM_MSG_FILE_SYSTEM_TYPE_NETWORK" );
                            }

							m_lFileSystem.Text = StringTable.Format ("UIM_LABEL_VOLUMEPROPERTY_FILESYSTEM", sFileSystemType);                            
							m_lVolumeInfo.Text = StringTable.Format ("LABEL_VOLUMEPROPERTY_VOLUME", sFileSystemType);
						}
						catch (System.Exception)
						{
						}						
					}
                    
                    // A nonzero drive size is what marks the location as connected; a size of 0
                    // sets m_bDisconnected and zeroes the chart.
                    if( blItem.uSizeOfDrive > 0 )
                    {
                        // fill in the bottom half of the dialog with the correct size
                        m_bDisconnected = false;
                        m_volumeChart.VolumeSize = blItem.uSizeOfDrive;
                        m_volumeChart.VolumeFreeSpace = blItem.uSizeOfFreeSpace;
                    }
                    else
                    {
                        m_bDisconnected = true;
                        // we are disconnected so let them look at the connection
                        m_volumeChart.VolumeSize = 0;
                        m_volumeChart.VolumeFreeSpace = 0;
                    }
                }
                else
                {
                    // A null sDrive is treated as disconnected.
                    m_bDisconnected = true;
                    // we are disconnected so let them look at the connection
                    m_volumeChart.VolumeSize = 0;
                    m_volumeChart.VolumeFreeSpace = 0;
                }

                // tell the user once when a newly selected location is not available
                if ( m_bDisconnected && blItem.sDrive != m_sLastItem )
                {
                    // The message is queued for Application_Idle only when the drive differs from
                    // the last one filled, so refreshing the same unavailable location does not
                    // repeat it.
                    m_bShowLocationNotAvailable = true;
                }
                // Recorded on every fill, whether the location is connected or not.
                m_sLastItem = blItem.sDrive;

                ArrayList alImageRangeItems = blItem.alImageRangeItems;

                LvImageRangeItem first = null;

                if ( alImageRangeItems != null )
                {                       
                    // Each range item becomes one LvImageRangeItem row, which is the type the
                    // selection and hover handlers cast to.
                    foreach ( ImageRangeItem irItem in alImageRangeItems )
                    {
                        LvImageRangeItem lvItem = new LvImageRangeItem(irItem);
                        if ( first == null ) first = lvItem;
                        m_listView.Items.Add( lvItem );
                    }
                }

                m_listView.EndUpdate();
                // Recomputes the command states now that m_bDisconnected and the rows are current.
                m_listView_SelectedIndexChanged( null, null );
            
                // BACKUP SIZE INFO.    
                // format backup size to comma separated.
                NumberFormatInfo nfi = (NumberFormatInfo)NumberFormatInfo.CurrentInfo.Clone ();
                // A cloned current-culture format with no decimals gives grouped whole numbers, so
                // 1234567 with the "n" format becomes 1,234,567 under an English culture.
                nfi.NumberDecimalDigits = 0;
                
                m_lPointBytes.Text = StringTable.Format("LABEL_VAC_BYTES", blItem.uSizeOfImageBackups.ToString("n", nfi));
                // backup size in size string
                m_lPointSizeString.Text = UIMainUtils.GetSizeString(blItem.uSizeOfImageBackups);
                // we need to have diff text if using file folder backup.
                m_lPointBytesFF.Text = StringTable.Format("LABEL_VAC_BYTES", blItem.uSizeOfFileFolderBackups.ToString("n", nfi));
                // backup size in size string
                m_lPointSizeStringFF.Text = UIMainUtils.GetSizeString(blItem.uSizeOfFileFolderBackups);

                // number of recovery point sets string
                m_lblStatusBar.Text = StringTable.Format( "UIM_STATUS_RECOVERY_POINT_SETS", blItem.alImageRangeItems.Count.ToString() );
            }

            catch ( System.Exception ex )
            {
                // the risk taken here is that some above settings didn't get executed, but other
                // below will get, and the UI won't reconcile correctly with carrying out functional execution

                string sMessage = ex.Message;
                // Errors are only written to debug output, so labels reached before the failure
                // are updated and the rest keep their previous text.
                ProtectorUtils.OutputDebugInfo("DlgBackupLocationContents AddItemsToLists exception: !!!!!" + sMessage);
            }        

            finally
            {
                // finally ends the list update and releases the re-entry guard even when the fill
                // throws.
                m_listView.EndUpdate();
                m_bInAddItems = false;
            }

            // Logs the end of the fill together with the start time returned by the first debug
            // call.
            ProtectorUtils.OutputDebugInfo ("DlgBackupLocationContents AddItemsToLists end ", dt );
        }

        /// <summary>
        /// Refresh the backup location and restore point sets with current information.
        /// If a restore point set is present now that wasn't previously then use it
        /// instead of the last one, otherwise set the selection back to what was previously
        /// selected.
        /// </summary>
        private void RefreshLists ()
        {
            string strDrive = null;
            
            // Remembers the selected drive so that ReadBackupLocations can reselect it by prefix;
            // with no selection it falls back to the default location.
            BackupLocationItem currentLoc = m_cbBackupLocations.SelectedItem as BackupLocationItem;
            if ( currentLoc != null )
            {
                strDrive = currentLoc.sDrive;
            }
            ReadBackupLocations(strDrive);
        }

        /// <summary>
        /// Delete the selected time periods if the drive is available and the user says to.
        /// </summary>
        private void DeleteTimes ()
        {
            // The entry point for all delete operations on this dialog
            if (!UIMainUtils.CheckControlAccess(m_Connection, this))
            {
                return;
            }

            // A selection is required; the list allows only one, and the first selected row is the
            // one used.
            if ( m_listView.SelectedItems.Count == 0 )
            {
                AlertDialog.Show(this, StringTable.GetString("UIM_MSG_YOU_MUST_SELECT_TIME"), 
                                StringTable.GetString("TITLE_ERROR"), 
                                MessageBoxButtons.OK, 
                                MessageBoxIcon.Stop);
                return;
            }

            LvImageRangeItem lvIrItem = m_listView.SelectedItems[0] as LvImageRangeItem;            

            // enterprise edition special path
            if ( lvIrItem != null )
            {
                // A set that can be consolidated, on a connected location and in the available
                // state, goes to the consolidation choice, which can itself lead to a full delete;
                // every other case goes straight to the delete-set confirmation.
                if ( lvIrItem.ImageRangeItem.CanConsolidate () && !m_bDisconnected && lvIrItem.ImageRangeItem.State == VProObj.eIMAGE_STATE.IMAGE_AVAILABLE )
                {
                    ConsolidateTimes ( lvIrItem );
                }

                // whole set, or just one.
                else
                {
                    DeleteSetPrompt( lvIrItem );
                }
            }
        }

        private void DeleteSetPrompt( LvImageRangeItem lvIrItem )
        {
            // par for the course delete 
            if ( lvIrItem != null && lvIrItem.ImageRangeItem != null )
            {
                // At least one image set is needed; the confirmation dialog describes the first
                // set, and only a Yes answer deletes.
                if ( lvIrItem.ImageRangeItem.alImageSet.Count > 0 )
                {
                    ImageSet imgSet = lvIrItem.ImageRangeItem.alImageSet[0] as ImageSet;

                    // show the custom dlg
                    DlgConfirmDeleteSet dlg = new DlgConfirmDeleteSet( imgSet );
                    dlg.ShowInTaskbar = false;
                    if ( DialogResult.Yes == dlg.ShowDialog(this) )
                    {
                        DeleteSet( lvIrItem );
                    }
                }
            }
        }

        private void DeleteSet( LvImageRangeItem lvIrItem )
        {
            // Reports a removal error when there is nothing to delete.
            if ( lvIrItem == null || lvIrItem.ImageRangeItem == null )
            {

                // Enterprise edition special prompting
                Result r = new Result("ERR_REMOVING_TIMES");

                
                VProUtils.ShowErrorMessage(this.Handle, this.Text, r, "",
                                    VProUtils.MessageFlags.Error);
                return;
            }

            // Inside the try, the range is unmounted first, then the drive is checked, then the
            // sets are deleted; a false result from the drive check does not stop the delete, but
            // it refreshes m_bDisconnected and may show the not-available message.
            this.Cursor = Cursors.WaitCursor;
            try
            {
                // under all circumstances we will prompt then remove the entry from the list
                // start all off by making sure we are removed from the cleanup list.
                lvIrItem.ImageRangeItem.UnMount ();

                // remove index partially now to make sure this image gets
                // removed on next index call
                ValidateDrive ( m_cbBackupLocations.SelectedItem as BackupLocationItem );

                // now remove the sets from the list
                lvIrItem.ImageRangeItem.Delete();

                // Restore the cursor before the prompt
                this.Cursor = Cursors.Default;

                // tell them we removed the stuff
                AlertDialog.Show(this, StringTable.GetString("UIM_MSG_SELECTED_TIMES_DELETED"), Text, 
                                MessageBoxButtons.OK, 
                                MessageBoxIcon.Information);
            }
                
            // user doesn't permission to delete the images / files
            catch (System.UnauthorizedAccessException ex)
            {
                // The UnauthorizedAccessException handler must come before the general one,
                // because C# rejects a catch placed after a broader catch of a base type.
                Result r = new Result("MSG_NO_PERMISSIONS");
                VProUtils.ShowErrorMessage(this.Handle, this.Text, r, ex.Message,
                                VProUtils.MessageFlags.Error);
            }

            catch (System.Exception ex)
            {
                // Any other failure is reported with the entries-removed message.
                Result r = new Result("ERR_REMOVING_TIMES_BUT_ENTRIES_REMOVED");

                VProUtils.ShowErrorMessage(this.Handle, this.Text, r, ex.Message,
                    VProUtils.MessageFlags.Error);
            }

            // always turn off the cursor here
            finally
            {
                // finally restores the cursor on every path, including the error paths.
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Consolidate the selected time periods if the drive is available
        /// and the user says to.
        /// </summary>
        private void ConsolidateTimes ( LvImageRangeItem lvIrItem )
        {
            // Repeats the CanConsolidate test; a false result shows the cannot-consolidate error
            // and returns.
            bool bEnabled = false;

            // cannot consolidate if the item is encrypted and password isn't set
            // and there is a password.
            if ( lvIrItem.ImageRangeItem.CanConsolidate ( ) )
            {
                bEnabled = true;
            }

            if ( bEnabled == false )
            {
                AlertDialog.Show(this, StringTable.GetString("UIM_ERR_SELECTED_TIMES_CANNOT_CONSOLIDATE"),
                                StringTable.GetString("TITLE_ERROR"), 
                                MessageBoxButtons.OK, 
                                MessageBoxIcon.Stop);
                return;
            }

            // try and see what the user wants to do
            DlgConsolidationType dlg = new DlgConsolidationType(lvIrItem.ImageRangeItem.Range );
            dlg.ShowInTaskbar = false;
            // Cancel ends here; otherwise the first of Automatic, Manual and DeleteAll that is
            // true decides the path below, and if none is true nothing happens.
            if ( DialogResult.Cancel == dlg.ShowDialog(this) )
            {
                return;
            }

            // try and consolidate
            if (dlg.Automatic)
            {
                // On the automatic path the wait cursor covers both the unmount and the
                // consolidation; success re-reads the locations with the same drive, and a false
                // result returns without a message.
                this.Cursor = Cursors.WaitCursor;
                try
                {
                    lvIrItem.ImageRangeItem.UnMount ();

                    // consolidate the item.  If there is a problem then show error.  If not then finish
                    if ( lvIrItem.ImageRangeItem.Consolidate (m_protector, this) == false )
                    {
                        this.Cursor = Cursors.Default;
                        return;
                    }
                    else
                    {
                        BackupLocationItem blItem = m_cbBackupLocations.SelectedItem as BackupLocationItem;
                        if ( blItem != null )
                        {
                            ReadBackupLocations(blItem.sDrive);
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    Result r = new Result("ERR_CONSOLIDATING_TIMES");
                    VProUtils.ShowErrorMessage(this.Handle, this.Text, r, ex.Message,
                                        VProUtils.MessageFlags.Error);
                    this.Cursor = Cursors.Default;
                }
                this.Cursor = Cursors.Default;
            }

            // manual consolidation prompt
            else if ( dlg.Manual )
            {
                // try and consolidate
                try
                {
                    // On the manual path no wait cursor is shown during ManualConsolidate; it is
                    // switched on only for the reload that follows success.
                    lvIrItem.ImageRangeItem.UnMount ();

                    // consolidate the item.  If there is a problem then show error.  If not then finish
                    if ( lvIrItem.ImageRangeItem.ManualConsolidate ( m_protector, this) == false )
                    {
                        this.Cursor = Cursors.Default;
                        return;
                    }
                    else 
                    {
                        // show the wait cursor while the lists are reloaded
                        this.Cursor = Cursors.WaitCursor;

                        BackupLocationItem blItem = m_cbBackupLocations.SelectedItem as BackupLocationItem;
                        if ( blItem != null )
                        {
                            ReadBackupLocations(blItem.sDrive);
                        }

                        m_listView_SelectedIndexChanged(null,null);
                    }
                }
                catch (System.Exception ex)
                {
                    Result r = new Result("ERR_CONSOLIDATING_TIMES");
                    VProUtils.ShowErrorMessage(this.Handle, this.Text, r, ex.Message,
                                        VProUtils.MessageFlags.Error);
                    this.Cursor = Cursors.Default;
                }
                this.Cursor = Cursors.Default;
            }

            else if ( dlg.DeleteAll )
            {
                // Choosing delete-all goes through the normal delete confirmation.
                DeleteSetPrompt( lvIrItem );
            }
        }

        /// <summary>
        /// Mount the selected times into explore mode.
        /// </summary>
        private void MountTimes ()
        {
            // if we are disconnected then ignore the request
            if ( ValidateDrive ( m_cbBackupLocations.SelectedItem as BackupLocationItem ) == false )
                return;

            // ValidateDrive has already refreshed m_bDisconnected and returned for an unreachable
            // location; here a selection is required, and anything other than exactly one selected
            // row returns without a message.
            if ( m_listView.SelectedItems.Count == 0 )
            {
                AlertDialog.Show(this, StringTable.GetString("UIM_MSG_YOU_MUST_SELECT_TIME"), 
                                StringTable.GetString("TITLE_ERROR"), 
                                MessageBoxButtons.OK, 
                                MessageBoxIcon.Stop);
                return;
            }

            // can only mount one item at a time
            if ( m_listView.SelectedItems.Count != 1 )
            {
                return;
            }

            this.Cursor = Cursors.WaitCursor;

            try
            {
                LvImageRangeItem lvIrItem = m_listView.SelectedItems[0] as LvImageRangeItem;
                if ( lvIrItem == null || lvIrItem.ImageRangeItem == null )
                    return;

                // if there are incrementals available then let the user pick the times
                // to explore.
                ArrayList alImageRestorePoints = new ArrayList ();
                // The range's image sets are copied to an array; when bIncrementals is true and
                // the set list is empty, arImageSets[0] throws, and the catch below reports it as
                // an explore error.
                object [] arImageSets = lvIrItem.ImageRangeItem.alImageSet.ToArray ();

                // The time picker is shown only when the range has incrementals and the first set
                // has at least one, and it is built from that first set.
                if ( lvIrItem.ImageRangeItem.bIncrementals == true &&
                    ((ImageSet)arImageSets[0]).alIncrementals != null &&
                    ((ImageSet)arImageSets[0]).alIncrementals.Count > 0 )
                {
                    DlgAllPointsInImageSet dlgTimes = new DlgAllPointsInImageSet((ImageSet)arImageSets[0],
                        lvIrItem.ImageRangeItem.Range);
                    dlgTimes.ShowInTaskbar = false;
                    if ( DialogResult.OK == dlgTimes.ShowDialog(this) )
                    {
                        // the times the user picked
                        ArrayList alSelectedTimes = dlgTimes.alSelectedTimes;         
                
                        // create recovery point entries for every image that matches a selected time
                        foreach ( ImageSet imgS in arImageSets )
                        {
                            // Each selected time is compared with every set's base image and
                            // incrementals after their timestamps are converted to local time, and
                            // only exact matches become restore points; picking the base time of
                            // set A and one incremental time of set B gives two restore points.
                            foreach (DateTime dt in alSelectedTimes)
                            {
                                if(imgS.BaseImage.Timestamp.ToLocalTime() == dt)
                                {
                                    ImageRestorePoint irp = new ImageRestorePoint(imgS.Volume, imgS.BaseImage);
                                    alImageRestorePoints.Add(irp);
                                }

                                foreach ( VProObj.Image img in imgS.alIncrementals )
                                {
                                    if ( img.Timestamp.ToLocalTime() == dt )
                                    {
                                        ImageRestorePoint irp = new ImageRestorePoint(imgS.Volume, img);
                                        alImageRestorePoints.Add(irp);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Cancelling the time picker returns without exploring.
                        this.Cursor = Cursors.Default;
                        return;
                    }
                }

                // no pick necessary roll on
                else
                {
                    // Without incrementals, each set's base image becomes a restore point.
                    foreach (ImageSet imgS in  arImageSets)
                    {
                        ImageRestorePoint irp = new ImageRestorePoint(imgS.Volume,
                            imgS.BaseImage);
                        alImageRestorePoints.Add(irp);
                    }
                }

                string sLastMountPassword = "";
                string sLastMountFile = "";

                // Password and file start empty and are passed by reference, the confirm dialog is
                // told not to hook up to the sink, and the lists are refreshed after it closes
                // whatever its result.
                DlgMountConfirm dlg = new DlgMountConfirm(
                    alImageRestorePoints, m_Connection, 
                    false, // do not hookup to sink
                    ref sLastMountPassword,
                    ref sLastMountFile ); 
                dlg.ShowDialog(this);
                RefreshLists();
            }
            catch (System.Exception ex)
            {
                Result r = new Result("ERR_EXPLORING_TIMES");

                VProUtils.ShowErrorMessage(this.Handle, this.Text, r, ex.Message,
                        VProUtils.MessageFlags.Error);
                this.Cursor = Cursors.Default;
            }

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Clean the history for the selected backup location.  This will
        /// prompt the user and ask if they want to destructively consolidate
        /// any restore points.
        /// </summary>
        private void CleanHistory ()
        {
            // The entry point for all delete operations on this dialog
            if (!UIMainUtils.CheckControlAccess(m_Connection, this))
            {
                return;
            }

            // if we are disconnected then ignore the request
            if ( ValidateDrive ( m_cbBackupLocations.SelectedItem as BackupLocationItem ) == false )
                return;

            try
            {
                // The work is done on a new BackupLocationItem built from the selected item's
                // location, volume and default flag, with freshly initialized range items; the
                // combo box's own item is not passed to the dialog.
                BackupLocationItem mainForm = m_cbBackupLocations.SelectedItem as BackupLocationItem;
                if ( mainForm != null )
                {
                    BackupLocationItem blItem = new BackupLocationItem( m_Connection, mainForm.Location, mainForm.Volume, mainForm.Default );

                    // start all off by initializing the image range items
                    blItem.InitImageRangeItems ();

                    // The image jobs are copied from the selected item after InitImageRangeItems
                    // has run.
                    blItem.alImageJobs = mainForm.alImageJobs;

                    DlgOverQuotaRemovePoints dlg = new DlgOverQuotaRemovePoints( m_Connection, blItem, true );
                    dlg.ShowInTaskbar = false;
                    if ( DialogResult.OK == dlg.ShowDialog(this) )
                    {
                        // After OK the locations are re-read and the same drive is reselected.
                        ReadBackupLocations(mainForm.sDrive);
                    }

                }
            }
            catch (System.Exception ex)
            {
                // Errors while building the item or running the dialog are reported as an init
                // error.
                Result r = new Result("ERR_INIT_SET_ITEMS");
                VProUtils.ShowErrorMessage(this.Handle, this.Text, r, ex.Message,
                            VProUtils.MessageFlags.Error);
                this.Cursor = Cursors.Default;
            }

        }


        /// <summary>
        /// Export the selected times.
        /// </summary>
        private void ExportTimes ()
        {
			// This access check passes an extra true argument, unlike the access checks for the
			// other commands.
			if (UIMainUtils.CheckControlAccess (m_Connection, this, true) == false)
			{
				return;
			}

            // if we are disconnected then ignore the request
            if ( ValidateDrive ( m_cbBackupLocations.SelectedItem as BackupLocationItem ) == false )
                return;

            if ( m_listView.SelectedItems.Count == 0 )
            {
                AlertDialog.Show(this, StringTable.GetString("UIM_MSG_YOU_MUST_SELECT_TIME"), 
                        StringTable.GetString("TITLE_ERROR"), 
                        MessageBoxButtons.OK, 
                        MessageBoxIcon.Stop);
                return;
            }

            this.Cursor = Cursors.WaitCursor;
            try
            {
                // Each selected row is exported in turn; an exception stops the loop and skips the
                // refresh.
                foreach ( LvImageRangeItem lvItem in m_listView.SelectedItems )
                {
                    lvItem.ImageRangeItem.Export( m_Connection, this );
                }

                // refresh lists
                RefreshLists();
            }

            catch ( System.Exception ex )
            {
                Result r = new Result("ERR_EXPORTING_TIMES");
                VProUtils.ShowErrorMessage(this.Handle, this.Text, r, ex.Message,
                        VProUtils.MessageFlags.Error);
                this.Cursor = Cursors.Default;
            }

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Pass in the backup location that we are going to use in case
        /// the index needs to be repopulated because the drive is not available.
        /// </summary>
        /// <returns></returns>
        private bool ValidateDrive ( BackupLocationItem blItem )
        {
            // without a backup location there is nothing to validate
            if ( blItem == null )
            {
                // No location counts as disconnected, and the selection handler then disables
                // every list command except delete.
                m_bDisconnected = true;
                m_listView_SelectedIndexChanged(null,null);
                return false;
            }

            ulong uSizeOfVolume, uFreeSpaceOnVolume;
            // if we don't have free space on the BL then try and see what the volume is now
            if ( VProUtils.GetDiskSpace( m_Connection, blItem.Location, out uSizeOfVolume, out uFreeSpaceOnVolume ) == false )
            {
                // A failed disk-space query marks the location disconnected, turns off settings
                // and move, recomputes the list commands and tells the user; it returns false so
                // that callers which check the result stop.
                m_bDisconnected = true;
                m_tsbEditSettingsButton.Enabled = false;
                m_OptionsMenuItem.Enabled = false;
                m_tsbMoveDestinationButton.Enabled = false;
                m_MoveMenuItem.Enabled = false;
                m_listView_SelectedIndexChanged(null,null);

                AlertDialog.Show(this, StringTable.GetString("UIM_ERR_LOCATION_NOT_AVAILABLE"), 
                    Text, 
                    MessageBoxButtons.OK, 
                    MessageBoxIcon.Exclamation);
                return false;
            }

            // Success clears the flag but does not re-run the selection handler, so the button
            // states change only on its next call.
            m_bDisconnected = false;
            return true;
        }

        /// <summary>
        /// Implement this so we can repopulate when the device
        /// is reconnected or drives are updated
        /// </summary>
        protected override void VolumesChanged ()
        {
            // Rebuilds the lists, keeping the current drive selected when it is still present.
            ProtectorUtils.OutputDebugInfo ( "DlgBackupLocationContents VolumesChanged" );
            RefreshLists ();
        }

        /// <summary>
        /// Implement this so we can repopulate when the device
        /// is reconnected or drives are updated
        /// </summary>
        protected override void AgentStatusChanged ( bool bConnected )
        {
            // When connected, reading the agent status acts as a probe: success returns without
            // touching the view, a COMException falls through to the disconnected view below, and
            // any other error only updates the status bar.
            if ( bConnected )
            {
                try
                {
                    VProObj.AgentStatus stat = (VProObj.AgentStatus) m_Connection.Protector.Status;
                    return;
                }
                catch ( System.Runtime.InteropServices.COMException )
                {
                    // treat as disconnected below
                }
                catch ( System.Exception ex )
                {
                    m_lblStatusBar.Text = StringTable.Format( "STATUS_ERROR", VProUtils.GetErrorMessage(ex.Message, false));
                    return;
                }
            }

            // For the disconnected view, both lists are cleared, the flag is set, the location and
            // list commands are disabled, and the chart and file-system label are reset.
            m_lblStatusBar.Text = StringTable.GetString("UIM_STATUS_NOT_CONNECTED");
            m_cbBackupLocations.Items.Clear();
            m_listView.Items.Clear();
            m_bDisconnected = true;
            m_tsbEditSettingsButton.Enabled = false;
            m_OptionsMenuItem.Enabled = false;
            m_MoveMenuItem.Enabled = false;
            m_tsbMoveDestinationButton.Enabled = false;
            m_listView_SelectedIndexChanged(null,null);
            m_volumeChart.VolumeFreeSpace = 0;
            m_volumeChart.VolumeSize = 0;
            m_volumeChart.MountPoint = "";
			m_lFileSystem.Text = StringTable.Format("UIM_LABEL_VOLUMEPROPERTY_FILESYSTEM", StringTable.GetString("MSG_UNKNOWN"));
        }
    }
}
