/*
 * Maps the kind of an event between BXF and SDK. BXF stores the kind as an eventType value plus an
 * Item object: a PrimaryEvent wrapping a program or non-program event, a NonPrimaryEvent, or a
 * Macro. SDK keeps a single EventType with flat fields for each kind. ToBXF picks the BXF shape
 * from the SDK EventType. ToSDK works back from which Item type is present and uses eventType only
 * to tell headers from plain primaries. Non-primary offsets are translated between a string array
 * and BXF SMPTE time objects.
 */
using System;
using BXF = BXFSDK.BXF;

namespace BXFSDK
{
    ///<summary>BXF EventDataType/PrimayType/NonPrimaryType と SDK SDKPrimaryType/SDKNonPrimaryType の相互変換。</summary>
    public class SDKProgramConverter : BasicLib
    {
        #region SDK -> BXF

        /// <summary>Convert SDK EventData to BXF EventData. </summary>
        /// <param name="eventData">BXF EventData.</param>
        /// <param name="sdkEventData">SDK EventData.</param>
        public void ToBXF(ref BXF.EventData eventData, ref SDKEventData sdkEventData)
        {
            // The type is always marked specified and starts as Comment, so an SDK EventType
            // matched by none of the blocks below is written as Comment with Item left as it was.
            eventData.eventTypeSpecified = true;
            eventData.eventType = BXF.EventDataEventType.Comment;

            // Primary Program / Header.
            if (sdkEventData.EventType == SDKEventType.PrimaryProgramHeader || sdkEventData.EventType == SDKEventType.PrimaryProgram)
            {
                // Headers share the primary shape, and the header value overrides Primary; for
                // example, PrimaryProgramHeader ends as eventType PrimaryProgramHeader with a
                // ProgramEvent item.
                eventData.eventType = BXF.EventDataEventType.Primary;
                if (sdkEventData.EventType == SDKEventType.PrimaryProgramHeader)
                    eventData.eventType = BXF.EventDataEventType.PrimaryProgramHeader;

                var bxfPrimary = new BXF.PrimaryEvent();
                var bxfProgramEvent = new BXF.ProgramEvent();
                bxfProgramEvent.SegmentNumber = sdkEventData.PrimaryProgram_SegmentNumber;
                bxfProgramEvent.ProgramName = new BXF.BxfText();
                bxfProgramEvent.ProgramName.Value = sdkEventData.PrimaryProgram_ProgramName;
                bxfPrimary.Item = bxfProgramEvent;

                eventData.Item = bxfPrimary;
            }

            // Primary NonProgram / BreakHeader.
            if (sdkEventData.EventType == SDKEventType.PrimaryBreakHeader || 
                sdkEventData.EventType == SDKEventType.PrimaryNonProgram)
            {
                // Break headers and non-program primaries are both written as a PrimaryEvent
                // wrapping a NonProgramEvent; only eventType tells them apart.
                eventData.eventType = BXF.EventDataEventType.Primary;
                if (sdkEventData.EventType == SDKEventType.PrimaryBreakHeader)
                    eventData.eventType = BXF.EventDataEventType.PrimaryBreakHeader;

                var bxfPrimary = new BXF.PrimaryEvent();

                var bxfNonProgramEvent = new BXF.NonProgramEvent();
                var bxfNonProgramDetail = new BXF.NonProgramDetail();
                // A new detail object is built each time, so any earlier Item on eventData is
                // replaced along with its detail.
                setSpotType(ref bxfNonProgramDetail, sdkEventData.PrimaryNonProgram_SpotType);
                setAdType(ref bxfNonProgramDetail, sdkEventData.PrimaryNonProgram_AdType);
                bxfNonProgramEvent.Details = bxfNonProgramDetail;

                bxfPrimary.Item = bxfNonProgramEvent;
                eventData.Item = bxfPrimary;
            }

            // Non-Primary.
            if (sdkEventData.EventType == SDKEventType.NonPrimary)
            {
                // Non-primary events are written as a NonPrimaryEvent item carrying the name, the
                // primary event id reference and the offsets.
                eventData.eventType = BXF.EventDataEventType.NonPrimary;

                var bxfNonPrimary = new BXF.NonPrimaryEvent();
                bxfNonPrimary.NonPrimaryEventName = sdkEventData.NonPrimary_Name;
                bxfNonPrimary.PrimaryEventId = sdkEventData.NonPrymary_PrimaryEventIdRef;
                OffsetToBXF(ref bxfNonPrimary, sdkEventData.NonPrymary_Offset);

                eventData.Item = bxfNonPrimary;
            }

            // Macro.
            if (sdkEventData.EventType == SDKEventType.Macro)
            {
                eventData.eventType = BXF.EventDataEventType.Macro;

                var bxfMacro = new BXF.Macro();
                bxfMacro.MacroName = sdkEventData.Macro_Name;

                eventData.Item = bxfMacro;
            }
        }
        #endregion


        #region BXF -> SDK

