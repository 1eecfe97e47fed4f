/*
 * Runs the built demo program as a separate process and checks what it prints. The test first
 * walks up from the test output folder until it finds the solution file, then starts the demo from
 * its Debug output folder with standard input and output redirected. Closing standard input at
 * once makes the demo reach end of input and exit.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace BXFSDK.Tests
{
    public class DemoProgramTests
    {
        [Fact]
        public void DemoPostsThePlaylistToAutomationAndExitsAtEndOfInput()
        {
            string root = AppContext.BaseDirectory;
            // Each pass moves one folder up. Trailing slashes are trimmed first so that
            // GetDirectoryName returns the parent folder.
            while (!File.Exists(Path.Combine(root, "BXFSDK.slnx")))
                root = Path.GetDirectoryName(root.TrimEnd('/'));
            string output = Path.Combine(root, "002_bxfsdkdemo", "src", "bin", "Debug", "net10.0");

            ProcessStartInfo start = new ProcessStartInfo("dotnet", "bxfsdkdemo.dll");
            start.WorkingDirectory = output;
            start.RedirectStandardInput = true;
            start.RedirectStandardOutput = true;
            using (Process demo = Process.Start(start))
            {
                demo.StandardInput.Close();
                // All output is read before waiting for exit, so the demo cannot block on a full
                // output pipe. The wait then allows up to 60 s.
                string printed = demo.StandardOutput.ReadToEnd();
                Assert.True(demo.WaitForExit(60000));

                Assert.Equal(0, demo.ExitCode);
                // Splitting on the marker yields one more piece than it has occurrences, so this
                // checks that the marker appears exactly twice.
                Assert.Equal(2, printed.Split("..working").Length - 1);
                Assert.Contains("Send bxf message #1", printed);
                Assert.Contains("OnBxfXmlMessage - BXF: <?xml", printed);
                Assert.Contains("<ScheduleName>Morning playlist</ScheduleName>", printed);
                Assert.Contains("OnSchedule - Date:" + new DateTime(2026, 12, 15, 6, 0, 0).ToString(), printed);
                Assert.Contains("WOT HTTP" + Environment.NewLine + "   ...Ok", printed);
                Assert.DoesNotContain("EXCEPTION", printed);
                Assert.True(File.Exists(Path.Combine(output, "Log", "bxfmsg.log")));
            }
        }
    }
}
