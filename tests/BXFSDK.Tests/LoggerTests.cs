/*
 * Checks the message logger and the error logger, which are singletons that an SDKBox configures
 * from XML. Configure names each singleton as a cube in the XML, then activates the box so the
 * attributes take effect. Because the loggers are shared across tests, a test that reconfigures
 * them or changes MaxFileSize changes them for everything that runs later. Files are written under
 * a Log folder relative to the current directory.
 */
using System;
using System.IO;
using Xunit;

namespace BXFSDK.Tests
{
    public class LoggerTests
    {
        /// <summary>
        /// The element names in the XML must match the names given to AddCube for the attributes to
        /// reach the right logger.
        /// </summary>
        private static SDKBox Configure(string cubes)
        {
            SDKBox box = new SDKBox("<Cubes>" + cubes + "</Cubes>");
            box.AddCube(ErrorLogger.Instance, "ErrorLogger");
            box.AddCube(BxfMessageLogger.Instance, "BXFLogger");
            box.Activate();
            return box;
        }

        private static BXF.BxfMessage Heartbeat()
        {
            BXF.BxfMessage message = new BXF.BxfMessage();
            message.id = "urn:uuid:" + Guid.NewGuid();
            message.dateTime = DateTime.Now;
            message.messageType = BXF.MessageType.Heartbeat;
            return message;
        }

        /// <summary>
        /// Messages are logged into a folder named after today's date. Each file name ends in _
        /// followed by the upper-case id without its urn:uuid: prefix. A missing folder gives an
        /// empty result.
        /// </summary>
        private static string[] Logged(BXF.BxfMessage message)
        {
            string day = DateTime.Now.ToString("yyyy-MM-dd");
            string folder = Path.Combine("Log", "BxfMessages", day);
            string id = message.id.Substring("urn:uuid:".Length).ToUpper();
            return Directory.Exists(folder) ? Directory.GetFiles(folder, "*_" + id + ".xml") : new string[0];
        }

        [Fact]
        public void MessageLoggerWritesMessagesAndIndexAsConfiguredExpiresAndRotates()
        {
            // Only outgoing messages are logged, and folders older than two days are removed.
            Configure("<ErrorLogger /><BXFLogger incoming='false' outcoming='true' expireDays='2' />");
            string expired = Path.Combine("Log", "BxfMessages", "2000-01-01");
            // A folder dated long ago exists before the first write, and that write deletes it.
            Directory.CreateDirectory(expired);

            BXF.BxfMessage outgoing = Heartbeat();
            BxfMessageLogger.Instance.Log(outgoing, true);
            string[] files = Logged(outgoing);
            Assert.Single(files);
            // Outgoing files start with out_, and the index file bxfmsg.log records the file name.
            Assert.StartsWith("out_", Path.GetFileName(files[0]));
            Assert.Contains(outgoing.id, File.ReadAllText(files[0]));
            Assert.Contains(Path.GetFileName(files[0]), File.ReadAllText("Log/bxfmsg.log"));
            Assert.False(Directory.Exists(expired));

            BXF.BxfMessage incoming = Heartbeat();
            BxfMessageLogger.Instance.Log(incoming, false);
            // Incoming messages are not written while incoming is false.
            Assert.Empty(Logged(incoming));

            // Reconfiguring the shared logger reverses the directions, so the same incoming
            // message is now logged with an in_ prefix.
            Configure("<ErrorLogger /><BXFLogger incoming='true' outcoming='false' />");
            BxfMessageLogger.Instance.Log(incoming, false);
            Assert.StartsWith("in_", Path.GetFileName(Assert.Single(Logged(incoming))));

            // Past MaxFileSize the index is renamed with a time suffix and started anew.
            BxfMessageLogger.Instance.MaxFileSize = 0;
            try
            {
                for (int i = 0; i < 7; i++)
                    BxfMessageLogger.Instance.Log(Heartbeat(), false);
            }
            finally
            {
                // The size limit is restored even if logging throws, because the logger is shared
                // with other tests.
                BxfMessageLogger.Instance.MaxFileSize = 5000;
            }
            Assert.NotEmpty(Directory.GetFiles("Log", "bxfmsg.log.*"));
            Assert.True(File.Exists("Log/bxfmsg.log"));
        }

        [Fact]
        public void ErrorLoggerWritesEnabledLevelsAndExceptionsReachEveryBox()
        {
            // The second box has no cubes, yet it still receives exceptions, which shows that
            // handled exceptions reach every box.
            SDKBox first = Configure("<ErrorLogger debug='false' info='true' error='true' /><BXFLogger />");
            SDKBox second = new SDKBox("<Cubes />");
            var firstGot = Boxes.Expect<SDKException>();
            var secondGot = Boxes.Expect<SDKException>();
            string marker = Guid.NewGuid().ToString();
            // Exceptions of earlier tests' threads may still come in.
            first.OnException += e => { if (e.Message.EndsWith(marker)) firstGot.TrySetResult(e); };
            second.OnException += e => { if (e.Message.EndsWith(marker)) secondGot.TrySetResult(e); };

            ErrorLogger.Instance.Info("info " + marker);
            ErrorLogger.Instance.Debug("debug " + marker);
            // Constructing an SDKException is enough to write it to the error log. Only
            // NewException raises OnException, with the inner exception attached.
            new SDKException("exception " + marker);
            SDKExceptionHandler.Instance.NewException("handled " + marker, new InvalidOperationException("inner"));

            string log = File.ReadAllText("Log/errorlog.html");
            Assert.Contains("info " + marker, log);
            Assert.Contains("<div class='info'>INFO</div>", log);
            // Debug output is disabled in the configuration, so the debug line is missing from the
            // log.
            Assert.DoesNotContain("debug " + marker, log);
            Assert.Contains("exception " + marker, log);
            Assert.Contains("handled " + marker, log);
            foreach (SDKException e in new[] { Boxes.Wait(firstGot), Boxes.Wait(secondGot) })
            {
                Assert.Equal("handled " + marker, e.Message);
                Assert.IsType<InvalidOperationException>(e.InnerException);
            }
        }
    }
}
