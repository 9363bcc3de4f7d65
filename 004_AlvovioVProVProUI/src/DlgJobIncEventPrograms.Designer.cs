using System;
using System.Drawing;
using System.Windows.Forms;
using Alvovio.UI.Forms;
using Alvovio.UI.Controls;
using Alvovio.Resources;

namespace Alvovio.VPro.VProUI
{
    partial class DlgJobIncEventPrograms
    {
        /// <summary>
        /// Required designer variable
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private SymButton btnOK;
        private SymButton btnCancel;
        private SymButton btnRemove;
        private SymButton btnAdd;
        private ListBox lbxApplicationList;
        private Label lblPgmList;
        private Label lblApplication;
        private TextBox tbApplication;
        private SymButton btnBrowse;
        private Label lbInfoText;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOK = new SymButton();
            this.btnCancel = new SymButton();
            this.tbApplication = new System.Windows.Forms.TextBox();
            this.lblApplication = new System.Windows.Forms.Label();
            this.lblPgmList = new System.Windows.Forms.Label();
            this.lbxApplicationList = new System.Windows.Forms.ListBox();
            this.btnAdd = new SymButton();
            this.btnRemove = new SymButton();
            this.btnBrowse = new SymButton();
            this.lbInfoText = new System.Windows.Forms.Label();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.btnCancel);
            this.BaseButtonBar.Controls.Add(this.btnOK);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 220);
            this.BaseButtonBar.Size = new System.Drawing.Size(408, 40);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.lbInfoText);
            this.ContentArea.Controls.Add(this.btnBrowse);
            this.ContentArea.Controls.Add(this.btnRemove);
            this.ContentArea.Controls.Add(this.btnAdd);
            this.ContentArea.Controls.Add(this.lbxApplicationList);
            this.ContentArea.Controls.Add(this.lblPgmList);
            this.ContentArea.Controls.Add(this.lblApplication);
            this.ContentArea.Controls.Add(this.tbApplication);
            this.ContentArea.Size = new System.Drawing.Size(408, 220);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.btnOK, true);
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Enabled = false;
            this.btnOK.Location = new System.Drawing.Point(249, 10);
            this.btnOK.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.btnCancel, true);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(330, 10);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // tbApplication
            // 
            this.tbApplication.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tbApplication.Location = new System.Drawing.Point(7, 84);
            this.tbApplication.MaxLength = 256;
            this.tbApplication.Name = "tbApplication";
            this.tbApplication.Size = new System.Drawing.Size(294, 20);
            this.tbApplication.TabIndex = 1;
            this.tbApplication.TextChanged += new System.EventHandler(this.tbProgram_TextChanged);
            this.tbApplication.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbApplication_KeyDown);
            // 
            // lblApplication
            // 
            this.lblApplication.AutoSize = true;
            this.lblApplication.Location = new System.Drawing.Point(7, 63);
            this.lblApplication.Name = "lblApplication";
            this.lblApplication.Size = new System.Drawing.Size(66, 13);
            this.lblApplication.TabIndex = 0;
            this.lblApplication.Text = "*Application:";
            // 
            // lblPgmList
            // 
            this.lblPgmList.AutoSize = true;
            this.lblPgmList.Location = new System.Drawing.Point(7, 119);
            this.lblPgmList.Name = "lblPgmList";
            this.lblPgmList.Size = new System.Drawing.Size(170, 13);
            this.lblPgmList.TabIndex = 3;
            this.lblPgmList.Text = "*Applications that trigger an image:";
            // 
            // lbxApplicationList
            // 
            this.lbxApplicationList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lbxApplicationList.FormattingEnabled = true;
            this.lbxApplicationList.Location = new System.Drawing.Point(7, 140);
            this.lbxApplicationList.Name = "lbxApplicationList";
            this.lbxApplicationList.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lbxApplicationList.Size = new System.Drawing.Size(294, 69);
            this.lbxApplicationList.TabIndex = 3;
            this.lbxApplicationList.SelectedIndexChanged += new System.EventHandler(this.lbxPgmList_SelectedIndexChanged);
            this.lbxApplicationList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lbxApplicationList_KeyDown);
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdd.Location = new System.Drawing.Point(308, 140);
            this.btnAdd.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(96, 23);
            this.btnAdd.TabIndex = 4;
            this.btnAdd.Text = "*&Add";
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRemove.Location = new System.Drawing.Point(308, 168);
            this.btnRemove.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(96, 23);
            this.btnRemove.TabIndex = 5;
            this.btnRemove.Text = "*&Remove";
            this.btnRemove.UseVisualStyleBackColor = false;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnBrowse
            // 
            this.btnBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowse.Location = new System.Drawing.Point(308, 84);
            this.btnBrowse.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(96, 23);
            this.btnBrowse.TabIndex = 2;
            this.btnBrowse.Text = "*&Browse...";
            this.btnBrowse.UseVisualStyleBackColor = false;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // lbInfoText
            // 
            this.lbInfoText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lbInfoText.Location = new System.Drawing.Point(7, 7);
            this.lbInfoText.Name = "lbInfoText";
            this.lbInfoText.Size = new System.Drawing.Size(391, 49);
            this.lbInfoText.TabIndex = 7;
            this.lbInfoText.Text = "*Add executable filenames (*.exe, *.com, *.bat) to the list which triggers a backu" +
                "p when any of the executable in the list is launched.";
            // 
            // DlgJobIncEventPrograms
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(408, 260);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(403, 287);
            this.Name = "DlgJobIncEventPrograms";
            this.Text = "Trigger Application";
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
