namespace Alvovio.VPro.VProUI
{
    partial class DlgVolumeRelationshipMsg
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
            this.components = new global::System.ComponentModel.Container();
            this.imageList = new global::System.Windows.Forms.ImageList(this.components);
            this.btnOk = new global::Alvovio.UI.Controls.SymButton();
            this.btnCancel = new global::Alvovio.UI.Controls.SymButton();
            this.m_colName = new global::System.Windows.Forms.ColumnHeader();
            this.m_colSize = new global::System.Windows.Forms.ColumnHeader();
            this.m_colUsedSpace = new global::System.Windows.Forms.ColumnHeader();
            this.m_lvSuggestedVolumes = new global::System.Windows.Forms.ListView();
            this.m_rtbInfoWindow = new global::System.Windows.Forms.TextBox();
            this.pictureBox1 = new global::System.Windows.Forms.PictureBox();
            this.m_llShowHideVolumes = new global::Alvovio.VPro.VProUI.MnemonicLinkLabel();
            this.m_llIcon = new global::System.Windows.Forms.LinkLabel();
            this.rb_IncludeVolumes = new global::System.Windows.Forms.RadioButton();
            this.rb_IgnoreVolumes = new global::System.Windows.Forms.RadioButton();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();

            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.btnCancel);
            this.BaseButtonBar.Controls.Add(this.btnOk);
            this.BaseButtonBar.Location = new global::System.Drawing.Point(0, 294);
            this.BaseButtonBar.Size = new global::System.Drawing.Size(496, 40);
            this.BaseButtonBar.TabIndex = 0;
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.rb_IgnoreVolumes);
            this.ContentArea.Controls.Add(this.rb_IncludeVolumes);
            this.ContentArea.Controls.Add(this.m_llIcon);
            this.ContentArea.Controls.Add(this.m_llShowHideVolumes);
            this.ContentArea.Controls.Add(this.pictureBox1);
            this.ContentArea.Controls.Add(this.m_lvSuggestedVolumes);
            this.ContentArea.Controls.Add(this.m_rtbInfoWindow);
            this.ContentArea.Size = new global::System.Drawing.Size(496, 294);
            // 
            // imageList
            // 
            this.imageList.ColorDepth = global::System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList.ImageSize = new global::System.Drawing.Size(16, 16);
            this.imageList.TransparentColor = global::System.Drawing.Color.Transparent;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Right;
            global::Alvovio.UI.Forms.BaseButtonBar.SetAutoResize508Button(this.btnOk, true);
            this.btnOk.DialogResult = global::System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new global::System.Drawing.Point(331, 10);
            this.btnOk.Margin = new global::System.Windows.Forms.Padding(3, 2, 3, 2);            
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new global::System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "*&OK";
            this.btnOk.UseVisualStyleBackColor = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Right;
            global::Alvovio.UI.Forms.BaseButtonBar.SetAutoResize508Button(this.btnCancel, true);
            this.btnCancel.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new global::System.Drawing.Point(412, 10);
            this.btnCancel.Margin = new global::System.Windows.Forms.Padding(3, 2, 3, 2);            
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new global::System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "*&Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // m_colName
            // 
            this.m_colName.Text = "*Drive";
            this.m_colName.Width = 140;
            // 
            // m_colSize
            // 
            this.m_colSize.Text = "*Size";
            this.m_colSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_colSize.Width = 75;
            // 
            // m_colUsedSpace
            // 
            this.m_colUsedSpace.Text = "*Used Space";
            this.m_colUsedSpace.Width = 75;
            // 
            // m_lvSuggestedVolumes
            // 
            this.m_lvSuggestedVolumes.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_colName,
            this.m_colSize,
            this.m_colUsedSpace});
            this.m_lvSuggestedVolumes.FullRowSelect = true;
            this.m_lvSuggestedVolumes.GridLines = true;
            this.m_lvSuggestedVolumes.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.m_lvSuggestedVolumes.Location = new System.Drawing.Point(71, 145);
            this.m_lvSuggestedVolumes.MultiSelect = false;
            this.m_lvSuggestedVolumes.Name = "m_lvSuggestedVolumes";
            this.m_lvSuggestedVolumes.Size = new System.Drawing.Size(410, 135);
            this.m_lvSuggestedVolumes.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.m_lvSuggestedVolumes.TabIndex = 4;
            this.m_lvSuggestedVolumes.UseCompatibleStateImageBehavior = false;
            this.m_lvSuggestedVolumes.View = System.Windows.Forms.View.Details;
            // 
            // m_rtbInfoWindow
            // 
            this.m_rtbInfoWindow.BackColor = System.Drawing.SystemColors.Window;
            this.m_rtbInfoWindow.BorderStyle = global::System.Windows.Forms.BorderStyle.None;
            this.m_rtbInfoWindow.Enabled = false;
            this.m_rtbInfoWindow.Location = new global::System.Drawing.Point(71, 8);
            this.m_rtbInfoWindow.Multiline = true;
            this.m_rtbInfoWindow.Name = "m_rtbInfoWindow";
            this.m_rtbInfoWindow.ReadOnly = true;
            this.m_rtbInfoWindow.Size = new global::System.Drawing.Size(410, 53);
            this.m_rtbInfoWindow.TabIndex = 5;
            this.m_rtbInfoWindow.Text = "*Volume Relationship Message";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Alvovio.VPro.VProUI.Properties.Resources.status_problem_32;
            this.pictureBox1.Location = new global::System.Drawing.Point(12, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 8;
            this.pictureBox1.TabStop = false;
            // 
            // m_llShowHideVolumes
            // 
            this.m_llShowHideVolumes.AutoSize = true;
            this.m_llShowHideVolumes.LinkBehavior = global::System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.m_llShowHideVolumes.Location = new System.Drawing.Point(90, 115);
            this.m_llShowHideVolumes.Name = "m_llShowHideVolumes";
            this.m_llShowHideVolumes.Size = new global::System.Drawing.Size(76, 13);
            this.m_llShowHideVolumes.TabIndex = 3;
            this.m_llShowHideVolumes.TabStop = true;
            this.m_llShowHideVolumes.Text = "*Hide Volumes";
            this.m_llShowHideVolumes.LinkClicked += new global::System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ShowHideVolumes_LinkClicked);
            // 
            // m_llIcon
            // 
            this.m_llIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_llIcon.Image = global::Alvovio.VPro.VProUI.Properties.Resources.uptwistarrows16;
            this.m_llIcon.Location = new global::System.Drawing.Point(68, 115);
            this.m_llIcon.Name = "m_llIcon";
            this.m_llIcon.Size = new global::System.Drawing.Size(16, 16);
            this.m_llIcon.TabIndex = 2;
            this.m_llIcon.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ShowHideVolumes_LinkClicked);
            this.m_llIcon.Click += new global::System.EventHandler(this.m_llIcon_Click);
            // 
            // rb_IncludeVolumes
            // 
            this.rb_IncludeVolumes.AutoSize = true;
            this.rb_IncludeVolumes.Checked = true;
            this.rb_IncludeVolumes.Location = new global::System.Drawing.Point(71, 66);
            this.rb_IncludeVolumes.Name = "rb_IncludeVolumes";
            this.rb_IncludeVolumes.Size = new global::System.Drawing.Size(182, 17);
            this.rb_IncludeVolumes.TabIndex = 0;
            this.rb_IncludeVolumes.TabStop = true;
            this.rb_IncludeVolumes.Text = "*Include Recommended Volumes";
            this.rb_IncludeVolumes.UseVisualStyleBackColor = true;
            this.rb_IncludeVolumes.CheckedChanged += new global::System.EventHandler(this.rb_IncludeVolumes_CheckedChanged);
            // 
            // rb_IgnoreVolumes
            // 
            this.rb_IgnoreVolumes.AutoSize = true;
            this.rb_IgnoreVolumes.Location = new global::System.Drawing.Point(71, 89);
            this.rb_IgnoreVolumes.Name = "rb_IgnoreVolumes";
            this.rb_IgnoreVolumes.Size = new global::System.Drawing.Size(177, 17);
            this.rb_IgnoreVolumes.TabIndex = 1;
            this.rb_IgnoreVolumes.Text = "*Ignore Recommended Volumes";
            this.rb_IgnoreVolumes.UseVisualStyleBackColor = true;
            // 
            // DlgVolumeRelationshipMsg
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new global::System.Drawing.Size(496, 334);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgVolumeRelationshipMsg";
            this.Text = "*DlgVolumeRelationshipMsg";
            this.Load += new global::System.EventHandler(this.DlgVolumeRelationshipMsg_Load);
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private Alvovio.UI.Controls.SymButton btnOk;
        private Alvovio.UI.Controls.SymButton btnCancel;
        private global::System.Windows.Forms.ImageList imageList;
        protected System.Windows.Forms.ColumnHeader m_colName;
        protected System.Windows.Forms.ColumnHeader m_colSize;
        protected System.Windows.Forms.ColumnHeader m_colUsedSpace;
        protected System.Windows.Forms.ListView m_lvSuggestedVolumes;
        private System.Windows.Forms.TextBox m_rtbInfoWindow;
        private System.Windows.Forms.PictureBox pictureBox1;
        private Alvovio.VPro.VProUI.MnemonicLinkLabel m_llShowHideVolumes;
        private System.Windows.Forms.LinkLabel m_llIcon;
        private System.Windows.Forms.RadioButton rb_IgnoreVolumes;
        private System.Windows.Forms.RadioButton rb_IncludeVolumes;        
    }
}
