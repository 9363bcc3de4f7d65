using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Alvovio.UI.Forms;
using Alvovio.Resources;

namespace Alvovio.VPro.VProUI
{
	// This dialog can be used to display progress for a progress bar type
	// operation.
	public class DlgCopyProgressDialog : VProDialog
	{
		private System.ComponentModel.IContainer components;
		public System.Windows.Forms.Label m_lblOperationText;
		public System.Windows.Forms.ProgressBar m_Progress;
		public System.Windows.Forms.Label m_lblPercent;
		public System.Windows.Forms.Label m_lblTo;
		public System.Windows.Forms.Label m_lblFrom;
		private System.Windows.Forms.PictureBox pictureBox1;
		public Alvovio.UI.Controls.SymButton m_Cancel;

		/// <summary>
		/// Passes the connection on to the VProDialog base; InitializeComponent still runs
		/// afterwards, so the designer layout is built the same way as with the parameterless
		/// constructor.
		/// </summary>
		public DlgCopyProgressDialog( VProConnection vProConn ) : base( vProConn )
		{

			InitializeComponent();

		}

		public DlgCopyProgressDialog()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Overwrites the designer placeholders such as "*From" and "*To" with resource strings.
		/// From and To start out empty, so callers are expected to fill them in through DoSetText.
		/// </summary>
		public override void LocalizeText()
		{
			this.m_lblOperationText.Text	= StringTable.GetString( "UIM_IDS_LABEL_PROGRESS_OPERATION" );
			this.m_Cancel.Text				= StringTable.GetString( "BUTTON_CANCEL" );
			this.m_lblPercent.Text			= StringTable.GetString( "UIM_ZERO_PERCENT" );
			this.Text						= StringTable.GetString( "UIM_IDS_LABEL_MOVING" );
			this.m_lblFrom.Text				= "";
			this.m_lblTo.Text				= "";
		}

		private void CopyProgressDialog_Load(object sender, System.EventArgs e)
		{
			// Fixes the range to 0 through 100 so the value passed to DoSetProgress reads directly
			// as a percentage. For example, a value of 45 fills 45% of the bar.
			this.m_Progress.Minimum = 0;
			this.m_Progress.Maximum = 100;

		}

		private void m_Cancel_Click(object sender, System.EventArgs e)
		{
			// The designer gives this button DialogResult.Cancel, which would close the modal
			// dialog as soon as it is clicked. Resetting it to None here keeps the dialog open
			// while the user answers the confirmation.
			DialogResult = DialogResult.None;
			
			DialogResult rc = AlertDialog.Show( StringTable.GetString( "UIM_MSG_CONFIRM_MOVE_CANCEL" ),
				this.Text,
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Question );

			if ( rc == DialogResult.Yes )
			{
				// The dialog closes only when the user confirms. A No answer leaves DialogResult
				// at None, so the operation carries on.
				DialogResult = DialogResult.Cancel;
			}
		}



		//////////////////////////////////////////////////////////////////////
		// Purpose:     This can be used from a background thread to close
		//				this dialog.
		//
		// Parameters: 
		//	INPUT:		
		//				N/A 
		//	OUTPUT:		N/A
		//
		// Returns:		N/A
		//
		// Requirements:
		//
		// Exceptions:  None
		//////////////////////////////////////////////////////////////////////
		private delegate void DoCloseCallback();
		/// <summary>
		/// A call from a worker thread is marshalled with Invoke and blocks until the UI thread has
		/// closed the form.
		/// </summary>
		public void DoClose()
		{
			// InvokeRequired required compares the thread ID of the
			// calling thread to the thread ID of the creating thread.
			// If these threads are different, it returns true.
			if (this.InvokeRequired)
			{	
				DoCloseCallback d = new DoCloseCallback(DoClose);
				this.Invoke(d, new object[] {});
			}
			else
			{
				Close();
			}
		}

		//////////////////////////////////////////////////////////////////////
		// Purpose:		This can be used from a background thread to set the 
		// text in the status dialog
		//
		// Parameters: 
		//	INPUT:		
		//				N/A 
		//	OUTPUT:		N/A
		//
		// Returns:		N/A
		//
		// Requirements:
		//
		// 
		//////////////////////////////////////////////////////////////////////
		private delegate void DoSetTextCallback(Control c, string sText);
		/// <summary>
		/// The caller passes one of the public labels, such as m_lblFrom or m_lblTo. The text is
		/// set on the UI thread, and a worker thread waits until that has happened.
		/// </summary>
		public void DoSetText(Control c, string sText)
		{
			// InvokeRequired required compares the thread ID of the
			// calling thread to the thread ID of the creating thread.
			// If these threads are different, it returns true.
			if (this.InvokeRequired)
			{	
				DoSetTextCallback d = new DoSetTextCallback(DoSetText);
				this.Invoke(d, new object[] {c, sText});
			}
			else
			{
				c.Text = sText;
			}

		}

		//////////////////////////////////////////////////////////////////////
		// Purpose:		Set control enabled/disabled
		//	INPUT	:		
		//				c	-	Control to set
		//				bEnable	- Enable or disable
		//
		//	OUTPUT  : N/A
		// Returns	:		
		// Exceptions:
		//////////////////////////////////////////////////////////////////////
		private delegate	void	DoEnableCallback( Control c, bool bEnable );
		public void DoEnable(Control c, bool bEnable)
		{
			// InvokeRequired required compares the thread ID of the
			// calling thread to the thread ID of the creating thread.
			// If these threads are different, it returns true.
			if (this.InvokeRequired)
			{	
				DoEnableCallback d = new DoEnableCallback(DoEnable);
				this.Invoke(d, new object[] {c, bEnable});
			}
			else
			{
				c.Enabled = bEnable;
			}

		}

