/*
 * Shows a modal dialog where the user picks one folder to back up, chooses whether to include
 * subfolders, and picks either all files or a set of extension groups. The constructor fills the
 * file-type list from the connection's protector and localizes the labels. The caller sets Folder,
 * SubFolders, SpecialFolder and the checked groups before showing the dialog, and reads the same
 * properties back afterwards. OK_Click validates the input; on a failure it sets m_bCancelClose so
 * the FormClosing handler vetoes the close that the OK button's DialogResult would otherwise
 * cause. The Selected files radio button decides whether the group list is enabled and whether its
 * checks are kept.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Collections;
using System.Windows.Forms;
using Alvovio.UI.Controls;
using Alvovio.UI.Forms;
using Alvovio.Resources;

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// Summary description for DlgFileFolderCustomBackupFolder.
	/// </summary>
	public class DlgFileFolderCustomBackupFolder : BaseDialog
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		#region public things		
        public bool SpecialFolder
        {
            // OnLoad and OK_Click read this value, so it must be set before the dialog is shown.
            // When true, the path box is read-only and OK_Click skips the folder checks.
            set { m_bSpecialFolder = value; }
        }

        /// <summary>
        /// Backed by the text box, so it holds whatever the user typed or Browse chose; after
        /// OK_Click's checks it holds the normalized path.
        /// </summary>
        public String Folder
        {
            get { return m_tbFolderName.Text; }
            set { m_tbFolderName.Text = value; }
        }

        public Boolean SubFolders
        {
            get { return m_cbxSubfolders.Checked; }
            set { m_cbxSubfolders.Checked = value; }
        }

        public ArrayList GetCheckedExtensionGroups()
        {
            // Returns a new list on each call with the checked items; it is empty under All files,
            // because unchecking Selected files clears every check.
            ArrayList dega = new ArrayList();

            foreach (DisplayExtensionGroup deg in m_lvFileTypes.CheckedItems)
                dega.Add(deg);

            return dega;
        }

        /// <summary>
        /// Checks each list item whose Id matches a given group and ignores ids with no match, so
        /// the list must already be loaded, which the constructor does.
        /// </summary>
        public void SetCheckedExtensionGroups(DisplayExtensionGroup[] dega)
        {                        
            bool foundCommonExtGroup = false;

            foreach(DisplayExtensionGroup inDeg in  dega )
                foreach(DisplayExtensionGroup inVdeg in m_lvFileTypes.Items)
                {
                    if(inDeg.Id == inVdeg.Id )
                    {
                        inVdeg.Checked = true;
                        foundCommonExtGroup = true;
                        // Stops at the first item with the same Id, so at most one list item is
                        // checked per given group.
                        break;
                    }
                }

            // Switching only on a match keeps All files as the default; checking the radio fires
            // SelectedFiles_CheckedChanged, which enables the list.
            if(foundCommonExtGroup)
                m_rbSelectedFiles.Checked = true;
        }
        #endregion //public things	
		
		#region private members
		/// <summary>
		/// OK_Click sets this when validation fails; the FormClosing handler reads it to cancel the
		/// close and then resets it.
		/// </summary>
		private bool m_bCancelClose;
		private VProConnection m_Connection;
        VProObj.ImageJob m_ImageJob;
		private bool m_bSpecialFolder;
		#endregion //private members	
		
		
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

		#region Windows Form Designer generated code
		private SymButton m_btnOK;
		private SymButton m_btnCancel;
		private SymButton m_btnBrowse;
		private Label m_lExtensionsFor;
		private ListBox m_lbExts;
		private RadioButton m_rbSelectedFiles;
		private RadioButton m_rbAllFiles;
		private TextBox m_tbFolderName;
		private Label m_lblInclude;
		private Label m_lblBackupThisFolder;
		private CheckBox m_cbxSubfolders;
        private FolderBrowserDialog m_FolderBrowserDialog;
        private ListView m_lvFileTypes;
        private ColumnHeader columnHeader1;
        #region private intialize
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            ListViewItem lvi3 = new ListViewItem("Music");
            ListViewItem lvi4 = new ListViewItem("Videos");
            this.m_btnOK = new Alvovio.UI.Controls.SymButton();
            this.m_btnCancel = new Alvovio.UI.Controls.SymButton();
            this.m_lExtensionsFor = new System.Windows.Forms.Label();
            this.m_lbExts = new System.Windows.Forms.ListBox();
            this.m_rbSelectedFiles = new System.Windows.Forms.RadioButton();
            this.m_rbAllFiles = new System.Windows.Forms.RadioButton();
            this.m_tbFolderName = new System.Windows.Forms.TextBox();
            this.m_lblInclude = new System.Windows.Forms.Label();
            this.m_lblBackupThisFolder = new System.Windows.Forms.Label();
            this.m_cbxSubfolders = new System.Windows.Forms.CheckBox();
            this.m_FolderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.m_btnBrowse = new Alvovio.UI.Controls.SymButton();
            this.m_lvFileTypes = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.m_btnOK);
            this.BaseButtonBar.Controls.Add(this.m_btnCancel);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 267);
            this.BaseButtonBar.Size = new System.Drawing.Size(392, 40);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_lvFileTypes);
            this.ContentArea.Controls.Add(this.m_btnBrowse);
            this.ContentArea.Controls.Add(this.m_lExtensionsFor);
            this.ContentArea.Controls.Add(this.m_lbExts);
            this.ContentArea.Controls.Add(this.m_rbSelectedFiles);
            this.ContentArea.Controls.Add(this.m_rbAllFiles);
            this.ContentArea.Controls.Add(this.m_tbFolderName);
            this.ContentArea.Controls.Add(this.m_lblBackupThisFolder);
            this.ContentArea.Controls.Add(this.m_cbxSubfolders);
            this.ContentArea.Controls.Add(this.m_lblInclude);
            this.ContentArea.Size = new System.Drawing.Size(392, 267);
            // 
            // m_btnOK
            // 
            this.m_btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.BaseButtonBar.SetAutoResize508Button(this.m_btnOK, true);
            this.m_btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_btnOK.Location = new System.Drawing.Point(228, 10);
            this.m_btnOK.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(75, 23);
            this.m_btnOK.TabIndex = 8;
            this.m_btnOK.Text = "*OK";
            this.m_btnOK.UseVisualStyleBackColor = false;
            this.m_btnOK.Click += new System.EventHandler(this.OK_Click);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.BaseButtonBar.SetAutoResize508Button(this.m_btnCancel, true);
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Location = new System.Drawing.Point(309, 10);
            this.m_btnCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
            this.m_btnCancel.TabIndex = 9;
            this.m_btnCancel.Text = "*Cancel";
            this.m_btnCancel.UseVisualStyleBackColor = false;
            this.m_btnCancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // m_lExtensionsFor
            // 
            this.m_lExtensionsFor.Location = new System.Drawing.Point(224, 129);
            this.m_lExtensionsFor.Name = "m_lExtensionsFor";
            this.m_lExtensionsFor.Size = new System.Drawing.Size(160, 40);
            this.m_lExtensionsFor.TabIndex = 8;
            this.m_lExtensionsFor.Text = "*Extensions for XXXX files:";
            this.m_lExtensionsFor.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // m_lbExts
            // 
            this.m_lbExts.IntegralHeight = false;
            this.m_lbExts.Location = new System.Drawing.Point(224, 169);
            this.m_lbExts.Name = "m_lbExts";
            this.m_lbExts.Size = new System.Drawing.Size(160, 88);
            this.m_lbExts.Sorted = true;
            this.m_lbExts.TabIndex = 9;
            // 
            // m_rbSelectedFiles
            // 
            this.m_rbSelectedFiles.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.m_rbSelectedFiles.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_rbSelectedFiles.Location = new System.Drawing.Point(16, 129);
            this.m_rbSelectedFiles.Name = "m_rbSelectedFiles";
            this.m_rbSelectedFiles.Size = new System.Drawing.Size(208, 24);
            this.m_rbSelectedFiles.TabIndex = 6;
            this.m_rbSelectedFiles.Text = "*Selected files";
            this.m_rbSelectedFiles.CheckedChanged += new System.EventHandler(this.SelectedFiles_CheckedChanged);
            // 
            // m_rbAllFiles
            // 
            this.m_rbAllFiles.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.m_rbAllFiles.Checked = true;
            this.m_rbAllFiles.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_rbAllFiles.Location = new System.Drawing.Point(16, 105);
            this.m_rbAllFiles.Name = "m_rbAllFiles";
            this.m_rbAllFiles.Size = new System.Drawing.Size(368, 24);
            this.m_rbAllFiles.TabIndex = 5;
            this.m_rbAllFiles.TabStop = true;
            this.m_rbAllFiles.Text = "*All files";
            // 
            // m_tbFolderName
            // 
            this.m_tbFolderName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.m_tbFolderName.Location = new System.Drawing.Point(8, 25);
            this.m_tbFolderName.Name = "m_tbFolderName";
            this.m_tbFolderName.Size = new System.Drawing.Size(272, 20);
            this.m_tbFolderName.TabIndex = 1;
            // 
            // m_lblInclude
            // 
            this.m_lblInclude.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.m_lblInclude.AutoSize = true;
            this.m_lblInclude.Location = new System.Drawing.Point(8, 56);
            this.m_lblInclude.Name = "m_lblInclude";
            this.m_lblInclude.Size = new System.Drawing.Size(49, 13);
            this.m_lblInclude.TabIndex = 3;
            this.m_lblInclude.Text = "*Include:";
            // 
            // m_lblBackupThisFolder
            // 
            this.m_lblBackupThisFolder.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.m_lblBackupThisFolder.AutoSize = true;
            this.m_lblBackupThisFolder.Location = new System.Drawing.Point(8, 9);
            this.m_lblBackupThisFolder.Name = "m_lblBackupThisFolder";
            this.m_lblBackupThisFolder.Size = new System.Drawing.Size(94, 13);
            this.m_lblBackupThisFolder.TabIndex = 0;
            this.m_lblBackupThisFolder.Text = "*Folder to backup:";
            // 
            // m_cbxSubfolders
            // 
            this.m_cbxSubfolders.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.m_cbxSubfolders.AutoSize = true;
            this.m_cbxSubfolders.Checked = true;
            this.m_cbxSubfolders.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_cbxSubfolders.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_cbxSubfolders.Location = new System.Drawing.Point(16, 73);
            this.m_cbxSubfolders.Name = "m_cbxSubfolders";
            this.m_cbxSubfolders.Size = new System.Drawing.Size(86, 18);
            this.m_cbxSubfolders.TabIndex = 4;
            this.m_cbxSubfolders.Text = "*Subfolders";
            // 
            // m_FolderBrowserDialog
            // 
            this.m_FolderBrowserDialog.Description = "*Select a folder to backup";
            // 
            // m_btnBrowse
            // 
            this.m_btnBrowse.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.m_btnBrowse.Location = new System.Drawing.Point(287, 23);
            this.m_btnBrowse.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnBrowse.Name = "m_btnBrowse";
            this.m_btnBrowse.Size = new System.Drawing.Size(96, 23);
            this.m_btnBrowse.TabIndex = 2;
            this.m_btnBrowse.Text = "*Browse";
            this.m_btnBrowse.UseVisualStyleBackColor = false;
            this.m_btnBrowse.Click += new System.EventHandler(this.Browse_Click);
            // 
            // m_lvFileTypes
            // 
            this.m_lvFileTypes.CheckBoxes = true;
            this.m_lvFileTypes.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.m_lvFileTypes.Enabled = false;
            this.m_lvFileTypes.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            lvi3.StateImageIndex = 0;
            lvi4.StateImageIndex = 0;
            this.m_lvFileTypes.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            lvi3,
            lvi4});
            this.m_lvFileTypes.Location = new System.Drawing.Point(32, 153);
            this.m_lvFileTypes.MultiSelect = false;
            this.m_lvFileTypes.Name = "m_lvFileTypes";
            this.m_lvFileTypes.Size = new System.Drawing.Size(184, 104);
            this.m_lvFileTypes.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.m_lvFileTypes.TabIndex = 7;
            this.m_lvFileTypes.UseCompatibleStateImageBehavior = false;
            this.m_lvFileTypes.View = System.Windows.Forms.View.Details;
            this.m_lvFileTypes.SelectedIndexChanged += new System.EventHandler(this.FileTypes_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Width = 160;
            // 
            // DlgFileFolderCustomBackupFolder
            // 
            this.AcceptButton = this.m_btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.m_btnCancel;
            this.ClientSize = new System.Drawing.Size(392, 307);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgFileFolderCustomBackupFolder";
            this.Text = "*Backup This Folder";
            this.Load += new System.EventHandler(this.OnLoad);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DlgFileFolderCustomBackupFolder_FormClosing);
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion private intializeComponent

		
		#endregion //Windows Form Designer generated code
		
		#region public methods
		
		public DlgFileFolderCustomBackupFolder(VProConnection conn, VProObj.ImageJob ij, string sTitle)
		{
			m_Connection = conn;
            m_ImageJob = ij;

			// The controls must exist before ReadExtensionGroups and LoadStrings touch them.
			InitializeComponent();

            if (sTitle != null)
            {
                Text = sTitle;
            }
            else
            {
                Text = StringTable.GetString("UIM_TITLE_BACKUP_THIS_FOLDER");
            }

            try
			{
                // Replaces the designer's placeholder items with the protector's groups. If
                // reading the groups fails after the list was cleared, an error is shown and the
                // dialog still opens with an empty list.
                ReadExtensionGroups();
			}
			catch(Exception e)
			{
				Result ret = new Result("ERR_BACKUP_PROPERTIES");
				VProUtils.ShowErrorMessage(this.Handle, StringTable.GetString("TITLE_ERROR"),ret,e.Message, VProUtils.MessageFlags.Error);
			}

			LoadStrings();					
		}

		public override void LocalizeText()
		{

		}

		#region Helpers
		#endregion //Helpers


        #endregion // public methods

        #region private methods
        /// <summary>
        /// Fills the dialog strings.
        /// </summary>
        private void LoadStrings()
        {
            // Failures are swallowed, so any control not yet reached keeps its designer
            // placeholder text starting with an asterisk.
            try
            {
                m_lblBackupThisFolder.Text = StringTable.GetString("UIM_LABEL_FOLDER_TO_BACK_UP");
                m_rbAllFiles.Text = StringTable.GetString("UIM_BTN_ALL_FILES");
                m_rbSelectedFiles.Text = StringTable.GetString("UIM_BTN_SELECTED_FILES");
                m_btnOK.Text = StringTable.GetString("BUTTON_OK");
                m_btnCancel.Text = StringTable.GetString("BUTTON_CANCEL");
                m_btnBrowse.Text = StringTable.GetString("UIM_BUTTON_BROWSE");
                m_lblInclude.Text = StringTable.GetString("UIM_MSG_INCLUDE");
                m_cbxSubfolders.Text = StringTable.GetString("UIM_LABEL_SUBFOLDERS");
                m_FolderBrowserDialog.Description = StringTable.GetString("UIM_MSG_SELECT_FOLDER");

                // Stays empty until a group is selected; FileTypes_SelectedIndexChanged fills it.
                m_lExtensionsFor.Text = "";

                ButtonAligner ba = new ButtonAligner();
                ba.AddControl(m_btnOK);
                ba.AddControl(m_btnCancel);
                ba.Layout();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Validates the input and closes the dialog.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OK_Click(object sender, EventArgs e)
        {

            // Each failure path sets m_bCancelClose and returns. The OK button has
            // DialogResult.OK, so without that flag the form would close anyway.
            try
            {
                // The caller fixes a special folder, so only the file-type choice is checked for
                // it.
                if (!m_bSpecialFolder)
                {
                    if (m_tbFolderName.Text.Length == 0)
                    {
                        AlertDialog.Show(this, StringTable.GetString("ERR_NAME_REQUIRED"),
                            Text,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Stop);
                        m_bCancelClose = true;
                        m_tbFolderName.Focus();
                        return;
                    }
                    
                    try
                    {
                        // Writing through Folder puts the normalized path back into the text box,
                        // so the later checks and the caller both see it.
                        Folder = UIMainUtils.NormalizePath(Folder);
                        if (!ProtectorUtils.AreFolderCharactersValid(Folder, this.Text))
                        {
                            m_bCancelClose = true;
                            return;
                        }
                    }
                    catch
                    {
                        // User specified "\" or "\\foo" etc.
                        AlertDialog.Show(this, StringTable.Format("UIM_ERR_INVALID_PATH_SPECIFIED", Folder),
                            Text,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Stop);
                        m_bCancelClose = true;
                        return;
                    }
                    

                    // Browse_Click applies the same test when a folder is picked.
                    if (!ProtectorUtils.IsDriveFixed(m_Connection, Folder))
                    {
                        AlertDialog.Show(this, StringTable.Format("UIM_ERR_PATH_NOT_LOCAL", Folder),
                            Text,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Stop);
                        m_bCancelClose = true;
                        m_tbFolderName.Focus();
                        return;
                    }
                    // notify user about nonexistence of folder
                    // but she can decide to continue
                    try
                    {
                        // A missing folder is only a warning: Yes continues and No keeps the
                        // dialog open. Any exception from the check is ignored and the dialog goes
                        // on as if the folder existed.
                        if (!Directory.Exists(Folder))
                        {
                            if (AlertDialog.Show(this, StringTable.GetString("UIM_MSG_FOLDER_DOES_NOT_EXIST"),
                                Text,
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Warning) == DialogResult.No)
                            {
                                m_bCancelClose = true;
                                return;
                            }
                        }
                    }
                    catch
                    {
                    }
                }

                // Choosing Selected files with no group checked is rejected.
                if (m_rbSelectedFiles.Checked && m_lvFileTypes.CheckedItems.Count == 0)
                {
                    AlertDialog.Show(this, StringTable.GetString("UIM_ERR_SELECT_FILE_TYPE"),
                        Text,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Stop);
                    m_cbxSubfolders.Focus();
                    m_bCancelClose = true;
                    return;
                }
            }
            catch (Exception ex)
            {
                // An unexpected exception is reported and keeps the dialog open.
                Result ret = new Result("ERR_EDITING_IMAGEJOB");
                VProUtils.ShowErrorMessage(this.Handle, StringTable.GetString("TITLE_ERROR"), ret, ex.Message, VProUtils.MessageFlags.Error);
                m_bCancelClose = true;
                return;
            }
            this.Close();
        }

        private void Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        private void Browse_Click(object sender, EventArgs e)
        {
            try
            {
                // Seeds the browser with the typed path so it opens there.
                m_FolderBrowserDialog.SelectedPath = m_tbFolderName.Text;
                if (m_FolderBrowserDialog.ShowDialog(this) == DialogResult.OK)
                {
                    string sFolder = m_FolderBrowserDialog.SelectedPath;
                    // A picked folder that fails the check is reported, and the text box keeps its
                    // previous value.
                    if (!ProtectorUtils.IsDriveFixed(m_Connection, sFolder))
                    {
                        AlertDialog.Show(this, StringTable.Format("UIM_ERR_PATH_NOT_LOCAL", sFolder),
                            Text,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Stop);
                    }
                    else
                    {
                        m_tbFolderName.Text = m_FolderBrowserDialog.SelectedPath;
                    }
                }
            }
            catch (NotSupportedException)
            {
                // The user did not enter a folder name in the edit box.
                AlertDialog.Show(this, StringTable.GetString("UIM_ERR_MUST_ENTER_FOLDER"), 
                    Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Stop);
            }
        }
        /// <summary>
        /// Sets up the controls on the form.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLoad(object sender, EventArgs e)
        {

            // Applies only if the caller set SpecialFolder before the dialog loads.
            if (m_bSpecialFolder)
            {
                m_tbFolderName.ReadOnly = true;
                m_tbFolderName.TabStop = false;
                m_btnBrowse.Enabled = false;
                m_btnOK.Focus();
            }

            // Brings the list's enabled state in line with the radio buttons, including a state
            // set by SetCheckedExtensionGroups before load. Under All files it also clears any
            // checks.
            SelectedFiles_CheckedChanged(null, null);
        }

        /// <summary>
        /// Enables/disables the extension group checkbox list.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectedFiles_CheckedChanged(object sender, EventArgs e)
        {
            // Runs both when Selected files becomes checked and when it becomes unchecked, because
            // the radio raises CheckedChanged either way.
            bool bEnable = false;
            if (m_rbSelectedFiles.Checked)
                bEnable = true;
            else
            {
                // Clear the checkboxes when the selected files radio button is not selected.
                foreach (ListViewItem item in m_lvFileTypes.Items)
                    item.Checked = false;
            }
            m_lvFileTypes.Enabled = bEnable;
            m_lbExts.Enabled = bEnable;
        }

        /// <summary>
        /// Fills the file type list with the extension groups of the protector,
        /// keeping the checked state of groups that were already checked.
        /// </summary>
        private void ReadExtensionGroups()
        {
            // Remembers checked items by Id, because the old item objects are discarded. For
            // example, if the group with Id 3 was checked, the new item with Id 3 comes back
            // checked and the others come back unchecked.
            Hashtable htChecked = new Hashtable(m_lvFileTypes.CheckedItems.Count);
            foreach (DisplayExtensionGroup deg in m_lvFileTypes.CheckedItems)
                htChecked[deg.Id] = deg;

            m_lvFileTypes.Items.Clear();
            foreach (DisplayExtensionGroup deg in ProtectorUtils.GetExtensionGroups(m_Connection.Protector))
            {
                // A Hashtable indexer returns null for a missing key, so an unmatched id yields
                // false.
                deg.Checked = (htChecked[deg.Id] != null);
                m_lvFileTypes.Items.Add(deg);
            }
        }

        private void FileTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_lbExts.Items.Clear();
            m_lExtensionsFor.Text = "";

            // MultiSelect is off, so there is one selected item or none; with none, the label and
            // the extension list stay empty.
            if (m_lvFileTypes.SelectedItems.Count == 1)
            {
                // The as cast skips items that are not DisplayExtensionGroup, such as the
                // designer's placeholder items.
                DisplayExtensionGroup deg = m_lvFileTypes.SelectedItems[0] as DisplayExtensionGroup;
                if (deg != null)
                {
                    m_lExtensionsFor.Text = StringTable.Format("LABEL_EXTENSIONS_FOR_X", deg.Name);
                    string[] asExtentions = deg.Extensions;
                    // m_lbExts is sorted, so the extensions show in alphabetical order whatever
                    // order the group holds them in.
                    foreach (string s in asExtentions)
                        m_lbExts.Items.Add(s);
                }
            }
        }

        private void DlgFileFolderCustomBackupFolder_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Vetoes the close that follows a failed OK, then resets the flag so the next close,
            // such as Cancel, goes through.
            e.Cancel = m_bCancelClose;
            m_bCancelClose = false;
        }
        #endregion //private methods

	} // end class
} // namespace
