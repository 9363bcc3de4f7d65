namespace EventSinkExample
{
    using System;
    using VProSvc;

    /// <summary>
    /// A COM caller's part of the service's events, with what runs here: handlers are wired to a
    /// _IPPIManagerEvents_SinkHelper, and the sink is called through _IPPIManagerEvents the way the
    /// service's connection point calls it when it fires an event. Each handler prints what arrives.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            // The sink's constructor is internal to the interop assembly, where the connection
            // point plumbing creates it; a caller outside reaches it by reflection.
            _IPPIManagerEvents_SinkHelper sink = (_IPPIManagerEvents_SinkHelper)Activator.CreateInstance(typeof(_IPPIManagerEvents_SinkHelper), true);
            sink.m_VProStartDelegate = delegate { Console.WriteLine("VProStart"); };
            sink.m_BackupJobBeginDelegate = delegate (string JobID) { Console.WriteLine("BackupJobBegin JobID={0}", JobID); };
            sink.m_HistoryChangedDelegate = delegate (uint State, string Filename) { Console.WriteLine("HistoryChanged State={0} Filename={1}", State, Filename); };
            sink.m_BackupJobEndDelegate = delegate (string JobID, int Status) { Console.WriteLine("BackupJobEnd JobID={0} Status={1}", JobID, Status); };
            sink.m_TrayVisibilityChangedDelegate = delegate (bool Visible) { Console.WriteLine("TrayVisibilityChanged Visible={0}", Visible); };
            sink.m_VProStopDelegate = delegate { Console.WriteLine("VProStop"); };

            // The service raises its events through the source interface it was advised of.
            _IPPIManagerEvents events = sink;
            events.VProStart();
            events.BackupJobBegin("{9A1C2E47-5B3D-4F60-8E21-7C4D9B0A3F15}");
            events.HistoryChanged(1, @"E:\Backups\C_Drive001.v2i");
            events.BackupJobEnd("{9A1C2E47-5B3D-4F60-8E21-7C4D9B0A3F15}", 0);
            // No handler is wired to VolumesChanged, so the sink drops it and nothing is printed.
            events.VolumesChanged();
            events.TrayVisibilityChanged(false);
            events.VProStop();
            return 0;
        }
    }
}
