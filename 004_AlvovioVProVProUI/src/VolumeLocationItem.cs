/*
 * A list view row for one volume of an image job, filled once by the constructor, with the volume
 * text, the job's backup location and, for folder locations, the image file spec in the COLUMN_
 * positions.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Alvovio.VPro.VProUI
{
	class VolumeLocationItem : System.Windows.Forms.ListViewItem
	{
		public const int COLUMN_VOLUME	= 0;
		public const int COLUMN_LOCATION = 1;
		public const int COLUMN_FILENAME = 2;
		string m_sVolID;
		VProObj.Volume m_Volume;
		VProObj.ImageJob m_ImageJob;

		public VolumeLocationItem(string sVolID, VProObj.Volume vol, VProObj.ImageJob job)
		{
			this.BackColor = SystemColors.Control;
			m_sVolID = sVolID;
			m_Volume = vol;
			m_ImageJob = job;
			ShowProperties();
		}

		void ShowProperties()
		{
			try
			{
				SubItems.Insert (COLUMN_VOLUME, 
					new ListViewItem.ListViewSubItem(this,m_Volume!=null?VProUtils.GetVolumeDisplayText(m_Volume):""));

				string vcbDir = ProtectorUtils.GetBackupLocation(m_ImageJob);
				if(null == vcbDir)
				{
					vcbDir = "";
				}
				SubItems.Insert (COLUMN_LOCATION, 
					new ListViewItem.ListViewSubItem(this,vcbDir));

				string sFile = "";

				// A null volume or a VCB ESX job leaves the file column empty; otherwise the
				// location is looked up in the job by volume ID.
				if(m_Volume != null && m_ImageJob.Type != VProSvc.eIMAGE_TYPE.IMAGE_TYPE_VCB_ESX)
				{
					VProObj.IImageLocation loc = m_ImageJob[m_sVolID];
					VProObj.IFolderLocation loc1 = loc as VProObj.IFolderLocation;
					if(loc1 != null)
					{
						sFile = loc1.FileSpec;
					}
				}

				SubItems.Insert (COLUMN_FILENAME, 
					new ListViewItem.ListViewSubItem(this,sFile));

			}
			catch(Exception ep)
			{
				// On any failure the location column shows the error text instead.
				SubItems.Insert (COLUMN_VOLUME, 
					new ListViewItem.ListViewSubItem(this,""));
				SubItems.Insert (COLUMN_LOCATION, 
					new ListViewItem.ListViewSubItem(this,VProUtils.GetErrorMessage(ep.Message, false)));
			}
		}


	}
}
