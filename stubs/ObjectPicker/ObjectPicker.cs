// Stand-in for the helper library ObjectPicker: the directory's computer picker (there is no directory to pick from here).
namespace ObjectPicker
{
    using System.Runtime.InteropServices;

    public interface IObjectPick
    {
        string Select(uint hwndParent, int flags);
    }

    [ComImport, Guid("02B39495-C3D6-47E8-92F3-9EAFB0C1D2E3"), CoClass(typeof(ObjectPickClass))]
    public interface ObjectPick : IObjectPick
    {
    }

    public class ObjectPickClass : ObjectPick
    {
        /// <summary>Fails as the picker does when no directory service can be reached.</summary>
        public string Select(uint hwndParent, int flags)
        {
            throw new COMException("No directory service is available to pick a computer from.", unchecked((int)0x8007054B));
        }
    }
}
