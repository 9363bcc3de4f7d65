namespace Alvovio.VPro.VProUI
{
    partial class DlgConfirmRestoreComputerDetails
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.m_lblDesc = new System.Windows.Forms.Label();
            this.m_tbSummary = new System.Windows.Forms.TextBox();
            this.m_btnOK = new Alvovio.UI.Controls.SymButton();
            this.m_btnCancel = new Alvovio.UI.Controls.SymButton();
            this.m_btnCustom = new Alvovio.UI.Controls.SymButton();
            this.m_lblExplainCustom = new System.Windows.Forms.Label();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.m_btnCustom);
            this.BaseButtonBar.Controls.Add(this.m_btnOK);
            this.BaseButtonBar.Controls.Add(this.m_btnCancel);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 389);
            this.BaseButtonBar.Size = new System.Drawing.Size(419, 40);
            this.BaseButtonBar.TabIndex = 0;
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_lblExplainCustom);
            this.ContentArea.Controls.Add(this.m_tbSummary);
            this.ContentArea.Controls.Add(this.m_lblDesc);
            this.ContentArea.Size = new System.Drawing.Size(419, 389);
            // 
            // m_lblDesc
            // 
            this.m_lblDesc.AutoSize = true;
            this.m_lblDesc.Location = new System.Drawing.Point(7, 7);
            this.m_lblDesc.Name = "m_lblDesc";
            this.m_lblDesc.Size = new System.Drawing.Size(106, 13);
            this.m_lblDesc.TabIndex = 0;
            this.m_lblDesc.Text = "*Recovery Summary:";
            // 
            // m_tbSummary
            // 
            this.m_tbSummary.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbSummary.BackColor = System.Drawing.SystemColors.Window;
            this.m_tbSummary.Location = new System.Drawing.Point(7, 24);
            this.m_tbSummary.Multiline = true;
            this.m_tbSummary.Name = "m_tbSummary";
            this.m_tbSummary.ReadOnly = true;
            this.m_tbSummary.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.m_tbSummary.Size = new System.Drawing.Size(403, 322);
            this.m_tbSummary.TabIndex = 100;
            this.m_tbSummary.WordWrap = false;
            // 
            // m_btnOK
            // 
            this.m_btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_btnOK, true);
            this.m_btnOK.AutoSize = true;
            this.m_btnOK.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.m_btnOK.Location = new System.Drawing.Point(95, 10);
            this.m_btnOK.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(75, 24);
            this.m_btnOK.TabIndex = 0;
            this.m_btnOK.Text = "*OK";
            this.m_btnOK.UseVisualStyleBackColor = false;
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_btnCancel, true);
            this.m_btnCancel.AutoSize = true;
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Location = new System.Drawing.Point(200, 10);
            this.m_btnCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(75, 24);
            this.m_btnCancel.TabIndex = 1;
            this.m_btnCancel.Text = "*Cancel";
            this.m_btnCancel.UseVisualStyleBackColor = false;
            // 
            // m_btnCustom
            // 
            this.m_btnCustom.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.BaseButtonBar.SetAutoResize508Button(this.m_btnCustom, true);
            this.m_btnCustom.AutoSize = true;
            this.m_btnCustom.DialogResult = System.Windows.Forms.DialogResult.No;
            this.m_btnCustom.Location = new System.Drawing.Point(305, 10);
            this.m_btnCustom.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnCustom.Name = "m_btnCustom";
            this.m_btnCustom.Size = new System.Drawing.Size(75, 24);
            this.m_btnCustom.TabIndex = 2;
            this.m_btnCustom.Text = "*Custom...";
            this.m_btnCustom.UseVisualStyleBackColor = false;
            // 
            // m_lblExplainCustom
            // 
            this.m_lblExplainCustom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblExplainCustom.Location = new System.Drawing.Point(7, 346);
            this.m_lblExplainCustom.Name = "m_lblExplainCustom";
            this.m_lblExplainCustom.Size = new System.Drawing.Size(403, 34);
            this.m_lblExplainCustom.TabIndex = 101;
            this.m_lblExplainCustom.Text = "*To view or change the recovery options, click Custom.";
            this.m_lblExplainCustom.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // DlgConfirmRestoreComputerDetails
            // 
            this.AcceptButton = this.m_btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.m_btnCancel;
            this.ClientSize = new System.Drawing.Size(419, 429);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(425, 412);
            this.Name = "DlgConfirmRestoreComputerDetails";
            this.Text = "*Easy Restore";
            this.Activated += new System.EventHandler(this.DlgConfirmRestoreComputer2_Activated);
            this.BaseButtonBar.ResumeLayout(false);
            this.BaseButtonBar.PerformLayout();
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private global::System.Windows.Forms.Label m_lblDesc;
        private global::System.Windows.Forms.TextBox m_tbSummary;
        private global::Alvovio.UI.Controls.SymButton m_btnCustom;
        private global::Alvovio.UI.Controls.SymButton m_btnOK;
        private global::Alvovio.UI.Controls.SymButton m_btnCancel;
        private global::System.Windows.Forms.Label m_lblExplainCustom;
    }
}
