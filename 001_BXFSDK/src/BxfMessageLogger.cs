using BXFSDK.BXF;

namespace BXFSDK
{
    /// <summary>
    /// Singleton that writes each message to its own file and keeps an index in ./Log/bxfmsg.log.
    /// </summary>
    public class BxfMessageLogger : BaseMessageLogger
    {
        public static BxfMessageLogger Instance
        {
            get
            {
                return instance;
            }
        }

        private BxfMessageLogger()
        {
            // {0}-{2} form the date directory, {3} is in or out, {4}-{7} are hour, minute, second
            // and milliseconds, and {8} is the id.
            FileTemplate = "./Log/BxfMessages/{0}-{1}-{2}/{3}_{4}-{5}-{6}-{7}_{8}.xml";
            FileName = "./Log/bxfmsg.log";
            Title = "BXF Message log";
        }

        public void Log(BxfMessage bxfMessage, bool outgoing)
        {
            // "urn:uuid:X" is logged under the id "X".
            this.Log(bxfMessage.ToString(), ShortUID(bxfMessage.id), outgoing);
        }

        private static readonly BxfMessageLogger instance = new BxfMessageLogger();

    }
}
