/*
 * Pairs a display string with an integer value, and returns the string from ToString so list
 * controls show it.
 */
namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// Summary description for RemindItem.
	/// </summary>
	public class RemindItem
	{
		string m_sText;
		int m_iValue = -1;

		public RemindItem(string sText, int iValue)
		{
			m_sText = sText;
			m_iValue = iValue;
		}

		public override string ToString()
		{
			return m_sText;
		}

		public int Value
		{
			get { return m_iValue; }
		}
	}
}
