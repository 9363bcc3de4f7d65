/*
 * Groups a threshold, description, name and bitmap for one ThreatCon entry.
 */
namespace Alvovio.VPro.VProUI
{
    public struct ThreatConEntity
    {
        public int Threshold;
        public string Description;
        public System.Drawing.Bitmap AssociateImage;
        public string Name;
    }//end of Threatcon information
}
