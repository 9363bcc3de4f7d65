/*
 * Edits a list of application file names in a dialog and, when OK is clicked, reports how the list
 * changed. The list-taking constructor fills the list box, and the text box, Browse, Add, Remove
 * and the Delete and Enter keys edit it; Add and Remove are enabled by the text-changed and
 * selection handlers. AddApplication strips any path, checks the extension and lowercases the name
 * before adding it. btnOK_Click compares the list box with the list passed in, fills
 * NewApplications and RemovedApplications, and swaps Applications for the list box contents, so
 * callers should read these properties after the dialog closes with OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Alvovio.Resources;
using Alvovio.UI.Forms;

namespace Alvovio.VPro.VProUI
{
    /// <summary>
    /// Summary description for DlgJobIncEventPrograms.
    /// </summary>
    public partial class DlgJobIncEventPrograms : BaseDialog
    {        
        /// <summary>
        /// Filled only by btnOK_Click with names in the list box but not in ApplicationsList, and
        /// the reverse, respectively.
        /// </summary>
        private List<string> addedApplications = new List<string>();
        private List<string> removedApplications = new List<string>();
        /// <summary>
        /// Holds the list passed to the constructor until btnOK_Click replaces it with a new list
        /// of the list box contents.
        /// </summary>
        private List<string> ApplicationsList = new List<string>();

        #region Public Propertyies

        public List<string> NewApplications
        {
            get { return addedApplications; }
        }


        public List<string> RemovedApplications
        {
            get { return removedApplications; }
        }

        public List<string> Applications
        {
            get { return ApplicationsList; }
        }
        #endregion

        public DlgJobIncEventPrograms()
        {
            InitializeComponent();
            this.UserInitialization();
        }
        public DlgJobIncEventPrograms(List<string> ApplicationsList)
        {
            // Stored before InitializeComponent, but the list box is only filled afterwards
            // because the control does not exist until then.
            this.ApplicationsList = ApplicationsList;
            InitializeComponent();
            this.UserInitialization();
            this.PopulateApplicationsListBox();
        }

        public override void LocalizeText()
        {
            this.lblApplication.Text = StringTable.GetString("LABEL_APPLICATION");
            this.btnBrowse.Text = StringTable.GetString("BTN_BROWSE");
            this.btnAdd.Text = StringTable.GetString("BUTTON_ADD");
            this.btnRemove.Text = StringTable.GetString("BUTTON_REMOVE");
            this.btnOK.Text = StringTable.GetString("BUTTON_OK");
            this.btnCancel.Text = StringTable.GetString("BUTTON_CANCEL");
            this.lblPgmList.Text = StringTable.GetString("MSG_APPS_TRIGGER_BACKUP");
            this.Text = StringTable.GetString("LABEL_JOB_EVENT_PROGRAMS");
            this.lbInfoText.Text = StringTable.GetString("LABEL_ABOUT_TRIGGER_APP");            
        }

        /// <summary>
        /// Add waits for typed text and Remove waits for a selection, so both start disabled.
        /// </summary>
        private void UserInitialization()
        {            
            this.btnAdd.Enabled = false;
            this.btnRemove.Enabled = false;
        }
        
        private void PopulateApplicationsListBox()
        {            
            foreach (string app in this.ApplicationsList)
            {
                this.lbxApplicationList.Items.Add(app);
            }
        }

        /// <summary>
        /// Add is enabled only for non-empty text not already in the list box. The check is exact
        /// and untrimmed, so "Notepad.exe" enables Add even when "notepad.exe" is listed;
        /// AddApplication then lowercases it and reports the duplicate.
        /// </summary>
        private void tbProgram_TextChanged(object sender, EventArgs e)
        {            
            if (this.tbApplication.Text.Length > 0)
            {
                if(!this.lbxApplicationList.Items.Contains(this.tbApplication.Text))
                { 
                    this.btnAdd.Enabled = true;
                }
                else
                {
                    this.btnAdd.Enabled = false;
                }
            }
            else
            {
                this.btnAdd.Enabled = false;
            }
        }

        /// <summary>
        /// Any selection change enables Remove, including one that clears the selection;
        /// RemoveApplication removes nothing when nothing is selected.
        /// </summary>
        private void lbxPgmList_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.btnRemove.Enabled = true;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            this.AddApplication();            
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            this.RemoveApplication();            
        }
        private void AddApplication()
        {
            // appName stays empty when the character check fails, which skips the extension checks
            // below.
            string appName = "";
            bool isAppValid = true;
            if (ProtectorUtils.AreFilenameCharactersValid(this.tbApplication.Text.Trim(), this.Text))
            {
                appName = this.tbApplication.Text.Trim();
            }
            else
            {
                this.tbApplication.Focus();
                isAppValid = false;
            }
            
            if(appName != "")
            {
                int fileNameSlashIndex = appName.LastIndexOf("\\");
                if (fileNameSlashIndex != -1)
                {
                    appName = appName.Substring(appName.LastIndexOf("\\") + 1);
                }
                // IndexOf(".") > 1 requires at least two characters before the first dot, so
                // "a.exe" is rejected while "my.tool.exe" passes and takes its extension "exe"
                // from the last dot.
                if (appName.IndexOf(".") > 1)
                {
                    string appExtn = appName.Substring(appName.LastIndexOf(".") + 1);
                    appExtn = appExtn.ToLower();
                    if (appExtn != "exe" && appExtn != "bat" && appExtn != "com")
                    {
                        AlertDialog.Show(StringTable.GetString("ERR_INVALID_APPLICATION"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.tbApplication.Focus();
                        isAppValid = false;
                    }
                }
                else
                {
                    AlertDialog.Show(StringTable.GetString("ERR_INVALID_APPLICATION"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.tbApplication.Focus();
                    isAppValid = false;
                }
            }
            // The text box is cleared and Add disabled whether or not the name was accepted.
            this.tbApplication.Text = "";
            this.btnAdd.Enabled = false;

            if (isAppValid)
            {
                // Names are stored lowercased, so the duplicate check ignores the case of the
                // typed text.
                appName = appName.ToLower();
                if (!this.lbxApplicationList.Items.Contains(appName)) 
                { 
                    this.lbxApplicationList.Items.Add(appName);
                    // Clearing the selection first leaves only the new entry selected in the
                    // multi-select list box.
                    this.lbxApplicationList.SelectedItem = null;
                    this.lbxApplicationList.SelectedItem = appName;
                    this.btnOK.Enabled = true;
                }
                else
                {
                    AlertDialog.Show(StringTable.Format("ERR_FILE_ALREADY_EXISTS",appName), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);                    
                }
            }
        }

        /// <summary>
        /// Each pass removes the first selected item, and the loop runs once per original item, so
        /// every selected item is removed. For example, with five items and indices 1 and 3
        /// selected, the first two passes remove both and the rest find nothing. Afterwards the
        /// last item is selected so Remove stays usable; an empty list sends focus back to the text
        /// box.
        /// </summary>
        private void RemoveApplication()
        {
            System.Windows.Forms.ListBox.SelectedIndexCollection selctedIndexCollections = this.lbxApplicationList.SelectedIndices;
            int itemCount = this.lbxApplicationList.Items.Count;
            for (int i = 0; i < itemCount; i++)
            {
                if (this.lbxApplicationList.SelectedItems.Count > 0)
                {
                    this.lbxApplicationList.Items.Remove(this.lbxApplicationList.SelectedItems[0]);
                }
                this.btnOK.Enabled = true;
            }
            if (this.lbxApplicationList.Items.Count > 0)
            {
                this.lbxApplicationList.SelectedIndex = this.lbxApplicationList.Items.Count - 1;
                this.btnRemove.Enabled = true;
            }
            else
            {
                this.tbApplication.Focus();                
                this.btnRemove.Enabled = false;
            }
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            // Only the file name after the last backslash is kept; setting the text fires
            // tbProgram_TextChanged, which decides whether Add is enabled.
            dlg.Filter = StringTable.GetString("BROWSE_APP_FILE_FILTER_NAME") + "| *.exe;*.com;";
            dlg.Title = StringTable.GetString("BROWSE_APP_OPEN_FILE_TITLE");
            DialogResult ctrlDlg = dlg.ShowDialog(this);
            if (ctrlDlg == DialogResult.OK)
            {
                this.tbApplication.Text = dlg.FileName;
                this.tbApplication.Text = this.tbApplication.Text.Substring(this.tbApplication.Text.LastIndexOf("\\")+1);
            }
        }

        private void lbxApplicationList_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                this.RemoveApplication();
            }
        }
               
        private void tbApplication_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter adds only while Add is enabled, so it passes the same emptiness and duplicate
            // checks as the button.
            if (e.KeyCode == Keys.Enter && this.btnAdd.Enabled)
            {
                this.AddApplication();
            }
        }

        /// <summary>
        /// For example, with an original list {a.exe, b.exe} and list box {b.exe, c.exe},
        /// NewApplications becomes {c.exe}, RemovedApplications {a.exe} and Applications {b.exe,
        /// c.exe}. The final assignment replaces the field rather than editing the list passed in.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            List<string> alAppList = new List<string>();
            for (int i = 0; i < this.lbxApplicationList.Items.Count; i++)
            {
                alAppList.Add(this.lbxApplicationList.Items[i].ToString());
                if (!ApplicationsList.Contains(this.lbxApplicationList.Items[i].ToString()))
                {
                    addedApplications.Add(this.lbxApplicationList.Items[i].ToString());
                }
            }
 
            for (int i = 0; i < ApplicationsList.Count; i++)
            {
                if (!this.lbxApplicationList.Items.Contains(ApplicationsList[i].ToString()))
                {
                    removedApplications.Add(ApplicationsList[i]);
                }
            }
            ApplicationsList = alAppList;
        }
    }
}
