/*
 * Shows a modal form that collects a plugin name, a folder chosen through a folder browser and an
 * optional description, and builds an OpenStoragePluginItem from them. A shared TextChanged
 * handler and the Activated event keep the OK button enabled only while both name and path are
 * non-empty. On OK, VerifySelectedPlugin copies the fields into the item and lists the folder's
 * files, and the dialog closes with OK only if at least one file is found. Callers read
 * SelectedPlugin after the dialog closes; it is null after Cancel or after a failed check.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Alvovio.Resources;
using Alvovio.UI.Controls;
using Alvovio.UI.Forms;

namespace Alvovio.VPro.VProUI
{
    public class DlgAddOpenStoragePlugin : BaseDialog
    {
        #region Private Fields

        private ModifiableSrdSettings m_Settings = null;
        private System.ComponentModel.IContainer components;
        private TextBox m_tbOpenStoragePluginPath;
        private SymButton m_btnBrowse;
        private Label m_lblOpenStoragePluginPath;
        private TextBox m_tbOpenStoragePluginName;
        private Label m_lblOpenStoragePluginName;
        private SymButton m_btnCancel;
        private SymButton m_btnOk;
        private GroupBox m_gbInfoOpenStoragePlugin;
        private GroupBox m_gbOptionalParameters;
        private TextBox m_tbDescription;
        private Label m_lblOpenStoragedescription;
        private FolderBrowserDialog m_folderBrowserDialog;
        private ToolTip m_ttextDlgOpenStoragePlugin;
        /// <summary>
        /// Filled by VerifySelectedPlugin. It is set to null on Cancel or when the chosen folder
        /// has no files, and a new item is created on the next OK.
        /// </summary>
        private ModifiableSrdSettings.OpenStoragePluginItem m_SelectOpenStoragePlugin = new ModifiableSrdSettings.OpenStoragePluginItem();
        #endregion

        #region Constructor and Destructor

        public DlgAddOpenStoragePlugin(ModifiableSrdSettings settings)
        {
            //
            // Required for Windows Form Designer support
            //

            InitializeComponent();

            m_Settings = settings;
        }

        protected override void Dispose(bool disposing)
        {
            // components owns the ToolTip created in InitializeComponent, so disposing it releases
            // the tooltip too. This is skipped when Dispose runs from the finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// Replaces the designer placeholder texts, which start with '*', with strings from
        /// StringTable. The tooltips are attached to the name and path labels, not to the text
        /// boxes.
        /// </summary>
        public override void LocalizeText()
        {
            this.Text = StringTable.GetString("TITLE_ADD_OPENSTORAGE_PLUGIN");
            m_lblOpenStoragePluginName.Text = StringTable.GetString("UIM_LABEL_PLUGIN_NAME");
            m_lblOpenStoragePluginPath.Text = StringTable.GetString("UIM_LABEL_PLUGIN_PATH");
            m_lblOpenStoragedescription.Text =  StringTable.GetString("UIM_LABEL_PLUGIN_DESCRIPTION");
            m_gbInfoOpenStoragePlugin.Text = StringTable.GetString("UIM_LABEL_PLUGIN_INFO");
            m_gbOptionalParameters.Text = StringTable.GetString("UIM_LABEL_PLUGIN_INFO_ADDITIONAL_PARAM");
            m_btnOk.Text = StringTable.GetString("BUTTON_OK");
            m_btnCancel.Text = StringTable.GetString("BUTTON_CANCEL");
            m_btnBrowse.Text = StringTable.GetString("BUTTON_BROWSE");
            m_ttextDlgOpenStoragePlugin.SetToolTip(m_lblOpenStoragePluginName, StringTable.GetString("UIM_TOOLTIP_INGO_PLUGIN_NAME"));
            m_ttextDlgOpenStoragePlugin.SetToolTip(m_lblOpenStoragePluginPath, StringTable.GetString("UIM_TOOLTIP_INFO_PLUGIN_PATH"));
        }

        public ModifiableSrdSettings.OpenStoragePluginItem SelectedPlugin
        {
            get { return this.m_SelectOpenStoragePlugin; }
        }

        private void m_btnBrowse_Click(object sender, EventArgs e)
        {			
            // A new browser replaces the one made in InitializeComponent on each click. Hiding the
            // new-folder button limits the choice to folders that already exist.
            m_folderBrowserDialog = new FolderBrowserDialog();
            m_folderBrowserDialog.ShowNewFolderButton = false;
            m_folderBrowserDialog.Description = StringTable.GetString("UIM_BROWSE_FOLDER_LOCATION");

            // The path text box is read-only, so this is the only way to set it. Writing the path
            // fires TextChanged, which refreshes the OK button.
            if (System.Windows.Forms.DialogResult.OK != m_folderBrowserDialog.ShowDialog())
            {
                return;
            }
            m_tbOpenStoragePluginPath.Text = m_folderBrowserDialog.SelectedPath; 
        }

        private void m_btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // If VerifySelectedPlugin fails, it shows its own message and the dialog stays
                // open. The catch shows any exception text, for example from Directory.GetFiles
                // when the folder no longer exists.
                if ((m_tbOpenStoragePluginName.Text.Length > 0) && (m_tbOpenStoragePluginPath.Text.Length > 0))
                {
                    if (VerifySelectedPlugin())
                    {
                        this.DialogResult = System.Windows.Forms.DialogResult.OK;						
						this.Close();
                    }
                }
                else
                {
                    AlertDialog.Show(this, StringTable.GetString("UIM_ERR_ERROR_ADDING_PLUGIN"),
                                            this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);                    
                }				
            }
            catch (Exception ex)
            {
                AlertDialog.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Returns true when the folder holds at least one file. Otherwise it nulls the item, shows
        /// an error and returns false. The version is always the fixed string "1.0".
        /// </summary>
        private bool VerifySelectedPlugin()
        {
            bool bVerify = false;
            if (m_SelectOpenStoragePlugin == null)
            {
                m_SelectOpenStoragePlugin = new ModifiableSrdSettings.OpenStoragePluginItem();
            }
            m_SelectOpenStoragePlugin.PluginName = m_tbOpenStoragePluginName.Text;
            m_SelectOpenStoragePlugin.PluginVersion = "1.0";
            m_SelectOpenStoragePlugin.PluginDescription = m_tbDescription.Text;
            m_SelectOpenStoragePlugin.PluginPath = m_tbOpenStoragePluginPath.Text;
            if (m_SelectOpenStoragePlugin.FileList == null)
            {
                m_SelectOpenStoragePlugin.FileList = new List<string>();
            }
            // GetFiles without a pattern returns the full paths of files directly in the folder
            // and does not look into subfolders.
            string[] files = System.IO.Directory.GetFiles(m_tbOpenStoragePluginPath.Text);
            foreach (string file in files)
            {                
                m_SelectOpenStoragePlugin.FileList.Add(file);
            }                        
            // Example: a folder holding only subfolders gives a Count of 0, so the item becomes
            // null and the user must pick another folder.
            if (m_SelectOpenStoragePlugin.FileList.Count == 0)
            {
                m_SelectOpenStoragePlugin = null;
                AlertDialog.Show(this, StringTable.GetString("UIM_ERR_MUST_SELECT_FOLDER_WITH_FILES"),
                                this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                bVerify = false;
            }
            else
            {
                bVerify = true;
            } 
            return bVerify;
        }

        private void m_btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                // Clearing the item makes SelectedPlugin return null, so the caller cannot use a
                // half-filled plugin.
                m_SelectOpenStoragePlugin = null;
                this.Close();
            }
            catch (Exception ex)
            {
                AlertDialog.Show(ex.ToString());
            }			
        }

        /// <summary>
        /// Both the name and the path text boxes use this handler. For example, name "X" with an
        /// empty path leaves OK disabled.
        /// </summary>
        private void m_tbOpenStoragePluginName_TextChanged(object sender, EventArgs e)
        {
            bool bIsEnabled = false; 
            if ((m_tbOpenStoragePluginName.Text.Length > 0) && (m_tbOpenStoragePluginPath.Text.Length > 0))
            {
                bIsEnabled = true;
            }
            m_btnOk.Enabled = bIsEnabled;
        }

        /// <summary>
        /// Runs the enable check when the form is activated, so the OK button starts out disabled
        /// before any text is typed.
        /// </summary>
        private void DlgAddOpenStoragePlugin_Activated(object sender, EventArgs e)
        {            
            m_tbOpenStoragePluginName_TextChanged(sender, e);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Placeholder texts are overwritten by LocalizeText. The description box is multiline and
        /// capped at 500 characters.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_tbOpenStoragePluginPath = new System.Windows.Forms.TextBox();
            this.m_btnBrowse = new Alvovio.UI.Controls.SymButton();
            this.m_lblOpenStoragePluginPath = new System.Windows.Forms.Label();
            this.m_tbOpenStoragePluginName = new System.Windows.Forms.TextBox();
            this.m_lblOpenStoragePluginName = new System.Windows.Forms.Label();
            this.m_btnCancel = new Alvovio.UI.Controls.SymButton();
            this.m_btnOk = new Alvovio.UI.Controls.SymButton();
            this.m_gbInfoOpenStoragePlugin = new System.Windows.Forms.GroupBox();
            this.m_gbOptionalParameters = new System.Windows.Forms.GroupBox();
            this.m_tbDescription = new System.Windows.Forms.TextBox();
            this.m_lblOpenStoragedescription = new System.Windows.Forms.Label();
            this.m_folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.m_ttextDlgOpenStoragePlugin = new System.Windows.Forms.ToolTip(this.components);
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.m_gbInfoOpenStoragePlugin.SuspendLayout();
            this.m_gbOptionalParameters.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.m_btnCancel);
            this.BaseButtonBar.Controls.Add(this.m_btnOk);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 269);
            this.BaseButtonBar.Size = new System.Drawing.Size(580, 40);
            this.BaseButtonBar.TabIndex = 0;
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_gbOptionalParameters);
            this.ContentArea.Controls.Add(this.m_gbInfoOpenStoragePlugin);
            this.ContentArea.Size = new System.Drawing.Size(580, 269);
            // 
            // m_tbOpenStoragePluginPath
            // 
            this.m_tbOpenStoragePluginPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbOpenStoragePluginPath.Location = new System.Drawing.Point(9, 86);
            this.m_tbOpenStoragePluginPath.Name = "m_tbOpenStoragePluginPath";
            this.m_tbOpenStoragePluginPath.ReadOnly = true;
            this.m_tbOpenStoragePluginPath.Size = new System.Drawing.Size(459, 20);
            this.m_tbOpenStoragePluginPath.TabIndex = 4;
            this.m_tbOpenStoragePluginPath.TextChanged += new System.EventHandler(this.m_tbOpenStoragePluginName_TextChanged);
            // 
            // m_btnBrowse
            // 
            this.m_btnBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnBrowse.Location = new System.Drawing.Point(471, 85);
            this.m_btnBrowse.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnBrowse.Name = "m_btnBrowse";
            this.m_btnBrowse.Size = new System.Drawing.Size(95, 23);
            this.m_btnBrowse.TabIndex = 5;
            this.m_btnBrowse.Text = "*Browse...";
            this.m_btnBrowse.UseVisualStyleBackColor = false;
            this.m_btnBrowse.Click += new System.EventHandler(this.m_btnBrowse_Click);
            // 
            // m_lblOpenStoragePluginPath
            // 
            this.m_lblOpenStoragePluginPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblOpenStoragePluginPath.AutoSize = true;
            this.m_lblOpenStoragePluginPath.Location = new System.Drawing.Point(6, 69);
            this.m_lblOpenStoragePluginPath.Name = "m_lblOpenStoragePluginPath";
            this.m_lblOpenStoragePluginPath.Size = new System.Drawing.Size(132, 13);
            this.m_lblOpenStoragePluginPath.TabIndex = 3;
            this.m_lblOpenStoragePluginPath.Text = "*OpenStorage plugin path:";
            // 
            // m_tbOpenStoragePluginName
            // 
            this.m_tbOpenStoragePluginName.Location = new System.Drawing.Point(9, 38);
            this.m_tbOpenStoragePluginName.Name = "m_tbOpenStoragePluginName";
            this.m_tbOpenStoragePluginName.Size = new System.Drawing.Size(452, 20);
            this.m_tbOpenStoragePluginName.TabIndex = 2;
            this.m_tbOpenStoragePluginName.TextChanged += new System.EventHandler(this.m_tbOpenStoragePluginName_TextChanged);
            // 
            // m_lblOpenStoragePluginName
            // 
            this.m_lblOpenStoragePluginName.AutoSize = true;
            this.m_lblOpenStoragePluginName.Location = new System.Drawing.Point(6, 22);
            this.m_lblOpenStoragePluginName.Name = "m_lblOpenStoragePluginName";
            this.m_lblOpenStoragePluginName.Size = new System.Drawing.Size(137, 13);
            this.m_lblOpenStoragePluginName.TabIndex = 1;
            this.m_lblOpenStoragePluginName.Text = "*OpenStorage plugin name:";
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_btnCancel, true);
            this.m_btnCancel.Location = new System.Drawing.Point(475, 10);
            this.m_btnCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(95, 23);
            this.m_btnCancel.TabIndex = 8;
            this.m_btnCancel.Text = "*Cancel";
            this.m_btnCancel.UseVisualStyleBackColor = false;
            this.m_btnCancel.Click += new System.EventHandler(this.m_btnCancel_Click);
            // 
            // m_btnOk
            // 
            this.m_btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_btnOk, true);
            this.m_btnOk.Location = new System.Drawing.Point(377, 10);
            this.m_btnOk.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnOk.Name = "m_btnOk";
            this.m_btnOk.Size = new System.Drawing.Size(95, 23);
            this.m_btnOk.TabIndex = 8;
            this.m_btnOk.Text = "*OK";
            this.m_btnOk.UseVisualStyleBackColor = false;
            this.m_btnOk.Click += new System.EventHandler(this.m_btnOk_Click);
            // 
            // m_gbInfoOpenStoragePlugin
            // 
            this.m_gbInfoOpenStoragePlugin.Controls.Add(this.m_lblOpenStoragePluginName);
            this.m_gbInfoOpenStoragePlugin.Controls.Add(this.m_lblOpenStoragePluginPath);
            this.m_gbInfoOpenStoragePlugin.Controls.Add(this.m_btnBrowse);
            this.m_gbInfoOpenStoragePlugin.Controls.Add(this.m_tbOpenStoragePluginPath);
            this.m_gbInfoOpenStoragePlugin.Controls.Add(this.m_tbOpenStoragePluginName);
            this.m_gbInfoOpenStoragePlugin.Location = new System.Drawing.Point(5, 12);
            this.m_gbInfoOpenStoragePlugin.Name = "m_gbInfoOpenStoragePlugin";
            this.m_gbInfoOpenStoragePlugin.Size = new System.Drawing.Size(569, 116);
            this.m_gbInfoOpenStoragePlugin.TabIndex = 0;
            this.m_gbInfoOpenStoragePlugin.TabStop = false;
            this.m_gbInfoOpenStoragePlugin.Text = "*Please select a folder which is containing all required files for OpenStorage plugin";
            // 
            // m_gbOptionalParameters
            // 
            this.m_gbOptionalParameters.Controls.Add(this.m_tbDescription);
            this.m_gbOptionalParameters.Controls.Add(this.m_lblOpenStoragedescription);
            this.m_gbOptionalParameters.Location = new System.Drawing.Point(5, 134);
            this.m_gbOptionalParameters.Name = "m_gbOptionalParameters";
            this.m_gbOptionalParameters.Size = new System.Drawing.Size(569, 121);
            this.m_gbOptionalParameters.TabIndex = 6;
            this.m_gbOptionalParameters.TabStop = false;
            this.m_gbOptionalParameters.Text = "*Optional parameters";
            // 
            // m_tbDescription
            // 
            this.m_tbDescription.Location = new System.Drawing.Point(9, 39);
            this.m_tbDescription.MaxLength = 500;
            this.m_tbDescription.Multiline = true;
            this.m_tbDescription.Name = "m_tbDescription";
            this.m_tbDescription.Size = new System.Drawing.Size(553, 73);
            this.m_tbDescription.TabIndex = 7;
            // 
            // m_lblOpenStoragedescription
            // 
            this.m_lblOpenStoragedescription.AutoSize = true;
            this.m_lblOpenStoragedescription.Location = new System.Drawing.Point(6, 22);
            this.m_lblOpenStoragedescription.Name = "m_lblOpenStoragedescription";
            this.m_lblOpenStoragedescription.Size = new System.Drawing.Size(63, 13);
            this.m_lblOpenStoragedescription.TabIndex = 7;
            this.m_lblOpenStoragedescription.Text = "Description:";
            // 
            // DlgAddOpenStoragePlugin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(580, 309);
            this.Name = "DlgAddOpenStoragePlugin";
            this.Text = "*Add OpenStorage Plugin";
            this.Activated += new System.EventHandler(this.DlgAddOpenStoragePlugin_Activated);
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.m_gbInfoOpenStoragePlugin.ResumeLayout(false);
            this.m_gbInfoOpenStoragePlugin.PerformLayout();
            this.m_gbOptionalParameters.ResumeLayout(false);
            this.m_gbOptionalParameters.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
