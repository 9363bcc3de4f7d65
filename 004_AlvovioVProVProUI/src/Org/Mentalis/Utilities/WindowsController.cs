using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Org.Mentalis.Utilities
{
    /// <summary>
    /// Logs off, shuts down, reboots or suspends the computer.
    /// </summary>
    public class WindowsController
    {
        private const int TOKEN_ADJUST_PRIVILEGES = 0x20;
        private const int TOKEN_QUERY = 0x8;
        private const int SE_PRIVILEGE_ENABLED = 0x2;
        private const int EWX_FORCE = 4;

        [DllImport("kernel32.dll")]
        private static extern IntPtr GetCurrentProcess();

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern int OpenProcessToken(IntPtr processHandle, int desiredAccess, ref IntPtr tokenHandle);

        [DllImport("advapi32.dll", CharSet = CharSet.Ansi, SetLastError = true)]
        private static extern int LookupPrivilegeValue(string systemName, string name, ref LUID luid);

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern int AdjustTokenPrivileges(IntPtr tokenHandle, int disableAllPrivileges, ref TOKEN_PRIVILEGES newState, int bufferLength, IntPtr previousState, IntPtr returnLength);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern int ExitWindowsEx(int flags, int reserved);

        /// <summary>
        /// Suspend and Hibernate go through Application.SetSuspendState; the others through
        /// ExitWindowsEx after the shutdown privilege is enabled. force closes programs without asking.
        /// </summary>
        public static void ExitWindows(RestartOptions how, bool force)
        {
            if (how == RestartOptions.Suspend || how == RestartOptions.Hibernate)
            {
                Application.SetSuspendState(how == RestartOptions.Hibernate ? PowerState.Hibernate : PowerState.Suspend, force, false);
                return;
            }
            if (how != RestartOptions.LogOff)
                EnableToken("SeShutdownPrivilege");
            if (ExitWindowsEx((int)how | (force ? EWX_FORCE : 0), 0) == 0)
                throw new PrivilegeException(Marshal.GetLastWin32Error());
        }

        private static void EnableToken(string privilege)
        {
            IntPtr tokenHandle = IntPtr.Zero;
            LUID luid = new LUID();
            TOKEN_PRIVILEGES newState = new TOKEN_PRIVILEGES();
            if (OpenProcessToken(GetCurrentProcess(), TOKEN_ADJUST_PRIVILEGES | TOKEN_QUERY, ref tokenHandle) == 0
                || LookupPrivilegeValue(null, privilege, ref luid) == 0)
                throw new PrivilegeException(Marshal.GetLastWin32Error());
            newState.PrivilegeCount = 1;
            newState.Privileges.pLuid = luid;
            newState.Privileges.Attributes = SE_PRIVILEGE_ENABLED;
            if (AdjustTokenPrivileges(tokenHandle, 0, ref newState, Marshal.SizeOf(newState), IntPtr.Zero, IntPtr.Zero) == 0)
                throw new PrivilegeException(Marshal.GetLastWin32Error());
        }
    }

    /// <summary>
    /// A privilege could not be had, or the computer refused to exit Windows.
    /// </summary>
    public class PrivilegeException : Exception
    {
        public PrivilegeException(int win32Error) : base(new System.ComponentModel.Win32Exception(win32Error).Message)
        {
        }
    }
}
