/*
 * Stores one log entry with severity, priority, title, timestamp, machine, process and thread
 * details, and both the raw and formatted message.
 */
using System;

namespace LORLARIA.Data
{
    public class Log
    {
        public int LogID { get; set; }
        public Nullable<int> EventID { get; set; }
        public int Priority { get; set; }
        public string Severity { get; set; }
        public string Title { get; set; }
        public System.DateTime Timestamp { get; set; }
        public string MachineName { get; set; }
        public string AppDomainName { get; set; }
        /// <summary>
        /// The process and thread identifiers are kept as strings, not numbers.
        /// </summary>
        public string ProcessID { get; set; }
        public string ProcessName { get; set; }
        public string ThreadName { get; set; }
        public string Win32ThreadId { get; set; }
        public string Message { get; set; }
        public string FormattedMessage { get; set; }
    }
}
