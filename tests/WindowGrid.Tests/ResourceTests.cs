/*
 * Checks two resources embedded in the assembly that holds Settings: the zip extracts its three
 * files over existing ones, and the autostart task XML has an empty Command element.
 */
using System;
using System.IO;
using Xunit;

namespace WindowGrid.Tests
{
    public class ResourceTests
    {
        [Fact]
        public void HookZipExtractsOverwriting()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            // A stale file that the extraction must overwrite.
            File.WriteAllText(Path.Combine(dir, "WindowGrid64.dll"), "old");

            using (var stream = typeof(Settings).Assembly.GetManifestResourceStream("WindowGrid.References.zip"))
                Assert.True(IOHelper.ExtractZip(stream, dir));

            foreach (string file in new[] { "WindowGridOverlay.exe", "WindowGrid32.dll", "WindowGrid64.dll" })
                Assert.Equal((byte)'M', File.ReadAllBytes(Path.Combine(dir, file))[0]);
            // A null stream gives false without opening the archive.
            Assert.False(IOHelper.ExtractZip(null, dir));
            Directory.Delete(dir, true);
        }

        [Fact]
        public void AutostartTaskHasEmptyCommand()
        {
            using (var stream = typeof(Settings).Assembly.GetManifestResourceStream("WindowGrid.Autostart.xml"))
                Assert.Contains("<Command></Command>", IOHelper.ReadAll(stream));
        }
    }
}
