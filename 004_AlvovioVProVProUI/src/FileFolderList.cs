/*
 * Holds one FileFolderHistory and returns it unchanged through ffh, null included.
 */
#region
using VProObj;
#endregion VProObj

namespace Alvovio.VPro.VProUI
{
    /// <summary>
    /// store file and folder history from moutnpoints file.
    /// </summary>
    /// 

    public class FileFolderList
    {
        #region Members

        private FileFolderHistory m_ffh;

        #endregion Members

        #region Constructor

        public FileFolderList(FileFolderHistory ffh)
        {
            m_ffh = ffh;
        }

        #endregion Constructor

        #region Properties

        public FileFolderHistory ffh
        {
            get
            {
                return m_ffh;
            }
        }

        #endregion  Properties
    }

}
