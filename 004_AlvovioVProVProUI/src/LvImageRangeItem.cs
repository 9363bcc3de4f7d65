/*
 * Shows one image range as a row of a WinForms ListView. The constructor stores the item and fills
 * the row at once. ShowProperties lays out six columns and ShowProperties2 lays out four others;
 * both finish by choosing the row icon from the image's type, restore point count and state. Each
 * fill clears the old sub items first, so it can be called again to refresh the row. Any exception
 * during a fill is shown to the user as an error message instead of being thrown.
 */
using System;
using System.Windows.Forms;
using VProObj;
using VProSvc;
using Alvovio.Resources;

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// Summary description for LvImageRangeItem.
	/// </summary>
	public class LvImageRangeItem : ListViewItem
	{
		
		/// <summary>
		/// Indexes of the six column layout used by ShowProperties. Values 0 to 5 match
		/// ImageRangeItemComparer.ImageRangeColumns, which sorts by them.
		/// </summary>
		public const int COLUMN_RESTORE_POINTS = 0;
		public const int COLUMN_RANGE = 1;
		public const int COLUMN_SIZE = 2;
		public const int COLUMN_CONTENTS  = 3;
		public const int COLUMN_STATUS = 4;
		public const int COLUMN_LOCATION = 5;

        /// <summary>
        /// Indexes of the four column layout used by ShowProperties2. They reuse 0 to 3, so a row
        /// holds only one layout at a time.
        /// </summary>
        public const int COLUMN_DATE_CREATED = 0;
        public const int COLUMN_DRIVES = 1;
        public const int COLUMN_TYPE = 2;
        public const int COLUMN_FILE_NAME = 3;

		private VProUI.ImageRangeItem m_imageRangeItem = null;

		public LvImageRangeItem ( VProUI.ImageRangeItem imageRangeItem) 
		{
			m_imageRangeItem = imageRangeItem;

			ShowProperties();
		}
		public Alvovio.VPro.VProUI.ImageRangeItem ImageRangeItem { get { return m_imageRangeItem; }}
		

		public void ShowProperties()
		{
			try
			{
				// Clearing before inserting keeps columns from piling up on repeated calls. Sub
				// item 0 is the row's own text in WinForms, so the restore point text becomes the
				// row label.
				SubItems.Clear();

				// A null item leaves the row with no sub items and no icon set.
				if ( m_imageRangeItem != null )
				{
					SubItems.Insert(COLUMN_RESTORE_POINTS, new ListViewItem.ListViewSubItem(this, m_imageRangeItem.RestorePoints));
					SubItems.Insert(COLUMN_RANGE, new ListViewItem.ListViewSubItem(this, m_imageRangeItem.Range));
					SubItems.Insert(COLUMN_SIZE, new ListViewItem.ListViewSubItem(this, m_imageRangeItem.Size));
					SubItems.Insert(COLUMN_CONTENTS, new ListViewItem.ListViewSubItem(this, m_imageRangeItem.Contents));
					SubItems.Insert(COLUMN_STATUS, new ListViewItem.ListViewSubItem(this, m_imageRangeItem.Status));
					SubItems.Insert(COLUMN_LOCATION, new ListViewItem.ListViewSubItem(this, m_imageRangeItem.DisplayLocation));
					
					SetImageIcon();
				}
			}
			catch (Exception ex)
			{
				// The error is shown with no owner window, using the error key, the title from the
				// string table and the exception text. The row keeps whatever sub items were
				// inserted before the failure.
				Result result = new Result("ERR_VOLUME_HISTORY");
				VProUtils.ShowErrorMessage(IntPtr.Zero, StringTable.GetString("TITLE_ERROR"), result, ex.Message,
					VProUtils.MessageFlags.Error);
			}
		}

        public void ShowProperties2()
        {
            try
            {
                // With a null item or Image, the first access throws and lands in the catch below,
                // so the user sees the error message.
                SubItems.Clear();

                SubItems.Insert(COLUMN_DATE_CREATED, new ListViewItem.ListViewSubItem(this, m_imageRangeItem.Range));
                SubItems.Insert(COLUMN_DRIVES, new ListViewItem.ListViewSubItem(this, m_imageRangeItem.Contents));
                // The type column is text built from the image's type and reason together.
                SubItems.Insert(COLUMN_TYPE, new ListViewItem.ListViewSubItem(this, VProUtils.GetImageTypeString(m_imageRangeItem.Image.Type, m_imageRangeItem.Image.Reason)));
                SubItems.Insert(COLUMN_FILE_NAME, new ListViewItem.ListViewSubItem(this, m_imageRangeItem.Image.Filename));

                SetImageIcon();
            }
            catch (Exception ex)
            {
                Result result = new Result("ERR_VOLUME_HISTORY");
                VProUtils.ShowErrorMessage(IntPtr.Zero, StringTable.GetString("TITLE_ERROR"), result, ex.Message,
                    VProUtils.MessageFlags.Error);
            }
        }

		/// <summary>
		/// Picks the row icon in three steps. The image type chooses an icon family, and full and
		/// base images with more than one restore point switch to the multiple backup family. The
		/// state then chooses done for on site, unavailable for off site, and not for any other
		/// state. For example, a full image with iRestorePoints 3 and state IS_OFF_SITE gets the
		/// multiple backup unavailable icon.
		/// </summary>
		private void SetImageIcon()
		{
			// Needs a non-null Image; a null one throws into the caller's catch.
			if ( m_imageRangeItem.Image.Type == eIMAGE_TYPE.IMAGE_FULL )
			{
				if ( m_imageRangeItem.iRestorePoints > 1 )
				{
					switch (m_imageRangeItem.Image.State)
					{
						case eIMAGE_STATE.IS_ON_SITE:
							this.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.IMAGETYPE_IMAGE_MULTIPLE_BACKUP_DONE);
							break;
						case eIMAGE_STATE.IS_OFF_SITE:
							this.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.IMAGETYPE_IMAGE_MULTIPLE_BACKUP_UNAVAILABLE);
							break;
						default:
							this.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.IMAGETYPE_IMAGE_MULTIPLE_BACKUP_NOT);
							break;
					}
				}
				else
				{
					switch (m_imageRangeItem.Image.State)
					{
						case eIMAGE_STATE.IS_ON_SITE:
							this.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.IMAGETYPE_IMAGE_BACKUP_DONE);
							break;
						case eIMAGE_STATE.IS_OFF_SITE:
							this.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.IMAGETYPE_IMAGE_BACKUP_UNAVAILABLE);
							break;
						default:
							this.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.IMAGETYPE_IMAGE_BACKUP_NOT);
							break;
					}
				}
			}
			else
			{
				// Consolidated images use the single backup icons whatever their restore point
				// count.
				if ( m_imageRangeItem.Image.Type == eIMAGE_TYPE.IMAGE_CONSOLIDATED )
				{
					switch (m_imageRangeItem.Image.State)
					{
						case eIMAGE_STATE.IS_ON_SITE:
							this.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.IMAGETYPE_IMAGE_BACKUP_DONE);
							break;
						case eIMAGE_STATE.IS_OFF_SITE:
							this.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.IMAGETYPE_IMAGE_BACKUP_UNAVAILABLE);
							break;
						default:
							this.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.IMAGETYPE_IMAGE_BACKUP_NOT);
							break;
					}
				}
                else if (m_imageRangeItem.Image.Type == eIMAGE_TYPE.IMAGE_BASE)
                {
                    if (m_imageRangeItem.iRestorePoints > 1)
                    {
                        switch (m_imageRangeItem.Image.State)
                        {
                            case eIMAGE_STATE.IS_ON_SITE:
                                this.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.IMAGETYPE_IMAGE_MULTIPLE_BACKUP_DONE);
                                break;
                            case eIMAGE_STATE.IS_OFF_SITE:
                                this.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.IMAGETYPE_IMAGE_MULTIPLE_BACKUP_UNAVAILABLE);
                                break;
                            default:
                                this.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.IMAGETYPE_IMAGE_MULTIPLE_BACKUP_NOT);
                                break;
                        }
                    }
                    else
                    {
                        // A base image with at most one restore point gets the incremental icons,
                        // not the single backup ones used by full images.
                        switch (m_imageRangeItem.Image.State)
                        {
                            case eIMAGE_STATE.IS_ON_SITE:
                                this.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.IMAGETYPE_IMAGE_INCREMENTAL_BACKUP_DONE);
                                break;
                            case eIMAGE_STATE.IS_OFF_SITE:
                                this.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.IMAGETYPE_IMAGE_INCREMENTAL_BACKUP_UNAVAILABLE);
                                break;
                            default:
                                this.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.IMAGETYPE_IMAGE_INCREMENTAL_BACKUP_NOT);
                                break;
                        }
                    }
                }
				else
				{
					// File based images use the folder icons.
					if ( m_imageRangeItem.Image.Type == eIMAGE_TYPE.IMAGE_FILE_BASE )
					{
						switch (m_imageRangeItem.Image.State)
						{
							case eIMAGE_STATE.IS_ON_SITE:
								this.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.IMAGETYPE_FOLDER_BACKUP_DONE);
								break;
							case eIMAGE_STATE.IS_OFF_SITE:
								this.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.IMAGETYPE_FOLDER_BACKUP_UNAVAILABLE);
								break;
							default:
								this.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.IMAGETYPE_FOLDER_BACKUP_NOT);
								break;
						}
					}
					else
					{
						// Any other type falls back to the single backup icons, the same as
						// consolidated images.
						switch (m_imageRangeItem.Image.State)
						{
							case eIMAGE_STATE.IS_ON_SITE:
								this.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.IMAGETYPE_IMAGE_BACKUP_DONE);
								break;
							case eIMAGE_STATE.IS_OFF_SITE:
								this.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.IMAGETYPE_IMAGE_BACKUP_UNAVAILABLE);
								break;
							default:
								this.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.IMAGETYPE_IMAGE_BACKUP_NOT);
								break;
						}
					}
				}
			}
		}

	}
}
