/*
 * Checks that Logger writes only between Initialize and Uninitialize, puts a timestamp before
 * messages, and formats only when given arguments.
 */
using System;
using System.IO;
using Xunit;

namespace WindowGrid.Tests
{
    public class LoggerTests
    {
        [Fact]
        public void WritesPrefixedAndPlainLinesOnlyWhileOpen()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".log");
            // Logged before Initialize and so dropped; together with "after", this is why the file
            // holds exactly three lines.
            Logger.LogMessage("before");

            Logger.Initialize(file);
            Logger.LogMessage("plain {braces}");
            // string.Format writes true as "True".
            Logger.LogMessage("{0} -> {1}", "key", true);
            Logger.LogNoPrefix("----");
            Logger.Uninitialize();
            Logger.LogMessage("after");

            string[] lines = File.ReadAllLines(file);
            Assert.Equal(3, lines.Length);
            Assert.Matches(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d\.\d{3} plain \{braces\}$", lines[0]);
            Assert.EndsWith(" key -> True", lines[1]);
            // LogNoPrefix writes the line exactly as given.
            Assert.Equal("----", lines[2]);
            File.Delete(file);
        }
    }
}
