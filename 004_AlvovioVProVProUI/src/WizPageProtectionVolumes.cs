using System;
using Alvovio.Resources;

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// Drives page of the Define New Backup wizard. It works as the one-time backup's drives page;
	/// when an existing backup is edited its drives start checked.
	/// </summary>
	public class WizPageProtectionVolumes : WizPageVolume
	{
		private bool m_bCreateJob;

		public WizPageProtectionVolumes( IImgJobContainer imgJobContainer, VProConnection vProConn, VProObj.ImageJob ij, bool bCreateJob )
			: base( imgJobContainer, vProConn, ij )
		{
			m_bCreateJob = bCreateJob;
			this.Name = "WizPageProtectionVolumes";
		}

		public override void LocalizeText()
		{
			base.LocalizeText();
			this.HeaderDescription = StringTable.GetString( m_bCreateJob ? "LABEL_CREATEIMAGE_VOLUME_SUBTITLE" : "LABEL_VOLUMES_INSTRUCTIONS" );
		}

		/// <summary>
		/// Called when the wizard closes: the related-drives lists are static, so they are
		/// cleared for the next wizard.
		/// </summary>
		public void wizVolumePage_OnClosing()
		{
			Alvovio.VPro.VProUI.WizardCreate.WizPageVolumeRelationships.AllVolTags = null;
			Alvovio.VPro.VProUI.WizardCreate.WizPageVolumeRelationships.RelatedVolumes = null;
		}
	}
}
