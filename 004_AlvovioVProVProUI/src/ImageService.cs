/*
 * Holds one shared 16x16 image list for the UI and turns names into positions in it. A static
 * constructor runs LoadIcons and then DoMapping once, before any static member is first used. The
 * Image16 enum doubles as the index: GetImageIndex only casts a member to int, so the enum order
 * and the image order in LoadIcons must stay in step, one image per member up to LAST_IMAGE_ENUM.
 * A second GetImageIndex maps a group name to an index through a small table. ShowIconViewer opens
 * a form that lists every loaded image beside its enum name, so the two lists can be compared by
 * eye.
 */
using System.Windows.Forms;
using System.Collections;
using System.Resources;
using System.Drawing;

using Alvovio.VPro.VProUI.Properties;

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// Every member is static: the class keeps one image list and one name table for the whole
	/// process.
	/// </summary>
	public class ImageService
	{
        #region Public Constants, Structures and Enums (from UIMainUI.ImageModule)

        /// <summary>
        /// Defines images available from UIMainUI.ImageModule
        /// </summary>
        public enum Image16
        {
            // 0
            IMAGETYPE_IMAGE_BACKUP,
            /// <summary>
            /// Each member's implicit value is its position, counting from 0 at
            /// IMAGETYPE_IMAGE_BACKUP. The numbered comments give the value of the first member of
            /// each group.
            /// </summary>
            IMAGETYPE_IMAGE_INCREMENTAL_BACKUP,
            IMAGETYPE_IMAGE_MULTIPLE_BACKUP,
            IMAGETYPE_FOLDER_BACKUP,

            // 4
            IMAGETYPE_IMAGE_BACKUP_DISABLED,
            IMAGETYPE_IMAGE_INCREMENTAL_BACKUP_DISABLED,
            IMAGETYPE_IMAGE_MULTIPLE_BACKUP_DISABLED,
            IMAGETYPE_FOLDER_BACKUP_DISABLED,

            // 8
            IMAGETYPE_IMAGE_BACKUP_DONE,
            /// <summary>
            /// This group adds a separate first-incremental member, so it has five entries (8 to
            /// 12) while the plain group before it has four.
            /// </summary>
            IMAGETYPE_IMAGE_INCREMENTAL_FIRST_DONE,
            IMAGETYPE_IMAGE_INCREMENTAL_BACKUP_DONE,
            IMAGETYPE_IMAGE_MULTIPLE_BACKUP_DONE,
            IMAGETYPE_FOLDER_BACKUP_DONE,
    
            // 13
            IMAGETYPE_IMAGE_BACKUP_FUTURE,
            /// <summary>
            /// LoadIcons fills the future group (13 to 16) with the same four images as the plain
            /// group at 0 to 3, so these members look the same on screen.
            /// </summary>
            IMAGETYPE_IMAGE_INCREMENTAL_BACKUP_FUTURE,
            IMAGETYPE_IMAGE_MULTIPLE_BACKUP_FUTURE,
            IMAGETYPE_FOLDER_BACKUP_FUTURE,

            // 17
            IMAGETYPE_IMAGE_BACKUP_NOT,
            IMAGETYPE_IMAGE_INCREMENTAL_FIRST_NOT,
            IMAGETYPE_IMAGE_INCREMENTAL_BACKUP_NOT,
            IMAGETYPE_IMAGE_MULTIPLE_BACKUP_NOT,
            IMAGETYPE_FOLDER_BACKUP_NOT,
    
            // 22
            IMAGETYPE_IMAGE_BACKUP_DELETED,
            /// <summary>
            /// The deleted group has no multiple-backup member. It holds four entries (22 to 25),
            /// which is why the unavailable group starts at 26.
            /// </summary>
            IMAGETYPE_IMAGE_INCREMENTAL_FIRST_DELETED,
            IMAGETYPE_IMAGE_INCREMENTAL_BACKUP_DELETED,
            IMAGETYPE_FOLDER_BACKUP_DELETED,

            // 26
            IMAGETYPE_IMAGE_BACKUP_UNAVAILABLE,
            IMAGETYPE_IMAGE_INCREMENTAL_FIRST_UNAVAILABLE,
            IMAGETYPE_IMAGE_INCREMENTAL_BACKUP_UNAVAILABLE,
            IMAGETYPE_IMAGE_MULTIPLE_BACKUP_UNAVAILABLE,
            IMAGETYPE_FOLDER_BACKUP_UNAVAILABLE,

            // 31
            DRIVESTATUS_GREEN,
            /// <summary>
            /// The drive status group runs from 31 to 37. DRIVESTATUS_FILE_FOLDER_BACKUP at 35 is
            /// loaded with the same image as IMAGETYPE_FOLDER_BACKUP at 3.
            /// </summary>
            DRIVESTATUS_ORANGE,
            DRIVESTATUS_RED,
            DRIVESTATUS_BACKUP_STORAGE,
            DRIVESTATUS_FILE_FOLDER_BACKUP,
            DRIVESTATUS_NO_PROTECTION_REQUIRED,
            DRIVESTATUS_UNAVAILABLE,

            // 38
            IMAGEACTION_CLEAN_HISTORY,
            /// <summary>
            /// The action group has eleven members, 38 to 48, and LoadIcons adds exactly eleven
            /// images before the COMMON_ group starts at 49.
            /// </summary>
            IMAGEACTION_CONSOLIDATE,
            IMAGEACTION_REMOVE_PROTECT,
            IMAGEACTION_EXPLORE,
            IMAGEACTION_UNMOUNT,
            IMAGEACTION_EXPORT,
            IMAGEACTION_PROPERTIES,
            IMAGEACTION_RECOVERDRIVE,
            IMAGEACTION_RECOVERFILES,
            IMAGEACTION_APPLY_OR_DEPLOY,
            IMAGEACTION_RENAME,

            // 49
            COMMON_FILTER,
            COMMON_OPEN,
            COMMON_DRIVE,
            COMMON_ADDNEW,
            COMMON_MINUS,
            COMMON_RESET,
            COMMON_CURRENTLOG,

            // 56
            SCHEDULE_ACTIVE,
            SCHEDULE_DISABLED,
            SCHEDULE_NONE,
            SCHEDULE_NONE_DISABLED,

            // 60
            EVENTLOG_ERROR,
            /// <summary>
            /// EVENTLOG_ERROR (60) and EVENTLOG_WARNING (61) reuse the images of DRIVESTATUS_RED
            /// (33) and DRIVESTATUS_ORANGE (32).
            /// </summary>
            EVENTLOG_WARNING,
            EVENTLOG_INFO,

            // 63
            FILETYPE_FOLDER,
            /// <summary>
            /// FILETYPE_FOLDER at 63 is loaded with the same image as IMAGETYPE_FOLDER_BACKUP at 3.
            /// </summary>
            FILETYPE_FILE,
            FILETYPE_CUSTOM,
            FILETYPE_FINANCIAL,
            FILETYPE_MUSIC,
            FILETYPE_PICTURE,
            FILETYPE_PRODUCTIVITY,
            FILETYPE_VIDEO,

            // 71
            FOLDERTYPE_DESKTOP,
            FOLDERTYPE_IE_FAVORITES,
            FOLDERTYPE_MY_DOCUMENTS,
            FOLDERTYPE_MY_MUSIC,
            FOLDERTYPE_MY_PICTURES,
            FOLDERTYPE_MY_VIDEO,

            // 77
            NAVIGATION_NEXT,
            NAVIGATION_PREVIOUS,
  
            // 79
            COMPUTER,
            COMPUTER_DISCONNECTED,
            COMPUTER_GROUP,

            /// <summary>
            /// These three members have no group number of their own and take the values 82, 83 and
            /// 84, matching the last three images in LoadIcons.
            /// </summary>
            OFFSITE_ICON,
            CONVERT_ICON,
            CONVERT_ICON_DISABLED,

            /// <summary>
            /// Its value, 85, equals the number of images LoadIcons adds, so it names no image. New
            /// members go above it, with their images added at the matching place in LoadIcons.
            /// </summary>
            LAST_IMAGE_ENUM // NOTE! THIS MUST ALWAYS BE *LAST* IN THIS ENUM LIST.
        };

        #endregion

        #region Public Properties

        /// <summary>
        /// Every caller gets the same ImageList instance, so controls that use it share one set of
        /// images.
        /// </summary>
        public static ImageList MasterImageList16
        {
            get { return ImgList16; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// No range check: any Image16 value, including LAST_IMAGE_ENUM, comes back as its plain
        /// integer.
        /// </summary>
        static public int GetImageIndex(Image16 image)
        {
            return ((int)image);
        }

        /// <summary>
        /// Maps a group name through RemapList16. For example, "EXTENSION_GROUP_VIDEO" gives
        /// FILETYPE_VIDEO, which is 70.
        /// </summary>
        static public int GetImageIndex(string sName)
        {
            // Unknown names keep 0, which is the slot of IMAGETYPE_IMAGE_BACKUP, so a miss still
            // yields a valid image index.
            int nIndex = 0;
            // Hashtable compares string keys by exact, case-sensitive equality, so the name must
            // match a key in DoMapping character for character.
            if (RemapList16.ContainsKey(sName))
            {
                nIndex = (int)RemapList16[sName];
            }
            return (nIndex);
        }

        static public System.Drawing.Image GetImage(Image16 image)
        {
            int nIndex = GetImageIndex(image);
            // An index at or past the count reported by Keys gives null instead of an exception.
            // Negative values are not checked here.
            if (nIndex >= (ImgList16.Images.Keys.Count))
                return null;

            return ImgList16.Images[nIndex];
        }
        #endregion

        #region Private methods
        /// <summary>
        /// A static constructor runs once, before the first access to any static member, so
        /// ImgList16 and RemapList16 are filled before GetImageIndex, GetImage or MasterImageList16
        /// can read them.
        /// </summary>
        static ImageService()
        {
            LoadIcons();
            DoMapping();
        }
        static private void LoadIcons()
        {
            // Each call builds a new ImageList. The static constructor calls it only once, so
            // every user shares this single list.
            ImgList16 = new ImageList();
            ImgList16.ImageSize = new Size(16, 16);
            ImgList16.ColorDepth = ColorDepth.Depth32Bit;
            // Pixels of this colour are drawn as transparent.
            ImgList16.TransparentColor = Color.Magenta;

            // The position in this array is the image index. The numbered comments match the enum
            // groups, and adding or removing one entry shifts every later image away from its
            // Image16 member. Entries that call ToBitmap are converted so that every element is an
            // Image.
            ImgList16.Images.AddRange(new Image[] {
                // 0
			    Alvovio.VPro.VProUI.Properties.Resources.icon_image_backup,
			    Alvovio.VPro.VProUI.Properties.Resources.icon_image_increm_backup,
			    Alvovio.VPro.VProUI.Properties.Resources.icon_image_multi_backup,
			    Alvovio.VPro.VProUI.Properties.Resources.icon_folder_backup,

			    // 4
			    Alvovio.VPro.VProUI.Properties.Resources.icon_image_backup_dis,
			    Alvovio.VPro.VProUI.Properties.Resources.icon_image_increm_backup_dis,
			    Alvovio.VPro.VProUI.Properties.Resources.icon_image_multi_backup_dis,
			    Alvovio.VPro.VProUI.Properties.Resources.icon_folder_backup_dis,

                // 8
			    Alvovio.VPro.VProUI.Properties.Resources.icon_image_backup_done,
			    Alvovio.VPro.VProUI.Properties.Resources.icon_image_increm_first_done,
			    Alvovio.VPro.VProUI.Properties.Resources.icon_image_increm_backup_done,
			    Alvovio.VPro.VProUI.Properties.Resources.icon_image_multi_backup_done,
			    Alvovio.VPro.VProUI.Properties.Resources.icon_folder_backup_done,

			    // 13
			    Alvovio.VPro.VProUI.Properties.Resources.icon_image_backup,
			    Alvovio.VPro.VProUI.Properties.Resources.icon_image_increm_backup,
			    Alvovio.VPro.VProUI.Properties.Resources.icon_image_multi_backup,
			    Alvovio.VPro.VProUI.Properties.Resources.icon_folder_backup,

			    // 17
			    Alvovio.VPro.VProUI.Properties.Resources.icon_image_backup_not,
			    Alvovio.VPro.VProUI.Properties.Resources.icon_image_increm_first_not,
			    Alvovio.VPro.VProUI.Properties.Resources.icon_image_increm_backup_not,
			    Alvovio.VPro.VProUI.Properties.Resources.icon_image_multi_backup_not,
			    Alvovio.VPro.VProUI.Properties.Resources.icon_folder_backup_not,

			    // 22
			    Alvovio.VPro.VProUI.Properties.Resources.image_backup_deleted_16,
			    Alvovio.VPro.VProUI.Properties.Resources.image_increm_first_deleted_16,
			    Alvovio.VPro.VProUI.Properties.Resources.image_increm_backup_deleted_16,
			    Alvovio.VPro.VProUI.Properties.Resources.icon_folder_backup_deleted_16,

                // 26 
			    Alvovio.VPro.VProUI.Properties.Resources.image_backup_unavailable_16,
			    Alvovio.VPro.VProUI.Properties.Resources.image_increm_first_unavailable_16,
			    Alvovio.VPro.VProUI.Properties.Resources.image_increm_backup_unavailable_16,
			    Alvovio.VPro.VProUI.Properties.Resources.icon_image_multi_backup_unavailable_16,
			    Alvovio.VPro.VProUI.Properties.Resources.icon_folder_backup_unavailable_16,

			    // 31
			    Alvovio.VPro.VProUI.Properties.Resources.status_good_16,
			    Alvovio.VPro.VProUI.Properties.Resources.status_problem_16,
			    Alvovio.VPro.VProUI.Properties.Resources.status_bad_16,
			    Alvovio.VPro.VProUI.Properties.Resources.icon_storage_location_16,
			    Alvovio.VPro.VProUI.Properties.Resources.icon_folder_backup,
			    Alvovio.VPro.VProUI.Properties.Resources.no_protection_required_16,
			    Alvovio.VPro.VProUI.Properties.Resources.status_unknown_16,

			    // 38
			    Alvovio.VPro.VProUI.Properties.Resources.cleanhistory16,
                Alvovio.VPro.VProUI.Properties.Resources.consolidate.ToBitmap(),
			    Alvovio.VPro.VProUI.Properties.Resources.RemoveProtect16.ToBitmap(),
			    Alvovio.VPro.VProUI.Properties.Resources.explore_1_,
			    Alvovio.VPro.VProUI.Properties.Resources.Unmount,
			    Alvovio.VPro.VProUI.Properties.Resources.Export16,
			    Alvovio.VPro.VProUI.Properties.Resources.Properties.ToBitmap(),
			    Alvovio.VPro.VProUI.Properties.Resources.RecoverDrives2,
			    Alvovio.VPro.VProUI.Properties.Resources.RecoverFiles2,
			    Alvovio.VPro.VProUI.Properties.Resources.apply_deploy16,
			    Alvovio.VPro.VProUI.Properties.Resources.icn_Rename_def_16,
			    Alvovio.VPro.VProUI.Properties.Resources.Filter16x16.ToBitmap(),
			    Alvovio.VPro.VProUI.Properties.Resources.Open.ToBitmap(),
			    Alvovio.VPro.VProUI.Properties.Resources.drive.ToBitmap(),
			    Alvovio.VPro.VProUI.Properties.Resources.add_new16,
			    Alvovio.VPro.VProUI.Properties.Resources.RemoveProtect2_16.ToBitmap(),
			    Alvovio.VPro.VProUI.Properties.Resources.reset_16x16.ToBitmap(),
			    Alvovio.VPro.VProUI.Properties.Resources.CurrentLog16,

			    // 56
			    Alvovio.VPro.VProUI.Properties.Resources.Schedule,
			    Alvovio.VPro.VProUI.Properties.Resources.Schedule_Disabled,
			    Alvovio.VPro.VProUI.Properties.Resources.No_Schedule,
			    Alvovio.VPro.VProUI.Properties.Resources.No_Schedule_Disabled,

			    // 60
			    Alvovio.VPro.VProUI.Properties.Resources.status_bad_16,
			    Alvovio.VPro.VProUI.Properties.Resources.status_problem_16,
			    Alvovio.VPro.VProUI.Properties.Resources.Icon_Information_16,

			    // 63
			    Alvovio.VPro.VProUI.Properties.Resources.icon_folder_backup,
			    Alvovio.VPro.VProUI.Properties.Resources.file_16.ToBitmap(),
			    Alvovio.VPro.VProUI.Properties.Resources.custom_type_16.ToBitmap(),
			    Alvovio.VPro.VProUI.Properties.Resources.financial_16.ToBitmap(),
			    Alvovio.VPro.VProUI.Properties.Resources.music_16.ToBitmap(),
			    Alvovio.VPro.VProUI.Properties.Resources.picture_16.ToBitmap(),
			    Alvovio.VPro.VProUI.Properties.Resources.productivity_16.ToBitmap(),
			    Alvovio.VPro.VProUI.Properties.Resources.video_16.ToBitmap(),

			    // 71
			    Alvovio.VPro.VProUI.Properties.Resources.desktop_16.ToBitmap(),
			    Alvovio.VPro.VProUI.Properties.Resources.ie_favorites_16.ToBitmap(),
			    Alvovio.VPro.VProUI.Properties.Resources.my_documents_16.ToBitmap(),
			    Alvovio.VPro.VProUI.Properties.Resources.my_music_16,
			    Alvovio.VPro.VProUI.Properties.Resources.my_pictures_16,
			    Alvovio.VPro.VProUI.Properties.Resources.my_videos_16,

			    // 77
			    Alvovio.VPro.VProUI.Properties.Resources.next_16.ToBitmap(),
			    Alvovio.VPro.VProUI.Properties.Resources.previous_16.ToBitmap(),

			    // 79
			    Alvovio.VPro.VProUI.Properties.Resources.computer,
			    Alvovio.VPro.VProUI.Properties.Resources.computer_disconnected,
			    Alvovio.VPro.VProUI.Properties.Resources.computer_group,

                Alvovio.VPro.VProUI.Properties.Resources.Offsite_Storage_16,
                Alvovio.VPro.VProUI.Properties.Resources.Convert_16_v1,
                Alvovio.VPro.VProUI.Properties.Resources.icon_virtual_disabled
		    });
        }

        /// <summary>
        /// Builds the table used by GetImageIndex(string). Hashtable.Add throws on a duplicate key,
        /// so each name may appear only once.
        /// </summary>
        static void DoMapping()
        {
            RemapList16 = new Hashtable();
            RemapList16.Add("EXTENSION_GROUP_MUSIC", Image16.FILETYPE_MUSIC);
            RemapList16.Add("EXTENSION_GROUP_PICTURE", Image16.FILETYPE_PICTURE);
            RemapList16.Add("EXTENSION_GROUP_PRODUCTIVITY", Image16.FILETYPE_PRODUCTIVITY);
            RemapList16.Add("EXTENSION_GROUP_VIDEO", Image16.FILETYPE_VIDEO);
            RemapList16.Add("EXTENSION_GROUP_FINANCIAL", Image16.FILETYPE_FINANCIAL);
            // Mail has no image of its own and shares the productivity icon (69) with
            // EXTENSION_GROUP_PRODUCTIVITY.
            RemapList16.Add("EXTENSION_GROUP_MAIL", Image16.FILETYPE_PRODUCTIVITY);
        }

        #endregion

        #region SDI Viewer
        /// <summary>
        /// Assigned only in LoadIcons and read through MasterImageList16, GetImage and the icon
        /// viewer.
        /// </summary>
        static private ImageList ImgList16;
    	/// <summary>
    	/// Keys are group names and values are boxed Image16 members; GetImageIndex(string) unboxes
    	/// them to int.
    	/// </summary>
    	private static Hashtable RemapList16;
        /// <summary>
        /// Each call opens a new viewer. A modal viewer blocks the caller until it is closed, while
        /// a modeless one returns at once.
        /// </summary>
        static public void ShowIconViewer(bool showModal)
        {
            Form frm = new IconViewer();

            if (showModal)
            {
                frm.ShowDialog();
            }
            else
            {
                frm.Show();
            }
        }

        /// <summary>
        /// Form that lists every image in the shared list with its Image16 name and index, for
        /// checking that the two orders agree.
        /// </summary>
        internal class IconViewer : System.Windows.Forms.Form
        {
            private System.Windows.Forms.ListView IconsListView;
            public IconViewer()
            {
                //
                // Required for Windows Form Designer support
                //
                InitializeComponent();
            }

            /// <summary>
            /// Runs on the form's Load event, which InitializeComponent wires up, so the list fills
            /// when the form is first shown.
            /// </summary>
            private void MainForm_Load(object sender, System.EventArgs e)
            {
                IconsListView.View = View.List;
                // Both image lists point at the shared list, so the item image index ix draws the
                // same picture in any view mode.
                IconsListView.SmallImageList = ImageService.MasterImageList16;
                IconsListView.LargeImageList = ImageService.MasterImageList16;

                int ix = 0;

                string sImageName = null;
                foreach (Image img in ImageService.MasterImageList16.Images)
                {
                    // Casting the running position back to Image16 labels each image with the
                    // member that should name it. For example, position 70 prints "FILETYPE_VIDEO
                    // (70)".
                    ImageService.Image16 iconIndex = (ImageService.Image16)ix;
                    sImageName = string.Format("{0} ({1})", iconIndex.ToString(), ix);
                    IconsListView.Items.Add(sImageName, ix);
                    ix++;
                }
            }

            #region Windows Form Designer generated code
            /// <summary>
            /// Required method for Designer support - do not modify
            /// the contents of this method with the code editor.
            /// </summary>
            private void InitializeComponent()
            {
                this.IconsListView = new System.Windows.Forms.ListView();
                this.SuspendLayout();
                // 
                // IconsListView
                // 
                this.IconsListView.Dock = System.Windows.Forms.DockStyle.Fill;
                this.IconsListView.Location = new System.Drawing.Point(0, 0);
                this.IconsListView.Name = "IconsListView";
                this.IconsListView.Size = new System.Drawing.Size(721, 571);
                this.IconsListView.TabIndex = 0;
                this.IconsListView.UseCompatibleStateImageBehavior = false;
                // 
                // IconViewer
                // 
                this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
                this.ClientSize = new System.Drawing.Size(721, 571);
                this.Controls.Add(this.IconsListView);
                this.Name = "IconViewer";
                this.Text = "VPro UI Icons";
                this.Load += new System.EventHandler(this.MainForm_Load);
                this.ResumeLayout(false);

            }
            #endregion

        }
        #endregion
    }
}