        /// <summary>Convert BXF EventData to SDK EventData. </summary>
        /// <param name="eventData">BXF EventData.</param>
        /// <param name="sdkEventData">SDK EventData.</param>
        public void ToSDK(ref BXF.EventData eventData, ref SDKEventData sdkEventData)
        {
            // A null BXF event leaves the SDK data untouched.
            if (eventData == null)
                return;

            // An unspecified eventType is read as Comment, which only matters for the header
            // checks below.
            var bxfEventType = BXF.EventDataEventType.Comment;
            if (eventData.eventTypeSpecified)
            {
                bxfEventType = eventData.eventType;
            }

            // Each as cast yields null for a non-matching type, so at most one of these three is
            // non-null; if none is, EventType keeps its incoming value.
            var bxfPrimary = eventData.Item as BXF.PrimaryEvent;
            var bxfNonPrimary = eventData.Item as BXF.NonPrimaryEvent;
            var bxfMacro = eventData.Item as BXF.Macro;

            if (bxfPrimary != null)
            {
                var bxfProgramEvent = bxfPrimary.Item as BXF.ProgramEvent;
                var bxfNonProgramEvent = bxfPrimary.Item as BXF.NonProgramEvent;

                // Program.
                if (bxfProgramEvent != null)
                {
                    // The segment number is copied as is.
                    sdkEventData.EventType = SDKEventType.PrimaryProgram;
                    sdkEventData.PrimaryProgram_SegmentNumber = bxfProgramEvent.SegmentNumber;
                    // A missing program name becomes an empty string.
                    sdkEventData.PrimaryProgram_ProgramName = isObj(bxfProgramEvent.ProgramName) 
                                                    ? bxfProgramEvent.ProgramName.Value : string.Empty;
                }

                // NonProgram/NonProgramDetail.
                if (bxfNonProgramEvent != null)
                {
                    sdkEventData.EventType = SDKEventType.PrimaryNonProgram;
                    BXF.NonProgramDetail bxfNonProgramDetail = bxfNonProgramEvent.Details;
                    // With no Details, spot type and ad type keep their incoming values.
                    if (bxfNonProgramDetail != null)
                    {
                        sdkEventData.PrimaryNonProgram_AdType = getAdType(bxfNonProgramDetail);
                        sdkEventData.PrimaryNonProgram_SpotType = getSpotType(bxfNonProgramDetail);
                    }
                }

                // Header.
                if (bxfEventType == BXF.EventDataEventType.PrimaryProgramHeader)
                    sdkEventData.EventType = SDKEventType.PrimaryProgramHeader;
                if (bxfEventType == BXF.EventDataEventType.PrimaryBreakHeader)
                    sdkEventData.EventType = SDKEventType.PrimaryBreakHeader;
            }

            // NonPrimary.
            if (bxfNonPrimary != null)
            {
                // The name, the primary event id reference and the offsets are copied back into
                // the NonPrymary_ fields.
                sdkEventData.EventType = SDKEventType.NonPrimary;
                sdkEventData.NonPrimary_Name = bxfNonPrimary.NonPrimaryEventName;
                sdkEventData.NonPrymary_PrimaryEventIdRef = bxfNonPrimary.PrimaryEventId;
                sdkEventData.NonPrymary_Offset = OffsetToSDK(bxfNonPrimary);
            }

            // Macro.
            if (bxfMacro != null)
            {
                sdkEventData.EventType = SDKEventType.Macro;
                sdkEventData.Macro_Name = bxfMacro.MacroName;
            }
        }
        #endregion

        #region Offset
        /// <summary>
        /// Copies the non-empty entries to the front of a scratch array, then writes only that many
        /// offsets; for example, {"", "00:00:05:00"} gives one BXF offset holding "00:00:05:00".
        /// </summary>
        private void OffsetToBXF(ref BXF.NonPrimaryEvent nonPrimaryEvent, string[] value)
        {
            // Remove ""s. 
            int i = 0;
            var sdkOffset = new string[value.Length];
            for (int j = 0; j < value.Length; j++)
            {
                if (!string.IsNullOrEmpty(value[j]))
                {
                    sdkOffset[i] = value[j];
                    i++;
                }
            }

            // i is the count of kept entries, so trailing scratch slots are never written.
            nonPrimaryEvent.Offset = new BXF.NonPrimaryEventOffset[i];
            for (int j = 0; j < i; j++)
            {
                nonPrimaryEvent.Offset[j] = new BXF.NonPrimaryEventOffset();
                nonPrimaryEvent.Offset[j].OffsetTime = new BXF.BxfSmpteTime();
                nonPrimaryEvent.Offset[j].OffsetTime.SmpteTimeCode = sdkOffset[j];
            }
        }

        /// <summary>
        /// The result always has two slots. Slots with no BXF offset stay null, an offset that
        /// has no OffsetTime gives an empty string, and offsets past the second are not read.
        /// </summary>
        private string[] OffsetToSDK(BXF.NonPrimaryEvent nonPrimaryEvent)
        {
            // Slots are allocated up front, so the result length is fixed however many offsets BXF
            // holds.
            var str = new string[CBXF.XSD.MaxNonPrimaryEventOffsets];
            if (nonPrimaryEvent.Offset != null)
            {
                for (int i = 0; i < nonPrimaryEvent.Offset.Length && i < str.Length; i++)
                {
                    str[i] = isObj(nonPrimaryEvent.Offset[i].OffsetTime) ? nonPrimaryEvent.Offset[i].OffsetTime.SmpteTimeCode : string.Empty;
                }
            }

            return str;
        }
        #endregion

        #region NonProgramDetail
        /// <summary>
        /// Always replaces SpotType with a new object holding the given value.
        /// </summary>
        private void setSpotType(ref BXF.NonProgramDetail nonProgramDetail, string value)
        {
            nonProgramDetail.SpotType = new BXF.NonProgramDetailSpotType();
            nonProgramDetail.SpotType.Value = value;
        }
        private string getSpotType(BXF.NonProgramDetail nonProgramDetail)
        {
            return nonProgramDetail.SpotType.Value;
        }
        private void setAdType(ref BXF.NonProgramDetail nonProgramDetail, string value)
        {
        }
        private string getAdType(BXF.NonProgramDetail nonProgramDetail)
        {
            return string.Empty;
        }
        #endregion
    }
}
