/*
 * Shows one row per source volume, pairing its display text with an image filename, and lets the
 * user edit the names through a separate rename dialog opened by the button or by double-click.
 * The constructor stores the caller's name array, volumes, folder, image job and connection. The
 * Load handler fills the list from these and reads the two checkbox settings. On OK every trimmed
 * name must have valid characters, be unique regardless of case and fit the path limits. Only then
 * are the names written back into the caller's array and the checkbox states into the image job.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

using Alvovio.UI;
using Alvovio.UI.Forms;
using Alvovio.UI.Controls;
using Alvovio.Resources;

namespace Alvovio.VPro.VProUI 
{
	/// <summary>
	/// Lets the user rename the image file of each source volume.
	/// </summary>
	public class DlgFileSpecNames : BaseDialog
	{
		private System.ComponentModel.IContainer components;
		private SymButton btnOk;
		private SymButton btnCancel;
		protected SymButton m_btnRename;
		protected System.Windows.Forms.ListView m_listItems;
		protected System.Windows.Forms.ColumnHeader m_colFile;
        protected System.Windows.Forms.ColumnHeader m_colVolume;
        private CheckBox m_chkbxCreateFolder;
        private CheckBox m_chkbxComputerName;
        /// <summary>
        /// Indexed in parallel with m_saOriginalNames, so the name array must be at least as long
        /// as this one.
        /// </summary>
        protected VProObj.Volume[] m_aVolumes;
        /// <summary>
        /// Holds the caller's own array reference, so Ok_Click overwrites its entries in place and
        /// the caller sees the edited names after the dialog closes.
        /// </summary>
        protected string[] m_saOriginalNames;
        /// <summary>
        /// Used only for the path-length checks in Ok_Click; it must not be null there.
        /// </summary>
        protected string m_sFolder;
        private VProObj.ImageJob m_ImageJob;
        protected VProConnection m_Connection;
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.btnOk = new Alvovio.UI.Controls.SymButton();
            this.btnCancel = new Alvovio.UI.Controls.SymButton();
            this.m_btnRename = new Alvovio.UI.Controls.SymButton();
            this.m_listItems = new System.Windows.Forms.ListView();
            this.m_colVolume = new System.Windows.Forms.ColumnHeader();
            this.m_colFile = new System.Windows.Forms.ColumnHeader();
            this.m_chkbxCreateFolder = new System.Windows.Forms.CheckBox();
            this.m_chkbxComputerName = new System.Windows.Forms.CheckBox();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.btnOk);
            this.BaseButtonBar.Controls.Add(this.btnCancel);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 182);
            this.BaseButtonBar.Size = new System.Drawing.Size(495, 40);
            this.BaseButtonBar.TabIndex = 0;
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_chkbxCreateFolder);
            this.ContentArea.Controls.Add(this.m_chkbxComputerName);
            this.ContentArea.Controls.Add(this.m_btnRename);
            this.ContentArea.Controls.Add(this.m_listItems);
            this.ContentArea.Size = new System.Drawing.Size(495, 182);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.btnOk, true);
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(332, 10);
            this.btnOk.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "*&OK";
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Click += new System.EventHandler(this.Ok_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.btnCancel, true);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(414, 10);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "*&Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // m_btnRename
            // 
            this.m_btnRename.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnRename.Location = new System.Drawing.Point(388, 14);
            this.m_btnRename.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnRename.Name = "m_btnRename";
            this.m_btnRename.Size = new System.Drawing.Size(96, 23);
            this.m_btnRename.TabIndex = 1;
            this.m_btnRename.Text = "*Rename";
            this.m_btnRename.UseVisualStyleBackColor = false;
            this.m_btnRename.Click += new System.EventHandler(this.btnRename_Click);
            // 
            // m_listItems
            // 
            this.m_listItems.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_listItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_colVolume,
            this.m_colFile});
            this.m_listItems.FullRowSelect = true;
            this.m_listItems.GridLines = true;
            this.m_listItems.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.m_listItems.HideSelection = false;
            this.m_listItems.Location = new System.Drawing.Point(7, 14);
            this.m_listItems.MultiSelect = false;
            this.m_listItems.Name = "m_listItems";
            this.m_listItems.Size = new System.Drawing.Size(374, 100);
            this.m_listItems.TabIndex = 0;
            this.m_listItems.UseCompatibleStateImageBehavior = false;
            this.m_listItems.View = System.Windows.Forms.View.Details;
            this.m_listItems.DoubleClick += new System.EventHandler(this.listItems_DoubleClick);
            // 
            // m_colVolume
            // 
            this.m_colVolume.Text = "*Source Drive";
            this.m_colVolume.Width = 131;
            // 
            // m_colFile
            // 
            this.m_colFile.Text = "*Filename";
            this.m_colFile.Width = 210;
            // 
            // m_chkbxCreateFolder
            // 
            this.m_chkbxCreateFolder.AutoSize = true;
            this.m_chkbxCreateFolder.Checked = true;
            this.m_chkbxCreateFolder.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_chkbxCreateFolder.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_chkbxCreateFolder.Location = new System.Drawing.Point(7, 154);
            this.m_chkbxCreateFolder.Name = "m_chkbxCreateFolder";
            this.m_chkbxCreateFolder.Size = new System.Drawing.Size(193, 18);
            this.m_chkbxCreateFolder.TabIndex = 3;
            this.m_chkbxCreateFolder.Text = "*Save backups to a unique folder.";
            // 
            // m_chkbxComputerName
            // 
            this.m_chkbxComputerName.AutoSize = true;
            this.m_chkbxComputerName.Checked = true;
            this.m_chkbxComputerName.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_chkbxComputerName.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_chkbxComputerName.Location = new System.Drawing.Point(7, 126);
            this.m_chkbxComputerName.Name = "m_chkbxComputerName";
            this.m_chkbxComputerName.Size = new System.Drawing.Size(219, 18);
            this.m_chkbxComputerName.TabIndex = 2;
            this.m_chkbxComputerName.Text = "*Add computer name to image filename.";
            // 
            // DlgFileSpecNames
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(495, 222);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgFileSpecNames";
            this.Text = "*File Spec Names";
            this.Load += new System.EventHandler(this.DlgFileSpecNames_Load);
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public DlgFileSpecNames(string[] saFileSpecList, VProObj.Volume[] aVolumes, string sFolder, VProObj.ImageJob ij, VProConnection vProConn)
        {
            // The fields are stored before the controls exist; the Load handler reads them later,
            // when the dialog is shown.
            m_saOriginalNames = saFileSpecList;
            m_aVolumes = aVolumes;
            m_sFolder = sFolder;
            m_ImageJob = ij;
            m_Connection = vProConn;

            InitializeComponent();
            // Must follow InitializeComponent, because it replaces the designer's placeholder
            // texts on controls created there.
            LoadStrings();
        }

        /// <summary>
        /// Localizes Text for buttons.
        /// </summary>
        public override void LocalizeText()
        {
        }
        /// <summary>
        /// Setup text.
        /// </summary>
        private void LoadStrings()
        {
            // LocalizeText is empty, so every control text is set here.
            Text = StringTable.GetString("TITLE_RENAME_RECOVERY_POINTS");
            m_colVolume.Text = StringTable.GetString("LABEL_COPYVOLUME_SOURCE_TITLE");

            m_colFile.Text = StringTable.GetString("COL_IMAGEJOBFOLDERSEDITOR_FILE");
            m_btnRename.Text = StringTable.GetString("BTN_IMAGEJOBFOLDERSEDITOR_RENAME");
            m_chkbxComputerName.Text = StringTable.GetString("LABEL_ADD_COMPUTER_NAME");
            m_chkbxCreateFolder.Text = StringTable.GetString("LABEL_CREATE_UNIQUE_FOLDER");

            btnOk.Text = StringTable.GetString("BUTTON_OK");
            btnCancel.Text = StringTable.GetString("BUTTON_CANCEL");
        }
        /// <summary>
        /// Process load event.
        /// </summary>
		private void DlgFileSpecNames_Load(object sender, System.EventArgs e)
        {

            try{
                m_listItems.Items.Clear();
                // Now add the items to the list view
                string  sOriginalName = null;
                string  sColVolumeText = null;
                ListViewItem oLVI = null;

                // Rows are added in volume order. A name array shorter than the volume array
                // throws, and the outer catch reports it.
                for(int i=0; i<m_aVolumes.Length; i++)
                {
                    sOriginalName = m_saOriginalNames[i];
                    sColVolumeText = VProUtils.GetVolumeDisplayText(m_aVolumes[i]);

                    oLVI = new ListViewItem();

                    // The volume text goes to subitem 0, which is the item's own text. The name
                    // goes to subitem 1, the column that Ok_Click reads back.
                    oLVI.SubItems.Insert(0, new ListViewItem.ListViewSubItem(oLVI, sColVolumeText));
                    oLVI.SubItems.Insert(1, new ListViewItem.ListViewSubItem(oLVI, sOriginalName));

                    m_listItems.Items.Add(oLVI);
                }

                //Check to see if we need to select an item
                if(m_listItems.Items.Count > 0 && m_listItems.SelectedItems.Count == 0)
                {
                    m_listItems.Items[0].Selected = true;
                    m_listItems.Items[0].Focused = true;
                }

                try
                {
                    // If the protector does not implement this interface the cast yields null, the
                    // property read throws, and the inner catch disables the folder option.
                    VProAuto.IProtectorAuto5 objProtector = m_Connection.Protector as VProAuto.IProtectorAuto5;
                    // This protector value is only a default; the image job's values below
                    // override it when the job implements IImageJob5.
                    m_chkbxCreateFolder.Checked = objProtector.CreateMachineSpecificFolder;

                    VProObj.IImageJob5 objImageJob = m_ImageJob as VProObj.IImageJob5;
                    
                    if(objImageJob != null)
                    {
                        m_chkbxComputerName.Checked = objImageJob.PrependMachineName;
                        m_chkbxCreateFolder.Checked = objImageJob.CreateMachineSpecificFolder;
                    }
                }
                catch
                {
                    // When either setting can't be read, the folder option is forced off and
                    // locked.
                    m_chkbxCreateFolder.Checked = false;
                    m_chkbxCreateFolder.Enabled = false;
                }
            }
            catch(Exception ex)
            {
                // The dialog stays open with whatever rows were added before the failure.
                VProUI.Result r = new VProUI.Result("ERR_GENERIC");
                VProUtils.ShowErrorMessage(Handle, Text, r, ex.Message, VProUtils.MessageFlags.Error);

                return;
            }
		}

        /// <summary>
        /// Process click event.
        /// </summary>
		private void Ok_Click(object sender, System.EventArgs e)
		{
            try
            {
                String sNewFileSpecName;
                ListViewItem oListViewItem;
        
                // check for valid input
                IEnumerator oEnumerator = this.m_listItems.Items.GetEnumerator();
                while (oEnumerator.MoveNext())
                {
                    oListViewItem = (ListViewItem)oEnumerator.Current;
                  
                    // A filename must be specified.
                    sNewFileSpecName = oListViewItem.SubItems[1].Text.Trim();
					// On failure the row is selected, and DialogResult is reset so the OK button's
					// own DialogResult does not close the form.
					if(!ProtectorUtils.AreFilenameCharactersValid(sNewFileSpecName, this.Text))
					{
                        //Select the invalid item
                        oListViewItem.Selected = true;
                        oListViewItem.Focused = true;

                        DialogResult = System.Windows.Forms.DialogResult.None;
						return;
					}

                    // Scan the entire list to check for dups
                    foreach (ListViewItem listViewTarget in this.m_listItems.Items)
					{
						// Rows are compared by reference, so a row is never reported as a
						// duplicate of itself.
						if (oListViewItem == listViewTarget)
						{
							// we don't care that we are comparing ourself with ourself.
						}
						else if (sNewFileSpecName.ToLower() == listViewTarget.SubItems[1].Text.Trim().ToLower() )
						{
							AlertDialog.Show( StringTable.GetString("ERR_UNIQUE_FILENAMES"), this.Text,MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            listViewTarget.Selected = true;
                            listViewTarget.Focused = true;

                            DialogResult = System.Windows.Forms.DialogResult.None;
							return;
						}
					}

					//check to make sure that the new path won't goto long
					
					int iFolderLength = m_sFolder.Length+1; //We add a backslash after it
					// Example: a 200-character folder gives a folder length of 201, under the 220
					// limit; a 40-character name gives 40+201+13 = 254, which passes, while a
					// 50-character name gives 264 and fails the 260 limit.
					int iPathLength = sNewFileSpecName.Length + m_sFolder.Length+1 + 13; //We add a backslash between the folder and name, and it will append the extension
					
                    if(iPathLength > 260 || iFolderLength > 220)
                    {
                        AlertDialog.Show(StringTable.Format("ERR_PATH_TOO_LONG", 220), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        DialogResult = System.Windows.Forms.DialogResult.None;

                        return;
                    }
                }

                // Names are copied back by position; this depends on the rows still being in
                // volume order, as the Load handler added them.
                int iFileSpecCounter = 0;
                // Save our checked item, to our array and to our ImageJob
                foreach (ListViewItem listViewTarget in this.m_listItems.Items)
				{
                    m_saOriginalNames[iFileSpecCounter] = listViewTarget.SubItems[1].Text.Trim();
                    
                    iFileSpecCounter++;
                }

                // A job without IImageJob5 ignores both checkboxes.
                VProObj.IImageJob5 objImageJob = m_ImageJob as VProObj.IImageJob5;

                if(objImageJob != null)
                {
                    objImageJob.PrependMachineName = m_chkbxComputerName.Checked;
                    objImageJob.CreateMachineSpecificFolder = m_chkbxCreateFolder.Checked;
                }
            }
            catch (Exception ex)
            {
                VProUI.Result r = new VProUI.Result("ERR_GENERIC");
                VProUtils.ShowErrorMessage(Handle, Text, r, ex.Message, VProUtils.MessageFlags.Error);
            }

            DialogResult = System.Windows.Forms.DialogResult.OK;
		}

        /// <summary>
        /// Process cancel event
        /// </summary>
		private void Cancel_Click(object sender, System.EventArgs e)
		{
			// Only Ok_Click writes the caller's array, so cancelling leaves the original names
			// unchanged.
			Close();
		}

        /// <summary>
        /// Process rename btn.
        /// </summary>
        private void btnRename_Click(object sender, System.EventArgs e)
        {

            ListViewItem oLVI  = null;

            // Falls back to the first row when nothing is selected.
            if (this.m_listItems.SelectedItems.Count > 0)
            {
                oLVI = this.m_listItems.SelectedItems[0];
            }
            else
            {
                oLVI = this.m_listItems.Items[0];
            }

            // Allow user to rename the file spec list
            DlgFileSpecRename frmRename = new DlgFileSpecRename(oLVI);
            frmRename.ShowDialog(this);
        }


        /// <summary>
        /// Process listview double click. This has the same action as the rename btn
        /// </summary>
		private void listItems_DoubleClick(object sender, System.EventArgs e)
		{
			// Double-click acts on the selected row, just as the button does.
			btnRename_Click(sender, e);
		}
	}
}
