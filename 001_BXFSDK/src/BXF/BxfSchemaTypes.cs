using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace BXFSDK.BXF
{
    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.atsc.org/XMLSchemas/pmcp/2007/3.1")]
    public class ElementaryStreamType
    {
        [XmlElement("Name")]
        public TextType[] Name;
        [XmlElement("ConditionalAccess")]
        public ConditionalAccessType[] ConditionalAccess;
        public CarouselIdentifierType CarouselIdentifier;
        public ApplicationSignalingType ApplicationSignaling;
        public DataBroadcastIdType DataBroadcastId;
        public StreamIdentifierType StreamIdentifier;
        public AssociationTagType AssociationTag;
        [XmlElement("PmtPrivateInformation")]
        public PrivateInformationType[] PmtPrivateInformation;
        [XmlElement("PmtDescriptor")]
        public DescriptorType[] PmtDescriptor;
        [XmlAttribute]
        public ushort pid;
        [XmlAttribute]
        public byte type;
        [XmlIgnore]
        public bool typeSpecified;
        [XmlAttribute]
        public byte audioId;
        [XmlIgnore]
        public bool audioIdSpecified;
        [XmlAttribute]
        public actionType action;
        [XmlIgnore]
        public bool actionSpecified;
        [XmlAttribute]
        public string[] error;
    }

    [Serializable]
    [XmlInclude(typeof(Channel))]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.atsc.org/XMLSchemas/pmcp/2007/3.1")]
    public class ChannelType
    {
        [XmlElement("Name")]
        public TextType[] Name;
        [XmlElement("Description")]
        public TextType[] Description;
        [XmlElement("ElementaryStream")]
        public ElementaryStreamType[] ElementaryStream;
        [XmlElement("ParentalRating")]
        public ParentalRatingType[] ParentalRating;
        public AudiosType Audios;
        public CaptionsType Captions;
        public RedistributionControlType RedistributionControl;
        public TimeShiftedServiceType TimeShiftedService;
        [XmlElement("ConditionalAccess")]
        public ConditionalAccessType[] ConditionalAccess;
        [XmlElement("DeferredAssociationTags")]
        public DeferredAssociationTagsType[] DeferredAssociationTags;
        [XmlElement("PmtPrivateInformation")]
        public PrivateInformationType[] PmtPrivateInformation;
        [XmlElement("VctPrivateInformation")]
        public PrivateInformationType[] VctPrivateInformation;
        [XmlElement("PmtDescriptor")]
        public DescriptorType[] PmtDescriptor;
        [XmlElement("VctDescriptor")]
        public DescriptorType[] VctDescriptor;
        public PrivatePmcpInformationType PrivatePmcpInformation;
        [XmlAttribute]
        public string channelNumber;
        [XmlAttribute]
        public ushort tsid;
        [XmlIgnore]
        public bool tsidSpecified;
        [XmlAttribute]
        public ushort network;
        [XmlIgnore]
        public bool networkSpecified;
        [XmlAttribute]
        public ushort programNumber;
        [XmlIgnore]
        public bool programNumberSpecified;
        [XmlAttribute]
        public ushort sourceId;
        [XmlIgnore]
        public bool sourceIdSpecified;
        [XmlAttribute]
        public channelStatusType status;
        [XmlIgnore]
        public bool statusSpecified;
        [XmlAttribute]
        public serviceType type;
        [XmlIgnore]
        public bool typeSpecified;
        [XmlAttribute]
        public bool ca;
        [XmlIgnore]
        public bool caSpecified;
        [XmlAttribute]
        public string shortName;
        [XmlAttribute]
        public bool outOfBand;
        [XmlIgnore]
        public bool outOfBandSpecified;
        [XmlAttribute]
        public ushort pmtPid;
        [XmlIgnore]
        public bool pmtPidSpecified;
        [XmlAttribute]
        public ushort pcrPid;
        [XmlIgnore]
        public bool pcrPidSpecified;
        [XmlAttribute]
        public actionType action;
        [XmlIgnore]
        public bool actionSpecified;
        [XmlAttribute]
        public string[] error;
    }

    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://smpte-ra.org/schemas/2021/2008/BXF")]
    public class Channel : ChannelType
    {
        [XmlAttribute]
        public string errorDescription;
        [XmlAnyAttribute]
        public System.Xml.XmlAttribute[] AnyAttr;
    }

    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://smpte-ra.org/schemas/2021/2008/BXF")]
    public class Schedule
    {
        public Channel Channel;
        public BxfText ScheduleName;
        [XmlElement("AsRun", typeof(ScheduleAsRun))]
        [XmlElement("ScheduledEvent", typeof(ScheduledEvent))]
        public object[] Items;
        public BxfPrivateInformation PrivateInformation;
        [XmlAttribute]
        public ScheduleType type;
        [XmlAttribute(DataType = "anyURI")]
        public string scheduleId;
        [XmlAttribute]
        public string dayPattern;
        [XmlAttribute]
        public DateTime scheduleStart;
        [XmlIgnore]
        public bool scheduleStartSpecified;
        [XmlAttribute]
        public DateTime scheduleEnd;
        [XmlIgnore]
        public bool scheduleEndSpecified;
        [XmlAttribute]
        public bool invokeSchedule;
        [XmlIgnore]
        public bool invokeScheduleSpecified;
        [XmlAttribute]
        public actionType action;
        [XmlIgnore]
        public bool actionSpecified;
        [XmlAttribute]
        public string[] error;
        [XmlAttribute]
        public string errorDescription;
        [XmlAnyAttribute]
        public System.Xml.XmlAttribute[] AnyAttr;
    }

    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://smpte-ra.org/schemas/2021/2008/BXF")]
    public class ScheduleAsRun
    {
        [XmlElement("BasicAsRun", typeof(BasicAsRun))]
        [XmlElement("CompleteAsRun", typeof(CompleteAsRun))]
        public object Item;
    }

    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://smpte-ra.org/schemas/2021/2008/BXF")]
    public class BasicAsRun
    {
        public EventExtId AsRunEventId;
        public ContentMetaData Content;
        public AsRunDetail AsRunDetail;
        public BxfPrivateInformation PrivateInformation;
        [XmlAttribute]
        public actionType action;
        [XmlIgnore]
        public bool actionSpecified;
        [XmlAttribute]
        public string[] error;
        [XmlAttribute]
        public string errorDescription;
        [XmlAnyAttribute]
        public System.Xml.XmlAttribute[] AnyAttr;
    }

    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://smpte-ra.org/schemas/2021/2008/BXF")]
    public class NonProgramContent
    {
        public NonProgramDetail Details;
        public ContentMetaData ContentMetaData;
        public SalesContract SalesContract;
        [XmlElement("ParentalRating")]
        public BxfParentalRating[] ParentalRating;
        public BxfPrivateInformation PrivateInformation;
        [XmlAttribute]
        public actionType action;
        [XmlIgnore]
        public bool actionSpecified;
        [XmlAttribute]
        public string[] error;
        [XmlAttribute]
        public string errorDescription;
        [XmlAnyAttribute]
        public System.Xml.XmlAttribute[] AnyAttr;
    }

    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://smpte-ra.org/schemas/2021/2008/BXF")]
    public class ProgramElement
    {
        public int SegmentNumber;
        public ProgramContentType Type;
        public ContentMetaData ContentMetaData;
        public BxfText SegmentName;
        public BxfPrivateInformation PrivateInformation;
        [XmlAttribute]
        public actionType action;
        [XmlIgnore]
        public bool actionSpecified;
        [XmlAttribute]
        public string[] error;
        [XmlAttribute]
        public string errorDescription;
        [XmlAnyAttribute]
        public System.Xml.XmlAttribute[] AnyAttr;

        public ProgramElement()
        {
            this.Type = ProgramContentType.ProgramSegment;
        }
    }

    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://smpte-ra.org/schemas/2021/2008/BXF")]
    public class Element
    {
        [XmlElement(DataType = "positiveInteger")]
        public string SequenceNumber;
        public BxfText Description;
        public BxfSmpteTime Offset;
        public BxfDuration Duration;
        [XmlElement("EmbeddedNonProgramContent", typeof(NonProgramContent))]
        [XmlElement("ProgramElement", typeof(ProgramElement))]
        public object Item;
        public BxfPrivateInformation PrivateInformation;
        [XmlAttribute]
        public actionType action;
        [XmlIgnore]
        public bool actionSpecified;
        [XmlAttribute]
        public string[] error;
        [XmlAttribute]
        public string errorDescription;
        [XmlAnyAttribute]
        public System.Xml.XmlAttribute[] AnyAttr;
    }

    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://smpte-ra.org/schemas/2021/2008/BXF")]
    public class ProgramContent
    {
        public ContentMetaData ContentMetaData;
        [XmlArrayItem(IsNullable = false)]
        public Element[] Elements;
        public Series Series;
        [XmlElement("ProgramContract")]
        public ProgramContract[] ProgramContract;
        [XmlElement("ParentalRating")]
        public BxfParentalRating[] ParentalRating;
        public BxfPrivateInformation PrivateInformation;
        [XmlAttribute]
        public actionType action;
        [XmlIgnore]
        public bool actionSpecified;
        [XmlAttribute]
        public string[] error;
        [XmlAttribute]
        public string errorDescription;
        [XmlAnyAttribute]
        public System.Xml.XmlAttribute[] AnyAttr;
    }

    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://smpte-ra.org/schemas/2021/2008/BXF")]
    public class Content
    {
        [XmlElement("NonProgramContent", typeof(NonProgramContent))]
        [XmlElement("ProgramContent", typeof(ProgramContent))]
        public object Item;
        [XmlAttribute]
        public DateTime timestamp;
        [XmlIgnore]
        public bool timestampSpecified;
        [XmlAttribute]
        public string user;
        [XmlAttribute]
        public string sourceName;
        [XmlAttribute]
        public bool contentExists;
        [XmlIgnore]
        public bool contentExistsSpecified;
        [XmlAttribute]
        public string version;
        [XmlAttribute]
        public string revisionId;
        [XmlAttribute]
        public actionType action;
        [XmlIgnore]
        public bool actionSpecified;
        [XmlAttribute]
        public string[] error;
        [XmlAttribute]
        public string errorDescription;
        [XmlAnyAttribute]
        public System.Xml.XmlAttribute[] AnyAttr;
    }

    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://smpte-ra.org/schemas/2021/2008/BXF")]
    public class ContentTransfer
    {
        public Content Content;
        public ContentTransferSource Source;
        [XmlElement("Destination")]
        public ContentTransferDestination[] Destination;
        public BxfPrivateInformation PrivateInformation;
        [XmlAttribute(DataType = "anyURI")]
        public string transferId;
        [XmlAttribute]
        public TransferType transferType;
        [XmlAttribute(DataType = "positiveInteger")]
        [DefaultValue("1")]
        public string conditionalSource;
        [XmlAttribute]
        [DefaultValue(PriorityType.Normal)]
        public PriorityType priority;
        [XmlAttribute(DataType = "anyURI")]
        public string parentTransferId;
        [XmlAttribute]
        public TransferStatusType status;
        [XmlIgnore]
        public bool statusSpecified;
        [XmlAttribute]
        public string statusDescription;
        [XmlAttribute]
        public short percentComplete;
        [XmlIgnore]
        public bool percentCompleteSpecified;
        [XmlAttribute]
        public DateTime recordEventStart;
        [XmlIgnore]
        public bool recordEventStartSpecified;
        [XmlAttribute]
        public DateTime recordEventEnd;
        [XmlIgnore]
        public bool recordEventEndSpecified;
        [XmlAttribute]
        public string dayPattern;
        [XmlAttribute]
        public actionType action;
        [XmlIgnore]
        public bool actionSpecified;
        [XmlAttribute]
        public string[] error;
        [XmlAttribute]
        public string errorDescription;
        [XmlAnyAttribute]
        public System.Xml.XmlAttribute[] AnyAttr;

        public ContentTransfer()
        {
            this.conditionalSource = "1";
            this.priority = PriorityType.Normal;
        }
    }

    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://smpte-ra.org/schemas/2021/2008/BXF")]
    public class ContentTransferSource
    {
        public Media Media;
        public UsagePolicy UsagePolicy;
    }

    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://smpte-ra.org/schemas/2021/2008/BXF")]
    public class ContentTransferDestination
    {
        public Media Media;
        public UsagePolicy UsagePolicy;
        public BxfContentId DestinationContentId;
    }

    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://smpte-ra.org/schemas/2021/2008/BXF")]
    public class BxfMessageBxfQuery
    {
        public string WhereClause;
        [XmlElement("ReturnStructure")]
        public string[] ReturnStructure;
        [XmlAttribute]
        public bool requestChunking;
        [XmlIgnore]
        public bool requestChunkingSpecified;
        [XmlAttribute(DataType = "integer")]
        public string memoryLimit;
        [XmlAttribute]
        public actionType action;
        [XmlIgnore]
        public bool actionSpecified;
        [XmlAttribute]
        public string[] error;
        [XmlAttribute]
        public string errorDescription;
        [XmlAnyAttribute]
        public System.Xml.XmlAttribute[] AnyAttr;
    }

    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://smpte-ra.org/schemas/2021/2008/BXF")]
    public class BxfMessageBxfQueryResponse
    {
        [XmlAnyElement]
        public System.Xml.XmlElement[] Any;
        [XmlAttribute]
        public bool chunkingFlag;
        [XmlIgnore]
        public bool chunkingFlagSpecified;
        [XmlAttribute(DataType = "positiveInteger")]
        public string itemNumber;
        [XmlAttribute(DataType = "positiveInteger")]
        public string totalItems;
        [XmlAttribute]
        public actionType action;
        [XmlIgnore]
        public bool actionSpecified;
        [XmlAttribute]
        public string[] error;
        [XmlAttribute]
        public string errorDescription;
        [XmlAnyAttribute]
        public System.Xml.XmlAttribute[] AnyAttr;
    }

    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.atsc.org/XMLSchemas/pmcp/2007/3.1")]
    [XmlRoot(Namespace = "http://www.atsc.org/XMLSchemas/pmcp/2007/3.1", IsNullable = false)]
    public class PmcpMessage
    {
        public PmcpReplyType PmcpReply;
        [XmlElement("TransportStream")]
        public TransportStreamType[] TransportStream;
        [XmlElement("Channel")]
        public ChannelType[] Channel;
        [XmlElement("Show")]
        public ShowType[] Show;
        [XmlElement("PsipEvent")]
        public PsipEventType[] PsipEvent;
        [XmlElement("PsipDataEvent")]
        public PsipDataEventType[] PsipDataEvent;
        [XmlElement("AcapDataService")]
        public AcapDataServiceType[] AcapDataService;
        public TimeParametersType TimeParameters;
        public RatingsType Ratings;
        public PrivatePmcpInformationType PrivatePmcpInformation;
        [XmlAttribute]
        public uint id;
        [XmlAttribute]
        public string origin;
        [XmlAttribute]
        public string originType;
        [XmlAttribute]
        [DefaultValue("all")]
        public string destination;
        [XmlAttribute]
        public DateTime dateTime;
        [XmlAttribute]
        [DefaultValue(messageType.information)]
        public messageType type;
        [XmlAttribute]
        public string[] error;

        public PmcpMessage()
        {
            this.destination = "all";
            this.type = messageType.information;
        }
    }
}
