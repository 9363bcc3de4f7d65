/*
 * Lets the user choose a drive letter from the list of letters passed in, with the current letter
 * preselected. The constructor stores the list and the current letter, builds the controls and
 * sets the localized text. The Load handler then fills the drop-down list and picks the starting
 * entry. SelDriveLetter reads the selection back after the dialog closes with OK.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using Alvovio.Resources;
using Alvovio.UI.Controls;
using Alvovio.UI.Forms;

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// Picks the drive letter a recovery point is mounted as, from the letters that are still free.
	/// The current letter is preselected; SelDriveLetter is the choice after OK.
	/// </summary>
	public class DlgMountSelDriveLetter : BaseDialog
	{
		private ArrayList m_aUnusedDriveLetters;
		private string m_sCurrentLetter;
		private System.ComponentModel.IContainer components = null;
		private Label m_lDescription;
		private ComboBox m_cbxDriveLetter;
		private SymButton m_btnOK;
		private SymButton m_btnCancel;

		public DlgMountSelDriveLetter(ArrayList aUnusedDriveLetters, string sCurrentLetter)
		{
			// The list is kept by reference and read only when the form loads, so changes the
			// caller makes before showing the dialog appear in the list.
			m_aUnusedDriveLetters = aUnusedDriveLetters;
			m_sCurrentLetter = sCurrentLetter;
			InitializeComponent();
			LoadStrings();
		}

		public override void LocalizeText()
		{
		}

		private void LoadStrings()
		{
			this.Text = StringTable.GetString("UIM_TITLE_MOUNT_SELDRIVE_LETTER");
			m_lDescription.Text = StringTable.GetString("TITLE_TARGET_DRIVE");
			m_btnOK.Text = StringTable.GetString("BUTTON_OK");
			m_btnCancel.Text = StringTable.GetString("BUTTON_CANCEL");

			// Layout runs after the captions are set, so it works on the localized button texts.
			ButtonAligner aligner = new ButtonAligner();
			aligner.AddControl(m_btnOK);
			aligner.AddControl(m_btnCancel);
			aligner.Layout();
		}

		/// <summary>
		/// The chosen letter; empty when none is selected.
		/// </summary>
		public string SelDriveLetter
		{
			get
			{
				// With no items there is no selection and SelectedItem is null, so callers get an
				// empty string instead.
				string s = m_cbxDriveLetter.SelectedItem as string;
				return (s == null) ? "" : s;
			}
		}

		private void DlgMountSelDriveLetter_Load(object sender, EventArgs e)
		{
			m_cbxDriveLetter.Items.Clear();
			if (m_aUnusedDriveLetters != null)
			{
				// The foreach casts each element to string, so a non-string entry throws
				// InvalidCastException.
				foreach (string sLetter in m_aUnusedDriveLetters)
					m_cbxDriveLetter.Items.Add(sLetter);
			}
			// Example: with letters {"E","F"}, current "F" selects index 1. Current "G" is not
			// found, so index 0 ("E") is used. With no items the index stays -1 and nothing is
			// selected.
			int index = (m_sCurrentLetter == null) ? -1 : m_cbxDriveLetter.Items.IndexOf(m_sCurrentLetter);
			if (index < 0 && m_cbxDriveLetter.Items.Count > 0)
				index = 0;
			m_cbxDriveLetter.SelectedIndex = index;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.m_lDescription = new Label();
			this.m_cbxDriveLetter = new ComboBox();
			this.m_btnOK = new SymButton();
			this.m_btnCancel = new SymButton();
			this.BaseButtonBar.SuspendLayout();
			this.ContentArea.SuspendLayout();
			this.SuspendLayout();
			// 
			// BaseButtonBar
			// 
			this.BaseButtonBar.Controls.Add(this.m_btnOK);
			this.BaseButtonBar.Controls.Add(this.m_btnCancel);
			this.BaseButtonBar.Location = new System.Drawing.Point(0, 50);
			this.BaseButtonBar.Size = new System.Drawing.Size(280, 40);
			// 
			// ContentArea
			// 
			this.ContentArea.Controls.Add(this.m_lDescription);
			this.ContentArea.Controls.Add(this.m_cbxDriveLetter);
			this.ContentArea.Size = new System.Drawing.Size(280, 50);
			// 
			// m_lDescription
			// 
			this.m_lDescription.Name = "m_lDescription";
			this.m_lDescription.TabIndex = 0;
			this.m_lDescription.AutoSize = true;
			this.m_lDescription.Location = new System.Drawing.Point(10, 14);
			this.m_lDescription.Text = "*Drive letter:";
			// 
			// m_cbxDriveLetter
			// 
			this.m_cbxDriveLetter.Name = "m_cbxDriveLetter";
			this.m_cbxDriveLetter.TabIndex = 1;
			this.m_cbxDriveLetter.DropDownStyle = ComboBoxStyle.DropDownList;
			this.m_cbxDriveLetter.Location = new System.Drawing.Point(120, 11);
			this.m_cbxDriveLetter.Size = new System.Drawing.Size(80, 21);
			// 
			// m_btnOK
			// 
			this.m_btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.BaseButtonBar.SetAutoResize508Button(this.m_btnOK, true);
			this.m_btnOK.AutoSize = true;
			this.m_btnOK.DialogResult = DialogResult.OK;
			this.m_btnOK.Location = new System.Drawing.Point(98, 10);
			this.m_btnOK.Margin = new Padding(3, 2, 3, 2);
			this.m_btnOK.Name = "m_btnOK";
			this.m_btnOK.Size = new System.Drawing.Size(75, 24);
			this.m_btnOK.TabIndex = 0;
			this.m_btnOK.Text = "*OK";
			this.m_btnOK.UseVisualStyleBackColor = false;
			// 
			// m_btnCancel
			// 
			this.m_btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.BaseButtonBar.SetAutoResize508Button(this.m_btnCancel, true);
			this.m_btnCancel.AutoSize = true;
			this.m_btnCancel.DialogResult = DialogResult.Cancel;
			this.m_btnCancel.Location = new System.Drawing.Point(184, 10);
			this.m_btnCancel.Margin = new Padding(3, 2, 3, 2);
			this.m_btnCancel.Name = "m_btnCancel";
			this.m_btnCancel.Size = new System.Drawing.Size(75, 24);
			this.m_btnCancel.TabIndex = 1;
			this.m_btnCancel.Text = "*Cancel";
			this.m_btnCancel.UseVisualStyleBackColor = false;
			// 
			// DlgMountSelDriveLetter
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(280, 90);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DlgMountSelDriveLetter";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "*Select Drive Letter";
			this.AcceptButton = this.m_btnOK;
			this.CancelButton = this.m_btnCancel;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.Load += new EventHandler(this.DlgMountSelDriveLetter_Load);
			this.BaseButtonBar.ResumeLayout(false);
			this.BaseButtonBar.PerformLayout();
			this.ContentArea.ResumeLayout(false);
			this.ContentArea.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
