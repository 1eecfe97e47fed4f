namespace BXFSDK
{
    /// <summary>
    /// A program with a version number and the name of the source it came from.
    /// </summary>
    public class SDKProgram
    {
        public int Version;
        public string SourceName = string.Empty;

        public SDKProgram(int version)
        {
            Version = version;
        }

        public void IncrementVersion()
        {
            Version++;
        }
    }

    /// <summary>
    /// A program received through the SOAP interface, keyed by its content id.
    /// </summary>
    public class SOAPProgram : SDKProgram
    {
        public SOAPProgram(SOAP._BxfContentId contentId, int version)
            : base(version)
        {
        }
    }
}
