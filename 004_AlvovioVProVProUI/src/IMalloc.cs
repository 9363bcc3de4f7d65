/*
 * Declares UI callback delegates and the COM IMalloc interface, imported by its standard IID, for
 * managing shell-allocated memory. PreserveSig returns raw results instead of turning HRESULTs
 * into exceptions. Method order must match the COM vtable, so members cannot be reordered.
 */
using System;
using System.Runtime.InteropServices;

namespace Alvovio.VPro.VProUI
{
    public delegate void FolderSelChangedEventHandler(object sender, FolderSelChangedEventArgs e);
    public delegate void ValidateFailedEventHandler(object sender, ValidateFailedEventArgs args);

    public delegate void ShowItemsInvoker(object[] items);
    public delegate void StartStatus();
    public delegate void ShowStatus(string description, int progress);
    public delegate void SetStatusBarText(string text);
    public delegate void SetStatusBarInfo(string text, int progress);

    [Guid("00000002-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport()]
    internal interface IMalloc
    {
        [PreserveSig]
        IntPtr Alloc([In] IntPtr cb);

        [PreserveSig]
        IntPtr Realloc([In] IntPtr pv, [In] IntPtr cb);

        [PreserveSig]
        void Free([In] IntPtr pv);

        [PreserveSig]
        IntPtr GetSize([In] IntPtr pv);

        [PreserveSig]
        int DidAlloc(IntPtr pv);

        [PreserveSig]
        void HeapMinimize();
    };
}
