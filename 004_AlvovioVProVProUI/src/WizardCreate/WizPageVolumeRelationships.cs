/*
 * Wizard page that offers to add related volumes to a backup image job. The volumes, and the tag
 * list used to describe them, are read from two static properties shared by every instance, so
 * they have to be set before the page loads or activates. UpdateVolList turns each related volume
 * into a checked VolumeItem. Three radio buttons decide which items count: all of them, only the
 * ones the user checks, or none. setListBoxState keeps the list's enabled state and check marks in
 * line with that choice. Next turns the choice into list selection and refuses volumes already
 * tracked by a different job when the image job uses incrementals. It then appends the chosen
 * volume IDs to the job's volume array and fills in a default display name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Alvovio.UI;
using Alvovio.UI.Controls;
using Alvovio.UI.Wizards;
using System.Drawing;
using System.Windows.Forms;
using Alvovio.Resources;
using Alvovio.UI.Forms;


  namespace Alvovio.VPro.VProUI.WizardCreate
{
    
    
    public class WizPageVolumeRelationships : ClassicWizardPage
    {
        private System.ComponentModel.IContainer components;
        private RichTextBox m_rtbInfoWindow;
        protected ListView m_lvSuggestedVolumes;
        protected ColumnHeader m_colName;
        protected ColumnHeader m_colSize;
        protected ColumnHeader m_colUsedSpace;
        private RadioButton m_rbCustomSelectVolumes;
        private RadioButton m_rbIncludeVolumes;
        private RadioButton m_rbDoNotAnyDrives;
        private PictureBox pictureBox1;
        private TextBox m_tbNote;
        private MnemonicLinkLabel m_llTellMeMore;
        protected VProConnection m_Connection = null;
        protected ListView m_lvDisplayedVolumes = null;
        protected VProObj.ImageJob m_ImageJob = null;
        protected IImgJobContainer m_ImageJobContainer = null;
        protected VProAuto.IProtectorAuto m_Protector = null;
        /// <summary>
        /// Static, so the value is shared by every page instance and outlives any single wizard;
        /// UpdateVolList passes it to each item to show tag properties.
        /// </summary>
        private static List<string> mlAllVolTags = null;
        /// <summary>
        /// Static list of volumes that UpdateVolList adds to the list view. A null value throws
        /// inside UpdateVolList's try block and is reported as a volume-properties error.
        /// </summary>
        private static List<VProObj.Volume> mlRelatedVolumes = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.m_rtbInfoWindow = new RichTextBox();
            this.m_lvSuggestedVolumes = new ListView();
            this.m_colName = new ColumnHeader();
            this.m_colSize = new ColumnHeader();
            this.m_colUsedSpace = new ColumnHeader();
            this.m_rbCustomSelectVolumes = new RadioButton();
            this.m_rbIncludeVolumes = new RadioButton();
            this.m_rbDoNotAnyDrives = new RadioButton();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.m_tbNote = new System.Windows.Forms.TextBox();
            this.m_llTellMeMore = new Alvovio.VPro.VProUI.MnemonicLinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            base.SuspendLayout();
            this.m_rtbInfoWindow.BackColor = System.Drawing.SystemColors.Window;
            this.m_rtbInfoWindow.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_rtbInfoWindow.Location = new System.Drawing.Point(45, 10);
            this.m_rtbInfoWindow.Name = "m_rtbInfoWindow";
            this.m_rtbInfoWindow.ReadOnly = true;
            this.m_rtbInfoWindow.Size = new System.Drawing.Size(545, 40);
            this.m_rtbInfoWindow.TabIndex = 0;
            this.m_rtbInfoWindow.TabStop = false;
            this.m_rtbInfoWindow.Text = "*Volume Relationship Message";
            this.m_lvSuggestedVolumes.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right);
            this.m_lvSuggestedVolumes.CheckBoxes = true;
            this.m_lvSuggestedVolumes.Columns.AddRange(new ColumnHeader[] {
            this.m_colName,
            this.m_colSize,
            this.m_colUsedSpace});
            this.m_lvSuggestedVolumes.Enabled = false;
            this.m_lvSuggestedVolumes.FullRowSelect = true;
            this.m_lvSuggestedVolumes.GridLines = true;
            this.m_lvSuggestedVolumes.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.m_lvSuggestedVolumes.Location = new System.Drawing.Point(66, 103);
            this.m_lvSuggestedVolumes.Name = "m_lvSuggestedVolumes";
            this.m_lvSuggestedVolumes.Size = new System.Drawing.Size(524, 135);
            this.m_lvSuggestedVolumes.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.m_lvSuggestedVolumes.TabIndex = 3;
            this.m_lvSuggestedVolumes.TabStop = false;
            this.m_lvSuggestedVolumes.UseCompatibleStateImageBehavior = false;
            this.m_lvSuggestedVolumes.View = System.Windows.Forms.View.Details;
            this.m_colName.Text = "*Drive";
            this.m_colName.Width = 140;
            this.m_colSize.Text = "*Size";
            this.m_colSize.TextAlign = HorizontalAlignment.Right;
            this.m_colSize.Width = 75;
            this.m_colUsedSpace.Text = "*Used Space";
            this.m_colUsedSpace.Width = 159;
            this.m_rbCustomSelectVolumes.AutoSize = true;
            this.m_rbCustomSelectVolumes.Location = new System.Drawing.Point(45, 80);
            this.m_rbCustomSelectVolumes.Name = "m_rbCustomSelectVolumes";
            this.m_rbCustomSelectVolumes.Size = new System.Drawing.Size(184, 17);
            this.m_rbCustomSelectVolumes.TabIndex = 2;
            this.m_rbCustomSelectVolumes.Text = "*Add drives I select to backup job";
            this.m_rbCustomSelectVolumes.UseVisualStyleBackColor = true;
            this.m_rbCustomSelectVolumes.CheckedChanged += new System.EventHandler(this.rb_IncludeVolumes_CheckedChanged);
            this.m_rbIncludeVolumes.AutoSize = true;
            this.m_rbIncludeVolumes.Checked = true;
            this.m_rbIncludeVolumes.Location = new System.Drawing.Point(45, 57);
            this.m_rbIncludeVolumes.Name = "m_rbIncludeVolumes";
            this.m_rbIncludeVolumes.Size = new System.Drawing.Size(231, 17);
            this.m_rbIncludeVolumes.TabIndex = 1;
            this.m_rbIncludeVolumes.TabStop = true;
            this.m_rbIncludeVolumes.Text = "*Add drives to backup job as recommended";
            this.m_rbIncludeVolumes.UseVisualStyleBackColor = true;
            this.m_rbIncludeVolumes.CheckedChanged += new System.EventHandler(this.rb_IncludeVolumes_CheckedChanged);
            this.m_rbDoNotAnyDrives.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.m_rbDoNotAnyDrives.AutoSize = true;
            this.m_rbDoNotAnyDrives.Location = new System.Drawing.Point(45, 245);
            this.m_rbDoNotAnyDrives.Name = "m_rbDoNotAnyDrives";
            this.m_rbDoNotAnyDrives.Size = new System.Drawing.Size(251, 17);
            this.m_rbDoNotAnyDrives.TabIndex = 4;
            this.m_rbDoNotAnyDrives.Text = "*Do not add recommended drives to backup job";
            this.m_rbDoNotAnyDrives.UseVisualStyleBackColor = true;
            this.m_rbDoNotAnyDrives.CheckedChanged += new System.EventHandler(this.rb_IncludeVolumes_CheckedChanged);
            this.pictureBox1.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.pictureBox1.Image = global::Alvovio.VPro.VProUI.Properties.Resources.status_problem_32;
            this.pictureBox1.Location = new System.Drawing.Point(45, 279);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 14;
            this.pictureBox1.TabStop = false;
            this.m_tbNote.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right);
            this.m_tbNote.BackColor = System.Drawing.SystemColors.Window;
            this.m_tbNote.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_tbNote.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.m_tbNote.Location = new System.Drawing.Point(83, 280);
            this.m_tbNote.Multiline = true;
            this.m_tbNote.Name = "m_tbNote";
            this.m_tbNote.ReadOnly = true;
            this.m_tbNote.Size = new System.Drawing.Size(507, 50);
            this.m_tbNote.TabIndex = 5;
            this.m_tbNote.TabStop = false;
            this.m_tbNote.Text = "*Note: Choosing not to add the recommended drives to this backup job, may result i" +
                "n an invalid restoration.";
            this.m_llTellMeMore.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.m_llTellMeMore.AutoSize = true;
            this.m_llTellMeMore.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.m_llTellMeMore.Location = new System.Drawing.Point(42, 333);
            this.m_llTellMeMore.Name = "m_llTellMeMore";
            this.m_llTellMeMore.Size = new System.Drawing.Size(80, 13);
            this.m_llTellMeMore.TabIndex = 6;
            this.m_llTellMeMore.TabStop = true;
            this.m_llTellMeMore.Text = "*Tell me more...";
            this.m_llTellMeMore.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_llTellMeMore_LinkClicked);
            base.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.BorderStyle = BorderStyle.FixedSingle;
            base.Controls.Add(this.m_llTellMeMore);
            base.Controls.Add(this.m_tbNote);
            base.Controls.Add(this.pictureBox1);
            base.Controls.Add(this.m_rbDoNotAnyDrives);
            base.Controls.Add(this.m_rbCustomSelectVolumes);
            base.Controls.Add(this.m_rbIncludeVolumes);
            base.Controls.Add(this.m_lvSuggestedVolumes);
            base.Controls.Add(this.m_rtbInfoWindow);
            base.MinimumSize = new System.Drawing.Size(633, 359);
            base.Name = "WizPageVolumeRelationships";
            base.Size = new System.Drawing.Size(633, 359);
            base.Load += new System.EventHandler(this.WizPageVolumeRelationships_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
        /// <summary>
        /// The fields are assigned before InitializeComponent, and LoadStrings runs after it
        /// because it writes to the designer-created controls.
        /// </summary>
        public WizPageVolumeRelationships(IImgJobContainer imgJobContainer, VProConnection connection, VProObj.ImageJob ij)
        {
            m_Connection = connection;
            m_Protector = connection.Protector;
            m_ImageJob = ij;
            m_ImageJobContainer = imgJobContainer;
            InitializeComponent();
            LoadStrings();
        }

        /// <summary>
        /// Setter and getter pass straight through to the static field, so an assignment from any
        /// instance affects all of them.
        /// </summary>
        public static List<string> AllVolTags
        {
            get { return mlAllVolTags; }
            set { mlAllVolTags = value; }
        }
        public static List<VProObj.Volume> RelatedVolumes
        {
            get { return mlRelatedVolumes; }
            set { mlRelatedVolumes = value; }
        }
        private void WizPageVolumeRelationships_Load(object sender, EventArgs e)
        {

            m_lvSuggestedVolumes.SmallImageList = ImageService.MasterImageList16;
            // Columns are removed and reinserted in a fixed order so that the name, size and
            // used-space columns sit at positions 0 to 2.
            m_lvSuggestedVolumes.Columns.Clear();
            m_lvSuggestedVolumes.Columns.Insert(0, m_colName);
            m_lvSuggestedVolumes.Columns.Insert(1, m_colSize);
            m_lvSuggestedVolumes.Columns.Insert(2, m_colUsedSpace);
            // Clearing first matters because this handler runs on both Load and Activate; without
            // it, each visit would add the related volumes again.
            m_lvSuggestedVolumes.Items.Clear();
            UpdateVolList();

            m_colName.AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
            m_colUsedSpace.AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);

            // Each visit to the page resets it to the add-as-recommended option. That in turn
            // rechecks every item through setListBoxState.
            m_rbIncludeVolumes.Checked = true;
            m_rbIncludeVolumes.Focus();
        }

        /// <summary>
        /// Empty on purpose: the page's strings are set once by LoadStrings in the constructor.
        /// </summary>
        public override void LocalizeText()
        {
        }

        private void LoadStrings()
        {
            this.m_tbNote.ForeColor = System.Drawing.SystemColors.WindowText;
            HeaderTitle = StringTable.GetString("TITLE_VOLUMES_WITH_LIKE_TAGS");
            headerDescription = StringTable.GetString("DESCRIPTION_VOLUMES_WITH_LIKE_TAGS");
            m_colName.Text = StringTable.GetString("COL_VOLUMES_DRIVENAME");
            m_colSize.Text = StringTable.GetString("COL_SIZE");
            m_colUsedSpace.Text = StringTable.GetString("COL_VOL_APPLICATION");
            this.m_rtbInfoWindow.Clear();
            this.m_rtbInfoWindow.Text += StringTable.GetString("MSG_VOLUMES_WITH_LIKE_TAGS");
            this.m_rbIncludeVolumes.Text = StringTable.GetString("RBTN_INCLUDE_VOLUME");
            this.m_rbCustomSelectVolumes.Text = StringTable.GetString("RBTN_CUSTOM_SELECTION_VOLUME");
            this.m_rbDoNotAnyDrives.Text = StringTable.GetString("RBTN_IGNORE_VOLUME");
            this.m_llTellMeMore.Text = StringTable.GetString("CW_SELECT_TELL_ME_MORE_LINK");
            this.m_tbNote.Text = StringTable.GetString("NOTE_VOLUMES_WITH_LIKE_TAGS");
         
         }
        public override void Activate()
        {
            WizPageVolumeRelationships_Load(null, null);
            // Sorts on column 0; the true flag is passed to VolumeItemComparer as given.
            m_lvSuggestedVolumes.ListViewItemSorter = new VolumeItemComparer(0, true);
        }
        public void UpdateVolList()
        {
            VolumeItem item;
            try
            {
                //Disable list box updates until after all items have been added.
                m_lvSuggestedVolumes.BeginUpdate();

                foreach (VProObj.Volume v in mlRelatedVolumes)
                {
                    item = new VolumeItem(m_Connection, v);
                    item.ShowTagProperties(mlAllVolTags);
                    // Every item starts checked, which matches the default add-as-recommended
                    // option.
                    item.Tag = false;
                    item.Checked = true;  // check by default
                    m_lvSuggestedVolumes.Items.Add(item);
               }
            
               // Ensure the first item is visible before updating.
                if (m_lvSuggestedVolumes.Items.Count > 0)
                {
                  m_lvSuggestedVolumes.Items[0].EnsureVisible();
                }
                // Balances the BeginUpdate above so the list view resumes painting once all items
                // are in.
                m_lvSuggestedVolumes.EndUpdate();
            }
            catch (Exception exception)
            {
                Result VolPropError = new Result("ERR_VOLUME_PROPERTIES");

                VProUtils.ShowErrorMessage(Handle, ParentForm.Text, VolPropError, exception.Message, VProUtils.MessageFlags.Error);
            }
        }
        
        private void rb_IncludeVolumes_CheckedChanged(object sender, EventArgs e)
        {
            setListBoxState();
        }
        /// <summary>
        /// Custom mode enables the list and leaves the existing check marks alone. The other two
        /// modes disable it and force every item checked or unchecked, so switching back to custom
        /// starts from that state. The handler fires for both the radio turning off and the one
        /// turning on, but it reads only the current state, so the second call gives the same
        /// result.
        /// </summary>
        private void setListBoxState()
        {
            if (this.m_rbCustomSelectVolumes.Checked)
                this.m_lvSuggestedVolumes.Enabled = true;
            else
            {
                if (this.m_rbIncludeVolumes.Checked)
                {
                    this.m_lvSuggestedVolumes.Enabled = false;
                    foreach (VolumeItem v in this.m_lvSuggestedVolumes.Items)
                    {
                        v.Checked = true;
                    }
                }
                else if (this.m_rbDoNotAnyDrives.Checked)
                {
                    this.m_lvSuggestedVolumes.Enabled = false;
                    foreach (VolumeItem v in this.m_lvSuggestedVolumes.Items)
                    {
                        v.Checked = false;
                    }
                }
            }
        }
        public override bool Next()
        {
            try
            {

                // Selection is used to carry the user's choice. Clearing it first means only the
                // current mode decides what gets appended.
                foreach (VolumeItem v in m_lvSuggestedVolumes.Items)
                {
                    v.Selected = false;
                }

                if (this.m_rbIncludeVolumes.Checked)
                    foreach (VolumeItem v in m_lvSuggestedVolumes.Items)
                    {
                        v.Selected = true;
                    }
                else if (this.m_rbCustomSelectVolumes.Checked)
                    foreach (VolumeItem v in m_lvSuggestedVolumes.Items)
                    {
                        if (v.Checked == true)
                        {
                            v.Selected = true;
                        }
                    }
                else
                    foreach (VolumeItem v in m_lvSuggestedVolumes.Items)
                    {
                        v.Selected = false;
                    }
                
                //Make sure the selected volume is not already protected by another job that is not share incrementals.

                foreach (VolumeItem vi in m_lvSuggestedVolumes.SelectedItems)
                {
                    string trackedByJob = vi.Volume.TrackingJob;
                    // The check applies only when the image job supports incrementals and the
                    // volume is tracked by a job with a different ID. A volume tracked by this
                    // same job, or by none, passes.
                    if (m_ImageJob.IncrementalSupport && !string.IsNullOrEmpty(trackedByJob) && trackedByJob != m_ImageJob.ID)
                    {
                        // If the lookup throws or finds no job, the message names the tracking
                        // job by its ID.
                        VProObj.ImageJob job = null;
                        try
                        {
                            // A failed lookup is ignored, and the message then falls back to the
                            // tracking job's ID.
                            job = (VProObj.ImageJob)m_Protector.get_ImageJob(trackedByJob);
                        }
                        catch (System.Exception)
                        {
                            
                        }

                        AlertDialog.Show(StringTable.Format("ERR_VOLUME_ALREADY_TRACKED",
                                                              VProUtils.GetVolumeDisplayText(vi.Volume), job != null ? job.DisplayName : trackedByJob),
                                                              ParentForm.Text,
                                                              System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                     
                        // Returning false keeps the wizard on this page, and the job's volumes are
                        // not changed.
                        return false;
                    }
                }
                int count = 0;
                // Sized as the existing volumes plus the selected items. For example, a job with 1
                // volume and 2 selected items gives a 3-slot array: the existing entry followed by
                // the two new IDs.
                object[] volumes = new
                    object[m_lvSuggestedVolumes.SelectedItems.Count + (m_ImageJob.Volumes as Array).Length];
                object[] array = m_ImageJob.Volumes as object[];
                for (int i = 0;
                     i < array.Length;
                     i++)
                {
                    volumes[count] = array[i];
                    count++;
                }
                foreach (VolumeItem vi in m_lvSuggestedVolumes.SelectedItems)
                {
                    // count carries on from the copy loop, so the new IDs follow the existing
                    // entries without a gap.
                    volumes[count++] = vi.Volume.ID;
                }
                m_ImageJob.Volumes = volumes;

                // A default name is set only when the job has none, so a name chosen earlier is
                // kept.
                if (m_ImageJob.DisplayName == null || m_ImageJob.DisplayName.Length == 0)
                {
                    m_ImageJob.DisplayName = ProtectorUtils.GetDefaultDisplayNameForJob(m_Connection, m_ImageJob);
                }
            }
            catch (Exception exception)
            {
                Result VolPropError = new Result("ERR_VOLUME_PROPERTIES");

                VProUtils.ShowErrorMessage(Handle, ParentForm.Text, VolPropError, exception.Message, VProUtils.MessageFlags.Error);
                return false;
            }

            // Reached only when the job's volumes were updated; an error above keeps the wizard on
            // this page.
            WizParent.SkipPage(this.Name);
            return true;
        }

        private void m_llTellMeMore_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the related-drives help topic through ProtectorUtils.DisplayHelp.
            ProtectorUtils.DisplayHelp("relateddrives.htm");
        }
    }
}
