/*
 * Wraps an image location as an item whose text is the display path VProUtils builds for it.
 */
using System.Windows.Forms;

using VProObj;

namespace Alvovio.VPro.VProUI
{
    public class BackupDestinationItem
    {
        #region properties
        public IImageLocation Location { get; set; }
        #endregion

        #region constructors
        public BackupDestinationItem( IImageLocation loc )
        {
            Location = loc;
        }
        #endregion

        /// <summary>
        /// The path is rebuilt on each call, so a later change to Location shows up in the returned
        /// text.
        /// </summary>
        public override string ToString()
        {
            return VProUtils.GetLocationDisplayPath( Location );
        }
    }
}
