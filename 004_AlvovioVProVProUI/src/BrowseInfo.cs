/*
 * Declares the callback delegate and the sequential ANSI struct matching the Windows shell
 * BROWSEINFO layout for folder-browse dialogs. Field order must stay fixed, because marshalling
 * maps the fields by position.
 */
using System;
using System.Runtime.InteropServices;

namespace Alvovio.VPro.VProUI {
    delegate int BrowseCallBackProc(IntPtr hwnd, int msg, IntPtr lp, IntPtr wp);

    // Browsing for directory.
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    struct BrowseInfo
    {
        public IntPtr hwndOwner;
        public IntPtr pidlRoot;
        [MarshalAs(UnmanagedType.LPTStr)]
        public String displayname;
        [MarshalAs(UnmanagedType.LPTStr)]
        public String title;
        public int flags;
        [MarshalAs(UnmanagedType.FunctionPtr)]
        public BrowseCallBackProc callback;
        public IntPtr lparam;
        public int image;
    }; 
}
