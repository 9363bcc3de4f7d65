/*
 * Assembly-level attribute that carries one product tags version string; AllowMultiple lets an
 * assembly declare it more than once, and the value is set only by the constructor.
 */
using System;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;


namespace Alvovio.VPro.VProUI
{
    [AttributeUsageAttribute( AttributeTargets.Assembly, AllowMultiple = true )]
    public class ProductTagsVersion : Attribute
    {
        /// <summary>
        /// The constructor stores whatever string it gets, null included, and TagsVersion returns
        /// it unchanged.
        /// </summary>
        private string m_sTagsVersion = null;

        public ProductTagsVersion( string sProductTagsVersion )
            : base()
        {
            m_sTagsVersion = sProductTagsVersion;
        }

        public string TagsVersion
        {
            get
            {
                return m_sTagsVersion;
            }
        }
    }
}
