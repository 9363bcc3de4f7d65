// Stand-in for the backup engine's type library VProObj: its enumerations (one member per value).
namespace VProObj
{
    public enum eIMAGE_ENCRYPTION
    {
        E_IMAGE_ENCRYPTION_NONE = 0,
        /// <summary>Password protection without encryption.</summary>
        E_IMAGE_ENCRYPTION_BADPASSWORD = 1,
        E_IMAGE_ENCRYPTION_AES = 2,
        E_IMAGE_ENCRYPTION_AES_MEDIUM = 3,
        E_IMAGE_ENCRYPTION_AES_HIGH = 4,
    }

    public enum eIMAGE_COMPRESSION
    {
        eIMAGE_COMPRESSION_NONE = 0,
        eIMAGE_COMPRESSION_LOW = 1,
        eIMAGE_COMPRESSION_MEDIUM = 2,
        eIMAGE_COMPRESSION_HIGH = 3,
        eIMAGE_COMPRESSION_DATA = 4,
    }

    public enum eIMAGE_REASON
    {
        REASON_USER = 0,
        REASON_EVENT = 1,
        REASON_SCHEDULE = 2,
    }

    public enum eCONSOLIDATE_FREQUENCY
    {
        CONSOLIDATE_NEVER = 0,
        CF_DAY = 1,
    }

    public enum eVSSBACKUP_TYPE
    {
        VSSBACKUP_TYPE_READWRITER = 0,
        VSSBACKUP_TYPE_FULLVSSBACKUP = 1,
    }

    public enum eVMDK_TARGET_OPTIONS
    {
        VMDK_TARGET_ESX = 0,
        VMDK_TARGET_ESX_3 = 1,
        VMDK_TARGET_SERVER = 2,
        VMDK_TARGET_WORKSTATION_4 = 3,
        VMDK_TARGET_WORKSTATION_5 = 4,
        VMDK_TARGET_WORKSTATION_6 = 5,
        VMDK_TARGET_VSPHERE_4 = 6,
        VMDK_TARGET_VSPHERE_5 = 7,
        VMDK_TARGET_VSPHERE_5_1 = 8,
    }

    public enum eP2V_CONVERSION_TYPES
    {
        P2V_CONVERSION_VMDK = 0,
        P2V_CONVERSION_VHD = 1,
        P2V_CONVERSION_V2I = 3,
        P2V_CONVERSION_D2I = 4,
        eCOPY_VOLUMES_TO_FOLDER = 5,
    }

    public enum eALERTSTATUS
    {
        eALERT_RESULT_UNKNOWN = 0,
        eALERT_GREEN = 1,
        eALERT_YELLOW = 2,
        eALERT_RED = 3,
        eALERT_IGNORED = 4,
    }
}
