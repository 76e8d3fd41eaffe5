/*
 * Tests settings persistence and the shared memory layouts. A JSON round trip keeps values and
 * writes enums as names, and a missing file gives defaults or null. Key and theme names resolve
 * with fallbacks, and structs written through one mapping read back through another with the same
 * id. Mappings use fresh Guid ids so tests share no block.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Input;
using Xunit;

namespace WindowGrid.Tests
{
    public class SettingsTests
    {
        /// <summary>
        /// Each call gives a new path that does not exist yet.
        /// </summary>
        private static string TempFile() => Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".settings");

        [Fact]
        public void SettingsFileKeepsValuesAndNames()
        {
            string file = TempFile();
            var settings = new Settings();
            settings.Grid.GridX = 10;
            settings.Grid.GridY = 4;
            // Themes[0] is the theme that Theme returns here, since no other theme is named.
            settings.Grid.Themes[0].ColorLineString = "#80FF0000";
            settings.Input.Add(new InputSettings { Key = KeyCode.KEY_SPACE, Modifier = ModifierKeys.Control | ModifierKeys.Shift, Command = Commands.Move });

            Assert.True(IOHelper.ToJSONFile(file, settings));
            Assert.True(IOHelper.FromJSONFile(file, out Settings read, true));

            Assert.Equal(10, read.Grid.GridX);
            Assert.Equal(4, read.Grid.GridY);
            Assert.Equal("#80FF0000", read.Grid.Theme.ColorLineString);
            // Index 4: the defaults hold four bindings, so the one added above follows them.
            var input = read.Input[4];
            Assert.Equal(KeyCode.KEY_SPACE, input.Key);
            Assert.Equal(ModifierKeys.Control | ModifierKeys.Shift, input.Modifier);
            Assert.Equal(Commands.Move, input.Command);

            string text = File.ReadAllText(file);
            // Enums are stored by name, and combined flags are stored as "Control, Shift".
            Assert.Contains("\"Key\":\"KEY_SPACE\",\"Modifier\":\"Control, Shift\",\"Command\":\"Move\"", text);
            // The color property is stored under the name ColorLine, not ColorLineString.
            Assert.Contains("\"ColorLine\":\"#80FF0000\"", text);
            File.Delete(file);
        }

        [Fact]
        public void MissingFileGivesDefaultsOrNull()
        {
            Assert.False(IOHelper.FromJSONFile(TempFile(), out Settings settings, true));
            // The defaults that new Settings() gives: 12 columns and four bindings.
            Assert.Equal(12, settings.Grid.GridX);
            Assert.Equal(4, settings.Input.Count);

            Assert.False(IOHelper.FromJSONFile(TempFile(), out settings, false));
            Assert.Null(settings);
        }

        [Fact]
        public void UnknownKeyNameLeavesKey()
        {
            var input = new InputSettings { Key = KeyCode.KEY_LCONTROL };
            // An unknown name is ignored, and the key keeps its earlier value.
            input.InputString = "KEY_NONE_SUCH";
            Assert.Equal(KeyCode.KEY_LCONTROL, input.Key);
        }

        [Fact]
        public void ThemeMatchesNameIgnoringCaseOrFallsBack()
        {
            // "DARK" matches "Dark" ignoring case; once the name matches no theme, Theme falls
            // back to the one named "default".
            var grid = new GridSettings { ThemeName = "DARK" };
            grid.Themes.Add(new GridTheme { Name = "Dark", ColorLineString = "#FF101010" });
            Assert.Equal("#FF101010", grid.Theme.ColorLineString);

            grid.ThemeName = "gone";
            Assert.Equal("default", grid.Theme.Name);
        }

        /// <summary>
        /// Two sequential bindings, 16 bytes, laid out like the first two slots of the input block.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct TwoInputs
        {
            public InputMemory First;
            public InputMemory Second;
        }

        [Fact]
        public void MemoryMapIsReadThroughSecondBlock()
        {
            string id = Guid.NewGuid().ToString();
            // Two mappings with the same id see the same memory, so the reader gets what the
            // writer wrote.
            using (var writer = new MemoryMap<SettingsMemory>(id))
            using (var reader = new MemoryMap<SettingsMemory>(id))
            {
                writer.Data.GridX = 12;
                writer.Data.GridY = 6;
                writer.Data.InputSize = 4;
                writer.Data.GridWindow = 0x1234;
                writer.Write();

                var read = new SettingsMemory();
                reader.Read(ref read);
                // Struct equality compares all four fields.
                Assert.Equal(writer.Data, read);
            }
        }

        [Fact]
        public void InputBindingGoesToItsSlot()
        {
            var input = new Settings().Input;
            // By default binding 0 is Space with Resize and binding 1 is left Control with Move;
            // only binding 1's modifier changes here.
            input[1].Modifier = ModifierKeys.Alt;
            using (var memory = new Memory(Guid.NewGuid().ToString(), 64))
            {
                for (int i = 0; i < 2; ++i)
                {
                    input[i].Memory(out InputMemory m);
                    // Element i is written at i times the 8 bytes of InputMemory, so binding 1
                    // starts at byte 8.
                    memory.WriteArrayElement(i, ref m);
                }

                var read = new TwoInputs();
                // Reads the first 16 bytes back as two bindings.
                memory.Read(ref read);
                Assert.Equal((int)KeyCode.KEY_SPACE, read.First.Input);
                Assert.Equal((short)Commands.Resize, read.First.Command);
                Assert.Equal((int)KeyCode.KEY_LCONTROL, read.Second.Input);
                Assert.Equal((short)ModifierKeys.Alt, read.Second.Modifier);
                Assert.Equal((short)Commands.Move, read.Second.Command);
            }
        }
    }
}
