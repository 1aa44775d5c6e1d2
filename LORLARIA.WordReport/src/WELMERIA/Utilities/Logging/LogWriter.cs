using System;
using System.Diagnostics;

namespace WELMERIA.Utilities.Logging
{
    /// <summary>
    /// Writes log lines to System.Diagnostics.Trace; the trace listeners configured in the
    /// application's config file (for example a TextWriterTraceListener) decide where they land.
    /// </summary>
    public static class LogWriter
    {
        public enum LogLevel { Trace, Error }

        private static readonly object SyncRoot = new object();

        public static void Write(LogLevel pLevel, string pSource, string pMessage)
        {
            string line = string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2}{3}",
                DateTime.Now, pLevel, string.IsNullOrEmpty(pSource) ? string.Empty : pSource + ": ", pMessage);
            lock (SyncRoot)
            {
                if (pLevel == LogLevel.Error)
                    Trace.TraceError(line);
                else
                    Trace.TraceInformation(line);
                Trace.Flush();
            }
        }
    }
}
