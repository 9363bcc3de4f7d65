/*
 * Collects one or more computer names as a semicolon-separated list in a single text box, either
 * typed or filled in by Browse. Browse opens a directory browser when the directory service is
 * enabled and an object picker otherwise. OK is enabled only while the box holds text, and
 * clicking it checks the characters and emptiness before closing with DialogResult.OK. Callers may
 * set AllowMultiSelect before showing the dialog, then read MachineList and ConnectToComputer
 * after it closes.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Alvovio.Resources;
using Alvovio.UI.Controls;
using Alvovio.UI.Forms;

namespace Alvovio.VPro.VProUI
{
    public class DlgAddComputer : BaseDialog
    {
        private Alvovio.UI.Controls.SymButton btnOk;
        private Alvovio.UI.Controls.SymButton btnCancel;
        private TextBox tbComputers;
        private Alvovio.UI.Controls.SymButton btnBrowse;
        /// <summary>
        /// Read only on the directory-browser path of Browse; the object picker path ignores it.
        /// </summary>
        private bool m_bAllowMultiSelect;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label m_lblPrompt;
		private System.Windows.Forms.CheckBox m_ckbxConnect;

        public DlgAddComputer()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
			// Runs after InitializeComponent so the controls exist, and replaces any text the
			// resources applied.
			LoadStrings();
        }

		public override void LocalizeText()
		{
			
		}

		private void LoadStrings()
		{
			this.Text				= StringTable.GetString( "TITLE_ADDCOMPUTERSFORM" );
			m_lblPrompt.Text		= StringTable.GetString( "LABEL_SELECT_COMPUTER" );
			btnBrowse.Text			= StringTable.GetString( "BUTTON_BROWSE" );
			m_ckbxConnect.Text		= StringTable.GetString( "CKBX_REMOTE_CONNECT_TO_COMPUTER" );
			btnOk.Text				= StringTable.GetString( "BUTTON_OK" );
			btnCancel.Text			= StringTable.GetString( "BUTTON_CANCEL" );
		}

        private void DlgAddComputer_Activated(object sender, EventArgs e)
        {
            tbComputers.Focus();
        }

        private void DlgAddComputer_Load(object sender, EventArgs e)
        {
            // Sets the initial OK state through the text rule, so an empty box starts with OK
            // disabled; the handler ignores its arguments, so nulls are fine.
            txbxComputers_TextChanged(null, null);
        }

        private void rbtnLocalComputer_Click(object sender, EventArgs e)
        {
            tbComputers.Enabled = false;
            btnBrowse.Enabled = false;
            btnOk.Enabled = true;
        }

        private void rbtnAnotherComputer_Click(object sender, EventArgs e)
        {
            tbComputers.Enabled = true;
            btnBrowse.Enabled = true;
            // Same rule as the text-changed handler: OK is available only when some name is
            // present.
            btnOk.Enabled = (tbComputers.Text.Length > 0);

        }

        private void txbxComputers_TextChanged(object sender, EventArgs e)
        {
            btnOk.Enabled = (tbComputers.Text.Length > 0);
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            if (ActiveDirectoryConfig.IsDsEnabled())
            {
                DlgComputerBrowser dlg = new DlgComputerBrowser();
                dlg.AllowMultiSelect = AllowMultiSelect;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    // An empty selection leaves the existing text untouched instead of clearing
                    // it.
                    if (dlg.SelectedMachines.Count > 0)
                    {
                        // The setter rewrites the text box, which raises TextChanged and
                        // re-evaluates OK.
                        MachineList = dlg.SelectedMachines;
                    }
                }
            }
            else
            {
                try
                {
                    ObjectPicker.ObjectPick objpick = new ObjectPicker.ObjectPickClass();
                    string name;
                    // The returned name replaces the whole text, so names already typed are lost.
                    name = objpick.Select((uint) Handle, 0);                    
                    tbComputers.Text = name;
                }
                catch (Exception ex)
                {
                    // Any picker failure is only reported; the text box keeps its previous
                    // contents.
                    AlertDialog.Show(ex.Message);
                }

            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // The semicolon is deliberately absent because it separates names, but the space is
            // present, so "pc1; pc2" is rejected while "pc1;pc2" passes.
            string invalidChars = @"` ~!@#$^&*()=+[]{}\|:'"",<>/?";
            // Checked before emptiness; an empty string contains no invalid characters and falls
            // through to the next test.
            if (tbComputers.Text.IndexOfAny(invalidChars.ToCharArray()) != -1)
            {
                //computer name contains invalid chars.
                string errorMsg = StringTable.Format("COMPUTERBROWSER_ERR_INVALIDNAME", invalidChars.Substring(0, invalidChars.Length - 1), invalidChars.Substring(invalidChars.Length - 1));
                AlertDialog.Show(errorMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else if (tbComputers.Text.Length == 0)
            {
                AlertDialog.Show(StringTable.GetString("ERR_NAME_REQUIRED"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else
            {
                // Setting DialogResult lets the caller's ShowDialog return OK once Close runs.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        public ArrayList MachineList
        {
            get
            {
                ArrayList computerArray = new ArrayList();
                // Split never returns an empty array: an empty box yields one empty entry, and
                // "pc1;pc2;" yields "pc1", "pc2" and an empty last entry.
                computerArray.AddRange(tbComputers.Text.Split(';'));
                return computerArray;
            }
            set
            {
                //create the computerlist string
                string computerlist = "";
                // Each element is cast to string by the foreach, so a non-string element throws.
                foreach (string machine in value)
                {
                    computerlist = computerlist + machine + ";";
                }
                // An empty list leaves the text unchanged; otherwise the trailing separator is
                // removed, turning "a;b;" into "a;b".
                if (computerlist.Length > 0)
                {
                    //at this point, as a good VPro citizen, we would remove any machines that are not in the ADM database.
                    //this is not a requirement, because the user knows the machines they wish to install on, and may
                    //very well use them to install CTO.

                    tbComputers.Text = computerlist.Remove(computerlist.Length - 1, 1);
                }
            }
        }

		public bool ConnectToComputer
		{
			get
			{
				// Checked by default, as set in InitializeComponent.
				return m_ckbxConnect.Checked;
			}
		}



		[Description( "Whether to allow multi-select when the Browse button is clicked." )]
        public bool AllowMultiSelect
        {
            get
            {
                return m_bAllowMultiSelect;
            }
            set
            {
                m_bAllowMultiSelect = value;
            }
        }




        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgAddComputer));
			this.btnOk = new Alvovio.UI.Controls.SymButton();
			this.btnCancel = new Alvovio.UI.Controls.SymButton();
			this.tbComputers = new System.Windows.Forms.TextBox();
			this.btnBrowse = new Alvovio.UI.Controls.SymButton();
			this.m_lblPrompt = new System.Windows.Forms.Label();
			this.m_ckbxConnect = new System.Windows.Forms.CheckBox();
			this.BaseButtonBar.SuspendLayout();
			this.ContentArea.SuspendLayout();
			this.SuspendLayout();
			// 
			// BaseButtonBar
			// 
			this.BaseButtonBar.Controls.Add(this.btnOk);
			this.BaseButtonBar.Controls.Add(this.btnCancel);
			resources.ApplyResources(this.BaseButtonBar, "BaseButtonBar");
			// 
			// ContentArea
			// 
			this.ContentArea.Controls.Add(this.m_ckbxConnect);
			this.ContentArea.Controls.Add(this.m_lblPrompt);
			this.ContentArea.Controls.Add(this.btnBrowse);
			this.ContentArea.Controls.Add(this.tbComputers);
			resources.ApplyResources(this.ContentArea, "ContentArea");
			// 
			// btnOk
			// 
			resources.ApplyResources(this.btnOk, "btnOk");
			this.BaseButtonBar.SetAutoResize508Button(this.btnOk, true);
			this.btnOk.Name = "btnOk";
			this.btnOk.UseVisualStyleBackColor = false;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.BaseButtonBar.SetAutoResize508Button(this.btnCancel, true);
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = false;
			// 
			// tbComputers
			// 
			resources.ApplyResources(this.tbComputers, "tbComputers");
			this.tbComputers.Name = "tbComputers";
			this.tbComputers.TextChanged += new System.EventHandler(this.txbxComputers_TextChanged);
			// 
			// btnBrowse
			// 
			resources.ApplyResources(this.btnBrowse, "btnBrowse");
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.UseVisualStyleBackColor = false;
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// m_lblPrompt
			// 
			resources.ApplyResources(this.m_lblPrompt, "m_lblPrompt");
			this.m_lblPrompt.Name = "m_lblPrompt";
			// 
			// m_ckbxConnect
			// 
			resources.ApplyResources(this.m_ckbxConnect, "m_ckbxConnect");
			this.m_ckbxConnect.Checked = true;
			this.m_ckbxConnect.CheckState = System.Windows.Forms.CheckState.Checked;
			this.m_ckbxConnect.Name = "m_ckbxConnect";
			this.m_ckbxConnect.UseVisualStyleBackColor = false;
			// 
			// DlgAddComputer
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.CancelButton = this.btnCancel;
			resources.ApplyResources(this, "$this");
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DlgAddComputer";
			this.Load += new System.EventHandler(this.DlgAddComputer_Load);
			this.Activated += new System.EventHandler(this.DlgAddComputer_Activated);
			this.BaseButtonBar.ResumeLayout(false);
			this.ContentArea.ResumeLayout(false);
			this.ContentArea.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

    }
}
