/*
 * A dialog that lists an image set's base image and its incrementals in an owner-drawn list and
 * lets the user select one unbroken run of rows; after it closes with OK, the caller reads
 * DateStart and DateEnd. The constructor fills the list and then runs the selection handler once.
 * That handler removes the first and last rows from any selection, widens what remains to a
 * contiguous block, and enables OK only when something is selected. On load the second row is
 * preselected when there are more than two rows. OK copies the first and last selected items into
 * the fields that the date properties read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VProObj;
using Alvovio.UI.Forms;

namespace Alvovio.VPro.VProUI
{
	public class DlgManualConsolidate : Alvovio.UI.Forms.BaseDialog
	{
        private Alvovio.UI.Controls.SymButton OKButton;
        private Alvovio.UI.Controls.SymButton MyCancelButton;

        private ImageSet m_iSet;
        /// <summary>
        /// Holds the first incremental after filling, and the first selected row after OK.
        /// </summary>
        private IncrementalItem m_incStartItem;
        /// <summary>
        /// Holds the last incremental after filling, and the last selected row after OK, or the
        /// same item as the start when only one row is selected.
        /// </summary>
        private IncrementalItem m_incLastItem;
        /// <summary>
        /// Guards against reentry: setting Selected inside the selection handler raises
        /// SelectedIndexChanged again, and this flag makes those nested calls return at once.
        /// </summary>
        bool s_InSelectedIndexChanged;

        private System.Windows.Forms.Label m_lDescription;
        private System.Windows.Forms.ListView m_li_Select;
        private System.Windows.Forms.ColumnHeader m_colSelDate;
        private System.Windows.Forms.ColumnHeader m_colSelType;
        
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public DlgManualConsolidate(ImageSet iSet)
        {
            InitializeComponent();

            m_iSet = iSet;

            AddItemsToLists();  
        }

        /// <summary>
        /// Any failure to look up a string is swallowed, so the control keeps its designer
        /// placeholder text. The OK button is relabelled as a delete action.
        /// </summary>
        public override void LocalizeText()
        {
            try
            {
                this.Text = Alvovio.Resources.StringTable.GetString("UIM_TITLE_MANUAL_CONSOLIDATION");
                m_lDescription.Text = Alvovio.Resources.StringTable.GetString("UIM_MSG_MANUAL_CONSOLIDATION_HOWTO");                
                m_colSelDate.Text = Alvovio.Resources.StringTable.GetString("COL_EVENTS_DATE");
                m_colSelType.Text = Alvovio.Resources.StringTable.GetString("COL_TYPE");
                OKButton.Text = Alvovio.Resources.StringTable.GetString("UIM_BUTTON_DELETE");
                MyCancelButton.Text = Alvovio.Resources.StringTable.GetString("BUTTON_CANCEL");
            }
            catch (Exception)
            {
            }
        }

        private void AddItemsToLists()
        {
            try
            {
                m_li_Select.BeginUpdate();
                m_li_Select.Items.Clear();

                if (m_iSet != null)
                {
                    if (m_iSet.BaseImage != null)
                    {
                        // The base row is marked disabled, which DrawSubItem reads to skip
                        // highlight painting.
                        IncrementalItem baseItem = new IncrementalItem(m_iSet.BaseImage);
                        baseItem.Enabled = false;
                        m_li_Select.Items.Add(baseItem);
                        baseItem.ShowProperties();
                    }

                    for (int i = 0; i < m_iSet.alIncrementals.Count; i++)
                    {
                        VProObj.Image tmp_Image = m_iSet.alIncrementals[i] as VProObj.Image;
                        IncrementalItem incItem = new IncrementalItem(tmp_Image);
                        if (i == 0)
                        {
                            m_incStartItem = incItem;
                        }
                        // The newest incremental is disabled in the same way and remembered as the
                        // default end item.
                        if (i == m_iSet.alIncrementals.Count - 1)
                        {
                            incItem.Enabled = false;
                            m_incLastItem = incItem;
                        }
                        m_li_Select.Items.Add(incItem);
                        incItem.ShowProperties();
                    }
                }
            }
            catch (Exception exInitItem)
            {
                Result res = new Result("ERR_INIT_IMAGE_ITEMS");
                VProUtils.ShowErrorMessage(this.Handle, this.Text, res, exInitItem.Message, VProUtils.MessageFlags.Error);
            }
            finally
            {
                // EndUpdate runs even after an error. The handler is then called with null
                // arguments to apply the selection rules and set the initial OK button state.
                m_li_Select.EndUpdate();
                m_li_Select_SelectedIndexChanged(null, null);
            }
        }

        /// <summary>
        /// Before OK this is the first incremental's timestamp; after OK it is the first selected
        /// row's timestamp, converted to local time.
        /// </summary>
        public DateTime DateStart
        {
            get
            {
                //The selected image
                return m_incStartItem.Image.Timestamp.ToLocalTime();
            }
        }

        /// <summary>
        /// The range ends at the row after the last selected one. For example, with rows 0 (base)
        /// through 4 and rows 1–2 selected, the last selected index is 2, so row 3's timestamp is
        /// returned. With no selection it falls back to m_incStartItem.
        /// </summary>
        public DateTime DateEnd
        {
            get
            {
                //The next image after the last selected Image or the last Image
                IncrementalItem lastIncrementalSelected = m_incStartItem;
                if (m_li_Select.SelectedItems.Count > 0)
                {
                    IncrementalItem lastSelected = (IncrementalItem)m_li_Select.SelectedItems[m_li_Select.SelectedItems.Count - 1];
                    int index = lastSelected.Index;
                    if (index == m_li_Select.Items.Count - 1)//this is the last Image.
                    {
                        lastIncrementalSelected = m_incLastItem;
                    }
                    else//The next image after the last selected Image
                    {
                        lastIncrementalSelected = (IncrementalItem)m_li_Select.Items[index + 1];
                    }
                }

                return lastIncrementalSelected.Image.Timestamp.ToLocalTime();
            }
        }

        private void OKButton_Click(object sender, System.EventArgs e)
        {
            // An empty selection shows an error and leaves the dialog open.
            if (m_li_Select.SelectedItems.Count == 0)
            {
                AlertDialog.Show(this, Alvovio.Resources.StringTable.GetString("UIM_ERR_MUST_SELECT_POINT"), Alvovio.Resources.StringTable.GetString("TITLE_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            //Get all the selected item
            if (m_li_Select.SelectedItems.Count > 0)
            {
                // SelectedItems is in index order and the handler keeps the selection contiguous,
                // so the first and last entries bound the block.
                m_incStartItem = m_li_Select.SelectedItems[0] as IncrementalItem;
                if (m_li_Select.SelectedItems.Count > 1)
                {
                    m_incLastItem = m_li_Select.SelectedItems[m_li_Select.SelectedItems.Count - 1] as IncrementalItem;
                }
                else
                {
                    m_incLastItem = m_incStartItem;
                }
            }

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void MyCancelButton_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void m_li_Select_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (s_InSelectedIndexChanged)
            {
                return;
            }

            try
            {
                s_InSelectedIndexChanged = true;

                //Don't allow base image or the latest incremental image to be deleted
                if (m_li_Select.Items[0].Selected)
                {
                    m_li_Select.Items[0].Selected = false;
                }

                if (m_li_Select.Items[m_li_Select.Items.Count - 1].Selected)
                {
                    m_li_Select.Items[m_li_Select.Items.Count - 1].Selected = false;
                }

                // The selection is widened to span from the lowest to the highest selected index.
                // For example, if rows 1 and 3 are selected, indexMin is 1 and indexMax is 3, so
                // row 2 is selected too. With no selection both are -1, so every row is cleared.
                bool bSelect;
                int indexMin = -1;
                int indexMax = -1;
                if (m_li_Select.SelectedIndices.Count > 0)
                {
                    indexMin = m_li_Select.SelectedIndices[0];
                    indexMax = m_li_Select.SelectedIndices[m_li_Select.SelectedIndices.Count - 1];
                }
                for (int i = 0; i < m_li_Select.Items.Count; i++)
                {
                    bSelect = (i >= indexMin && i <= indexMax);
                    // Only rows whose state differs are changed, which avoids needless selection
                    // events.
                    if (m_li_Select.Items[i].Selected != bSelect)
                    {
                        m_li_Select.Items[i].Selected = bSelect;
                    }
                }

                if (m_li_Select.SelectedItems.Count == 0)
                {
                    OKButton.Enabled = false;
                }
                else
                {
                    OKButton.Enabled = true;
                }
            }
            catch (System.Exception)
            {
            }
            finally
            {
                s_InSelectedIndexChanged = false;
            }
        }

        /// <summary>
        /// Drawing nothing here leaves all painting to DrawSubItem, because the list is
        /// owner-drawn.
        /// </summary>
        private void m_li_Select_DrawItem(object sender, System.Windows.Forms.DrawListViewItemEventArgs e)
        {
            return;
        }

        private void m_li_Select_DrawColumnHeader(object sender, System.Windows.Forms.DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawBackground();
            e.DrawText();
        }

        private void m_li_Select_DrawSubItem(object sender, System.Windows.Forms.DrawListViewSubItemEventArgs e)
        {
            IncrementalItem item = (IncrementalItem)e.Item;
            // Enabled rows that are selected are filled with the highlight color. Disabled rows
            // always get the normal background, and their text color is left as it is.
            if (item.Enabled && e.Item.Selected)
            {
                e.Graphics.FillRectangle(SystemBrushes.Highlight, e.Bounds);
                e.SubItem.ForeColor = SystemColors.HighlightText;
            }
            else
            {
                e.DrawBackground();
                if (item.Enabled)
                {
                    e.SubItem.ForeColor = SystemColors.WindowText;
                }
            }
            e.DrawText();
        }
        
        private void DlgManualConsolidate_Load(object sender, EventArgs e)
        {
            // With more than two rows, row 1 is not the last row, so the selection handler, which
            // runs when Selected is set, keeps it selected.
            if (m_li_Select.Items.Count > 2)
            {
                IncrementalItem item = m_li_Select.Items[1] as IncrementalItem;
                item.Selected = true;
                item.Focused = true;
            }
        }


		#region Windows Form Designer generated code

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

        /// <summary>
        /// Builds the layout. The list is owner-drawn in Details view, so its three draw handlers
        /// must stay wired. AcceptButton routes Enter through OKButton_Click and its
        /// empty-selection check.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_lDescription = new System.Windows.Forms.Label();
            this.m_colSelType = new System.Windows.Forms.ColumnHeader();
            this.m_li_Select = new System.Windows.Forms.ListView();
            this.m_colSelDate = new System.Windows.Forms.ColumnHeader();
            this.OKButton = new Alvovio.UI.Controls.SymButton();
            this.MyCancelButton = new Alvovio.UI.Controls.SymButton();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.OKButton);
            this.BaseButtonBar.Controls.Add(this.MyCancelButton);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 232);
            this.BaseButtonBar.Size = new System.Drawing.Size(392, 40);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_lDescription);
            this.ContentArea.Controls.Add(this.m_li_Select);
            this.ContentArea.Size = new System.Drawing.Size(392, 232);
            // 
            // m_lDescription
            // 
            this.m_lDescription.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.m_lDescription.BackColor = System.Drawing.Color.Transparent;
            this.m_lDescription.Location = new System.Drawing.Point(7, 7);
            this.m_lDescription.Name = "m_lDescription";
            this.m_lDescription.Size = new System.Drawing.Size(376, 56);
            this.m_lDescription.TabIndex = 0;
            this.m_lDescription.Text = "*Select points to delete.";
            // 
            // m_colSelType
            // 
            this.m_colSelType.Text = "*Type";
            this.m_colSelType.Width = 150;
            // 
            // m_li_Select
            // 
            this.m_li_Select.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.m_li_Select.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_colSelDate,
            this.m_colSelType});
            this.m_li_Select.FullRowSelect = true;
            this.m_li_Select.GridLines = true;
            this.m_li_Select.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.m_li_Select.HideSelection = false;
            this.m_li_Select.Location = new System.Drawing.Point(7, 68);
            this.m_li_Select.Name = "m_li_Select";
            this.m_li_Select.OwnerDraw = true;
            this.m_li_Select.Size = new System.Drawing.Size(376, 150);
            this.m_li_Select.TabIndex = 2;
            this.m_li_Select.UseCompatibleStateImageBehavior = false;
            this.m_li_Select.View = System.Windows.Forms.View.Details;
            this.m_li_Select.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.m_li_Select_DrawColumnHeader);
            this.m_li_Select.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.m_li_Select_DrawItem);
            this.m_li_Select.SelectedIndexChanged += new System.EventHandler(this.m_li_Select_SelectedIndexChanged);
            this.m_li_Select.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.m_li_Select_DrawSubItem);
            // 
            // m_colSelDate
            // 
            this.m_colSelDate.Text = "*Date";
            this.m_colSelDate.Width = 190;
            // 
            // OKButton
            // 
            this.OKButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.BaseButtonBar.SetAutoResize508Button(this.OKButton, true);
            this.OKButton.Location = new System.Drawing.Point(229, 10);
            this.OKButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 0;
            this.OKButton.Text = "*OK";
            this.OKButton.UseVisualStyleBackColor = false;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // MyCancelButton
            // 
            this.MyCancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.BaseButtonBar.SetAutoResize508Button(this.MyCancelButton, true);
            this.MyCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.MyCancelButton.Location = new System.Drawing.Point(310, 10);
            this.MyCancelButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.MyCancelButton.Name = "MyCancelButton";
            this.MyCancelButton.Size = new System.Drawing.Size(75, 23);
            this.MyCancelButton.TabIndex = 1;
            this.MyCancelButton.Text = "*Cancel";
            this.MyCancelButton.UseVisualStyleBackColor = false;
            this.MyCancelButton.Click += new System.EventHandler(this.MyCancelButton_Click);
            // 
            // DlgManualConsolidate
            // 
            this.AcceptButton = this.OKButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.MyCancelButton;
            this.ClientSize = new System.Drawing.Size(392, 272);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(400, 306);
            this.Name = "DlgManualConsolidate";
            this.Text = "*Optimize Manual";
            this.Load += new System.EventHandler(this.DlgManualConsolidate_Load);
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
