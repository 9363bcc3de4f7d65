namespace Alvovio.VPro.VProUI
{
    partial class DlgOverQuotaRemovePoints
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgOverQuotaRemovePoints));
            this.m_Location = new System.Windows.Forms.ColumnHeader();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.m_lDescription = new System.Windows.Forms.Label();
            this.m_lThresholdExceeded = new System.Windows.Forms.Label();
            this.m_Contents = new System.Windows.Forms.ColumnHeader();
            this.m_cbAutomatic = new System.Windows.Forms.CheckBox();
            this.m_listView = new System.Windows.Forms.ListView();
            this.m_RestorePoints = new System.Windows.Forms.ColumnHeader();
            this.m_Range = new System.Windows.Forms.ColumnHeader();
            this.m_Size = new System.Windows.Forms.ColumnHeader();
            this.m_Status = new System.Windows.Forms.ColumnHeader();
            this.m_DeleteButton = new Alvovio.UI.Controls.SymButton();
            this.m_MyCancelButton = new Alvovio.UI.Controls.SymButton();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.m_DeleteButton);
            this.BaseButtonBar.Controls.Add(this.m_MyCancelButton);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 256);
            this.BaseButtonBar.Size = new System.Drawing.Size(769, 40);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_lDescription);
            this.ContentArea.Controls.Add(this.m_lThresholdExceeded);
            this.ContentArea.Controls.Add(this.m_cbAutomatic);
            this.ContentArea.Controls.Add(this.m_listView);
            this.ContentArea.Controls.Add(this.pictureBox1);
            this.ContentArea.Size = new System.Drawing.Size(769, 256);
            // 
            // m_Location
            // 
            this.m_Location.Text = "*Location";
            this.m_Location.Width = 141;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = global::Alvovio.VPro.VProUI.Properties.Resources.status_problem_32;
            this.pictureBox1.Location = new System.Drawing.Point(7, 21);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 12;
            this.pictureBox1.TabStop = false;
            // 
            // m_lDescription
            // 
            this.m_lDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lDescription.BackColor = System.Drawing.Color.Transparent;
            this.m_lDescription.Location = new System.Drawing.Point(49, 42);
            this.m_lDescription.Name = "m_lDescription";
            this.m_lDescription.Size = new System.Drawing.Size(704, 49);
            this.m_lDescription.TabIndex = 9;
            this.m_lDescription.Text = resources.GetString("m_lDescription.Text");
            // 
            // m_lThresholdExceeded
            // 
            this.m_lThresholdExceeded.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lThresholdExceeded.BackColor = System.Drawing.Color.Transparent;
            this.m_lThresholdExceeded.Location = new System.Drawing.Point(49, 14);
            this.m_lThresholdExceeded.Name = "m_lThresholdExceeded";
            this.m_lThresholdExceeded.Size = new System.Drawing.Size(704, 16);
            this.m_lThresholdExceeded.TabIndex = 8;
            this.m_lThresholdExceeded.Text = "*Your recovery point storage threshold for drive {0} has been exceeded.";
            // 
            // m_Contents
            // 
            this.m_Contents.Text = "*Drives";
            this.m_Contents.Width = 147;
            // 
            // m_cbAutomatic
            // 
            this.m_cbAutomatic.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cbAutomatic.BackColor = System.Drawing.Color.White;
            this.m_cbAutomatic.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_cbAutomatic.Location = new System.Drawing.Point(8, 229);
            this.m_cbAutomatic.Name = "m_cbAutomatic";
            this.m_cbAutomatic.Size = new System.Drawing.Size(755, 24);
            this.m_cbAutomatic.TabIndex = 11;
            this.m_cbAutomatic.Text = "*Automatically optimize without prompting me";
            this.m_cbAutomatic.UseVisualStyleBackColor = false;
            // 
            // m_listView
            // 
            this.m_listView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_listView.CheckBoxes = true;
            this.m_listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_RestorePoints,
            this.m_Range,
            this.m_Size,
            this.m_Contents,
            this.m_Status,
            this.m_Location});
            this.m_listView.FullRowSelect = true;
            this.m_listView.GridLines = true;
            this.m_listView.HideSelection = false;
            this.m_listView.Location = new System.Drawing.Point(8, 96);
            this.m_listView.Name = "m_listView";
            this.m_listView.Size = new System.Drawing.Size(753, 129);
            this.m_listView.TabIndex = 10;
            this.m_listView.UseCompatibleStateImageBehavior = false;
            this.m_listView.View = System.Windows.Forms.View.Details;
            this.m_listView.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.m_listView_ItemChecked);
            this.m_listView.SelectedIndexChanged += new System.EventHandler(this.m_listView_SelectedIndexChanged);
            this.m_listView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.m_listView_ColumnClick);
            // 
            // m_RestorePoints
            // 
            this.m_RestorePoints.Text = "*Recovery Points";
            this.m_RestorePoints.Width = 130;
            // 
            // m_Range
            // 
            this.m_Range.Text = "*Range";
            this.m_Range.Width = 146;
            // 
            // m_Size
            // 
            this.m_Size.Text = "*Size";
            this.m_Size.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_Size.Width = 58;
            // 
            // m_Status
            // 
            this.m_Status.Text = "*Status";
            this.m_Status.Width = 100;
            // 
            // m_DeleteButton
            // 
            this.m_DeleteButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button( this.m_DeleteButton, true );
            this.m_DeleteButton.AutoSize = true;
            this.m_DeleteButton.Location = new System.Drawing.Point(606, 10);
            this.m_DeleteButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_DeleteButton.Name = "m_DeleteButton";
            this.m_DeleteButton.Size = new System.Drawing.Size(75, 24);
            this.m_DeleteButton.TabIndex = 0;
            this.m_DeleteButton.Text = "*Delete";
            this.m_DeleteButton.UseVisualStyleBackColor = false;
            this.m_DeleteButton.Click += new System.EventHandler(this.m_DeleteButton_Click);
            // 
            // m_MyCancelButton
            // 
            this.m_MyCancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button( this.m_MyCancelButton, true );
            this.m_MyCancelButton.AutoSize = true;
            this.m_MyCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_MyCancelButton.Location = new System.Drawing.Point(686, 10);
            this.m_MyCancelButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_MyCancelButton.Name = "m_MyCancelButton";
            this.m_MyCancelButton.Size = new System.Drawing.Size(75, 24);
            this.m_MyCancelButton.TabIndex = 1;
            this.m_MyCancelButton.Text = "*Cancel";
            this.m_MyCancelButton.UseVisualStyleBackColor = false;
            this.m_MyCancelButton.Click += new System.EventHandler(this.m_MyCancelButton_Click);
            // 
            // DlgOverQuotaRemovePoints
            // 
            this.AcceptButton = this.m_DeleteButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.m_MyCancelButton;
            this.ClientSize = new System.Drawing.Size(769, 296);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(777, 250);
            this.Name = "DlgOverQuotaRemovePoints";
            this.Text = "*Recovery Point Storage Location";
            this.Load += new System.EventHandler(this.DlgOverQuotaRemovePoints_Load);
            this.BaseButtonBar.ResumeLayout(false);
            this.BaseButtonBar.PerformLayout();
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Alvovio.UI.Controls.SymButton m_DeleteButton;
        private Alvovio.UI.Controls.SymButton m_MyCancelButton;
        private System.Windows.Forms.Label m_lDescription;
        private System.Windows.Forms.Label m_lThresholdExceeded;
        private System.Windows.Forms.CheckBox m_cbAutomatic;
        private System.Windows.Forms.ListView m_listView;
        private System.Windows.Forms.ColumnHeader m_RestorePoints;
        private System.Windows.Forms.ColumnHeader m_Range;
        private System.Windows.Forms.ColumnHeader m_Size;
        private System.Windows.Forms.ColumnHeader m_Contents;
        private System.Windows.Forms.ColumnHeader m_Location;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ColumnHeader m_Status;

    }
}
