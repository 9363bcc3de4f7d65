/*
 * Asks the user for a name for the external drive given to the constructor and returns it through
 * EnteredText. The OK button carries DialogResult.OK, so the form would close after its Click
 * handler runs. OK_Click therefore sets m_bCancelClose when the trimmed name is empty, and the
 * FormClosing handler reads that flag to veto exactly one close.
 */
using System;
using System.Windows.Forms;
using Alvovio.Resources;
using Alvovio.UI.Forms;

namespace Alvovio.VPro.VProUI {
	/// <summary>
	/// Summary description for DlgExternalDriveName.
	/// </summary>
	public partial class DlgExternalDriveName : BaseDialog {
		private System.ComponentModel.IContainer components;
		private Alvovio.UI.Controls.SymButton m_btnOK;
		private Alvovio.UI.Controls.SymButton m_btnCancel;
		private System.Windows.Forms.TextBox m_tbName;
		private System.Windows.Forms.Label m_lName;
		private System.Windows.Forms.Label m_lblExplanation;

		private string m_sDrive = null;
		/// <summary>
		/// Set only when OK validation fails, and cleared in FormClosing after each use, so a later
		/// OK or Cancel still closes the form.
		/// </summary>
		private bool	m_bCancelClose;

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

		#region Contsructor

		public DlgExternalDriveName( string sDrive )
		{
			m_sDrive = sDrive;

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			LoadStrings();
		}

		#endregion
		
		#region Localization

		public override void LocalizeText()
		{
		}

		// Load local cached version of the localized strings from the StringTable.
		private void LoadStrings()
		{
			this.Text = StringTable.GetString("TITLE_NAME_EXTERNAL_DRIVE");
			// Limits typed names to 30 characters.
			m_tbName.MaxLength = 30;
			m_lName.Text = StringTable.Format("LABEL_ENTER_EXTERNAL_DRIVE_NAME", m_sDrive);
			m_lblExplanation.Text = StringTable.GetString("MSG_NAME_EXTERNAL_DRIVE_EXPLAIN");
			m_btnOK.Text = StringTable.GetString("BUTTON_OK");
			m_btnCancel.Text = StringTable.GetString("BUTTON_CANCEL");
		}


		#endregion

		private void OK_Click( object sender, EventArgs e )
		{
			// Trimming writes back into the box, so EnteredText later returns the trimmed name,
			// and an entry of only spaces counts as empty.
			m_tbName.Text = m_tbName.Text.Trim();
			if( m_tbName.Text.Length == 0 )
			{
				AlertDialog.Show( this, StringTable.GetString("ERR_NAME_REQUIRED"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error );
				m_bCancelClose = true;
			}
			else
				this.Close();
		}

		private void Cancel_Click( object sender, EventArgs e )
		{
			this.Close();
		}

		/// <summary>
		/// Reads the live text box, so after OK it holds the trimmed name; setting it before the
		/// dialog is shown prefills the box.
		/// </summary>
		public string EnteredText
		{
			get
			{
				return m_tbName.Text;
			}
			set
			{
				m_tbName.Text = value;
			}
		}

		private void DlgExternalDriveName_FormClosing( object sender, FormClosingEventArgs e )
		{
			e.Cancel = m_bCancelClose;
			m_bCancelClose = false;
		}
	}
}
