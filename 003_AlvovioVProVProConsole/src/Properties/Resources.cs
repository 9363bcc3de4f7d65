/*
 * Supplies the console's images as static properties, each built by the one helper at a fixed
 * size. A getter makes a new Bitmap every time it is read, so two reads never share an object, and
 * every reader holds its own GDI+ image to dispose.
 */
namespace Alvovio.VPro.VProConsole.Properties {
    using System.Drawing;
    
    
    /// <summary>
    ///   The console's images. Each is a blank, transparent placeholder of the size the console
    ///   shows it at; the pre-release banner is 1 pixel wide, which MainForm treats as "no banner".
    /// </summary>
    internal class Resources {
        
        /// <summary>
        /// Every member is static, so the images are read without making an instance.
        /// </summary>
        internal Resources() {
        }
        
        /// <summary>
        /// A Bitmap made from only a width and a height is 32-bit ARGB with every pixel zero, so
        /// fully transparent. A width or height of zero or less makes the Bitmap constructor throw.
        /// </summary>
        private static Bitmap Blank(int width, int height) {
            return new Bitmap(width, height);
        }
        
        internal static Bitmap AlvovioStatusBarLogo { get { return Blank(110, 22); } }
        /// <summary>
        /// The 32-pixel images are the tile size; Recover_Computer, Recover_Files and Run_or_Manage
        /// also come in a 16-pixel form for smaller places.
        /// </summary>
        internal static Bitmap Convert_32 { get { return Blank(32, 32); } }
        internal static Bitmap Copy_Drive_32 { get { return Blank(32, 32); } }
        internal static Bitmap Copy_Recv_Point_32 { get { return Blank(32, 32); } }
        internal static Bitmap Home32 { get { return Blank(32, 32); } }
        internal static Bitmap MainSideBarWatermark { get { return Blank(80, 80); } }
        internal static Bitmap Manage_Bkp_Dest_32 { get { return Blank(32, 32); } }
        internal static Bitmap Monitor32 { get { return Blank(32, 32); } }
        internal static Bitmap One_Time_Backup_32 { get { return Blank(32, 32); } }
        internal static Bitmap prerelease_sw { get { return Blank(1, 1); } }
        internal static Bitmap Recover_Computer_16 { get { return Blank(16, 16); } }
        internal static Bitmap Recover_Computer_32 { get { return Blank(32, 32); } }
        internal static Bitmap Recover_Files_16 { get { return Blank(16, 16); } }
        internal static Bitmap Recover_Files_32 { get { return Blank(32, 32); } }
        internal static Bitmap Run_Recv_Browser_32 { get { return Blank(32, 32); } }
        internal static Bitmap Run_or_Manage_16 { get { return Blank(16, 16); } }
        internal static Bitmap Run_or_Manage_32 { get { return Blank(32, 32); } }
        internal static Bitmap send_feedback_16 { get { return Blank(16, 16); } }
        /// <summary>
        /// Read once in Program.Main and handed to SplashScreen.StartUp, at 400 by 250.
        /// </summary>
        internal static Bitmap Splash { get { return Blank(400, 250); } }
        internal static Bitmap Sys_Admin32 { get { return Blank(32, 32); } }
        internal static Bitmap Tasks32 { get { return Blank(32, 32); } }
        internal static Bitmap Tools32 { get { return Blank(32, 32); } }
    }
}
