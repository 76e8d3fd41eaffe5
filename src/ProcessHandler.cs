/*
 * Starts one process without the shell and logs its end, telling an expected stop from a crash by
 * a flag. A caller ending it calls Exiting first, then Stop to kill it if needed. Exited runs on
 * another thread, so the flag is volatile. Dispose releases the Process object without killing the
 * process.
 */
using System;
using System.Diagnostics;

namespace WindowGrid
{
    /// <summary>
    /// One hook process. Until it is told that it is exiting, its end is logged as a failure.
    /// </summary>
    public class ProcessHandler : IDisposable
    {
        private readonly string m_File;
        private readonly string m_Args;
        private readonly string m_WorkDir;
        private readonly string m_Name;

        private Process m_Process = null;
        /// <summary>
        /// Written by the caller and read in the Exited handler on another thread.
        /// </summary>
        private volatile bool m_Exiting = false;

        public ProcessHandler(string file, string args, string workDir, string name)
        {
            m_File = file;
            m_Args = args;
            m_WorkDir = workDir;
            m_Name = name;
        }

        public bool Start()
        {
            try
            {
                m_Process = new Process
                {
                    StartInfo = new ProcessStartInfo(m_File, m_Args ?? "") { WorkingDirectory = m_WorkDir, UseShellExecute = false },
                    EnableRaisingEvents = true
                };
                // The handler is attached before Start so an immediate exit is still logged;
                // EnableRaisingEvents above is needed for the event to fire at all.
                m_Process.Exited += OnExited;
                m_Process.Start();
                Logger.LogMessage("Started: {0} ({1})", m_Name, m_Process.Id);
                // False when the process already ended in the moment since Start, even though it
                // did start.
                return !m_Process.HasExited;
            }
            catch (Exception ex)
            {
                Logger.Log(ex, "Unable to start: " + m_Name);
                // Clears the field, so Wait and Stop later see no process.
                Helper.Dispose(ref m_Process);
                return false;
            }
        }

        private void OnExited(object sender, EventArgs e)
        {
            if (m_Exiting)
                Logger.LogMessage("Stopped: " + m_Name);
            else
                Logger.LogMessage("[ERROR] Ended unexpectedly: " + m_Name);
        }

        /// <summary>
        /// The process is about to be stopped, so its end is expected.
        /// </summary>
        public void Exiting(bool wait)
        {
            m_Exiting = true;
            if (wait)
                Wait();
        }

        public void Stop(bool wait)
        {
            try
            {
                // The HasExited check skips processes already ended; an exit between the check and
                // Kill throws and is caught below.
                if (m_Process != null && !m_Process.HasExited)
                    m_Process.Kill();
            }
            catch (Exception ex)
            {
                // It may have ended meanwhile.
                Logger.Log(ex, "Stop: " + m_Name);
            }
            if (wait)
                Wait();
        }

        public void Wait()
        {
            // Waits without a limit; does nothing when no process is held.
            m_Process?.WaitForExit();
        }

        public void Dispose()
        {
            Helper.Dispose(ref m_Process);
        }
    }
}
