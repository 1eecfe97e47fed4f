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
    [XmlType(Namespace = "http://smpte-ra.org/schemas/2021/2008/BXF")]
    public class ScheduledEvent
    {
        public EventData EventData;
        public ContentMetaData Content;
        public BxfText ContentType;
        [XmlElement("ScheduleElements")]
        public ScheduledEventScheduleElements[] ScheduleElements;
        [XmlAttribute]
        public actionType action;
        [XmlIgnore]
        public bool actionSpecified;
    }

    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://smpte-ra.org/schemas/2021/2008/BXF")]
    public class CompleteAsRun
    {
        public EventData EventData;
        public ContentMetaData Content;
        public BxfText ContentType;
        [XmlElement("ScheduleElements")]
        public ScheduledEventScheduleElements[] ScheduleElements;
        public AsRunDetail AsRunDetail;
        [XmlAttribute]
        public actionType action;
        [XmlIgnore]
        public bool actionSpecified;
    }

    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://smpte-ra.org/schemas/2021/2008/BXF")]
    public class ScheduledEventScheduleElements
    {
        public EventData EventData;
        public ContentMetaData Content;
    }

    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://smpte-ra.org/schemas/2021/2008/BXF")]
    public class EventData
    {
        public EventExtId EventId;
        public BxfText EventTitle;
        [XmlElement(DataType = "anyURI")]
        public string InsertAfterEventId;
        public EventDataStartDateTime StartDateTime;
        public EventDataLengthOption LengthOption;
        public StartModeType StartMode;
        public EndModeType EndMode;
        public EventDataTransitions Transitions;
        [XmlElement("Macro", typeof(Macro))]
        [XmlElement("NonPrimaryEvent", typeof(NonPrimaryEvent))]
        [XmlElement("PrimaryEvent", typeof(PrimaryEvent))]
        public object Item;
        [XmlAttribute]
        public EventDataEventType eventType;
        [XmlIgnore]
        public bool eventTypeSpecified;
        [XmlAttribute]
        public actionType action;
        [XmlIgnore]
        public bool actionSpecified;
    }

    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://smpte-ra.org/schemas/2021/2008/BXF")]
    public class AsRunDetail
    {
        [XmlElement("Status")]
        public AsRunStatusType[] Status;
        public ScheduleEventType Type;
        public BxfDateTime StartDateTime;
        public BxfDuration Duration;
        [XmlElement("EventNotes")]
        public BxfText[] EventNotes;
    }

    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://smpte-ra.org/schemas/2021/2008/BXF")]
    public class ContentMetaData
    {
        public BxfContentId ContentId;
        [XmlElement("Name")]
        public BxfText[] Name;
        [XmlElement("Description")]
        public BxfText[] Description;
        [XmlAttribute]
        public actionType action;
        [XmlIgnore]
        public bool actionSpecified;
    }

    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://smpte-ra.org/schemas/2021/2008/BXF")]
    public class BxfContentId
    {
        [XmlElement("AlternateId", typeof(BxfAlternateId))]
        [XmlElement("HouseNumber", typeof(BxfHouseNumber))]
        public object[] Items;
    }

    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://smpte-ra.org/schemas/2021/2008/BXF")]
    public class BxfHouseNumber
    {
        [XmlText]
        public string Value;
    }

    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://smpte-ra.org/schemas/2021/2008/BXF")]
    public class BxfAlternateId
    {
        [XmlAttribute]
        public string idType;
        [XmlText]
        public string Value;
    }

    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://smpte-ra.org/schemas/2021/2008/BXF")]
    public class EventExtId
    {
        [XmlElement("EventId", typeof(string), DataType = "anyURI")]
        public object Item;
        public string BillingReferenceCode;
    }

    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://smpte-ra.org/schemas/2021/2008/BXF")]
    public class BxfText
    {
        [XmlAttribute]
        public string lang;
        [XmlText]
        public string Value;
    }

    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://smpte-ra.org/schemas/2021/2008/BXF")]
    public class NonProgramDetail
    {
        public NonProgramDetailSpotType SpotType;
    }

    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://smpte-ra.org/schemas/2021/2008/BXF")]
    public class NonProgramDetailSpotType
    {
        [XmlText]
        public string Value;
    }

    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://smpte-ra.org/schemas/2021/2008/BXF")]
    public class BxfSmpteTime
    {
        public string SmpteTimeCode;
        [XmlAttribute]
        public decimal frameRate;
        [XmlIgnore]
        public bool frameRateSpecified;
    }

    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://smpte-ra.org/schemas/2021/2008/BXF")]
    public class BxfDuration
    {
        [XmlElement("SmpteDuration", typeof(BxfSmpteTime))]
        [XmlElement("TimeDuration", typeof(string))]
        public object Item;
    }

    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://smpte-ra.org/schemas/2021/2008/BXF")]
    public class BxfDateTime
    {
        [XmlElement("SmpteDateTime", typeof(BxfSmpteDateTime))]
        [XmlElement("UtcDateTime", typeof(BxfUtcDateTime))]
        public object Item;
    }

    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://smpte-ra.org/schemas/2021/2008/BXF")]
    public class BxfSmpteDateTime
    {
        public string SmpteTimeCode;
        [XmlAttribute(DataType = "date")]
        public DateTime broadcastDate;
        [XmlAttribute]
        public decimal frameRate;
        [XmlIgnore]
        public bool frameRateSpecified;
        [XmlAttribute]
        public DateTime utcStartofBroadcastDay;
        [XmlIgnore]
        public bool utcStartofBroadcastDaySpecified;
    }

    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://smpte-ra.org/schemas/2021/2008/BXF")]
    public class BxfUtcDateTime
    {
        [XmlText]
        public DateTime Value;
    }

    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://smpte-ra.org/schemas/2021/2008/BXF")]
    public class EventDataStartDateTime : BxfDateTime
    {
    }

    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://smpte-ra.org/schemas/2021/2008/BXF")]
    public class EventDataLengthOption
    {
        [XmlElement("Duration", typeof(EventDataLengthOptionDuration))]
        [XmlElement("EndDateTime", typeof(EventDataLengthOptionEndDateTime))]
        public object Item;
    }

    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://smpte-ra.org/schemas/2021/2008/BXF")]
    public class EventDataLengthOptionDuration : BxfDuration
    {
        [XmlAttribute]
        public bool nominalFlag;
        [XmlIgnore]
        public bool nominalFlagSpecified;
    }

    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://smpte-ra.org/schemas/2021/2008/BXF")]
    public class EventDataLengthOptionEndDateTime : BxfDateTime
    {
        [XmlAttribute]
        public bool nominalFlag;
        [XmlIgnore]
        public bool nominalFlagSpecified;
    }

    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://smpte-ra.org/schemas/2021/2008/BXF")]
    public class EventDataTransitions
    {
        [XmlElement("AudioTransitions")]
        public AudioTransition[] AudioTransitions;
        public VideoTransition VideoTransitions;
    }

    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://smpte-ra.org/schemas/2021/2008/BXF")]
    public class AudioTransition
    {
        public AudioModeType AudioMode;
        [XmlIgnore]
        public bool AudioModeSpecified;
        public AudioRateType TransitionRate;
        [XmlIgnore]
        public bool TransitionRateSpecified;
        public AudioTransitionEnumType TransitionType;
        [XmlIgnore]
        public bool TransitionTypeSpecified;
    }

    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://smpte-ra.org/schemas/2021/2008/BXF")]
    public class VideoTransition
    {
        public string TransitionPattern;
        public VideoTransitionEnumType TransitionInType;
        [XmlIgnore]
        public bool TransitionInTypeSpecified;
        public VideoRateType TransitionInRate;
        [XmlIgnore]
        public bool TransitionInRateSpecified;
        public VideoTransitionEnumType TransitionOutType;
        [XmlIgnore]
        public bool TransitionOutTypeSpecified;
        public VideoRateType TransitionOutRate;
        [XmlIgnore]
        public bool TransitionOutRateSpecified;
        public BxfSmpteTime TransitionSom;
        public BxfSmpteTime TransitionEom;
    }

    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://smpte-ra.org/schemas/2021/2008/BXF")]
    public class PrimaryEvent
    {
        [XmlElement("NonProgramEvent", typeof(NonProgramEvent))]
        [XmlElement("ProgramEvent", typeof(ProgramEvent))]
        public object Item;
    }

    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://smpte-ra.org/schemas/2021/2008/BXF")]
    public class ProgramEvent
    {
        public string SegmentNumber;
        public BxfText ProgramName;
    }

    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://smpte-ra.org/schemas/2021/2008/BXF")]
    public class NonProgramEvent
    {
        public NonProgramDetail Details;
    }

    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://smpte-ra.org/schemas/2021/2008/BXF")]
    public class NonPrimaryEvent
    {
        public string NonPrimaryEventName;
        public string PrimaryEventId;
        [XmlElement("Offset")]
        public NonPrimaryEventOffset[] Offset;
    }

    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://smpte-ra.org/schemas/2021/2008/BXF")]
    public class NonPrimaryEventOffset
    {
        public BxfSmpteTime OffsetTime;
    }

    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://smpte-ra.org/schemas/2021/2008/BXF")]
    public class Macro
    {
        public string MacroName;
    }

    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://smpte-ra.org/schemas/2021/2008/BXF")]
    public class Media
    {
        [XmlElement("BaseBand", typeof(BaseMediaBaseBand))]
        [XmlElement("PrecompressedTS", typeof(BaseMediaPrecompressedTS))]
        public object Item;
        public MediaLocation MediaLocation;
    }

    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://smpte-ra.org/schemas/2021/2008/BXF")]
    public class BaseMediaBaseBand
    {
        public Audio Audio;
        public Video Video;
        public BxfCaptions Captions;
    }

    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://smpte-ra.org/schemas/2021/2008/BXF")]
    public class BaseMediaPrecompressedTS
    {
        public TSAudio TSAudio;
        public TSVideo TSVideo;
        public BaseMediaPrecompressedTSTSData TSData;
    }

    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://smpte-ra.org/schemas/2021/2008/BXF")]
    public class MediaLocation
    {
        public Location Location;
        public BxfSmpteTime SOM;
        public BxfDuration Duration;
    }

    [Serializable]
    [XmlType(Namespace = "http://smpte-ra.org/schemas/2021/2008/BXF")]
    public class BxfPrivateInformation { }

    [Serializable]
    [XmlType(Namespace = "http://smpte-ra.org/schemas/2021/2008/BXF")]
    public class SalesContract { }

    [Serializable]
    [XmlType(Namespace = "http://smpte-ra.org/schemas/2021/2008/BXF")]
    public class ProgramContract { }

    [Serializable]
    [XmlType(Namespace = "http://smpte-ra.org/schemas/2021/2008/BXF")]
    public class BxfParentalRating { }

    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://smpte-ra.org/schemas/2021/2008/BXF")]
    public class SeriesSeason { }

    [Serializable]
    [XmlType(Namespace = "http://smpte-ra.org/schemas/2021/2008/BXF")]
    public class UsagePolicy { }

    [Serializable]
    [XmlType(Namespace = "http://smpte-ra.org/schemas/2021/2008/BXF")]
    public class Format { }

    [Serializable]
    [XmlType(Namespace = "http://smpte-ra.org/schemas/2021/2008/BXF")]
    public class Audio { }

    [Serializable]
    [XmlType(Namespace = "http://smpte-ra.org/schemas/2021/2008/BXF")]
    public class Video { }

    [Serializable]
    [XmlType(Namespace = "http://smpte-ra.org/schemas/2021/2008/BXF")]
    public class BxfCaptions { }

    [Serializable]
    [XmlType(Namespace = "http://smpte-ra.org/schemas/2021/2008/BXF")]
    public class TSAudio { }

    [Serializable]
    [XmlType(Namespace = "http://smpte-ra.org/schemas/2021/2008/BXF")]
    public class TSVideo { }

    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://smpte-ra.org/schemas/2021/2008/BXF")]
    public class BaseMediaPrecompressedTSTSData { }

    [Serializable]
    [XmlType(Namespace = "http://smpte-ra.org/schemas/2021/2008/BXF")]
    public class Location { }

    [Serializable]
    [XmlType(Namespace = "http://smpte-ra.org/schemas/2021/2008/BXF")]
    public enum actionType { read, add, update, remove }

    [Serializable]
    [XmlType(Namespace = "http://smpte-ra.org/schemas/2021/2008/BXF")]
    public enum MessageType { Information, Acknowledgement, Heartbeat, Request, Reply }

    [Serializable]
    [XmlType(Namespace = "http://smpte-ra.org/schemas/2021/2008/BXF")]
    public enum PriorityType { Normal }

    [Serializable]
    [XmlType(Namespace = "http://smpte-ra.org/schemas/2021/2008/BXF")]
    public enum TransferType { Duplication, Purge }

    [Serializable]
    [XmlType(Namespace = "http://smpte-ra.org/schemas/2021/2008/BXF")]
    public enum TransferStatusType { Pending }

    [Serializable]
    [XmlType(Namespace = "http://smpte-ra.org/schemas/2021/2008/BXF")]
    public enum ScheduleType { Primary, Alternate }

    [Serializable]
    [XmlType(Namespace = "http://smpte-ra.org/schemas/2021/2008/BXF")]
    public enum ProgramContentType { ProgramSegment }

    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://smpte-ra.org/schemas/2021/2008/BXF")]
    public enum EventDataEventType { Primary, NonPrimary, Comment, PrimaryProgramHeader, PrimaryBreakHeader, Macro }

    [Serializable]
    [XmlType(Namespace = "http://smpte-ra.org/schemas/2021/2008/BXF")]
    public enum StartModeType { Follow, Fixed, Manual, External }

    [Serializable]
    [XmlType(Namespace = "http://smpte-ra.org/schemas/2021/2008/BXF")]
    public enum EndModeType { Duration, Manual, External }

    [Serializable]
    [XmlType(Namespace = "http://smpte-ra.org/schemas/2021/2008/BXF")]
    public enum AudioModeType { Breakaway, Over, Under }

    [Serializable]
    [XmlType(Namespace = "http://smpte-ra.org/schemas/2021/2008/BXF")]
    public enum AudioRateType { Fast, Medium, Slow }

    [Serializable]
    [XmlType(Namespace = "http://smpte-ra.org/schemas/2021/2008/BXF")]
    public enum VideoRateType { Fast, Medium, Slow }

    [Serializable]
    [XmlType(Namespace = "http://smpte-ra.org/schemas/2021/2008/BXF")]
    public enum AudioTransitionEnumType { Cut, Mix }

    [Serializable]
    [XmlType(Namespace = "http://smpte-ra.org/schemas/2021/2008/BXF")]
    public enum VideoTransitionEnumType { Cut, FadeCut, CutFade, CrossFade, Mix, Wipe }

    [Serializable]
    [XmlType(Namespace = "http://smpte-ra.org/schemas/2021/2008/BXF")]
    public enum AsRunStatusType { AiredWithoutDiscrepancy, TechnicalDifficulty, Didnotair, AiredwithDurationDiscrepancy, AiredwithContentDiscrepancy, Preempted, JoinedinProgress, InsertedbyOperator, Unknown, MissingContent }

    [Serializable]
    [XmlType(Namespace = "http://smpte-ra.org/schemas/2021/2008/BXF")]
    public enum ScheduleEventType { Primary, NonPrimary, Auxillary, Comment, ProgramHeader, BreakHeader, Macro, Data }
}
