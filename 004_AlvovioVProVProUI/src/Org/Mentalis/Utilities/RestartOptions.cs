/*
 * Declares packed, sequential interop structs mirroring the Windows LUID, LUID_AND_ATTRIBUTES and
 * TOKEN_PRIVILEGES layouts, plus an enum of restart actions. TOKEN_PRIVILEGES holds one inline
 * entry, so it describes a single privilege. The non-negative RestartOptions values equal the
 * ExitWindowsEx flags, while Suspend and Hibernate use negative values outside that set.
 */
using System;

namespace Org.Mentalis.Utilities
{
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    internal struct LUID
    {
        public Int32 LowPart;
        public Int32 HighPart;
    }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    internal struct LUID_AND_ATTRIBUTES
    {
        public LUID pLuid;
        public Int32 Attributes;
    }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    internal struct TOKEN_PRIVILEGES
    {
        public Int32 PrivilegeCount;
        public LUID_AND_ATTRIBUTES Privileges;
    }

    public enum RestartOptions
    {
        LogOff = 0,
        PowerOff = 8,
        Reboot = 2,
        ShutDown = 1,
        Suspend = -1,
        Hibernate = -2
    }

}
