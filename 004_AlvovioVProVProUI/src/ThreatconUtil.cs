using System.Text;
using Alvovio.Resources;
using Alvovio.VPro.VProUI.Properties;

namespace Alvovio.VPro.VProUI
{
    /// <summary>
    /// This entity holds the atrribute related with a threatcon.
    /// </summary>
    public struct ThreatConEntity
    {
        
        /// <summary>
        /// The image to be displayed as status icon.
        /// </summary>
        public System.Drawing.Image AssociateImage;
        /// <summary>
        /// The descriptive name of this threat level.
        /// </summary>
        public string Name;
        /// <summary>
        /// Detailed description of the threat level.
        /// </summary>
        public string Description;
        /// <summary>
        /// The threshold value for this threatcon line.
        /// </summary>
        public int Threshold;
    
    }
    /// <summary>
    /// This utility class hide the detailed implementation of obtainning threatcon related information from the engine.
    /// </summary>
    public sealed class ThreatConUtil
    {
        /// <summary>
        /// Stays null until Connection is set, and while null every lookup returns the unknown
        /// status instead of querying the engine.
        /// </summary>
        static VProConnection protectorAuto = null;
        /// <summary>
        /// Private so the class is used only through its static members.
        /// </summary>
        private ThreatConUtil()
        {
        }
        static public VProConnection Connection
        {
            set
            {
                protectorAuto = value; 
            }
        }
        /// <summary>
        /// Get threat level information from engine.
        /// </summary>
        /// <returns>A ThreatConEntity instance which contains the relative information.</returns>
        static public ThreatConEntity GetThreatConEntity()
        {
            if (protectorAuto == null)
            {
                return GetEmptyThreatConEntity();
            }
            // This cast to IProtectorAuto6 throws InvalidCastException if the protector does not
            // implement that interface; only a null protector reaches the null check below.
            VProAuto.IProtectorAuto6 qi = (VProAuto.IProtectorAuto6)protectorAuto.Protector;
            if (qi == null)
            {
                return GetEmptyThreatConEntity();
            }
            int threatConThreshold = 0;
            try
            {
                // Any exception from the engine is swallowed so the UI still gets an entity; the
                // threshold then stays 0.
                threatConThreshold = qi.ThreatConLevel;
            }
            catch { }
            // Zero means no level was read, either because the property threw or because the
            // engine reported none, and both cases show the unknown status.
            if (threatConThreshold == 0)
                return GetEmptyThreatConEntity();
            return GetThreatConEntity(threatConThreshold);
        }
        /// <summary>
        /// Get threatcon informaton for a given threshold.
        /// </summary>
        /// <param name="threatConThreshold">The specified theashold.</param>
        static public ThreatConEntity GetThreatConEntity(int threatConThreshold)
        {
            ThreatConEntity entity = new ThreatConEntity();
            
            // Only levels 1 to 4 have an icon and strings; any other value, including negatives,
            // falls back to the unknown status with Threshold 0.
            switch(threatConThreshold)
            {
                case 4:
                    entity.AssociateImage = Properties.Resources.threatcon_level_4;
                    entity.Description = StringTable.GetString("UIM_LABEL_THREATCON_LEVEL4_DESC");
                    entity.Name = StringTable.GetString("UIM_LABEL_THREATCON_LEVEL4");
                    break;
                case 3:
                    entity.AssociateImage = Properties.Resources.threatcon_level_3;
                    entity.Description = StringTable.GetString("UIM_LABEL_THREATCON_LEVEL3_DESC");
                    entity.Name = StringTable.GetString("UIM_LABEL_THREATCON_LEVEL3");
                    break;
                case 2:
                    entity.AssociateImage = Properties.Resources.threatcon_level_2;
                    entity.Description = StringTable.GetString("UIM_LABEL_THREATCON_LEVEL2_DESC");
                    entity.Name = StringTable.GetString("UIM_LABEL_THREATCON_LEVEL2");
                    break;
                case 1:
                    entity.AssociateImage = Properties.Resources.threatcon_level_1;
                    entity.Description = StringTable.GetString("UIM_LABEL_THREATCON_LEVEL1_DESC");
                    entity.Name = StringTable.GetString("UIM_LABEL_THREATCON_LEVEL1");
                    break;
                default:
                    return GetEmptyThreatConEntity();
            }
            // Set only for a recognised level, so a caller can test Threshold against 0 to tell a
            // real level from the fallback.
            entity.Threshold = threatConThreshold;
            return entity;
        }
        /// <summary>
        /// For those threatcon data that can not be retrieved, an empty entity is returned.
        /// </summary>
        private static ThreatConEntity GetEmptyThreatConEntity()
        {
            ThreatConEntity entity = new ThreatConEntity();
            entity.AssociateImage = Properties.Resources._32_status_red;
            entity.Description = StringTable.GetString("UIM_LABEL_THREATCON_LEVEL0_DESC");
            // The unknown status has no separate name string, so its description doubles as its
            // name.
            entity.Name = entity.Description;
            entity.Threshold = 0;
            return entity;
        }
    }
}
