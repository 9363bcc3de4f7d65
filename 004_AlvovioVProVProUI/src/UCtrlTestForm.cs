/*
 * Test dialog that hosts one AdvPageBase page at a time in a panel above an OK and a Refresh
 * button. UpdateSelectedPage swaps the hosted page and sets the title. Refresh hands the hosted
 * page the connection that was given to the constructor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Alvovio.UI.Forms;

namespace Alvovio.VPro.VProUI
{
	public class UCtrlTestForm : BaseDialog
	{
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Panel pnlBase;
        private Alvovio.UI.Controls.SymButton btnOk;
        private Alvovio.UI.Controls.SymButton btnRefresh;
		private VProConnection connection;
		
        private UserControl userCtl;
 
        #region Windows Form Designer generated code

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		/// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlBase = new System.Windows.Forms.Panel();
            this.btnOk = new Alvovio.UI.Controls.SymButton();
            this.btnRefresh = new Alvovio.UI.Controls.SymButton();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.btnRefresh);
            this.BaseButtonBar.Controls.Add(this.btnOk);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 346);
            this.BaseButtonBar.Size = new System.Drawing.Size(479, 40);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.pnlBase);
            this.ContentArea.Size = new System.Drawing.Size(479, 346);
            // 
            // pnlBase
            // 
            this.pnlBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBase.Location = new System.Drawing.Point(0, 0);
            this.pnlBase.Name = "pnlBase";
            this.pnlBase.Size = new System.Drawing.Size(479, 346);
            this.pnlBase.TabIndex = 0;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.btnOk, true);
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(401, 9);
            this.btnOk.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 25);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "*&OK";
            this.btnOk.UseVisualStyleBackColor = false;
            // 
            // btnRefresh
            // 
            this.btnRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.btnRefresh, true);
            this.btnRefresh.Location = new System.Drawing.Point(320, 9);
            this.btnRefresh.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(75, 25);
            this.btnRefresh.TabIndex = 3;
            this.btnRefresh.Text = "&Refresh";
            this.btnRefresh.UseVisualStyleBackColor = false;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // UCtrlTestForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnOk;
            this.ClientSize = new System.Drawing.Size(479, 386);
            this.Name = "UCtrlTestForm";
            this.Text = "User Control Test Dialog - ";
            this.Activated += new System.EventHandler(this.UCtrlTestForm_Activated);
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		public UCtrlTestForm(VProConnection vProConn)
		{
			InitializeComponent();

			this.connection = vProConn;
		}
		
		public void UpdateSelectedPage(AdvPageBase page, string title)
		{
			// Takes the previous page off the panel before the new one is docked, so only one page
			// fills it.
			this.pnlBase.Controls.Remove(userCtl);
			userCtl = page;
			userCtl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlBase.Controls.Add(userCtl);
			this.ResumeLayout(false);
			// The title is rebuilt from the designer's fixed prefix plus the caller's title each
			// time, so titles do not pile up.
			this.Text = "User Control Test Dialog - " + title;
		}

		public override void LocalizeText()
		{
			// Replaces the designer text "*&OK". The new text has no ampersand, so the button has
			// no access key afterwards.
			this.btnOk.Text = "OK";
		}
		
		private void UCtrlTestForm_Activated(object sender, EventArgs e)
		{

		}

		private void btnRefresh_Click(object sender, EventArgs e)
		{
			// False until a page has been set, since userCtl starts null, so Refresh does nothing
			// before then.
			if (userCtl is AdvPageBase)
			{
				(userCtl as AdvPageBase).Connection = this.connection;
			}
		}
	}
}
