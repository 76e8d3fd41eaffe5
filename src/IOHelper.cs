using System;
using System.IO;
using System.IO.Compression;
using System.Runtime.Serialization.Json;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading;

namespace WindowGrid
{
    public static class IOHelper
    {
        /// <summary>
        /// True when the folder exists afterwards; unless safe, a failure reaches the caller.
        /// </summary>
        public static bool MakeDir(string dir, bool safe)
        {
            try
            {
                if (!Directory.Exists(dir))
                    Directory.CreateDirectory(dir);
                return true;
            }
            catch (Exception ex) when (safe)
            {
                Logger.Log(ex, "MakeDir: \"" + dir + "\"");
                return false;
            }
        }

        public static string ReadAll(Stream stream)
        {
            using (var reader = new StreamReader(stream))
                return reader.ReadToEnd();
        }

        /// <summary>
        /// Every entry goes into the folder, overwriting what is there.
        /// </summary>
        public static bool ExtractZip(Stream stream, string dir)
        {
            if (stream == null)
            {
                Logger.LogMessage("[ERROR] ExtractZip: nothing to extract to \"" + dir + "\"");
                return false;
            }

            try
            {
                using (var zip = new ZipArchive(stream, ZipArchiveMode.Read))
                {
                    foreach (var entry in zip.Entries)
                    {
                        string path = Path.Combine(dir, entry.FullName);
                        MakeDir(Path.GetDirectoryName(path), false);
                        if (entry.Name.Length == 0)
                            continue;   // A folder

                        using (var input = entry.Open())
                        using (var output = File.Create(path))
                            input.CopyTo(output);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                Logger.Log(ex, "ExtractZip: \"" + dir + "\"");
                return false;
            }
        }

        #region JSON
        public static bool ToJSONFile<T>(string file, T data)
        {
            try
            {
                using (var stream = File.Create(file))
                    new DataContractJsonSerializer(typeof(T)).WriteObject(stream, data);
                return true;
            }
            catch (Exception ex)
            {
                Logger.Log(ex, "ToJSONFile: \"" + file + "\"");
                return false;
            }
        }

        /// <summary>
        /// A missing or unreadable file gives a new T when default_null is set, null otherwise.
        /// </summary>
        public static bool FromJSONFile<T>(string file, out T data, bool default_null) where T : class, new()
        {
            try
            {
                using (var stream = File.OpenRead(file))
                    data = (T)new DataContractJsonSerializer(typeof(T)).ReadObject(stream);
                return true;
            }
            catch (Exception ex)
            {
                Logger.Log(ex, "FromJSONFile: \"" + file + "\"");
                data = default_null ? new T() : null;
                return false;
            }
        }
        #endregion

        /// <summary>
        /// The folder of the 64-bit or 32-bit rundll32.exe as this process sees it: a 32-bit process
        /// on a 64-bit Windows reaches the 64-bit one through Sysnative.
        /// </summary>
        public static string GetSystemDir(bool is64)
        {
            if (!Environment.Is64BitOperatingSystem || is64 == Environment.Is64BitProcess)
                return Environment.SystemDirectory;

            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Windows), is64 ? "Sysnative" : "SysWOW64");
        }

        public static bool SameFileRef(string a, string b)
        {
            return string.Equals(Path.GetFullPath(a), Path.GetFullPath(b), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Retries for a few seconds while an exiting process still holds the destination.
        /// </summary>
        public static bool Replace(string destination, string source)
        {
            for (int attempt = 1; ; ++attempt)
            {
                try
                {
                    File.Copy(source, destination, true);
                    return true;
                }
                catch (IOException) when (attempt < 10)
                {
                    Thread.Sleep(500);
                }
                catch (Exception ex)
                {
                    Logger.Log(ex, "Replace: \"" + destination + "\" with \"" + source + "\"");
                    return false;
                }
            }
        }

        /// <summary>
        /// Built-in Users may modify what is in the folder, so the settings and log can be written
        /// without elevation.
        /// </summary>
        public static void SetDirectorySecurity(string dir)
        {
            var info = new DirectoryInfo(dir);
            var security = info.GetAccessControl();
            security.AddAccessRule(new FileSystemAccessRule(new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null), FileSystemRights.Modify,
                InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit, PropagationFlags.None, AccessControlType.Allow));
            info.SetAccessControl(security);
        }
    }
}
