namespace VProSvc {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// The coclass interface of the service's manager object. It carries the IID of the default
    /// interface IPPIManager and joins it with the event interface, and CoClass names the class
    /// that `new CaymanManager()` creates, so callers can hold the object by this one name.
    /// </summary>
    [ComImport()]
    [Guid("6C4A44B5-A9F6-4721-A636-1DFC3192E0FE")]
    [CoClass(typeof(CaymanManagerClass))]
    public interface CaymanManager : IPPIManager, _IPPIManagerEvents_Event {
    }
}
