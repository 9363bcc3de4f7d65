using System;
using Alvovio.Resources;

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// Exception that carries a Result. The Result may be null, and callers read it back through
	/// the properties.
	/// </summary>
	public class ResultException : ApplicationException {
		
		#region Private Members
		private Result m_Result;
		#endregion

		public ResultException(Result r)
		{
			m_Result = r;
		}

		/// <summary>
		/// Read-only Property that returns the Result object associated with this message
		/// in string form.
		/// </summary>
		public string ResultMessage
		{
			get
			{
				string sMessage = null;
				// Null when no Result was given, so callers must handle a null message.
				if (m_Result != null)
					sMessage = m_Result.GetString();

				return sMessage;
			}
		}

		/// <summary>
		/// Read-only Property that returns the Result object associated with this message.
		/// </summary>
		public Result result
		{
			get
			{
				return m_Result;
			}
		}
	}
}
