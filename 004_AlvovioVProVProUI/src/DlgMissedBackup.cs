/*
 * Shows missed scheduled backups as a checkable list and lets the user run the checked ones. The
 * constructor builds the form, loads localized text and icons, then hands the list view to a
 * JobList, which fills it from the selected job items under a wait cursor. Back Up Now is enabled
 * only while at least one item is checked. Clicking it asks JobList to run the missed backups, and
 * the dialog closes with OK once the list is empty.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using System.Windows.Forms;

using Alvovio.Resources;
using Alvovio.UI.Controls;
using Alvovio.UI.Forms;
using Alvovio.VPro.VProUI.Properties;

namespace Alvovio.VPro.VProUI
{
    /// <summary>
    /// Implements the dialog to run missed scheduled backups.
    /// </summary>
    public class DlgMissedBackup : VProDialog
    {
        /// <summary>
        /// Fills m_JobsListView and runs the backups; it is created after InitializeComponent so
        /// the list view already exists.
        /// </summary>
        JobList m_JobList;

        // Store the sortorder of the list view items for each column;
        // column index corresponds to array index.
        bool[] SortOtherAscending;

        private System.ComponentModel.IContainer components;
        private ListView m_JobsListView;
        private ColumnHeader NameHeader;
        private ColumnHeader ContentsHeader;
        private ColumnHeader LastBackupHeader;
        private Label m_lDescription;
        private ColumnHeader NextScheduledBackupHeader;
        private ImageList ButtonBarImageList;
        private SymButton m_BackUpNowButton;
        private SymButton MyCancelButton;

        public DlgMissedBackup(VProConnection vProConn,
            ArrayList alSelectedJobItems)
            : base(vProConn)
        {
            InitializeComponent();
            LoadStrings();
            LoadGraphics();

            m_JobList = new JobList(this, vProConn, m_JobsListView);
            // Holds one flag per column, each set to true; nothing in this class changes them.
            SortOtherAscending = new bool[m_JobsListView.Columns.Count];
            for (int i = 0; i < m_JobsListView.Columns.Count; i++)
            {
                SortOtherAscending[i] = true;
            }

            // Sorts items by the first column in ascending order through OtherJobItemComparer.
            m_JobsListView.ListViewItemSorter = new OtherJobItemComparer(0, true);

            // The wait cursor covers only the time JobList spends filling the list.
            base.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            m_JobList.AddItemsToMissedBackupLists(alSelectedJobItems);
            base.Cursor = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Text is loaded once by LoadStrings in the constructor, so this override does nothing.
        /// </summary>
        public override void LocalizeText()
        {
        }

        private void LoadStrings()
        {
            this.Text = StringTable.GetString("UIM_TITLE_RUN_MISSEDBACKUP");

            m_lDescription.Text = StringTable.GetString("UIM_MSG_MISSEDBACKUPS_NOW_DESCRIPTION");

            m_BackUpNowButton.Text = StringTable.GetString("BUTTON_BACK_UP_NOW");
            MyCancelButton.Text = StringTable.GetString("BUTTON_CANCEL");

            NameHeader.Text = StringTable.GetString("COL_NAME");
            ContentsHeader.Text = StringTable.GetString("COL_DRIVES");
            LastBackupHeader.Text = StringTable.GetString("COL_CREATEIMAGE_VOLUME_LASTIMAGE");
            NextScheduledBackupHeader.Text = StringTable.GetString("COL_NEXTSCHEDULEDBACKUP");

            // Our buttons must be sized to fit their contents.
            ButtonAligner aligner = new ButtonAligner();
            aligner.AddControl(m_BackUpNowButton);
            aligner.AddControl(MyCancelButton);
            aligner.Layout();
        }
        private void LoadGraphics()
        {
            this.ButtonBarImageList.Images.Add(Properties.Resources.apply_deploy16);
            // The list view shares ImageService's master image list, so item image indexes refer
            // to that list.
            this.m_JobsListView.SmallImageList = ImageService.MasterImageList16;
        }  

        /// <summary>
        /// Run all the missed backups on the list
        /// </summary>
        private void BackUpNowButton_Click(object sender, EventArgs e)
        {
            m_JobList.MissedBackupNow();
            // Button state is checked again after the run because the list's contents may have
            // changed; an empty list ends the dialog with OK.
            SetBackupNowButtonState();
            

            if (m_JobsListView.Items.Count == 0)
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }

        }

        private void m_JobsListView_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            SetBackupNowButtonState();
        }

        private void DlgMissedBackup_Load(object sender, EventArgs e)
        {
            SetBackupNowButtonState();
        }

        /// <summary>
        /// Back Up Now is enabled only while at least one checkbox is ticked; ItemChecked and Load
        /// both call this.
        /// </summary>
        private void SetBackupNowButtonState()
        {
            if (m_JobsListView.CheckedItems.Count == 0)
            {
                m_BackUpNowButton.Enabled = false;
            }
            else
            {
                m_BackUpNowButton.Enabled = true;
            }
        }

        private void m_Close_Click(object sender, EventArgs e)
        {
            // MyCancelButton's DialogResult is Cancel, so closing here returns Cancel.
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_JobsListView = new ListView();
            this.NameHeader = new ColumnHeader();
            this.ContentsHeader = new ColumnHeader();
            this.LastBackupHeader = new ColumnHeader();
            this.NextScheduledBackupHeader = new ColumnHeader();
            this.m_lDescription = new Label();
            this.ButtonBarImageList = new ImageList(this.components);
            this.m_BackUpNowButton = new SymButton();
            this.MyCancelButton = new SymButton();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.m_BackUpNowButton);
            this.BaseButtonBar.Controls.Add(this.MyCancelButton);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 240);
            this.BaseButtonBar.Size = new System.Drawing.Size(680, 40);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_lDescription);
            this.ContentArea.Controls.Add(this.m_JobsListView);
            this.ContentArea.Size = new System.Drawing.Size(680, 240);
            // 
            // m_JobsListView
            // 
            this.m_JobsListView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.m_JobsListView.CheckBoxes = true;
            this.m_JobsListView.Columns.AddRange(new ColumnHeader[] {
                this.NameHeader,
                this.ContentsHeader,
                this.LastBackupHeader,
                this.NextScheduledBackupHeader});
            this.m_JobsListView.FullRowSelect = true;
            this.m_JobsListView.GridLines = true;
            this.m_JobsListView.HideSelection = false;
            this.m_JobsListView.Location = new System.Drawing.Point(7, 39);
            this.m_JobsListView.Name = "m_JobsListView";
            this.m_JobsListView.Size = new System.Drawing.Size(670, 188);
            this.m_JobsListView.Sorting = SortOrder.Ascending;
            this.m_JobsListView.TabIndex = 1;
            this.m_JobsListView.UseCompatibleStateImageBehavior = false;
            this.m_JobsListView.View = View.Details;
            this.m_JobsListView.ItemChecked += new ItemCheckedEventHandler(this.m_JobsListView_ItemChecked);
            // 
            // NameHeader
            // 
            this.NameHeader.Text = "*Name";
            this.NameHeader.Width = 162;
            // 
            // ContentsHeader
            // 
            this.ContentsHeader.Text = "*Drives";
            this.ContentsHeader.Width = 138;
            // 
            // LastBackupHeader
            // 
            this.LastBackupHeader.Text = "*LastBackup";
            this.LastBackupHeader.Width = 190;
            // 
            // NextScheduledBackupHeader
            // 
            this.NextScheduledBackupHeader.Text = "*NextScheduledBackup";
            this.NextScheduledBackupHeader.Width = 156;
            // 
            // m_lDescription
            // 
            this.m_lDescription.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.m_lDescription.BackColor = System.Drawing.Color.Transparent;
            this.m_lDescription.Location = new System.Drawing.Point(7, 8);
            this.m_lDescription.Name = "m_lDescription";
            this.m_lDescription.Size = new System.Drawing.Size(670, 28);
            this.m_lDescription.TabIndex = 0;
            this.m_lDescription.Text = "*You missed some scheduled backups. Select the list of checkboxs that you want to run and click  Back Up Now button. ";
            // 
            // ButtonBarImageList
            // 
            this.ButtonBarImageList.ColorDepth = ColorDepth.Depth32Bit;
            this.ButtonBarImageList.ImageSize = new System.Drawing.Size(16, 16);
            this.ButtonBarImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // m_BackUpNowButton
            // 
            this.m_BackUpNowButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.BaseButtonBar.SetAutoResize508Button(this.m_BackUpNowButton, true);
            this.m_BackUpNowButton.AutoSize = true;
            this.m_BackUpNowButton.DialogResult = DialogResult.None;
            this.m_BackUpNowButton.Location = new System.Drawing.Point(450, 10);
            this.m_BackUpNowButton.Margin = new Padding(3, 2, 3, 2);
            this.m_BackUpNowButton.Name = "m_BackUpNowButton";
            this.m_BackUpNowButton.Size = new System.Drawing.Size(88, 24);
            this.m_BackUpNowButton.TabIndex = 0;
            this.m_BackUpNowButton.Text = "*Back Up Now";
            this.m_BackUpNowButton.UseVisualStyleBackColor = false;
            this.m_BackUpNowButton.Click += new EventHandler(this.BackUpNowButton_Click);
            // 
            // MyCancelButton
            // 
            this.MyCancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.BaseButtonBar.SetAutoResize508Button(this.MyCancelButton, true);
            this.MyCancelButton.AutoSize = true;
            this.MyCancelButton.DialogResult = DialogResult.Cancel;
            this.MyCancelButton.Location = new System.Drawing.Point(571, 10);
            this.MyCancelButton.Margin = new Padding(3, 2, 3, 2);
            this.MyCancelButton.Name = "MyCancelButton";
            this.MyCancelButton.Size = new System.Drawing.Size(75, 24);
            this.MyCancelButton.TabIndex = 1;
            this.MyCancelButton.Text = "*Cancel";
            this.MyCancelButton.UseVisualStyleBackColor = false;
            this.MyCancelButton.Click += new EventHandler(this.m_Close_Click);
            // 
            // DlgMissedBackup
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(680, 280);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(688, 307);
            this.Name = "DlgMissedBackup";
            this.Text = "*Run Missed Backups";
            this.Load += new EventHandler(this.DlgMissedBackup_Load);
            this.BaseButtonBar.ResumeLayout(false);
            this.BaseButtonBar.PerformLayout();
            this.ContentArea.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
