/*
 * Shows the details of one recovery point picked from the list passed to InitializePage, and lets
 * the wizard go on only when all of its image files are found. Each InitializePage call picks a
 * point, writes the details text, builds one entry per image file and then calls
 * UpdateNextButtonState; CheckNextEnabled reports the resulting flag.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// Summary description for UCtrlRecPointRecent.
	/// </summary>
	public class UCtrlRecPointRecent : UCtrlRecPointBase
	{
		private VProObj.RestoreJob m_RestoreJob = null;
		private bool m_bShowLast = false;
		private bool m_bValidRecPointSelected = false;
		/// <summary>
		/// One "volume?path" string per image file of the chosen point; null when the list is empty
		/// or any file is missing.
		/// </summary>
		private string[] m_selectedRecoveryPoint;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.TextBox m_tbDetails;
		private System.Windows.Forms.Label m_lblRecPointDetails;

		public UCtrlRecPointRecent(bool showLast, VProObj.RestoreJob restoreJob) : base(null,null)
		{
			m_bShowLast = showLast;
			m_RestoreJob = restoreJob;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			LoadStrings();
		}

		#region Component Designer generated code

		public override void LocalizeText()
		{

		}

		void LoadStrings()
		{
			m_lblRecPointDetails.Text = Alvovio.Resources.StringTable.GetString("LABEL_RP_DETAILS");

			m_tbDetails.Text = Alvovio.Resources.StringTable.GetString("MSG_NO_RECOVERY_POINTS");
		}

		/// <summary>
		/// This method is called when this page is displayed
		/// </summary>
		public override void InitializePage(VProConnection connection, ArrayList recPoints, int selIndex)
		{
			m_Connection		= connection;
			ArrayList arrRecPoints	= recPoints;
			if(arrRecPoints == null || arrRecPoints.Count == 0)
			{
				m_tbDetails.Text = Alvovio.Resources.StringTable.GetString("MSG_NO_RECOVERY_POINTS");
				m_bValidRecPointSelected = false;
				m_selectedRecoveryPoint = null;
			}
			else
			{
				// Index 0 is the default, the last entry is used when m_bShowLast is set, and any
				// selIndex other than -1 overrides both: with three points, showLast true and
				// selIndex -1 gives index 2, while selIndex 1 gives index 1.
				RestorePointItem recoveryPointItem = (RestorePointItem) arrRecPoints[0];
				if(m_bShowLast)
				{
					recoveryPointItem = (RestorePointItem) arrRecPoints[arrRecPoints.Count-1];
				}
				if(selIndex != -1)
					recoveryPointItem = (RestorePointItem) arrRecPoints[selIndex];

				m_selectedRecoveryPoint = new string[recoveryPointItem.alImageFiles.Count];
				string sDateTime = recoveryPointItem.Date + "  " + recoveryPointItem.Time;
				string[] volumes = recoveryPointItem.Contents.Split(';');
				string sImages = "";
				for(int i=0;i<recoveryPointItem.alImageFiles.Count;i++)
				{
					sImages = sImages + recoveryPointItem.alImageFiles[i];
					if(i<recoveryPointItem.alImageFiles.Count-1)
						sImages = sImages + "; ";
					
					// Once a file is missing the array becomes null, so every later file also
					// takes the else branch and the flag stays false.
					if(m_selectedRecoveryPoint != null && CheckFileExists(recoveryPointItem.Location + recoveryPointItem.alImageFiles[i]))
					{
						m_bValidRecPointSelected = true;
						// Volumes from Contents pair with image files by position, and Location is
						// joined with no separator added.
						m_selectedRecoveryPoint[i] = volumes[i] + "?" + recoveryPointItem.Location + recoveryPointItem.alImageFiles[i];
					}
					else
					{
						m_bValidRecPointSelected = false;
						m_selectedRecoveryPoint = null;
					}
				}
				object [] args = new object[6];
				args[0] = sDateTime;
				args[1] = recoveryPointItem.Contents;
				args[2] = sImages;
				args[3] = recoveryPointItem.Location;
				args[4] = UIMainUtils.GetSizeString(recoveryPointItem.uSize);
				args[5] = recoveryPointItem.ImageDescription;
				// Arguments fill ARCHIVE_RP_DETAILS in order: date and time, contents, the ";
				// "-joined file list, location, size text and description.
				m_tbDetails.Text = Alvovio.Resources.StringTable.Format("ARCHIVE_RP_DETAILS", args);
			}

			UpdateNextButtonState();
		}

		protected override bool CheckNextEnabled()
		{
			if(m_bValidRecPointSelected)
				return true;
			return false;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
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
		#endregion


		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(UCtrlRecPointRecent));
			this.m_tbDetails = new System.Windows.Forms.TextBox();
			this.m_lblRecPointDetails = new System.Windows.Forms.Label();
			this.SuspendLayout();

			// m_tbDetails

			this.m_tbDetails.AcceptsReturn = true;
			this.m_tbDetails.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.m_tbDetails.Location = new System.Drawing.Point(16, 33);
			this.m_tbDetails.Multiline = true;
			this.m_tbDetails.Name = "m_tbDetails";
			this.m_tbDetails.Size = new System.Drawing.Size(429, 135);
			this.m_tbDetails.TabIndex = 0;
			this.m_tbDetails.TabStop = false;
			this.m_tbDetails.Text = resources.GetString("m_tbDetails.Text");

			// m_lblRecPointDetails

			this.m_lblRecPointDetails.AutoSize = true;
			this.m_lblRecPointDetails.Location = new System.Drawing.Point(16, 16);
			this.m_lblRecPointDetails.Name = "m_lblRecPointDetails";
			this.m_lblRecPointDetails.Size = new System.Drawing.Size(116, 13);
			this.m_lblRecPointDetails.TabIndex = 1;
			this.m_lblRecPointDetails.Text = "*Recovery point details";

			// UCtrlRecPointRecent
			this.AutoScaleDimensions = new System.Drawing.SizeF(6, 13);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.m_lblRecPointDetails);
			this.Controls.Add(this.m_tbDetails);
			this.Name = "UCtrlRecPointRecent";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
