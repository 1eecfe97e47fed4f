/*
 * A flat, all-string copy of a BXF message header for SDK callers, plus a converter in both
 * directions. ToSDK renders dateTime and messageType as text. ToBXF parses them back, falling back
 * to the current time and to Information when parsing fails.
 */
using System;

using BXFSDK.BXF;

namespace BXFSDK
{
    public class SDKMessageHeader
    {
        public string id = string.Empty;
        public string dateTime = string.Empty;
        public string messageType = string.Empty;

        public string origin = string.Empty;
        public string originType = string.Empty;

        public string userName = string.Empty;

        public string destination = string.Empty;
        public string destinationId = string.Empty;
        public string destinationType = string.Empty;

        public string originId = string.Empty;
        public string originMessageId = string.Empty;

        public string status = string.Empty;
    }

    public class SDKMessageHeaderConverter
    {
        public SDKMessageHeader ToSDK(BxfMessage bxfMessage)
        {
            // dateTime uses the current culture's default format, so ToBXF can parse it back under
            // the same culture, but fractional seconds are dropped. messageType is the enum name,
            // which Enum.TryParse accepts.
            return new SDKMessageHeader
            {
                id = bxfMessage.id,
                dateTime = bxfMessage.dateTime.ToString(),
                messageType = bxfMessage.messageType.ToString(),
                origin = bxfMessage.origin,
                originId = bxfMessage.originId,
                originType = bxfMessage.originType,
                userName = bxfMessage.userName,
                destination = bxfMessage.destination,
                destinationId = bxfMessage.destinationId,
                destinationType = bxfMessage.destinationType,
                status = bxfMessage.status
            };
        }

        public BxfMessage ToBXF(SDKMessageHeader sdkHeader)
        {
            BxfMessage bxfMessage = new BxfMessage();

            bxfMessage.id = sdkHeader.id;
            // TryParse writes straight into the message's field, and on failure that field is
            // replaced with the local time.
            if (!DateTime.TryParse(sdkHeader.dateTime, out bxfMessage.dateTime))
            {
                bxfMessage.dateTime = DateTime.Now;
            }
            // Unknown or empty type names fall back to Information.
            if (!Enum.TryParse(sdkHeader.messageType, out bxfMessage.messageType))
            {
                bxfMessage.messageType = MessageType.Information;
            }
            bxfMessage.origin = sdkHeader.origin;
            bxfMessage.originId = sdkHeader.originId;
            bxfMessage.originType = sdkHeader.originType;

            bxfMessage.userName = sdkHeader.userName;

            bxfMessage.destination = sdkHeader.destination;
            bxfMessage.destinationId = sdkHeader.destinationId;
            bxfMessage.destinationType = sdkHeader.destinationType;

            bxfMessage.status = sdkHeader.status;

            return bxfMessage;
        }
    }

}
