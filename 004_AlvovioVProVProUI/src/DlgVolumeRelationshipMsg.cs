using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Alvovio.UI.Controls;
using Alvovio.UI.Forms;
using Alvovio.Resources;
using VProObj;

namespace Alvovio.VPro.VProUI
{
    /// <summary>
    /// Dialog class to get confirmation from user to recommend the related/suggested volumes
    /// </summary>
    public partial class DlgVolumeRelationshipMsg : BaseDialog
    {
        /// <summary>
        /// The property to get the image list used by this dialog.
        /// </summary>
        public ImageList ImageList
        {
            get { return imageList; }
            set { imageList = value; }
        }

        protected VProConnection m_Connection;

        #region Members
        protected System.Windows.Forms.ListView m_lvDisplayedVolumes;

        // The array of volume Ids choosen
        private object[] m_VolumeIds;

        // keeps track of whether the volumes list is displayed
        private bool m_bExpanded = true;

        // The "default" size of the window (expanded)
        private int m_iExpandedHeight;

        // The height of the window with the volume Q&A area collapsed
        private int m_iCollapsedHeight;

        #endregion

        #region Constructors
        /*
         * Constructor
         */
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="connection">VProConnection object</param>
        public DlgVolumeRelationshipMsg(VProConnection connection, ListView masterVolumeList)
        {
            // The connection and master list are kept before InitializeComponent so they are
            // available to every later step, and the master list is the one whose items get
            // selected on Include.
            m_Connection = connection;
            m_lvDisplayedVolumes = masterVolumeList;
            InitializeComponent();
            LoadStrings();
        }
        #endregion

        #region Methods
        #region Event Handlers

        /// <summary>
        /// On Form Load event
        /// set up the form before it is shown to the user
        /// </summary>
        private void DlgVolumeRelationshipMsg_Load(object sender, EventArgs e)
        {
            // link to the master image list
            m_lvSuggestedVolumes.SmallImageList = ImageService.MasterImageList16;
            
            // The columns are cleared and reinserted at fixed indexes so their order is name,
            // size, used space, whatever order the designer added them in.
            m_lvSuggestedVolumes.Columns.Clear();
            m_lvSuggestedVolumes.Columns.Insert(0, m_colName);
            m_lvSuggestedVolumes.Columns.Insert(1, m_colSize);
            m_lvSuggestedVolumes.Columns.Insert(2, m_colUsedSpace);

            // determine top half and bottom half of the dialog, record them.
            m_iExpandedHeight = Height;
            // The collapsed height removes exactly the suggested list's height, so it must be read
            // before SetExpandedState hides the list. With the designer sizes, a list 135 high on
            // a window of H pixels collapses to H minus 135.
            m_iCollapsedHeight = m_iExpandedHeight - m_lvSuggestedVolumes.Height;

            // set the dialog to its initial state
            SetExpandedState(false);

            // Autoresize the used spaces column.
            m_colUsedSpace.AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);

            // The first focus is on radio button "Include Recommended Volumes".
            rb_IncludeVolumes.Focus();
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// The array of Ids of volumes choosen
        /// </summary>
        public object[] getVolumeIds
        {
            get
            {
                // m_VolumeIds is never assigned in this class, so this returns null unless a
                // derived class sets it.
                return this.m_VolumeIds;
            }
        }

        public override void LocalizeText()
        {
        }
        /*
         * LoadStrings
         */
        /// <summary>
        /// Loads the strings from the resource file
        /// </summary>
        private void LoadStrings()
        {
            m_colName.Text = StringTable.GetString("COL_VOLUMES_DRIVENAME");
            m_colSize.Text = StringTable.GetString("COL_SIZE");
            m_colUsedSpace.Text = StringTable.GetString("COL_VOL_APPLICATION");
            btnOk.Text = StringTable.GetString("BUTTON_OK");
            btnCancel.Text = StringTable.GetString("BUTTON_CANCEL");
            rb_IncludeVolumes.Text = StringTable.GetString("RBTN_INCLUDE_VOLUME");
            rb_IgnoreVolumes.Text = StringTable.GetString("RBTN_IGNORE_VOLUME");
        }

