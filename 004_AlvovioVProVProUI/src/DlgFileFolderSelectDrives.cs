/*
 * Shows the connection's valid volumes as a checkbox list and lets the caller read or preset the
 * checked ones through SelectedDrives, whose items carry the Volume object in their Tag. The
 * constructor fills the list, and OK_Click refuses an empty selection. The FormClosing handler
 * turns that refusal into a cancelled close by reading and then resetting a flag the two handlers
 * share.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Management;
using System.Text;

using Alvovio.Resources;
using Alvovio.UI.Controls;
using Alvovio.UI.Forms;
using VProAuto;
using VProObj;


namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// Dialog for selecting the drives to back up.
	/// </summary>
	public class DlgFileFolderSelectDrives : BaseDialog
	{
		/// <summary>
		/// Set by OK_Click when nothing is checked. The FormClosing handler reads it once and
		/// clears it, so only the next close is cancelled.
		/// </summary>
		private bool m_bCancelClose;
		private VProConnection m_Connection;
		private IProtectorAuto m_Protector;
        private System.ComponentModel.IContainer components;
        private SymButton m_btnOK;
        private SymButton m_btnCancel;
        private System.Windows.Forms.ListView m_lvDrives;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ImageList imageList1;        

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="vProConn"></param>
        public DlgFileFolderSelectDrives(VProConnection vProConn)
        {
            m_Connection = vProConn;
            if (null != m_Connection)
            {
                m_Protector = m_Connection.Protector;
            }

            InitializeComponent();

            try
            {                
                // Removes the sample item that InitializeComponent adds, so only volumes from the
                // connection remain. Any exception while loading is swallowed, which leaves the
                // list empty or partly filled.
                m_lvDrives.Items.Clear();
                Volume[] drives = m_Connection.Volumes;
                if(null != drives)
                {
                    System.Windows.Forms.ListViewItem item = null;
                    foreach(Volume v in drives)
                    {
                        //Only return Volumes that not hidden.
                        if(v.Valid)
                        {
                            // Each item shows the volume's display name and keeps the Volume in
                            // Tag, which SelectedDrives reads back.
                            item = new System.Windows.Forms.ListViewItem(v.DisplayName);
                            item.ImageIndex = 0;
                            item.Tag = v;
                            m_lvDrives.Items.Add(item);
                        }
                    }
                }
            }
            catch
            {
            }
        }  

        public override void LocalizeText()
        {
            try
            {
				 this.Text = StringTable.GetString("UIM_TITLE_DRIVES_TO_BACKUP");
                 m_btnOK.Text = StringTable.GetString("BUTTON_OK");
                 m_btnCancel.Text = StringTable.GetString("BUTTON_CANCEL");
            }
            catch
            {
            }
        }

		private void OK_Click(object sender, System.EventArgs e)
		{
			if(this.m_lvDrives.CheckedIndices.Count ==0)
			{
				 AlertDialog.Show(this, StringTable.GetString("ERR_VOLUME_REQUIRED"),this.Text,
                           MessageBoxButtons.OK,
                           MessageBoxIcon.Hand);
			    // The alert is shown before Close. The flag then makes FormClosing cancel this
			    // close, so the user can still pick a drive.
			    m_bCancelClose = true;
			}
			Close();
		}

		private void Cancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void FileFolderSelectDrivesForm_Load(object sender, System.EventArgs e)
		{
		}

		private void DlgFileFolderSelectDrives_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			e.Cancel = m_bCancelClose;
			m_bCancelClose = false;

		}

		public ArrayList SelectedDrives
		{
			get
			{
				// Returns the Tag of each checked item, in list order. When nothing is checked,
				// the result is an empty ArrayList.
				ArrayList selected = new ArrayList();
				foreach (System.Windows.Forms.ListViewItem item in m_lvDrives.CheckedItems)
				{
					selected.Add(item.Tag);
				}
				return selected;
			}
			set
			{
				string strId = null;
				Volume sItem = null;
				bool bIsSelected;
			
				// Items are matched by Volume.ID rather than by reference, so volumes from another
				// lookup still check the right items. Example: with items A, B and C and a value
				// holding only B's ID, only B ends up checked, and items not in value are
				// unchecked.
				foreach (System.Windows.Forms.ListViewItem item in m_lvDrives.Items)
				{
					bIsSelected = false;
					sItem = item.Tag as Volume;
					foreach (Volume s in value)
					{
						strId = s.ID;
						if (sItem.ID == strId)
						{
							bIsSelected = true;
							break;
						}
					}
					if (bIsSelected)
						item.Checked = true;
					else
						item.Checked = false;
				}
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem("*System (C:)");
            this.m_btnOK = new Alvovio.UI.Controls.SymButton();
            this.m_btnCancel = new Alvovio.UI.Controls.SymButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.m_lvDrives = new System.Windows.Forms.ListView();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.m_btnOK);
            this.BaseButtonBar.Controls.Add(this.m_btnCancel);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 237);
            this.BaseButtonBar.Size = new System.Drawing.Size(288, 40);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_lvDrives);
            this.ContentArea.Size = new System.Drawing.Size(288, 237);
            // 
            // m_btnOK
            // 
            this.m_btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_btnOK, true);
            this.m_btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_btnOK.Location = new System.Drawing.Point(125, 10);
            this.m_btnOK.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(75, 23);
            this.m_btnOK.TabIndex = 14;
            this.m_btnOK.Text = "*OK";
            this.m_btnOK.UseVisualStyleBackColor = false;
            this.m_btnOK.Click += new System.EventHandler(this.OK_Click);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_btnCancel, true);
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Location = new System.Drawing.Point(206, 10);
            this.m_btnCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
            this.m_btnCancel.TabIndex = 15;
            this.m_btnCancel.Text = "*Cancel";
            this.m_btnCancel.UseVisualStyleBackColor = false;
            this.m_btnCancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "*Drives";
            this.columnHeader1.Width = 242;
            // 
            // m_lvDrives
            // 
            this.m_lvDrives.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lvDrives.CheckBoxes = true;
            this.m_lvDrives.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                         this.columnHeader1});
            this.m_lvDrives.GridLines = true;
            this.m_lvDrives.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            listViewItem1.StateImageIndex = 0;
            this.m_lvDrives.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
                                                         listViewItem1});
            this.m_lvDrives.Location = new System.Drawing.Point(8, 10);
            this.m_lvDrives.Name = "m_lvDrives";
            this.m_lvDrives.Size = new System.Drawing.Size(272, 216);
            this.m_lvDrives.SmallImageList = this.imageList1;
            this.m_lvDrives.TabIndex = 1;
            this.m_lvDrives.UseCompatibleStateImageBehavior = false;
            this.m_lvDrives.View = System.Windows.Forms.View.Details;
            // 
            // DlgFileFolderSelectDrives
            // 
            this.AcceptButton = this.m_btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.m_btnCancel;
            this.ClientSize = new System.Drawing.Size(288, 277);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgFileFolderSelectDrives";
            this.Text = "*Select Drives To Back Up";
            this.Load += new System.EventHandler(this.FileFolderSelectDrivesForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DlgFileFolderSelectDrives_FormClosing);
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
