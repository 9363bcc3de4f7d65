/*
 * Lets the user build a list of OpenStorage plugin items for the parent wizard and hands that list
 * over when the user moves on. Activate caches the parent wizard and clears its PluginsList. The
 * list box is then the only record of the chosen plugins until Next copies it into the wizard
 * settings. Add, Remove and Remove All change the list box, with confirmation before removing.
 * Each handler ends by refreshing the remove buttons and the wizard's page buttons.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Alvovio.Resources;
using Alvovio.UI.Controls;
using Alvovio.UI.Forms;

namespace Alvovio.VPro.VProUI
{
    public class WizPageModifiableSrdSelectOpenStoragePlugins : RandomAccessOrWizardBasePage
    {
        #region Init

        /// <summary>
        /// Set in Activate and read by the Add handler, so Activate must run before Add is clicked.
        /// </summary>
        private WizardModifiableSrd parentWizard;

        #endregion Init

        #region Dispose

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


        #endregion Dispose

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Label m_lblOpenStoragePlugins;
        private ListBox m_lbOpenStoragePlugins;
        private SymButton m_btnAdd;
        private SymButton m_btnRemove;
        private Label m_lblInfoOpenStoragePlugins;
        private PictureBox m_pbOpenStoragePlugins;
        private SymButton m_btnRemoveAll;

        private void InitializeComponent()
        {
            this.m_lblOpenStoragePlugins = new System.Windows.Forms.Label();
            this.m_lbOpenStoragePlugins = new System.Windows.Forms.ListBox();
            this.m_btnAdd = new Alvovio.UI.Controls.SymButton();
            this.m_btnRemove = new Alvovio.UI.Controls.SymButton();
            this.m_lblInfoOpenStoragePlugins = new System.Windows.Forms.Label();
            this.m_pbOpenStoragePlugins = new System.Windows.Forms.PictureBox();
            this.m_btnRemoveAll = new Alvovio.UI.Controls.SymButton();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbOpenStoragePlugins)).BeginInit();
            this.SuspendLayout();
            // 
            // m_lblOpenStoragePlugins
            // 
            this.m_lblOpenStoragePlugins.AutoSize = true;
            this.m_lblOpenStoragePlugins.Location = new System.Drawing.Point(23, 35);
            this.m_lblOpenStoragePlugins.Name = "m_lblOpenStoragePlugins";
            this.m_lblOpenStoragePlugins.Size = new System.Drawing.Size(116, 13);
            this.m_lblOpenStoragePlugins.TabIndex = 0;
            this.m_lblOpenStoragePlugins.Text = "*OpenStorage plugins:";
            // 
            // m_lbOpenStoragePlugins
            // 
            this.m_lbOpenStoragePlugins.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lbOpenStoragePlugins.FormattingEnabled = true;
            this.m_lbOpenStoragePlugins.Location = new System.Drawing.Point(26, 52);
            this.m_lbOpenStoragePlugins.Name = "m_lbOpenStoragePlugins";
            this.m_lbOpenStoragePlugins.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.m_lbOpenStoragePlugins.Size = new System.Drawing.Size(391, 225);
            this.m_lbOpenStoragePlugins.TabIndex = 1;
            // 
            // m_btnAdd
            // 
            this.m_btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnAdd.Location = new System.Drawing.Point(423, 52);
            this.m_btnAdd.Name = "m_btnAdd";
            this.m_btnAdd.Size = new System.Drawing.Size(90, 23);
            this.m_btnAdd.TabIndex = 2;
            this.m_btnAdd.Text = "*&Add...";
            this.m_btnAdd.UseVisualStyleBackColor = true;
            this.m_btnAdd.Click += new System.EventHandler(this.m_btnAdd_Click);
            // 
            // m_btnRemove
            // 
            this.m_btnRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnRemove.Location = new System.Drawing.Point(423, 81);
            this.m_btnRemove.Name = "m_btnRemove";
            this.m_btnRemove.Size = new System.Drawing.Size(90, 23);
            this.m_btnRemove.TabIndex = 3;
            this.m_btnRemove.Text = "*&Remove...";
            this.m_btnRemove.UseVisualStyleBackColor = true;
            this.m_btnRemove.Click += new System.EventHandler(this.m_btnRemove_Click);
            // 
            // m_lblInfoOpenStoragePlugins
            // 
            this.m_lblInfoOpenStoragePlugins.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblInfoOpenStoragePlugins.Location = new System.Drawing.Point(68, 297);
            this.m_lblInfoOpenStoragePlugins.Name = "m_lblInfoOpenStoragePlugins";
            this.m_lblInfoOpenStoragePlugins.Size = new System.Drawing.Size(349, 50);
            this.m_lblInfoOpenStoragePlugins.TabIndex = 5;
            this.m_lblInfoOpenStoragePlugins.Text = "*Use add button to inject OpenStorage plugin in Alvovio System Recovery Disk.";
            this.m_lblInfoOpenStoragePlugins.Visible = false;
            // 
            // m_pbOpenStoragePlugins
            // 
            this.m_pbOpenStoragePlugins.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_pbOpenStoragePlugins.Image = global::Alvovio.VPro.VProUI.Properties.Resources.icon_Information_32;
            this.m_pbOpenStoragePlugins.Location = new System.Drawing.Point(26, 297);
            this.m_pbOpenStoragePlugins.Name = "m_pbOpenStoragePlugins";
            this.m_pbOpenStoragePlugins.Size = new System.Drawing.Size(32, 32);
            this.m_pbOpenStoragePlugins.TabIndex = 7;
            this.m_pbOpenStoragePlugins.TabStop = false;
            this.m_pbOpenStoragePlugins.Visible = false;
            // 
            // m_btnRemoveAll
            // 
            this.m_btnRemoveAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnRemoveAll.Enabled = false;
            this.m_btnRemoveAll.Location = new System.Drawing.Point(423, 140);
            this.m_btnRemoveAll.Name = "m_btnRemoveAll";
            this.m_btnRemoveAll.Size = new System.Drawing.Size(90, 23);
            this.m_btnRemoveAll.TabIndex = 4;
            this.m_btnRemoveAll.Text = "*Remove All...";
            this.m_btnRemoveAll.UseVisualStyleBackColor = true;
            this.m_btnRemoveAll.Click += new System.EventHandler(this.m_btnRemoveAll_Click);
            // 
            // WizPageModifiableSrdSelectOpenStoragePlugins
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_pbOpenStoragePlugins);
            this.Controls.Add(this.m_lblInfoOpenStoragePlugins);
            this.Controls.Add(this.m_btnRemoveAll);
            this.Controls.Add(this.m_btnRemove);
            this.Controls.Add(this.m_btnAdd);
            this.Controls.Add(this.m_lbOpenStoragePlugins);
            this.Controls.Add(this.m_lblOpenStoragePlugins);
            this.Name = "WizPageModifiableSrdSelectOpenStoragePlugins";
            this.Size = new System.Drawing.Size(546, 372);
            ((System.ComponentModel.ISupportInitialize)(this.m_pbOpenStoragePlugins)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion Component Designer generated code

        #region Language Related

        public override void LocalizeText()
        {
            
        }

        private void LoadStrings()
        {
            HeaderTitle = StringTable.GetString("UIM_TITLE_OPEN_STORAGE_PLUGINS");
            HeaderDescription = StringTable.GetString("LABEL_ADD_OR_REMOVE_OPENSTORAGE_PLUGINS_SUBTITLE");
            m_lblOpenStoragePlugins.Text = StringTable.GetString("UIM_LABEL_OPEN_STORAGE_PLUGINS");
            m_lblInfoOpenStoragePlugins.Text = StringTable.GetString("LBL_INFO_OPEN_STORAGE_PLUGINS");
            m_btnAdd.Text = StringTable.GetString("BTN_ADD");
            m_btnRemove.Text = StringTable.GetString("BTN_REMOVE");
            m_btnRemoveAll.Text = StringTable.GetString("BTN_REMOVE_ALL");

        }
        #endregion

        #region Constructor

        public WizPageModifiableSrdSelectOpenStoragePlugins()
            : base()
        {
            InitializeComponent();
            // Strings are loaded once here, after the controls exist, replacing the designer's
            // placeholder texts.
            LoadStrings();
        }

        #endregion Constructor

        #region WizBasePage Class Functions

        public override void Activate()
        {
            parentWizard = (WizardModifiableSrd)this.WizParent;
            // Clears any list written by an earlier Next. The list box keeps its items, so the
            // next call to Next writes them back.
            parentWizard.m_wizardSettings.PluginsList = null;
            EnableRemoveButtons();
        }

        public override bool Next()
        {
            // A fresh list is built on every Next, holding the items in display order. Because
            // Next always returns true, an empty list box yields an empty list rather than null.
            List<ModifiableSrdSettings.OpenStoragePluginItem> pluginsList = new List<ModifiableSrdSettings.OpenStoragePluginItem>();
            
            foreach (ModifiableSrdSettings.OpenStoragePluginItem item in m_lbOpenStoragePlugins.Items)
                {
                            pluginsList.Add(item);
                }

            parentWizard.m_wizardSettings.PluginsList = pluginsList;
        
            return true;
        }

        private void EnableRemoveButtons()
        {
            bool enableFlag = false;
            // Both remove buttons depend only on whether any item exists, not on the selection.
            // Remove with nothing selected therefore does nothing.
            enableFlag = (m_lbOpenStoragePlugins.Items.Count > 0) ? true : false;
            m_btnRemove.Enabled = enableFlag;
            m_btnRemoveAll.Enabled = enableFlag;

            // Skipped while no parent wizard is cached, so the page buttons are only refreshed
            // once Activate has run.
            if (parentWizard != null)
                parentWizard.UpdatePageButtons();
        }
        #endregion

        private void m_btnAdd_Click(object sender, EventArgs e)
        {
            DlgAddOpenStoragePlugin dlgSelectOpenStoragePlugin = new DlgAddOpenStoragePlugin(parentWizard.m_wizardSettings);
            if (dlgSelectOpenStoragePlugin.ShowDialog() == DialogResult.OK)
            {
                // No duplicate check is made, so adding the same plugin twice lists it twice.
                m_lbOpenStoragePlugins.Items.Add(dlgSelectOpenStoragePlugin.SelectedPlugin);
            }
            EnableRemoveButtons();
        }
        private void m_btnRemove_Click(object sender, EventArgs e)
        {
            // The selection count is checked first and short-circuits, so no confirmation appears
            // when nothing is selected. Any answer other than Yes leaves the list unchanged.
            if ((m_lbOpenStoragePlugins.SelectedItems.Count > 0) && DialogResult.Yes == AlertDialog.Show(StringTable.GetString("QUES_ARE_YOU_SURE_PLUGIN"), StringTable.GetString("TITLE_REMOVE_OPEN_STORAGE_PLUGIN"), MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                // The selected items are copied first because removing from Items changes
                // SelectedItems. Enumerating that collection while removing from it would fail.
                List<ModifiableSrdSettings.OpenStoragePluginItem> selectedItemsCopy = new List<ModifiableSrdSettings.OpenStoragePluginItem>();

                foreach (ModifiableSrdSettings.OpenStoragePluginItem item in m_lbOpenStoragePlugins.SelectedItems)
                {
                    selectedItemsCopy.Add(item);
                }

                foreach (ModifiableSrdSettings.OpenStoragePluginItem item in selectedItemsCopy)
                {
                    m_lbOpenStoragePlugins.Items.Remove(item);
                }
            }
            // Runs on every path, including when the user declines, so the button state always
            // matches the list.
            EnableRemoveButtons();
        }

        public void RemoveCallback()
        {
        }

        private void m_btnRemoveAll_Click(object sender, EventArgs e)
        {
            if ((m_lbOpenStoragePlugins.Items.Count > 0) && DialogResult.Yes == AlertDialog.Show(StringTable.GetString("QUES_ARE_YOU_SURE_PLUGIN"), StringTable.GetString("TITLE_REMOVE_OPEN_STORAGE_PLUGIN"), MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                // Same copy-then-remove pattern as Remove. With 3 items, all 3 are copied and then
                // removed one by one, leaving the list empty.
                List<ModifiableSrdSettings.OpenStoragePluginItem> selectedItemsCopy = new List<ModifiableSrdSettings.OpenStoragePluginItem>();

                foreach (ModifiableSrdSettings.OpenStoragePluginItem item in m_lbOpenStoragePlugins.Items)
                {
                    selectedItemsCopy.Add(item);
                }

                foreach (ModifiableSrdSettings.OpenStoragePluginItem item in selectedItemsCopy)
                {
                    m_lbOpenStoragePlugins.Items.Remove(item);
                }
            }
            EnableRemoveButtons();
        }
    }
}
