/*
 * Test fixture that builds a traffic box and an automation box, each with an agent, an HTTP POST
 * adapter and a validator. Each box sends to the other's URL and listens on its own. The
 * constructor wires the boxes in a fixed order: configs and cubes first, then agent settings and
 * partner exchange, and Activate last. Dispose terminates both boxes. Static helpers give each
 * test fresh ports, XML configs, BXF message text, SDK events and timed waits for asynchronous
 * arrivals.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

// The loggers and SDKExceptionHandler are process-wide singletons.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BXFSDK.Tests
{
    /// <summary>
    /// A traffic box and an automation box built by SDKBox from XML-text configs, as the demo
    /// program joins them, talking HTTP on 127.0.0.1 ports of their own.
    /// </summary>
    public sealed class Boxes : IDisposable
    {
        /// <summary>
        /// Shared by every Url call. Interlocked.Increment hands out 18201, 18202 and so on, so no
        /// two URLs in one process reuse a port.
        /// </summary>
        private static int lastPort = 18200;

        public readonly TrafficAgent Traffic = new TrafficAgent();
        public readonly AutomationAgent Automation = new AutomationAgent();
        public readonly string TrafficUrl;
        public readonly string AutomationUrl;
        private readonly SDKBox trafficBox;
        private readonly SDKBox automationBox;

        public Boxes()
        {
            TrafficUrl = Url("traffic");
            AutomationUrl = Url("automation");
            // Traffic sends to AutomationUrl and listens on TrafficUrl. Automation gets the mirror
            // image, which is why both URLs must exist before either box is built.
            trafficBox = Build(Traffic, Config("Traffic", "Automation", AutomationUrl, TrafficUrl));
            automationBox = Build(Automation, Config("Automation", "Traffic", TrafficUrl, AutomationUrl));
            // Only the automation side replies on its own, so tests drive the traffic side's
            // responses themselves.
            Traffic.AutoReply = false;
            Automation.AutoReply = true;
            // Each agent learns the other's details before activation.
            Traffic.GatherPartnerInfo(Automation);
            Automation.GatherPartnerInfo(Traffic);
            trafficBox.Activate();
            automationBox.Activate();
        }

        public static string Url(string path)
        {
            // For example, the first fixture gets ports 18201 and 18202.
            return string.Format("http://127.0.0.1:{0}/{1}", Interlocked.Increment(ref lastPort), path);
        }

        public static string Config(string origin, string destination, string send, string listen)
        {
            // Each call embeds a new Guid in originId, so the two boxes, and boxes from different
            // tests, never share an origin id.
            return "<Cubes>" +
                $"<Agent userName='tester' origin='{origin}' originType='{origin}System' originId='urn:uuid:{Guid.NewGuid()}' destination='{destination}' destinationType='{destination}System' />" +
                $"<HttpPostAdapter send='{send}' listen='{listen}' />" +
                "<XsdValidator bxf='Schema/BxfMessage.xsd' />" +
                "</Cubes>";
        }

        /// <summary>
        /// The names passed to AddCube must match the element names that Config writes.
        /// </summary>
        private static SDKBox Build(BaseAgent agent, string config)
        {
            SDKBox box = new SDKBox(config);
            box.AddCube(agent, "Agent");
            box.AddCube(new TransportAdapter_HttpPost(), "HttpPostAdapter");
            box.AddCube(new BXFValidator(), "XsdValidator");
            return box;
        }

        /// <summary>
        /// Terminates traffic first, then automation.
        /// </summary>
        public void Dispose()
        {
            trafficBox.Terminate();
            automationBox.Terminate();
        }

        public static TaskCompletionSource<T> Expect<T>()
        {
            // RunContinuationsAsynchronously stops SetResult, called on a listener thread, from
            // running the waiting test's continuation inline on that thread.
            return new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
        }

        public static T Wait<T>(TaskCompletionSource<T> arrived)
        {
            // Fails the test after 10 seconds instead of hanging. Once Wait returns true, reading
            // Result does not block.
            Assert.True(arrived.Task.Wait(TimeSpan.FromSeconds(10)), "nothing arrived within 10 s");
            return arrived.Task.Result;
        }

        public static HttpResponseMessage Post(string url, string body)
        {
            using (HttpClient client = new HttpClient())
            {
                // Blocks on Result so tests stay synchronous. The client is disposed after the
                // response returns.
                return client.PostAsync(url, new StringContent(body)).Result;
            }
        }

        public static SDKEvent Event(SDKEventType type, DateTime start, string timecode)
        {
            SDKEvent e = new SDKEvent();
            e.Data = new SDKEventData();
            e.Data.EventId = Guid.NewGuid();
            e.Data.EventType = type;
            e.Data.StartDateTime = start;
            e.Data.Timecode = SDKTimecode.Parse(timecode);
            return e;
        }

        public static string Message(string messageType, string id, string content)
        {
            // The fixed id, dateTime and origin attributes let tests build variants with string
            // Replace. The messageType and content are inserted without escaping.
            return "<?xml version='1.0' encoding='UTF-8'?>" +
                $"<BxfMessage xmlns='http://smpte-ra.org/schemas/2021/2008/BXF' id='{id}' dateTime='2026-12-15T06:00:00' messageType='{messageType}' origin='Traffic'>" +
                content + "</BxfMessage>";
        }
    }
}
