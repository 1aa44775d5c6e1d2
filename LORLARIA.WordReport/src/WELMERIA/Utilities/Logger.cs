using System;
using WELMERIA.Utilities.Logging;

namespace WELMERIA.Utilities
{
    /// <summary>
    /// Trace and error log of the report and business code. Each entry goes to the trace
    /// listeners of the application (see LogWriter), so the host's config decides the log file.
    /// </summary>
    public static class Logger
    {
        /// <summary>
        /// Writes a progress message; pSource names the method or step that wrote it and may be
        /// empty.
        /// </summary>
        public static void TraceLog(string pMessage, string pSource = "")
        {
            LogWriter.Write(LogWriter.LogLevel.Trace, pSource, pMessage);
        }

        /// <summary>
        /// Writes an error message; pSource names the method or step that failed and may be empty.
        /// </summary>
        public static void ErrorLog(string pMessage, string pSource)
        {
            LogWriter.Write(LogWriter.LogLevel.Error, pSource, pMessage);
        }

        /// <summary>
        /// Writes an exception with its stack trace and inner exceptions.
        /// </summary>
        public static void ErrorLog(Exception pException)
        {
            if (pException == null)
                return;
            LogWriter.Write(LogWriter.LogLevel.Error, pException.TargetSite != null ? pException.TargetSite.Name : string.Empty, pException.ToString());
        }
    }
}
