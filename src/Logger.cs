/*
 * Appends timestamped lines to one log file through a static writer guarded by a single lock.
 * Initialize closes any earlier writer and opens the file for appending with AutoFlush, so each
 * line reaches the disk as it is written. Uninitialize disposes and nulls the writer, after which
 * the null check drops every write.
 */
using System;
using System.IO;
using System.Windows;

namespace WindowGrid
{
    /// <summary>
    /// The log file. Calls before Initialize or after Uninitialize write nothing.
    /// </summary>
    public static class Logger
    {
        private static readonly object m_Lock = new object();
        private static StreamWriter m_Writer = null;

        public static void Initialize(string file)
        {
            // Closes the earlier file first, so initializing again never leaves a second writer
            // open.
            Uninitialize();
            lock (m_Lock)
            {
                m_Writer = new StreamWriter(file, true) { AutoFlush = true };
            }
        }

        public static void Uninitialize()
        {
            lock (m_Lock)
            {
                Helper.Dispose(ref m_Writer);
            }
        }

        public static void LogNoPrefix(string line)
        {
            lock (m_Lock)
            {
                m_Writer?.WriteLine(line);
            }
        }

        /// <summary>
        /// The message is a format string only when arguments are given.
        /// </summary>
        public static void LogMessage(string message, params object[] args)
        {
            // Without arguments the braces stay literal, so "plain {braces}" is logged as is
            // instead of going to string.Format.
            if (args != null && args.Length > 0)
                message = string.Format(message, args);

            // The prefix is local time to the millisecond followed by a space.
            LogNoPrefix(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff ") + message);
        }

        public static void Log(Exception ex, string message)
        {
            LogMessage("[ERROR] " + message + Environment.NewLine + ex);
        }

        public static void LogMessageBox(bool show, string message)
        {
            LogMessage(message);
            if (show)
                MessageBox.Show(message, This.Product);
        }
    }
}
