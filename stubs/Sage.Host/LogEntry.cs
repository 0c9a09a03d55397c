// Stand-in for the host program's log (Sage.Logging): an entry is written as one line to standard error.
using System;

namespace Sage.Logging
{
    public enum LogType
    {
        Standard
    }

    public enum LogSeverity
    {
        Error
    }

    public class LogEntry
    {
        public LogType LogType { get; set; }
        public LogSeverity Severity { get; set; }
        public string Task { get; set; }
        public string Message { get; set; }

        public void Create()
        {
            Console.Error.WriteLine(Severity + " [" + Task + "] " + Message);
        }
    }
}
