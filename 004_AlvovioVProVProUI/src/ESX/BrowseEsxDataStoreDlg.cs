/*
 * A modal dialog that connects to an ESX host, lists its datastores as a folder tree, lets the
 * user create, rename and delete folders, and returns the chosen folder's path in ImportPath. On
 * load and on every refresh, a BackgroundWorker fetches the folder list off the UI thread through
 * EsxSupport. When it completes, the tree is rebuilt from scratch and re-expanded along a saved
 * root-to-node path of node names. Every folder change sends a call to the host, then starts
 * another refresh aimed at the affected node. The caller must set Server, Username and Password
 * before showing the dialog, because the Load handler starts connecting at once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Alvovio.Resources;
using Alvovio.UI.Controls;
using EsxSupport;
using Alvovio.UI.Forms;

namespace Alvovio.VPro.VProUI.ESX
{
    public class BrowseEsxDataStoreDlg : BaseDialog
    {
        /// <summary>
        /// True from Load until the first background fetch completes; while it is set, refreshes
        /// keep the AppStarting cursor and leave Cancel enabled.
        /// </summary>
        private bool _connecting;
        /// <summary>
        /// Result of the latest fetch: true only when at least one datastore came back and no
        /// exception was raised.
        /// </summary>
        private bool _connected;

        /// <summary>
        /// Root datastore folders from the last fetch; each holds its children in ChildItems, which
        /// EsxTreeNode.FromList turns into nodes.
        /// </summary>
        private List<Folder> _esxFolders;

        /// <summary>
        /// Created lazily on the first refresh and reused afterwards, so its handlers are attached
        /// only once.
        /// </summary>
        private BackgroundWorker _backgroundWorker;

        /// <summary>
        /// Set by AddChildToSelecteFolder and cleared in _tree_AfterLabelEdit, so the edit that
        /// ends a new-folder add creates a folder instead of renaming one.
        /// </summary>
        private bool _creatingNewDataStoreFolder;

        private string _server;
        private string _password;
        private string _importPath;
        private string _username;

        /// <summary>
        /// Owns the image list and context menu, and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private ToolStrip toolStrip;
        private ToolStripButton toolBtnAdd;
        private ToolStripButton toolBtnRemove;
        private ToolStripButton toolBtnRename;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolBtnRefresh;
        private SymButton btnCancel;
        private SymButton btnOk;
        private TreeView _tree;
        private ImageList _imageList;
        private ContextMenuStrip _contextMenu;
        private ToolStripMenuItem cmAdd;
        private ToolStripMenuItem cmRemove;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem cmRename;

        public string Server
        {
            set { _server = value; }
            get { return _server; }
        }

        public string Password
        {
            set { _password = value; }
            get { return _password; }
        }

        /// <summary>
        /// Filled from the selected node's folder path when OK is clicked; the caller reads it
        /// after the dialog closes with OK.
        /// </summary>
        public string ImportPath
        {
            set { _importPath = value; }
            get { return _importPath;}
        }

        public string Username
        {
            set { _username = value; }
            get { return _username; }
        }

        /// <summary>
        /// Holds the host, credentials and URL set in ResetEsxFolderList, and is passed to
        /// Folder.Create, Rename and Delete.
        /// </summary>
        private EsxSupport.EsxSupport _esxSupport = new EsxSupport.EsxSupport();
        /// <summary>
        /// Node names from a root down to the node that should be expanded and selected after the
        /// next tree rebuild.
        /// </summary>
        private List<string> _expandToList = new List<string>();

        public BrowseEsxDataStoreDlg()
        {
            InitializeComponent();
            SetInitialState();
        }

        /// <summary>
        /// Left empty; LoadInitialStrings sets the control texts during construction instead.
        /// </summary>
        public override void LocalizeText()
        {
        }

        #region methods

        /// <summary>
        /// Every command and OK start disabled; refresh is enabled after a successful connection,
        /// and the others once a node is selected.
        /// </summary>
        private void SetInitialState()
        {            
            LoadInitialStrings();
            LoadGraphics();

            toolBtnAdd.Enabled = false;
            toolBtnRefresh.Enabled = false;
            toolBtnRemove.Enabled = false;
            toolBtnRename.Enabled = false;

            btnOk.Enabled = false;
        }

        /// <summary>
        /// The designer images on the tool buttons stay in place; only the remove and rename menu
        /// items get indexes into the shared 16-pixel list.
        /// </summary>
        private void LoadGraphics()
        {
            //Context menu
            _contextMenu.ImageList = ImageService.MasterImageList16;
            toolStrip.ImageList = ImageService.MasterImageList16;

            cmRemove.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.IMAGEACTION_UNMOUNT);
            cmRename.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.IMAGEACTION_RENAME);
        }
        
        /// <summary>
        /// Each context menu item takes its text and tooltip from the matching toolbar button, so
        /// the two stay identical.
        /// </summary>
        private void LoadInitialStrings()
        {
            toolBtnAdd.Text = Alvovio.Resources.StringTable.GetString("ESX_NEW_FOLDER");
            toolBtnAdd.ToolTipText = toolBtnAdd.Text;
            cmAdd.Text = toolBtnAdd.Text;
            cmAdd.ToolTipText = toolBtnAdd.ToolTipText;
                
            toolBtnRemove.Text = Alvovio.Resources.StringTable.GetString("ESX_DELETE_FOLDER");
            toolBtnRemove.ToolTipText = toolBtnRemove.Text;
            toolBtnRemove.ToolTipText = toolBtnRemove.Text;
            cmRemove.Text = toolBtnRemove.Text;
            cmRemove.ToolTipText = toolBtnRemove.ToolTipText;

            toolBtnRename.Text = Alvovio.Resources.StringTable.GetString("ESX_RENAME_FOLDER");
            toolBtnRename.ToolTipText = toolBtnRename.Text;
            cmRename.Text = toolBtnRename.Text;
            cmRename.ToolTipText = toolBtnRename.ToolTipText;

            toolBtnRefresh.Text = Alvovio.Resources.StringTable.GetString("ESX_REFRESH");
            toolBtnRefresh.ToolTipText = toolBtnRefresh.Text;

            btnCancel.Text = Alvovio.Resources.StringTable.GetString("BUTTON_CANCEL");
            btnOk.Text = Alvovio.Resources.StringTable.GetString("BUTTON_OK");
        }

        /// <summary>
        /// Runs on a worker thread, so it only fetches data; the tree is touched later, in
        /// RunWorkerCompleted on the UI thread.
        /// </summary>
        private void _backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            _connected = ResetEsxFolderList();
        }

        private void _backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        /// <summary>
        /// An exception in DoWork arrives here as e.Error and counts as a failed connection. The
        /// tree is rebuilt only after a successful fetch, and the controls disabled by
        /// toolBtnRefresh_Click are re-enabled in either case.
        /// </summary>
        private void _backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!e.Cancelled)
            {
                if (e.Error != null)
                {
                    _connected = false;
                }
                // On failure this shows the alert before _connecting is reset.
                RefreshConnectedStrings();
                if (_connected)
                {
                    toolBtnRefresh.Enabled = true;
                    RefreshTree();
                }
                this.Cursor = Cursors.Default;
                toolStrip.Enabled = true;
                _contextMenu.Enabled = true;
                btnCancel.Enabled = true;
                _connecting = false;
            }
        }

        /// <summary>
        /// This is the refresh entry point for the toolbar button, Load and every folder operation.
        /// A TreeNode passed as sender names the node to reselect after the rebuild. Otherwise the
        /// current selection is used, or the first root when nothing is selected. OK stays disabled
        /// until a node is selected again.
        /// </summary>
        private void toolBtnRefresh_Click(object sender, EventArgs e)
        {
            TreeNode selectedTreeNode = _tree.SelectedNode;

            // While the first connection is running, the AppStarting cursor from Load is kept, and
            // Cancel stays enabled so the user can leave the dialog.
            if (!_connecting)
            {
                Cursor = Cursors.WaitCursor;
            }

            toolStrip.Enabled = false;
            _contextMenu.Enabled = false;
            btnOk.Enabled = false;

            if (!_connecting)
            {
                btnCancel.Enabled = false;
            }

            if (_backgroundWorker == null)
            {
                _backgroundWorker = new BackgroundWorker();

                _backgroundWorker.WorkerSupportsCancellation = true;

                // Hook up the event handlers
                _backgroundWorker.DoWork += new DoWorkEventHandler(_backgroundWorker_DoWork);
                _backgroundWorker.ProgressChanged += new ProgressChangedEventHandler(_backgroundWorker_ProgressChanged);
                _backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_backgroundWorker_RunWorkerCompleted);
            }
            
            // Folder operations pass their node as sender; clicks on the toolbar button pass the
            // button itself, which fails this cast and falls back to the selection.
            TreeNode expandToNode = (sender as TreeNode);
            if (expandToNode == null)
            {
                if (selectedTreeNode == null)
                {
                    TreeNodeCollection nodes = _tree.Nodes;
                    if (nodes.Count > 0)
                    {
                        expandToNode = nodes[0];
                    }
                }
                else
                {
                    expandToNode = selectedTreeNode;
                }
            }

            // The path is captured now by node name, because RefreshTree throws away every node
            // object before re-expanding.
            BuildExpandToList(expandToNode);

            _backgroundWorker.RunWorkerAsync();
        }

        private void toolBtnRename_Click(object sender, EventArgs e)
        {
            RenameSelectedFolder();
        }

        private void cmRename_Click(object sender, EventArgs e)
        {
            RenameSelectedFolder();
        }

        private void toolBtnRemove_Click(object sender, EventArgs e)
        {
            RemoveSelectedFolder();
        }

        private void cmRemove_Click(object sender, EventArgs e)
        {
            RemoveSelectedFolder();
        }

        private void toolBtnAdd_Click(object sender, EventArgs e)
        {
            AddChildToSelecteFolder();
        }

        private void cmAdd_Click(object sender, EventArgs e)
        {
            AddChildToSelecteFolder();
        }

        /// <summary>
        /// OK is enabled only when the selected node has a folder. The designer sets
        /// DialogResult.OK on this button, so the dialog closes after the path is stored.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            EsxTreeNode tn = (EsxTreeNode)_tree.SelectedNode;
            _importPath = tn.EsxFolder.Path;
        }

        /// <summary>
        /// Closing itself comes from the button's DialogResult.Cancel; while the first fetch is
        /// running, this only asks the worker to cancel.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (_connecting)
            {
                _backgroundWorker.CancelAsync();
            }
        }

        /// <summary>
        /// The list is built by walking up Parent links and inserting each name at the front. For
        /// example, selecting "vms" under datastore "ds1" gives ["ds1", "vms"]. A null node leaves
        /// the list empty, so no node is expanded.
        /// </summary>
        private void BuildExpandToList(TreeNode expandToNode)
        {
            _expandToList.Clear();
            if (expandToNode != null)
            {
                TreeNode node = expandToNode;
                while (node != null)
                {
                    _expandToList.Insert(0, node.Name);
                    node = node.Parent;
                }
            }
        }

        /// <summary>
        /// Sets a "connecting" title and starts the first fetch. At this point the tree is empty,
        /// so nothing is reselected.
        /// </summary>
        private void BrowseEsxDataStoreDlg_Load(object sender, EventArgs e)
        {
            string connectString = String.Format(Alvovio.Resources.StringTable.GetString("STATUS_CONNECTING"), Server);
            this.Text = connectString;
            _connecting = true;
            Cursor = Cursors.AppStarting;
            toolBtnRefresh_Click(null, EventArgs.Empty);
        }

        // returns true if successful
        private bool ResetEsxFolderList()
        {
            // The old list is cleared before the fetch, so a failed fetch leaves no stale folders
            // behind.
            if (_esxFolders != null)
            {
                _esxFolders.Clear();
            }
            _esxSupport.HostName = Server;
            _esxSupport.UserName = Username;
            _esxSupport.Password = Password;
            string url = String.Format("https://{0}/sdk",Server);
            _esxSupport.Url = url;

            _esxFolders = _esxSupport.GetDataStores();
            // An empty result counts as a failed connection, just like an exception.
            return _esxFolders.Count > 0;
        }

        /// <summary>
        /// Clearing the tree before adding the new roots throws away all expansion and selection,
        /// which the loop below restores.
        /// </summary>
        private void RefreshTree()
        {
            try
            {
                _tree.Nodes.Clear();

                _tree.Nodes.AddRange(EsxTreeNode.FromList(_esxFolders,_contextMenu));

                if (_expandToList.Count > 0)
                {
                    TreeNodeCollection treeNodes = _tree.Nodes;
                    EsxTreeNode node = null;
                    // Each saved name is looked up only among the children of the previous match,
                    // one level at a time, and the parent of each match is expanded. A name that
                    // is no longer present makes findNodes empty, and the indexing throws. The
                    // catch below swallows that, so the tree keeps whatever expansion it has
                    // reached and nothing is selected.
                    foreach (string nodeName in _expandToList)
                    {
                        // findNodes is a work around for a bug that causes the Find method on the TreeNodes to throw
                        // NUll ptr exceptions the first time the Find is called
                        TreeNode[] findNodes = treeNodes.Find(nodeName, false);
                        node = findNodes[0] as EsxTreeNode;
                        if (node.Parent != null)
                        {
                            node.Parent.Expand();
                        }
                        treeNodes = node.Nodes;
                    }
                    // Selecting the last match fires AfterSelect, which re-enables the commands
                    // and OK for that folder.
                    if (node != null)
                    {
                        _tree.SelectedNode = node;
                    }

                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// A successful connection puts the server name in the title. A failed one shows a critical
        /// alert asking the user to check credentials, then runs the cancel handler.
        /// </summary>
        private void RefreshConnectedStrings()
        {
            if (_connected)
            {
                this.Text = StringTable.Format("ESX_BROWSE_FOR_IMPORT_LOCATION", Server);
            }
            else
            {
                this.Text = StringTable.GetString("ESX_CONNECTION_FAILURE");
                StringBuilder sb = new StringBuilder();
                sb.Append(String.Format(StringTable.GetString("ESX_FAILED_TO_CONNECT_FMT"),Server));
                sb.Append("\n");
                sb.Append(StringTable.GetString("ESX_VERIFY_CREDENTIALS"));
                AlertDialog ad = new AlertDialog(AlertDialog.SeverityLevel.Critical, this.Text, sb.ToString(),"", "", "", (TreeNode)null);
                ad.StartPosition = FormStartPosition.CenterParent;
                ad.ShowDialog();
                btnCancel_Click(this, EventArgs.Empty);
            }
        }

        #endregion

        #region nested class - EsxTreeNode

        /// <summary>
        /// A tree node that carries the Folder it shows, so handlers can read the folder's
        /// permissions and path from the selected node.
        /// </summary>
        internal class EsxTreeNode : TreeNode
        {
            #region static variables
            // These images ended up being pretty tied to things... so better that
            // EsxTreeNode knows about them and not BrowseEsxDataStoreDlg
            static int IMAGE_SERVER = 0;
            /// <summary>
            /// These indexes follow the order of the designer's _imageList: 0 is the storage icon,
            /// 1 the closed folder and 2 the open folder.
            /// </summary>
            static int IMAGE_FOLDERCLOSED = 1;
            static int IMAGE_FOLDEROPEN = 2;
            #endregion

            #region static methods
            /// <summary>
            /// Builds one node per root datastore; NewNode adds each subtree recursively.
            /// </summary>
            public static TreeNode[] FromList(List<Folder> list,ContextMenuStrip cm)
            {
                List<EsxTreeNode> nodes = new List<EsxTreeNode>();
                foreach(Folder dataStore in list)
                {
                    nodes.Add(NewNode(dataStore,cm));
                }

                return nodes.ToArray();
            }

            /// <summary>
            /// A folder with no Parent is shown as a datastore, with its free space added to the
            /// label. Name keeps the bare folder name, because Find in RefreshTree matches on Name.
            /// The context menu is attached only when the folder allows at least one of create,
            /// delete or rename. For example, a folder with only CanRename set still gets the menu.
            /// </summary>
            public static EsxTreeNode NewNode(Folder folder,ContextMenuStrip cm)
            {
                EsxTreeNode node = new EsxTreeNode();
                node.EsxFolder = folder;
                node.Text = node.EsxFolder.Name;
                node.Name = node.EsxFolder.Name;
                node.ImageIndex = (folder.Parent == null) ? IMAGE_SERVER : IMAGE_FOLDERCLOSED;
                if (node.ImageIndex == IMAGE_SERVER)
                {
                    node.Text = node.Text + String.Format(" ({0} {1})", StringTable.GetString("LABEL_VAC_FREESPACE"), UIMainUtils.GetSizeString((ulong)(folder.FreeSpace), 0));
                }

                node.SelectedImageIndex = node.ImageIndex;
                node.ContextMenuStrip = (folder.CanCreate || folder.CanDelete || folder.CanRename) ? cm : null;
                foreach (Folder childFolder in node.EsxFolder.ChildItems)
                {
                    node.Nodes.Add(NewNode(childFolder,cm));
                }
                return node;
            }
            #endregion

            #region public interface 

            public Folder EsxFolder
            {
                set { _esxFolder = value; }
                get { return _esxFolder; }
            }

            /// <summary>
            /// Root datastore nodes keep the storage icon; folder nodes switch between the open and
            /// closed icons to match their expanded state.
            /// </summary>
            public void ResetImage()
            {
                if ((Parent != null) && (EsxFolder != null))
                {
                    ImageIndex = (IsExpanded) ? IMAGE_FOLDEROPEN : IMAGE_FOLDERCLOSED;
                    SelectedImageIndex = ImageIndex;
                }
            }
            #endregion

            #region private variables
            private Folder _esxFolder;
            #endregion
        }   
            #endregion


        #region tree events

        /// <summary>
        /// MouseClick also fires for the right button, so this selects the node under the pointer
        /// before its context menu acts on SelectedNode.
        /// </summary>
        private void _tree_MouseClick(object sender, MouseEventArgs e)
        {            
            TreeNode node = _tree.GetNodeAt(e.X, e.Y);
            if (node != null)
            {
                _tree.SelectedNode = node;
            }
        }

        /// <summary>
        /// Each command is enabled from the folder's own permission flags. A node without a folder
        /// leaves the commands as they were and disables only OK.
        /// </summary>
        private void _tree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // empty items have null data store
            Folder folder = ((EsxTreeNode)e.Node).EsxFolder;
            if (folder != null)
            {
                toolBtnAdd.Enabled = folder.CanCreate;
                cmAdd.Enabled = folder.CanCreate;

                toolBtnRemove.Enabled = folder.CanDelete;
                cmRemove.Enabled = folder.CanDelete;

                toolBtnRename.Enabled = folder.CanRename;
                cmRename.Enabled = folder.CanRename;
            }
            btnOk.Enabled = (folder != null);
        }

        private void _tree_AfterExpand(object sender, TreeViewEventArgs e)
        {
            ((EsxTreeNode)e.Node).ResetImage();
        }

        private void _tree_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            ((EsxTreeNode)e.Node).ResetImage();
        }

        #endregion

        #region tree context menu

        /// <summary>
        /// Starts an in-place label edit; the rename or create itself happens in
        /// _tree_AfterLabelEdit. Any exception is shown as a generic error.
        /// </summary>
        private void RenameSelectedFolder()
        {
            EsxTreeNode selectedTreeNode = (EsxTreeNode)_tree.SelectedNode;
            try
            {
                if ((selectedTreeNode != null) && selectedTreeNode.EsxFolder.CanRename)
                {
                    selectedTreeNode.BeginEdit();
                }
            }
            catch (Exception e)
            {
                Result result = new Result("UIM_ERR_GENERIC", new object[0]);
                VProUtils.ShowErrorMessage(Handle, this.Text, result, e.Message, VProUtils.MessageFlags.Error);
            }
        }

        /// <summary>
        /// Asks for confirmation with No as the default button, and deletes only on Yes. After the
        /// host delete, the tree is refreshed with the parent as target, so the parent becomes the
        /// selection.
        /// </summary>
        private void RemoveSelectedFolder()
        {
            EsxTreeNode selectedTreeNode = (EsxTreeNode)_tree.SelectedNode;
            try
            {
                if ((selectedTreeNode != null) && selectedTreeNode.EsxFolder.CanDelete)
                {
                    string title = StringTable.GetString("ESX_DELETE_FOLDER");
                    string text = String.Format(StringTable.GetString("ESX_VERIFY_DELETE_FOLDER_FMT"), selectedTreeNode.Text);
                    QuestionDialog qd = new QuestionDialog(title, text, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2);
                    qd.StartPosition = FormStartPosition.CenterParent;
                    DialogResult dr = qd.ShowDialog(this);
                    if (dr == DialogResult.Yes)
                    {
                        Folder folder = selectedTreeNode.EsxFolder;
                        folder.Delete(_esxSupport);
                        EsxTreeNode parent = selectedTreeNode.Parent as EsxTreeNode;
                        _tree.Nodes.Remove(selectedTreeNode);

                        // parent contains the folder we want to focus on
                        toolBtnRefresh_Click(parent, EventArgs.Empty);
                    }
                }
            }
            catch (Exception e)
            {
                Result result = new Result("UIM_ERR_GENERIC", new object[0]);
                VProUtils.ShowErrorMessage(Handle, this.Text, result, e.Message, VProUtils.MessageFlags.Error);
            }
        }

        /// <summary>
        /// A local Folder with all three permissions is added under the selected node. Nothing is
        /// created on the host until the label edit ends. The node is selected and put into edit
        /// mode at once, so the user types the name directly.
        /// </summary>
        private void AddChildToSelecteFolder()
        {
            EsxTreeNode selectedTreeNode = (EsxTreeNode)_tree.SelectedNode;
            try
            {
                if ((selectedTreeNode != null) && selectedTreeNode.EsxFolder.CanCreate)
                {              
                    _creatingNewDataStoreFolder = true;     // set the flag that we are creating a datastore so that we do the right thing when we change the text.

                    Folder newFolder = new Folder(true,true,true);
                    newFolder.Parent = selectedTreeNode.EsxFolder;
                    newFolder.Name = StringTable.GetString("ESX_NEW_FOLDER");
                    EsxTreeNode node = EsxTreeNode.NewNode(newFolder,_contextMenu);
                    node.Text = StringTable.GetString("ESX_NEW_FOLDER");
                    selectedTreeNode.Nodes.Add(node);
                    // The node now has a Parent, so this gives it the closed-folder icon instead
                    // of the root icon NewNode assigned.
                    node.ResetImage();
                    if (!selectedTreeNode.IsExpanded)
                    {
                        selectedTreeNode.Expand();
                    }

                    _tree.SelectedNode = node;

                    RenameSelectedFolder();
                }
            }
            catch (Exception e)
            {
                Result result = new Result("UIM_ERR_GENERIC", new object[0]);
                VProUtils.ShowErrorMessage(Handle, this.Text, result, e.Message, VProUtils.MessageFlags.Error);
            }
        }

        /// <summary>
        /// While a label is being edited, the toolbar, context menu and OK are disabled.
        /// AfterLabelEdit turns them back on, either directly or through a refresh.
        /// </summary>
        private void _tree_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // empty items have null data store
            Folder folder = ((EsxTreeNode)e.Node).EsxFolder;
            if ((folder == null) || !folder.CanRename)
            {
                // a user cannot rename an item if its folder is null or if the foler cannot be renamed
                e.CancelEdit = true;
                return;
            }

            toolStrip.Enabled = false;
            _contextMenu.Enabled = false;
            btnOk.Enabled = false;
        }

        /// <summary>
        /// Handles the end of any label edit. In new-folder mode the folder is created on the host
        /// under the typed name, or under the default name if the label is empty. Otherwise a
        /// changed, non-empty label renames the folder. Each successful change or failure triggers
        /// a refresh.
        /// </summary>
        private void _tree_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            if (e.Node == null || ((EsxTreeNode)e.Node).EsxFolder == null || !((EsxTreeNode)e.Node).EsxFolder.CanRename)
            {
                e.CancelEdit = true;
                return;
            }

            EsxTreeNode node = (EsxTreeNode)e.Node;
            // The name from before the edit, used to restore the node if the rename fails.
            string start = node.EsxFolder.Name;

            Folder folder = null;
            if (_creatingNewDataStoreFolder)
            {
                // Folder hit the Add folder button, so we're creating a new folder

                try
                {
                    // e.Label is null when the edit is cancelled or left unchanged; the default
                    // "new folder" name is then kept.
                    if ((e.Label != null) && e.Label.Length > 0)
                    {
                        // use the name the user entered
                        node.Text = e.Label;
                        node.Name = e.Label;
                        node.EsxFolder.Name = e.Label;
                    }
                    // treeView.BeginLabelEdit should always return some entered name value.
                    // if it doesn't we'll pass along the default name assigned here anyway - we always want a name

                    // Do the folder creation here
                    folder = node.EsxFolder;
                    // Folder has temporily be set one level to high.
                    folder.Path = folder.Parent.Path;
                    // Create receives the name separately, and the folder's path is set to the
                    // parent's path first.
                    folder.Create(node.Text,_esxSupport);
                    _creatingNewDataStoreFolder = false;
                    // The refresh targets the new node by its new Name, so after the rebuild it is
                    // selected again if the host lists it.
                    toolBtnRefresh_Click(node, EventArgs.Empty);
                }
                catch (Exception exc)
                {
                    Result result = new Result("ESX_CREATE_FOLDER_FAILURE", new object[] { e.Label, folder.Parent.Name });
                    VProUtils.ShowErrorMessage(Handle, this.Text, result, exc.Message, VProUtils.MessageFlags.Error);
                    _creatingNewDataStoreFolder = false;
                    // After a failed create, the refresh targets the parent. The local node is
                    // dropped from the rebuilt tree, because it never existed on the host.
                    toolBtnRefresh_Click(node.Parent, EventArgs.Empty);
                }
            }
            else
            {
                try
                {
                    // An unchanged or empty label skips the host call and only re-enables the
                    // controls below.
                    if ((e.Label != null) && (e.Label.Length > 0) && !e.Label.Equals(e.Node.Text))
                    {
                        string newName = e.Label;
                        
                        node.Name = e.Label;
                        
                        string validChars = String.Format("{0}", "/");
                        folder = node.EsxFolder;
                        // Any label containing a character from validChars (only "/") raises an
                        // exception before Rename is called, so the catch below restores the old
                        // name.
                        if (-1 != newName.IndexOfAny(validChars.ToCharArray()))
                        {
                            throw new Exception(StringTable.Format("ERR_ESX_FOLDER_NAME_INVALID_CHARACTERS", validChars));
                        }
                        folder.Rename(newName,_esxSupport);
                        toolBtnRefresh_Click(node, EventArgs.Empty);
                        return;

                    }
                    // Reached only when no rename happened; the controls are re-enabled here
                    // because no refresh will do it.
                    toolStrip.Enabled = true;
                    _contextMenu.Enabled = true;
                    btnOk.Enabled = true;
                }
                catch (Exception exc)
                {
                    Result result = new Result("ESX_RENAME_FOLDER_FAILURE", new object[] { start, folder.Name });
                    VProUtils.ShowErrorMessage(Handle, this.Text, result, exc.Message, VProUtils.MessageFlags.Error);
                    
                    // Set the text and name back to the original value
                    node.Text = start;
                    node.EsxFolder.Name = start;
                    // the operation was cancelled - so we must refresh our tree view
                    toolBtnRefresh_Click(node, EventArgs.Empty);
                }
            }
        }        
        #endregion

        #region designer

        /// <summary>
        /// Frees the designer container and the image list and context menu it owns, then lets the
        /// base dialog release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout: the tool strip and tree go in ContentArea, OK and Cancel go
        /// in BaseButtonBar, and every event handler is connected. OK and Cancel are also the
        /// form's Accept and Cancel buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BrowseEsxDataStoreDlg));
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.toolBtnAdd = new System.Windows.Forms.ToolStripButton();
            this.toolBtnRemove = new System.Windows.Forms.ToolStripButton();
            this.toolBtnRename = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolBtnRefresh = new System.Windows.Forms.ToolStripButton();
            this.btnCancel = new Alvovio.UI.Controls.SymButton();
            this.btnOk = new Alvovio.UI.Controls.SymButton();
            this._tree = new System.Windows.Forms.TreeView();
            this._imageList = new System.Windows.Forms.ImageList(this.components);
            this._contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.cmRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.cmRename = new System.Windows.Forms.ToolStripMenuItem();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this._contextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.btnOk);
            this.BaseButtonBar.Controls.Add(this.btnCancel);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 326);
            this.BaseButtonBar.Size = new System.Drawing.Size(592, 40);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this._tree);
            this.ContentArea.Controls.Add(this.toolStrip);
            this.ContentArea.Size = new System.Drawing.Size(592, 326);
            // 
            // toolStrip
            // 
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolBtnAdd,
            this.toolBtnRemove,
            this.toolBtnRename,
            this.toolStripSeparator1,
            this.toolBtnRefresh});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(592, 25);
            this.toolStrip.TabIndex = 0;
            this.toolStrip.Text = "toolStrip";
            // 
            // toolBtnAdd
            // 
            this.toolBtnAdd.Image = Properties.Resources.add_new16;
            this.toolBtnAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBtnAdd.Name = "toolBtnAdd";
            this.toolBtnAdd.Size = new System.Drawing.Size(87, 22);
            this.toolBtnAdd.Text = "*New Folder";
            this.toolBtnAdd.Click += new System.EventHandler(this.toolBtnAdd_Click);
            // 
            // toolBtnRemove
            // 
            this.toolBtnRemove.Image = Properties.Resources.Unmount;
            this.toolBtnRemove.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBtnRemove.Name = "toolBtnRemove";
            this.toolBtnRemove.Size = new System.Drawing.Size(97, 22);
            this.toolBtnRemove.Text = "*Delete Folder";
            this.toolBtnRemove.Click += new System.EventHandler(this.toolBtnRemove_Click);
            // 
            // toolBtnRename
            // 
            this.toolBtnRename.Image = Properties.Resources.icn_Rename_def_16;
            this.toolBtnRename.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBtnRename.Name = "toolBtnRename";
            this.toolBtnRename.Size = new System.Drawing.Size(72, 22);
            this.toolBtnRename.Text = "*Rename";
            this.toolBtnRename.Click += new System.EventHandler(this.toolBtnRename_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolBtnRefresh
            // 
            this.toolBtnRefresh.Image = Properties.Resources.Refresh_16x16;
            this.toolBtnRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBtnRefresh.Name = "toolBtnRefresh";
            this.toolBtnRefresh.Size = new System.Drawing.Size(71, 22);
            this.toolBtnRefresh.Text = "*Refresh";
            this.toolBtnRefresh.Click += new System.EventHandler(this.toolBtnRefresh_Click);
            // 
            // btnCancel
            // 
            this.BaseButtonBar.SetAutoResize508Button(this.btnCancel, true);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(505, 10);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "*Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.BaseButtonBar.SetAutoResize508Button(this.btnOk, true);
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(424, 10);
            this.btnOk.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "*OK";
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // _tree
            // 
            this._tree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._tree.ImageIndex = 0;
            this._tree.ImageList = this._imageList;
            this._tree.LabelEdit = true;
            this._tree.Location = new System.Drawing.Point(3, 28);
            this._tree.Name = "_tree";
            this._tree.SelectedImageIndex = 0;
            this._tree.ShowLines = false;
            this._tree.Size = new System.Drawing.Size(586, 292);
            this._tree.TabIndex = 1;
            this._tree.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this._tree_AfterCollapse);
            this._tree.MouseClick += new System.Windows.Forms.MouseEventHandler(this._tree_MouseClick);
            this._tree.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this._tree_AfterLabelEdit);
            this._tree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this._tree_AfterSelect);
            this._tree.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this._tree_BeforeLabelEdit);
            this._tree.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this._tree_AfterExpand);
            // 
            // _imageList
            // 
            this._imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imageList.ImageStream")));
            this._imageList.TransparentColor = System.Drawing.Color.Transparent;
            this._imageList.Images.SetKeyName(0, "icon_storage_location_16.png");
            this._imageList.Images.SetKeyName(1, "FolderClosed16.png");
            this._imageList.Images.SetKeyName(2, "FolderOpen16.png");
            // 
            // _contextMenu
            // 
            this._contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmAdd,
            this.cmRemove,
            this.toolStripSeparator2,
            this.cmRename});
            this._contextMenu.Name = "_cmFolder";
            this._contextMenu.Size = new System.Drawing.Size(146, 76);
            // 
            // cmAdd
            // 
            this.cmAdd.Image = Properties.Resources.add_new16;
            this.cmAdd.Name = "cmAdd";
            this.cmAdd.Size = new System.Drawing.Size(145, 22);
            this.cmAdd.Text = "*New Folder";
            this.cmAdd.Click += new System.EventHandler(this.cmAdd_Click);
            // 
            // cmRemove
            // 
            this.cmRemove.Name = "cmRemove";
            this.cmRemove.Size = new System.Drawing.Size(145, 22);
            this.cmRemove.Text = "*Delete";
            this.cmRemove.Click += new System.EventHandler(this.cmRemove_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(142, 6);
            // 
            // cmRename
            // 
            this.cmRename.Name = "cmRename";
            this.cmRename.Size = new System.Drawing.Size(145, 22);
            this.cmRename.Text = "*Rename";
            this.cmRename.Click += new System.EventHandler(this.cmRename_Click);
            // 
            // BrowseEsxDataStoreDlg
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(592, 366);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(600, 400);
            this.Name = "BrowseEsxDataStoreDlg";
            this.ShowIcon = false;
            this.Text = "*BrowseEsxDataStoreDlg";
            this.Load += new System.EventHandler(this.BrowseEsxDataStoreDlg_Load);
            this.Controls.SetChildIndex(this.BaseButtonBar, 0);
            this.Controls.SetChildIndex(this.ContentArea, 0);
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this._contextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

    }
       

}
