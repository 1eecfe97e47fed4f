/*
 * Plain data types that XmlSerializer maps to and from elements in the ATSC PMCP 3.1 namespace,
 * placed in the same .NET namespace as the BXF types but kept apart from them in XML by their
 * namespace URI. Only TextType carries data, as a language attribute plus text content. The other
 * classes declare no members, so the serializer reads and writes them as bare elements with no
 * attributes or children of their own. Each enum has a single member, so exactly one text value
 * round-trips for it.
 */
using System;
using System.Xml.Serialization;

namespace BXFSDK.BXF
{
    /// <summary>
    /// Language-tagged text, the PMCP counterpart of BxfText, which uses the same field names but a
    /// different namespace.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.atsc.org/XMLSchemas/pmcp/2007/3.1")]
    public class TextType
    {
        /// <summary>
        /// Written as an attribute named exactly "lang", so the field's lower-case name is also its
        /// XML name. A null value omits the attribute.
        /// </summary>
        [XmlAttribute]
        public string lang;
        /// <summary>
        /// Holds the element's character content. A null value writes an empty element.
        /// </summary>
        [XmlText]
        public string Value;
    }

    /// <summary>
    /// With no fields, anything inside this element is not mapped when read, and writing produces
    /// an empty element. The same holds for every empty class below.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.atsc.org/XMLSchemas/pmcp/2007/3.1")]
    public class ConditionalAccessType { }

    [Serializable]
    [XmlType(Namespace = "http://www.atsc.org/XMLSchemas/pmcp/2007/3.1")]
    public class CarouselIdentifierType { }

    [Serializable]
    [XmlType(Namespace = "http://www.atsc.org/XMLSchemas/pmcp/2007/3.1")]
    public class ApplicationSignalingType { }

    [Serializable]
    [XmlType(Namespace = "http://www.atsc.org/XMLSchemas/pmcp/2007/3.1")]
    public class DataBroadcastIdType { }

    [Serializable]
    [XmlType(Namespace = "http://www.atsc.org/XMLSchemas/pmcp/2007/3.1")]
    public class StreamIdentifierType { }

    [Serializable]
    [XmlType(Namespace = "http://www.atsc.org/XMLSchemas/pmcp/2007/3.1")]
    public class AssociationTagType { }

    [Serializable]
    [XmlType(Namespace = "http://www.atsc.org/XMLSchemas/pmcp/2007/3.1")]
    public class PrivateInformationType { }

    [Serializable]
    [XmlType(Namespace = "http://www.atsc.org/XMLSchemas/pmcp/2007/3.1")]
    public class DescriptorType { }

    [Serializable]
    [XmlType(Namespace = "http://www.atsc.org/XMLSchemas/pmcp/2007/3.1")]
    public class ParentalRatingType { }

    [Serializable]
    [XmlType(Namespace = "http://www.atsc.org/XMLSchemas/pmcp/2007/3.1")]
    public class AudiosType { }

    [Serializable]
    [XmlType(Namespace = "http://www.atsc.org/XMLSchemas/pmcp/2007/3.1")]
    public class CaptionsType { }

    [Serializable]
    [XmlType(Namespace = "http://www.atsc.org/XMLSchemas/pmcp/2007/3.1")]
    public class RedistributionControlType { }

    [Serializable]
    [XmlType(Namespace = "http://www.atsc.org/XMLSchemas/pmcp/2007/3.1")]
    public class TimeShiftedServiceType { }

    [Serializable]
    [XmlType(Namespace = "http://www.atsc.org/XMLSchemas/pmcp/2007/3.1")]
    public class DeferredAssociationTagsType { }

    [Serializable]
    [XmlType(Namespace = "http://www.atsc.org/XMLSchemas/pmcp/2007/3.1")]
    public class PrivatePmcpInformationType { }

    [Serializable]
    [XmlType(Namespace = "http://www.atsc.org/XMLSchemas/pmcp/2007/3.1")]
    public class TransportStreamType { }

    [Serializable]
    [XmlType(Namespace = "http://www.atsc.org/XMLSchemas/pmcp/2007/3.1")]
    public class ShowType { }

    [Serializable]
    [XmlType(Namespace = "http://www.atsc.org/XMLSchemas/pmcp/2007/3.1")]
    public class PsipEventType { }

    [Serializable]
    [XmlType(Namespace = "http://www.atsc.org/XMLSchemas/pmcp/2007/3.1")]
    public class PsipDataEventType { }

    [Serializable]
    [XmlType(Namespace = "http://www.atsc.org/XMLSchemas/pmcp/2007/3.1")]
    public class TimeParametersType { }

    [Serializable]
    [XmlType(Namespace = "http://www.atsc.org/XMLSchemas/pmcp/2007/3.1")]
    public class RatingsType { }

    [Serializable]
    [XmlType(Namespace = "http://www.atsc.org/XMLSchemas/pmcp/2007/3.1")]
    public class ContentIdType { }

    [Serializable]
    [XmlType(Namespace = "http://www.atsc.org/XMLSchemas/pmcp/2007/3.1")]
    public class DirectoryType { }

    [Serializable]
    [XmlType(Namespace = "http://www.atsc.org/XMLSchemas/pmcp/2007/3.1")]
    public class FileType { }

    [Serializable]
    [XmlType(Namespace = "http://www.atsc.org/XMLSchemas/pmcp/2007/3.1")]
    public class StreamType { }

    [Serializable]
    [XmlType(Namespace = "http://www.atsc.org/XMLSchemas/pmcp/2007/3.1")]
    public class StreamEventType { }

    [Serializable]
    [XmlType(Namespace = "http://www.atsc.org/XMLSchemas/pmcp/2007/3.1")]
    public class BindingsType { }

    /// <summary>
    /// The member name is the serialized text, so only "information", with matching case,
    /// deserializes. XmlSerializer throws InvalidOperationException on any other value. Each
    /// single-member enum below follows the same rule with its own value.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.atsc.org/XMLSchemas/pmcp/2007/3.1")]
    public enum messageType { information }

    [Serializable]
    [XmlType(Namespace = "http://www.atsc.org/XMLSchemas/pmcp/2007/3.1")]
    public enum statusType { ok }

    [Serializable]
    [XmlType(Namespace = "http://www.atsc.org/XMLSchemas/pmcp/2007/3.1")]
    public enum channelStatusType { active }

    [Serializable]
    [XmlType(Namespace = "http://www.atsc.org/XMLSchemas/pmcp/2007/3.1")]
    public enum serviceType { digitalTelevision }

    [Serializable]
    [XmlType(Namespace = "http://www.atsc.org/XMLSchemas/pmcp/2007/3.1")]
    public enum controlCodeType { autostart }

    [Serializable]
    [XmlType(Namespace = "http://www.atsc.org/XMLSchemas/pmcp/2007/3.1")]
    public enum applicationTypeType { acapJ }

    [Serializable]
    [XmlType(Namespace = "http://www.atsc.org/XMLSchemas/pmcp/2007/3.1")]
    public enum iconFlagsType { none }

    [Serializable]
    [XmlType(Namespace = "http://www.atsc.org/XMLSchemas/pmcp/2007/3.1")]
    public enum transparencyLabelType { none }
}
