/*
 * Enumerates device categories, with CD as zero and USB as one.
 */
namespace Alvovio.VPro.VProUI
{
    public enum DeviceCategory
    {
        CD = 0,
        USB = 1,
    }
}
