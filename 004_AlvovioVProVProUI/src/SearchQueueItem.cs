using FileBackup;

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// Summary description for SearchQueueItem<br/>
	/// This is an item that is placed in a queue of to-be-processed search requests for the local file backup search UI and desktop icon list.
	/// </summary>
	public class SearchQueueItem
	{
		#region members
		/// <summary>
		/// Fields are set once in the constructor and never changed, so a queued request keeps the
		/// selector, mode and options it was created with.
		/// </summary>
		private RestoreSelector m_sel;
		private UCtrlSearchLocalFileFolder.SearchMode m_mode;
		private bool m_bShowAll;
		private string m_sSearchText;
		#endregion //members

		/// <summary>
		/// ctor
		/// </summary>
		public SearchQueueItem( RestoreSelector sel, UCtrlSearchLocalFileFolder.SearchMode mode, bool bShowAll, string sSearchText )
		{
			this.m_sel = sel;
			this.m_mode = mode;
			this.m_bShowAll = bShowAll;
			// Search text is kept only in folder mode; for any other mode it stays null whatever
			// was passed in.
			if( m_mode == UCtrlSearchLocalFileFolder.SearchMode.folder )
				this.m_sSearchText = sSearchText;
		}

		#region getters
		/// <summary>
		/// Gets the RestoreSelector object that was to be used when the search was processed
		/// </summary>
		/// <returns></returns>
		public RestoreSelector GetSelector()
		{
			return m_sel;
		}

		/// <summary>
		/// Gets the search method to use when the search was processed
		/// </summary>
		/// <returns></returns>
		public UCtrlSearchLocalFileFolder.SearchMode GetMode()
		{
			return m_mode;
		}

		/// <summary>
		/// Indicates whether non-&version; items are to be shown
		/// </summary>
		/// <returns></returns>
		public bool GetShowAll()
		{
			return m_bShowAll;
		}

		/// <summary>
		/// Gets the search text, should the search have been folder mode
		/// </summary>
		/// <returns></returns>
		public string GetSearchText()
		{
			// Returns null unless the item was created in folder mode.
			return m_sSearchText;
		}
		#endregion //getters

	}
}
