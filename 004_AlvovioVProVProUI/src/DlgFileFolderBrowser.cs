/*
 * A folder-picker dialog that fills a tree view on demand with the subdirectories that an
 * IFileRestore component reports. On load it clears the designer's sample nodes and adds the
 * top-level entries. Each node gets a "::" placeholder child so it shows an expand glyph. When a
 * node is expanded, BeforeExpand swaps that placeholder for the real subdirectories. Callers read
 * the chosen path through Folder after the dialog closes.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Alvovio.Resources;
using Alvovio.UI;
using Alvovio.UI.Controls;
using Alvovio.UI.Forms;
using FileBackup;
using System.Collections.Generic;

namespace Alvovio.VPro.VProUI
{
    public class DlgFileFolderBrowser : Alvovio.UI.Forms.BaseDialog
    {
        IContainer components;
        private SymButton m_btnOk;
        private SymButton m_btnCancel;
        private TreeView m_tree;
        private ImageList imageList1;
        private Label m_lblDesc;

        public DlgFileFolderBrowser()
        {
            InitializeComponent();
            imageList1.Images.Add(Properties.Resources.drive);
            imageList1.Images.Add(Properties.Resources.Open);
            LoadStrings();
        }
        public override void  LocalizeText()
        {
        }

        private void LoadStrings()
        {
            this.Text = StringTable.GetString("TITLE_BROWSE_FOR_FOLDER");
            m_lblDesc.Text = StringTable.GetString("UIM_TITLE_BROWSE_FOLDER_TO_SEARCH");
            m_btnOk.Text = StringTable.GetString("BUTTON_OK");
            m_btnCancel.Text = StringTable.GetString("BUTTON_CANCEL");
            // Runs after the localized captions are assigned, so the aligner lays the buttons out
            // with their final text.
            ButtonAligner aligner = new ButtonAligner();
            aligner.AddControl(m_btnOk);
            aligner.AddControl(m_btnCancel);
            aligner.Layout();
        }
        private void DlgFileFolderBrowser_Load(object sender, EventArgs e)
        {
            try
            {
                // Removes the C: and D: sample nodes that InitializeComponent adds, so only
                // queried entries remain.
                m_tree.Nodes.Clear();
                // A null parent makes the results root nodes with the drive icon, and an empty
                // path asks for the top level.
                QueryChildren(null, "");
                // With no top-level entries there is nothing to browse, so the user is warned and
                // the dialog closes.
                if (m_tree.Nodes.Count == 0)
                {
                    AlertDialog.Show(StringTable.GetString("MSG_NO_FF_DATA"),
                    this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.Close();
                }
            }
            catch (Exception ee)
            {
                // Any failure while loading is reported as a database search error, and the dialog
                // stays open.
                Result result = new Result("ERR_SEARCHING_DATABASE");
                VProUtils.ShowErrorMessage(this.Handle, this.Text, result, ee.Message, VProUtils.MessageFlags.Error);
            }

        }
        /// <summary>
        /// Lists sPath's subdirectories and adds each one under parentNode, or at the root when
        /// parentNode is null.
        /// </summary>
        private void QueryChildren(TreeNode parentNode, string sPath)
        {
            this.Cursor = Cursors.WaitCursor;
            IFileRestore frc = new FileRestoreClass();
            TreeNode child = null;
            string name = null;

			//sPath is passed around withOUT the slash. If we want to append the slash at the other end, we need to be careful
			//on how we go on.
			if(sPath != null && sPath.Length > 0)
			{
				sPath = UIMainUtils.SlashAppend(sPath);
			}
            
            
            // FullPath joins node texts with backslashes; they are sent as forward slashes, so
            // "C:\Data" becomes "C:/Data" plus whatever SlashAppend added.
            sPath = sPath.Replace('\\', '/');
           
            Array directories = (Array)frc.GetSubdirectories(sPath);
            foreach (string d in directories)
            {
                // Every '/' is removed from the returned entry, so "C:/" is shown as "C:".
                name = d.Replace("/", "");
                child = new TreeNode(name);
                if (parentNode == null)
                {
                    child.ImageIndex = 0;
                    child.SelectedImageIndex = 0;
                    m_tree.Nodes.Add(child);
                }
                else
                {
                    child.ImageIndex = 1;
                    child.SelectedImageIndex = 1;
                    parentNode.Nodes.Add(child);
                }
                // BeforeExpand recognises this placeholder by its "::" key and loads the real
                // children only then.
                child.Nodes.Add("::", "Place holder");
            }
            this.Cursor = Cursors.Default;
        }
        private void m_tree_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            TreeNode tempNode = e.Node.FirstNode;
            // Only nodes that still hold the placeholder are queried; nodes that were already
            // loaded expand from their existing children.
            if (tempNode.Name == "::")
            {
                // The placeholder is removed first so the queried children are not listed beside
                // it.
                e.Node.Nodes.Clear();
                try
                {
                    QueryChildren(e.Node, e.Node.FullPath);
                }
                catch (Exception ee)
                {
                    // Put the placeholder back so the branch can be expanded again later.
                    e.Node.Nodes.Clear();
                    e.Node.Nodes.Add("::", "Place holder");
                    // Stops this expansion so the failed branch stays collapsed.
                    e.Cancel = true;
                    // QueryChildren skips its own cursor reset when it throws, so the cursor is
                    // restored here.
                    this.Cursor = Cursors.Default;
                    Result result = new Result("ERR_SEARCHING_DATABASE");
                    VProUtils.ShowErrorMessage(this.Handle, this.Text, result, ee.Message, VProUtils.MessageFlags.Error);
                }
            }
        }
        /// <summary>
        /// Returns the selected node's backslash-joined FullPath, or null when nothing is selected.
        /// </summary>
        public string Folder
        {
            get
            {
                TreeNode sel = m_tree.SelectedNode;
                if (sel != null)
                    return sel.FullPath;

                return null;
            }
        }




        #region Windows Form Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            TreeNode treeNode1 = new TreeNode("Documents and Settings");
            TreeNode treeNode2 = new TreeNode("C:", new TreeNode[] {
            treeNode1});
            TreeNode treeNode3 = new TreeNode("D:");
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgFileFolderBrowser));
            this.m_btnOk = new Alvovio.UI.Controls.SymButton();
            this.m_btnCancel = new Alvovio.UI.Controls.SymButton();
            this.m_tree = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.m_lblDesc = new System.Windows.Forms.Label();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.m_btnOk);
            this.BaseButtonBar.Controls.Add(this.m_btnCancel);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 386);
            this.BaseButtonBar.Size = new System.Drawing.Size(395, 40);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_lblDesc);
            this.ContentArea.Controls.Add(this.m_tree);
            this.ContentArea.Size = new System.Drawing.Size(395, 386);
            // 
            // m_btnOk
            // 
            this.m_btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_btnOk, true);
            this.m_btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_btnOk.Location = new System.Drawing.Point(226, 10);
            this.m_btnOk.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnOk.Name = "m_btnOk";
            this.m_btnOk.Size = new System.Drawing.Size(75, 23);
            this.m_btnOk.TabIndex = 3;
            this.m_btnOk.Text = "*OK";
            this.m_btnOk.UseVisualStyleBackColor = false;
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_btnCancel, true);
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Location = new System.Drawing.Point(308, 10);
            this.m_btnCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
            this.m_btnCancel.TabIndex = 2;
            this.m_btnCancel.Text = "*Cancel";
            this.m_btnCancel.UseVisualStyleBackColor = false;
            // 
            // m_tree
            // 
            this.m_tree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tree.ImageIndex = 0;
            this.m_tree.ImageList = this.imageList1;
            this.m_tree.Location = new System.Drawing.Point(12, 54);
            this.m_tree.Name = "m_tree";
            treeNode1.ImageIndex = 1;
            treeNode1.Name = "Node2";
            treeNode1.Text = "Documents and Settings";
            treeNode2.Name = "Node0";
            treeNode2.Text = "C:";
            treeNode3.Name = "Node1";
            treeNode3.Text = "D:";
            this.m_tree.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode2,
            treeNode3});
            this.m_tree.SelectedImageIndex = 0;
            this.m_tree.Size = new System.Drawing.Size(371, 326);
            this.m_tree.TabIndex = 0;
            this.m_tree.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.m_tree_BeforeExpand);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "drive.ico");
            this.imageList1.Images.SetKeyName(1, "Open.ico");
            // 
            // m_lblDesc
            // 
            this.m_lblDesc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblDesc.AutoSize = true;
            this.m_lblDesc.Location = new System.Drawing.Point(12, 9);
            this.m_lblDesc.Name = "m_lblDesc";
            this.m_lblDesc.Size = new System.Drawing.Size(64, 13);
            this.m_lblDesc.TabIndex = 1;
            this.m_lblDesc.Text = "*Description";
            // 
            // DlgFileFolderBrowser
            // 
            this.AcceptButton = this.m_btnOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.m_btnCancel;
            this.ClientSize = new System.Drawing.Size(395, 426);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgFileFolderBrowser";
            this.Text = "DlgFileFolderBrowser";
            this.Load += new System.EventHandler(this.DlgFileFolderBrowser_Load);
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
