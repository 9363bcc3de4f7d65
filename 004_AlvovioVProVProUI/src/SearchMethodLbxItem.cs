namespace Alvovio.VPro.VProUI
{
    /// <summary>
    /// This class represents an item in the search method listbox.
    /// Class dirived from this one can be added to the listbox to provide an work around of the
    /// 'MeasureItem not virtual method in .Net CF 3.5'.
    /// </summary>
    class SearchMethodLbxItem
    {
        private  string m_Text;
        private bool m_bIsEnabled;

        private DlgFileFolder.SearchView m_sView;	//holds the actual view type in this item

        public SearchMethodLbxItem(string text,DlgFileFolder.SearchView sView)
        {
            m_Text = text;
            // New items always start enabled; callers turn them off through ItemEnabled.
            m_bIsEnabled = true;
            m_sView = sView;
        }


        /// <summary>
        /// Gets the item enabled or not.
        /// </summary>
        public bool ItemEnabled
        {
            get
            {
                return m_bIsEnabled;
            }
            set
            {
                m_bIsEnabled = value;
            }
        }


        public bool IsHeader()
        {
            // An item whose view is SV_UNKNOWN carries no search kind and is treated as a heading.
            return m_sView == DlgFileFolder.SearchView.SV_UNKNOWN;
        }

        public DlgFileFolder.SearchView ViewType 
        {
            get
            {
                return m_sView;
            }
        }


        /// <summary>
        /// The list box displays this text for the item, so the label given to the constructor is
        /// what the user sees.
        /// </summary>
        override public string ToString()
        {
            return m_Text;
        }
    }
}
