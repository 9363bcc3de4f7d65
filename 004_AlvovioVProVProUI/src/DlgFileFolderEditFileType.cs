using System;
using System.Drawing;
using System.Windows.Forms;
using Alvovio.UI.Forms;
using Alvovio.Resources;
using System.IO;

namespace Alvovio.VPro.VProUI {
	/// <summary>
	/// Dialog Box Form
	/// </summary>
	public class DlgFileFolderEditFileType : BaseDialog {

		bool m_bCancelClose = false;
		private VProConnection m_Connection;
		private string m_sTypeId;
		private string m_sItemBeforeEdit;
		private DisplayExtensionGroup.GroupType m_type = DisplayExtensionGroup.GroupType.User;

		#region Constructory and Initialization
		// Designer Code ---------------------------------------------
		public DlgFileFolderEditFileType(string sTitle) {
			//
			// Required for Win32 initialization.
			//
			InitializeComponent();

			// Set Tab indexing
			m_tbName.TabIndex = 1;
			panel1.TabIndex = 2;
			// End Set Tab indexing
			if (sTitle != null)
				this.Text = sTitle;
			else
				this.Text = StringTable.GetString("UIM_TITLE_FILE_TYPE"); // Filter Entry and New Filter.

			LoadStrings();
			LoadGraphics();
			this.m_lvExtensions.Items.Clear();
		}
		
		public DlgFileFolderEditFileType(string sTitle, VProConnection conn) {
			//
			// Required for Win32 initialization.
			//
			InitializeComponent();

			m_Connection = conn;

			// Set Tab indexing
			m_tbName.TabIndex = 1;
			panel1.TabIndex = 2;
			// End Set Tab indexing
			if (sTitle != null)
				this.Text = sTitle;
			else
				this.Text = StringTable.GetString("UIM_TITLE_FILE_TYPE"); // Filter Entry and New Filter.

			LoadStrings();
			LoadGraphics();
			this.m_lvExtensions.Items.Clear();
		}

		/// <summary>
		/// ILocalizable implementation
		/// Called by the form to localize what we want to localize within this class.
		/// You can override this to localize additional text values in those classes.
		/// </summary>
		public override void LocalizeText() {

		}

		/// <summary>
		/// Loads the window text and titles
		/// </summary>
		private void LoadStrings() {
			try {
				// Name label
				m_lName.Text = StringTable.GetString("LABEL_NAME");
				m_lExtensions.Text = StringTable.GetString("LABEL_EXTENSIONS");

				m_btnOK.Text	= StringTable.GetString("BUTTON_OK");
				m_btnCancel.Text = StringTable.GetString("BUTTON_CANCEL");

				m_tsbAddButton.ToolTipText = StringTable.GetString("ALT_BUTTON_ADD_EXTENSION");
				m_tsbRemoveButton.ToolTipText = StringTable.GetString("ALT_BUTTON_REMOVE_EXTENSION");
				m_tsbEditButton.ToolTipText = StringTable.GetString("ALT_BUTTON_EDIT_EXTENSION");
				m_tsbRestoreDefaultsButton.ToolTipText = StringTable.GetString("ALT_BUTTON_RESTORE_DEFAULT_EXTENSIONS");
			} catch {
			}
		}

		private void LoadGraphics() {
			m_ToolStrip.ImageList = ImageService.MasterImageList16;
			
			m_tsbAddButton.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.COMMON_ADDNEW);

			m_tsbRemoveButton.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.COMMON_MINUS);

