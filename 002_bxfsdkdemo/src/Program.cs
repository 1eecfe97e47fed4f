/*
 * Runs a two-sided BXF exchange in one process: a traffic box and an automation box are each built
 * from their own XML config, filled with cubes, cross-linked, activated, and then the traffic
 * agent sends one playlist file read from disk. Each box gets its own agent and HTTP post adapter,
 * but the validator and both logger singletons are the same instances in both boxes. Events from
 * either side go to the static handlers below, which only write to the console. Main blocks on
 * Enter and terminates both boxes only after that.
 */
using System;
using System.Threading;
using System.IO;
using BXFSDK;

namespace bxf_sdk_demo
{
    class Program
    {
        static void Main(string[] args)
        {
            Thread.CurrentThread.Name = "Demo"; // Mainline thread is our demo, the use of re-entrant delegate calls from worker threads is illustrated

            #region Setup
            // Create BXF common cubes
            //
            BXFValidator validator = new BXFValidator();            

            // Create BXF side of Demo: Traffic System
            //
            SDKBox bxfBox = new SDKBox("DemoConfig/conf.traffic.xml");

            TrafficAgent agent = new TrafficAgent();

            TransportAdapter_HttpPost httpPostAdapter = new TransportAdapter_HttpPost();
            
            // Create BXF side of Demo: Automation System     
            SDKBox sciBox = new SDKBox("DemoConfig/conf.automation.xml");                    

            AutomationAgent sciAgent = new AutomationAgent();

            TransportAdapter_HttpPost httpPostAdapterSci = new TransportAdapter_HttpPost();
            
            // BXF Logger
            BxfMessageLogger bxfLogger = BxfMessageLogger.Instance;
            // ErrorLogger
            ErrorLogger errorLogger = ErrorLogger.Instance;

            // Both boxes report to the same handler, so the console line does not say which box
            // raised the exception.
            bxfBox.OnException += new cbException(OnException);
            sciBox.OnException += new cbException(OnException);

            // Add cubes to boxes
            bxfBox.AddCube(agent                    , "Agent");
            bxfBox.AddCube(httpPostAdapter          , "HttpPostAdapter");
            bxfBox.AddCube(validator                , "XsdValidator");
            bxfBox.AddCube(bxfLogger                , "BXFLogger");
            bxfBox.AddCube(errorLogger              , "ErrorLogger");

            sciBox.AddCube(sciAgent                 , "Agent");
            sciBox.AddCube(httpPostAdapterSci       , "HttpPostAdapter");
            // The same validator, message logger and error logger objects are passed to both
            // boxes, so only the agents and adapters are per box.
            sciBox.AddCube(validator                , "XsdValidator");
            sciBox.AddCube(bxfLogger                , "BXFLogger");
            sciBox.AddCube(errorLogger              , "ErrorLogger");

            // The two agents differ in AutoReply and in which events they subscribe to: traffic
            // listens for ACK, XML and AsRun, automation for Heartbeat, XML, Schedules and invalid
            // XML.
            agent.AutoReply = false;
            agent.OnACK         += new cbbxfHeaderOnly(OnACK);
            agent.OnBxfXmlMessage += new cbboxmlMessage(OnBxfXmlMessage);
            agent.OnAsRun       += new cbAsRun(OnAsRun);

            sciAgent.AutoReply = true;
            sciAgent.OnHeartbeat += new cbbxfHeaderOnly(OnHeartbeat);
            sciAgent.OnBxfXmlMessage += new cbboxmlMessage(OnBxfXmlMessage);
            sciAgent.OnSchedules += new cbSchedules(OnSchedules);
            sciAgent.OnInvalidBxfXmlMessage += new cbxmlMessage(OnInvalidBxfXmlMessage);

            // In a real scenario we would get this partner info from the configuration data
            // or during an exchange of the Machine Info Message
            // We do it manually for this demo
            //
            agent.GatherPartnerInfo(sciAgent);
            // The two agents are linked in both directions, and both calls happen before either
            // box is activated.
            sciAgent.GatherPartnerInfo(agent);
            
            // Activate both boxes
            //
            bxfBox.Activate();
            sciBox.Activate();

            #region Create BXF XML message to send
            // Each pass of the loop rereads the same file, so a count of 3 sends three identical
            // playlists with three separate disk reads.
            int messagesToSendCount = 1;

            for (int i = 1; i <= messagesToSendCount; i++)
            {
                Console.WriteLine("demo.cs::Main - Send bxf message #" + i.ToString() );
                // LoadXML is not wrapped in a try block, so a missing file ends Main here, before
                // either box is terminated.
                agent.SendBxfXmlMessage(LoadXML("bxf_2008WO_Playlist.xml"));
            }
            #endregion
            #endregion
            
            // give the threads some time to process ...
            Thread.Sleep(1000);

            Console.WriteLine();
            Console.WriteLine();
            Console.WriteLine("demo.cs::Main - Press <ENTER> to terminate application");
            Console.WriteLine();
            // ReadLine blocks the demo thread, so the boxes keep running until Enter is pressed.
            Console.ReadLine();
            // Ending test...shutdown the transport adapters
            
            #region Terminate            
            bxfBox.Terminate();
            sciBox.Terminate();
            #endregion
        }

        static void OnHeartbeat(SDKMessageHeader bxfHeader)
        {
            Console.WriteLine("demo.cs::OnHeartbeat - HEARTBEAT: for [{0}] ", bxfHeader.id);
        }

        static bool OnBxfXmlMessage(string xmlString)
        {
            Console.WriteLine("demo.cs::OnBxfXmlMessage - BXF: {0}", xmlString);

            return false;
        }

        static bool OnBxMessage(BXFSDK.BXF.BxfMessage bxfMessage)
        {
            Console.WriteLine("demo.cs::OnBxMessage - BXF: {0}", bxfMessage.ToString());

            return false;
        }

        static void OnInvalidBxfXmlMessage(string xmlMessage)
        {
            Console.WriteLine("demo.cs::OnInvalidBxfXmlMessage - INVALID: in [{0}] ", xmlMessage);
        }

        static void OnAsRun(SDKAsRunList AsRunList)
        {
            // The count is printed first, then one dot per event. An empty list prints only the
            // count, a blank line and the footer.
            Console.WriteLine("/// AsRun: " + AsRunList.Length.ToString());

            for (int i = 0; i < AsRunList.Length; i++)
            {
                SDKAsRunEvent asRun = AsRunList[i];
                Console.Write(".");
            }

            Console.WriteLine("");
            Console.WriteLine("Traffic BXF OnAsRun ///");
        }

        static void OnSchedules(SDKMessageHeader bxfHeader, SDKSchedule Schedule)
        {
            // Only the schedule start is printed; the header argument is not used.
            Console.WriteLine("demo.cs::OnSchedules - Automation BXF OnSchedule - Date:" + Schedule.ScheduleStart.ToString());
        }

        static void OnACK(SDKMessageHeader bxfHeader)
        {
            Console.WriteLine("demo.cs::OnACK - ACK: for [{0}] ", bxfHeader.id);
        }

        static void OnException(SDKException e)
        {
            Console.WriteLine("demo.cs::OnException - EXCEPTION: [{0}] ", e.ToString());
        }

        static string LoadXML(string file)
        {
            // The relative path is resolved against the current working directory, four levels up,
            // so the demo must be started from a folder at that depth.
            StreamReader r = new StreamReader(@"../../../../_resources_/examples/" + file);
            string Result = r.ReadToEnd();
            r.Close();
            return Result ;
        }
    }
}
