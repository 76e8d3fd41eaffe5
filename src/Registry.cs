/*
 * Reads, writes and deletes registry values and keys given as full paths that begin with a hive
 * name, and switches one value between an on and an off setting. Each path is split into a root
 * key and a subpath, and only two hives are recognised. Every public helper catches exceptions,
 * logs them and returns false or the default value. RegistryToggler caches whether the value
 * equals its on setting and re-reads the registry after each write.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;

namespace WindowGrid
{
    internal static class RegistryHelper
    {
        /// <summary>
        /// Hive names other than these two give a null root, which the helpers treat as a missing
        /// key.
        /// </summary>
        private static readonly Dictionary<string, RegistryKey> s_Lookup = new Dictionary<string, RegistryKey>{
            { "HKEY_CURRENT_USER", Registry.CurrentUser },
            { "HKEY_LOCAL_MACHINE", Registry.LocalMachine },
        };

        public const string RUN_LOCATION = @"HKEY_CURRENT_USER\Software\Microsoft\Windows\CurrentVersion\Run";
        public const string SHAKE_LOCATION = @"HKEY_CURRENT_USER\Software\Policies\Microsoft\Windows\Explorer";

        /// <summary>
        /// Splits at the first backslash: for RUN_LOCATION the root is Registry.CurrentUser and
        /// keyName becomes Software\Microsoft\Windows\CurrentVersion\Run. An unknown hive leaves
        /// keyName unchanged; a path without a backslash makes Substring throw, which the public
        /// callers catch.
        /// </summary>
        private static RegistryKey GetRoot(ref string keyName)
        {
            int idx = keyName.IndexOf('\\');
            string name = keyName.Substring(0, idx);
            RegistryKey root = null;
            if (s_Lookup.TryGetValue(name, out root))
            {
                keyName = keyName.Substring(idx + 1);
            }
            return root;
        }
        /// <summary>
        /// Without create it opens the subkey for writing and returns null when it is missing; with
        /// create it opens or creates it. The caller disposes the key.
        /// </summary>
        private static RegistryKey GetKey(string keyName, bool create = false)
        {
            var root = GetRoot(ref keyName);
            if (root != null)
            {
                return create ? root.CreateSubKey(keyName) : root.OpenSubKey(keyName, true);
            }
            return null;
        }

        public static bool DeleteKey(string keyName)
        {
            try
            {
                var root = GetRoot(ref keyName);
                if (root != null)
                {
                    // With false a missing subkey is not an error; an unknown hive returns true
                    // without deleting anything.
                    root.DeleteSubKey(keyName, false);
                }
                return true;
            }
            catch (Exception ex)
            {
                Logger.Log(ex, "DeleteKey: " + keyName);
                return false;
            }
        }
        /// <summary>
        /// Returns true when the key or the value does not exist, so deleting twice also succeeds.
        /// </summary>
        public static bool DeleteValue(string keyName, string valueName)
        {
            try
            {
                using (var key = GetKey(keyName))
                {
                    if (key != null)
                    {
                        key.DeleteValue(valueName, false);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                Logger.Log(ex, "DeleteValue: " + keyName + " - " + valueName);
                return false;
            }
        }
        /// <summary>
        /// A missing key is created first; an unknown hive or a failed write gives false.
        /// RegistryValueKind.None lets RegistryKey infer the kind from the type of value, e.g. a
        /// string becomes a string value.
        /// </summary>
        public static bool SetValue(string keyName, string valueName, object value, RegistryValueKind type = RegistryValueKind.None)
        {
            try
            {
                using (var key = GetKey(keyName, true))
                {
                    if (key == null)
                    {
                        return false;
                    }

                    //Name and push the value to the registry
                    if (type == RegistryValueKind.None)
                    {
                        key.SetValue(valueName, value);
                    }
                    else
                    {
                        key.SetValue(valueName, value, type);
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex, "SetValue: " + keyName + " - " + valueName + " = " + value);
                return false;
            }
        }
        /// <summary>
        /// Gives defaultValue when the key or value is missing or reading throws.
        /// </summary>
        public static object GetValue(string keyName, string valueName, object defaultValue = null)
        {
            try
            {
                //Try and retrieve the value
                using (var key = GetKey(keyName))
                    return key == null ? defaultValue : key.GetValue(valueName, defaultValue);
            }
            catch (Exception ex)
            {
                Logger.Log(ex, "GetValue: " + keyName + " - " + valueName);
                return defaultValue;
            }
        }
        /// <summary>
        /// The as cast yields null, not defaultValue, when the stored value has another type, e.g.
        /// a DWORD read as string.
        /// </summary>
        public static T GetValue<T>(string keyName, string valueName, T defaultValue = null) where T : class
        {
            try
            {
                //Try and retrieve the value
                using (var key = GetKey(keyName))
                    return key == null ? defaultValue : key.GetValue(valueName, defaultValue) as T;
            }
            catch (Exception ex)
            {
                Logger.Log(ex, "GetValue<T>: " + keyName + " - " + valueName);
                return defaultValue;
            }
        }
    }
    internal class RegistryToggler
    {
        private string m_KeyName;
        private string m_ValueName;

        private object m_EnabledValue;
        private object m_DisabledValue;
        private RegistryValueKind m_Type;

        private bool m_Enabled;

        /// <summary>
        /// enabled must not be null, since IsEnabled calls Equals on it. A string enabled value is
        /// written as a registry string and anything else as a DWORD, e.g. 1 becomes DWORD 1; a
        /// null disabled value means disabling deletes the value.
        /// </summary>
        public RegistryToggler(string keyName, string valueName, object enabled, object disabled = null)
        {
            m_KeyName = keyName;
            m_ValueName = valueName;

            m_EnabledValue = enabled;
            m_DisabledValue = disabled;

            m_Type = (enabled is string) ? RegistryValueKind.String : RegistryValueKind.DWord;

            m_Enabled = IsEnabled();
        }
        /// <summary>
        /// A missing value reads as the disabled value; boxed numbers compare by value, so int 1
        /// matches a stored DWORD 1.
        /// </summary>
        protected bool IsEnabled()
        {
            var value = RegistryHelper.GetValue(m_KeyName, m_ValueName, m_DisabledValue);
            return m_EnabledValue.Equals(value);
        }
        public bool Enabled
        {
            get { return m_Enabled; }
            set
            {
                // Nothing is written when value matches the cached state, and that state is
                // refreshed only after a write, so edits made elsewhere go unseen until then.
                if (m_Enabled != value)
                {
                    if (value)
                    {
                        //Set to new value
                        RegistryHelper.SetValue(m_KeyName, m_ValueName, m_EnabledValue, m_Type);
                    }
                    else if (m_DisabledValue == null)
                    {
                        //Delete value
                        RegistryHelper.DeleteValue(m_KeyName, m_ValueName);
                    }
                    else
                    {
                        //Set to disabled value
                        RegistryHelper.SetValue(m_KeyName, m_ValueName, m_DisabledValue, m_Type);
                    }

                    //Refresh value
                    m_Enabled = IsEnabled();
                }
            }
        }
    }
}
