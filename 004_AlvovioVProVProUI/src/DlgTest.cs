/*
 * Test harness form that lists product dialogs and wizards by name and opens the selected one
 * against a VProConnection. The names come from a fixed string list, and the constructor then
 * appends a separator and three test-item objects. On Load, if no connection was passed in, it
 * creates a VProAuto automation object, wraps it in a new connection for the local computer name
 * and connects; otherwise it reuses the given connection's Protector. Pressing the button or
 * double-clicking the list runs button1_Click, which hands a DlgTestItem to its own RunIt and
 * otherwise matches the item's text against string case labels, building each dialog from empty,
 * default or null arguments.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Alvovio.UI.Forms;

namespace Alvovio.VPro.VProUI
{
    /// <summary>
    /// Form whose only job is to launch dialogs for manual testing; it holds the shared connection
    /// and protector that every launched dialog receives.
    /// </summary>
    public class DlgTest : Form
    {
        /// <summary>
        /// Dispose only disposes this container when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private ListBox lbxWizards;
        private Label label1;
        private Button button1;
        /// <summary>
        /// Set by the constructor, or created in MainWin_Load when the constructor received null;
        /// passed to almost every dialog.
        /// </summary>
        private VProConnection connection;
        /// <summary>
        /// Public reference to the concrete automation object, set only when this form creates its
        /// own connection in MainWin_Load.
        /// </summary>
        public VProAuto.ProtectorAuto realProtector;
        /// <summary>
        /// Interface view of the automation object: either the object created in MainWin_Load or
        /// the connection's Protector. A few dialogs take this instead of the connection, and it
        /// stays null if MainWin_Load fails before assigning it.
        /// </summary>
        private VProAuto.IProtectorAuto protector;

        /// <summary>
        /// Standard form disposal; the null check matters because the container may never have been
        /// assigned.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// The list text here is matched character for character by the case labels in
        /// button1_Click, so renaming an entry here or there without the other leaves that entry
        /// doing nothing when chosen. Blank and dashed lines are separators with no case and do
        /// nothing when run, and "All Points in Image Set Dialog" appears twice, so both entries
        /// reach the same case.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbxWizards = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbxWizards
            // 
            this.lbxWizards.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lbxWizards.FormattingEnabled = true;
            this.lbxWizards.Items.AddRange( new object[] {
            "Create Image Wizard",
            "Copy Volume Wizard",
            "Restore Volume Wizard",
            "Convert Wizard",
            "Archive Wizard",
            "About Dialog",
            "Backup Type Dialog",
            "Install License Dialog",
            "Active Directory Volumes Dialog",
            "Options Random Access Dialog",
            "Scheduling Random Access Dialog",
            "Scheduling Random Access Dialog (Base only)",
            "Scheduling Random Access Dialog (LSRM)",
            "Config Wizard",
            "",
            "--------------------------------------------------",
            "",
            "Advanced Event Page",
            "All Points in Image Set Dialog",
            "Advanced Jobs Page",
            "Advanced History Page",
            "Advanced Drives Page",
            "",
            "-------- UIMain Dialogs ---------------------",
            "",
            "Add to Existing Backup Dialog",
            "All Points in Image Set Dialog",
            "Backup Location Contents Dialog",
            "Backup My Computer Now Dialog",
            "Change Backup Location Dialog",
            "Confirm Delete Set Dialog",
            "Confirm Move Backup Dialog",
            "Confirm Restore Computer Dialog",
            "Consolidation Type Dialog",
            "Copy Progress Dialog",
            "Export Which Points in Range Dialog",
            "Location Management Options Dialog",
            "Delete Recovery Points Manually Dialog",
            "Move Backup Location Dialog",
            "Multiple Over Quota Dialog",
            "Network Credentials Dialog",
            "Over Quota Remove Points Dialog",
            "Push Button Config Dialog",
            "Recovery Point Properties Dialog",
            "Remove Protection Select Dialog",
            "Restore Multiple Volumes Dialog",
            "Restore Points Dialog",
            "View Events Dialog",
            "Modify Restore Job Wizard",
            "Add Initial Protection Dialog",
            "Easy Setup Complete Dialog",
            "East Setup Schedule Details Dialog",
            "Missed Backups Dialog",
            "",
            "-------- File Folder Dialogs ---------------------",
            "",
            "Add Protection Wizard",
            "Advanced Options Dialog",
            "Backup File Dialog",
            "Custom Backup Folder Dialog",
            "Edit File Type Dialog",
            "Overwrite File Dialog",
            "Password Prompt Dialog",
            "Preview Details Dialog",
            "Restore File Dialog",
            "Restore Progress Dialog",
            "Select Drives Dialog",
            "Select Files Dialog",
            "Restore Files Dialog",
            "Search Files Advanced Dialog"} );
            this.lbxWizards.Location = new System.Drawing.Point( 27, 43 );
            this.lbxWizards.Name = "lbxWizards";
            this.lbxWizards.Size = new System.Drawing.Size( 298, 407 );
            this.lbxWizards.TabIndex = 3;
            this.lbxWizards.DoubleClick += new System.EventHandler( this.lbxWizards_DoubleClick );
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point( 29, 18 );
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size( 149, 13 );
            this.label1.TabIndex = 4;
            this.label1.Text = "Select a Dialog/Wizard to test";
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.Location = new System.Drawing.Point( 250, 465 );
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size( 75, 23 );
            this.button1.TabIndex = 5;
            this.button1.Text = "Start test";
            this.button1.Click += new System.EventHandler( this.button1_Click );
            // 
            // DlgTest
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size( 356, 498 );
            this.Controls.Add( this.button1 );
            this.Controls.Add( this.label1 );
            this.Controls.Add( this.lbxWizards );
            this.Name = "DlgTest";
            this.Text = "Dialog Tester";
            this.Load += new System.EventHandler( this.MainWin_Load );
            this.ResumeLayout( false );
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// conn may be null; MainWin_Load then builds a local connection, since Load runs after the
        /// constructor has returned.
        /// </summary>
        public DlgTest( VProConnection conn )
        {
            // Must run first, because it creates lbxWizards, which the following lines add to.
            InitializeComponent();
            // Stored before Load fires, so MainWin_Load can tell a supplied connection from a
            // missing one.
            connection = conn;

            // Add other entries programmatically.
            lbxWizards.Items.Add( "========" );
            // These entries are objects rather than strings; the ListBox shows each one's
            // ToString() text, and button1_Click sends them to RunIt when they are DlgTestItem
            // instances.
            lbxWizards.Items.Add( new TestDlgDeployAgentPleaseWait() );
            lbxWizards.Items.Add( new TestDlgNTBackupInfo() );
            lbxWizards.Items.Add( new TestIconViewer() );
        }

        /// <summary>
        /// Runs once when the form is first shown and sets up connection and protector before any
        /// test can be launched.
        /// </summary>
        private void MainWin_Load( object sender, EventArgs e )
        {
            // Any failure while creating or connecting is caught below, so the form still opens;
            // the default selection is then skipped.
            try
            {
                // Only test UI connect to server process
                if( connection == null )
                {
                    // One automation object is kept under two references: the concrete type for
                    // VProConnection and the interface for the dialogs that take a protector.
                    VProAuto.ProtectorAutoClass auto = new VProAuto.ProtectorAutoClass();
                    realProtector = auto;
                    protector = auto;
                    // The connection targets the local machine, by the same computer name that
                    // SystemInformation reports.
                    connection = new VProConnection( realProtector,
                        System.Windows.Forms.SystemInformation.ComputerName );
                    // connection is already assigned before this call, so if ConnectComputer
                    // throws, the field keeps a connection that never connected and later tests
                    // still receive it.
                    connection.ConnectComputer();
                }
                else
                {
                    // With a supplied connection, the protector comes from it instead of from a
                    // new automation object.
                    protector = connection.Protector;
                }

                // Selects the last entry. Because the constructor ran first, that is the
                // TestIconViewer item, so pressing the button at once runs that test.
                lbxWizards.SetSelected( lbxWizards.Items.Count -1, true );
            }
            catch( Exception ex )
            {
                // Shows the exception message; the tester stays open with whatever state was
                // assigned before the failure.
                AlertDialog.Show( "Unable to connect to VProAuto interface - " + ex.Message );
            }
        }

        /// <summary>
        /// Dispatches on the selected entry. With nothing selected, SelectedItem is null, the
        /// as-cast gives null and a switch on a null string matches no case, so nothing opens.
        /// </summary>
        private void button1_Click( object sender, EventArgs e )
        {
            // SelectedItem returns the object itself, so it may be a string or one of the test
            // objects added in the constructor.
            object TestItem = lbxWizards.SelectedItem;
            // An 'as' cast yields null for the string entries, which sends them on to the switch
            // below.
            DlgTestItem item = TestItem as DlgTestItem;
            if( item != null )
            {
                // Test objects launch themselves with the current connection; returning here keeps
                // them out of the string cast below.
                item.RunIt( connection );
                return;
            }

            // One default ImageJob is shared by every case that takes an image job; it is created
            // even for cases that never use it.
            VProObj.ImageJob imageJob = new VProObj.ImageJob();

            // Separator strings and any entry without a matching label fall through with no
            // effect.
            switch( ( string ) lbxWizards.SelectedItem )
            {
                case "Create Image Wizard":
                    {
                        // Wizards open with Show(), so they are modeless and the tester stays
                        // usable; most dialogs below use ShowDialog(), which blocks until closed.
                        WizardCreateImage dlgWiz = new WizardCreateImage( connection, imageJob, true );
                        dlgWiz.Show();
                    }
                    break;

                case "Copy Volume Wizard":
                    {
                        VProObj.CopyJob copyJob = new VProObj.CopyJob();

                        WizardCopyVolume dlgWiz = new WizardCopyVolume( connection, copyJob );
                        dlgWiz.Show();
                    }
                    break;

                case "Restore Volume Wizard":
                    {
                        VProObj.RestoreJob restoreJob = new VProObj.RestoreJob();

                        // The final false is the argument that differs from the "Modify Restore
                        // Job Wizard" case, which passes true.
                        WizardRestoreVolume dlgWiz = new WizardRestoreVolume( connection, restoreJob, false );
                        dlgWiz.Show();
                    }
                    break;

                case "Convert Wizard":
                    {
                        WizardConvert dlgWiz = new WizardConvert( connection );
                        dlgWiz.Show();
                    }
                    break;

                case "Archive Wizard":
                    {
                        // Passes null as the second argument.
                        WizardArchive dlgWiz = new WizardArchive( connection, null );
                        dlgWiz.Show();
                    }
                    break;

                case "About Dialog":
                    {
                        SymAbout dlg = new SymAbout( connection );
                        dlg.ShowDialog();
                    }
                    break;

                case "Backup Type Dialog":
                    {
                        DlgImgJobType dlg = new DlgImgJobType( connection, imageJob );
                        dlg.ShowDialog();
                    }
                    break;

                case "Install License Dialog":
                    {
                        WizardInstallLicense dlg = new WizardInstallLicense( connection );
                        dlg.ShowDialog();
                    }
                    break;

                case "Active Directory Volumes Dialog":
                    {
                        DlgDCActiveDirMsg dlg = new DlgDCActiveDirMsg( connection );
                        dlg.ShowDialog();
                    }
                    break;

                case "Options Random Access Dialog":
                    {
                        // The machine name is used as the path argument.
                        string sPath = SystemInformation.ComputerName;
                        RADOptions dlg = new RADOptions( connection, sPath );
                        dlg.ShowDialog();
                    }
                    break;

                case "Scheduling Random Access Dialog":
                    {
                        // Same arguments as the "(LSRM)" case; the "(Base only)" case differs only
                        // in its fourth argument, true instead of false.
                        RADSchedule dlg = new RADSchedule( connection, imageJob, true, false, true );
                        dlg.ShowDialog();
                    }
                    break;

                case "Scheduling Random Access Dialog (Base only)":
                    {
                        RADSchedule dlg = new RADSchedule( connection, imageJob, true, true, true );
                        dlg.ShowDialog();
                    }
                    break;

                case "Scheduling Random Access Dialog (LSRM)":
                    {
                        RADSchedule dlg = new RADSchedule( connection, imageJob, true, false, true );
                        dlg.ShowDialog();
                    }
                    break;

                case "Advanced Event Page":
                    {
                        AdvPageEvents pgDlg = new AdvPageEvents( connection );
                        // In each advanced-page case, LocalizeText is called on the page before it
                        // is handed to the host form.
                        pgDlg.LocalizeText();

                        // Advanced pages are controls rather than forms, so they are hosted in
                        // UCtrlTestForm and given a caption through UpdateSelectedPage.
                        UCtrlTestForm dlg = new UCtrlTestForm( connection );
                        dlg.UpdateSelectedPage( pgDlg, "Advanced Page Events" );
                        dlg.ShowDialog();
                    }
                    break;

                case "Advanced Jobs Page":
                    {
                        // Unlike AdvPageEvents, these pages also take this form as their first
                        // argument.
                        AdvPageJobs pgDlg = new AdvPageJobs( this, connection );
                        UCtrlTestForm dlg = new UCtrlTestForm( connection );

                        pgDlg.LocalizeText();
                        dlg.UpdateSelectedPage( pgDlg, "Advanced Page Jobs" );
                        dlg.ShowDialog();
                    }
                    break;

                case "Advanced History Page":
                    {
                        AdvPageHistory pgDlg = new AdvPageHistory( this, connection );
                        UCtrlTestForm dlg = new UCtrlTestForm( connection );
                        pgDlg.LocalizeText();
                        dlg.UpdateSelectedPage( pgDlg, "Advanced Page History" );
                        dlg.ShowDialog();
                    }
                    break;

                case "Advanced Drives Page":
                    {
                        AdvPageDrives pgDlg = new AdvPageDrives( this, connection );
                        UCtrlTestForm dlg = new UCtrlTestForm( connection );
                        pgDlg.LocalizeText();
                        dlg.UpdateSelectedPage( pgDlg, "Advanced Page Drives" );
                        dlg.ShowDialog();
                    }
                    break;

                case "Add to Existing Backup Dialog":
                    {
                        // The dialog gets a list holding one default Volume.
                        ArrayList volumes = new ArrayList();
                        volumes.Add( new VProObj.Volume() );

                        DlgAddToExistingBackup dlg = new DlgAddToExistingBackup( connection, volumes );
                        dlg.ShowDialog();
                    }
                    break;

                case "All Points in Image Set Dialog":
                    {
                        // Built with both arguments null.
                        DlgAllPointsInImageSet dlg = new DlgAllPointsInImageSet( null, null );
                        dlg.ShowDialog();
                    }
                    break;

                case "Backup Location Contents Dialog":
                    {
                        DlgBackupLocationContents dlg =
                            new DlgBackupLocationContents( connection, null );
                        dlg.ShowDialog();
                    }
                    break;

                case "Backup My Computer Now Dialog":
                    {
                        DlgBackupMyComputerNow dlg = new DlgBackupMyComputerNow( connection, DlgBackupMyComputerNow.JobMode.BACKUP_NOW );
                        dlg.ShowDialog();
                    }
                    break;

                case "Confirm Delete Set Dialog":
                    {
                        DlgConfirmDeleteSet dlg = new DlgConfirmDeleteSet( null );
                        dlg.ShowDialog();
                    }
                    break;

                case "Confirm Move Backup Dialog":
                    {
                        ArrayList arrEdit = new ArrayList();
                        // One default ImageJob is wrapped in an ImageJobCheckedItem, and "C:\"
                        // plus an empty Hashtable fill the remaining arguments.
                        arrEdit.Add( new ImageJobCheckedItem( new VProObj.ImageJob(), connection ) );

                        DlgConfirmMoveBackup dlg =
                            new DlgConfirmMoveBackup( connection, arrEdit, @"C:\", 
                                new System.Collections.Hashtable(), false );
                        dlg.ShowDialog();
                    }
                    break;

                case "Confirm Restore Computer Dialog":
                    {
                        DlgConfirmRestoreComputerDetails dlg =
                            new DlgConfirmRestoreComputerDetails( null );
                        dlg.ShowDialog();
                    }
                    break;

                case "Consolidation Type Dialog":
                    {
                        DlgConsolidationType dlg = new DlgConsolidationType( @"C:\" );
                        dlg.ShowDialog();
                    }
                    break;

                case "Copy Progress Dialog":
                    {
                        DlgCopyProgressDialog dlg = new DlgCopyProgressDialog();
                        dlg.ShowDialog();
                    }
                    break;

                case "Export Which Points in Range Dialog":
                    {
                        DlgExportWhichPointInRange dlg = new DlgExportWhichPointInRange( null, @"C:\" );
                        dlg.ShowDialog();
                    }
                    break;

                case "Location Management Options Dialog":
                    {
                        string sPath = @"C:\";
                        // sPath is passed by ref, so GetLocationType may rewrite it before Parse
                        // reads it below.
                        VProObj.IImageLocation loc = ProtectorUtils.GetLocationType( connection, ref sPath );
                        if( loc == null )
                        {
                            // The fallback is the object held by the static template field itself,
                            // so Parse acts on that shared instance.
                            loc = ProtectorUtils.s_FolderLocTemplate;
                        }
                        // Parse receives sPath as GetLocationType left it.
                        loc.Parse( sPath );

                        // The parsed location is wrapped with a default Volume into the item the
                        // dialog edits.
                        BackupLocationItem blItem = new BackupLocationItem( connection, loc, new VProObj.Volume(), false );
                        DlgLocationManagementOptions dlg = new DlgLocationManagementOptions( connection, blItem );
                        dlg.ShowDialog();
                    }
                    break;

                case "Delete Recovery Points Manually Dialog":
                    {
                        DlgManualConsolidate dlg = new DlgManualConsolidate( null );
                        dlg.ShowDialog();
                    }
                    break;

                case "Move Backup Location Dialog":
                    {
                        // The path is passed as "C:" without a trailing backslash, unlike the
                        // other cases.
                        DlgMoveBackupLocation dlg = new DlgMoveBackupLocation( connection, "C:" );
                        dlg.ShowDialog();
                    }
                    break;

                case "Multiple Over Quota Dialog":
                    {
                        string sPath = @"C:\";
                        // Same location setup as the "Location Management Options Dialog" case,
                        // but the item goes into a one-element list.
                        VProObj.IImageLocation loc = ProtectorUtils.GetLocationType( connection, ref sPath );
                        if( loc == null )
                        {
                            loc = ProtectorUtils.s_FolderLocTemplate;
                        }
                        loc.Parse( sPath );

                        ArrayList selLocations = new ArrayList();
                        selLocations.Add( new BackupLocationItem( connection, loc, new VProObj.Volume(), false ) );

                        DlgMultipleOverQuota dlg = new DlgMultipleOverQuota( connection, selLocations );
                        dlg.ShowDialog();
                    }
                    break;

                case "Network Credentials Dialog":
                    {
                        // Takes protector, not connection.
                        DlgNetworkCredentials dlg = new DlgNetworkCredentials( protector );
                        dlg.ShowDialog();
                    }
                    break;

                case "Over Quota Remove Points Dialog":
                    {
                        string sPath = @"C:\";
                        // Same location setup again, giving a single BackupLocationItem.
                        VProObj.IImageLocation loc = ProtectorUtils.GetLocationType( connection, ref sPath );
                        if( loc == null )
                        {
                            loc = ProtectorUtils.s_FolderLocTemplate;
                        }
                        loc.Parse( sPath );

                        BackupLocationItem locItem = new BackupLocationItem( connection, loc, new VProObj.Volume(), false );
                        DlgOverQuotaRemovePoints dlg = new DlgOverQuotaRemovePoints( connection, locItem );
                        dlg.ShowDialog();

                    }
                    break;

                case "Push Button Config Dialog":
                    {
                        DlgPushButtonConfig dlg = new DlgPushButtonConfig( connection );
                        dlg.ShowDialog();
                    }
                    break;

                case "Recovery Point Properties Dialog":
                    {
                        DlgRecoveryPointProperties dlg = new DlgRecoveryPointProperties( protector, null );
                        dlg.ShowDialog();
                    }
                    break;

                case "Remove Protection Select Dialog":
                    {
                        ArrayList selJobs = new ArrayList();
                        // The list holds one default OtherJobItem.
                        selJobs.Add( new OtherJobItem() );

                        DlgRemoveProtectionSelect dlg = new DlgRemoveProtectionSelect( connection, @"C:\", selJobs );
                        dlg.ShowDialog();
                    }
                    break;

                case "Restore Multiple Volumes Dialog":
                    {
                        ArrayList jobs = new ArrayList();
                        // The list holds one default RestoreJob.
                        jobs.Add( new VProObj.RestoreJob() );

                        DlgRestoreMultipleVolumes dlg = new DlgRestoreMultipleVolumes( connection, jobs );
                        dlg.ShowDialog();
                    }
                    break;

                case "Restore Points Dialog":
                    {
                        DlgRestorePointsDate dlg = new DlgRestorePointsDate( connection );
                        dlg.ShowDialog();
                    }
                    break;

                case "View Events Dialog":
                    {
                        DlgViewEvents dlg = new DlgViewEvents( protector );
                        dlg.ShowDialog();
                    }
                    break;

                case "Modify Restore Job Wizard":
                    {
                        // The final true makes this the modify variant of the restore wizard
                        // opened in "Restore Volume Wizard"; it opens modally here.
                        WizardRestoreVolume dlg = new WizardRestoreVolume( connection, new VProObj.RestoreJob(), true );
                        dlg.ShowDialog();
                    }
                    break;

                case "Add Initial Protection Dialog":
                    {
                        // Passes an empty list.
                        DlgAddInitialProtection dlg = new DlgAddInitialProtection( connection, new ArrayList() );
                        dlg.ShowDialog();
                    }
                    break;

                case "Easy Setup Complete Dialog":
                    {
                        DlgEasySetupComplete dlg = new DlgEasySetupComplete( new VProObj.ImageJob(),
                            new VProObj.ImageJob() );
                        dlg.ShowDialog();
                    }
                    break;

                case "East Setup Schedule Details Dialog":
                    {
                        // Two default image jobs and the origin point (0, 0).
                        DlgEasySetupScheduleDetails dlg = new DlgEasySetupScheduleDetails( new VProObj.ImageJob(),
                            new VProObj.ImageJob(), new System.Drawing.Point( 0, 0 ) );
                        dlg.ShowDialog();
                    }
                    break;

                case "Missed Backups Dialog":
                    {
                        // Opened with an empty job list.
                        ArrayList jobs = new ArrayList();
                        DlgMissedBackup dlg = new DlgMissedBackup( connection, jobs );
                        dlg.ShowDialog();
                    }
                    break;

                case "Add Protection Wizard":
                    {
                        // Modeless, like the wizards at the top of the switch, and shares the
                        // default imageJob.
                        WizardAddProtection dlg = new WizardAddProtection( connection, imageJob, true, true );
                        dlg.Show();
                    }
                    break;

                case "Advanced Options Dialog":
                    {
                        DlgFileFolderAdvOptions dlg = new DlgFileFolderAdvOptions( connection, imageJob );
                        dlg.ShowDialog();
                    }
                    break;

                case "Backup File Dialog":
                    {
                        DlgFileFolderBackupFile dlg = new DlgFileFolderBackupFile( connection, null );
                        dlg.ShowDialog();
                    }
                    break;

                case "Custom Backup Folder Dialog":
                    {
                        DlgFileFolderCustomBackupFolder dlg = new DlgFileFolderCustomBackupFolder( connection, imageJob, null );
                        dlg.ShowDialog();
                    }
                    break;

                case "Edit File Type Dialog":
                    {
                        DlgFileFolderEditFileType dlg = new DlgFileFolderEditFileType( null );
                        dlg.ShowDialog();
                    }
                    break;

                case "Overwrite File Dialog":
                    {
                        // A fixed file path string is the only argument.
                        DlgFileFolderOverwriteFile dlg = new DlgFileFolderOverwriteFile( @"F:\Backups\Test.v2i" );
                        dlg.ShowDialog();
                    }
                    break;

                case "Password Prompt Dialog":
                    {
                        // Null first argument, a literal file name and false.
                        DlgFileFolderPasswordPrompt dlg = new DlgFileFolderPasswordPrompt( null, "File Name", false );
                        dlg.ShowDialog();
                    }
                    break;

                case "Preview Details Dialog":
                    {
                        DlgFileFolderPreviewDetails dlg = new DlgFileFolderPreviewDetails( protector, imageJob );
                        dlg.ShowDialog();
                    }
                    break;

                case "Restore File Dialog":
                    {
                        DlgFileFolderRestoreFile dlg = new DlgFileFolderRestoreFile( connection, null );
                        dlg.ShowDialog();
                    }
                    break;

                case "Restore Progress Dialog":
                    {
                        DlgFileFolderRestoreProgress dlg = new DlgFileFolderRestoreProgress( null );
                        dlg.ShowDialog();
                    }
                    break;

                case "Select Drives Dialog":
                    {
                        DlgFileFolderSelectDrives dlg = new DlgFileFolderSelectDrives( connection );
                        dlg.ShowDialog();
                    }
                    break;

                case "Select Files Dialog":
                    {
                        DlgFileFolderSelectFiles dlg = new DlgFileFolderSelectFiles( protector );
                        dlg.ShowDialog();
                    }
                    break;

                case "Restore Files Dialog":
                    {
                        DlgFileFolder dlg = new DlgFileFolder( connection );
                        dlg.ShowDialog();
                    }
                    break;

                case "Search Files Advanced Dialog":
                    {
                        DlgSearchFilesAdvanced dlg = new DlgSearchFilesAdvanced( connection );
                        dlg.ShowDialog();
                    }
                    break;

                case "Config Wizard":
                    // The only case without a block and the only one that takes no arguments; it
                    // never uses the connection.
                    ConfigWizard dlgCW = new ConfigWizard();
                    dlgCW.ShowDialog();
                    break;
            }
        }

        private void lbxWizards_DoubleClick( object sender, EventArgs e )
        {
            // Double-click behaves like the button; null sender and args are fine because
            // button1_Click reads only the current selection.
            button1_Click( null, null );
        }
    }
}
