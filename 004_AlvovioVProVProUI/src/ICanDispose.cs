using System;
using System.Runtime.InteropServices;

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// Releases a COM object of the engine at the end of a using block.
	/// </summary>
	public class ICanDispose : IDisposable
	{
		private object m_Value;

		public ICanDispose(object value)
		{
			m_Value = value;
		}

		public object Value
		{
			get { return m_Value; }
		}

		public void Dispose()
		{
			if (m_Value != null && Marshal.IsComObject(m_Value))
				Marshal.ReleaseComObject(m_Value);
			m_Value = null;
		}
	}
}
