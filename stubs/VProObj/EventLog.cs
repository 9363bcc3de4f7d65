// Stand-in for the backup engine's type library VProObj: event-log records.
namespace VProObj
{
    using System;

    public enum eEVENTLOG_TYPE
    {
        EVENTLOG_ERROR_TYPE = 1,
        ERROR = 1,
        EVENTLOG_WARNING_TYPE = 2,
        WARNING = 2,
        EVENTLOG_INFORMATION_TYPE = 4,
        INFO = 4,
    }

    public interface IEventLogRecord
    {
        eEVENTLOG_TYPE Type { get; }

        string Message { get; }

        DateTime TimeGenerated { get; }

        string Source { get; }

        int RecordNumber { get; }
    }

    public class EventLogRecordClass : IEventLogRecord
    {
        public eEVENTLOG_TYPE Type { get; set; }

        public string Message { get; set; }

        /// <summary>UTC, as the engine's log keeps it (callers call ToLocalTime).</summary>
        public DateTime TimeGenerated { get; set; }

        public string Source { get; set; }

        public int RecordNumber { get; set; }
    }
}
