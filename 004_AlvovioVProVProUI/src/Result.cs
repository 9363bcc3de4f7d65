using System;
using Alvovio.Resources;

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// An error named by its string-table key (and the values the key's text is filled with). It
	/// is thrown and caught as an exception and shown by VProUtils.ShowErrorMessage.
	/// </summary>
	public class Result : Exception {
		private string m_sKey;
		private object[] m_args;

		public Result(string sKey, params object[] args) {
			m_sKey = sKey;
			m_args = args;
		}

		/// <summary>
		/// The key's text filled with the values; the key itself when the table has no text for it.
		/// </summary>
		public string GetString() {
			if (m_args == null || m_args.Length == 0)
				return StringTable.GetString(m_sKey) ?? m_sKey;
			return StringTable.Format(m_sKey, m_args);
		}

		public override string Message {
			get { return GetString(); }
		}
	}
}
