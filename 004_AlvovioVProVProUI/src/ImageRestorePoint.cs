/*
 * Pairs a volume with one of its images as a restore point that callers can list and mark as
 * validated. It reports the image's location from a separately supplied IImageLocation when one is
 * given, otherwise from the image itself.
 */
#region
using VProObj;
#endregion VProObj

namespace Alvovio.VPro.VProUI
{
    /// <summary>
    /// Class to store backup versions.
    /// </summary>
    /// 
    public class ImageRestorePoint
    {
        #region Members

        private Volume m_Volume;
        private Image m_Image;

        private bool m_ImageValidated;

        private IImageLocation m_imageLocation;

        #endregion Members

        #region Constructor

        public ImageRestorePoint(Volume vol, Image img) 
        {
            m_Volume = vol;
            m_Image = img;
            // Both constructors start unvalidated; only the Validated setter changes the flag.
            m_ImageValidated = false;
        }

        /// <summary>
        /// Used when the location comes from somewhere other than the image; a non-null iLoc takes
        /// precedence in Location.
        /// </summary>
        public ImageRestorePoint(Volume vol, Image img, IImageLocation iLoc) 
        {
            m_Volume = vol;
            m_Image = img;
            m_ImageValidated = false;
            m_imageLocation = iLoc;
        }

        #endregion Constructor

        #region Properties

        public Volume Volume 
        {
            get
            {
                return m_Volume;
            }
        }
        public Image Image 
        {
            get
            {
                return m_Image;
            }
        }
        public bool Validated
        {
            get
            {
                return m_ImageValidated;
            }
            set
            {
                m_ImageValidated = value;
            }
        }
        public string Contents
        {
            get
            {
                // A missing volume gives an empty string instead of null.
                if (m_Volume != null)
                {
                    return VProUtils.GetVolumeDisplayText(m_Volume);
                }
                else
                {
                    return "";
                }
            }
        }
        public IImageLocation Location 
        {
            get 
            {
                // Setting Location to null switches reads back to m_Image.Location, which then
                // needs a non-null image.
                if (m_imageLocation != null)
                { // for imported images, use location cache
                    return m_imageLocation;
                }
                else
                { // for managed images, use native image class
                    return m_Image.Location;
                }
            }
            set
            {
                m_imageLocation = value;
            }
        }

        #endregion Properties

    }
}
