/*
 * Shows a progress dialog while it deletes the backed-up files selected in a caller's ListView. On
 * Load it copies the selection and starts a worker thread that runs DoDelete. That thread deletes
 * each file item through m_fr and sends progress, label text and item removal to the UI thread
 * through Invoke helpers. Cancel and the worker share the m_bDoneDeleting and m_bCancelClose
 * flags, and the worker always closes the dialog itself when it ends. Callers read Success,
 * Cancelled, FileCount and Error once the dialog has closed.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using Alvovio.UI.Forms;
using Alvovio.Resources;

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// Summary description for DlgFileFolderDeleteProgress.
	/// </summary>
    public class DlgFileFolderDeleteProgress : BaseDialog
    {
        private FileBackup.FileRestore m_fr;
        private bool m_bSuccess;
        private bool m_bCancelled;
        /// <summary>
        /// Counts every item the worker reaches, folder items included, so it can be higher than
        /// the number of files actually deleted.
        /// </summary>
        private int m_iFileCount;
        /// <summary>
        /// While true, the next FormClosing is refused, which keeps the dialog open for the worker
        /// to close.
        /// </summary>
        private bool m_bCancelClose = false;
        /// <summary>
        /// Acts as both the stop request to the worker loop and the mark that deleting has ended.
        /// </summary>
        private bool m_bDoneDeleting = false;
        private string m_strError;
        private ListView m_list;
        /// <summary>
        /// Holds the selection copied at Load time. The worker walks this list while it removes
        /// those items from m_list.
        /// </summary>
        private ArrayList m_alSelected;
        private Alvovio.UI.Controls.SymButton m_btnCancel;
        private System.Windows.Forms.Label m_lblFilename;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label m_lblPath;
        private System.Windows.Forms.ProgressBar m_progress;
        private System.ComponentModel.IContainer components = null;

        public DlgFileFolderDeleteProgress(ListView lv)
        {
            m_fr = new FileBackup.FileRestoreClass();
            m_list = lv;
            InitializeComponent();
            m_progress.Minimum = 0;
            // The maximum counts folder and file items alike, matching m_iFileCount. With a
            // selection of one folder then one file, the bar goes straight to 2 when the file is
            // processed.
            m_progress.Maximum = m_list.SelectedItems.Count;
            LoadStrings();
        }
        
        public bool Success
        {
            get { return m_bSuccess; }
        }
        public bool Cancelled
        {
            get { return m_bCancelled; }
        }
        public int FileCount
        {
            get { return m_iFileCount; }
        }
        public string Error
        {
            get { return m_strError; }
        }

        public override void LocalizeText()
        {
        }
		/// <summary>
		/// Any failure to load strings is ignored, so the designer text is kept. Both labels start
		/// blank until the worker fills them.
		/// </summary>
		private void LoadStrings()
		{
			try
			{
				this.Text = StringTable.GetString("UIM_TITLE_DELETE_BACKED_UP_FILES");
				m_lblPath.Text = "";
				m_lblFilename.Text = "";
				m_btnCancel.Text = StringTable.GetString("BUTTON_CANCEL");
			}
			catch (Exception)
			{
			}
		}
        private void Cancel_Click(object sender, System.EventArgs e)
        {
            m_bCancelled = true;
            m_bCancelClose = true; // Keep the dialog open until the DoDelete thread closes it.
            if (m_bDoneDeleting == true)
                return; // Let the DoDelete thread close the progress dialog.
            // Only stops the loop before the next item starts. A delete call already in progress
            // still runs to the end.
            TimerStop();
        }
        private void DlgFileFolderDeleteProgress_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Refuses one close while the flag is set, then clears it. The close caused by the
			// Cancel button's DialogResult is blocked, but the later DoClose from the worker goes
			// through.
			e.Cancel = m_bCancelClose;
			m_bCancelClose = false;
		}

        private void DlgFileFolderDeleteProgress_Load(object sender, System.EventArgs e)
        {
            // Create a copy of m_list.SelectedItems. When multiple items are deleted, the
            // Selected flag gets reset when items are removed.
            m_alSelected = new ArrayList();
            foreach (ListViewItem lvItem in m_list.SelectedItems)
            {
                m_alSelected.Add(lvItem);
            }

            // Create a new thread
            ThreadStart runDelete = new ThreadStart(this.DoDelete);
            // The thread is started without being marked as background, so it runs to completion
            // on its own.
            Thread FileThread = new Thread(runDelete);
            FileThread.Start();
        }
        /// <summary>
        /// Runs on the worker thread. FileInfo is used here only to split the path into name and
        /// folder.
        /// </summary>
        private void UpdateProgress(string sFileName)
        {
            if (m_fr == null) return;

            try
            {
                // The counter has already been incremented for this item, so the bar shows items
                // reached, including the current one.
                SetProgress(m_iFileCount);

                FileInfo fi = new FileInfo(sFileName);
                string strMsg = StringTable.Format("UIM_MSG_DELETING_FILE_X", fi.Name);
                DoSetText(m_lblFilename, strMsg);
                DoSetText(m_lblPath, fi.DirectoryName);

            }
            catch
            {
                // Do NOT pass on exceptions as this method is in a worker thread and an
                // uncaught exception will cause VPUI to die!
            }
        }
        private void TimerStop()
        {
            m_bDoneDeleting = true;
        }
        /// <summary>
        /// Items are processed in selection order. The first exception ends the loop and leaves the
        /// remaining items in the list.
        /// </summary>
        private void DoDelete()
        {
            if (m_fr != null)
            {
                try
                {
                    foreach (ListViewItem lvItem in m_alSelected)
                    {
                        if (m_bDoneDeleting == true)
                            break;

                        m_iFileCount++;

                        if (lvItem is RestoreFileItem)  // Type would be RestoreDirItem when selecting a folder.
                        {
                            UpdateProgress(((RestoreFileItem) lvItem).FileName);

                            // The item is removed from the view only after the delete call
                            // returns, so an item whose delete throws stays visible.
                            m_fr.DeleteBackedUpFile(((RestoreFileItem) lvItem).FileId);

                            // Remove the item from View.
                            RemoveItem(lvItem);
                        } 
                    }
                    // Reached only when no exception occurs. A loop that stops because of Cancel
                    // also counts as a success.
                    m_bSuccess = true;
                }
                catch (System.Runtime.InteropServices.COMException ex)
                {
                    // ERROR_CANCELLED
                    if (ex.ErrorCode != unchecked((int)0x800704C7))
                    {
                        // A COM error with the cancelled code records no message and leaves
                        // m_bSuccess false.
                        TimerStop();
                        m_strError = ex.Message;
                    }
                }
                catch (Exception ex)
                {
                    TimerStop();
                    m_strError = ex.Message;
                }
            }
            
            // Runs on every path, including when m_fr is null, so the dialog always closes.
            TimerStop();
            DoClose();
        }
        private delegate void DoCloseCallback();
        /// <summary>
        /// Invoke blocks the worker until the UI thread has run Close.
        /// </summary>
        private void DoClose()
        {
            if (this.InvokeRequired)
            {
                // It's on a different thread, so use Invoke.
                DoCloseCallback d = new DoCloseCallback(DoClose);
                this.Invoke(d, new Object[] {});
            }
            else
            {
                // It's on the same thread, no need for Invoke
                this.Close();
            }
        }
        private delegate void DoVisibleCallback(bool bShow);
        private void DoVisible(bool bShow)
        {
            if (this.InvokeRequired)
            {
                DoVisibleCallback d = new DoVisibleCallback(DoVisible);
                this.Invoke(d, new Object[] { bShow });
            }
            else
            {
                this.Visible = bShow;
            }
        }
        private delegate void DoSetTextCallback(Control c, string sText);
        /// <summary>
        /// Called from the worker, this marshals the text assignment onto the UI thread and waits
        /// for it to finish.
        /// </summary>
        private void DoSetText(Control c, string sText)
        {
            if (this.InvokeRequired)
            {
                DoSetTextCallback d = new DoSetTextCallback(DoSetText);
                this.Invoke(d, new Object[] { c, sText });
            }
            else
            {
                c.Text = sText;
            }
        }
        private delegate void DoRemoveItemCallback(ListViewItem lvItem);
        /// <summary>
        /// This removes the item from the caller's ListView itself, not only from the copied
        /// selection.
        /// </summary>
        private void RemoveItem(ListViewItem lvItem)
        {
            if (this.InvokeRequired)
            {
                DoRemoveItemCallback d = new DoRemoveItemCallback(RemoveItem);
                this.Invoke(d, new Object[] { lvItem });
            }
            else
            {
                m_list.Items.Remove(lvItem);
            }
        }
        private delegate void DoSetProgressCallback(int iProgress);
        private void SetProgress(int iProgress)
        {
            if (this.InvokeRequired)
            {
                DoSetProgressCallback d = new DoSetProgressCallback(SetProgress);
                this.Invoke(d, new Object[] { iProgress });
            }
            else
            {
                // A value outside Minimum..Maximum would throw here. UpdateProgress swallows any
                // such exception.
                m_progress.Value = iProgress;
            }
        }
        /// <summary>
        /// Repaints the label by hand with path-style trimming, so a long folder path has its
        /// middle replaced by an ellipsis instead of wrapping.
        /// </summary>
        public void MakePathElliptical_OnPaint(Label lbl, Graphics graphics) 
        {
            graphics.Clear(lbl.BackColor);
            RectangleF rec = new RectangleF(0, 0, lbl.Width, lbl.Height);
            Brush bForeground = new SolidBrush(lbl.ForeColor);
            StringFormat sf = new StringFormat(StringFormatFlags.NoWrap);
            sf.Trimming = StringTrimming.EllipsisPath;
            graphics.DrawString(lbl.Text, lbl.Font, bForeground, rec, sf);
            bForeground.Dispose();
        }

        private void m_lblPath_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            MakePathElliptical_OnPaint(m_lblPath, e.Graphics);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes only the designer's component container, and only on an explicit dispose.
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
            this.m_btnCancel = new Alvovio.UI.Controls.SymButton();
            this.m_lblFilename = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.m_lblPath = new System.Windows.Forms.Label();
            this.m_progress = new System.Windows.Forms.ProgressBar();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.m_btnCancel);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 151);
            this.BaseButtonBar.Size = new System.Drawing.Size(392, 40);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_lblFilename);
            this.ContentArea.Controls.Add(this.pictureBox1);
            this.ContentArea.Controls.Add(this.m_lblPath);
            this.ContentArea.Controls.Add(this.m_progress);
            this.ContentArea.Size = new System.Drawing.Size(392, 151);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.BaseButtonBar.SetAutoResize508Button(this.m_btnCancel, true);
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Location = new System.Drawing.Point(310, 10);
            this.m_btnCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
            this.m_btnCancel.TabIndex = 16;
            this.m_btnCancel.Text = "*Cancel";
            this.m_btnCancel.UseVisualStyleBackColor = false;
            this.m_btnCancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // m_lblFilename
            // 
            this.m_lblFilename.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblFilename.Location = new System.Drawing.Point(8, 64);
            this.m_lblFilename.Name = "m_lblFilename";
            this.m_lblFilename.Size = new System.Drawing.Size(376, 15);
            this.m_lblFilename.TabIndex = 10;
            this.m_lblFilename.Text = "*Filename";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Alvovio.VPro.VProUI.Properties.Resources.ani_fldr2fldr;
            this.pictureBox1.Location = new System.Drawing.Point(104, 16);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(186, 37);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 9;
            this.pictureBox1.TabStop = false;
            // 
            // m_lblPath
            // 
            this.m_lblPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblPath.Location = new System.Drawing.Point(8, 88);
            this.m_lblPath.Name = "m_lblPath";
            this.m_lblPath.Size = new System.Drawing.Size(376, 15);
            this.m_lblPath.TabIndex = 11;
            this.m_lblPath.Text = "*Path";
            this.m_lblPath.Paint += new System.Windows.Forms.PaintEventHandler(this.m_lblPath_Paint);
            // 
            // m_progress
            // 
            this.m_progress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_progress.Location = new System.Drawing.Point(8, 112);
            this.m_progress.Name = "m_progress";
            this.m_progress.Size = new System.Drawing.Size(372, 23);
            this.m_progress.TabIndex = 8;
            // 
            // DlgFileFolderDeleteProgress
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.m_btnCancel;
            this.ClientSize = new System.Drawing.Size(392, 191);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "DlgFileFolderDeleteProgress";
            this.Text = "*Restoring Files";
            this.Load += new System.EventHandler(this.DlgFileFolderDeleteProgress_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DlgFileFolderDeleteProgress_FormClosing);
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
