/*
 * Shows a confirmation dialog listing the recovery points of one image set before they are
 * deleted, and reports the user's answer through DialogResult. The constructor only stores the
 * set. The list is filled when the form loads: the base image comes first, then each incremental,
 * each wrapped in an IncrementalItem. The list is display-only, because its selection handler
 * clears any selection or focus the user makes. Yes closes the form with DialogResult.Yes and No
 * closes it with DialogResult.No.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VProObj;
using Alvovio.Resources;

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// Summary description for DlgConfirmDeleteSet.
	/// </summary>
	public class DlgConfirmDeleteSet : Alvovio.UI.Forms.BaseDialog
	{
		/// <summary>
		/// Details-view list of the set's points; every row added to it is an IncrementalItem,
		/// which the selection handler relies on when it casts.
		/// </summary>
		private System.Windows.Forms.ListView m_li_Select;
		private System.Windows.Forms.ColumnHeader m_colSelDate;
		private System.Windows.Forms.ColumnHeader m_colSelType;

		/// <summary>
		/// Set passed to the constructor; it is read only when the form loads, so a null set just
		/// leaves the list empty.
		/// </summary>
		private ImageSet m_iSet;
		private System.Windows.Forms.Label m_lAreYouSure;
		private System.Windows.Forms.Label m_lDeletingDesc;
		private System.Windows.Forms.PictureBox pictureBox1;
        private Alvovio.UI.Controls.SymButton m_YesButton;
        private Alvovio.UI.Controls.SymButton m_NoButton;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

        /// <summary>
        /// Constructor
        /// </summary>
        public DlgConfirmDeleteSet( ImageSet iSet)
        {
            InitializeComponent();

            m_iSet = iSet;
        }

        /// <summary>
        /// Localize the text
        /// </summary>
        public override void LocalizeText()
        {
            // Any failed lookup is swallowed, so the designer's "*"-prefixed placeholder text
            // stays on controls not yet assigned.
            try
            {
                this.Text	            = StringTable.GetString("UIM_TITLE_DELETE_SET_CONFIRM");
                m_lDeletingDesc.Text    = StringTable.GetString("UIM_MSG_DELETING_POINTS_DESC");
                m_lAreYouSure.Text      = StringTable.GetString("UIM_QUES_ARE_YOU_SURE_DEL_POINTS");
                m_colSelDate.Text       = StringTable.GetString("COL_EVENTS_DATE");
                m_colSelType.Text       = StringTable.GetString("COL_TYPE");
                
                m_YesButton.Text        = StringTable.GetString("UIM_BUTTON_YES");
                m_NoButton.Text         = StringTable.GetString("UIM_BUTTON_NO");
            }
            catch(Exception)
            {
            }
        }


        /// <summary>
        /// UpdateView
        /// </summary>
        private void UpdateView()
        {
            try
            {
                // BeginUpdate defers repainting while rows are added; the finally block pairs it
                // with EndUpdate even when building a row throws.
                m_li_Select.BeginUpdate();
                m_li_Select.Items.Clear();

                if(m_iSet != null)
                {
                    if(m_iSet.BaseImage != null)
                    {
                        // The base image, when present, is always the first row, ahead of the
                        // incrementals in their collection order.
                        IncrementalItem baseImage = new IncrementalItem(m_iSet.BaseImage);
                        m_li_Select.Items.Add(baseImage);
                        baseImage.ShowProperties();
                    }
                    foreach(VProObj.Image image in m_iSet.alIncrementals)
                    {
                        IncrementalItem item = new IncrementalItem(image);
                        m_li_Select.Items.Add(item);
                        item.ShowProperties();
                    }
                }
            }
            catch(Exception e)
            {
                // Any exception while building rows, including from enumerating the incrementals,
                // is shown as an error box and the dialog stays open with whatever rows were
                // added.
                Result result = new Result("ERR_INIT_IMAGE_ITEMS");
                VProUtils.ShowErrorMessage(this.Handle, this.Text, result, e.Message, VProUtils.MessageFlags.Error );
            }
            finally
            {
                m_li_Select.EndUpdate();
            }

            // Called directly with null arguments, which the handler never reads, so the freshly
            // filled list starts with nothing selected or focused.
            m_li_Select_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Yes button was clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_YesButton_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.Yes;
            Close();
        }

        /// <summary>
        /// No button was clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_NoButton_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.No;
            Close();
        }


        /// <summary>
        /// m_li_Select_SelectedIndexChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_li_Select_SelectedIndexChanged(object sender, System.EventArgs e)
        {

            // Undoes any selection as soon as it happens, which keeps the list read-only while
            // leaving it scrollable.
            if(m_li_Select.SelectedItems.Count > 0)
            {
                foreach(IncrementalItem item in m_li_Select.SelectedItems)
                {
                    item.Selected = false;
                }
            }

            // Focus is cleared separately because a focused row still shows a focus rectangle
            // without being selected.
            ListViewItem lvi = m_li_Select.FocusedItem;
            if(lvi != null)
                lvi.Focused = false;

        }

        private void DlgConfirmDeleteSet_Load(object sender, System.EventArgs e)
        {
            UpdateView();
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
            this.m_colSelDate = new System.Windows.Forms.ColumnHeader();
            this.m_li_Select = new System.Windows.Forms.ListView();
            this.m_colSelType = new System.Windows.Forms.ColumnHeader();
            this.m_lAreYouSure = new System.Windows.Forms.Label();
            this.m_lDeletingDesc = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.m_YesButton = new Alvovio.UI.Controls.SymButton();
            this.m_NoButton = new Alvovio.UI.Controls.SymButton();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.m_YesButton);
            this.BaseButtonBar.Controls.Add(this.m_NoButton);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 283);
            this.BaseButtonBar.Size = new System.Drawing.Size(402, 40);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_li_Select);
            this.ContentArea.Controls.Add(this.m_lAreYouSure);
            this.ContentArea.Controls.Add(this.m_lDeletingDesc);
            this.ContentArea.Controls.Add(this.pictureBox1);
            this.ContentArea.Size = new System.Drawing.Size(402, 283);
            // 
            // m_colSelDate
            // 
            this.m_colSelDate.Text = "*Date";
            this.m_colSelDate.Width = 190;
            // 
            // m_li_Select
            // 
            this.m_li_Select.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_li_Select.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_colSelDate,
            this.m_colSelType});
            this.m_li_Select.GridLines = true;
            this.m_li_Select.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.m_li_Select.Location = new System.Drawing.Point(14, 56);
            this.m_li_Select.Name = "m_li_Select";
            this.m_li_Select.Size = new System.Drawing.Size(371, 175);
            this.m_li_Select.TabIndex = 2;
            this.m_li_Select.UseCompatibleStateImageBehavior = false;
            this.m_li_Select.View = System.Windows.Forms.View.Details;
            this.m_li_Select.SelectedIndexChanged += new System.EventHandler(this.m_li_Select_SelectedIndexChanged);
            // 
            // m_colSelType
            // 
            this.m_colSelType.Text = "*Type";
            this.m_colSelType.Width = 150;
            // 
            // m_lAreYouSure
            // 
            this.m_lAreYouSure.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lAreYouSure.BackColor = System.Drawing.Color.Transparent;
            this.m_lAreYouSure.Location = new System.Drawing.Point(49, 241);
            this.m_lAreYouSure.Name = "m_lAreYouSure";
            this.m_lAreYouSure.Size = new System.Drawing.Size(336, 32);
            this.m_lAreYouSure.TabIndex = 3;
            this.m_lAreYouSure.Text = "*Are you sure you want to remove the following recovery points?";
            this.m_lAreYouSure.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lDeletingDesc
            // 
            this.m_lDeletingDesc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lDeletingDesc.BackColor = System.Drawing.Color.Transparent;
            this.m_lDeletingDesc.Location = new System.Drawing.Point(14, 7);
            this.m_lDeletingDesc.Name = "m_lDeletingDesc";
            this.m_lDeletingDesc.Size = new System.Drawing.Size(371, 48);
            this.m_lDeletingDesc.TabIndex = 1;
            this.m_lDeletingDesc.Text = "*Once you have deleted a recovery point, access to the files or system recovery f" +
                "rom that point in time is no longer available.";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pictureBox1.Image = global::Alvovio.VPro.VProUI.Properties.Resources.status_problem_32;
            this.pictureBox1.Location = new System.Drawing.Point(14, 241);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 19;
            this.pictureBox1.TabStop = false;
            // 
            // m_YesButton
            // 
            this.m_YesButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            BaseButtonBar.SetAutoResize508Button(this.m_YesButton, true);
            this.m_YesButton.Location = new System.Drawing.Point(242, 10);
            this.m_YesButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_YesButton.Name = "m_YesButton";
            this.m_YesButton.Size = new System.Drawing.Size(75, 23);
            this.m_YesButton.TabIndex = 0;
            this.m_YesButton.Text = "*Yes";
            this.m_YesButton.UseVisualStyleBackColor = false;
            this.m_YesButton.Click += new System.EventHandler(this.m_YesButton_Click);
            // 
            // m_NoButton
            // 
            this.m_NoButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            BaseButtonBar.SetAutoResize508Button(this.m_NoButton, true);
            this.m_NoButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_NoButton.Location = new System.Drawing.Point(323, 10);
            this.m_NoButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_NoButton.Name = "m_NoButton";
            this.m_NoButton.Size = new System.Drawing.Size(75, 23);
            this.m_NoButton.TabIndex = 1;
            this.m_NoButton.Text = "*No";
            this.m_NoButton.UseVisualStyleBackColor = false;
            this.m_NoButton.Click += new System.EventHandler(this.m_NoButton_Click);
            // 
            // DlgConfirmDeleteSet
            // 
            this.AcceptButton = this.m_YesButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.m_NoButton;
            this.ClientSize = new System.Drawing.Size(402, 323);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(410, 344);
            this.Name = "DlgConfirmDeleteSet";
            this.Text = "*Delete Recovery Point Set";
            this.Load += new System.EventHandler(this.DlgConfirmDeleteSet_Load);
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion
    }
}
