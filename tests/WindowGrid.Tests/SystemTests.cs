/*
 * Integration tests that run against the real current user's registry, a named shared memory block
 * and real child processes. Each test makes fresh GUID-based names so separate runs do not share
 * state.
 */
using System;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using Xunit;

namespace WindowGrid.Tests
{
    public class SystemTests
    {
        [Fact]
        public void FirstInstanceOwnsAndPublishesItsId()
        {
            string guid = Guid.NewGuid().ToString();
            var first = new SingleInstance(guid);
            // With no other holder of this GUID, the check succeeds.
            Assert.True(first.InstanceCheck(InstanceAction.KillOther));
            // Opening shared memory under the same GUID, sized for one int, shows the owner stored
            // its own process id there.
            using (var memory = new Memory(guid, sizeof(int)))
                Assert.Equal(Process.GetCurrentProcess().Id, memory.ReadInt());
            // Disposing releases ownership, so a second instance under the same GUID can pass the
            // check again.
            first.Dispose();

            using (var again = new SingleInstance(guid))
                Assert.True(again.InstanceCheck(InstanceAction.KillOther));
        }

        [Fact]
        public void TogglerWritesDwordAndDeletesIt()
        {
            string value = "NoWindowMinimizingShortcuts";
            var toggler = new RegistryToggler(RegistryHelper.SHAKE_LOCATION, value, 1);

            toggler.Enabled = true;
            using (var key = Registry.CurrentUser.OpenSubKey(@"Software\Policies\Microsoft\Windows\Explorer"))
            {
                Assert.Equal(1, key.GetValue(value));
                // The value must be stored as a DWORD, not as a string holding 1.
                Assert.Equal(RegistryValueKind.DWord, key.GetValueKind(value));
            }
            Assert.True(toggler.Enabled);

            toggler.Enabled = false;
            // Disabling deletes the value rather than writing 0, so reading it back gives null.
            Assert.Null(RegistryHelper.GetValue(RegistryHelper.SHAKE_LOCATION, value));
            Assert.False(toggler.Enabled);
        }

        [Fact]
        public void AutoStartIsEnabledOnlyForItsPath()
        {
            string name = "WindowGridTest" + Guid.NewGuid().ToString("N");
            Assert.False(AutoStarter.IsEnabled(name, @"C:\WindowGrid\WindowGrid.exe"));

            RegistryHelper.SetValue(RegistryHelper.RUN_LOCATION, name, @"C:\WindowGrid\WindowGrid.exe");
            Assert.True(AutoStarter.IsEnabled(name, @"C:\WindowGrid\WindowGrid.exe"));
            // The entry's name alone is not enough: IsEnabled is false when the stored path
            // differs.
            Assert.False(AutoStarter.IsEnabled(name, @"D:\Other\WindowGrid.exe"));
            RegistryHelper.DeleteValue(RegistryHelper.RUN_LOCATION, name);
        }

        [Fact]
        public void ProcessHandlerStopsItsProcess()
        {
            using (var handler = new ProcessHandler("sleep", "60", Path.GetTempPath(), "sleep"))
            {
                Assert.True(handler.Start());
                var watch = Stopwatch.StartNew();
                handler.Exiting(false);
                handler.Stop(true);
                // The 60-second sleep must be ended by the handler well before it would finish by
                // itself.
                Assert.True(watch.Elapsed < TimeSpan.FromSeconds(30));
            }

            using (var missing = new ProcessHandler("WindowGridNoSuchFile.exe", null, Path.GetTempPath(), "missing"))
                Assert.False(missing.Start());
        }

        [Fact]
        public void HiLoPointKeepsNegativeHalves()
        {
            Assert.Equal(new System.Windows.Point(2, 3), Helper.GetHiLoPoint(0x00030002));
            // The low word is X and the high word is Y, each read as signed 16-bit: 0xFFFB gives
            // -5 and 0xFFFE gives -2.
            Assert.Equal(new System.Windows.Point(-5, -2), Helper.GetHiLoPoint(0xFFFEFFFB));
        }
    }
}
