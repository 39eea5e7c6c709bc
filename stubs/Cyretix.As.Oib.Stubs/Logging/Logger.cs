// Stand-in for the maker's logging library (Cyretix.As.Oib.Common.Proxy.Logging), which cannot be
// had: writes one line per call to System.Diagnostics.Trace.
using System;
using System.Diagnostics;

namespace Cyretix.As.Oib.Common.Proxy.Logging
{
    /// <summary>
    /// Writes log lines (time, level, message, exception) to the trace listeners; never throws.
    /// </summary>
    public static class Logger
    {
        /// <summary>
        /// Severity of a log line.
        /// </summary>
        public enum LogLevel
        {
            Normal,
            High,
            Warning,
            Error
        }

        public static void DoLog(string strMessage)
        {
            DoLog(strMessage, LogLevel.Normal, null);
        }

        public static void DoLog(string strMessage, LogLevel level)
        {
            DoLog(strMessage, level, null);
        }

        /// <summary>
        /// Formats only when arguments are given, so a message holding braces is written as it is.
        /// </summary>
        public static void DoLog(LogLevel level, string strFormat, params object[] args)
        {
            string strMessage = strFormat;
            if (args != null && args.Length > 0)
            {
                try
                {
                    strMessage = string.Format(strFormat, args);
                }
                catch (FormatException)
                {
                    strMessage = strFormat + " " + string.Join(", ", args);
                }
            }
            DoLog(strMessage, level, null);
        }

        public static void DoLog(string strMessage, LogLevel level, Exception ex)
        {
            try
            {
                Trace.WriteLine(string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} {1} {2}{3}", DateTime.Now, level, strMessage,
                                              ex == null ? string.Empty : " " + ex));
            }
            catch
            {
                // Logging must never break the caller.
            }
        }
    }
}
