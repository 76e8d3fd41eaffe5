/*
 * Keeps a program to one running instance by means of a named global mutex and a small memory
 * block keyed by the same GUID. The constructor asks for the mutex. InstanceCheck then either
 * gives up, with a report, or kills the recorded holder and tries the lock again. The process that
 * wins writes its own id into the memory block, so a later instance can find it and kill it.
 * Dispose releases the memory and the mutex.
 */
using System;
using System.Diagnostics;
using System.IO.MemoryMappedFiles;
using System.Security.AccessControl;
using System.Security.Permissions;
using System.Threading;
using System.Windows;

namespace WindowGrid
{
    public class SingleInstance : IDisposable
    {
        private Mutex m_mutex;

        private Memory m_mem;

        private bool m_Owned;

        private string m_guid;

        private int m_process_id;

        private string m_process_name;

        public SingleInstance(string guid)
        {
            m_guid = guid;

            Process process = Process.GetCurrentProcess();
            m_process_id = process.Id;
            m_process_name = process.ProcessName;

            // m_Owned reports whether this call created the mutex and so got it at once; when the
            // name already exists it is false, and ownership is left to IsOnlyInstance.
            m_mutex = new Mutex(true, "Global\\" + m_guid, out m_Owned);
        }

        private bool IsOnlyInstance()
        {
            return MutexHelper.Lock(m_mutex, TimeSpan.Zero, true);
        }

        public bool InstanceCheck(InstanceAction action)
        {
            //If they are the only owner of the mutex.
            //If not, then process the InstanceCheck action.
            if (!m_Owned)
            {
                bool message = (action & InstanceAction.Message) == InstanceAction.Message;

                // KillThis wins when both kill flags are set; it only reports, and m_Owned stays
                // false, so the method returns false.
                if ((action & InstanceAction.KillThis) == InstanceAction.KillThis)
                    KillThis(message);
                else
                {
                    if ((action & InstanceAction.KillOther) == InstanceAction.KillOther)
                        KillOther(message);

                    //By default, we won't be owner because the lock has to be set in kill other...
                    //So, set owned.
                    m_Owned = IsOnlyInstance();
                    if (!m_Owned)
                    {
                        Logger.LogMessage($"Unable to create instance of {m_process_name}.");

                        return false;
                    }
                }
            }

            //Set out memory
            if (m_Owned)
            {
                // Only the owner writes here; the int holds this process id, which GetOtherProcess
                // reads back in a later instance opened with the same GUID.
                m_mem = new Memory(m_guid, sizeof(int));
                m_mem.Write(m_process_id);
            }

            return m_Owned;
        }

        #region Single Instance Handler
        protected Process GetOtherProcess()
        {
            // GetProcessById throws when no process has the stored id, for example after the other
            // instance has exited.
            using (Memory m = new Memory(m_guid, sizeof(int)))
                return Process.GetProcessById(m.ReadInt());
        }

        protected string GetProcessString(Process process = null)
        {
            // With no argument the recorded other instance is looked up, so KillThis reports the
            // holder it found.
            process = process ?? GetOtherProcess();

            try
            {
                if (process == null || process.HasExited)
                    return "Already exited";

                return $"{process.ProcessName} ({process.Id}) - \"{process.MainModule.FileName}\"";
            }
            catch (System.ComponentModel.Win32Exception)
            {
                // An elevated process denies these reads to one that is not elevated.
                return $"{process.ProcessName} ({process.Id})";
            }
        }

        protected void KillOther(bool message)
        {
            Logger.LogNoPrefix(new string('-', 80));
            try
            {
                Process other = GetOtherProcess();
                string otherString = GetProcessString(other);

                Helper.Output($"Killing Other: {otherString}", "", Helper.ErrorMode.Normal, Helper.OutputMode.Log);

                //Close the process, then kill it off
                if (!other.CloseMainWindow())
                {
                    // CloseMainWindow returns false when the process has no main window or the
                    // close message could not be sent, and only then is the process killed
                    // outright.
                    Helper.Output("Unable to CloseMainWindow", "", Helper.ErrorMode.Normal, Helper.OutputMode.Log);
                    other.Kill();
                }

                //Wait for it to exit, then close this out and continue...
                if (!other.WaitForExit(1000))
                {
                    // If the other process has not exited after one second, this instance reports
                    // and yields; KillThis leaves m_Owned untouched, and the IsOnlyInstance call
                    // in InstanceCheck then decides.
                    Helper.Output($"Unable to kill other instance: {otherString}", "", Helper.ErrorMode.Error,
                        Helper.OutputMode.LogMessage);

                    //If it did not exit, report it and fall back to KillThis
                    KillThis(false);
                }
                else
                    Helper.Output("Killed Other Instance", "", Helper.ErrorMode.Error,
                        message ? Helper.OutputMode.LogMessage : Helper.OutputMode.Log);
            }
            catch (Exception e)
            {
                // Failures, such as an unknown stored id, are logged and passed on to the caller,
                // and the closing separator line is then not written.
                Logger.Log(e, "Killing Other");

                throw e;   
            }
            Logger.LogNoPrefix(new string('-', 80));
        }

        protected void KillThis(bool message)
        {
            Logger.LogMessageBox(message, $"Killing This\n{m_process_name} is already running.\n{GetProcessString()}");
        }
        #endregion

        #region Dispose
        public virtual void Dispose()
        {
            // Each field is nulled after release, so a second Dispose does nothing.
            if (m_mem != null)
            {
                m_mem.Dispose();
                m_mem = null;
            }

            if (m_mutex != null)
            {
                MutexHelper.Unlock(m_mutex);
                m_mutex.Dispose();
                m_mutex = null;
            }
        }
        #endregion
    }
}
