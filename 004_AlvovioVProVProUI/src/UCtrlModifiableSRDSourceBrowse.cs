/*
 * A user control that wraps a split button and shows, in a small picture box inside it, whether
 * the next browse targets a folder or an ISO file. The current mode is kept in browseTypeEnum and
 * starts as FOLDER. It changes when the user picks a context-menu item or when
 * SetBrowseTypeByLocation infers it from a path. The main button and both menu items all raise
 * BrowseClick with the mode then in effect, and the subscriber does the actual browsing.
 * SetBrowseType swaps the icon only when the mode really changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;


namespace Alvovio.VPro.VProUI
{
    public class UCtrlModifiableSRDSourceBrowse : UserControl
    {
        /// <summary>
        /// Compared against the lowercased path, so ".ISO" and ".Iso" match too.
        /// </summary>
        private const string                        ISO_EXTENSION                                   = ".iso";

        #region Delegates/Enumerations
        public enum BrowseType
        {
            FOLDER      = 0,
            FILE        = 1
        }
        /// <summary>
        /// Receives the mode in effect at click time; for menu clicks this is the mode just
        /// selected.
        /// </summary>
        public delegate void BrowseClickHandler(BrowseType browseType);
        #endregion

        #region Events
        /// <summary>
        /// event that is triggered if the symsplitbutton on the control or any of its context menu items
        /// are clicked
        /// </summary>
        public event BrowseClickHandler BrowseClick;
        #endregion

        #region Variables
        /// <summary>
        /// Contains the currently selected browse type
        /// </summary>
        private BrowseType                          browseTypeEnum;

        private System.ComponentModel.IContainer    components;
        private Alvovio.UI.Controls.SymSplitButton m_btnBrowseByType;
        private System.Windows.Forms.ContextMenuStrip m_cmsBrowse;
        private System.Windows.Forms.ToolStripMenuItem m_tsmBrowseFolder;
        private System.Windows.Forms.ToolStripMenuItem m_tsmBrowseFile;
        private System.Windows.Forms.PictureBox     m_pbBrowseType;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        #endregion

        #region Properties
        /// <summary>
        /// Retrieves the Browse type
        /// </summary>
        public BrowseType CurrentBrowseType
        {
            get
            {
                return browseTypeEnum;
            }
        }

        /// <summary>
        /// Write-only property that sets the main button's text
        /// </summary>
        public string                               BrowseButtonText
        {
            // There is no getter; a value set here replaces the text LoadStrings put on the
            // button.
            set
            {
                m_btnBrowseByType.Text      = value;
            }
        }

        /// <summary>
        /// Write-only property that sets the button's context menu alignment setting
        /// </summary>
        public Alvovio.UI.Controls.SymSplitButton.ContextMenuAllignment         BrowseCMSAllignment
        {
            set
            {
                m_btnBrowseByType.CMSAllignment     = value;
            }
        }
        #endregion

        #region Constructor
        public UCtrlModifiableSRDSourceBrowse()
        {
            InitializeComponent();

            // Must run after InitializeComponent, because it overwrites the asterisk-prefixed
            // placeholder texts set there.
            if (!DesignMode)            LoadStrings();

            // The image is set directly because browseTypeEnum already holds its default FOLDER
            // (0), so SetBrowseType(FOLDER) would see no change and leave the picture box empty.
            browseTypeEnum  = BrowseType.FOLDER;
            m_pbBrowseType.Image        = VProUI.Properties.Resources.FolderOpen16;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Loads the strings from the resource file
        /// </summary>
        private void LoadStrings()
        {
            m_btnBrowseByType.Text                      = Alvovio.Resources.StringTable.GetString("BTN_BROWSE");
            m_tsmBrowseFolder.Text                      = Alvovio.Resources.StringTable.GetString("BTN_BROWSE_MENU_FOLDER_LOCATION");
            m_tsmBrowseFile.Text                        = Alvovio.Resources.StringTable.GetString("BTN_BROWSE_MENU_FOLDER_ISO_FILE");
        }
        #endregion

        #region Event handlers
        /// <summary>
        /// Responds to the "Browse" button being clicked
        /// </summary>
        private void m_btnBrowseByType_ButtonClick(object sender, EventArgs e)
        {
            // The main button reports the current mode without changing it.
            if (BrowseClick != null)            BrowseClick(browseTypeEnum);
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Sets the file selection type depending on the file selection
        /// </summary>
        /// <param name="location">Path of the file/folder</param>
        public void SetBrowseTypeByLocation(string location)
        {
            // An empty string leaves the mode as it is; a null location throws when Length is
            // read.
            if (location.Length < 1)
            {
                return;
            }

            BrowseType  btBrowseType    = BrowseType.FOLDER;

            // For example, "D:\SRD\Image.ISO" lowercases to a path ending in ".iso" and gives
            // FILE, while "D:\SRD" or any non-ISO file path stays FOLDER.
            if (location.ToLower().EndsWith(ISO_EXTENSION))
            {
                btBrowseType            = BrowseType.FILE;
            }

            SetBrowseType(btBrowseType);
        }

        /// <summary>
        /// Sets the browse type of the split-button
        /// </summary>
        /// <param name="btBrowseType">BrowseTypeEnumeration containing what the browse controls should be
        /// FOLDER indicating folders only
        /// FILE indicating files only
        /// </param>
        private void SetBrowseType(BrowseType btBrowseType)
        {
            // Nothing is reassigned when the requested mode equals the current one.
            if (browseTypeEnum != btBrowseType)
            {
                browseTypeEnum = btBrowseType;

                if (browseTypeEnum == BrowseType.FOLDER)
                {
                    m_pbBrowseType.Image        = VProUI.Properties.Resources.FolderOpen16;
                }
                else
                {
                    m_pbBrowseType.Image        = VProUI.Properties.Resources.ISOfile_16;
                }
            }
        }

        /// <summary>
        /// Responds to the Browse-folder menu being clicked
        /// </summary>
        private void m_tsmBrowseFolder_Click(object sender, EventArgs e)
        {
            // The mode and icon are switched before the event is raised, so the subscriber reads
            // the newly chosen mode.
            SetBrowseType(BrowseType.FOLDER);

            if (BrowseClick != null)            BrowseClick(browseTypeEnum);
        }

        /// <summary>
        /// Respond to the Browse-ISO-file menu being clicked
        /// </summary>
        private void m_tsmBrowseISO_Click(object sender, EventArgs e)
        {
            // Same order as the folder item: switch to FILE first, then notify.
            SetBrowseType(BrowseType.FILE);

            if (BrowseClick != null)            BrowseClick(browseTypeEnum);
        }
        #endregion

        #region Component Designer generated code
        protected override void Dispose(bool disposing)
        {
            // The components container owns the context menu strip, which was constructed with it,
            // so the strip is released here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The picture box is a child of the split button at (5,5), so the mode icon sits on the
        /// button's left. The context menu holding both browse items is attached to the button.
        /// Both click paths are wired here to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_btnBrowseByType = new Alvovio.UI.Controls.SymSplitButton();
            this.m_cmsBrowse = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.m_tsmBrowseFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.m_tsmBrowseFile = new System.Windows.Forms.ToolStripMenuItem();
            this.m_pbBrowseType = new System.Windows.Forms.PictureBox();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.m_btnBrowseByType.SuspendLayout();
            this.m_cmsBrowse.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbBrowseType)).BeginInit();
            this.SuspendLayout();
            //
            // m_btnBrowseByType
            //
            this.m_btnBrowseByType.AlwaysDropDown = true;
            this.m_btnBrowseByType.ClickedImage = "Clicked";
            this.m_btnBrowseByType.ContextMenuStrip = this.m_cmsBrowse;
            this.m_btnBrowseByType.Controls.Add(this.m_pbBrowseType);
            this.m_btnBrowseByType.DisabledImage = "Disabled";
            this.m_btnBrowseByType.FocusedImage = "Focused";
            this.m_btnBrowseByType.HoverImage = "Hover";
            this.m_btnBrowseByType.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_btnBrowseByType.ImageKey = "Normal";
            this.m_btnBrowseByType.Location = new System.Drawing.Point(0, 0);
            this.m_btnBrowseByType.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnBrowseByType.Name = "m_btnBrowseByType";
            this.m_btnBrowseByType.NormalImage = "Normal";
            this.m_btnBrowseByType.Size = new System.Drawing.Size(117, 25);
            this.m_btnBrowseByType.TabIndex = 0;
            this.m_btnBrowseByType.Text = "*Browse";
            this.m_btnBrowseByType.UseVisualStyleBackColor = false;
            this.m_btnBrowseByType.ButtonClick += new System.EventHandler(this.m_btnBrowseByType_ButtonClick);
            //
            // m_cmsBrowse
            //
            this.m_cmsBrowse.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_tsmBrowseFolder,
            this.m_tsmBrowseFile});
            this.m_cmsBrowse.Name = "m_cmsBrowse";
            this.m_cmsBrowse.Size = new System.Drawing.Size(281, 48);
            //
            // m_tsmBrowseFolder
            //
            this.m_tsmBrowseFolder.Image = VProUI.Properties.Resources.FolderOpen16;
            this.m_tsmBrowseFolder.Name = "m_tsmBrowseFolder";
            this.m_tsmBrowseFolder.Size = new System.Drawing.Size(280, 22);
            this.m_tsmBrowseFolder.Text = "*Alvovio System Recovery Disk Folder";
            this.m_tsmBrowseFolder.Click += new System.EventHandler(this.m_tsmBrowseFolder_Click);
            //
            // m_tsmBrowseFile
            //
            this.m_tsmBrowseFile.Image = VProUI.Properties.Resources.ISOfile_16;
            this.m_tsmBrowseFile.Name = "m_tsmBrowseFile";
            this.m_tsmBrowseFile.Size = new System.Drawing.Size(280, 22);
            this.m_tsmBrowseFile.Text = "*Alvovio System Recovery Disk ISO";
            this.m_tsmBrowseFile.Click += new System.EventHandler(this.m_tsmBrowseISO_Click);
            //
            // m_pbBrowseType
            //
            this.m_pbBrowseType.Location = new System.Drawing.Point(5, 5);
            this.m_pbBrowseType.Name = "m_pbBrowseType";
            this.m_pbBrowseType.Size = new System.Drawing.Size(16, 16);
            this.m_pbBrowseType.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.m_pbBrowseType.TabIndex = 10;
            this.m_pbBrowseType.TabStop = false;
            //
            // openFileDialog
            //
            this.openFileDialog.Filter = "ISO files (*.iso)|*.iso|All files (*.*)|*.*";
            this.openFileDialog.InitialDirectory = ".";
            this.openFileDialog.RestoreDirectory = true;
            this.openFileDialog.Title = "*Browse ISO file...";
            //
            // UCtrlModifiableSRDSourceBrowse
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.m_btnBrowseByType);
            this.Name = "UCtrlModifiableSRDSourceBrowse";
            this.Size = new System.Drawing.Size(117, 25);
            this.m_btnBrowseByType.ResumeLayout(false);
            this.m_btnBrowseByType.PerformLayout();
            this.m_cmsBrowse.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_pbBrowseType)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