        /// <summary>
        /// Ask the user if he wants to define the volumes with like tags for the operation (Define, Restore).
        /// </summary>
        internal bool RecomendRelatedVolumes(List<Volume> lRelatedVolumes, List<string> lAllVolTags)
        {
            Text = StringTable.GetString("TITLE_VOLUMES_WITH_LIKE_TAGS");
            m_rtbInfoWindow.Clear();
            m_rtbInfoWindow.AppendText(StringTable.GetString("MSG_VOLUMES_WITH_LIKE_TAGS"));

            bool bReturn = false;

            try
            {
                m_lvSuggestedVolumes.BeginUpdate();
                foreach (Volume volume in lRelatedVolumes)
                {
                    VolumeItem newItem = new VolumeItem(m_Connection, volume);
                    newItem.ShowTagProperties(lAllVolTags);
                    // Every added item starts with Tag set to false.
                    newItem.Tag = false;
                    m_lvSuggestedVolumes.Items.Add(newItem);
                }

                if (m_lvSuggestedVolumes.Items.Count > 0)
                {
                    // The first item is scrolled into view because the list sorts ascending, so
                    // the item order can differ from the order of the input list.
                    m_lvSuggestedVolumes.Items[0].EnsureVisible();
                }
                // EndUpdate is skipped if an item constructor throws, and the list then stays in
                // update mode for the rest of the dialog's life.
                m_lvSuggestedVolumes.EndUpdate();

                //show the dialog box for user to select appropriate option.
                DialogResult res = DialogResult.Cancel;
                // ShowDialog blocks until the dialog closes, so the selection pass below sees the
                // radio button state the user left. Closing by the window box or Escape gives
                // Cancel, which returns false and leaves the main list untouched.
                res = this.ShowDialog();

                if(res == DialogResult.Cancel)
                {
                    bReturn = false;
                }
                else if(res == DialogResult.OK)    //user clicked OK, so direct code to mark 'Include Volumes'
                {
                    bReturn = true;

                    if (rb_IncludeVolumes.Checked)
                    {
                            // The outer loop runs once per suggested item and the inner loop scans
                            // the main list until the first ID match, so a suggested volume absent
                            // from the main list selects nothing. Selection is added, never
                            // cleared, so volumes the user had already selected stay selected.
                            foreach (VolumeItem item in m_lvSuggestedVolumes.Items)
                            {
                                foreach (VolumeItem volItem in m_lvDisplayedVolumes.Items)
                                {
                                    if (item.Volume.ID == volItem.Volume.ID)
                                    {
                                        volItem.Selected = true;
                                        break;
                                    }
                                }
                            }
                    }   
                }
            }
            catch(Exception eError)
            {
                Result opResult = new Result("ERR_VOLUME_PROPERTIES");
                VProUtils.ShowErrorMessage(this.Handle, (this.ParentForm != null) ? this.ParentForm.Text : this.Text, opResult, eError.Message, VProUtils.MessageFlags.Error);
            }

            return bReturn;
        }

        /// <summary>
        /// This function is called if there are any shared volumes choosen for a CSV cluster.
        /// </summary>
        internal void ExcludeCsv(List<Volume> lVolsToExclude)
        {
            Text = StringTable.GetString("TAG_CLUSTER_SHARED_VOLUMES");
            m_rtbInfoWindow.Clear();

            // Both radio buttons are cleared and disabled so the list cannot be turned into an
            // include choice; this dialog only informs.
            rb_IncludeVolumes.Enabled = false;
            rb_IncludeVolumes.Checked = false;
            rb_IgnoreVolumes.Enabled = false;
            rb_IgnoreVolumes.Checked = false;

            // OK is hidden and Cancel is relabelled as OK, so the only way out gives
            // DialogResult.Cancel and the caller gets no result back.
            btnOk.Visible = false;
            btnCancel.Text = StringTable.GetString("BUTTON_OK");

            m_lvSuggestedVolumes.BeginUpdate();

            foreach (Volume volume in lVolsToExclude)
            {
                VolumeItem newItem = new VolumeItem(m_Connection, volume);
                newItem.Tag = false;
                m_lvSuggestedVolumes.Items.Add(newItem);
            }

            if (m_lvSuggestedVolumes.Items.Count > 0)
            {
                m_lvSuggestedVolumes.Items[0].EnsureVisible();
            }

            m_lvSuggestedVolumes.EndUpdate();

            // The message is added after the list is filled, once the text box was cleared above.
            m_rtbInfoWindow.AppendText(StringTable.GetString("MSG_FOUND_CSV_VOLUME"));

            // Show the dialog box to take user confirmation.
            this.ShowDialog();
        }
        #endregion
        #region Private Methods

        /// <summary>
        /// Sets the state of the form to expanded/collapsed.
        /// </summary>
        private void SetExpandedState(bool bExpanded)
        {
            // The state flag is set before the UI changes so both toggle handlers flip from the
            // current value.
            m_bExpanded = bExpanded;

            if (bExpanded)
            {
                // make volumes list visible
                m_lvSuggestedVolumes.Visible = true;
                Height = m_iExpandedHeight;

                // reflect expanded state in UI
                m_llShowHideVolumes.Text = StringTable.GetString("LINK_HIDE_VOLUMES");
                m_llIcon.Image = VProUI.Properties.Resources.uptwistarrows16;
            }
            else
            {
                // hide volumes list
                m_lvSuggestedVolumes.Visible = false;
                Height = m_iCollapsedHeight;

                // reflect collapsed state in UI
                m_llShowHideVolumes.Text = StringTable.GetString("LINK_SHOW_VOLUMES");
                m_llIcon.Image = VProUI.Properties.Resources.downtwistarrows16;
            }

            // ensure form remains centered.
            DlgOffsiteSettings.FormCenterParent(this);
        }

        #endregion

        // event handler for the hide/show text click
        private void ShowHideVolumes_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The icon link is wired to both LinkClicked and Click, so one click on it may toggle
            // twice and leave the state unchanged.
            SetExpandedState(!m_bExpanded);
        }

        // event handler for the link label icon 
        private void m_llIcon_Click(object sender, EventArgs e)
        {
            SetExpandedState(!m_bExpanded);
        }

        // event handler to manage the radio button for "Include" recommendations
        private void rb_IncludeVolumes_CheckedChanged(object sender, EventArgs e)
        {
            setListBoxState();
        }

        // changes the state of the display volume list box based on the radio button
        // "Include" selection
        private void setListBoxState()
        {
            // The suggested list is only enabled while Include is checked, so Ignore greys it out
            // and Include makes it active again.
            if (rb_IncludeVolumes.Checked)
            {
                m_lvSuggestedVolumes.Enabled = true;
            }
            else
            {
                m_lvSuggestedVolumes.Enabled = false;
            }
        }
        #endregion

    }
}
