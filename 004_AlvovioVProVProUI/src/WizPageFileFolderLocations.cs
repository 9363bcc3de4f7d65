/*
 * Lets the user choose which files, folders and file types an image job backs up, as a checkable
 * list of three row kinds told apart by runtime type: FolderSelection, FileSelection and
 * DisplayExtensionGroup. OnLoad fills the list in a fixed order: predefined folders, then the
 * extension groups read from the connection's protector, then the rows rebuilt from the job's
 * FileBackup selectors. The button handlers add, edit and remove rows. File type changes are
 * written back through ProtectorUtils at once, and ReadFileTypes then rebuilds the type rows while
 * keeping their checked state. Next hands every checked row to
 * UIMainUtils.PopulateFileBackupItems, so folder and file edits reach the job only when the wizard
 * advances.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Alvovio.UI.Controls;
using Alvovio.UI.Wizards;
using Alvovio.Resources;
using Alvovio.UI.Forms;


namespace Alvovio.VPro.VProUI
{
	public class WizPageFileFolderLocations : ClassicWizardPage
	{
		/// <summary>
		/// The connection gives the protector that stores extension groups and answers drive
		/// checks. The image job's FileBackup is read in OnLoad and written in Next.
		/// </summary>
		public WizPageFileFolderLocations(VProConnection conn, VProObj.ImageJob ij)
		{
			m_Connection = conn;
			m_ImageJob = ij;
			InitializeComponent();
			LocalizeText();
			LoadGraphics();

			//don't allow off system sorting on this list view that can only be sorted by type
			// if this is not set, the Listview will attempt to sort itself when's it's first created
			// which it can't because there are no items to sort.  This will cause an exception.
			m_lvList.ListViewItemSorter = new ListItemComparer();

			// Names of the predefined folders, kept so Folders_SelectedIndexChanged can match a
			// folder row against them and disable Remove for it.
			ArrayList alFolderList = new ArrayList();
			foreach (FolderSelection f in UIMainUtils.GetPredefinedFolders())
				alFolderList.Add(f.FolderName);
			m_virtualSystemFolderList = (string[])alFolderList.ToArray(typeof(string));
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizPageFileFolderLocations));
			 this.m_btnAddFileType = new Alvovio.UI.Controls.SymButton();
			 this.m_btnEdit = new Alvovio.UI.Controls.SymButton();
			 this.m_btnAddFolder = new Alvovio.UI.Controls.SymButton();
			 this.m_AddFileDialog = new System.Windows.Forms.OpenFileDialog();
			 this.m_btnAddFile = new Alvovio.UI.Controls.SymButton();
			 this.m_chTypesAndFolders = new System.Windows.Forms.ColumnHeader();
			 this.m_lvList = new System.Windows.Forms.ListView();
			 this.m_chFilesToBackup = new System.Windows.Forms.ColumnHeader();
			 this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			 this.m_btnDelete = new Alvovio.UI.Controls.SymButton();
			 this.m_llSelect = new System.Windows.Forms.LinkLabel();
			 this.SuspendLayout();
			 // 
			 // m_btnAddFileType
			 // 
			 resources.ApplyResources(this.m_btnAddFileType, "m_btnAddFileType");
			 this.m_btnAddFileType.Name = "m_btnAddFileType";
			 this.m_btnAddFileType.UseVisualStyleBackColor = false;
			 this.m_btnAddFileType.Click += new System.EventHandler(this.AddFileType_Click);
			 // 
			 // m_btnEdit
			 // 
			 resources.ApplyResources(this.m_btnEdit, "m_btnEdit");
			 this.m_btnEdit.Name = "m_btnEdit";
			 this.m_btnEdit.UseVisualStyleBackColor = false;
			 this.m_btnEdit.Click += new System.EventHandler(this.Edit_Click);
			 // 
			 // m_btnAddFolder
			 // 
			 resources.ApplyResources(this.m_btnAddFolder, "m_btnAddFolder");
			 this.m_btnAddFolder.Name = "m_btnAddFolder";
			 this.m_btnAddFolder.UseVisualStyleBackColor = false;
			 this.m_btnAddFolder.Click += new System.EventHandler(this.AddFolder_Click);
			 // 
			 // m_AddFileDialog
			 // 
			 this.m_AddFileDialog.CheckFileExists = false;
			 this.m_AddFileDialog.CheckPathExists = false;
			 this.m_AddFileDialog.Multiselect = true;
			 resources.ApplyResources(this.m_AddFileDialog, "m_AddFileDialog");
			 // 
			 // m_btnAddFile
			 // 
			 resources.ApplyResources(this.m_btnAddFile, "m_btnAddFile");
			 this.m_btnAddFile.Name = "m_btnAddFile";
			 this.m_btnAddFile.UseVisualStyleBackColor = false;
			 this.m_btnAddFile.Click += new System.EventHandler(this.AddFile_Click);
			 // 
			 // m_chTypesAndFolders
			 // 
			 resources.ApplyResources(this.m_chTypesAndFolders, "m_chTypesAndFolders");
			 // 
			 // m_lvList
			 // 
			 resources.ApplyResources(this.m_lvList, "m_lvList");
			 this.m_lvList.CheckBoxes = true;
			 this.m_lvList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_chTypesAndFolders,
            this.m_chFilesToBackup});
			 this.m_lvList.GridLines = true;
			 this.m_lvList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			 this.m_lvList.HideSelection = false;
			 this.m_lvList.MultiSelect = false;
			 this.m_lvList.Name = "m_lvList";
			 this.m_lvList.SmallImageList = this.imageList1;
			 this.m_lvList.Sorting = System.Windows.Forms.SortOrder.Ascending;
			 this.m_lvList.UseCompatibleStateImageBehavior = false;
			 this.m_lvList.View = System.Windows.Forms.View.Details;
			 this.m_lvList.SelectedIndexChanged += new System.EventHandler(this.Folders_SelectedIndexChanged);
			 // 
			 // m_chFilesToBackup
			 // 
			 resources.ApplyResources(this.m_chFilesToBackup, "m_chFilesToBackup");
			 // 
			 // imageList1
			 // 
			 this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			 resources.ApplyResources(this.imageList1, "imageList1");
			 this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			 // 
			 // m_btnDelete
			 // 
			 resources.ApplyResources(this.m_btnDelete, "m_btnDelete");
			 this.m_btnDelete.Name = "m_btnDelete";
			 this.m_btnDelete.UseVisualStyleBackColor = false;
			 this.m_btnDelete.Click += new System.EventHandler(this.m_btnRemove_Click);
			 // 
			 // m_llSelect
			 // 
			 resources.ApplyResources(this.m_llSelect, "m_llSelect");
			 this.m_llSelect.Name = "m_llSelect";
			 this.m_llSelect.TabStop = true;
			 this.m_llSelect.UseCompatibleTextRendering = true;
			 this.m_llSelect.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Select_LinkClicked);
			 // 
			 // WizPageFileFolderLocations
			 // 
			 this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			 this.Controls.Add(this.m_llSelect);
			 this.Controls.Add(this.m_btnDelete);
			 this.Controls.Add(this.m_btnAddFileType);
			 this.Controls.Add(this.m_btnEdit);
			 this.Controls.Add(this.m_btnAddFolder);
			 this.Controls.Add(this.m_btnAddFile);
			 this.Controls.Add(this.m_lvList);
			 this.Name = "WizPageFileFolderLocations";
			 resources.ApplyResources(this, "$this");
			 this.Load += new System.EventHandler(this.OnLoad);
			 this.ResumeLayout(false);
			 this.PerformLayout();

		}
		#endregion

		#region Private Data members

		private const string KEY_SELECT_ALL = "SELECT_ALL";
		private const string KEY_SELECT_NONE = "SELECT_NONE";

		private System.ComponentModel.IContainer components;
		private SymButton m_btnAddFileType;
		private SymButton m_btnEdit;
		private SymButton m_btnAddFolder;
		private System.Windows.Forms.OpenFileDialog m_AddFileDialog;
		private SymButton m_btnAddFile;
		private System.Windows.Forms.ColumnHeader m_chTypesAndFolders;
		private System.Windows.Forms.ListView m_lvList;
		private System.Windows.Forms.ColumnHeader m_chFilesToBackup;
		private System.Windows.Forms.ImageList imageList1;
		private SymButton m_btnDelete;
		private System.Windows.Forms.LinkLabel m_llSelect;
		private VProConnection m_Connection;
		private VProObj.ImageJob m_ImageJob;
		/// <summary>
		/// Extension groups keyed by Id, filled on the first LookupDisplayExtensionGroup call and
		/// not rebuilt anywhere in this class.
		/// </summary>
		private Hashtable m_htDeg = null;

		//
		// This array should contain the image job predefine folders
		//
		private string[] m_virtualSystemFolderList;
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components owns designer-created parts such as imageList1, so disposing it releases
			// them with the page.
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

        public override void LocalizeText()
		{
			// If a string lookup throws, the controls set before the failure keep their new text
			// and the rest keep their designer text.
			try 
			{
				this.HeaderTitle = StringTable.GetString("UIM_TITLE_WIZ_FILE_FOLDER_BACKUP");
				this.HeaderDescription = StringTable.GetString("UIM_TITLE_WIZ_FILE_FOLDER_BACKUP_DESC");

				m_chTypesAndFolders.Text = StringTable.GetString("UIM_COL_HDR_TYPES_AND_FOLDERS");
				m_chFilesToBackup.Text = StringTable.GetString("UIM_COL_HDR_FILES_TO_BACK_UP");
				m_btnAddFolder.Text = StringTable.GetString("UIM_BTN_ADD_FOLDER");
				m_btnAddFile.Text = StringTable.GetString("UIM_BTN_ADD_FILE");
				m_btnAddFileType.Text = StringTable.GetString("UIM_BTN_ADD_FILE_TYPE");
				m_btnEdit.Text = StringTable.GetString("UIM_BTN_EDIT");
				m_btnDelete.Text = StringTable.GetString("BUTTON_REMOVE");
			}
			catch(Exception)
			{
				// Ignore and just use the default text
			}
		}

		private void LoadGraphics()
		{
			// Replaces imageList1, which the designer assigned, so row icons come from the shared
			// 16-pixel image list.
			m_lvList.SmallImageList = ImageService.MasterImageList16;
		}

		public override void Activate()
		{
			// Clearing first keeps repeated Activate calls from stacking duplicate link ranges on
			// the label.
			m_llSelect.Links.Clear();

			string sSelectAll = StringTable.GetString("LABEL_SELECT_ALL");
			string sSelectNone = StringTable.GetString("LABEL_SELECT_NONE");
			string sFormatString = StringTable.GetString("LABEL_SELECT_ALL_NONE");
			string sTextString = string.Format(sFormatString, sSelectAll, sSelectNone);
			m_llSelect.Text = sTextString;

			// The first "{" in the raw format marks where {0}, the select-all word, begins in the
			// final text. The links line up only when {0} comes before {1} in the format.
			int index = sFormatString.IndexOf("{");
			if (index != -1)
			{
				m_llSelect.Links.Add(index, sSelectAll.Length, KEY_SELECT_ALL);
				// Filling {0} but putting the literal "{1}" back moves the next "{" to where the
				// select-none word sits in the final text. Example: for format "{0} / {1}" with
				// "All" and "None", the first link is at 0 with length 3, and "All / {1}" puts "{"
				// at 6, which is where "None" starts in "All / None".
				string sNewFormatString = string.Format(sFormatString, sSelectAll, "{1}");
				index = sNewFormatString.IndexOf("{");
				if (index != -1)
				{
					m_llSelect.Links.Add(index, sSelectNone.Length, KEY_SELECT_NONE);
				}
			}
			this.Focus();
		}

		public override bool Next()
		{
			// A page that is not shown skips validation and saving and always lets the wizard move
			// on.
			if ( this.ShowPage )
			{
				try
				{
					// At least one checked row of any kind is needed. Otherwise an error is shown
					// and the page stays.
					if (m_lvList.CheckedIndices.Count == 0)
					{
						AlertDialog.Show(this,
							StringTable.GetString("UIM_ERR_SELECT_FILE_OR_FOLDER"),
							ParentForm.Text,
							MessageBoxButtons.OK,
							MessageBoxIcon.Error);

						return false;
					}

					VProObj.IImageJob3 os = m_ImageJob as VProObj.IImageJob3;		

					FileBackup.FileBackup fb = os.FileBackup as FileBackup.FileBackup;

					// Checked rows of all three kinds go to PopulateFileBackupItems together, and
					// it sorts them into fb.
					ArrayList alList = new ArrayList(m_lvList.CheckedItems);

					UIMainUtils.PopulateFileBackupItems(alList, fb);
				}
				catch (Exception e)
				{
					// Any failure while saving shows the error and returns false, so the wizard
					// does not advance with a half-written FileBackup.
					Result res = new Result("ERR_SAVING_BACKUP_PROPERTIES");
					VProUtils.ShowErrorMessage(Handle, StringTable.GetString("TITLE_ERROR"), res, e.Message, VProUtils.MessageFlags.Error);
	  
					return false;
				}
			}

			return true;
		}	 
	
		
		/// <summary>
		/// The two try blocks are independent, so a failure to load folders or types still lets the
		/// selectors load, and the reverse.
		/// </summary>
		private void OnLoad(object sender, System.EventArgs e)
		{
			try 
			{
				//first load the image job's default folders
				foreach (FolderSelection f in UIMainUtils.GetPredefinedFolders())
				{
					m_lvList.Items.Add(f);
				}

				// load extensions
				// we need to load these prior to loading the backup selections
				// as we use them to update the checked state in the types folder representation
				ReadFileTypes();

			}
			catch (Exception e1)
			{
				Result res = new Result("ERR_BACKUP_PROPERTIES");
				VProUtils.ShowErrorMessage(Handle, StringTable.GetString("TITLE_ERROR"), res, e1.Message, VProUtils.MessageFlags.Error);
			}
			
			#region Load in the selection list
			bool bAccountedFor = false;
			try 
			{
				FolderSelection folderSelection = null;
				FileSelection fileSelection = null;
				Array arFiles = null;
				Array arExt = null;
				string sFolder = null;
				string sSpecFolder = null;

				VProObj.IImageJob3 os = m_ImageJob as VProObj.IImageJob3;		

				FileBackup.FileBackup fb = os.FileBackup as FileBackup.FileBackup;
				// One selector can carry both a file list and a folder, and both parts are
				// handled.
				Array arSels = fb.GetSelectors();
				if (arSels != null) 
				{
					foreach (FileBackup.Selector sel in arSels) 
					{
						#region Handle files
						arFiles = sel.GetFiles();
						if (arFiles != null && arFiles.Length > 0) 
						{
							foreach (string s in arFiles) 
							{
								// Files from the job are normalized and added checked without a
								// check against rows already in the list.
								fileSelection = new FileSelection(UIMainUtils.NormalizePath(s));
								fileSelection.ShowProperties();
								fileSelection.Checked = true;
							
								m_lvList.Items.Add(fileSelection);
							}
						}
						#endregion

						#region Handle folders
						sFolder = sel.Folder;
						if (sFolder != null && sFolder.Length > 0) 
						{
							// Both values are reset for each selector, so a match on an earlier
							// selector does not carry over.
							folderSelection = null;
							bAccountedFor = false;
							sFolder = UIMainUtils.NormalizePath(sFolder);
							// A non-null result means the path matches a predefined folder. That
							// folder's existing row is updated and checked rather than a new row
							// added.
							sSpecFolder = UIMainUtils.FindMatchingMacroFolder(sFolder);
							if (sSpecFolder != null) 
							{
								// this is a predef folder
								// find and update it
								foreach (ListViewItem f in m_lvList.Items) 
								{
									if (f is FolderSelection) 
									{
										folderSelection = f as FolderSelection;
										if (folderSelection.FolderName == sSpecFolder) 
										{
											folderSelection.IncludeSubfolders = sel.IncludeSubFolders;

											FillinFolderSelectionExtensions(folderSelection, sel);
											folderSelection.ShowProperties();
											folderSelection.Checked = true;
											bAccountedFor = true;

											// there can only be one of a virtual folder.
											// so since we found it, just break out of the loop
											break;
										}
									}
								}
							}
							else if (sFolder == "*" && sel.IncludeSubFolders) 
							{
								#region Handle types folder

								// A "*" folder that includes subfolders holds the file type
								// selections. Each of its extension group ids checks the type row
								// with that Id, and ids with no row are skipped. With no ids,
								// bAccountedFor stays false and "*" becomes an ordinary folder row
								// below.
								arExt = sel.GetExtensionGroupIds();
								if (arExt == null || arExt.Length == 0) 
								{
									// hmm, we have nothing
									bAccountedFor = false;
								}
								else 
								{
									bAccountedFor = true;
									DisplayExtensionGroup deg;

									// update the checked state in our system folder
									foreach (string sExt in arExt) 
									{
										deg = null;

										// this requires a linear search, But typically extension groups
										// lists won't be that large.  if they are we may need to take another
										// look at how we determine and find these extension groups
										foreach (ListViewItem f in m_lvList.Items) 
										{
											if (f is DisplayExtensionGroup) 
											{
												deg = (DisplayExtensionGroup) f;

												if(deg.Id == sExt)
												{
													deg.Checked = true;
													break;
												}
											}
										}
									}

								}

								#endregion
							}


							#region Create backup folder

							// we need to create a backup folder
							if (! bAccountedFor) 
							{
								// This is reached for a custom folder, for a predefined name whose
								// row was not found, and for a "*" selector that has no ids. Each
								// becomes a new checked folder row.
								folderSelection = new FolderSelection(sFolder);
								folderSelection.IncludeSubfolders = sel.IncludeSubFolders;
								FillinFolderSelectionExtensions(folderSelection, sel);
								folderSelection.ShowProperties();
								folderSelection.Checked = true;
								m_lvList.Items.Add(folderSelection);
							}

							#endregion
						}
						#endregion
					}
				}
			}
			catch (Exception e2)
			{
				Result res = new Result("ERR_BACKUP_PROPERTIES");
				VProUtils.ShowErrorMessage(Handle, StringTable.GetString("TITLE_ERROR"), res, e2.Message, VProUtils.MessageFlags.Error);
			}
			#endregion
		}

		private void AddFolder_Click(object sender, System.EventArgs e)
		{
			// The new folder row takes the dialog's path, subfolder flag and checked types.
			// Nothing stops the same folder being added twice.
			DlgFileFolderCustomBackupFolder dlg = new DlgFileFolderCustomBackupFolder(m_Connection, m_ImageJob, StringTable.GetString("TITLE_ADD_FOLDER"));
			if (dlg.ShowDialog(this) == DialogResult.OK)
			{
				FolderSelection folderSelection = new FolderSelection(dlg.Folder);
				folderSelection.IncludeSubfolders = dlg.SubFolders;
				ArrayList checkedExtensionGroups = dlg.GetCheckedExtensionGroups();
				if (checkedExtensionGroups != null && checkedExtensionGroups.Count > 0)
				{
					foreach (DisplayExtensionGroup d in checkedExtensionGroups)
					{
						folderSelection.AddExtensionGroup(d);	
					}
				}
				folderSelection.ShowProperties();
				folderSelection.Checked = true;
				m_lvList.Items.Add(folderSelection);
				
			}
		}

		private void Edit_Click(object sender, System.EventArgs e)
		{
			// MultiSelect is false, so at most one row is selected and only selected[0] is edited.
			ListView.SelectedListViewItemCollection selected = m_lvList.SelectedItems;
			if (selected == null || selected.Count == 0)
				return;

			ListViewItem itemToEdit = selected[0];

			if (itemToEdit is FolderSelection) 
			{
				FolderSelection folderToEdit = itemToEdit as FolderSelection;
				DlgFileFolderCustomBackupFolder dlg = new DlgFileFolderCustomBackupFolder(m_Connection, m_ImageJob, StringTable.GetString("TITLE_EDIT_FOLDER"));
				// Predefined folders carry a DisplayName. The dialog shows that name in
				// special-folder mode, and on OK their FolderName is left as it was.
				if(folderToEdit.DisplayName != null)
				{
					dlg.Folder = folderToEdit.DisplayName;
					dlg.SpecialFolder = true;
				}
				else
				{
					dlg.Folder = folderToEdit.FolderName;
				}
				dlg.SubFolders = folderToEdit.IncludeSubfolders;
				dlg.SetCheckedExtensionGroups(folderToEdit.ExtensionGroups);
				if (dlg.ShowDialog(this) == DialogResult.OK)
				{
					if(folderToEdit.DisplayName == null)
					{
						folderToEdit.FolderName = dlg.Folder;
					}
					folderToEdit.IncludeSubfolders = dlg.SubFolders;

					// The groups are cleared before the dialog's checked groups are re-added, so
					// groups unchecked in the dialog are dropped from the folder.
					folderToEdit.ClearExtensionGroups();
					ArrayList checkedExtensionGroups = dlg.GetCheckedExtensionGroups();
					if (checkedExtensionGroups != null && checkedExtensionGroups.Count > 0)
					{
						foreach (DisplayExtensionGroup d in checkedExtensionGroups)
						{
							folderToEdit.AddExtensionGroup(d);	
						}
					}
					folderToEdit.Checked = true;
					folderToEdit.ShowProperties();
				}
			}
			else if (itemToEdit is FileSelection)
			{
				FileSelection fileToEdit = itemToEdit as FileSelection;
				DlgFileFolderBackupFile dlg = new DlgFileFolderBackupFile(m_Connection, StringTable.GetString("TITLE_EDIT_FILE"));
				dlg.FileName = fileToEdit.FullName;
				if (dlg.ShowDialog(this) == DialogResult.OK)
				{
					// When the chosen name matches any file row, ignoring case, the row is left
					// alone. That includes this row itself when the name is unchanged.
					if (! LookupFileItem (dlg.FileName))
					{
						fileToEdit.FullName = dlg.FileName;
						fileToEdit.Checked = true;
						fileToEdit.ShowProperties();
					}
				}
			}
			else if (itemToEdit is DisplayExtensionGroup)
			{
				DisplayExtensionGroup degToEdit = itemToEdit as DisplayExtensionGroup;
				DlgFileFolderEditFileType dlg = new DlgFileFolderEditFileType (
					StringTable.GetString("TITLE_EDIT_FILE_TYPE"),
					m_Connection);
				dlg.TypeName = degToEdit.Name;
				dlg.Type = degToEdit.Type;
				dlg.TypeId = degToEdit.Id;
				dlg.TypeExtensions = degToEdit.Extensions;

				if (dlg.ShowDialog(this) == DialogResult.OK)
				{
					// make sure we don't have a dup
					// in concept, this check should be satisified during the DlgFileFolderEditFileType
					// but I don't have the data there to see if the type already exists
					DisplayExtensionGroup[] degArray = ProtectorUtils.GetExtensionGroups(m_Connection.Protector);
					// A name that matches a different stored group, ignoring case, stops the edit
					// before anything is saved. Example: renaming to "DOCS" while a group "Docs"
					// with another Id exists shows the error.
					foreach (DisplayExtensionGroup deg in degArray)
					{
						if (deg.Id != dlg.TypeId &&	deg.Name.ToUpper() == dlg.TypeName.ToUpper())
						{
							AlertDialog.Show(this,
								StringTable.GetString("ERR_FILE_TYPE_EXISTS"),
								ParentForm.Text,
								MessageBoxButtons.OK,
								MessageBoxIcon.Error);
							return;
						}
					}

					degToEdit.Name = dlg.TypeName;
					degToEdit.Extensions = dlg.TypeExtensions;

					// AddExtensionGroup writes the edited group over the stored one with the same
					// Id. ReadFileTypes then rebuilds the type rows with this Id checked.
					AddExtensionGroup (degToEdit);
					ReadFileTypes(degToEdit.Id);
				}
			}

		}

		private void AddFile_Click(object sender, System.EventArgs e)
		{
			// The filter and title are reset on each click from the string table.
			m_AddFileDialog.Filter = StringTable.GetString("UIM_MSG_ALL_FILES") + " (*.*)|*.*";
			m_AddFileDialog.Title = StringTable.GetString("UIM_TITLE_OPEN_DIALOG_SELECT_FILES");

			if (m_AddFileDialog.ShowDialog(this) == DialogResult.OK)
			{
				FileSelection fileSelection = null;
				foreach(string sFile in m_AddFileDialog.FileNames)
				{
					// disallow adding files on remote drives.
					if (! ProtectorUtils.IsDriveFixed (m_Connection, sFile))
					{
						AlertDialog.Show(this,
							StringTable.Format("UIM_ERR_PATH_NOT_LOCAL", sFile),
							ParentForm.Text,
							MessageBoxButtons.OK,
							MessageBoxIcon.Error);
						return;
					}

					// Files already in the list, compared ignoring case, are skipped silently.
					if (! LookupFileItem (sFile))
					{
						fileSelection = new FileSelection(sFile);
						fileSelection.Checked = true;
						fileSelection.ShowProperties();
						m_lvList.Items.Add(fileSelection);
					}
				}

				Directory.SetCurrentDirectory("C:\\"); // Without this it might hold up shutdown.
			}
		}

		private void FillinFolderSelectionExtensions(FolderSelection folderSel, FileBackup.Selector sel)
		{
			DisplayExtensionGroup displayDeg = null;
			Array arExt = sel.GetExtensionGroupIds();
			// With no ids the folder keeps its current groups. Ids with no stored group are
			// skipped in the loop.
			if (arExt == null)
				return;

			// find the extension group (s), and put it in the folder extension groups
			foreach (string sExt in arExt)
			{
				displayDeg = LookupDisplayExtensionGroup (sExt);
				if (displayDeg != null)
				{
					folderSel.AddExtensionGroup(displayDeg);
				}
			}
		}

		private DisplayExtensionGroup LookupDisplayExtensionGroup (string sId)
		{
			// create the hashtable first, because we are, looking up items a few times.
			DisplayExtensionGroup displayDeg = null;
			// The table is built from the protector's groups on first use and then reused for
			// every later lookup.
			if (m_htDeg == null)
			{
				m_htDeg = new Hashtable();
				DisplayExtensionGroup[] degs = ProtectorUtils.GetExtensionGroups(m_Connection.Protector);
				foreach(DisplayExtensionGroup d in degs)
				{
					m_htDeg[d.Id] = d;
				}
			}

			// Returns null for an unknown Id, because a Hashtable indexer yields null for a
			// missing key.
			displayDeg = (DisplayExtensionGroup)m_htDeg[sId];

			return displayDeg;
		}

		private void Folders_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Edit is enabled for any single selected row. Remove is enabled for files, for
			// folders not in the predefined list, and for User-type groups. With no selection both
			// buttons are disabled.
			bool bEnable = false;
			bool bCanDelete = false;

			ListView.SelectedListViewItemCollection col = m_lvList.SelectedItems;
			if (col.Count == 1)
			{
				ListViewItem item = col[0];
				if (item is FolderSelection)
				{
					bEnable = true;
					FolderSelection folderSelection = item as FolderSelection;
					bool bfound = false;
					foreach (string vf in m_virtualSystemFolderList)
					{
						if (folderSelection.FolderName == vf)
						{
							bfound = true;
							break;
						}
					}
					if (bfound)
					{
						bCanDelete = false;
					}
					else
					{
						bCanDelete = true;
					}
				}
				else if (item is FileSelection)
				{
					bEnable = true;
					bCanDelete = true;
				}
				else if (item is DisplayExtensionGroup)
				{
					// the Types folder itself can't be deleted
					bEnable = true;
					if (((DisplayExtensionGroup)item).Type == DisplayExtensionGroup.GroupType.User )
					{
						bCanDelete = true;
					}
					else
					{
						bCanDelete = false;
					}
				}
			}
			m_btnEdit.Enabled = bEnable;			
			m_btnDelete.Enabled = bCanDelete;
		}

		private void AddFileType_Click(object sender, System.EventArgs e)
		{
			DlgFileFolderEditFileType dlg = new DlgFileFolderEditFileType(
				StringTable.GetString("TITLE_ADD_FILE_TYPE"),
				m_Connection);
			if (dlg.ShowDialog(this) == DialogResult.OK)
			{
				// ReadFileTypes receives the new group's Id so its row is checked after the list
				// is reread.
				DisplayExtensionGroup degAdd = new DisplayExtensionGroup();
				degAdd.Name = dlg.TypeName;
				degAdd.Extensions = dlg.TypeExtensions;

				AddExtensionGroup (degAdd);
				ReadFileTypes (degAdd.Id);
			}
		}

		private void AddExtensionGroup (DisplayExtensionGroup degAdd)
		{
			// Reads every stored group, puts degAdd in place of the one with the same Id or
			// appends it, then writes the whole array back through the protector.
			try
			{
				bool bfound = false;
				DisplayExtensionGroup[] rgDeg = ProtectorUtils.GetExtensionGroups(m_Connection.Protector);
				for (int i=0 ; i<rgDeg.Length ; ++i)
				{
					DisplayExtensionGroup d = rgDeg[i];
					if (d.Id == degAdd.Id)
					{
						bfound = true;
						rgDeg[i] = degAdd;
						break;
					}

					// A case-insensitive name clash with another group shows an error and blocks
					// the append. The loop keeps going, so an Id match later in the array still
					// replaces that entry.
					if (degAdd.Name.ToUpper() == d.Name.ToUpper())
					{
						// duplicate while we edit
						bfound = true;
						AlertDialog.Show(this,
							StringTable.GetString("ERR_FILE_TYPE_EXISTS"),
							ParentForm.Text,
							MessageBoxButtons.OK,
							MessageBoxIcon.Error);
					}
				}

				if (!bfound)
				{				
					// Appending copies into an array one longer. Example: 5 stored groups give 6
					// slots, with degAdd at index 5.
					DisplayExtensionGroup[] degNew = new DisplayExtensionGroup [rgDeg.Length + 1];
					rgDeg.CopyTo (degNew, 0);
					degNew[rgDeg.Length] = degAdd;
					ProtectorUtils.SetExtensionGroups(m_Connection.Protector, degNew);
				}
				else
				{
					// Reached after an in-place replacement or a name clash. After a clash only,
					// the array is written back unchanged.
					ProtectorUtils.SetExtensionGroups(m_Connection.Protector, rgDeg);
				}
			}
			catch (Exception e1)
			{
				Result res = new Result("ERR_SAVING_BACKUP_PROPERTIES");
				VProUtils.ShowErrorMessage(Handle, StringTable.GetString("TITLE_ERROR"), res, e1.Message, VProUtils.MessageFlags.Error);
			}
		}

		private void ReadFileTypes()
		{
			ReadFileTypes(null);
		}

		private void ReadFileTypes(string sSelectId)
		{
			// Ids of the checked type rows are stored as both key and value, so a non-null lookup
			// means the group was checked.
			Hashtable htChecked = new Hashtable();
			string sIdExtensionGrouop = null;

			// BeginUpdate holds redraws until EndUpdate while the type rows are removed and
			// re-added.
			m_lvList.BeginUpdate();

			// first, remove the file types that we have
			// remembering what is checked.
			foreach (ListViewItem item in m_lvList.Items)
			{
				if (item is DisplayExtensionGroup)
				{
					// remove all the extension groups, because we are updating the list
					if(item.Checked)
					{
						sIdExtensionGrouop = ((DisplayExtensionGroup)item).Id;
						htChecked[sIdExtensionGrouop] = sIdExtensionGrouop;
					}

					m_lvList.Items.Remove (item);
				}
			}

			//We may have new ones to select
			if(sSelectId != null)
			{
				// The given Id is checked on reload even if its row did not exist or was unchecked
				// before.
				htChecked[sSelectId] = sSelectId;
			}

			// now read the list back in.
			DisplayExtensionGroup[] egArray = ProtectorUtils.GetExtensionGroups(m_Connection.Protector);
			foreach (DisplayExtensionGroup eg in egArray)
			{
				eg.ShowProperties();
				// Rows are rebuilt from the protector's current groups, so renamed or deleted
				// groups show their stored state. Only groups whose Id was remembered come back
				// checked.
				if (htChecked[eg.Id] != null)
				{
					eg.Checked = true;
				}
				m_lvList.Items.Add (eg);
			}

			m_lvList.EndUpdate();
		}

		private void m_btnRemove_Click(object sender, System.EventArgs e)
		{
			ListView.SelectedListViewItemCollection selected = m_lvList.SelectedItems;
			if (selected == null || selected.Count == 0)
				return;

			
			// get the eligible selctions
			int iCount = 0;
			// The array is sized to the selection. Slots not filled by User-type groups stay null
			// when it is passed to ClearExtensionGroups.
			DisplayExtensionGroup[] extensionsToDelete = new DisplayExtensionGroup[selected.Count];
			DisplayExtensionGroup deg;
			foreach (ListViewItem item in selected)
			{
				#region Process file types

				if (item is DisplayExtensionGroup)
				{
					deg = item as DisplayExtensionGroup;

					// Only User-type groups are collected for deletion. Other types still reach
					// the ClearExtensionGroups call below, but they are not placed in the array.
					if(deg.Type == DisplayExtensionGroup.GroupType.User)
					{
						extensionsToDelete[iCount] = item as DisplayExtensionGroup;						
						iCount++;
					}

					ProtectorUtils.ClearExtensionGroups(m_Connection.Protector, extensionsToDelete);	
					ReadFileTypes();
				}

				#endregion

				#region Process Folders

				if (item is FolderSelection) 
				{
					// Folder and file rows are only removed from the list. The job's FileBackup
					// changes only when Next saves the checked rows.
					m_lvList.Items.Remove (item);
					return;
				}

				#endregion

				#region Process Files

				if (item is FileSelection) 
				{
					m_lvList.Items.Remove (item);
					return;
				}

				#endregion
			}
		}

		private void Select_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			string sKey = e.Link.LinkData.ToString();
			// Any link key other than the two known ones leaves bChecked true.
			bool	bChecked = true;

			if (sKey == KEY_SELECT_ALL)
			{
				bChecked = true;
			}
			else if (sKey == KEY_SELECT_NONE)
			{
				bChecked = false;
			}

			// Every row is set, including predefined folders and file types.
			foreach(ListViewItem item in m_lvList.Items)
			{
				item.Checked = bChecked;
			}
		}

		private bool LookupFileItem (string sItem)
		{
			bool bfound = false;
			FileSelection fileSel;
			foreach (ListViewItem file in m_lvList.Items)
			{
				if (file is FileSelection)
				{
					fileSel = file as FileSelection;
					// Only FileSelection rows are compared. The match uses the full path and
					// ignores case, so "C:\A.txt" matches "c:\a.TXT".
					if (string.Compare (fileSel.FullName, sItem, true) == 0)
					{
						bfound = true;
						break;
					}
				}
			}

			return bfound;
		}
	}
}
