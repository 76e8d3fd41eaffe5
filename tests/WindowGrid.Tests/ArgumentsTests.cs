/*
 * Tests switch parsing in Arguments: values taken from the following argument, case-insensitive
 * names, and "/" and "-" prefixes.
 */
using Xunit;

namespace WindowGrid.Tests
{
    public class ArgumentsTests
    {
        [Fact]
        public void InstallGivesPathAndSwitches()
        {
            var args = new Arguments(new[] { "/install", @"C:\Apps\WindowGrid", "/s", "/shortcut" });

            // The path follows "/install", so it becomes that switch's value; "/s" and "/shortcut"
            // are followed by switches and get "".
            Assert.Equal(@"C:\Apps\WindowGrid", args["install"]);
            Assert.True(args.HasAny("silent", "s"));
            Assert.True(args.HasAny("shortcut"));
            Assert.False(args.HasAny("onstartup"));
            Assert.Null(args["update"]);
            // A switch with nothing after it gives "" rather than null.
            Assert.Equal("", new Arguments(new[] { "/install" })["install"]);
        }

        [Fact]
        public void ShortAndLongSwitchesCountAlike()
        {
            Assert.True(new Arguments(new[] { "/update", "/f" }).HasAny("force", "f"));
            // "-Force" matches "force" because names are compared ignoring case.
            Assert.True(new Arguments(new[] { "/update", "-Force" }).HasAny("force", "f"));
        }
    }
}
