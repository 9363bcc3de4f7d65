/*
 * Prompts for an image password and returns the typed text through Password, with the layout
 * loaded from the form's resources. The directions label has four wordings, chosen by whether the
 * last password was invalid and whether an image name is known. ImageName should be set before
 * InvalidPassword, because the InvalidPassword setter builds the label from the name it holds at
 * that moment.
 */
using System;
using System.Windows.Forms;
using Alvovio.Logging;
using Alvovio.UI.Forms;
using Alvovio.Resources;
using Alvovio.UI.Controls;
using VProObj;

namespace Alvovio.VPro.VProUI
{
    public class DlgImgPassword : BaseDialog
    {
        private System.ComponentModel.IContainer components;
        private Label lblDirections;
        private Label lblPassword;
        private SymButton btnOk;
        private SymButton btnCancel;
        private TextBox tbPassword;

        private bool bInvalidPassword;
        private string sImageName = String.Empty;

        public DlgImgPassword()
        {
            InitializeComponent();
        }

        #region Properties
        /// <summary>
        /// Setting true rewrites the directions at once; setting false leaves the current text
        /// until LocalizeText runs again.
        /// </summary>
        public bool InvalidPassword
        {
            get
            {
                return bInvalidPassword;
            }
            set
            {
                bInvalidPassword = value;
                if (bInvalidPassword)
                {
                    if ((sImageName != null) && (sImageName.Length > 0))
                        lblDirections.Text = StringTable.Format("CB_RESTORE_LOCATION_FILE_PASSWORD_INVALID", sImageName);
                    else
                        lblDirections.Text = StringTable.GetString("CB_RESTORE_LOCATION_PASSWORD_INVALID");
                }
            }
        }

        public string ImageName
        {
            get
            {
                return sImageName;
            }

            set
            {
                // Only the file-name part is kept, and a null value stays null, which the
                // non-empty checks treat the same as an empty name.
                sImageName = System.IO.Path.GetFileName(value);
            }
        }
        #endregion

        #region Component Designer Generated Code

        protected override void Dispose(bool disposing)
        {
			if (disposing && components != null)
			{
				components.Dispose();
			}
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgImgPassword));
            this.lblDirections = new System.Windows.Forms.Label();
            this.lblPassword = new System.Windows.Forms.Label();
            this.btnOk = new Alvovio.UI.Controls.SymButton();
            this.btnCancel = new Alvovio.UI.Controls.SymButton();
            this.tbPassword = new System.Windows.Forms.TextBox();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.btnCancel);
            this.BaseButtonBar.Controls.Add(this.btnOk);
            resources.ApplyResources(this.BaseButtonBar, "BaseButtonBar");
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.tbPassword);
            this.ContentArea.Controls.Add(this.lblPassword);
            this.ContentArea.Controls.Add(this.lblDirections);
            resources.ApplyResources(this.ContentArea, "ContentArea");
            // 
            // lblDirections
            // 
            resources.ApplyResources(this.lblDirections, "lblDirections");
            this.lblDirections.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblDirections.Name = "lblDirections";
            // 
            // lblPassword
            // 
            resources.ApplyResources(this.lblPassword, "lblPassword");
            this.lblPassword.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblPassword.Name = "lblPassword";
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            UI.Forms.BaseButtonBar.SetAutoResize508Button(this.btnOk, true);
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = false;
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            UI.Forms.BaseButtonBar.SetAutoResize508Button(this.btnCancel, true);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // tbPassword
            // 
            resources.ApplyResources(this.tbPassword, "tbPassword");
            this.tbPassword.Name = "tbPassword";
            // 
            // DlgImgPassword
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnCancel;
            resources.ApplyResources(this, "$this");
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgImgPassword";
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Example: with InvalidPassword false and ImageName "disk.img", the label gets the
        /// protected message formatted with that name; with no name it falls back to the generic
        /// protected message.
        /// </summary>
        public override void LocalizeText()
        {
            this.Text = StringTable.GetString("UIM_TITLE_RESTORE_PASSWORD");

            btnOk.Text = StringTable.GetString("BUTTON_OK");
            btnCancel.Text = StringTable.GetString("BUTTON_CANCEL");

            if (bInvalidPassword)
            {
                if ((sImageName != null) && (sImageName.Length > 0))
                    lblDirections.Text = StringTable.Format("CB_RESTORE_LOCATION_FILE_PASSWORD_INVALID", sImageName);
                else
                    lblDirections.Text = StringTable.Format("CB_RESTORE_LOCATION_PASSWORD_INVALID");
            }
            else
            {
                if ((sImageName != null) && (sImageName.Length > 0))
                    lblDirections.Text = StringTable.Format("CB_RESTORE_LOCATION_FILE_PASSWORD_PROTECTED", sImageName);
                else
                    lblDirections.Text = StringTable.GetString("CB_RESTORE_LOCATION_PASSWORD_PROTECTED");
            }

            // The password caption is set on every call, whatever the invalid flag.
            lblPassword.Text = StringTable.GetString("LABEL_PASSWORD");
        }

        public string Password
        {
            get
            {
                return tbPassword.Text;
            }
        }
    }
}
