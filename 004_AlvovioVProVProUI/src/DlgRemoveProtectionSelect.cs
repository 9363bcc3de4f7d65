/*
 * Two modal dialogs built on BaseDialog. The first shows a checklist of backup jobs, with every
 * row checked at the start. On OK it refills the same ArrayList the caller passed in with the
 * checked rows, and on Cancel it empties that list, so the caller reads the outcome through
 * alCheckedJobs. The second lists restore-point history items and sorts them by column. After a
 * Yes confirmation it calls Delete on every row and closes with OK only if no exception was
 * raised.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using Alvovio.UI.Forms;
using Alvovio.UI.Controls;
using Alvovio.Resources;
using VProAuto;
using Microsoft.Win32;
using System.Text;
using VProObj;
using Alvovio.VPro;
using Alvovio.VPro.VProUI;


namespace Alvovio.VPro.VProUI
{
	public class DlgRemoveProtectionSelect : BaseDialog
	{

		#region Data Members
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ListView m_JobsListView;
        private System.Windows.Forms.ColumnHeader NameHeader;
        private System.Windows.Forms.ColumnHeader ContentsHeader;
		private System.Windows.Forms.ColumnHeader LocationHeader;
		private System.Windows.Forms.ColumnHeader LastRunHeader;
        private System.Windows.Forms.ColumnHeader NextRunHeader;
		private System.Windows.Forms.Label m_labelHeading;
		private Alvovio.UI.Controls.SymButton MyOKButton;
		private Alvovio.UI.Controls.SymButton MyCancelButton;

		/// <summary>
		/// Items that are checked when dialog is launched
		/// </summary>
		ArrayList m_alJobs;
        /// <summary>
        /// Passed to each OtherJobItem that AddItemsToLists builds, so the rows work against the
        /// same connection as the dialog.
        /// </summary>
        private VProConnection m_Connection;

		#endregion

		#region Overrides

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
		private void InitializeComponent()
		{
            this.NextRunHeader = new System.Windows.Forms.ColumnHeader();
            this.LastRunHeader = new System.Windows.Forms.ColumnHeader();
            this.m_labelHeading = new System.Windows.Forms.Label();
            this.NameHeader = new System.Windows.Forms.ColumnHeader();
            this.m_JobsListView = new System.Windows.Forms.ListView();
            this.ContentsHeader = new System.Windows.Forms.ColumnHeader();
            this.LocationHeader = new System.Windows.Forms.ColumnHeader();
            this.MyOKButton = new Alvovio.UI.Controls.SymButton();
            this.MyCancelButton = new Alvovio.UI.Controls.SymButton();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.MyOKButton);
            this.BaseButtonBar.Controls.Add(this.MyCancelButton);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 228);
            this.BaseButtonBar.Size = new System.Drawing.Size(830, 40);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_JobsListView);
            this.ContentArea.Controls.Add(this.m_labelHeading);
            this.ContentArea.Size = new System.Drawing.Size(830, 228);
            // 
            // NextRunHeader
            // 
            this.NextRunHeader.Text = "*Next Run";
            this.NextRunHeader.Width = 141;
            // 
            // LastRunHeader
            // 
            this.LastRunHeader.Text = "*Last Run";
            this.LastRunHeader.Width = 190;
            // 
            // m_labelHeading
            // 
            this.m_labelHeading.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)); // Note: this property was anchored in addition to the other code to correctly resize the control
            this.m_labelHeading.Location = new System.Drawing.Point(7, 7);
            this.m_labelHeading.Name = "m_labelHeading";
            this.m_labelHeading.Size = new System.Drawing.Size(815, 49);
            this.m_labelHeading.TabIndex = 0;
            this.m_labelHeading.Text = "*The following backup definitoinis protect {0}.  Select backup definitions to hav" +
                "e {0} removed.";
            this.m_labelHeading.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // NameHeader
            // 
            this.NameHeader.Text = "*Name";
            this.NameHeader.Width = 162;
            // 
            // m_JobsListView
            // 
            this.m_JobsListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))); // Note: this property was anchored in addition to the other code to correctly resize the control
            this.m_JobsListView.CheckBoxes = true;
            this.m_JobsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.NameHeader,
            this.ContentsHeader,
            this.LocationHeader,
            this.LastRunHeader,
            this.NextRunHeader});
            this.m_JobsListView.FullRowSelect = true;
            this.m_JobsListView.GridLines = true;
            this.m_JobsListView.Location = new System.Drawing.Point(7, 61);
            this.m_JobsListView.Name = "m_JobsListView";
            this.m_JobsListView.Size = new System.Drawing.Size(815, 154);
            this.m_JobsListView.TabIndex = 1;
            this.m_JobsListView.UseCompatibleStateImageBehavior = false;
            this.m_JobsListView.View = System.Windows.Forms.View.Details;
            this.m_JobsListView.SelectedIndexChanged += new System.EventHandler(this.m_JobsListView_SelectedIndexChanged);
            // 
            // ContentsHeader
            // 
            this.ContentsHeader.Text = "*Drives";
            this.ContentsHeader.Width = 138;
            // 
            // LocationHeader
            // 
            this.LocationHeader.Text = "*Destination";
            this.LocationHeader.Width = 158;
            // 
            // MyOKButton
            // 
            this.MyOKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            BaseButtonBar.SetAutoResize508Button(this.MyOKButton, true);
            // Note: disabled AutoSize because it can cause button data to be truncated
            this.MyOKButton.Location = new System.Drawing.Point(667, 10);
            this.MyOKButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.MyOKButton.Name = "MyOKButton";
            this.MyOKButton.Size = new System.Drawing.Size(75, 23);
            this.MyOKButton.TabIndex = 0;
            this.MyOKButton.Text = "*OK";
            this.MyOKButton.UseVisualStyleBackColor = false;
            this.MyOKButton.Click += new System.EventHandler(this.MyOKButton_Click);
            // 
            // MyCancelButton
            // 
            this.MyCancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            BaseButtonBar.SetAutoResize508Button(this.MyCancelButton, true);
            // Note: disabled AutoSize because it can cause button data to be truncated
            this.MyCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.MyCancelButton.Location = new System.Drawing.Point(748, 10);
            this.MyCancelButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.MyCancelButton.Name = "MyCancelButton";
            this.MyCancelButton.Size = new System.Drawing.Size(75, 23);
            this.MyCancelButton.TabIndex = 1;
            this.MyCancelButton.Text = "*Cancel";
            this.MyCancelButton.UseVisualStyleBackColor = false;
            this.MyCancelButton.Click += new System.EventHandler(this.MyCancelButton_Click);
            // 
            // DlgRemoveProtectionSelect
            // 
            this.AcceptButton = this.MyOKButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.MyCancelButton;
            this.ClientSize = new System.Drawing.Size(830, 268);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgRemoveProtectionSelect";
            this.Text = "*Remove Protection";
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
		#endregion	// Overrides

		#region Construction
		/// <summary>
		/// Order matters here. m_alJobs must be set before AddItemsToLists reads it, and
		/// InitializeComponent must create the controls before LoadGraphics, the heading text and
		/// the list filling touch them. The heading replaces the designer placeholder with a
		/// localized string built from sDrive.
		/// </summary>
		public DlgRemoveProtectionSelect(VProConnection conn, string sDrive, ArrayList alJobs)
		{
            m_Connection = conn;

			m_alJobs = alJobs;
			InitializeComponent();
			LoadGraphics();
            m_labelHeading.Text = StringTable.Format("UIM_MSG_REMOVE_DRIVE_FROM_SELECTED_BACKUPS", sDrive);
			AddItemsToLists();
		}
		#endregion	// Construction

		/// <summary>
		/// Any failure while looking up strings is swallowed, which leaves the designer captions
		/// that start with an asterisk in place.
		/// </summary>
		public override void LocalizeText()
		{
			try
			{
				this.Text = StringTable.GetString("TITLE_REMOVE_PROTECTION");

				MyOKButton.Text = StringTable.GetString("BUTTON_OK");
				MyCancelButton.Text = StringTable.GetString("BUTTON_CANCEL");

				NameHeader.Text = StringTable.GetString("COL_NAME");
                
				ContentsHeader.Text = StringTable.GetString("COL_TYPE");
				LocationHeader.Text = StringTable.GetString("COL_DESTINATION");
				LastRunHeader.Text = StringTable.GetString("COL_LAST_RUN");
				NextRunHeader.Text = StringTable.GetString("COL_NEXT_RUN");
			}
			catch{}
		}

		#region Private functions
		private void LoadGraphics()
		{
			m_JobsListView.SmallImageList = ImageService.MasterImageList16;
		}
	
		/// <summary>
		/// Errors are reported in a message box rather than thrown. Rows added before the failure
		/// stay in the list, and EndUpdate in the finally block runs on every path, so the list
		/// always repaints.
		/// </summary>
		private void AddItemsToLists()
		{
			try
			{
                m_JobsListView.BeginUpdate();
                m_JobsListView.Items.Clear();

                bool bFirst = true;

				// Each element is cast to OtherJobItem. An element of any other type throws
				// InvalidCastException, which the general handler below reports as a read error.
				foreach (OtherJobItem item in m_alJobs)
				{
                    // The list gets a new item built from the input's volume, image job and
                    // protection type, not the input object itself. As a result, the objects later
                    // returned through alCheckedJobs differ from the ones passed in.
                    OtherJobItem newItem = new OtherJobItem(m_Connection, item.Volume, item.ImageJob, item.iProtectionType);
                    newItem.ShowProperties();
                    m_JobsListView.Items.Add(newItem);

                    newItem.Checked = true;
                    // Only the first row receives focus. The bFirst flag makes sure later rows
                    // leave it there.
                    if (bFirst)
                    {
                        newItem.Focused = true;
                        bFirst = false;
                    }
				}
            }
            catch (System.UnauthorizedAccessException e)
            {
                Result result = new Result("MSG_NO_PERMISSIONS");
                VProUtils.ShowErrorMessage(Handle, this.Text, result, e.Message, VProUtils.MessageFlags.Error);
                return;
            }
            catch (Exception e)
            {
                Result result = new Result("ERR_READING_BACKUP_DEFINITIONS");
                VProUtils.ShowErrorMessage(Handle, this.Text, result, e.Message, VProUtils.MessageFlags.Error);
                return;
            }
            finally
            {
                m_JobsListView.EndUpdate();
            }
		}

        /// <summary>
        /// With nothing checked, an alert is shown and the dialog stays open. Otherwise the shared
        /// list is rebuilt from the checked rows. For example, three jobs passed in with one
        /// unchecked by the user leave two items in alCheckedJobs.
        /// </summary>
        private void MyOKButton_Click(object sender, System.EventArgs e)
        {
            if (m_JobsListView.CheckedItems.Count == 0)
            {
                //	Must select an item
                AlertDialog.Show(this,
                                 StringTable.GetString("UIM_ERR_MUST_SELECT_DEFINITION"),
                                 StringTable.GetString("TITLE_ERROR"),
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Hand);

                return;
            }

            m_alJobs.Clear();

            foreach (OtherJobItem item in m_JobsListView.CheckedItems)
            {
                m_alJobs.Add(item);
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Emptying the shared list lets a caller that reads alCheckedJobs after Cancel see zero
        /// jobs. Escape reaches this handler too, because this button is the form's CancelButton.
        /// </summary>
        private void MyCancelButton_Click(object sender, System.EventArgs e)
        {
            m_alJobs.Clear();
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Any selection is undone as soon as it happens, so rows never stay highlighted and the
        /// checkboxes are the only state the user changes.
        /// </summary>
        private void m_JobsListView_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_JobsListView.SelectedItems.Count > 0)
            {
                // Clear selection
                foreach (OtherJobItem selectedItem in m_JobsListView.SelectedItems)
                {
                    selectedItem.Selected = false;
                }
            }
        }

        #endregion

        #region Properties
        /// <summary>
        /// Returns the same ArrayList instance the constructor received, so the OK and Cancel
        /// handlers' changes to it are visible here.
        /// </summary>
        public ArrayList alCheckedJobs
        {
            get
            {
                return m_alJobs;
            }
        }
        #endregion
    }


    public class DlgRemoveDeletedPoints : BaseDialog
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label m_lDescription;
        private System.Windows.Forms.ListView m_listView;
        private System.Windows.Forms.ColumnHeader m_Range;
        private System.Windows.Forms.ColumnHeader m_Contents;
        private System.Windows.Forms.ColumnHeader m_Location;
        private System.Windows.Forms.PictureBox pictureBox1;
        private Alvovio.UI.Controls.SymButton m_DeleteButton;
        private Alvovio.UI.Controls.SymButton m_MyCancelButton;
        private VProConnection m_Connection;
        private VProAuto.IProtectorAuto m_Protector;
        private ColumnHeader m_Type;
        /// <summary>
        /// The RestorePointHistoryItem objects passed in are added to the list view as rows
        /// themselves, without copies.
        /// </summary>
        private ArrayList m_alItems;
        /// <summary>
        /// Starts at 0, the date column. Together with m_bCurrentSortAscending it decides the
        /// direction of the next sort.
        /// </summary>
        private int m_iCurrentSortColumn;

        #region Overrides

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

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgRemoveDeletedPoints));
            this.m_Location = new System.Windows.Forms.ColumnHeader();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.m_lDescription = new System.Windows.Forms.Label();
            this.m_Contents = new System.Windows.Forms.ColumnHeader();
            this.m_listView = new System.Windows.Forms.ListView();
            this.m_Range = new System.Windows.Forms.ColumnHeader();
            this.m_Type = new System.Windows.Forms.ColumnHeader();
            this.m_DeleteButton = new Alvovio.UI.Controls.SymButton();
            this.m_MyCancelButton = new Alvovio.UI.Controls.SymButton();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.m_DeleteButton);
            this.BaseButtonBar.Controls.Add(this.m_MyCancelButton);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 251);
            this.BaseButtonBar.Size = new System.Drawing.Size(769, 40);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_lDescription);
            this.ContentArea.Controls.Add(this.m_listView);
            this.ContentArea.Controls.Add(this.pictureBox1);
            this.ContentArea.Size = new System.Drawing.Size(769, 251);
            // 
            // m_Location
            // 
            this.m_Location.Text = "*Location";
            this.m_Location.Width = 275;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = global::Alvovio.VPro.VProUI.Properties.Resources.status_problem_32;
            this.pictureBox1.Location = new System.Drawing.Point(7, 7);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 12;
            this.pictureBox1.TabStop = false;
            // 
            // m_lDescription
            // 
            this.m_lDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)); // Note: this property was anchored in addition to the other code to correctly resize the control
            this.m_lDescription.BackColor = System.Drawing.Color.Transparent;
            this.m_lDescription.Location = new System.Drawing.Point(49, 7);
            this.m_lDescription.Name = "m_lDescription";
            this.m_lDescription.Size = new System.Drawing.Size(714, 77);
            this.m_lDescription.TabIndex = 9;
            this.m_lDescription.Text = resources.GetString("m_lDescription.Text");
            // 
            // m_Contents
            // 
            this.m_Contents.Text = "*Drives";
            this.m_Contents.Width = 130;
            // 
            // m_listView
            // 
            this.m_listView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))); // Note: this property was anchored in addition to the other code to correctly resize the control
            this.m_listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_Range,
            this.m_Contents,
            this.m_Type,
            this.m_Location});
            this.m_listView.FullRowSelect = true;
            this.m_listView.GridLines = true;
            this.m_listView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.m_listView.HideSelection = false;
            this.m_listView.Location = new System.Drawing.Point(7, 91);
            this.m_listView.Name = "m_listView";
            this.m_listView.Size = new System.Drawing.Size(754, 149);
            this.m_listView.TabIndex = 10;
            this.m_listView.UseCompatibleStateImageBehavior = false;
            this.m_listView.View = System.Windows.Forms.View.Details;
            this.m_listView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.m_listView_ColumnClick);
            // 
            // m_Range
            // 
            this.m_Range.Text = "*Date";
            this.m_Range.Width = 170;
            // 
            // m_Type
            // 
            this.m_Type.Text = "*Type";
            this.m_Type.Width = 150;
            // 
            // m_DeleteButton
            // 
            this.m_DeleteButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            BaseButtonBar.SetAutoResize508Button(this.m_DeleteButton, true);
            this.m_DeleteButton.AutoSize = true;
            
            this.m_DeleteButton.Location = new System.Drawing.Point(606, 10);
            this.m_DeleteButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_DeleteButton.Name = "m_DeleteButton";
            this.m_DeleteButton.Size = new System.Drawing.Size(75, 24);
            this.m_DeleteButton.TabIndex = 0;
            this.m_DeleteButton.Text = "*Delete";
            this.m_DeleteButton.UseVisualStyleBackColor = false;
            this.m_DeleteButton.Click += new System.EventHandler(this.m_DeleteButton_Click);
            // 
            // m_MyCancelButton
            // 
            this.m_MyCancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            BaseButtonBar.SetAutoResize508Button(this.m_MyCancelButton, true);
            this.m_MyCancelButton.AutoSize = true;
            this.m_MyCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_MyCancelButton.Location = new System.Drawing.Point(686, 10);
            this.m_MyCancelButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_MyCancelButton.Name = "m_MyCancelButton";
            this.m_MyCancelButton.Size = new System.Drawing.Size(75, 24);
            this.m_MyCancelButton.TabIndex = 1;
            this.m_MyCancelButton.Text = "*Cancel";
            this.m_MyCancelButton.UseVisualStyleBackColor = false;
            this.m_MyCancelButton.Click += new System.EventHandler(this.m_MyCancelButton_Click);
            // 
            // DlgRemoveDeletedPoints
            // 
            this.AcceptButton = this.m_DeleteButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.m_MyCancelButton;
            this.ClientSize = new System.Drawing.Size(769, 291);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(777, 250);
            this.Name = "DlgRemoveDeletedPoints";
            this.Text = "*Synchronize History";
            this.BaseButtonBar.ResumeLayout(false);
            this.BaseButtonBar.PerformLayout();
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion	// Overrides

        #region Construction
        bool m_bCurrentSortAscending = true;

        /// <summary>
        /// The connection is stored after the controls are built, and Protector is read only when a
        /// connection was given. The closing call with null arguments applies the starting sort,
        /// date column ascending, without toggling the direction.
        /// </summary>
        public DlgRemoveDeletedPoints(VProConnection vProConn, ArrayList alItems)
        {
            m_alItems = alItems;
            InitializeComponent();
            LoadGraphics();
            LoadStrings();

            m_Connection = vProConn;
            if (vProConn != null)
            {
                m_Protector = m_Connection.Protector;
            }

            this.Cursor = Cursors.WaitCursor;
            AddItemsToLists();
            this.Cursor = Cursors.Default;

            //	Artifical click on listview column to get sorting in the proper direction
            // next time we get sorted
            m_listView_ColumnClick(null, null);
        }
        #endregion	// Construction

        /// <summary>
        /// Left empty because LoadStrings, called from the constructor, sets all the localized
        /// text.
        /// </summary>
        public override void LocalizeText()
        {
        }

        /// <summary>
        /// Any lookup failure is swallowed and the rest of the captions are skipped. The aligner
        /// runs after the button captions are set, so it lays the buttons out for the localized
        /// text.
        /// </summary>
        private void LoadStrings()
        {
            try
            {
                Text = StringTable.GetString("UIM_TITLE_CLEAN_UP_DELETED_IN_STORAGE_LOCATION");
                m_Range.Text = StringTable.GetString("COL_EVENTS_DATE");
                m_Contents.Text = StringTable.GetString("COL_DRIVES");
                m_Type.Text = StringTable.GetString("COL_TYPE");
                m_Location.Text = StringTable.GetString("COL_IMAGEJOBFOLDERSEDITOR_FILE");

                m_lDescription.Text = StringTable.GetString("UIM_MSG_CLEANUP_DELETED_DESCRIPTION");

                m_DeleteButton.Text = StringTable.GetString("BUTTON_REMOVE");
                m_MyCancelButton.Text = StringTable.GetString("BUTTON_CANCEL");

                // Resize buttons for 500% fonts
                ButtonAligner btnAligner = new ButtonAligner();
                btnAligner.AddControl(m_DeleteButton);
                btnAligner.AddControl(m_MyCancelButton);
                btnAligner.Layout();
            }
            catch { }
        }

        private void LoadGraphics()
        {
            m_listView.SmallImageList = ImageService.MasterImageList16;
        }

        /// <summary>
        /// Clicking the same column flips the direction, and a different column starts ascending.
        /// For example, starting at column 0 ascending, a click on column 0 gives descending, then
        /// a click on column 2 gives column 2 ascending. A null e only reapplies the current
        /// settings. Assigning a new comparer makes the ListView sort again.
        /// </summary>
        private void m_listView_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            if (e != null)
            {
                if (e.Column == m_iCurrentSortColumn)
                {
                    m_bCurrentSortAscending = !m_bCurrentSortAscending;
                }
                else
                {
                    m_bCurrentSortAscending = true;
                }
                m_iCurrentSortColumn = e.Column;
            }
            m_listView.ListViewItemSorter = new RestorePointHistoryItemComparer(m_iCurrentSortColumn, m_bCurrentSortAscending);
        }

        /// <summary>
        /// The dialog closes only when DeleteTimes returns true. After a No answer or a failed
        /// delete it stays open.
        /// </summary>
        private void m_DeleteButton_Click(object sender, System.EventArgs e)
        {
            if (DeleteTimes())
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void m_MyCancelButton_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }



        /// <summary>
        /// ShowProperties2 is called on each item before it is added as a row. Unlike the other
        /// dialog, there is no try block, so an exception leaves the method before EndUpdate.
        /// </summary>
        public void AddItemsToLists()
        {
            m_listView.BeginUpdate();
            m_listView.Items.Clear();

            foreach (RestorePointHistoryItem p in m_alItems)
            {
                p.ShowProperties2();
                m_listView.Items.Add(p);
            }

            m_listView.EndUpdate();
        }

        /// <summary>
        /// Returns false on No or on any exception, and true only after every row's Delete has
        /// returned. The cursor is reset to Default on each path that gets past the confirmation.
        /// </summary>
        private bool DeleteTimes()
        {
            DialogResult dlgrslt = AlertDialog.Show(this,
                                       StringTable.GetString("UIM_MSG_CONFIRM_DELETE_DELETED"),
                                       this.Text,
                                       MessageBoxButtons.YesNo,
                                       MessageBoxIcon.Warning);

            if (DialogResult.No == dlgrslt)
            {
                return false;
            }

            this.Cursor = Cursors.WaitCursor;

            try
            {
                // Every row is deleted whether or not it is selected. If an exception stops the
                // loop partway, the earlier deletions are not undone.
                foreach (RestorePointHistoryItem item in m_listView.Items)
                {
                    item.Delete();
                }

                this.Cursor = Cursors.Default;
                AlertDialog.Show(this,
                                 StringTable.GetString("UIM_MSG_SELECTED_TIMES_DELETED"),
                                 this.Text,
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Information);
            }
            catch (System.UnauthorizedAccessException e)
            {
                Result result = new Result("MSG_NO_PERMISSIONS");
                VProUtils.ShowErrorMessage(Handle, this.Text, result, e.Message, VProUtils.MessageFlags.Error);
                this.Cursor = Cursors.Default;
                return false;
            }
            catch (Exception e)
            {
                Result result = new Result("ERR_REMOVING_TIMES");
                VProUtils.ShowErrorMessage(Handle, this.Text, result, e.Message, VProUtils.MessageFlags.Error);
                this.Cursor = Cursors.Default;
                return false;
            }

            return true;
        }
    }
}
