/*
 * Shows a dialog for choosing one of three status reporting levels for a volume or for the
 * file/folder rule, and writes the choice back to the service. The constructor stores the
 * connection and volume ID, builds the controls, and fills in localized text. On load, the current
 * policy is read to check the matching radio button. OK writes the selected policy through
 * VProUtils, then refreshes computer and volume policies on the same connection. Only after that
 * does it record the value that PolicyType returns, while Cancel closes without writing anything.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Alvovio.UI;
using Alvovio.UI.Controls;
using Alvovio.UI.Forms;
using Alvovio.Resources;

namespace Alvovio.VPro.VProUI
{
    /// <summary>
    /// Dialog to choose a status reporting policy.
    /// </summary>
    public class DlgEditStatusLevel : BaseDialog
    {
        // Members

        private System.ComponentModel.IContainer components = null;
        private SymButton m_btnCancel;
        private SymButton m_btnOK;
        private RadioButton m_rbDefault;
        private Label m_lblDesc;
        private RadioButton m_rbIgnore;
        private RadioButton m_rbErrorsOnly;
        private Label m_lblDefault;
        private Label m_lblErrorsOnly;
        private Label m_lblIgnore;

        // VProConnection object used for fetching data and performing actions.
        private VProConnection m_Connection;

        // Volume that we are editing.
        private string m_sVolID;
        
        // Policy to return.
        private VProSvc.ePOLICYLIST_TYPE policyType;
        /// <summary>
        /// Creates a new dialog to allow the user to set the status reporting policy for
        /// a specific volume.
        /// </summary>
        /// <param name="conn">An open VPro connection</param>
        /// <param name="sVolID">The ID of the volume whose policy we are editing.</param>
        public DlgEditStatusLevel(VProConnection conn, string sVolID)
        {
            // The connection and ID are stored before LoadStrings runs, because LoadStrings uses
            // both to look up the volume for the description text.
            m_Connection = conn;
            m_sVolID = sVolID;

            // InitializeComponent must come first, since LoadStrings writes into the controls it
            // creates and replaces their asterisk-prefixed designer placeholders.
            InitializeComponent();
            LoadStrings();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // When components is null, only the base class disposal runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// The OK and Cancel buttons carry DialogResult OK and Cancel, and the form maps them to
        /// AcceptButton and CancelButton, so Enter and Escape act like clicking them; the Load
        /// event is wired to the handler that preselects a radio button.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_btnCancel = new SymButton();
            this.m_btnOK = new SymButton();
            this.m_rbDefault = new RadioButton();
            this.m_rbErrorsOnly = new RadioButton();
            this.m_rbIgnore = new RadioButton();
            this.m_lblDesc = new Label();
            this.m_lblDefault = new Label();
            this.m_lblErrorsOnly = new Label();
            this.m_lblIgnore = new Label();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.m_btnOK);
            this.BaseButtonBar.Controls.Add(this.m_btnCancel);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 271);
            this.BaseButtonBar.Size = new System.Drawing.Size(502, 40);
            this.BaseButtonBar.TabIndex = 0;
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_lblIgnore);
            this.ContentArea.Controls.Add(this.m_lblErrorsOnly);
            this.ContentArea.Controls.Add(this.m_lblDefault);
            this.ContentArea.Controls.Add(this.m_lblDesc);
            this.ContentArea.Controls.Add(this.m_rbIgnore);
            this.ContentArea.Controls.Add(this.m_rbErrorsOnly);
            this.ContentArea.Controls.Add(this.m_rbDefault);
            this.ContentArea.Size = new System.Drawing.Size(502, 271);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_btnCancel, true);
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Location = new System.Drawing.Point(423, 10);
            this.m_btnCancel.Margin = new Padding(3, 2, 3, 2);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
            this.m_btnCancel.TabIndex = 1;
            this.m_btnCancel.Text = "*Cancel";
            this.m_btnCancel.UseVisualStyleBackColor = false;
            this.m_btnCancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // m_btnOK
            // 
            this.m_btnOK.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_btnOK, true);
            this.m_btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_btnOK.Location = new System.Drawing.Point(339, 10);
            this.m_btnOK.Margin = new Padding(3, 2, 3, 2);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(75, 23);
            this.m_btnOK.TabIndex = 0;
            this.m_btnOK.Text = "*OK";
            this.m_btnOK.UseVisualStyleBackColor = false;
            this.m_btnOK.Click += new System.EventHandler(this.OK_Click);
            // 
            // m_rbDefault
            // 
            this.m_rbDefault.AutoSize = true;
            this.m_rbDefault.Location = new System.Drawing.Point(14, 42);
            this.m_rbDefault.Name = "m_rbDefault";
            this.m_rbDefault.Size = new System.Drawing.Size(120, 17);
            this.m_rbDefault.TabIndex = 1;
            this.m_rbDefault.TabStop = true;
            this.m_rbDefault.Text = "*Full status reporting";
            this.m_rbDefault.UseVisualStyleBackColor = true;
            // 
            // m_rbErrorsOnly
            // 
            this.m_rbErrorsOnly.AutoSize = true;
            this.m_rbErrorsOnly.Location = new System.Drawing.Point(14, 119);
            this.m_rbErrorsOnly.Name = "m_rbErrorsOnly";
            this.m_rbErrorsOnly.Size = new System.Drawing.Size(153, 17);
            this.m_rbErrorsOnly.TabIndex = 3;
            this.m_rbErrorsOnly.TabStop = true;
            this.m_rbErrorsOnly.Text = "*Errors only status reporting";
            this.m_rbErrorsOnly.UseVisualStyleBackColor = true;
            // 
            // m_rbIgnore
            // 
            this.m_rbIgnore.AutoSize = true;
            this.m_rbIgnore.Location = new System.Drawing.Point(14, 196);
            this.m_rbIgnore.Name = "m_rbIgnore";
            this.m_rbIgnore.Size = new System.Drawing.Size(118, 17);
            this.m_rbIgnore.TabIndex = 5;
            this.m_rbIgnore.TabStop = true;
            this.m_rbIgnore.Text = "*No status reporting";
            this.m_rbIgnore.UseVisualStyleBackColor = true;
            // 
            // m_lblDesc
            // 
            this.m_lblDesc.AutoSize = true;
            this.m_lblDesc.Location = new System.Drawing.Point(14, 14);
            this.m_lblDesc.Name = "m_lblDesc";
            this.m_lblDesc.Size = new System.Drawing.Size(217, 13);
            this.m_lblDesc.TabIndex = 0;
            this.m_lblDesc.Text = "*Select the status reporting level for drive {0}";
            // 
            // m_lblDefault
            // 
            this.m_lblDefault.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.m_lblDefault.Location = new System.Drawing.Point(30, 63);
            this.m_lblDefault.Name = "m_lblDefault";
            this.m_lblDefault.Size = new System.Drawing.Size(461, 49);
            this.m_lblDefault.TabIndex = 2;
            this.m_lblDefault.Text = "*Full status description";
            // 
            // m_lblErrorsOnly
            // 
            this.m_lblErrorsOnly.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.m_lblErrorsOnly.Location = new System.Drawing.Point(30, 140);
            this.m_lblErrorsOnly.Name = "m_lblErrorsOnly";
            this.m_lblErrorsOnly.Size = new System.Drawing.Size(461, 49);
            this.m_lblErrorsOnly.TabIndex = 4;
            this.m_lblErrorsOnly.Text = "*Errors only description";
            // 
            // m_lblIgnore
            // 
            this.m_lblIgnore.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.m_lblIgnore.Location = new System.Drawing.Point(30, 217);
            this.m_lblIgnore.Name = "m_lblIgnore";
            this.m_lblIgnore.Size = new System.Drawing.Size(461, 49);
            this.m_lblIgnore.TabIndex = 6;
            this.m_lblIgnore.Text = "*No reporting description";
            // 
            // DlgEditStatusLevel
            // 
            this.AcceptButton = this.m_btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.m_btnCancel;
            this.ClientSize = new System.Drawing.Size(502, 311);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgEditStatusLevel";
            this.Text = "*Customize Status Reporting";
            this.Load += new System.EventHandler(this.DlgEditStatusLevel_Load);
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// BaseDialog wants us to implement this, but we don't need to since the text
        /// is already set in LoadStrings.
        /// </summary>
        public override void LocalizeText()
        {
        }

        /// <summary>
        /// Sets text for the form.
        /// </summary>
        private void LoadStrings()
        {
            this.Text = StringTable.GetString("TITLE_SELECT_MONITORING_LEVEL");

            // The file/folder ID gets its own message; any other ID is treated as a real volume
            // and looked up on the connection.
            if (m_sVolID == VProUtils.VOL_ID_FILE_FOLDER)
            {
                // Description varies based on whether this is a file/folder
                // anomaly rule, or a drive rule.
                m_lblDesc.Text = StringTable.GetString("MSG_SELECT_MONITORING_LEVEL_FF");
            }
            else
            {
                // If the volume lookup throws, the exception message is formatted into the text
                // where the volume name would go, so the dialog still opens.
                try
                {
                    VProObj.Volume vol = m_Connection.GetVolume(m_sVolID);
                    m_lblDesc.Text = StringTable.Format("MSG_SELECT_MONITORING_LEVEL",
                                                        VProUtils.GetVolumeDisplayText(vol));
                }
                catch (Exception ex)
                {
                    m_lblDesc.Text = StringTable.Format("MSG_SELECT_MONITORING_LEVEL", ex.Message);
                }
            }

            m_rbDefault.Text = StringTable.GetString("RADIO_MONITORING_LEVEL_DEFAULT");
            m_lblDefault.Text = StringTable.GetString("MSG_MONITORING_LEVEL_DEFAULT");

            m_rbErrorsOnly.Text = StringTable.GetString("RADIO_MONITORING_LEVEL_ERRORS_ONLY");
            m_lblErrorsOnly.Text = StringTable.GetString("MSG_MONITORING_LEVEL_ERRORS_ONLY");

            m_rbIgnore.Text = StringTable.GetString("RADIO_MONITORING_LEVEL_IGNORE");
            m_lblIgnore.Text = StringTable.GetString("MSG_MONITORING_LEVEL_IGNORE");

            m_btnOK.Text = StringTable.GetString("BUTTON_OK");
            m_btnCancel.Text = StringTable.GetString("BUTTON_CANCEL");

            // Alignment runs after the localized button captions are set, so the layout works from
            // the final text.
            ButtonAligner bdAlign = new ButtonAligner();
            bdAlign.AddControl(m_btnOK);
            bdAlign.AddControl(m_btnCancel);
            bdAlign.Layout();
        }

        #region Button handlers

        /// <summary>
        /// Saves the selected status reporting policy for the drive.
        /// </summary>
        private void OK_Click(object sender, EventArgs e)
        {
            // When the access check fails, the handler returns before anything is written and
            // PolicyType keeps its previous value.
            if (!UIMainUtils.CheckControlAccess(m_Connection, this))
                return;

            try
            {
                // Fetch desired policy type from radio button selection.
                VProSvc.ePOLICYLIST_TYPE policy = VProSvc.ePOLICYLIST_TYPE.POLICYLIST_DEFAULT;
                // If no radio button is checked, for example because the load step could not read
                // the current state, the policy stays POLICYLIST_DEFAULT.
                if (m_rbDefault.Checked)
                {
                    policy = VProSvc.ePOLICYLIST_TYPE.POLICYLIST_DEFAULT;
                }
                else if (m_rbErrorsOnly.Checked)
                {
                    policy = VProSvc.ePOLICYLIST_TYPE.POLICYLIST_PROBLEMS_ONLY;
                }
                else if (m_rbIgnore.Checked)
                {
                    policy = VProSvc.ePOLICYLIST_TYPE.POLICYLIST_IGNORE;
                }

                // The new policy is written first, then both refreshes run on the same connection
                // so the change shows up in computer and volume state.
                VProUtils.SetIncludeStateForVolume(m_Connection, m_sVolID, policy);

                // Refresh Computer policies so the state is reflected.
                m_Connection.ComputerPolicyRefresh();

                // Refresh Volume policies so the state is reflected.
                m_Connection.UpdateVolumesChange();

                // This is set only after the write and both refreshes succeed, so a failed save
                // leaves PolicyType unchanged.
                policyType = policy;
                Close();
            }
            catch (Exception ex)
            {
                Result res = new Result("ERR_UPDATING_SETTINGS");
                VProUtils.ShowErrorMessage(this.Handle, this.Text, res, ex.ToString(),
                                           VProUtils.MessageFlags.Error);
                // Resetting DialogResult to None cancels the close that the OK button's
                // DialogResult would otherwise trigger, so the user stays in the dialog after the
                // error and can retry or cancel.
                DialogResult = DialogResult.None;
            }
        }

        /// <summary>
        /// Closes the dialog with no changes to the policy.
        /// </summary>
        private void Cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// On form load, checks the existing settings to determine which radio button is
        /// selected by default.
        /// </summary>
        private void DlgEditStatusLevel_Load(object sender, EventArgs e)
        {
            // Any failure while reading the state is swallowed. A value outside the three cases
            // below also matches nothing, and in either case no radio button is preselected.
            try
            {
                // Get the state of the status reporting policy for that drive.
                VProSvc.ePOLICYLIST_TYPE monitorState = VProUtils.GetIncludeStateForVolume(
                    m_Connection, m_sVolID);

                // Set the correct radio button based on the policy state.
                switch (monitorState)
                {
                    case VProSvc.ePOLICYLIST_TYPE.POLICYLIST_DEFAULT:
                        m_rbDefault.Checked = true;
                        break;
                    case VProSvc.ePOLICYLIST_TYPE.POLICYLIST_PROBLEMS_ONLY:
                        m_rbErrorsOnly.Checked = true;
                        break;
                    case VProSvc.ePOLICYLIST_TYPE.POLICYLIST_IGNORE:
                        m_rbIgnore.Checked = true;
                        break;
                }
            }
            catch
            {
            }
        }
        #endregion

        /// <summary>
        /// The policy that the user decided on for the volume
        /// </summary>
        public VProSvc.ePOLICYLIST_TYPE PolicyType
        {
            // Until OK saves successfully, this returns the enum's default value.
            get
            {
                return policyType;
            }
        }
    }
}
