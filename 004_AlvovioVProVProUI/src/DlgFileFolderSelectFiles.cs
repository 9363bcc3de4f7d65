/*
 * Presents a checked list of predefined folders and system extension groups for choosing what to
 * back up, with All/None links that check or uncheck every row. The caller passes a protector used
 * to fetch extension groups, may preset SelectedItems before showing the dialog, and reads the
 * checked rows back from SelectedItems afterwards. The Load handler fills the list, restores the
 * preset checks and builds the link areas from localized text. OK refuses to close with nothing
 * checked, using a flag that the FormClosing handler turns into a cancelled close.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Alvovio.UI;
using Alvovio.UI.Controls;
using Alvovio.UI.Forms;
using Alvovio.Resources;
using VProAuto;

namespace Alvovio.VPro.VProUI
{
    public class DlgFileFolderSelectFiles : BaseDialog
    {
        /// <summary>
        /// LinkData keys attached to the two link areas in the Load handler and compared in
        /// Select_LinkClicked.
        /// </summary>
        private const String KEY_SELECT_ALL  = "SELECT_ALL";
        private const String KEY_SELECT_NONE = "SELECT_NONE";

        private System.ComponentModel.IContainer components;
        private SymButton m_btnOK;
        private SymButton m_btnCancel;
        private System.Windows.Forms.ListView m_lvList;
        private System.Windows.Forms.ColumnHeader m_chTypesAndFolders;
        private System.Windows.Forms.ColumnHeader m_chFilesToBackup;
        private System.Windows.Forms.ImageList imageList1;
        /// <summary>
        /// Set by OK_Click when nothing is checked. The FormClosing handler cancels that one close
        /// and then clears it.
        /// </summary>
        private bool m_bCancelClose = false;
        /// <summary>
        /// The caller's preset selection. It stays null unless the SelectedItems setter runs, and
        /// it is only read in the Load handler, so it must be set before the dialog is shown.
        /// </summary>
        private System.Collections.ArrayList m_alSelectedItems;
        private System.Windows.Forms.LinkLabel m_llSelect;
        private VProAuto.IProtectorAuto m_Protector;

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                    components.Dispose();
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
            this.m_btnOK = new Alvovio.UI.Controls.SymButton();
            this.m_btnCancel = new Alvovio.UI.Controls.SymButton();
            this.m_chFilesToBackup = new System.Windows.Forms.ColumnHeader();
            this.m_lvList = new System.Windows.Forms.ListView();
            this.m_chTypesAndFolders = new System.Windows.Forms.ColumnHeader();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.m_llSelect = new System.Windows.Forms.LinkLabel();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.m_btnOK);
            this.BaseButtonBar.Controls.Add(this.m_btnCancel);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 286);
            this.BaseButtonBar.Size = new System.Drawing.Size(480, 40);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_llSelect);
            this.ContentArea.Controls.Add(this.m_lvList);
            this.ContentArea.Size = new System.Drawing.Size(480, 286);
            // 
            // m_btnOK
            // 
            this.m_btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))); 
            this.BaseButtonBar.SetAutoResize508Button( this.m_btnOK, true ); 
            this.m_btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_btnOK.Location = new System.Drawing.Point(316, 10);
            this.m_btnOK.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(75, 23);
            this.m_btnOK.TabIndex = 16;
            this.m_btnOK.Text = "*OK";
            this.m_btnOK.UseVisualStyleBackColor = false;
            this.m_btnOK.Click += new System.EventHandler(this.OK_Click);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))); 
            this.BaseButtonBar.SetAutoResize508Button( this.m_btnCancel, true ); 
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Location = new System.Drawing.Point(397, 10);
            this.m_btnCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
            this.m_btnCancel.TabIndex = 17;
            this.m_btnCancel.Text = "*Cancel";
            this.m_btnCancel.UseVisualStyleBackColor = false;
            this.m_btnCancel.Click += new System.EventHandler(this.Cancel_Click);
            //
            // m_chFilesToBackup
            // 
            this.m_chFilesToBackup.Text = "*Files to Back Up";
            this.m_chFilesToBackup.Width = 220;
            // 
            // m_lvList
            // 
            this.m_lvList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lvList.CheckBoxes = true;
            this.m_lvList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                                        this.m_chTypesAndFolders,
                                                                                        this.m_chFilesToBackup});
            this.m_lvList.GridLines = true;
            this.m_lvList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.m_lvList.HideSelection = false;
            this.m_lvList.Location = new System.Drawing.Point(7, 33);
            this.m_lvList.MultiSelect = false;
            this.m_lvList.Name = "m_lvList";
            this.m_lvList.Size = new System.Drawing.Size(463, 243);
            this.m_lvList.SmallImageList = this.imageList1;
            this.m_lvList.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.m_lvList.TabIndex = 4;
            this.m_lvList.UseCompatibleStateImageBehavior = false;
            this.m_lvList.View = System.Windows.Forms.View.Details;
            // 
            // m_chTypesAndFolders
            // 
            this.m_chTypesAndFolders.Text = "*Types and Folders";
            this.m_chTypesAndFolders.Width = 220;
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // m_llSelect
            // 
            this.m_llSelect.AutoSize = true;
            this.m_llSelect.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_llSelect.LinkArea = new System.Windows.Forms.LinkArea(8, 3);
            this.m_llSelect.Location = new System.Drawing.Point(7, 14);
            this.m_llSelect.Name = "m_llSelect";
            this.m_llSelect.Size = new System.Drawing.Size(86, 17);
            this.m_llSelect.TabIndex = 22;
            this.m_llSelect.TabStop = true;
            this.m_llSelect.Text = "*Select: All None";
            this.m_llSelect.UseCompatibleTextRendering = true;
            this.m_llSelect.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Select_LinkClicked);
            // 
            // DlgFileFolderSelectFiles
            // 
            this.AcceptButton = this.m_btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.m_btnCancel;
            this.ClientSize = new System.Drawing.Size(480, 326);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgFileFolderSelectFiles";
            this.Text = "*Select Files and Folders to Back Up";
            this.Load += new System.EventHandler(this.FileFolderSelectFilesForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DlgFileFolderSelectFiles_FormClosing);
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        public DlgFileFolderSelectFiles( VProAuto.IProtectorAuto protector )
        {
            m_Protector = protector;
            InitializeComponent();
            // Replaces the designer's imageList1 with the shared 16-pixel list from ImageService,
            // so item image indexes resolve against that list.
            m_lvList.SmallImageList = ImageService.MasterImageList16;
            LoadStrings();

            // setup sorting of the listview
            m_lvList.ListViewItemSorter = new ListItemComparer();
        }


        public override void LocalizeText()
        {
        }

        private void LoadStrings()
        {
            try
            {
                this.Text = StringTable.GetString( "UIM_TITLE_SELECT_FILES_AND_FOLDERS" );  
                m_chTypesAndFolders.Text = StringTable.GetString( "UIM_COL_HDR_TYPES_AND_FOLDERS" );  
                m_chFilesToBackup.Text = StringTable.GetString( "UIM_COL_HDR_FILES_TO_BACK_UP" );  
                m_btnOK.Text = StringTable.GetString( "BUTTON_OK" );  
                m_btnCancel.Text = StringTable.GetString( "BUTTON_CANCEL" );  
            }
            catch( Exception )
            {
            }
        }

        private void OK_Click(object sender, System.EventArgs e)
        {
            // Only rows whose check box is ticked count here, and a highlighted but unchecked row
            // does not.
            if( m_lvList.CheckedIndices.Count == 0 )
            {
                AlertDialog.Show(
                    this,                   
                    StringTable.GetString( "UIM_ERR_SELECT_FILE_OR_FOLDER" ),
                    Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Stop
                    );
                // OK has DialogResult.OK, so the form still begins closing after this handler. The
                // flag makes FormClosing cancel that close, which keeps the dialog open.
                m_bCancelClose = true;
            }
            else
                Close();
        }

        private void Cancel_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void DlgFileFolderSelectFiles_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = m_bCancelClose;

            m_bCancelClose = false;
        }

        private void FileFolderSelectFilesForm_Load(object sender, System.EventArgs e)
        {
            // TYPES AND FOLDERS
            foreach( FolderSelection folder in UIMainUtils.GetPredefinedFolders() )
            {
                m_lvList.Items.Add( folder );
            }
            // put in the extensions
            foreach(  DisplayExtensionGroup grp in ProtectorUtils.GetExtensionGroups( m_Protector  )  )
            {
                // Only extension groups of the System type are listed, and other group types are
                // skipped.
                if( grp.Type == DisplayExtensionGroup.GroupType.System )
                {
                    m_lvList.Items.Add( grp );
                }


            }

            if( m_alSelectedItems != null )
            {
                bool bFound = false;
                FolderSelection tmpFolder;
                FolderSelection folderSelection = null;
                DisplayExtensionGroup extGroup;
                DisplayExtensionGroup selectedExtGroup = null;

                // A row is checked exactly when some preset entry of the same kind matches it:
                // folders by FolderName, extension groups by Id. A folder never matches a group.
                // Rows with no match are set unchecked, so the presets replace whatever check
                // state the rows had when created.
                foreach( ListViewItem item in m_lvList.Items )
                {
                    bFound = false;

                    folderSelection = item as FolderSelection;
                    extGroup = item as DisplayExtensionGroup;
                    foreach( ListViewItem selectedItem in m_alSelectedItems )
                    {
                        selectedExtGroup = selectedItem as DisplayExtensionGroup;
                        tmpFolder = selectedItem as FolderSelection;
                        if( folderSelection != null && tmpFolder != null )
                        {
                            if( folderSelection.FolderName != tmpFolder.FolderName )
                                continue;
                            else
                            {
                                bFound = true;
                                break;
                            }
                        }
                        else if( extGroup != null && selectedExtGroup != null )
                        {
                            if( extGroup.Id == selectedExtGroup.Id )
                            {
                                bFound = true;
                                break;
                            }
                        }
                    }

                    if( bFound == true )
                        item.Checked = true;
                    else
                        item.Checked = false;
                }
            }

            // setup the select all / none links
            m_llSelect.Links.Clear();
            string strAll = StringTable.GetString( "LABEL_SELECT_ALL" );
            string strNone = StringTable.GetString( "LABEL_SELECT_NONE" );
            string strFormat = StringTable.GetString( "LABEL_SELECT_ALL_NONE" );
            m_llSelect.Text = String.Format( strFormat, strAll, strNone );
            // The link areas are found from the format itself. With format "Select: {0} {1}" and
            // the words All and None, the text is "Select: All None", and the first '{' is at 8,
            // giving link (8, 3).
            int iPos = strFormat.IndexOf( "{" );
            if( iPos != -1 )
            {
                m_llSelect.Links.Add( iPos, strAll.Length, KEY_SELECT_ALL );
                // Formatting with only {0} filled and a literal "{1}" makes the next '{' mark
                // where strNone starts. For example, "Select: All {1}" gives 12, so the link is
                // (12, 4). This relies on {0} being the first placeholder in the format.
                string strPartial = String.Format( strFormat, strAll, "{1}" );
                iPos = strPartial.IndexOf( "{" );
                if( iPos != -1 )
                    m_llSelect.Links.Add( iPos, strNone.Length, KEY_SELECT_NONE );
            }
        }

        public System.Collections.ArrayList SelectedItems
        {
            get
            {
                // Builds a fresh list of the currently checked rows on each read. The rows are the
                // FolderSelection and DisplayExtensionGroup objects added in Load, so callers can
                // cast them back.
                System.Collections.ArrayList alSelected = new ArrayList();
                foreach( ListViewItem item in m_lvList.CheckedItems )
                {
                    alSelected.Add( item );
                }
                return alSelected;
            }
            set
            {
                m_alSelectedItems = value;
            }
        }

        private void Select_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string linkData = e.Link.LinkData.ToString();
            // A link whose data matches neither key keeps this default and checks every row.
            bool bSelect = true;  

            if( linkData == KEY_SELECT_ALL )  
                bSelect = true;
            else if( linkData == KEY_SELECT_NONE )  
                bSelect = false;

            foreach( ListViewItem item in m_lvList.Items )
            {
                item.Checked = bSelect;                
            }
        }
    }
}
