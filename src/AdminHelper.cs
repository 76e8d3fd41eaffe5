/*
 * Answers elevation questions for the running process: whether it holds the Administrator role,
 * starting a program elevated through the shell's "runas" verb, and whether a folder can be
 * written. Each method catches its own exceptions and reports through its return value.
 * IsRunAsAdmin and ElevateProcess also log what they caught.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Security.Principal;

namespace WindowGrid
{
    public static class AdminHelper
    {
        public static bool? IsRunAsAdmin
        {
            get
            {
                try
                {
                    using (var identity = WindowsIdentity.GetCurrent())
                        return new WindowsPrincipal(identity).IsInRole(WindowsBuiltInRole.Administrator);
                }
                catch (Exception ex)
                {
                    Logger.Log(ex, "IsRunAsAdmin");
                    // Null means the role could not be checked, which is distinct from false,
                    // meaning not an administrator.
                    return null;
                }
            }
        }

        /// <summary>
        /// False when the user declines the elevation or the start fails.
        /// </summary>
        public static bool ElevateProcess(string file, string args, string workDir)
        {
            try
            {
                // The verb only applies with UseShellExecute set; a declined UAC prompt makes
                // Process.Start throw, which ends in the catch below.
                Process.Start(new ProcessStartInfo(file, args) { Verb = "runas", UseShellExecute = true, WorkingDirectory = workDir });
                return true;
            }
            catch (Exception ex)
            {
                Logger.Log(ex, "ElevateProcess: \"" + file + "\" " + args);
                return false;
            }
        }

        /// <summary>
        /// Whether the user can create files in the folder or, while it is missing, in its nearest
        /// existing parent.
        /// </summary>
        public static bool DirectoryWriteAccess(string dir)
        {
            // Walks up to the nearest existing folder: "C:\A\B\" with only "C:\A" present becomes
            // "C:\A\B" and then "C:\A". Past a root or for a bare relative name the result is null
            // or empty, which gives false below.
            while (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
                dir = Path.GetDirectoryName(dir.TrimEnd('\\', '/'));

            if (string.IsNullOrEmpty(dir))
                return false;

            try
            {
                // The probe uses a random name, a buffer of 1 and delete-on-close, so a successful
                // create leaves no file behind; any exception counts as no access.
                using (File.Create(Path.Combine(dir, Path.GetRandomFileName()), 1, FileOptions.DeleteOnClose)) { }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
