/*
 * Reads facts about the entry assembly, such as its path, its version and its attributes,
 * including the GUID that names the single-instance mutex. It also copies embedded resources to
 * disk, either as single files or by unzipping them.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;

namespace WindowGrid
{
    internal static class This
    {
        #region Generic Attribute Getter
        private static T GetAttribute<T>(this Assembly asm) where T : Attribute
        {
            return (T)Attribute.GetCustomAttribute(asm, typeof (T));
        }

        /// <summary>
        /// Returns default(U), which is null for the string properties below, when the assembly
        /// lacks the attribute, so Title or GUID can be null.
        /// </summary>
        private static U GetAttribute<T, U>(this Assembly asm, Func<T, U> func) where T : Attribute
        {
            T attribute = asm.GetAttribute<T>();
            if (attribute != null)
                return func(attribute);

            return default(U);
        }
        #endregion

        /// <summary>
        /// GetEntryAssembly gives the executable's assembly, not the assembly of whoever calls
        /// these members.
        /// </summary>
        public static Assembly Current => Assembly.GetEntryAssembly();

        public static string Location => Current.Location;

        /// <summary>
        /// The path ends with a backslash so a file name can be appended directly.
        /// </summary>
        public static string Directory => System.IO.Path.GetDirectoryName(Location) + "\\";

        public static string FileName => System.IO.Path.GetFileName(Location);

        public static Version Version => Current.GetName().Version;

        public static string Title => Current.GetAttribute<AssemblyTitleAttribute, string>(a => a.Title);

        public static string Product => Current.GetAttribute<AssemblyProductAttribute, string>(a => a.Product);

        public static string Description => Current.GetAttribute<AssemblyDescriptionAttribute, string>(a => a.Description);

        public static string Copyright => Current.GetAttribute<AssemblyCopyrightAttribute, string>(a => a.Copyright);

        public static string Company => Current.GetAttribute<AssemblyCompanyAttribute, string>(a => a.Company);

        public static string GUID => Current.GetAttribute<GuidAttribute, string>(a => a.Value);

        #region Extract
        public static System.IO.Stream ExtractStreamFromAssembly(string resourceName)
        {
            // resourceName must be the full manifest resource name; a missing resource is logged
            // and yields null.
            System.IO.Stream stream = Current.GetManifestResourceStream(resourceName);

            if (stream == null)
                Logger.LogMessage("[ERROR] Unable to find resource: " + resourceName);

            return stream;
        }

        public static void ExtractFileFromAssembly(string resourceName, string path)
        {
            IOHelper.MakeDir(System.IO.Path.GetDirectoryName(path), true);

            using (var stream = ExtractStreamFromAssembly(resourceName))
            using (var file = new System.IO.FileStream(path, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite))
                stream.CopyTo(file);
        }

        public static void ExtractFileFromAssemblyZip(string resourceName, string dir)
        {
            using (var stream = ExtractStreamFromAssembly(resourceName))
                IOHelper.ExtractZip(stream, dir);
        }
        #endregion
    }
}
