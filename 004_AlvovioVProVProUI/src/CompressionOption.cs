using VProObj;

namespace Alvovio.VPro.VProUI {
    /// <summary>
    /// Pairs a label with a compression level; neither can change after construction.
    /// </summary>
    internal class CompressionOption
    {
        /// <summary>
        /// Constructor, initializes object
        /// </summary>
        /// <param name="name">sets the ToString</param>
        /// <param name="compression">sets the Compression</param>
        public CompressionOption(string name, eIMAGE_COMPRESSION compression) {
            m_sName = name;
            m_eCompression = compression;
        }

        /// <summary>
        /// Gets the eIMAGE_COMPRESSION value represented by this object
        /// </summary>
        public eIMAGE_COMPRESSION Compression {
            get {
                return m_eCompression;
            }
        }

        /// <summary>
        /// Converts object into its string equivalent
        /// </summary>
        public override string ToString() {
            // The returned text is what a list control shows for this item, so it is the visible
            // label; a null name is passed through unchanged.
            return m_sName;
        }

        //Members
        private eIMAGE_COMPRESSION m_eCompression; //the compression represented by this object
        private string m_sName; //the ToString of this object
    }
}
