/*
 * The constructor lists the set's base point and then its incrementals in their stored order, each
 * shown by its timestamp in local time, and selects the last entry. The OK button is enabled only
 * while an entry is selected. After OK, SelectedTime reads the time of the selected entry, and
 * m_sRange is shown verbatim above the list.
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
	/// Picks which recovery point of a recovery point set is exported: the base or one of its
	/// incrementals, listed by time. SelectedTime is the chosen point's local time after OK.
	/// </summary>
	public class DlgExportWhichPointInRange : BaseDialog
	{
		/// <summary>
		/// The caller's set; only its base image and its incrementals list are read.
		/// </summary>
		private ImageSet m_ImageSet;
		private string m_sRange;
		private System.ComponentModel.IContainer components = null;
		private Label m_lDescription;
		private Label m_lRange;
		private ListBox m_lbxPoints;
		private SymButton m_btnOK;
		private SymButton m_btnCancel;

		public DlgExportWhichPointInRange(ImageSet imageSet, string sRange)
		{
			m_ImageSet = imageSet;
			m_sRange = sRange;
			InitializeComponent();
			LoadStrings();
			FillList();
		}

		public override void LocalizeText()
		{
		}

		private void LoadStrings()
		{
			this.Text = StringTable.GetString("UIM_TITLE_POINT_TO_EXPORT");
			m_lDescription.Text = StringTable.GetString("UIM_MSG_EXPORT_WHICH_POINT");
			m_lRange.Text = m_sRange;
			m_btnOK.Text = StringTable.GetString("BUTTON_OK");
			m_btnCancel.Text = StringTable.GetString("BUTTON_CANCEL");

			ButtonAligner aligner = new ButtonAligner();
			aligner.AddControl(m_btnOK);
			aligner.AddControl(m_btnCancel);
			aligner.Layout();
		}

		/// <summary>
		/// Local time of the chosen recovery point.
		/// </summary>
		public DateTime SelectedTime
		{
			get
			{
				// With an empty list nothing is selected, so this returns DateTime.MinValue.
				if (m_lbxPoints.SelectedItem == null)
					return DateTime.MinValue;
				return ((PointInRange)m_lbxPoints.SelectedItem).Time;
			}
		}

		/// <summary>
		/// The base first, then the incrementals; the newest is preselected.
		/// </summary>
		private void FillList()
		{
			m_lbxPoints.Items.Clear();
			// A null set leaves the list empty and nothing selected.
			if (m_ImageSet == null)
				return;
			m_lbxPoints.Items.Add(new PointInRange(m_ImageSet.BaseImage.Timestamp.ToLocalTime()));
			// A null incrementals list lists the base alone.
			if (m_ImageSet.alIncrementals != null)
			{
				foreach (VProObj.Image img in m_ImageSet.alIncrementals)
					m_lbxPoints.Items.Add(new PointInRange(img.Timestamp.ToLocalTime()));
			}
			// Picks the last entry: a base plus two incrementals gives Count 3 and index 2.
			// Setting the index raises SelectedIndexChanged, which enables OK.
			m_lbxPoints.SelectedIndex = m_lbxPoints.Items.Count - 1;
		}

		private void m_lbxPoints_SelectedIndexChanged(object sender, EventArgs e)
		{
			m_btnOK.Enabled = m_lbxPoints.SelectedItem != null;
		}

		/// <summary>
		/// Wraps one time so the list box shows it through ToString; the "g" format gives the short
		/// date and short time of the current culture, without seconds, so two points in the same
		/// minute look alike.
		/// </summary>
		private class PointInRange
		{
			public DateTime Time;
			public PointInRange(DateTime time)
			{
				Time = time;
			}
			public override string ToString()
			{
				return Time.ToString("g");
			}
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
			this.m_lRange = new Label();
			this.m_lbxPoints = new ListBox();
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
			this.BaseButtonBar.Location = new System.Drawing.Point(0, 230);
			this.BaseButtonBar.Size = new System.Drawing.Size(360, 40);
			// 
			// ContentArea
			// 
			this.ContentArea.Controls.Add(this.m_lDescription);
			this.ContentArea.Controls.Add(this.m_lRange);
			this.ContentArea.Controls.Add(this.m_lbxPoints);
			this.ContentArea.Size = new System.Drawing.Size(360, 230);
			// 
			// m_lDescription
			// 
			this.m_lDescription.Name = "m_lDescription";
			this.m_lDescription.TabIndex = 0;
			this.m_lDescription.Location = new System.Drawing.Point(10, 8);
			this.m_lDescription.Size = new System.Drawing.Size(340, 30);
			this.m_lDescription.Text = "*Select the recovery point to export.";
			// 
			// m_lRange
			// 
			this.m_lRange.Name = "m_lRange";
			this.m_lRange.TabIndex = 1;
			this.m_lRange.AutoSize = true;
			this.m_lRange.Location = new System.Drawing.Point(10, 42);
			// 
			// m_lbxPoints
			// 
			this.m_lbxPoints.Name = "m_lbxPoints";
			this.m_lbxPoints.TabIndex = 2;
			this.m_lbxPoints.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.m_lbxPoints.Location = new System.Drawing.Point(10, 62);
			this.m_lbxPoints.Size = new System.Drawing.Size(340, 160);
			this.m_lbxPoints.SelectedIndexChanged += new EventHandler(this.m_lbxPoints_SelectedIndexChanged);
			// 
			// m_btnOK
			// 
			this.m_btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.BaseButtonBar.SetAutoResize508Button(this.m_btnOK, true);
			this.m_btnOK.AutoSize = true;
			this.m_btnOK.DialogResult = DialogResult.OK;
			this.m_btnOK.Location = new System.Drawing.Point(178, 10);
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
			this.m_btnCancel.Location = new System.Drawing.Point(264, 10);
			this.m_btnCancel.Margin = new Padding(3, 2, 3, 2);
			this.m_btnCancel.Name = "m_btnCancel";
			this.m_btnCancel.Size = new System.Drawing.Size(75, 24);
			this.m_btnCancel.TabIndex = 1;
			this.m_btnCancel.Text = "*Cancel";
			this.m_btnCancel.UseVisualStyleBackColor = false;
			// 
			// DlgExportWhichPointInRange
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(360, 270);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DlgExportWhichPointInRange";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "*Export Recovery Point";
			this.AcceptButton = this.m_btnOK;
			this.CancelButton = this.m_btnCancel;
			this.BaseButtonBar.ResumeLayout(false);
			this.BaseButtonBar.PerformLayout();
			this.ContentArea.ResumeLayout(false);
			this.ContentArea.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
