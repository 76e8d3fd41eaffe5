/*
 * Defines the data-contract classes that Settings is loaded and saved through: app flags, grid
 * size and look with named colour themes, and input bindings. Enums are stored by name through
 * string properties that parse on set. Colours stay strings until an extension converts them.
 * Field initializers give the defaults that a Settings built with new starts from.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Windows.Media.Effects;

namespace WindowGrid
{
    [DataContract]
    public class AppSettings
    {
        /// <summary>
        /// Members are written in ascending Order and, within one Order, alphabetically, so these
        /// numbers fix the layout of the saved text.
        /// </summary>
        [DataMember(Order = 0)]
        public bool Portable = true;

        [DataMember(Order = 0)]
        public bool SplashScreen = true;

        [DataMember(Order = 0)]
        public bool UpdateOnStart = true;

        [DataMember(Order = 0)]
        public bool UpdateSilent = true;
    }

    [DataContract]
    public class GridTheme
    {
        [DataMember(Order = 0)]
        public string Name = "default";

        /// <summary>
        /// Each colour is kept as a readable "#AARRGGBB" string, as Key and Modifier are kept as
        /// names; the Color getters of GridThemeColors convert them.
        /// </summary>
        [DataMember(Name = "ColorLine", Order = 1)]
        public string ColorLineString = "#FFFFFFFF";

        [DataMember(Name = "ColorStart", Order = 1)]
        public string ColorStartString = "#FF1E90FF";

        [DataMember(Name = "ColorEnd", Order = 1)]
        public string ColorEndString = "#FFFF8C00";

        /// <summary>
        /// Each read returns a new instance, so changes to one returned object never reach another.
        /// </summary>
        public static GridTheme Default => new GridTheme();
    }

    /// <summary>
    /// The theme's colours, kept off GridTheme: the serializer reads the signature of every method
    /// of a contract type, and so Settings loads and saves without PresentationCore.
    /// </summary>
    public static class GridThemeColors
    {
        extension(GridTheme theme)
        {
            public System.Windows.Media.Color ColorLine => ToColor(theme.ColorLineString);

            public System.Windows.Media.Color ColorStart => ToColor(theme.ColorStartString);

            public System.Windows.Media.Color ColorEnd => ToColor(theme.ColorEndString);
        }

        /// <summary>
        /// ConvertFromString parses strings such as "#FFFFFFFF" and throws on text it cannot parse;
        /// every read of a colour getter parses the string again.
        /// </summary>
        private static System.Windows.Media.Color ToColor(string color) => (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(color);
    }

    [DataContract]
    public class GridSettings
    {
        [DataMember(Order = 0)]
        public int GridX = 12;

        [DataMember(Order = 0)]
        public int GridY = 6;

        [DataMember(Order = 5)]
        public bool RadialGradient = true;

        [DataMember(Order = 5)]
        public float BlurRadius = 3;

        [DataMember(Order = 5)]
        public bool FillWindow = true;

        [DataMember(Order = 5)]
        public float Opacity = 0.75f;

        [DataMember(Order = 10)]
        public string ThemeName = "default";

        [DataMember(Order = 10)]
        public List<GridTheme> Themes = new List<GridTheme>
        {
            GridTheme.Default
        };

        /// <summary>
        /// Matches ThemeName without regard to case, so "Default" picks the theme named "default",
        /// and among duplicates the first match wins. With no match a new default theme comes back,
        /// one not held in Themes, so edits to it are not kept. Every theme needs a non-null Name,
        /// because Equals is called on it.
        /// </summary>
        public GridTheme Theme => Themes.FirstOrDefault(t => t.Name.Equals(ThemeName, StringComparison.OrdinalIgnoreCase)) ?? GridTheme.Default;
    }

    [DataContract]
    public class InputSettings
    {
        [DataMember(Name = "Key", EmitDefaultValue = false, Order = 0)]
        public string InputString
        {
            // A default Key yields null, and with EmitDefaultValue false the member is then left
            // out of the saved text; any other value is written by its enum name.
            get => Key == default(KeyCode) ? default(string) : Key.ToString();
            // Names that do not parse, null included, leave Key unchanged; Enum.TryParse also
            // accepts numbers and comma-separated flag lists.
            set { if (Enum.TryParse(value, out KeyCode e)) Key = e; }
        }

        public KeyCode Key { get; set; }

        [DataMember(Name = "Modifier", EmitDefaultValue = false, Order = 1)]
        public string ModifierString
        {
            // ModifierKeys is a flags enum, so a combination is written as a list such as "Alt,
            // Control", which the setter parses back.
            get => Modifier == default(System.Windows.Input.ModifierKeys) ? default(string) : Modifier.ToString();
            set { if (Enum.TryParse(value, out System.Windows.Input.ModifierKeys e)) Modifier = e; }
        }

        public System.Windows.Input.ModifierKeys Modifier { get; set; }

        [DataMember(Name = "Command", Order = 2)]
        public string CommandString
        {
            // Unlike Key and Modifier, Command has no default check and is always written.
            get => Command.ToString();
            set { if (Enum.TryParse(value, out Commands e)) Command = e; }
        }

        public Commands Command { get; set; }

        /// <summary>
        /// Packs the binding into an InputMemory, casting Key to int and narrowing Modifier and
        /// Command to short.
        /// </summary>
        public void Memory(out InputMemory input)
        {
            input.Input = (int) Key;
            input.Modifier = (short) Modifier;
            input.Command = (short) Command;
        }
    }

    [DataContract]
    public class Settings
    {
        [DataMember(Order = 0)]
        public AppSettings App = new AppSettings();

        [DataMember(Order = 0)]
        public GridSettings Grid = new GridSettings();

        /// <summary>
        /// Default bindings: space and the right mouse button resize, while left control and the
        /// middle mouse button move; none of them sets a modifier.
        /// </summary>
        [DataMember(Order = 0)]
        public List<InputSettings> Input = new List<InputSettings>
        {
            new InputSettings
            {
                Key = KeyCode.KEY_SPACE,
                Command = Commands.Resize
            },
            new InputSettings
            {
                Key = KeyCode.KEY_LCONTROL,
                Command = Commands.Move
            },
            new InputSettings
            {
                Key = KeyCode.MOUSE_RBUTTON,
                Command = Commands.Resize
            },
            new InputSettings
            {
                Key = KeyCode.MOUSE_MBUTTON,
                Command = Commands.Move
            }
        };
    }
}
