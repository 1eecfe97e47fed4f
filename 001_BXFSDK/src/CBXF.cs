/*
 * Holds the SDK's shared constants: the BXF version in use, agent names, error codes and messages,
 * config file names, response labels, XML tag pieces and schema format strings. The nested structs
 * only group const members, so every value is fixed at compile time and is read through its group,
 * as in CBXF.XSD.BxfID.
 */
using System;

namespace BXFSDK
{
    public static class CBXF
    {
        /// <summary>
        /// Being const, this value is copied into any code that reads it when that code is built,
        /// so changing it needs a rebuild of those callers too.
        /// </summary>
        public const BXFVesion BXFVersion = BXFVesion.BXF2008;

        public struct AGENT
        {
            public const string Traffic = "Traffic Agent";
            public const string Automation = "Automation Agent";
        }

        /// <summary>
        /// Members starting with an underscore are format strings whose {0} takes a field name, so
        /// string.Format(_missing, "channel") gives "channel_missing"; the other members are
        /// complete codes used as they stand.
        /// </summary>
        public struct BXFERRORTYPES
        {
            public const string _change_denied = "{0}_change_denied";
            public const string _missing = "{0}_missing";
            public const string _out_of_range = "{0}_out_of_range";
            public const string _does_not_exist = "{0}_does_not_exist";
            public const string duplicate_message = "duplicate_message";
            public const string processing_exception = "processing_exception";
            public const string Not_supported = "channel_Not_supported";
            public const string system_unavailable = "system_unavailable";
        }

        public struct ERRORS
        {
            public const string BxfXSDValidationErr = "BXF Message XSD Validation Error";
            public const string BxfXSDValidationWarn = "BXF Message XSD Validation Warning";
            public const string BxfDeserialize = "BXF Message Deserialize Error";
            public const string BxfSerialize = "BXF Message Serialize Error";
            public const string ProcessBxfMessage = "Process Bxf Message Error";
            public const string SendBxfMessage = "Send Bxf Message Error";
            public const string DatabaseAccess = "Database Access Error";
            /// <summary>
            /// Holds the same text as BXFERRORTYPES.processing_exception, so the two compare equal.
            /// </summary>
            public const string DefaultNAKMessage = "processing_exception";
            public const string Adapter_HttpPostOut = "HttpPost Adapter O Error";
            public const string Adapter_HttpPostIn = "HttpPost Adapter I Error";
            public const string Adapter_HttpPost = "HttpPost Adapter Error";
            public const string Adapter_WOTClient = "WOT SOAP Web Service client Error";
            public const string Adapter_WOTServer = "WOT SOAP Web Service server Error";
            public const string Adapter_WOTSOAP = "WOT SOAP Adapter Error";
            public const string Adapter_RCSWCF = "RCS WCF Adapter Error";
            public const string Adapter_RCSWCF_CLIENT = "RCS WCF Client Error";
            public const string Adapter_RCSWCF_LOG = "RCS WCF Log Error";
            public const string Adapter_RCSWCF_TRANSFER = "RCS WCF Transfer Error";
            public const string Adapter_RCSWCF_PURGE_NOTFOUND = "RCS WCF Purge Error: Asset is not found";
            public const string Status = "error";
            public const string SystemUnavailable = "System Unavailable";
            public const string ProcessingException = "Processing Exception";
            public const string NotSupported = "Not Supported";
            public const string Configurator = "Reading config file Error";
            public const string BXFLogger = "BXF message logger Error";
        }

        public struct PATH
        {
            public const string TrafficCfg = "conf.traffic.xml";
            public const string AutomationCfg = "conf.automation.xml";
        }

        public struct RESPONSE
        {
            public const string WOT_HTTP = "WOT HTTP";
            public const string RCS_WCF = "RCS WCF";
            public const string RCS_WCF_AddOrUpdateLog = "RCS WCF Add/Update Log";
            public const string RCS_WCF_DeleteEvent = "RCS WCF Delete Event";
            public const string RCS_WCF_Transfer = "RCS WCF Transfer";
            public const string RCS_WCF_Dub = "RCS WCF Add/Update Asset";
            public const string RCS_WCF_Purge = "RCS WCF Delete Asset";
        }

        /// <summary>
        /// TagOpen followed by BxfMessage gives "&lt;BxfMessage", the start of the message root
        /// element.
        /// </summary>
        public struct TAGS
        {
            public const string TagOpen = "<";
            public const string TagClose = ">";
            public const string BxfMessage = "BxfMessage";
        }

        public struct XSD
        {
            /// <summary>
            /// The {0} is filled with an identifier, giving "urn:uuid:" followed by a GUID string,
            /// the form the demo's program content ID uses.
            /// </summary>
            public const string BxfID = "urn:uuid:{0}";
            /// <summary>
            /// Each of the four values is padded to two digits: 1, 2, 3 and 4 give "01:02:03.04".
            /// </summary>
            public const string SmpteTimeCode = "{0:00}:{1:00}:{2:00}.{3:00}";
            public const string lang = "eng";
            public const string ISCI = "ISCI";
            public const int MaxNonPrimaryEventOffsets = 2;
            /// <summary>
            /// Only {0} is a placeholder; it takes text placed inside the opening tag, and an empty
            /// argument leaves an empty root element. Single quotes in the declaration avoid
            /// escaping double quotes inside the C# literal.
            /// </summary>
            public const string BxfMessageEmpty = "<?xml version='1.0' encoding='UTF-8'?><BxfMessage {0}></BxfMessage>";
            /// <summary>
            /// Same namespace as the PMCP schema types, including the PmcpMessage root.
            /// </summary>
            public const string PmcpNamespace = "http://www.atsc.org/XMLSchemas/pmcp/2007/3.1";
            /// <summary>
            /// The surrounding spaces are part of the value, so it can sit directly between two
            /// condition strings.
            /// </summary>
            public const string QuerySeparator = " and ";
        }
    }
}
