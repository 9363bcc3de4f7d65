/*
 * Pairs a computer name with the VProConnection used to reach its protector automation object, and
 * returns that name from ToString for display. The Computer-based constructor reuses the
 * computer's existing connection, or creates one and stores it back so later nodes share it.
 */
namespace Alvovio.VPro.VProUI
{
    public class ComputerNode
    {
        string m_sText;
        VProConnection m_vproConnection;

        /// <summary>
        /// Starts true and changes only through the Connected setter; nothing here probes the
        /// connection.
        /// </summary>
        bool m_bConnected = true;

        public ComputerNode(string sText)
        {
            m_sText = sText;

            // Unlike the Computer constructor, this always opens a fresh connection that no
            // Computer holds.
            VProAuto.IProtectorAuto iProto = new VProAuto.ProtectorAutoClass();
            m_vproConnection = new VProConnection(iProto, sText);
        }

        public ComputerNode(Computer computer)
        {
            m_sText = computer.Name;
            if (computer.Connection == null)
            {
                VProAuto.IProtectorAuto iProto = new VProAuto.ProtectorAutoClass();
                m_vproConnection = new VProConnection(iProto, computer.Name);
                computer.Connection = m_vproConnection;
            }
            else
            {
                m_vproConnection = computer.Connection;
            }
        }

        public VProConnection VProConn
        {
            get
            {
                return m_vproConnection;
            }
        }

        public VProAuto.IProtectorAuto Protector
        {
            get
            {
                if (m_vproConnection != null)
                {
                    return m_vproConnection.Protector;
                }
                return null;
            }
        }

        #region Properties
        public bool Connected
        {
            get
            {
                return m_bConnected;
            }
            set
            {
                m_bConnected = value;
            }
        }
        #endregion

        public override string ToString()
        {
            return m_sText;
        }
    }
}
