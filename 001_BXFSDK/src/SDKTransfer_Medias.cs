namespace BXFSDK
{
    /// <summary>
    /// Media details are carried as serialized XML text. An empty string means the element is
    /// absent.
    /// </summary>
    public class SDKTransferMedia_BaseBand
    {
        public string xmlAudio = string.Empty; //Serialized XML
        public string xmlVideo = string.Empty; //Serialized XML
        public string xmlCaption = string.Empty; //Serialized XML
    }
    public class SDKTransferMedia_PrecompressedTS
    {
        public string xmlTSAudio = string.Empty; //Serialized XML
        public string xmlTSVideo = string.Empty; //Serialized XML
        public string xmlTSData = string.Empty; //Serialized XML
    }
    public class SDKTransferMedia_Location
    {
        /// <summary>
        /// xmlSOM and xmlDuration start as null, unlike xmlLocation.
        /// </summary>
        public string xmlSOM; //Serialized XML
        public string xmlDuration; // Serialized XML
        public string xmlLocation = string.Empty; //Serialized XML
    }

}
