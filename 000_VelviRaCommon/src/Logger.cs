/*
 * Formats error text and writes it as one line to standard error, prefixed by the local time and
 * ERROR. Every other method funnels into WriteError.
 */
using System;

namespace VelviRa.Common
{
    /// <summary>
    /// Writes time-stamped error lines to standard error.
    /// </summary>
    public static class Logger
    {
        public static void WriteException(Exception ex, string msg = "")
        {
            // With an empty msg, Trim drops the leading space, so the line starts with the
            // exception's ToString text.
            WriteError(string.Format("{0} {1}", msg, ex).Trim());
        }

        public static void WriteExceptionFormat(Exception ex, string format, params object[] args)
        {
            WriteException(ex, string.Format(format, args));
        }

        public static void WriteError(string msg)
        {
            Console.Error.WriteLine("{0:yyyy-MM-dd HH:mm:ss} ERROR {1}", DateTime.Now, msg);
        }

        public static void WriteErrorFormat(string format, params object[] args)
        {
            WriteError(string.Format(format, args));
        }

        public static void Error(string msg)
        {
            WriteError(msg);
        }
    }
}
