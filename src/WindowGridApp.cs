/*
 * Drives the application's life cycle. Startup makes the executable's folder the current
 * directory, starts logging, initializes the instance check, loads settings, handles command-line
 * actions, offers first-run setup, checks for updates and starts the helper processes, stopping at
 * the first step that says the process should end. The settings file, log file and temp folder are
 * relative to the current directory, so changing WorkDir changes which files are used. Settings in
 * Config.Data are mirrored into named memory maps on every save or load. Install and update start
 * another copy of the executable, then shut this one down through ExitProc.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Markup;

namespace WindowGrid
{
    public static class WindowGridApp
    {
        /// <summary>
        /// The trailing backslash matters because InstallInternal appends the file name directly to
        /// the directory.
        /// </summary>
        public static string DefaultDir => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), This.Product + @"\");
        public static string WorkDir
        {
            // Appends a backslash so callers can concatenate file names; the setter moves the
            // whole process's current directory.
            get { return Directory.GetCurrentDirectory() + @"\"; }
            set { Directory.SetCurrentDirectory(value); }
        }
        public static string TempDir => Path.Combine(WorkDir, @"temp\");

        public static string LogFile => This.Product + ".log";
        public static string SettingsFile => This.Product + ".settings";

        /// <summary>
        /// The environment variable overrides the update server; the value must end with a slash
        /// because endpoint names are appended directly.
        /// </summary>
        public static string BaseUrl => Environment.GetEnvironmentVariable("WINDOWGRID_UPDATE_URL") ?? @"https://downloads.example/";

        public static Settings Settings => Config.Data;

        /// <summary>
        /// Returns true when the process should exit instead of starting normally. Only the first
        /// of help, install, update and replace that is present runs, in that order; the other
        /// switches only feed those actions.
        /// </summary>
        public static bool SetArgs(string[] arguments)
        {
            Arguments args = new Arguments(arguments);

            bool help = args.HasAny("h", "help", "?");
            bool force = args.HasAny("force", "f");
            bool silent = args.HasAny("silent", "s");
            bool startup = args.HasAny("onstartup");     // Install
            bool shortcut = args.HasAny("shortcut");     // Install

            string install = args["install"];
            string update = args["update"];
            string replace = args["replace"];

            bool exiting = false;
            if (help)
            {
                MessageBox.Show(
                    @"/install [path] [/silent|/s] [/shortcut] [/onstartup]" + Environment.NewLine +
                    @"/update [/force|/f] [/silent|/s]" + Environment.NewLine +
                    @"/replace [path]",
                    "WindowGrid Usage");
                exiting = true;
            }
            else if (install != null)
            {
                // Install
                exiting = Installer.Install(install, silent, shortcut, startup);
            }
            else if (update != null)
            {
                // Update
                exiting = Updater.Check(silent, force);
            }
            else if (replace != null)
            {
                // Replace - ensures the old process cannot overwrite
                exiting = Installer.Replace(replace);
                exiting = true;
            }
            return exiting;
        }
        /// <summary>
        /// Returns false both on failure and when a step has handled the run itself, such as a
        /// command-line action, setup or a started update, so Main skips the user interface. Any
        /// exception is logged, shown and turned into false.
        /// </summary>
        public static bool Initialize(string[] args)
        {
            try
            {
                // Set workingdir
                WorkDir = This.Directory;

                // Init logger - log exceptions
                Logger.Initialize(LogFile);

                // A false result ends startup before settings or helpers are touched.
                if (!Instance.Initialize(InstanceAction.KillOther))
                {
                    return false;
                }

                // Load config - the arguments may save it
                bool loaded = Config.Initialize();

                if (SetArgs(args))
                {
                    return false;
                }

                // Or install
                if (!loaded && Installer.Dialog(check: true))
                {
                    // Reached when setup was cancelled or started the installed copy; declining
                    // the setup question, or an install that did not relaunch, lets startup
                    // continue.
                    return false;
                }

                // Updater.Check returns true only after it has started the downloaded executable
                // and begun exiting.
                if (Settings.App.UpdateOnStart)
                {
                    // If &updating skip the remaining startup
                    if (Updater.Check(Settings.App.UpdateSilent))
                    {
                        return false;
                    }
                }

                // Init hooks - get open places
                if (!Hooks.Initialize()) { return false; }

                return true;
            }
            catch (Exception ex)
            {
                Logger.Log(ex, "Failed to initialize WindowGrid");
                Helper.DisplayError(ex, "Failed to initialize WindowGrid");
                return false;
            }
        }
        /// <summary>
        /// Helpers are stopped first, the settings maps and instance released next, and the logger
        /// last so the earlier steps can still log.
        /// </summary>
        public static void Uninitialize()
        {
            try
            {
                Hooks.Uninitialize();

                Config.Uninitialize();
                Instance.Uninitialize();
                Logger.Uninitialize();
            }
            catch (Exception ex)
            {
                Logger.Log(ex, "Failed to uninitialize WindowGrid");
            }
        }

        /// <summary>
        /// T is a XAML-generated application class; InitializeComponent loads its markup and Run
        /// blocks until the application shuts down.
        /// </summary>
        public static void Run<T>() where T : Application, IComponentConnector, new()
        {
            try
            {
                var app = new T();
                app.InitializeComponent();
                app.Run();
            }
            catch (Exception ex)
            {
                Logger.Log(ex, "Error while running WindowGrid");
                Helper.DisplayError(ex, "Error while running WindowGrid");
            }
        }

        /// <summary>
        /// When already elevated it shows a notice and returns false; otherwise it restarts this
        /// executable elevated with args in the current working directory and returns what
        /// ElevateProcess reports.
        /// </summary>
        public static bool RunAsAdmin(string args = "")
        {
            if (AdminHelper.IsRunAsAdmin == true)
            {
                MessageBox.Show("The process is already running as administrator", "UAC");
                return false;
            }

            return AdminHelper.ElevateProcess(This.Location, args, WorkDir);
        }
        /// <summary>
        /// A null process means the launch failed and nothing happens; otherwise this process
        /// starts shutting down, and true tells callers to stop their own work.
        /// </summary>
        public static bool ExitProc(Process proc)
        {
            if (proc != null)
            {
                Helper.OnExit(proc);
                Exit();
                return true;
            }
            return false;
        }
        public static void Exit()
        {
            // Before Run has created the application there is no Application.Current, so only the
            // instance is released, and the true result passed back up ends startup.
            Instance.Uninitialize();
            if (Application.Current != null)
            {
                Helper.Try(() => { Application.Current.Dispatcher.InvokeShutdown(); }, true);
            }
        }

        #region Classes
        public static class Config
        {
            /// <summary>
            /// Replaced wholesale by Load and set to null by Uninitialize.
            /// </summary>
            public static Settings Data;

            private static MemoryMap<SettingsMemory> m_Memory = null;
            private static Memory m_Input = null;
            private static MemoryMap<GridWindowMemory> m_GridWindow = null;

            /// <summary>
            /// The return value reflects only the JSON write; memory false skips mirroring into the
            /// maps.
            /// </summary>
            public static bool Save(bool memory = true)
            {
                bool ret = IOHelper.ToJSONFile(SettingsFile, Data);
                if (memory)
                {
                    Update();
                }
                return ret;
            }
            /// <summary>
            /// Data is assigned through the out argument, then mirrored into the maps as in Save.
            /// </summary>
            public static bool Load(bool memory = true, bool default_null = true)
            {
                var ret = IOHelper.FromJSONFile(SettingsFile, out Data, default_null);
                if (memory)
                {
                    Update();
                }
                return ret;
            }

            /// <summary>
            /// Needs the maps created by Initialize. Writes the grid size and input count to the
            /// hook map, each input as element i of the input memory, and the grid appearance,
            /// colours converted to integers, to the grid-window map; each map is written once its
            /// fields are set.
            /// </summary>
            public static void Update()
            {
                m_Memory.Data.GridX = Data.Grid.GridX;
                m_Memory.Data.GridY = Data.Grid.GridY;
                m_Memory.Data.InputSize = Data.Input.Count;
                m_Memory.Write();

                InputMemory m;
                for (int i = 0; i < Data.Input.Count; ++i)
                {
                    Data.Input[i].Memory(out m);
                    m_Input.WriteArrayElement(i, ref m);
                }

                m_GridWindow.Data.GridX = Data.Grid.GridX;
                m_GridWindow.Data.GridY = Data.Grid.GridY;
                m_GridWindow.Data.RadialGradient = Data.Grid.RadialGradient;
                m_GridWindow.Data.BlurRadius = Data.Grid.BlurRadius;
                m_GridWindow.Data.FillWindow = Data.Grid.FillWindow;
                m_GridWindow.Data.Opacity = Data.Grid.Opacity;
                m_GridWindow.Data.ColorLine = Helper.ColorToInt(Data.Grid.Theme.ColorLine);
                m_GridWindow.Data.ColorStart = Helper.ColorToInt(Data.Grid.Theme.ColorStart);
                m_GridWindow.Data.ColorEnd = Helper.ColorToInt(Data.Grid.Theme.ColorEnd);
                m_GridWindow.Write();
            }
            public static void SetGridWindow(IntPtr handle)
            {
                m_Memory.Data.GridWindow = (int)handle;
                m_Memory.Write();
            }


            /// <summary>
            /// The maps are created before Load because Load calls Update, which writes to them;
            /// the result is Load's.
            /// </summary>
            public static bool Initialize()
            {
                Data = new Settings();
                m_Memory = new MemoryMap<SettingsMemory>("WindowGridMapping_Hook");
                m_Input = new Memory("WindowGridMapping_Input", 64);
                m_GridWindow = new MemoryMap<GridWindowMemory>("WindowGridMapping_GridWindow");
                return Load();
            }
            public static void Uninitialize()
            {
                Helper.Dispose(ref m_GridWindow);
                Helper.Dispose(ref m_Input);
                Helper.Dispose(ref m_Memory);
                Data = null;
            }
        }

        private static class Hooks
        {
            /// <summary>
            /// Null until Initialize and again after Uninitialize, which returns early while it is
            /// null.
            /// </summary>
            private static System.Collections.Generic.List<ProcessHandler> m_Processes;

            /// <summary>
            /// A missing file is reported and gives false without adding anything; relative names
            /// resolve against the current directory, and the job name defaults to the file name.
            /// </summary>
            private static bool AddProcess(string file, string args = null, string job_name = null)
            {
                if (!System.IO.File.Exists(file))
                {
                    Helper.DisplayError(file + " is missing.", "");
                    return false;
                }
                m_Processes.Add(new ProcessHandler(file, args, WorkDir, job_name ?? file));
                return true;
            }

            /// <summary>
            /// The 64-bit library is skipped, counting as success, on a 32-bit system. Each library
            /// runs under rundll32.exe from the system folder of matching bitness, e.g.
            /// WindowGrid64.dll gets the arguments WindowGrid64.dll, RunDll.
            /// </summary>
            private static bool AddProcessDLL(string file, bool is64)
            {
                if (!Environment.Is64BitOperatingSystem & is64)
                {
                    return true;
                }
                if (!System.IO.File.Exists(file))
                {
                    Helper.DisplayError(file + " is missing.", "");
                    return false;
                }
                return AddProcess(Path.Combine(IOHelper.GetSystemDir(is64), "rundll32.exe"), file + ", RunDll", file);
            }

            /// <summary>
            /// Files are extracted from the embedded archive into WorkDir first so the existence
            /// checks can find them. The list is assigned before any check so Uninitialize can
            /// clean up a partial start; registering stops at the first missing file and starting
            /// at the first process that fails.
            /// </summary>
            public static bool Initialize()
            {
                // Extract Previous
                This.ExtractFileFromAssemblyZip("WindowGrid.References.zip", WorkDir);

                m_Processes = new System.Collections.Generic.List<ProcessHandler>();

                if (!AddProcess("WindowGridOverlay.exe") ||
                    !AddProcessDLL("WindowGrid32.dll", false) ||
                    !AddProcessDLL("WindowGrid64.dll", true))
                {
                    return false;
                }

                //Start each process
                bool running = true;
                foreach (var proc in m_Processes)
                {
                    if (!proc.Start())
                    {
                        running = false;
                        break;
                    }
                }
                return running;
            }
            /// <summary>
            /// Each handler is first told it is exiting, then a named window message is posted,
            /// then each is stopped; only after all stops are requested is each waited on and
            /// disposed.
            /// </summary>
            public static void Uninitialize()
            {
                if (m_Processes == null) { return; }

                // Indicate to end countdown
                foreach (var it in m_Processes)
                {
                    it.Exiting(false);
                }

                // RegisterWindowMessage returns the same identifier for the same string in every
                // process, so any program that registered WindowGridStop recognises the posted
                // message.
                var messageID = Native.RegisterWindowMessage("WindowGridStop");
                Native.PostMessage((IntPtr)0xFFFF, messageID, IntPtr.Zero, IntPtr.Zero);

                // No Waiting... just kill
                foreach (var it in m_Processes)
                {
                    it.Stop(false);
                }
                foreach (var it in m_Processes)
                {
                    it.Wait();
                    it.Dispose();
                }
                m_Processes.Clear();
                m_Processes = null;
            }
        }

        public static class Updater
        {
            /// <summary>
            /// Fetches the latest endpoint and parses the body as a Version such as 1.4.2; a
            /// network error or unparsable text is logged with the body, shown unless silent, and
            /// gives null.
            /// </summary>
            private static Version GetLatestVersion(bool silent = false)
            {
                string result = string.Empty;
                try
                {
                    result = Helper.RequestHttpString(BaseUrl + "latest");
                    return new Version(result);
                }
                catch (Exception ex)
                {
                    Logger.Log(ex, result);
                    if (!silent) { Helper.DisplayWarning(ex, result); }
                }
                return null;
            }
            /// <summary>
            /// Downloads the archive, extracts it into TempDir and expects WindowGrid.exe inside. A
            /// running executable cannot be overwritten, so the new file is started with /replace
            /// and this process's path, and this process exits; any failure is logged, shown as a
            /// warning and gives false.
            /// </summary>
            private static bool Update()
            {
                // Download a new version
                try
                {
                    var stream = Helper.RequestHttpStream(BaseUrl + "latest_download");
                    string temp_dir = TempDir;
                    string temp_file = temp_dir + "WindowGrid.exe";

                    string replacer = This.Location;

                    if (!IOHelper.ExtractZip(stream, temp_dir))
                    {
                        throw new IOException("Unable to extract stream to: \"" + temp_dir + "\"");
                    }
                    else if (!File.Exists(temp_file))
                    {
                        throw new IOException("File does not exist: \"" + temp_file + "\"");
                    }
                    else if (IOHelper.SameFileRef(replacer, temp_file))
                    {
                        // Precaution formula
                        throw new IOException("Same file: \"" + replacer + "\" = \"" + temp_file + "\"");
                    }
                    else
                    {
                        // Replace current process
                        Logger.LogMessage("Updating: \"" + replacer + "\" with \"" + temp_file + "\"");
                        var proc = Helper.CreateProcess(temp_file, "/replace \"" + replacer + "\"");
                        return ExitProc(proc);  // Cannot replace running executable
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(ex, "ReplaceWithLatestVersion");
                    Helper.DisplayWarning(ex, "ReplaceWithLatestVersion");
                }
                return false;
            }

            public static bool Check(bool silent = false, bool force = false)
            {
                var latest = GetLatestVersion(silent: true);
                if (latest == null)
                {
                    Logger.LogMessageBox(!silent, "Unable to contact server!");
                    return false;
                }

                var s_latest = latest.ToString();
                var current = This.Version;
                var s_current = current.ToString();
                // Version compares numerically by component, so 1.10 is newer than 1.9.
                var update = current < latest;

                if (!force && !update)
                {
                    // Up to Date
                    Logger.LogMessageBox(!silent, "Already Up to Date! (" + s_current + ")");
                    return false;	// No update
                }

                // Force skips the up-to-date check, so an equal or even older server version is
                // installed, logged as a forced update.
                Logger.LogMessage((update ? "Update Available!" : "Forcing Update!") + " (" + s_current + " -> " + s_latest + ")");
                // Silent skips the question; Update runs only after silent or a Yes, and its
                // result, true once the new copy is started, is returned.
                return (silent || MessageBox.Show("Update Available!\n\nCurrent Version: " + s_current + "\nLatest  Version: " + s_latest + "\n\nUpdate Now?", This.Product, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes) && Update();
            }
        }

        public static class Installer
        {
            /// <summary>
            /// Returns true only when the executable was copied to a new folder and started from
            /// there, with this process exiting. An empty folder means DefaultDir; otherwise the
            /// full path gets a trailing backslash, e.g. D:\Apps\WG becomes D:\Apps\WG\.
            /// </summary>
            private static bool InstallInternal(string install_dir, string file = null, bool shortcut = false, bool autostart = false)
            {
                install_dir = string.IsNullOrWhiteSpace(install_dir) ? DefaultDir : Path.GetFullPath(install_dir + @"\");
                file = string.IsNullOrWhiteSpace(file) ? This.Location : Path.GetFullPath(file);

                if (!AdminHelper.DirectoryWriteAccess(install_dir))
                {
                    Logger.LogMessage("Current User does not have write permissions to: \"" + install_dir + "\"");

                    // Only run once, if it fails, just try... no leeway
                    string args = @"/install ""{0}"" /s" + (shortcut ? " /shortcut" : "") + (autostart ? " /onstartup" : "");
                    // The trailing backslash is trimmed because a backslash before the closing
                    // quote would escape the quote when the elevated process parses its arguments.
                    args = String.Format(args, install_dir.TrimEnd('\\'));
                    if (WindowGridApp.RunAsAdmin(args))
                    {
                        // Should have triggered a restart, therefore exiting this process is required
                        Logger.LogMessage("Running as Admin");
                    }
                    else
                    {
                        Logger.LogMessage("Install Failed: Requires Elevation");
                    }
                    return false;
                }
                else
                {
                    Logger.LogMessage("Installing: \"" + file + "\" -> \"" + install_dir + "\"");
                }

                try
                {
                    IOHelper.MakeDir(install_dir, false);
                    Helper.Try(() => { IOHelper.SetDirectorySecurity(install_dir); }, true);

                    string orig_path = file;
                    string copy_path = install_dir + Path.GetFileName(orig_path);

                    // Same means this already runs from the install folder and nothing is copied;
                    // otherwise the copy must succeed for the remaining steps to run, and when
                    // already in place the method ends by returning false.
                    bool same = IOHelper.SameFileRef(copy_path, orig_path);
                    bool replaced = !same && IOHelper.Replace(copy_path, orig_path);

                    if (same || replaced)
                    {
                        //If replaced we need to use the hooks from the new install
                        if (replaced)
                        {
                            // Switching WorkDir makes the settings file resolve inside the install
                            // folder, so Load and the Save below use that file.
                            WorkDir = install_dir;
                            Config.Load();
                        }

                        // This step is required if it was replaced by a new version and the hooks need to be deleted
                        // otherwise hooks would delete the settings file
                        Config.Save();

                        if (shortcut)
                        {
                            AddShortcut(copy_path);
                        }

                        if (autostart)
                        {
                            AutoStarter.Set(This.Product, copy_path, true);
                        }

                        // Run from install location afterwards
                        return !same && ExitProc(Helper.CreateProcess(copy_path));	// No update
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(ex, "Install");
                    Helper.DisplayWarning(ex, "Install");
                }
                return false;
            }


            /// <summary>
            /// Runs in the newly downloaded copy: it overwrites the file at new_path with this
            /// executable, starts that file and exits, returning true only if both steps succeed.
            /// </summary>
            public static bool Replace(string new_path)
            {
                return IOHelper.Replace(new_path, This.Location) && ExitProc(Helper.CreateProcess(new_path));   // No update
            }
            /// <summary>
            /// With check, declining the question saves the settings and returns false. Otherwise a
            /// dialog prefilled with the path and app settings opens: cancelling returns true, an
            /// install that did not relaunch returns false, and a relaunching install copies the
            /// chosen app settings into Settings and returns true.
            /// </summary>
            public static bool Dialog(bool check = false, string path = null)
            {
                // No configuration file, assuming this is the first run
                if (check && !Helper.DisplayQuestion("Would you like to run the setup for WindowGrid?"))
                {
                    Config.Save();
                    return false;
                }

                // Hidden configuration file, why?
                if (Settings == null) { Config.Load(); }

                // Null or empty
                if (string.IsNullOrWhiteSpace(path)) { path = DefaultDir; }

                var view = new Windows.InstallDialog(path, Settings.App);
                if (view.ShowDialog() == true)
                {
                    if (!InstallInternal(view.Path, autostart: view.AutoStart, shortcut: view.AddShortcut))
                    {
                        return false;
                    }
                    Settings.App = view.App;
                }
                return true;
            }

            /// <summary>
            /// Silent installs with the given options and no window; otherwise the dialog opens at
            /// the given path.
            /// </summary>
            public static bool Install(string path, bool silent, bool shortcut, bool autoStart)
            {
                if (silent)
                {
                    return InstallInternal(path, shortcut: shortcut, autostart: autoStart);
                }
                return Dialog(false, path);
            }

            public static bool AddShortcut(string pathToExe)
            {
                Logger.LogMessage("Adding start menu shortcut: \"" + pathToExe + "\"");
                // CommonPrograms is the Start menu programs folder shared by all users; the link
                // is named after the product.
                string shortcut = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonPrograms), This.Product + ".lnk");
                return CreateShortcut(pathToExe, shortcut, This.Description);
            }
            /// <summary>
            /// Adds .lnk when the name lacks it, creates the folder, and saves a Windows Script
            /// Host shortcut with the description and target; any failure is logged and gives
            /// false.
            /// </summary>
            public static bool CreateShortcut(string source, string link, string description)
            {
                try
                {
                    // C:\ProgramData\Microsoft\Windows\Start Menu\Programs\ [app.lnk]
                    string linkdir = Path.GetDirectoryName(link);
                    if (link.EndsWith(".lnk") == false) { link += ".lnk"; }

                    IOHelper.MakeDir(linkdir, true);

                    // Create Shortcut
                    IWshRuntimeLibrary.WshShell wsh = new IWshRuntimeLibrary.WshShell();
                    IWshRuntimeLibrary.IWshShortcut shortcut = (IWshRuntimeLibrary.IWshShortcut)wsh.CreateShortcut(link);

                    // Set 
                    shortcut.Description = description;
                    shortcut.TargetPath = source;
                    shortcut.Save();
                }
                catch (Exception ex)
                {
                    Logger.Log(ex, "Unable to create shortcut: \"" + source + "\" -> \"" + link + "\"");
                    return false;
                }
                return true;
            }
        }

        #endregion

    }
}
