/*
 * A dialog that finds computers in a directory context whose names match a filter and lets the
 * user pick some of them. The constructor fills the context box with the local machine's domain
 * from WMI, loads the localized text and installs a name-column sorter. A search passes the
 * context and a wildcarded filter to ActiveDirectoryConfig.Search, then checks each returned
 * entry's service principal names with IsAgentInstalled to fill the "agent available" and version
 * columns. Selecting rows enables OK, and OK copies the selected names into the list that
 * SelectedMachines returns. Column clicks keep the sort column and direction in two fields and
 * swap in a new CompareSearchResults.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Management;
using System.DirectoryServices;
using Alvovio.Resources;
using Alvovio.UI.Controls;
using Alvovio.UI.Forms;

namespace Alvovio.VPro.VProUI
{
    //****************************************************************************
    /// <summary>
    ///A generic multi computer search tool.
    /// </summary>
    //****************************************************************************
    public class DlgComputerBrowser : BaseDialog
    {
        /// <summary>
        /// Current sort column and direction. They persist between header clicks so a second click
        /// on the same column can reverse the order.
        /// </summary>
        private int				m_iCurrentSortColumn = 0;
        private bool            m_bCurrentSortAscending = true;
        /// <summary>
        /// Filled by btnSelect_Click with the name text of each selected row and handed out by
        /// SelectedMachines.
        /// </summary>
        private ArrayList		m_selectedMachines = new ArrayList();

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox tbNameFilter;
        private System.Windows.Forms.Label lblNameFilter;
        private System.Windows.Forms.TextBox tbContext;
        private System.Windows.Forms.Label lblContext;
        private System.Windows.Forms.Label lblResults;
        private Alvovio.UI.Controls.SymButton btnSearch;
        private System.Windows.Forms.ListView lvResults;
        private System.Windows.Forms.ColumnHeader chName;
        private System.Windows.Forms.ColumnHeader chAgentAvailable;
        private Alvovio.UI.Controls.SymButton btnSelect;
        private Alvovio.UI.Controls.SymButton btnCancel;
        private System.Windows.Forms.ToolTip ttToolTip;
        private System.Windows.Forms.ColumnHeader chAgentVersion;

        //****************************************************************************
        /// <summary>
        ///Constructor.
        /// </summary>
        //****************************************************************************
        public DlgComputerBrowser()
        {
            // Must run first, because the steps below write to tbContext, lvResults and the other
            // designer-created controls.
            InitializeComponent();

            // Hack: Need get the domain from the environment machine name since the
            // ActiveDirectory config can't do it...
            try
            {
                // Builds a WMI path to this machine's own Win32_ComputerSystem instance, keyed by
                // its name, and reads its Domain property as the default search context.
                ManagementPath path = new ManagementPath();
                path.Server = Environment.MachineName;
                path.NamespacePath = "root\\CIMV2";
                path.RelativePath = "Win32_ComputerSystem.Name='" + Environment.MachineName + "'";
                ManagementObject obj = new ManagementObject(path);
                tbContext.Text = obj["Domain"].ToString();
            }
            catch(Exception e)
            {
                // A failure only shows the message. tbContext keeps whatever the designer
                // resources put there, and construction continues.
                AlertDialog.Show(e.Message);
            }

            LoadStrings();

            // Initialize the sort to the first column
            lvResults.ListViewItemSorter = new CompareSearchResults(m_iCurrentSortColumn, m_bCurrentSortAscending);
        }

        //****************************************************************************
        ///<summary>
        /// Need subclasses to localize their text so that the UIMenus can have it's
        /// title and help button localized as well.
        /// </summary>
        //****************************************************************************
        public override void LocalizeText()
        {
        }

        //****************************************************************************
        /// <summary>
        ///Load the string from the resource set.
        /// </summary>
        //****************************************************************************
        private void LoadStrings()
        {
            // Replaces the designer resource text with strings looked up by key, including the
            // column headers and the two tooltips.
            this.Text = StringTable.GetString("TITLE_SELECT_MACHINES");
            lblContext.Text = StringTable.GetString("LABEL_CONTEXT");
            lblNameFilter.Text = StringTable.GetString("LABEL_NAME_FILTER");
            btnSearch.Text = StringTable.GetString("UIM_BUTTON_SEARCH");
            lblResults.Text = StringTable.GetString("LABEL_RESULTS");
            btnSelect.Text = StringTable.GetString("BUTTON_OK");
            btnCancel.Text = StringTable.GetString("BUTTON_CANCEL");

            chName.Text = StringTable.GetString("CH_COMPUTERBROWSER_NAME");
            chAgentAvailable.Text = StringTable.GetString("CH_COMPUTERBROWSER_AGENTAVAILABLE");
            chAgentVersion.Text = StringTable.GetString("COL_FEATURE_VERSION");

            ttToolTip.SetToolTip(this.tbContext, StringTable.GetString("TOOLTIP_CONTEXT"));
            ttToolTip.SetToolTip(this.tbNameFilter, StringTable.GetString("TOOLTIP_FILTER"));
        }

        //****************************************************************************
        /// <summary>
        ///Called when the search button is clicked.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event args</param>
        //****************************************************************************
        private void btnSearch_Click(object sender, System.EventArgs e)
        {
            // Clears old results and disables both buttons while the search runs. btnSelect comes
            // back only through a later selection change.
            lvResults.Items.Clear();
            btnSearch.Enabled = false;
            btnSelect.Enabled = false;
            ArrayList alResult = null;
            ArrayList props = null;
            bool bIsAgentInstalled = false;
            Cursor.Current = Cursors.WaitCursor;
            bool iSearchReturn = false;

            try
            {
                alResult = new ArrayList();
                props = null;
                ActiveDirectoryConfig adConfig = new ActiveDirectoryConfig();
                string name = tbNameFilter.Text;
                string star = "*";
                // Filter normalization: an empty box becomes "*", and text without any "*" is
                // wrapped, so "srv" becomes "*srv*". Text that already holds a "*", such as
                // "srv*", is passed unchanged.
                if (name == "")
                {
                    name = star;
                }
                if (name.IndexOf(star) == -1)
                {
                    name = star + name + star;
                }

                // The context text is passed as typed. A false return or an exception leaves the
                // list empty, and an exception also shows a localized error.
                iSearchReturn = adConfig.Search(tbContext.Text, null, null, null, name, ref alResult, ref props);
            }
            catch (Exception)
            {
                AlertDialog.Show(StringTable.GetString("ERR_MSG_SELECT_MACHINES"), this.Text);
                iSearchReturn = false;
            }

            // Add the results to the list view
            if (iSearchReturn && alResult != null)
            {
                // Each result is cast to DirectoryEntry. The first value of its "name" property
                // becomes the row text, which is what btnSelect_Click later collects.
                foreach (DirectoryEntry entry in alResult)
                {
                    // Setup the SPN's
                    bIsAgentInstalled = false;
                    ListViewItem item = new ListViewItem((string)entry.Properties["name"][0], 0);
                    string sYes = StringTable.GetString("MSG_YES");
                    string sNo = StringTable.GetString("MSG_NO");
                    string sAgentVersion = String.Empty;

                    // Stops at the first SPN that reports an agent. IsAgentInstalled resets
                    // sAgentVersion on every call, so the version shown comes only from that
                    // matching SPN. An entry with no SPN values stays "No".
                    foreach (string sSPN in entry.Properties["serviceprincipalname"])
                    {
                        bIsAgentInstalled = IsAgentInstalled(sSPN, ref sAgentVersion);
                        if (bIsAgentInstalled)
                        {
                            break;
                        }
                    }

                    // Every row gets exactly two subitems, so all rows have three columns.
                    // CompareSearchResults relies on this when it indexes any column.
                    if (bIsAgentInstalled)
                    {
                        item.SubItems.Add(sYes);
                        item.SubItems.Add(sAgentVersion);
                    }
                    else
                    {
                        item.SubItems.Add(sNo);
                        item.SubItems.Add(String.Empty);
                    }

                    lvResults.Items.Add(item);
                }
            }

            // Restores the cursor and re-enables the search button whether or not the search
            // succeeded.
            Cursor.Current = Cursors.Default;
            btnSearch.Enabled = true;

            // With results, Enter confirms the selection and focus moves to the list, which fires
            // lvResults_Enter. With no results, Enter runs the search again.
            if (lvResults.Items.Count > 0)
            {
                this.AcceptButton = btnSelect;
                lvResults.Focus();
            }
            else
            {
                this.AcceptButton = this.btnSearch;
            }
        }

        /// <summary>
        /// Tests one SPN against the current agent's prefix first, then against three earlier agent
        /// names in a fixed order, and stops at the first match.
        /// </summary>
        private bool IsAgentInstalled(string spn, ref string sAgentVersion)
        {
            bool bInstalled = false;
            sAgentVersion = String.Empty;

            if (spn.StartsWith(VProConsts.AGENT_SERVICE_PRINCIPAL_NAME))
            {
                bInstalled = true;
                // The version is the text after the prefix up to the first slash, trimmed. For a
                // prefix of length 10 with the slash at index 15, Substring(10, 5) is taken. An
                // SPN equal to the prefix counts as installed with an empty version.
                if (spn.Length > VProConsts.AGENT_SERVICE_PRINCIPAL_NAME.Length)
                {
                    int agentBeginIndex = VProConsts.AGENT_SERVICE_PRINCIPAL_NAME.Length;
                    int agentVersionLength = (spn.IndexOf(@"/") - agentBeginIndex);
                    sAgentVersion = spn.Substring(agentBeginIndex, agentVersionLength).Trim();
                }
            }
            else if (IsPreviousAgentInstalled(spn, VProConsts.AGENT_NAME_BESR, ref sAgentVersion))
            {
                bInstalled = true;
            }
            else if (IsPreviousAgentInstalled(spn, VProConsts.AGENT_NAME_LSR, ref sAgentVersion))
            {
                bInstalled = true;
            }
            else if (IsPreviousAgentInstalled(spn, VProConsts.AGENT_NAME_V2I, ref sAgentVersion))
            {
                bInstalled = true;
            }

            return bInstalled;
        }

        /// <summary>
        /// Matches the agent name anywhere in the SPN. On a match, the "version" is everything
        /// before the first slash, so "X/host" yields "X". On no match, sAgentVersion is left
        /// empty.
        /// </summary>
        private bool IsPreviousAgentInstalled(string spn, string agentName, ref string sAgentVersion)
        {
            sAgentVersion = String.Empty;
            if (spn.Contains(agentName))
            {
                int iSlashIndex = spn.IndexOf(@"/");
                sAgentVersion = spn.Substring(0, iSlashIndex);
                return true;
            }
            return false;
        }

        //****************************************************************************
        /// <summary>
        ///When this control gets the focus, select something so the select button isn't
        ///disabled.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event args</param>
        //****************************************************************************
        private void lvResults_Enter(object sender, System.EventArgs e)
        {
            // Selecting the first row on entry fires SelectedIndexChanged, which enables
            // btnSelect, so Enter or OK works without a click first.
            if (lvResults.Items.Count > 0 &&
                lvResults.SelectedItems.Count == 0)
            {
                lvResults.Items[0].Selected = true;
            }
        }

        //****************************************************************************
        /// <summary>
        ///Enable, disable the select button.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event args</param>
        //****************************************************************************
        private void lvResults_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Keeps OK usable only while at least one row is selected.
            if (lvResults.SelectedItems.Count > 0)
            {
                btnSelect.Enabled = true;
            }
            else
            {
                btnSelect.Enabled = false;
            }
        }

        //****************************************************************************
        /// <summary>
        ///Called when the select button is clicked.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event args</param>
        //****************************************************************************
        private void btnSelect_Click(object sender, System.EventArgs e)
        {
            // Copies item.Text, the name column, of each selected row. The button's DialogResult
            // of OK then closes the dialog.
            foreach (ListViewItem item in lvResults.SelectedItems)
            {
                m_selectedMachines.Add(item.Text);
            }
        }

        //****************************************************************************
        /// <summary>
        ///Get the selected machines name.
        /// </summary>
        //****************************************************************************
        public ArrayList SelectedMachines
        {
            get { return m_selectedMachines; }
        }

        //****************************************************************************
        /// <summary>
        ///Get/Set whether the list control is to allow multiselect.
        /// </summary>
        //****************************************************************************
        [Description("Whether to allow multi-select in the results list.")]
        public bool AllowMultiSelect
        {
            // The designer sets this to false, so callers must set it to allow picking several
            // machines.
            get
            {
                return lvResults.MultiSelect;
            }
            set
            {
                lvResults.MultiSelect = value;
            }
        }
        //****************************************************************************
        /// <summary>
        ///Called when a Column is clicked on in the list view; sorts list by columns.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event args</param>
        //****************************************************************************
        private void Results_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            int iColumnClicked = e.Column;

            // The same column flips the direction. A new column starts ascending.
            if (iColumnClicked == m_iCurrentSortColumn)
            {
                //just toggle if we clicked on the current sort column
                m_bCurrentSortAscending = !m_bCurrentSortAscending;
            }
            else
            {
                //when we click on a new column to sort, always start with ascending
                m_bCurrentSortAscending = true;
            }

            m_iCurrentSortColumn = iColumnClicked;
            // Assigning a new sorter makes the ListView re-sort its items with the new column and
            // direction.
            lvResults.ListViewItemSorter = new CompareSearchResults(iColumnClicked, m_bCurrentSortAscending);
        }

        //****************************************************************************
        /// <summary>
        ///Clean up any resources being used.
        /// </summary>
        //****************************************************************************
        protected override void Dispose(bool disposing)
        {
            // Only managed components, such as the tooltip held in the container, are released
            // here. The base class finishes the rest.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        //****************************************************************************
        /// <summary>
        ///Required method for Designer support - do not modify
        ///the contents of this method with the code editor.
        /// </summary>
        //****************************************************************************
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgComputerBrowser));
            this.lblContext = new System.Windows.Forms.Label();
            this.tbContext = new System.Windows.Forms.TextBox();
            this.lblNameFilter = new System.Windows.Forms.Label();
            this.tbNameFilter = new System.Windows.Forms.TextBox();
            this.btnSearch = new Alvovio.UI.Controls.SymButton();
            this.lblResults = new System.Windows.Forms.Label();
            this.lvResults = new System.Windows.Forms.ListView();
            this.chName = new System.Windows.Forms.ColumnHeader();
            this.chAgentAvailable = new System.Windows.Forms.ColumnHeader();
            this.chAgentVersion = new System.Windows.Forms.ColumnHeader();
            this.btnSelect = new Alvovio.UI.Controls.SymButton();
            this.btnCancel = new Alvovio.UI.Controls.SymButton();
            this.ttToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.SuspendLayout();
            //
            // BaseButtonBar
            //
            this.BaseButtonBar.Controls.Add(this.btnSelect);
            this.BaseButtonBar.Controls.Add(this.btnCancel);
            resources.ApplyResources(this.BaseButtonBar, "BaseButtonBar");
            //
            // ContentArea
            //
            this.ContentArea.Controls.Add(this.lvResults);
            this.ContentArea.Controls.Add(this.lblResults);
            this.ContentArea.Controls.Add(this.btnSearch);
            this.ContentArea.Controls.Add(this.tbNameFilter);
            this.ContentArea.Controls.Add(this.lblNameFilter);
            this.ContentArea.Controls.Add(this.tbContext);
            this.ContentArea.Controls.Add(this.lblContext);
            resources.ApplyResources(this.ContentArea, "ContentArea");
            //
            // lblContext
            //
            resources.ApplyResources(this.lblContext, "lblContext");
            this.lblContext.Name = "lblContext";
            //
            // tbContext
            //
            resources.ApplyResources(this.tbContext, "tbContext");
            this.tbContext.Name = "tbContext";
            //
            // lblNameFilter
            //
            resources.ApplyResources(this.lblNameFilter, "lblNameFilter");
            this.lblNameFilter.Name = "lblNameFilter";
            //
            // tbNameFilter
            //
            resources.ApplyResources(this.tbNameFilter, "tbNameFilter");
            this.tbNameFilter.Name = "tbNameFilter";
            //
            // btnSearch
            //
            resources.ApplyResources(this.btnSearch, "btnSearch");
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.UseVisualStyleBackColor = false;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            //
            // lblResults
            //
            resources.ApplyResources(this.lblResults, "lblResults");
            this.lblResults.Name = "lblResults";
            //
            // lvResults
            //
            resources.ApplyResources(this.lvResults, "lvResults");
            this.lvResults.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chName,
            this.chAgentAvailable,
            this.chAgentVersion});
            this.lvResults.FullRowSelect = true;
            this.lvResults.GridLines = true;
            this.lvResults.MultiSelect = false;
            this.lvResults.Name = "lvResults";
            this.lvResults.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvResults.UseCompatibleStateImageBehavior = false;
            this.lvResults.View = System.Windows.Forms.View.Details;
            this.lvResults.SelectedIndexChanged += new System.EventHandler(this.lvResults_SelectedIndexChanged);
            this.lvResults.Enter += new System.EventHandler(this.lvResults_Enter);
            this.lvResults.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.Results_ColumnClick);
            //
            // chName
            //
            resources.ApplyResources(this.chName, "chName");
            //
            // chAgentAvailable
            //
            resources.ApplyResources(this.chAgentAvailable, "chAgentAvailable");
            //
            // chAgentVersion
            //
            resources.ApplyResources(this.chAgentVersion, "chAgentVersion");
            //
            // btnSelect
            //
            resources.ApplyResources(this.btnSelect, "btnSelect");
            this.BaseButtonBar.SetAutoResize508Button(this.btnSelect, true);
            this.btnSelect.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.UseVisualStyleBackColor = false;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            //
            // btnCancel
            //
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.BaseButtonBar.SetAutoResize508Button(this.btnCancel, true);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            //
            // ttToolTip
            //
            this.ttToolTip.ShowAlways = true;
            //
            // DlgComputerBrowser
            //
            this.AcceptButton = this.btnSearch;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnCancel;
            resources.ApplyResources(this, "$this");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgComputerBrowser";
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }

    //****************************************************************************
    /// <summary>
    /// This class is an implementation of the 'IComparer' interface.
    ///  This is the comparer for the search result listview
    /// </summary>
    //****************************************************************************
    class CompareSearchResults : IComparer
    {
        /// <summary>
        /// Index into each item's SubItems. It must be below the subitem count, which is three for
        /// the rows this dialog builds.
        /// </summary>
        public int Column;
        public bool Ascending;

        //****************************************************************************
        ///<summary>
        /// Constructor.
        /// </summary>
        //****************************************************************************
        public CompareSearchResults(int nColumn, bool bAscending)
        {
            Column = nColumn;
            Ascending = bAscending;
        }

        //****************************************************************************
        ///<summary>
        /// Implements the 'IComparer.Compare' method.
        /// </summary>
        //****************************************************************************
        int  IComparer.Compare(object x, object  y)
        {
            // Check for a null value
            if (x == null)
                return -1;

            // A null x sorts first even when y is also null. A null y sorts last.
            if (y == null)
                return 1;

            // Get the items
            int				iCompareResult = 0;
            // Both arguments are expected to be ListViewItem, since the ListView only passes its
            // own items to this comparer.
            ListViewItem	item1 = x as ListViewItem;
            ListViewItem	item2 = y as ListViewItem;

            // Compares the column's display text with String.CompareTo, a culture-sensitive string
            // comparison. The version column is therefore ordered as text, not as numbers.
            string	sdCompareValue1 = item1.SubItems[Column].Text;
            string	sdCompareValue2 = item2.SubItems[Column].Text;

            iCompareResult = sdCompareValue1.CompareTo(sdCompareValue2);

            //alphabetize by name if field is equal
            if ((iCompareResult == 0) && (Column == 1))
            {
                // Ties on the agent-available column (1) are broken by name, so two "Yes" rows
                // appear in name order. The tie-break runs before the direction flip, so
                // descending also reverses the names.
                sdCompareValue1 = item1.SubItems[0].Text;
                sdCompareValue2 = item2.SubItems[0].Text;
                
                iCompareResult = sdCompareValue1.CompareTo(sdCompareValue2);
            }            

            // Negates the whole result, including the name tie-break, to give descending order.
            if (!Ascending)
                iCompareResult *= -1;

            return iCompareResult;
        }
    }
}
