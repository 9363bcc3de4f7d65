namespace VProSvc {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// The managed side of the _IPPIManagerEvents source interface that CaymanManagerClass lists
    /// in ComSourceInterfaces. The class declares none of the source's events as members, so this
    /// interface declares none either. A caller receives the events through a
    /// _IPPIManagerEvents_SinkHelper: it assigns the sink's m_...Delegate fields and hands the sink
    /// to the object's connection point, which then calls the sink's _IPPIManagerEvents methods.
    /// </summary>
    [ComVisible(false)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IPPIManagerEvents_Event {
    }
}