		/// <summary>
		/// This can be used by a background thread to set the progress bar.
		/// </summary>
		/// <param name="iValue"></param>
		private delegate void DoSetProgressCallback( int iValue );
		/// <summary>
		/// A value outside 0 to 100 is rejected by ProgressBar.Value with an
		/// ArgumentOutOfRangeException. When the call came through Invoke, that exception surfaces
		/// on the calling thread. The m_lblPercent label is not updated here.
		/// </summary>
		public void DoSetProgress( int iValue )
		{
			// InvokeRequired required compares the thread ID of the
			// calling thread to the thread ID of the creating thread.
			// If these threads are different, it returns true.
			if (this.InvokeRequired)
			{	
				DoSetProgressCallback d = new DoSetProgressCallback(DoSetProgress);
				this.Invoke(d, new object[] {iValue});
			}
			else
			{
				m_Progress.Value = iValue;
			}
		}


		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			this.m_lblOperationText = new System.Windows.Forms.Label();
			this.m_Progress = new System.Windows.Forms.ProgressBar();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.m_lblPercent = new System.Windows.Forms.Label();
			this.m_lblTo = new System.Windows.Forms.Label();
			this.m_lblFrom = new System.Windows.Forms.Label();
			this.m_Cancel = new Alvovio.UI.Controls.SymButton();
			this.BaseButtonBar.SuspendLayout();
			this.ContentArea.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// BaseButtonBar
			// 
			this.BaseButtonBar.Controls.Add(this.m_Cancel);
			this.BaseButtonBar.Location = new System.Drawing.Point(0, 152);
			this.BaseButtonBar.Size = new System.Drawing.Size(368, 40);
			// 
			// ContentArea
			// 
			this.ContentArea.Controls.Add(this.m_lblOperationText);
			this.ContentArea.Controls.Add(this.m_Progress);
			this.ContentArea.Controls.Add(this.pictureBox1);
			this.ContentArea.Controls.Add(this.m_lblPercent);
			this.ContentArea.Controls.Add(this.m_lblTo);
			this.ContentArea.Controls.Add(this.m_lblFrom);
			this.ContentArea.Size = new System.Drawing.Size(368, 152);
			// 
			// m_lblOperationText
			// 
			this.m_lblOperationText.BackColor = System.Drawing.Color.Transparent;
			this.m_lblOperationText.Location = new System.Drawing.Point(8, 36);
			this.m_lblOperationText.Name = "m_lblOperationText";
			this.m_lblOperationText.Size = new System.Drawing.Size(352, 28);
			this.m_lblOperationText.TabIndex = 0;
			this.m_lblOperationText.Text = "*Operation text";
			this.m_lblOperationText.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// m_Progress
			// 
			this.m_Progress.Location = new System.Drawing.Point(8, 72);
			this.m_Progress.Name = "m_Progress";
			this.m_Progress.Size = new System.Drawing.Size(304, 24);
			this.m_Progress.TabIndex = 1;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = global::Alvovio.VPro.VProUI.Properties.Resources.ani_fldr2fldr;
			this.pictureBox1.Location = new System.Drawing.Point(92, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(187, 32);
			this.pictureBox1.TabIndex = 9;
			this.pictureBox1.TabStop = false;
			// 
			// m_lblPercent
			// 
			this.m_lblPercent.Location = new System.Drawing.Point(320, 72);
			this.m_lblPercent.Name = "m_lblPercent";
			this.m_lblPercent.Size = new System.Drawing.Size(40, 24);
			this.m_lblPercent.TabIndex = 2;
			this.m_lblPercent.Text = "0%";
			this.m_lblPercent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_lblTo
			// 
			this.m_lblTo.BackColor = System.Drawing.Color.Transparent;
			this.m_lblTo.Location = new System.Drawing.Point(8, 128);
			this.m_lblTo.Name = "m_lblTo";
			this.m_lblTo.Size = new System.Drawing.Size(352, 16);
			this.m_lblTo.TabIndex = 4;
			this.m_lblTo.Text = "*To";
			// 
			// m_lblFrom
			// 
			this.m_lblFrom.BackColor = System.Drawing.Color.Transparent;
			this.m_lblFrom.Location = new System.Drawing.Point(8, 104);
			this.m_lblFrom.Name = "m_lblFrom";
			this.m_lblFrom.Size = new System.Drawing.Size(351, 16);
			this.m_lblFrom.TabIndex = 3;
			this.m_lblFrom.Text = "*From";
			// 
			// m_Cancel
			// 
			this.BaseButtonBar.SetAutoResize508Button(this.m_Cancel, true);
			this.m_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_Cancel.Location = new System.Drawing.Point(288, 9);
			this.m_Cancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.m_Cancel.Name = "m_Cancel";
			this.m_Cancel.Size = new System.Drawing.Size(75, 25);
			this.m_Cancel.TabIndex = 1;
			this.m_Cancel.Text = "*Cancel";
			this.m_Cancel.UseVisualStyleBackColor = false;
			this.m_Cancel.Click += new System.EventHandler(this.m_Cancel_Click);
			// 
			// DlgCopyProgressDialog
			// 
			this.AcceptButton = this.m_Cancel;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.CancelButton = this.m_Cancel;
			this.ClientSize = new System.Drawing.Size(368, 192);
			this.ControlBox = false;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "DlgCopyProgressDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Moving... ";
			this.Load += new System.EventHandler(this.CopyProgressDialog_Load);
			this.BaseButtonBar.ResumeLayout(false);
			this.ContentArea.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

	}
}
