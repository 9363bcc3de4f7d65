/*
 * Wraps UCtrlRecPointSelection in a dialog with OK and Cancel. The control's selection event turns
 * OK on and off. OK asks the control's Next() to accept the choice. The dialog closes with OK only
 * when Next() returns true and a point is selected, and SelectedRestorePointItem then reads the
 * choice from the control.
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
	/// Picks one recovery point, by date or by file, with the recovery point picker.
	/// SelectedRestorePointItem is the chosen point after OK.
	/// </summary>
	public class DlgRecPointSelection : BaseDialog
	{
		private VProConnection m_Connection;
		private System.ComponentModel.IContainer components = null;
		private UCtrlRecPointSelection m_uCtrlRecPointSelection;
		private SymButton m_btnOK;
		private SymButton m_btnCancel;

		public DlgRecPointSelection(VProConnection vProConn)
		{
			m_Connection = vProConn;
			InitializeComponent();
			LoadStrings();
			// Set after InitializeComponent, since the control does not exist before it.
			m_uCtrlRecPointSelection.Connection = vProConn;
		}

		public override void LocalizeText()
		{
		}

		private void LoadStrings()
		{
			this.Text = StringTable.GetString("TITLE_SELECT_RECOVERY_POINT");
			m_btnOK.Text = StringTable.GetString("BUTTON_OK");
			m_btnCancel.Text = StringTable.GetString("BUTTON_CANCEL");

			ButtonAligner aligner = new ButtonAligner();
			aligner.AddControl(m_btnOK);
			aligner.AddControl(m_btnCancel);
			aligner.Layout();
		}

		public RestorePointItem SelectedRestorePointItem
		{
			get { return m_uCtrlRecPointSelection.SelectedRestorePointItem; }
		}

		private void m_uCtrlRecPointSelection_RecoveryPointSelectionChanged(bool isSelected)
		{
			// OK is enabled only while the control reports a selection.
			m_btnOK.Enabled = isSelected;
		}

		private void m_btnOK_Click(object sender, EventArgs e)
		{
			// A false Next() keeps the dialog open; the null check also blocks closing without a
			// point.
			if (!m_uCtrlRecPointSelection.Next() || SelectedRestorePointItem == null)
				return;
			DialogResult = DialogResult.OK;
			Close();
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
			this.m_uCtrlRecPointSelection = new UCtrlRecPointSelection();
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
			this.BaseButtonBar.Location = new System.Drawing.Point(0, 340);
			this.BaseButtonBar.Size = new System.Drawing.Size(560, 40);
			// 
			// ContentArea
			// 
			this.ContentArea.Controls.Add(this.m_uCtrlRecPointSelection);
			this.ContentArea.Size = new System.Drawing.Size(560, 340);
			// 
			// m_uCtrlRecPointSelection
			// 
			this.m_uCtrlRecPointSelection.Name = "m_uCtrlRecPointSelection";
			this.m_uCtrlRecPointSelection.TabIndex = 0;
			this.m_uCtrlRecPointSelection.Dock = DockStyle.Fill;
			this.m_uCtrlRecPointSelection.RecoveryPointSelectionChanged += new UCtrlRecPointSelection.RecoveryPointSelectionHandler(this.m_uCtrlRecPointSelection_RecoveryPointSelectionChanged);
			// 
			// m_btnOK
			// 
			this.m_btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.BaseButtonBar.SetAutoResize508Button(this.m_btnOK, true);
			this.m_btnOK.AutoSize = true;
			this.m_btnOK.Location = new System.Drawing.Point(378, 10);
			this.m_btnOK.Margin = new Padding(3, 2, 3, 2);
			this.m_btnOK.Name = "m_btnOK";
			this.m_btnOK.Size = new System.Drawing.Size(75, 24);
			this.m_btnOK.TabIndex = 0;
			this.m_btnOK.Text = "*OK";
			this.m_btnOK.UseVisualStyleBackColor = false;
			this.m_btnOK.Click += new EventHandler(this.m_btnOK_Click);
			// 
			// m_btnCancel
			// 
			this.m_btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.BaseButtonBar.SetAutoResize508Button(this.m_btnCancel, true);
			this.m_btnCancel.AutoSize = true;
			this.m_btnCancel.DialogResult = DialogResult.Cancel;
			this.m_btnCancel.Location = new System.Drawing.Point(464, 10);
			this.m_btnCancel.Margin = new Padding(3, 2, 3, 2);
			this.m_btnCancel.Name = "m_btnCancel";
			this.m_btnCancel.Size = new System.Drawing.Size(75, 24);
			this.m_btnCancel.TabIndex = 1;
			this.m_btnCancel.Text = "*Cancel";
			this.m_btnCancel.UseVisualStyleBackColor = false;
			// 
			// DlgRecPointSelection
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(560, 380);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DlgRecPointSelection";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "*Select Recovery Point";
			this.CancelButton = this.m_btnCancel;
			this.BaseButtonBar.ResumeLayout(false);
			this.BaseButtonBar.PerformLayout();
			this.ContentArea.ResumeLayout(false);
			this.ContentArea.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