			m_tsbEditButton.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.IMAGEACTION_RENAME);

			m_tsbRestoreDefaultsButton.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.COMMON_RESET);
		}

		#endregion

		/// <summary>
		/// Add an extension to the extension list
		/// </summary>
		private void AddExtension() {
			string sNewExtension = null;

			bool bFinished = true;
			int position = 1;
			// Looks for the first placeholder label not already in the list: the plain text, then
			// the text followed by " (2)", " (3)" and so on, so two new items never share a label.
			while(bFinished) {
				bFinished = false;
				if(position == 1) {
					sNewExtension = StringTable.GetString("MSG_NEW_EXTENSION");
				} else {
					sNewExtension = StringTable.GetString("MSG_NEW_EXTENSION") + String.Format(" ({0})", position);
				}
				position++;
				foreach(ListViewItem li in m_lvExtensions.Items) {
					if(li.Text == sNewExtension) {
						bFinished = true;
						break;
					}
				}
			}

			ListViewItem item = new ListViewItem();
			item.Text = sNewExtension;
			// The item is added before BeginEdit because a ListView item can only enter label edit
			// once it belongs to the list.
			this.m_lvExtensions.Items.Add(item);
			item.Selected = true;
			item.BeginEdit();
		}

		/// <summary>
		/// Edit an extension in the extension list
		/// </summary>
		private void EditExtension() {
			ListViewItem selectedItem = m_lvExtensions.SelectedItems.Count > 0 ? m_lvExtensions.SelectedItems[0] : null;
			if(selectedItem != null) {
				selectedItem.BeginEdit();
			}
		}

		/// <summary>
		/// Remove selected extensions from the extensions list
		/// </summary>
		private void RemoveExtensions() {
			foreach(ListViewItem li in m_lvExtensions.SelectedItems) {
				// The count check runs for each item, so removing a full selection still leaves
				// the last item in place.
				if(this.m_lvExtensions.Items.Count > 1) {
					this.m_lvExtensions.Items.Remove(li);
				}
			}
			// Select focused item if there is one
			ListViewItem focused = m_lvExtensions.FocusedItem;
			if(focused != null) {
				focused.Selected = true;
			}
		}

		/// <summary>
		/// Restore the defaults for the extensions list
		/// </summary>
		private void RestoreDefaults() {
			// Only DataMig groups have defaults; the list is replaced with the default group whose
			// Id matches TypeId, and nothing changes if no group matches.
			if(m_type == DisplayExtensionGroup.GroupType.DataMig) {
				foreach(DisplayExtensionGroup group in ProtectorUtils.GetDefaultExtensionGroups()) {
					if(group.Id == this.TypeId) {
						this.TypeExtensions = group.Extensions;
						return;
					}
				}
			} else {
				return;
			}
		}

		/// <summary>
		/// Selected item changed.  Check to make sure the right buttons are enabled
		/// </summary>
		private void Extensions_SelectedIndexChanged(object sender, EventArgs e) {
			ListView.SelectedListViewItemCollection items = m_lvExtensions.SelectedItems;
			bool bEditEnabled = false;
			bool bRemoveEnabled = false;
			// Remove is enabled only while at least one item stays unselected, which keeps the
			// list from being emptied through the toolbar.
			if(items.Count > 0 && items.Count < m_lvExtensions.Items.Count) {
				bRemoveEnabled = true;
			}
			if(items.Count == 1) {
				bEditEnabled = true;
			}
			m_tsbEditButton.Enabled = bEditEnabled;
			m_tsbRemoveButton.Enabled = bRemoveEnabled;
		}

		/// <summary>
		/// After an item leaves edit mode (item has already been edited) check for duplicates and blanks
		/// </summary>
		private void Extensions_AfterLabelEdit(object sender, LabelEditEventArgs e) {
			string sNewLabel = e.Label;
			ListViewItem li = m_lvExtensions.Items[e.Item];

			// A cancelled edit gives a null label, so the current item text is validated instead;
			// only a real edit records the previous text for reverting on a duplicate.
			if(sNewLabel == null) { // Cancelling the edit will set sNewLabel to null
				sNewLabel = li.Text;
			} else {
				m_sItemBeforeEdit = m_lvExtensions.Items[e.Item].Text;
			}

			sNewLabel = sNewLabel.Trim();

			// Check for Blanks
			if(sNewLabel.Length == 0) {
				AlertDialog.Show(this, StringTable.GetString("ERR_BLANK_EXTENSION"),
					this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				e.CancelEdit = true;
				li.BeginEdit();
				return;
			}

			// check the length of the name
			char[] aInvalidPathChars = Path.GetInvalidPathChars(); // get these two string off the
			//resource file so that we do not have to build the resource file for every language
			string dirSeparatorChrs = String.Format("{0}{1}{2}", Path.DirectorySeparatorChar, Path.VolumeSeparatorChar, Path.AltDirectorySeparatorChar);
			// The rejected set is the platform's invalid path characters plus the directory,
			// alternate directory and volume separators, so a pattern can never name a folder or
			// drive.
			string invalidChars = dirSeparatorChrs + new string(aInvalidPathChars);
			try
			{
				if(sNewLabel.Length == 0)
					throw new Exception(""); // should never happen
		
				// Look for Invalid Characters
				if(-1 != sNewLabel.IndexOfAny(invalidChars.ToCharArray()))
					throw new Exception(StringTable.Format("ERR_FILENAME_INVALID_CHARACTERS", invalidChars));

			}
			catch (Exception ex)
			{
				AlertDialog.Show(StringTable.Format("ERR_FILENAME_INVALID", ex.Message),
					this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				e.CancelEdit = true;
				li.BeginEdit();
				// Returning here leaves the item in edit mode with CancelEdit set, so the invalid
				// text is never committed and the user stays on the same item.
				return;
			}

			bool bIsExtensionChanged = false;
			// Check to see if they are trying to name a new extension
			if(li != null && li.Text.StartsWith(StringTable.GetString("MSG_NEW_EXTENSION"))) {
				if(-1 == sNewLabel.IndexOfAny(new char[] {'*', '?'})) {
					sNewLabel = "*." + sNewLabel;
					bIsExtensionChanged = true;
				}
			}

			// We only want allow *.* as the name
			if(sNewLabel.StartsWith("*.")) {
				e.CancelEdit = true;

				// See if there is anything after the *
				sNewLabel = sNewLabel.Substring(2).Trim();
			
				// If nothing is there then they want to set it to the default
				if(sNewLabel.Equals("")) {
					li.Text = StringTable.GetString("MSG_NEW_EXTENSION");
				} else {
					sNewLabel = "*." + sNewLabel;
					li.Text = sNewLabel;
				}
			} else {
				AlertDialog.Show(this, StringTable.GetString("ERR_BLANK_EXTENSION"),
					this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				e.CancelEdit = true;
				li.BeginEdit();
				return;
			}

			// Check for Duplicate entries
			foreach(ListViewItem li2 in m_lvExtensions.Items) {
				// Comparison is case-insensitive, so "*.TXT" and "*.txt" count as the same
				// extension; the edited item's own index is skipped so re-saving an unchanged
				// entry passes.
				if(sNewLabel.ToUpper() == li2.Text.ToUpper()) { // case insensitive check
					if(li.Index == li2.Index) {
						// Matched item is the item edited - let it go through
						continue;
					}
					// Matched item is not the item edited - Duplicate extension - error and revert
					AlertDialog.Show(this, StringTable.GetString("ERR_UNIQUE_EXTENSION"), 
						this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
					// m_sItemBeforeEdit holds the committed text from the last non-cancelled edit,
					// so a duplicate reverts the item to that text, or leaves it unchanged when no
					// edit has been committed yet.
					if(m_sItemBeforeEdit != null) {
						li.Text = m_sItemBeforeEdit;
					}
					m_lvExtensions.Items[e.Item].Selected = true;
					e.CancelEdit = true; // Don't allow the item to be changed
					li.BeginEdit();
					return;
				}
			}
			
			// The "*." prefix was added only in code, so the edit is cancelled and the prefixed
			// text is written directly; otherwise the ListView would commit the bare text the user
			// typed.
			if (bIsExtensionChanged == true)
			{
				e.CancelEdit = true; // Don't allow the item to be changed
				li.Text = sNewLabel;
			}
		}

		/// <summary>
		/// Edit an item in the extension list by double-clicking
		/// </summary>
		private void Extensions_DoubleClick(object sender, EventArgs e) {
			EditExtension();
		}

		/// <summary>
		/// Event handler method for when the ok button is clicked
		/// </summary>
		private void OK_Click(object sender, System.EventArgs e) {
			// Check for missing file type name
			if(m_tbName.Text.Length == 0) {
				AlertDialog.Show(this, StringTable.GetString("ERR_NAME_REQUIRED"),
					this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				// Closing is vetoed through this flag because the OK button's DialogResult would
				// otherwise close the dialog even when validation fails.
				m_bCancelClose = true; // don't let the dialog close
				return;
			}
		
			if (!ProtectorUtils.AreFilenameCharactersValid(m_tbName.Text.Trim(), this.Text))
			{
				m_tbName.SelectAll();
				m_tbName.Focus();
				m_bCancelClose = true; // don't let the dialog close
				return;
			}
			// check for an empty extension list and don't close
			if(m_lvExtensions.Items.Count == 0) {
				AlertDialog.Show(this, StringTable.GetString("UIM_ERR_SPECIFY_ONE_EXTENSION"),
					this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				m_bCancelClose = true; // don't let the dialog close
				return;
			}

			// The dialog will close (returning DialogResult.OK) because the
			// DialogResult.OK is set as part of the button configuration.
			this.Close();
		}

		/// <summary>
		/// Event handler method for when the cancel button is clicked
		/// </summary>
		private void Cancel_Click(object sender, System.EventArgs e) {
			// The dialog will close (returning DialogResult.Cancel) because the
			// DialogResult.Cancel is set as part of the button configuration.
			this.Close();
		}

		/// <summary>
		/// This just stops the window from closing if there is invalid data in it.
		/// This is set with m_bCancelClose in the OK click handler.
		/// </summary>
		private void DlgFileFolderEditFileType_FormClosing(object sender, FormClosingEventArgs e) {
			// The flag is cleared after each close attempt, so a veto applies to one attempt only
			// and a later Cancel or valid OK can close.
			e.Cancel = m_bCancelClose;
			m_bCancelClose = false;
		}

		/// <summary>
		/// Set up the window
		/// </summary>
		private void FileFolderEditFileTypeForm_Load(object sender, System.EventArgs e) {
			if(m_type == DisplayExtensionGroup.GroupType.DataMig) { // Type Extension?
				m_tbName.ReadOnly = true;
				m_tbName.TabStop = false;
				m_tsbRestoreDefaultsButton.Enabled = true;
				m_lExtensions.Focus();
				m_tsbRestoreDefaultsButton.Enabled = true;
			} else {
				m_tsbRestoreDefaultsButton.Enabled = false;
			}
			// Called with null arguments to set the Edit and Remove buttons from the initial
			// selection; the handler never reads its parameters.
			Extensions_SelectedIndexChanged(null, null); // Make sure the buttons are set right.
		}
		
		#region Accessor Functions

		/// <summary>
		/// This gets and sets the array of extensions to the extension list.
		/// </summary>
		public string[] TypeExtensions {
			get {
				// Returns the labels in list order, including any placeholder that was never
				// renamed.
				String[] extensions = new String[m_lvExtensions.Items.Count];
				int index = 0;
				foreach(ListViewItem li in m_lvExtensions.Items) {
					extensions[index++] = li.Text;
				}
				return extensions;
			}
			set {
				// Replaces the whole list and selects the top item, so the Remove and Edit buttons
				// get updated through the selection change.
				m_lvExtensions.Items.Clear();
				foreach(String extension in value) {
					m_lvExtensions.Items.Add(extension);
				}
				// Select the item at the top of the list.
				ListViewItem top = m_lvExtensions.TopItem;
				if(top != null) {
					top.Selected = true;
					top.Focused = true;
				}
			}
		}

		/// <summary>
		/// This gets and sets the type name with the text box
		/// </summary>
		public string TypeName {
			get { return m_tbName.Text;  }
			set { m_tbName.Text = value; }
		}

		/// <summary>
		/// This sets the type - whether or not the type is a Data Migration
		/// type - we set this so we know whether to disable the Name field
		/// and the Restore Defaults button.
		/// </summary>
		public DisplayExtensionGroup.GroupType Type {
			set { 
				m_type = value;
				// Restore Defaults is enabled for every type except User, although only DataMig
				// has defaults to restore; the Load handler later narrows this to DataMig.
				if(m_type == DisplayExtensionGroup.GroupType.User) {
					this.m_tsbRestoreDefaultsButton.Enabled = false;
				} else {
					m_tsbRestoreDefaultsButton.Enabled = true;
				}
			}
		}

		/// <summary>
		/// This gets and sets the type ID, which is an internal ID baed on the type name
		/// </summary>
		public string TypeId {
			get { return m_sTypeId; }
			set { m_sTypeId = value; } 
		}
		#endregion

		private void m_tbName_Leave(object sender, System.EventArgs e) {
			m_tbName.Text = m_tbName.Text.Trim(); //contains leading and trailing spaces

			// The duplicate name check runs only when the title is the add-file-type title, so
			// editing an existing type does not clash with its own name.
			if (this.Text == StringTable.GetString("TITLE_ADD_FILE_TYPE") ) //dup type name check
			{
				// Names are compared trimmed and without case against both existing extension
				// groups and predefined folders; a clash closes the dialog.
				foreach (DisplayExtensionGroup dxg in ProtectorUtils.GetExtensionGroups(m_Connection.Protector))
				{
					if (dxg.Name.ToLower().Trim() == m_tbName.Text.ToLower().Trim())
					{
						AlertDialog.Show(this, StringTable.GetString( "ERR_FILE_TYPE_EXISTS"),
						this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);

						this.Close();
					}
				}

				foreach (FolderSelection fs in UIMainUtils.GetPredefinedFolders())
				{
					if (fs.DisplayName.ToLower().Trim() == m_tbName.Text.ToLower().Trim())
					{
						AlertDialog.Show(this, StringTable.GetString( "ERR_FILE_TYPE_EXISTS"),
							this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);

						this.Close();
					}
				}
			}
		}

		private void m_tsbAddButton_Click(object sender, System.EventArgs e) {
			AddExtension();
		}

		private void m_tsbRemoveButton_Click(object sender, System.EventArgs e) {
			RemoveExtensions();
		}

		private void m_tsbEditButton_Click(object sender, System.EventArgs e) {
			EditExtension();
		}

		private void m_tsbRestoreDefaultsButton_Click(object sender, System.EventArgs e) {
			RestoreDefaults();
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing && components != null ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.m_btnOK = new Alvovio.UI.Controls.SymButton();
			this.m_btnCancel = new Alvovio.UI.Controls.SymButton();
			this.m_lvExtensions = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.panel1 = new System.Windows.Forms.Panel();
			this.m_ToolStrip = new System.Windows.Forms.ToolStrip();
			this.m_tsbAddButton = new System.Windows.Forms.ToolStripButton();
			this.m_tsbRemoveButton = new System.Windows.Forms.ToolStripButton();
			this.m_tsbEditButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.m_tsbRestoreDefaultsButton = new System.Windows.Forms.ToolStripButton();
			this.m_lExtensions = new System.Windows.Forms.Label();
			this.m_tbName = new System.Windows.Forms.TextBox();
			this.m_lName = new System.Windows.Forms.Label();
			this.BaseButtonBar.SuspendLayout();
			this.ContentArea.SuspendLayout();
			this.panel1.SuspendLayout();
			this.m_ToolStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// BaseButtonBar
			// 
			this.BaseButtonBar.Controls.Add(this.m_btnOK);
			this.BaseButtonBar.Controls.Add(this.m_btnCancel);
			this.BaseButtonBar.Location = new System.Drawing.Point(0, 283);
			this.BaseButtonBar.Size = new System.Drawing.Size(328, 40);
			// 
			// ContentArea
			// 
			this.ContentArea.Controls.Add(this.m_lvExtensions);
			this.ContentArea.Controls.Add(this.panel1);
			this.ContentArea.Controls.Add(this.m_lExtensions);
			this.ContentArea.Controls.Add(this.m_tbName);
			this.ContentArea.Controls.Add(this.m_lName);
			this.ContentArea.Size = new System.Drawing.Size(328, 283);
			// 
			// m_btnOK
			// 
			this.m_btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.BaseButtonBar.SetAutoResize508Button(this.m_btnOK, true);
			this.m_btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_btnOK.Location = new System.Drawing.Point(164, 10);
			this.m_btnOK.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.m_btnOK.Name = "m_btnOK";
			this.m_btnOK.Size = new System.Drawing.Size(75, 23);
			this.m_btnOK.TabIndex = 10;
			this.m_btnOK.Text = "*OK";
			this.m_btnOK.UseVisualStyleBackColor = false;
			this.m_btnOK.Click += new System.EventHandler(this.OK_Click);
			// 
			// m_btnCancel
			// 
			this.m_btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.BaseButtonBar.SetAutoResize508Button(this.m_btnCancel, true);
			this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_btnCancel.Location = new System.Drawing.Point(245, 10);
			this.m_btnCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.m_btnCancel.Name = "m_btnCancel";
			this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
			this.m_btnCancel.TabIndex = 11;
			this.m_btnCancel.Text = "*Cancel";
			this.m_btnCancel.UseVisualStyleBackColor = false;
			this.m_btnCancel.Click += new System.EventHandler(this.Cancel_Click);
			// 
			// m_lvExtensions
			// 
			this.m_lvExtensions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.m_lvExtensions.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
			this.m_lvExtensions.GridLines = true;
			this.m_lvExtensions.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.m_lvExtensions.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            new System.Windows.Forms.ListViewItem("*.test")});
			this.m_lvExtensions.LabelEdit = true;
			this.m_lvExtensions.Location = new System.Drawing.Point(168, 25);
			this.m_lvExtensions.Name = "m_lvExtensions";
			this.m_lvExtensions.Size = new System.Drawing.Size(152, 216);
			this.m_lvExtensions.TabIndex = 8;
			this.m_lvExtensions.UseCompatibleStateImageBehavior = false;
			this.m_lvExtensions.View = System.Windows.Forms.View.Details;
			this.m_lvExtensions.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.Extensions_AfterLabelEdit);
			this.m_lvExtensions.SelectedIndexChanged += new System.EventHandler(this.Extensions_SelectedIndexChanged);
			this.m_lvExtensions.DoubleClick += new System.EventHandler(this.Extensions_DoubleClick);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "*N/A";
			this.columnHeader1.Width = 125;
			// 
			// panel1
			// 
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
			this.panel1.Controls.Add(this.m_ToolStrip);
			this.panel1.Location = new System.Drawing.Point(168, 241);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(152, 32);
			this.panel1.TabIndex = 9;
			// 
			// m_ToolStrip
			// 
			this.m_ToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.m_ToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_tsbAddButton,
            this.m_tsbRemoveButton,
            this.m_tsbEditButton,
            this.toolStripSeparator1,
            this.m_tsbRestoreDefaultsButton});
			this.m_ToolStrip.Location = new System.Drawing.Point(0, 0);
			this.m_ToolStrip.Name = "m_ToolStrip";
			this.m_ToolStrip.Size = new System.Drawing.Size(152, 25);
			this.m_ToolStrip.TabIndex = 10;
			this.m_ToolStrip.TabStop = true;
			this.m_ToolStrip.Text = "toolStrip1";
			// 
			// m_tsbAddButton
			// 
			this.m_tsbAddButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.m_tsbAddButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.m_tsbAddButton.Name = "m_tsbAddButton";
			this.m_tsbAddButton.Size = new System.Drawing.Size(23, 22);
			this.m_tsbAddButton.Text = "*Add";
			this.m_tsbAddButton.Click += new System.EventHandler(this.m_tsbAddButton_Click);
			// 
			// m_tsbRemoveButton
			// 
			this.m_tsbRemoveButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.m_tsbRemoveButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.m_tsbRemoveButton.Name = "m_tsbRemoveButton";
			this.m_tsbRemoveButton.Size = new System.Drawing.Size(23, 22);
			this.m_tsbRemoveButton.Text = "*Remove";
			this.m_tsbRemoveButton.Click += new System.EventHandler(this.m_tsbRemoveButton_Click);
			// 
			// m_tsbEditButton
			// 
			this.m_tsbEditButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.m_tsbEditButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.m_tsbEditButton.Name = "m_tsbEditButton";
			this.m_tsbEditButton.Size = new System.Drawing.Size(23, 22);
			this.m_tsbEditButton.Text = "*Edit";
			this.m_tsbEditButton.Click += new System.EventHandler(this.m_tsbEditButton_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// m_tsbRestoreDefaultsButton
			// 
			this.m_tsbRestoreDefaultsButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.m_tsbRestoreDefaultsButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.m_tsbRestoreDefaultsButton.Name = "m_tsbRestoreDefaultsButton";
			this.m_tsbRestoreDefaultsButton.Size = new System.Drawing.Size(23, 22);
			this.m_tsbRestoreDefaultsButton.Text = "*Default";
			this.m_tsbRestoreDefaultsButton.Click += new System.EventHandler(this.m_tsbRestoreDefaultsButton_Click);
			// 
			// m_lExtensions
			// 
			this.m_lExtensions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.m_lExtensions.Location = new System.Drawing.Point(168, 9);
			this.m_lExtensions.Name = "m_lExtensions";
			this.m_lExtensions.Size = new System.Drawing.Size(152, 16);
			this.m_lExtensions.TabIndex = 7;
			this.m_lExtensions.Text = "*Extensions:";
			// 
			// m_tbName
			// 
			this.m_tbName.Location = new System.Drawing.Point(8, 25);
			this.m_tbName.Name = "m_tbName";
			this.m_tbName.Size = new System.Drawing.Size(152, 20);
			this.m_tbName.TabIndex = 6;
			this.m_tbName.Leave += new System.EventHandler(this.m_tbName_Leave);
			// 
			// m_lName
			// 
			this.m_lName.Location = new System.Drawing.Point(8, 9);
			this.m_lName.Name = "m_lName";
			this.m_lName.Size = new System.Drawing.Size(152, 16);
			this.m_lName.TabIndex = 5;
			this.m_lName.Text = "*Name:";
			// 
			// DlgFileFolderEditFileType
			// 
			this.AcceptButton = this.m_btnOK;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.CancelButton = this.m_btnCancel;
			this.ClientSize = new System.Drawing.Size(328, 323);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DlgFileFolderEditFileType";
			this.Text = "*File Type";
			this.Load += new System.EventHandler(this.FileFolderEditFileTypeForm_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DlgFileFolderEditFileType_FormClosing);
			this.BaseButtonBar.ResumeLayout(false);
			this.ContentArea.ResumeLayout(false);
			this.ContentArea.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.m_ToolStrip.ResumeLayout(false);
			this.m_ToolStrip.PerformLayout();
			this.ResumeLayout(false);

		}

		private System.ComponentModel.IContainer components;
		private Alvovio.UI.Controls.SymButton m_btnOK;
		private Alvovio.UI.Controls.SymButton m_btnCancel;
		private System.Windows.Forms.ListView m_lvExtensions;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label m_lExtensions;
		private System.Windows.Forms.TextBox m_tbName;
		private System.Windows.Forms.Label m_lName;
		private System.Windows.Forms.ToolStrip m_ToolStrip;
		private System.Windows.Forms.ToolStripButton m_tsbAddButton;
		private System.Windows.Forms.ToolStripButton m_tsbRemoveButton;
		private System.Windows.Forms.ToolStripButton m_tsbEditButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton m_tsbRestoreDefaultsButton;
		#endregion
	}
}
