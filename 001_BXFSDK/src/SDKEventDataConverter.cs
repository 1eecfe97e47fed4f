/*
 * Converts event data between the BXF EventData and SDKEventData shapes. Each direction copies the
 * ids and the title itself. It then hands the same pair of objects to the program converter for
 * event-kind fields, and to the date-time processor for start, timecode, end and duration. The
 * transition converter and the action converter run last. The three helper converters are created
 * once per instance and reused on every call.
 */
using System;
using BXF = BXFSDK.BXF;

using DTO = System.DateTimeOffset;
using DT = System.DateTime;

namespace BXFSDK
{
    ///<summary>BXF EventDataType と SDK SDKEventDataType の相互変換。</summary>
    public class SDKEventDataConverter : BasicLib
    {
        #region BXF -> SDK
        /// <summary>BXF EventDataType をSDK SDKEventDataType に変換します。</summary>
        /// <param name="eventData">BXF EventDataType.</param>
        /// <returns>SDKEventDataType.</returns>
        public SDKEventData ToSDK(BXF.EventData eventData)
        {
            if (eventData == null)
                return null;

            SDKEventData sdkEventData = new SDKEventData();
            // Without an EventId, EventId and BillingReferenceCode keep their SDKEventData
            // defaults.
            if (eventData.EventId != null)
            {
                // An id item that is not a string is passed on as null by the as cast.
                sdkEventData.EventId = UUID2Guid(eventData.EventId.Item as string);
                sdkEventData.BillingReferenceCode = eventData.EventId.BillingReferenceCode;
            }

            // A missing title yields empty strings for both the title and its language.
            sdkEventData.EventTitle = EventTitleToSDK(ref eventData, out sdkEventData.EventTitleLang);
            // The insert-after id goes through the same UUID conversion, with no string cast
            // because it is read directly.
            sdkEventData.InsertAfterEventId = UUID2Guid(eventData.InsertAfterEventId);

            // Program.
            ProgramConv.ToSDK(ref eventData, ref sdkEventData);

            // 時刻処理
            sdkEventData.StartDateTime = DateTimeProc.GetStartDateTime(eventData);
            sdkEventData.Timecode = DateTimeProc.GetTimecode(eventData);
            sdkEventData.EndDateTime = DateTimeProc.GetEndDateTime(eventData);
            sdkEventData.Duration = DateTimeProc.GetDuration(eventData);

            // Modes cross between the enum families by name text through ToEnum.
            sdkEventData.StartMode = ToEnum<SDKStartMode>(eventData.StartMode.ToString());
            sdkEventData.EndMode = ToEnum<SDKEndMode>(eventData.EndMode.ToString());

            // Transition.
            TransitionConv.ToSDK(ref eventData, ref sdkEventData);

            // Action.
            sdkEventData.Action = new SDKActionConverter().ToSDK(eventData.actionSpecified, eventData.action);

            return sdkEventData;
        }
        #endregion


        #region SDK -> BXF
        /// <summary>SDK SDKEventDataType をBXF EventDataType に変換します。</summary>
        /// <param name="sdkEventData">SDKEventDataType.</param>
        /// <returns>BXF EventDataType.</returns>
        public BXF.EventData ToBXF(SDKEventData sdkEventData)
        {
            if (sdkEventData == null)
                return null;

            BXF.EventData eventData = new BXF.EventData();

            // An EventId object is always written, holding whatever the SDK id converts to.
            eventData.EventId = new BXF.EventExtId();
            eventData.EventId.Item = Guid2UUID(sdkEventData.EventId);
            eventData.EventId.BillingReferenceCode = ValueOrNull(sdkEventData.BillingReferenceCode);
            eventData.InsertAfterEventId = Guid2UUID(sdkEventData.InsertAfterEventId);
            // eventData is new here, so the helper always creates a fresh BxfText for the title.
            EventTitleToBXF(ref eventData, sdkEventData.EventTitle, sdkEventData.EventTitleLang);

            // Program
            ProgramConv.ToBXF(ref eventData, ref sdkEventData);

            // 時刻処理
            DateTimeProc.SetStartDateTime(ref eventData, sdkEventData.StartDateTime, sdkEventData.Timecode);
            DateTimeProc.SetTimecode(ref eventData, sdkEventData.Timecode);
            DateTimeProc.SetEndDateTime(ref eventData, sdkEventData.EndDateTime);
            DateTimeProc.SetDuration(ref eventData, sdkEventData.Duration);

            eventData.StartMode = ToEnum<BXF.StartModeType>(sdkEventData.StartMode.ToString());
            eventData.EndMode = ToEnum<BXF.EndModeType>(sdkEventData.EndMode.ToString());

            // Transition
            TransitionConv.ToBXF(ref eventData, ref sdkEventData);

            // Action
            eventData.action = new SDKActionConverter().ToBXF(ref eventData.actionSpecified, sdkEventData.Action);


            return eventData;
        }
        #endregion

        #region EventTitle
        /// <summary>BXF.EventTitle -> SDK.EventTitle/EventTitleLang</summary>
        private string EventTitleToSDK(ref BXF.EventData eventData, out string lang)
        {
            if (isObj(eventData.EventTitle))
            {
                lang = eventData.EventTitle.lang;
                return eventData.EventTitle.Value;
            }

            lang = string.Empty;
            return string.Empty;
        }

        /// <summary>SDK.EventTitle/EventTitleLang -> BXF.EventTitle.</summary>
        private void EventTitleToBXF(ref BXF.EventData eventData, string value, string lang)
        {
            // An existing title object is reused and overwritten; otherwise a new one is created.
            eventData.EventTitle = eventData.EventTitle == null ? new BXF.BxfText() : eventData.EventTitle;
            eventData.EventTitle.Value = value;
            eventData.EventTitle.lang = lang;
        }
        #endregion

        #region Private Fields
        /// <summary>
        /// Helper converters owned by this instance; calls on the same instance share them.
        /// </summary>
        private SDKDateTimeProcessor DateTimeProc = new SDKDateTimeProcessor();
        private SDKProgramConverter ProgramConv = new SDKProgramConverter();
        private SDKTransitionConverter TransitionConv = new SDKTransitionConverter();
        #endregion
    }
}
