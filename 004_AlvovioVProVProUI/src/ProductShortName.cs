using System;

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// Short name of this product
	/// </summary>
	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
	public class ProductShortName : Attribute
	{
		private string m_sShortName = null;
		public ProductShortName(string sShortName)
		{
			m_sShortName = sShortName;
		}

		public string ShortName
		{
			get { return m_sShortName; }
		}

	}


	/// <summary>
	/// Short name of the parent product (BESR)
	/// </summary>
	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
	public class BESRProductShortName : Attribute
	{
		private string m_sBESRShortName = null;
		public BESRProductShortName(string sBESRShortName)
		{
			m_sBESRShortName = sBESRShortName;
		}

		public string BESRShortName
		{
			get { return m_sBESRShortName; }
		}
	}

}
