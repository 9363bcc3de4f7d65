/*
 * COM-visible entry point with a fixed GUID. ShowDialog opens the requested form and returns a
 * status code.
 */
using System;

namespace Alvovio.VPro.VProUI
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("09A7F3C9-17DD-4b4e-9DE0-CEB1DA757C3D")]
    public interface IVproUI
    {
        StatusMessage ShowDialog(FormType frmType, object iProtectorAuto, string Drive, string ImageFile);
    }
}
