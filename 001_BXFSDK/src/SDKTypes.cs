/*
 * Declares the SDK's plain data types: agent attributes, a BXF version enum, an interface with
 * run, terminate and config-loading methods, enums for actions, as-run status, transitions, start
 * and end modes and event kinds, a where-clause pair and callback delegate signatures. Every
 * byte-backed enum reserves 0 for None, so an unset field of one of those types reads as None.
 */
using System.Xml;

namespace BXFSDK
{
    /// <summary>
    /// A struct, so assigning it copies all eight string references; each is null until set.
    /// </summary>
    public struct AgentAttr
    {
        public string origin;
        public string originType;
        public string userName;
        public string password;
        public string destination;
        public string destinationId;
        public string destinationType;
        public string originId;
    }

    /// <summary>
    /// _unknown_ is 0, the default of any field of this type, so an unset version is not read as
    /// BXF2008.
    /// </summary>
    public enum BXFVesion : int
    {
        _unknown_ = 0,
        BXF2008 = 1,
        BXF2009 = 2,
        BXF2013 = 3,
    }

    public interface IBoxableCube
    {
        void Run();
        void Terminate();
        /// <summary>
        /// Takes an already parsed XmlDocument rather than a file path, together with a cubeId
        /// string.
        /// </summary>
        void LoadCfg(XmlDocument xmlCfg, string cubeId);
    }

    public enum SDKActionType : int
    {
        /// <summary>
        /// none is 0, so a default SDKActionType means no action rather than read.
        /// </summary>
        none = 0,
        read = 1,
        add = 2,
        update = 3,
        remove = 4,
    }

    public enum SDKAsRunStatusType : byte
    {
        None = 0,
        AiredWithoutDiscrepancy = 1,
        TechnicalDifficulty = 2,
        Didnotair = 3,
        AiredwithDurationDiscrepancy = 4,
        AiredwithContentDiscrepancy = 5,
        Preempted = 6,
        JoinedinProgress = 7,
        InsertedbyOperator = 8,
        Unknown = 9,
        MissingContent = 10,
    }

    public enum SDKAudioTransitionMode : byte
    {
        None = 0,
        Breakaway = 1,
        Over = 2,
        Under = 3,
    }

    public enum SDKAudioTransitionRate : byte
    {
        None = 0,
        Fast = 1,
        Medium = 2,
        Slow = 3,
    }

    public enum SDKAudioTransitionType : byte
    {
        None = 0,
        Cut = 1,
        Mix = 2,
    }

    public enum SDKEndMode : byte
    {
        None = 0,
        Duration = 1,
        Manual = 2,
        External = 3,
    }

    public enum SDKEventType : int
    {
        /// <summary>
        /// Unlike the byte enums, this one has no None member: 0 is PrimaryProgram, so an unset
        /// value reads as a primary program event.
        /// </summary>
        PrimaryProgram = 0,
        PrimaryNonProgram = 1,
        PrimaryProgramHeader = 2,
        PrimaryBreakHeader = 3,
        NonPrimary = 4,
        Comment = 5,
        Macro = 6,
    }

    public enum SDKResponseType : int
    {
        Default = 0,
        AsyncACK = 1,
        DubStatus = 2,
        PurgeStatus = 3,
    }

    public enum SDKScheduleEventType : byte
    {
        None = 0,
        /// <summary>
        /// Its value 1 matches SDKScheduleType.Primary, the value the demo casts to byte when it
        /// creates an event.
        /// </summary>
        Primary = 1,
        NonPrimary = 2,
        Auxillary = 3,
        Comment = 4,
        ProgramHeader = 5,
        BreakHeader = 6,
        Macro = 7,
        Data = 8,
    }

    public enum SDKScheduleType : byte
    {
        None = 0,
        Primary = 1,
        Alternate = 2,
    }

    public enum SDKStartMode : byte
    {
        None = 0,
        Follow = 1,
        Fixed = 2,
        Manual = 3,
        External = 4,
    }

    public enum SDKVideoRate : byte
    {
        None = 0,
        Fast = 1,
        Medium = 2,
        Slow = 3,
    }

    public enum SDKVideoTransitionType : byte
    {
        None = 0,
        Cut = 1,
        FadeCut = 2,
        CutFade = 3,
        CrossFade = 4,
        Mix = 5,
        Wipe = 6,
    }

    public enum SubscribeTarget : int
    {
        Schedule = 0,
    }

    /// <summary>
    /// Name and value are separate strings; both are null in a default instance.
    /// </summary>
    public struct WhereClause
    {
        public string WhereClauseName;
        public string WhereClauseValue;
    }

    public delegate void cbAsRun(SDKAsRunList ScheduleAsRun);
    public delegate void cbDubList(SDKDubList DubList);
    public delegate void cbException(SDKException exception);

    /// <summary>
    /// Callbacks for received schedules, header-only messages (ACK, heartbeat), purge lists,
    /// queries and raw XML, and for the transport's received messages and send results.
    /// </summary>
    public delegate void cbSchedules(SDKMessageHeader bxfHeader, SDKSchedule Schedule);
    public delegate void cbbxfHeaderOnly(SDKMessageHeader bxfHeader);
    public delegate void cbPurgeList(SDKPurgeList PurgeList);
    /// <summary>
    /// Returns bool, unlike cbxmlMessage, which takes the same XML string and returns nothing.
    /// </summary>
    public delegate bool cbboxmlMessage(string xmlMessage);
    public delegate void cbxmlMessage(string xmlMessage);
    public delegate void cbQuery(SDKMessageHeader bxfHeader, SDKQuery sdkQuery);
    public delegate void cbQueryRespose(SDKMessageHeader bxfHeader, SDKQueryResponse sdkQueryResponse);
    /// <summary>
    /// The only callback here that returns a string for the XML it receives.
    /// </summary>
    public delegate string cbMessageReceived(string xmlMessage);
    public delegate void cbResponse(SDKResponse response);
}
