namespace BXFSDK.SOAP
{
    /// <summary>
    /// Content ids as the SOAP interface carries them.
    /// </summary>
    public class _text
    {
        public string Value;
    }

    public class _BxfAlternateContentId
    {
        public _text alternateContentId;
        public string alternateOrigin;
    }

    public class _BxfContentId
    {
        public string contentId;
        public string origin;
        public _BxfAlternateContentId[] AlternateContentIds;
    }

    /// <summary>
    /// An ISCI code in place of a "urn:uuid:" content id.
    /// </summary>
    public class _BxfIsciContentId : _BxfContentId
    {
    }
}

namespace BXFSDK
{
    /// <summary>
    /// A schedule received through the SOAP interface, whose id is numeric text.
    /// </summary>
    public class SOAPSchedule : SDKSchedule
    {
        public SOAPSchedule(string scheduleId, byte scheduleType, string scheduleName, string dayPattern, SDKDate scheduleStart, SDKDate scheduleEnd)
            : base(int.Parse(scheduleId), scheduleType, scheduleName, dayPattern, scheduleStart, scheduleEnd)
        {
        }
    }
}
