/*
 * Turns launch-at-logon on or off for an executable in two places: a value under the current
 * user's Run registry key, and a Task Scheduler task created or deleted through schtasks.exe. Set
 * does the registry step first and runs the scheduler step only when that succeeds. IsEnabled
 * looks at the registry value alone. A scheduler failure raises a static flag that Error reports
 * once and then clears. AutoStart holds one key name and path, reads the current state when built
 * and reads it again after each change.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows;

namespace WindowGrid
{
    internal static class AutoStarter
    {
        /// <summary>
        /// Milliseconds schtasks.exe may run before it is killed and the call counts as failed.
        /// </summary>
        public static int Timeout = 10000;

        private const string CREATE_FORMAT = "/CREATE /TN \"{0}\" /XML \"{1}\" /F";
        private const string UPDATE_FORMAT = "/CHANGE /TN \"{0}\" /TR \"{1}\"";
        private const string DELETE_FORMAT = "/DELETE /TN \"{0}\" /F";

        #region Error

        /// <summary>
        /// Set by SetError and cleared by the first Error call that sees it, so each failure is
        /// reported only once.
        /// </summary>
        private static bool ERROR = false;

        public static bool Error()
        {
            if (ERROR)
            {
                ERROR = false;
                return true;
            }

            return false;
        }
        public static bool SetError(Exception e)
        {
            ERROR = true;
            MessageBox.Show(e.Message + "\n\n" + e.StackTrace, Assembly.GetExecutingAssembly().GetName().Name, MessageBoxButton.OK, MessageBoxImage.Error);
            return false;
        }
        #endregion

        #region Actual Set Autostart
        /// <summary>
        /// Enabling stores the path as the value named keyName; passing RegistryValueKind.None lets
        /// SetValue infer the kind, a string value for a string path. Disabling deletes that value,
        /// which also succeeds when it was already absent.
        /// </summary>
        private static bool SetAutoStartByRegister(string keyName, string assemblyLocation, bool enable)
        {
            bool ret = false;
            if (enable)
            {
                ret = RegistryHelper.SetValue(RegistryHelper.RUN_LOCATION, keyName, assemblyLocation, Microsoft.Win32.RegistryValueKind.None);
            }
            else
            {
                ret = RegistryHelper.DeleteValue(RegistryHelper.RUN_LOCATION, keyName);
            }
            Logger.LogMessage("SetAutoStartByRegister: {0} -> {1} ({2})", keyName, enable, ret);
            return ret;
        }
        private static bool CallScheduler(string args, string working_dir = null)
        {
            // On Windows major versions below 6 the scheduler is not used and success is reported
            // without running anything.
            if (Environment.OSVersion.Version.Major < 6) { return true; }
            Logger.LogMessage("CallScheduler: " + args);
            bool ret = false;
            try
            {
                using (Process scheduler = new Process())
                {
                    scheduler.StartInfo.CreateNoWindow = true;
                    scheduler.StartInfo.UseShellExecute = false;           // true diable i/o & error redirect
                    scheduler.StartInfo.FileName = "schtasks.exe";
                    scheduler.StartInfo.Arguments = args;
                    scheduler.StartInfo.RedirectStandardOutput = true;
                    scheduler.StartInfo.RedirectStandardError = true;
                    // Waiting is bounded by Timeout; on expiry the process is killed and the
                    // thrown exception is caught below, so the error is shown, the flag set and
                    // false returned.
                    if (scheduler.Start() && !scheduler.WaitForExit(Timeout))
                    {
                        scheduler.Kill();
                        throw new Exception("Setting scheduled start timed out.");
                    }
                    Logger.LogMessage("CallScheduler: " + scheduler.HasExited.ToString() + " (" + scheduler.ExitCode + ")");
                    using (StreamReader errorStream = scheduler.StandardError)
                    {
                        if (!errorStream.EndOfStream)
                        {
                            string error = errorStream.ReadToEnd();
                            Logger.LogMessage("CallScheduler: " + error);
                        }
                    }
                    ret = scheduler.HasExited && scheduler.ExitCode == 0;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex, "CallScheduler");
                SetError(ex);
            }
            return ret;
        }

        /// <summary>
        /// Disabling deletes the task, with /F suppressing confirmation. Enabling fills the
        /// embedded task XML with the path and registers it with /CREATE /XML, where /F replaces a
        /// task of the same name; false means the temp directory could not be made.
        /// </summary>
        private static bool SetAutoStartByScheduler(string keyName, string assemblyLocation, bool enabled)
        {
            var working_dir = Path.GetDirectoryName(assemblyLocation);
            if (!enabled)
            {
                return CallScheduler(string.Format(DELETE_FORMAT, keyName), working_dir);
            }

            var temp_dir = WindowGridApp.TempDir;
            if (IOHelper.MakeDir(temp_dir, true))
            {
                var create_file = Path.Combine(temp_dir, "Autostart.xml");
                using (var stream = This.ExtractStreamFromAssembly("WindowGrid.Autostart.xml"))
                {
                    var data = IOHelper.ReadAll(stream);
                    // Escape turns XML special characters into entities, so C:\A&B\WindowGrid.exe
                    // becomes C:\A&amp;B\WindowGrid.exe; only the literal empty Command element is
                    // replaced.
                    data = data.Replace("<Command></Command>", "<Command>" + System.Security.SecurityElement.Escape(assemblyLocation) + "</Command>");
                    File.WriteAllText(create_file, data);
                }

                var ret = CallScheduler(string.Format(CREATE_FORMAT, keyName, create_file), working_dir);
                File.Delete(create_file);
                return ret;
            }
            return false;
        }
        #endregion

        /// <summary>
        /// Compares the Run value with the path by exact, case-sensitive string equality; a missing
        /// value or a different path reads as disabled, and the scheduled task is not checked.
        /// </summary>
        public static bool IsEnabled(string keyName, string assemblyLocation)
        {
            return RegistryHelper.GetValue<string>(RegistryHelper.RUN_LOCATION, keyName) == assemblyLocation;
        }
        /// <summary>
        /// The &amp;&amp; short-circuits, so a failed registry write leaves the task untouched.
        /// </summary>
        public static bool Set(string keyName, string assemblyLocation, bool enable)
        {
            return SetAutoStartByRegister(keyName, assemblyLocation, enable) && SetAutoStartByScheduler(keyName, assemblyLocation, enable);
        }
    }
    internal class AutoStart
    {
        private string m_KeyName;
        private string m_AssemblyLocation;
        private bool m_Enabled;
        /// <summary>
        /// Reading this clears the static flag shared by every instance, so a second read after one
        /// failure returns false.
        /// </summary>
        public bool Error => AutoStarter.Error();

        public AutoStart(string keyName, string assemblyLocation)
        {
            m_KeyName = keyName;
            m_AssemblyLocation = assemblyLocation;
            m_Enabled = AutoStarter.IsEnabled(m_KeyName, m_AssemblyLocation);
        }
        public AutoStart(string keyName, string assemblyLocation, bool enabled) : this(keyName, assemblyLocation)
        {
            Enabled = enabled;
        }
        public bool Enabled
        {
            get { return m_Enabled; }
            // Applies the change even when value equals the current state. After success the state
            // is re-read rather than set to value; after failure m_Enabled keeps its old value,
            // which is what gets logged.
            set
            {
                if (AutoStarter.Set(m_KeyName, m_AssemblyLocation, value))
                {
                    m_Enabled = AutoStarter.IsEnabled(m_KeyName, m_AssemblyLocation);
                    Logger.LogMessage("AutoStart: " + m_Enabled.ToString() + " (" + m_AssemblyLocation + ")");
                }
                else
                {
                    Logger.LogMessage("[ERROR] AutoStart: " + m_Enabled.ToString() + " (" + m_AssemblyLocation + ")");
                }
            }
        }
    }
}
