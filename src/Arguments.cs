using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowGrid
{
    /// <summary>
    /// Command line switches, "/name" or "-name" with the case ignored, each with the value that
    /// follows it: "" when none does.
    /// </summary>
    public class Arguments
    {
        private readonly Dictionary<string, string> m_Switches = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public Arguments(string[] args)
        {
            string name = null;
            foreach (string arg in args)
            {
                if (arg.Length > 1 && (arg[0] == '/' || arg[0] == '-'))
                {
                    name = arg.Substring(1);
                    m_Switches[name] = "";
                }
                else if (name != null)
                {
                    m_Switches[name] = arg;
                    name = null;
                }
            }
        }

        public bool HasAny(params string[] names)
        {
            return names.Any(m_Switches.ContainsKey);
        }

        /// <summary>
        /// Null when the switch is absent.
        /// </summary>
        public string this[string name] => m_Switches.TryGetValue(name, out string value) ? value : null;
    }
}
