/*
 * Shows four tool rows on a home page pane: optimize storage, archive, convert and drive copy.
 * Each row has an icon, a link and a description, and each launches a dialog or wizard against the
 * current VProConnection once that connection validates. The constructor records every row's
 * controls and designer positions in parallel arrays indexed by the ITEM_ fields. CheckHideItems
 * then sets the convert and drive copy rows' visibility from configuration flags or from the
 * connected agent's abilities, and PackIt slides the visible rows up into the earliest slots so
 * hidden rows leave no gap. Assigning Connection reruns that check, and the Load event swaps the
 * designer placeholder text for table strings.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Alvovio.UI;
using Alvovio.UI.Controls;
using Alvovio.UI.Themes;
using Alvovio.Resources;
using VProAuto;
using Alvovio.VPro.VProUI;
using VProObj;

namespace Alvovio.VPro.VProConsole
{
    public class PaneTools : Alvovio.UI.Controls.HomePagePane
    {
        /// <summary>
        /// Number of rows; it sizes every parallel array below, so adding a row means raising it
        /// and filling one more slot in the constructor.
        /// </summary>
        const int m_iListSize = 4;
		private Alvovio.VPro.VProUI.VProConnection m_Connection;
        private Alvovio.VPro.VProUI.MnemonicLinkLabel m_llOptimizeStorage;
        private System.Windows.Forms.Label m_lblOptimizeStorage;
        private System.Windows.Forms.LinkLabel miconOptimizeStorage;
        private Alvovio.VPro.VProUI.MnemonicLinkLabel m_llCopyDrive;
        private System.Windows.Forms.Label m_lblCopyDrive;
        private System.Windows.Forms.LinkLabel miconCopyDrive;
        private Alvovio.VPro.VProUI.MnemonicLinkLabel m_llConvert;
        private System.Windows.Forms.Label m_lblConvert;
        private System.Windows.Forms.LinkLabel miconConvert;
        private Alvovio.VPro.VProUI.MnemonicLinkLabel m_llArchive;
        private System.Windows.Forms.Label m_lblArchive;
        private System.Windows.Forms.LinkLabel miconArchive;
		private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Slot indices into the parallel arrays, left at -1 until the constructor assigns 0 to 3
        /// in top-to-bottom designer order.
        /// </summary>
        public int ITEM_OPTIMIZE_STORAGE = -1;
        public int ITEM_ARCHIVE = -1;
        public int ITEM_CONVERT = -1;
        public int ITEM_DRIVE_COPY = -1;

        /// <summary>
        /// Per-slot visibility flag that PackIt reads; ShowItem keeps it in step with the controls'
        /// Visible state.
        /// </summary>
        private bool[] m_baShowItem = new bool[m_iListSize];
        private System.Windows.Forms.Control[] m_caIcon = new System.Windows.Forms.Control[m_iListSize];
        private System.Windows.Forms.Control[] m_caLink = new System.Windows.Forms.Control[m_iListSize];
        private System.Windows.Forms.Control[] m_caLabel = new System.Windows.Forms.Control[m_iListSize];
        /// <summary>
        /// Designer locations of each slot, captured before anything moves; PackIt treats them as
        /// the fixed target positions.
        /// </summary>
        private System.Drawing.Point[] m_paIcon = new System.Drawing.Point[m_iListSize];
        private System.Drawing.Point[] m_paLink = new System.Drawing.Point[m_iListSize];
        private System.Drawing.Point[] m_paLabel = new System.Drawing.Point[m_iListSize];

		public PaneTools()
		{
			// This call is required by the Windows Forms Designer.
			InitializeComponent();

            this.m_llArchive.Font = Enterprise.GetEnterpriseFont( VProConsts.FONT_SIZE_PAGE_LINK, FontStyle.Bold );
            this.m_llConvert.Font = Enterprise.GetEnterpriseFont( VProConsts.FONT_SIZE_PAGE_LINK, FontStyle.Bold );
            this.m_llCopyDrive.Font = Enterprise.GetEnterpriseFont( VProConsts.FONT_SIZE_PAGE_LINK, FontStyle.Bold );
            this.m_llOptimizeStorage.Font = Enterprise.GetEnterpriseFont( VProConsts.FONT_SIZE_PAGE_LINK, FontStyle.Bold );

            // initialize the array
            for( int i = 0; i < m_iListSize; i++ )
            {
                // Every slot starts flagged visible, even though the convert controls are hidden
                // in the designer, until CheckHideItems decides.
                m_baShowItem[i] = true;
            }

            // Build up the arrays of controls and locations.
            int iNextEmpty = 0;
            // Slots are filled in ascending vertical order (y 44, 128, 212, 296), so PackIt only
            // ever moves a row upward into a slot above it.
            this.ITEM_OPTIMIZE_STORAGE = iNextEmpty;
            this.m_caIcon[iNextEmpty] = this.miconOptimizeStorage;
            this.m_paIcon[iNextEmpty] = this.miconOptimizeStorage.Location;
            this.m_caLink[iNextEmpty] = this.m_llOptimizeStorage;
            this.m_paLink[iNextEmpty] = this.m_llOptimizeStorage.Location;
            this.m_caLabel[iNextEmpty] = this.m_lblOptimizeStorage;
            this.m_paLabel[iNextEmpty] = this.m_lblOptimizeStorage.Location;
            iNextEmpty++;

            this.ITEM_ARCHIVE = iNextEmpty;
            this.m_caIcon[iNextEmpty] = this.miconArchive;
            this.m_paIcon[iNextEmpty] = this.miconArchive.Location;
            this.m_caLink[iNextEmpty] = this.m_llArchive;
            this.m_paLink[iNextEmpty] = this.m_llArchive.Location;
            this.m_caLabel[iNextEmpty] = this.m_lblArchive;
            this.m_paLabel[iNextEmpty] = this.m_lblArchive.Location;
            iNextEmpty++;

            this.ITEM_CONVERT = iNextEmpty;
            this.m_caIcon[iNextEmpty] = this.miconConvert;
            this.m_paIcon[iNextEmpty] = this.miconConvert.Location;
            this.m_caLink[iNextEmpty] = this.m_llConvert;
            this.m_paLink[iNextEmpty] = this.m_llConvert.Location;
            this.m_caLabel[iNextEmpty] = this.m_lblConvert;
            this.m_paLabel[iNextEmpty] = this.m_lblConvert.Location;
            iNextEmpty++;

            this.ITEM_DRIVE_COPY = iNextEmpty;
            this.m_caIcon[iNextEmpty] = this.miconCopyDrive;
            this.m_paIcon[iNextEmpty] = this.miconCopyDrive.Location;
            this.m_caLink[iNextEmpty] = this.m_llCopyDrive;
            this.m_paLink[iNextEmpty] = this.m_llCopyDrive.Location;
            this.m_caLabel[iNextEmpty] = this.m_lblCopyDrive;
            this.m_paLabel[iNextEmpty] = this.m_lblCopyDrive.Location;
            iNextEmpty++;

            // No connection exists yet at this point, so only the configuration flags can make the
            // convert and drive copy rows visible.
            this.CheckHideItems();
		}

        public void LoadStrings()
        {
            // Replaces the designer text, which all starts with "*", with table strings; it runs
            // from the Load handler.
            this.HeaderText = StringTable.GetString( "TITLE_TOOLS" );

            this.m_llOptimizeStorage.Text = StringTable.GetString( "LINK_OPTIMIZE_RECOVERY_STORAGE" );
            this.m_lblOptimizeStorage.Text = StringTable.GetString( "MSG_OPTIMIZE_RECOVERY_STORAGE" );

            this.m_llCopyDrive.Text = StringTable.GetString( "LINK_COPY_HARDDRIVE" );
            this.m_lblCopyDrive.Text = StringTable.GetString( "MSG_COPY_HARDDRIVE" );

            this.m_lblArchive.Text = StringTable.GetString( "MSG_ARCHIVE_RECOVERY_POINT" );
            this.m_llArchive.Text = StringTable.GetString( "LINK_ARCHIVE_RECOVERY_POINT" );

            this.m_lblConvert.Text = StringTable.GetString( "MSG_COVERT_RECOVERY_POINT_TO_VIRTUAL" );
            this.m_llConvert.Text = StringTable.GetString( "LINK_COVERT_RECOVERY_POINT_TO_VIRTUAL" );
        }

        private void PaneTools_Load( object sender, System.EventArgs e )
        {
            LoadStrings();
        }

        private void CheckHideItems()
        {
            // Both abilities default to false, so with no connection, or when querying the agent
            // fails, only the configuration flags count.
            bool bHavePhysicalToVirtual = false;
            bool bHaveVolumeCopy = false;
            try
            {
                if ( this.m_Connection != null )
                {
                    IProtectorAuto protector = this.m_Connection.Protector;
                    // The abilities object is cast to IAgentAbilities3; any exception here or in
                    // the reads is swallowed and leaves both flags false.
                    IAgentAbilities3 abilities = (IAgentAbilities3)protector.Abilities;
                    bHavePhysicalToVirtual = abilities.PhysicalToVirtualAvailable;
                    bHaveVolumeCopy = abilities.VolumeCopy;
                }
            }
            catch{}            
            // A row shows when either the configuration allows it or the agent reports it;
            // optimize storage and archive stay visible regardless.
            this.ShowItem( ITEM_CONVERT, VProUIConfig.AllowPhysicalToVirtual || bHavePhysicalToVirtual );
            this.ShowItem( ITEM_DRIVE_COPY, VProUIConfig.AllowDriveCopy || bHaveVolumeCopy );
            // Packing must follow the visibility changes, since PackIt places rows by the flags
            // just set.
            this.PackIt();
        }

        /// <summary>
        /// Take each item and stick it in the first empty slot.
        /// </summary>
        private void PackIt()
        {
            // Example: with convert (slot 2) hidden and drive copy (slot 3) shown, slots 0 and 1
            // stay home and drive copy moves to slot 2's points, e.g. its icon to (37,212). Hidden
            // rows keep their last location.
            int iNextEmpty = 0;
            for( int i = 0; i < m_iListSize; i++ )
            {
                if( m_baShowItem[i] )
                {
                    // Move any that aren't already in the current spot.
                    if( iNextEmpty != i )
                    {
                        this.m_caIcon[i].Location = this.m_paIcon[iNextEmpty];
                        this.m_caLink[i].Location = this.m_paLink[iNextEmpty];
                        this.m_caLabel[i].Location = this.m_paLabel[iNextEmpty];
                    }
                    else
                    {
                        // A visible row that packs into its own slot is reset to its home
                        // position, which undoes an earlier shift when a hidden row above it is
                        // shown again.
                        this.m_caIcon[i].Location = this.m_paIcon[i];
                        this.m_caLink[i].Location = this.m_paLink[i];
                        this.m_caLabel[i].Location = this.m_paLabel[i];
                    }
                    iNextEmpty++;
                }
            }
        }
        private void ShowItem( int iItem, bool bVisible )
        {
            // There is no bounds check; iItem must be one of the assigned ITEM_ values, since -1
            // or 4 would throw.
            this.m_baShowItem[iItem] = bVisible;
            this.m_caIcon[iItem].Visible = bVisible;
            this.m_caLabel[iItem].Visible = bVisible;
            this.m_caLink[iItem].Visible = bVisible;
        }
        public bool ShouldShowItem( int iItem )
        {
            // Out-of-range indices, including an unassigned -1, report false instead of throwing.
            if( iItem >= m_iListSize || iItem < 0 )
            {
                return false;
            }
            return this.m_baShowItem[iItem];
        }
        protected bool ValidateConnection()
        {
            // With no connection this returns false, so every click handler does nothing until
            // Connection is set.
            if ( this.m_Connection != null )
            {
                Cursor = Cursors.WaitCursor;
                // Shows the wait cursor during this call; the result is IsConnected read after
                // validation.
                m_Connection.ValidateConnection();
                Cursor = Cursors.Default;
                return m_Connection.IsConnected;
            }
            return false;
        }
        public void SetConnected( bool bConnected )
        {
        }
        /// <summary>
        /// Write-only; each assignment, including null, re-evaluates row visibility against the new
        /// agent's abilities.
        /// </summary>
        public VProConnection Connection
        {
            set 
            {
                this.m_Connection = value;
                this.SetConnected( value != null );
                this.CheckHideItems();
            }
        }
        /// <summary>
        /// The LinkClicked handlers all forward to the matching Click handler, which the icon also
        /// uses, so both start the same action.
        /// </summary>
        private void m_llArchive_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // Null sender and args are safe because the Clicked handlers never read them.
            this.m_llArchive_Clicked( null, null );
        }
        public void m_llArchive_Clicked( object sender, System.EventArgs e)
        {
            if ( ValidateConnection() )
            {
                // Start the Copy Recovery Point wizard
                WizardArchive dlg = new WizardArchive( this.m_Connection, null );
                // Shown modally with this pane as owner, whereas the other tools pass ParentForm.
                dlg.ShowDialog( this );
            }
        }

        private void m_llConvert_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // Routes the link click to the same handler the convert icon is wired to.
            this.m_llConvert_Clicked( null, null );
        }
        public void m_llConvert_Clicked( object sender, System.EventArgs e)
        {
            if ( ValidateConnection() )
            {
                // Start the convert volume wizard
				VProUtils.ShowWizardConvert( this.m_Connection, this.ParentForm, null );
            }
        }
        private void m_llOptimizeStorage_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // Routes the link click to the same handler the optimize storage icon is wired to.
            this.m_llOptimizeStorage_Click( null, null );
        }
        public void m_llOptimizeStorage_Click( object sender, System.EventArgs e)
        {
            if ( ValidateConnection() )
            {
                // Start dialog to enforce the storage size quotas.
				UIMainUtils.EnforceSizeQuotas( 
                    this.ParentForm, 
                    this.m_Connection, 
                    null, 
                    null );
            }
        }

        private void m_llCopyDrive_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // Routes the link click to the same handler the copy drive icon is wired to.
            this.m_llCopyDrive_Click( null, null );
        }
        public void m_llCopyDrive_Click( object sender, System.EventArgs e)
        {
            if ( ValidateConnection() )
            {
                // Start the copy volume wizard
				VProUtils.ShowWizardCopyVolume( 
                    this.m_Connection, 
                    this.ParentForm,
                    null );
            }
        }

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only a managed disposal releases the designer container; the base class is disposed
			// in both cases.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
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
            this.m_lblOptimizeStorage = new System.Windows.Forms.Label();
            this.miconOptimizeStorage = new System.Windows.Forms.LinkLabel();
            this.m_llOptimizeStorage = new Alvovio.VPro.VProUI.MnemonicLinkLabel();
            this.m_lblCopyDrive = new System.Windows.Forms.Label();
            this.miconCopyDrive = new System.Windows.Forms.LinkLabel();
            this.m_llCopyDrive = new Alvovio.VPro.VProUI.MnemonicLinkLabel();
            this.m_lblConvert = new System.Windows.Forms.Label();
            this.miconConvert = new System.Windows.Forms.LinkLabel();
            this.m_llConvert = new Alvovio.VPro.VProUI.MnemonicLinkLabel();
            this.m_lblArchive = new System.Windows.Forms.Label();
            this.miconArchive = new System.Windows.Forms.LinkLabel();
            this.m_llArchive = new Alvovio.VPro.VProUI.MnemonicLinkLabel();
            this.SuspendLayout();
            // 
            // ContentPanel
            // 
            ContentPanel.Padding = new System.Windows.Forms.Padding(3);
            ContentPanel.Size = new System.Drawing.Size(550, 437);
            // 
            // symDropDownButton
            // 
            this.symDropDownButton.ArrowAccent = true;
            this.symDropDownButton.ArrowDirection = Alvovio.UI.Controls.SymDropDownButton.Direction.Left;
            this.symDropDownButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.symDropDownButton.Font = new System.Drawing.Font("Arial", 9F);
            this.symDropDownButton.Location = new System.Drawing.Point(523, 0);
            this.symDropDownButton.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(234)))), ((int)(((byte)(221)))));
            this.symDropDownButton.Name = "symDropDownButton";
            this.symDropDownButton.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.symDropDownButton.Size = new System.Drawing.Size(15, 26);
            this.symDropDownButton.TabIndex = 2;
            this.symDropDownButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblOptimizeStorage
            // 
            this.m_lblOptimizeStorage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblOptimizeStorage.Location = new System.Drawing.Point(107, 72);
            this.m_lblOptimizeStorage.Name = "m_lblOptimizeStorage";
            this.m_lblOptimizeStorage.Size = new System.Drawing.Size(390, 45);
            this.m_lblOptimizeStorage.TabIndex = 19;
            this.m_lblOptimizeStorage.Text = "*Optimize the hard drive space being used for storing backups of my computer.";
            // 
            // miconOptimizeStorage
            // 
            this.miconOptimizeStorage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.miconOptimizeStorage.Image = global::Alvovio.VPro.VProConsole.Properties.Resources.Manage_Bkp_Dest_32;
            this.miconOptimizeStorage.Location = new System.Drawing.Point(37, 44);
            this.miconOptimizeStorage.Name = "miconOptimizeStorage";
            this.miconOptimizeStorage.Size = new System.Drawing.Size(56, 54);
            this.miconOptimizeStorage.TabIndex = 17;
            this.miconOptimizeStorage.Click += new System.EventHandler(this.m_llOptimizeStorage_Click);
            // 
            // m_llOptimizeStorage
            // 
            this.m_llOptimizeStorage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_llOptimizeStorage.BackColor = System.Drawing.Color.Transparent;
            this.m_llOptimizeStorage.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.m_llOptimizeStorage.LinkColor = System.Drawing.Color.SlateBlue;
            this.m_llOptimizeStorage.Location = new System.Drawing.Point(107, 44);
            this.m_llOptimizeStorage.Name = "m_llOptimizeStorage";
            this.m_llOptimizeStorage.Size = new System.Drawing.Size(420, 23);
            this.m_llOptimizeStorage.TabIndex = 18;
            this.m_llOptimizeStorage.TabStop = true;
            this.m_llOptimizeStorage.Text = "*Manage Backup Location";
            this.m_llOptimizeStorage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_llOptimizeStorage_LinkClicked);
            // 
            // m_lblCopyDrive
            // 
            this.m_lblCopyDrive.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblCopyDrive.Location = new System.Drawing.Point(107, 324);
            this.m_lblCopyDrive.Name = "m_lblCopyDrive";
            this.m_lblCopyDrive.Size = new System.Drawing.Size(390, 45);
            this.m_lblCopyDrive.TabIndex = 28;
            this.m_lblCopyDrive.Text = "*When upgrading or adding a second hard drive, copy all existing files, programs," +
                " and settings directly onto the new drive.";
            // 
            // miconCopyDrive
            // 
            this.miconCopyDrive.Cursor = System.Windows.Forms.Cursors.Hand;
            this.miconCopyDrive.Image = global::Alvovio.VPro.VProConsole.Properties.Resources.Copy_Drive_32;
            this.miconCopyDrive.Location = new System.Drawing.Point(37, 296);
            this.miconCopyDrive.Name = "miconCopyDrive";
            this.miconCopyDrive.Size = new System.Drawing.Size(56, 54);
            this.miconCopyDrive.TabIndex = 26;
            this.miconCopyDrive.Click += new System.EventHandler(this.m_llCopyDrive_Click);
            // 
            // m_llCopyDrive
            // 
            this.m_llCopyDrive.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_llCopyDrive.BackColor = System.Drawing.Color.Transparent;
            this.m_llCopyDrive.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.m_llCopyDrive.LinkColor = System.Drawing.Color.SlateBlue;
            this.m_llCopyDrive.Location = new System.Drawing.Point(107, 296);
            this.m_llCopyDrive.Name = "m_llCopyDrive";
            this.m_llCopyDrive.Size = new System.Drawing.Size(420, 23);
            this.m_llCopyDrive.TabIndex = 27;
            this.m_llCopyDrive.TabStop = true;
            this.m_llCopyDrive.Text = "*Copy My Hard Drive";
            this.m_llCopyDrive.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_llCopyDrive_LinkClicked);
            // 
            // m_lblConvert
            // 
            this.m_lblConvert.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblConvert.Location = new System.Drawing.Point(107, 240);
            this.m_lblConvert.Name = "m_lblConvert";
            this.m_lblConvert.Size = new System.Drawing.Size(390, 45);
            this.m_lblConvert.TabIndex = 25;
            this.m_lblConvert.Text = "*Convert between recovery point and virtual disk formats";
            this.m_lblConvert.Visible = false;
            // 
            // miconConvert
            // 
            this.miconConvert.Cursor = System.Windows.Forms.Cursors.Hand;
            this.miconConvert.Image = global::Alvovio.VPro.VProConsole.Properties.Resources.Convert_32;
            this.miconConvert.Location = new System.Drawing.Point(37, 212);
            this.miconConvert.Name = "miconConvert";
            this.miconConvert.Size = new System.Drawing.Size(56, 54);
            this.miconConvert.TabIndex = 23;
            this.miconConvert.Visible = false;
            this.miconConvert.Click += new System.EventHandler(this.m_llConvert_Clicked);
            // 
            // m_llConvert
            // 
            this.m_llConvert.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_llConvert.BackColor = System.Drawing.Color.Transparent;
            this.m_llConvert.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_llConvert.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.m_llConvert.LinkColor = System.Drawing.Color.SlateBlue;
            this.m_llConvert.Location = new System.Drawing.Point(107, 212);
            this.m_llConvert.Name = "m_llConvert";
            this.m_llConvert.Size = new System.Drawing.Size(420, 23);
            this.m_llConvert.TabIndex = 24;
            this.m_llConvert.TabStop = true;
            this.m_llConvert.Text = "*Convert Recovery Points and Virtual Disks";
            this.m_llConvert.Visible = false;
            this.m_llConvert.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_llConvert_LinkClicked);
            // 
            // m_lblArchive
            // 
            this.m_lblArchive.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblArchive.Location = new System.Drawing.Point(107, 156);
            this.m_lblArchive.Name = "m_lblArchive";
            this.m_lblArchive.Size = new System.Drawing.Size(390, 45);
            this.m_lblArchive.TabIndex = 22;
            this.m_lblArchive.Text = "*Copy an existing recovery point to CD or DVD.";
            // 
            // miconArchive
            // 
            this.miconArchive.Cursor = System.Windows.Forms.Cursors.Hand;
            this.miconArchive.Image = global::Alvovio.VPro.VProConsole.Properties.Resources.Copy_Recv_Point_32;
            this.miconArchive.Location = new System.Drawing.Point(37, 128);
            this.miconArchive.Name = "miconArchive";
            this.miconArchive.Size = new System.Drawing.Size(56, 54);
            this.miconArchive.TabIndex = 20;
            this.miconArchive.Click += new System.EventHandler(this.m_llArchive_Clicked);
            // 
            // m_llArchive
            // 
            this.m_llArchive.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_llArchive.BackColor = System.Drawing.Color.Transparent;
            this.m_llArchive.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.m_llArchive.LinkColor = System.Drawing.Color.SlateBlue;
            this.m_llArchive.Location = new System.Drawing.Point(107, 128);
            this.m_llArchive.Name = "m_llArchive";
            this.m_llArchive.Size = new System.Drawing.Size(420, 23);
            this.m_llArchive.TabIndex = 21;
            this.m_llArchive.TabStop = true;
            this.m_llArchive.Text = "*Copy Recovery Point";
            this.m_llArchive.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_llArchive_LinkClicked);
            // 
            // PaneTools
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_lblOptimizeStorage);
            this.Controls.Add(this.miconOptimizeStorage);
            this.Controls.Add(this.m_llOptimizeStorage);
            this.Controls.Add(this.m_lblCopyDrive);
            this.Controls.Add(this.miconCopyDrive);
            this.Controls.Add(this.m_llCopyDrive);
            this.Controls.Add(this.m_lblConvert);
            this.Controls.Add(this.miconConvert);
            this.Controls.Add(this.m_llConvert);
            this.Controls.Add(this.m_lblArchive);
            this.Controls.Add(this.miconArchive);
            this.Controls.Add(this.m_llArchive);
            this.HeaderText = "*Tools";
            this.Name = "PaneTools";
            this.Size = new System.Drawing.Size(550, 463);
            this.Load += new System.EventHandler(this.PaneTools_Load);
            this.Controls.SetChildIndex( ContentPanel, 0 );
            this.Controls.SetChildIndex(this.m_llArchive, 0);
            this.Controls.SetChildIndex(this.miconArchive, 0);
            this.Controls.SetChildIndex(this.m_lblArchive, 0);
            this.Controls.SetChildIndex(this.m_llConvert, 0);
            this.Controls.SetChildIndex(this.miconConvert, 0);
            this.Controls.SetChildIndex(this.m_lblConvert, 0);
            this.Controls.SetChildIndex(this.m_llCopyDrive, 0);
            this.Controls.SetChildIndex(this.miconCopyDrive, 0);
            this.Controls.SetChildIndex(this.m_lblCopyDrive, 0);
            this.Controls.SetChildIndex(this.m_llOptimizeStorage, 0);
            this.Controls.SetChildIndex(this.miconOptimizeStorage, 0);
            this.Controls.SetChildIndex(this.m_lblOptimizeStorage, 0);
            this.ResumeLayout(false);
        }
		#endregion
    }
}
