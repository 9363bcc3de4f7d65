/*
 * Shows the license agreement as read-only rich text in a dialog with OK and Cancel buttons. The
 * constructor builds the controls and sets localized captions. It then loads the first file
 * matching EULA*.rtf from a Shared folder next to the executable's parent directory. Both buttons
 * only close the dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Alvovio.UI.Forms;
using Alvovio.Resources;
using Alvovio.UI.Controls;
using System.Text;

using System.IO;

namespace Alvovio.VPro.VProUI
{
    /// <summary>
    /// Dialog that shows the license agreement.
    /// </summary>
    public class DlgEULA :  BaseDialog
    {
        #region members

        private System.ComponentModel.IContainer components;

        private Alvovio.UI.Controls.SymButton m_btnOK;
        private Alvovio.UI.Controls.SymButton m_btnCancel;
        private System.Windows.Forms.RichTextBox rtEula;
        #endregion

        #region overrides

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if( components != null )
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
            this.m_btnOK = new Alvovio.UI.Controls.SymButton();
            this.m_btnCancel = new Alvovio.UI.Controls.SymButton();
            this.rtEula = new System.Windows.Forms.RichTextBox();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.m_btnOK);
            this.BaseButtonBar.Controls.Add(this.m_btnCancel);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 406);
            this.BaseButtonBar.Size = new System.Drawing.Size(632, 40);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.rtEula);
            this.ContentArea.Size = new System.Drawing.Size(632, 406);
            // 
            // m_btnOK
            // 
            this.m_btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            BaseButtonBar.SetAutoResize508Button(this.m_btnOK, true);
            this.m_btnOK.Location = new System.Drawing.Point(464, 6);
            this.m_btnOK.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(75, 23);
            this.m_btnOK.TabIndex = 101;
            this.m_btnOK.Text = "*OK";
            this.m_btnOK.UseVisualStyleBackColor = false;
            this.m_btnOK.Click += new System.EventHandler(this.m_btnOK_Click);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            BaseButtonBar.SetAutoResize508Button(this.m_btnCancel, true);
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Location = new System.Drawing.Point(545, 6);
            this.m_btnCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
            this.m_btnCancel.TabIndex = 102;
            this.m_btnCancel.Text = "*Cancel";
            this.m_btnCancel.UseVisualStyleBackColor = false;
            this.m_btnCancel.Click += new System.EventHandler(this.m_btnCancel_Click);
            // 
            // rtEula
            // 
            this.rtEula.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtEula.Location = new System.Drawing.Point(0, 0);
            this.rtEula.Name = "rtEula";
            this.rtEula.ReadOnly = true;
            this.rtEula.Size = new System.Drawing.Size(632, 406);
            this.rtEula.TabIndex = 0;
            this.rtEula.Text = "";
            // 
            // DlgEULA
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(632, 446);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgEULA";
            this.Text = "DlgEULA";
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion

        #region Implementation

        public DlgEULA()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Runs after InitializeComponent because it writes to the buttons, which exist only
            // once that method has created them.
            LocalizeText();
            ShowLicenseAgreement();
        }

        public override void LocalizeText()
        {
            this.Text = StringTable.GetString("LICENSE_AGREEMENT_HEADER");
            this.m_btnOK.Text = StringTable.GetString("BUTTON_OK");
            this.m_btnCancel.Text = StringTable.GetString("BUTTON_CANCEL");
        }

        private void ShowLicenseAgreement()
        {
            // Any failure leaves the text box empty and the dialog still opens. This covers a
            // missing Shared folder, an executable with no parent directory, or a file that is not
            // valid RTF.
            try
            {
                string filepath;
               
                filepath = System.Windows.Forms.Application.ExecutablePath;
                FileInfo sourcefile = new FileInfo(filepath);
                // For an executable at C:\App\Bin\x.exe, Directory.Parent is C:\App, so the folder
                // searched is C:\App\Shared.
                filepath = Path.Combine(sourcefile.Directory.Parent.FullName, "Shared");

                DirectoryInfo eulaDirInfo = new DirectoryInfo(filepath);
                // GetFiles does not promise an order, so when several files match, the one taken
                // is whichever the system lists first.
                FileInfo[] fi = eulaDirInfo.GetFiles("EULA*.rtf");
                string filepathname = "";
                foreach (FileInfo fileDef in fi)
                {
                    filepathname = fileDef.FullName;
                    break;
                }

                // filepathname is still empty when nothing matched, which skips the load.
                if (filepathname.Length > 0 && System.IO.File.Exists(filepathname))
                {
                    rtEula.LoadFile(filepathname, RichTextBoxStreamType.RichText);
                }
            }
            catch
            {
            }
        }
        #endregion

        private void m_btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void m_btnOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

    }
}
