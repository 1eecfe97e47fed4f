/*
 * Converts between BXF ScheduleAsRun and SDKAsRunEvent in both directions, choosing BasicAsRun or
 * CompleteAsRun from the event's Complete flag or from the BXF item's type. ToSDK and ToBXF both
 * first point the asRunDetail field at the detail being read or built. The private AsRunDetail
 * properties then read from or write into that field, so it must be set before they are touched.
 * The field stays on the instance between calls. Status and type values cross between the two enum
 * families by their name text through ToEnum.
 */
using System;
using BXF = BXFSDK.BXF;
using DTO = System.DateTimeOffset;
using DT = System.DateTime;

namespace BXFSDK
{
    /// <summary>SDKAsRunEvent に対する相互変換クラス。</summary>
    public class SDKAsRunEventConverter : BasicLib
    {
        #region BXF->SDK
        private SDKDateTimeProcessor DateTimeConv = new SDKDateTimeProcessor();
        private BXF.ScheduleAsRun scheduleAsRun;
        /// <summary>
        /// Shared working state, set by ToSDK from the incoming item or created fresh by ToBXF, and
        /// read by every AsRunDetail property.
        /// </summary>
        private BXF.AsRunDetail asRunDetail;    // BasicAsRun or CompleteAsRun. 

        /// <summary>BXF ScheduleAsRun を SDKAsRunEvent に変換します。</summary>
        /// <param name="scheduleAsRun">BXF ScheduleAsRun</param>
        /// <returns>SDKAsRunEvent</returns>
        public SDKAsRunEvent ToSDK(BXF.ScheduleAsRun scheduleAsRun)
        {
            if (scheduleAsRun == null)
                return null;

            this.scheduleAsRun = scheduleAsRun;

            var sdkAsRunEvent = new SDKAsRunEvent();
            if (scheduleAsRun.Item is BXF.BasicAsRun)
            {
                BXF.BasicAsRun basicAsRun = scheduleAsRun.Item as BXF.BasicAsRun;
                asRunDetail = basicAsRun.AsRunDetail;
                // An id item that is not a string becomes null through the as cast; a missing
                // AsRunEventId gives an empty string.
                sdkAsRunEvent.EventId = isObj(basicAsRun.AsRunEventId) ? basicAsRun.AsRunEventId.Item as string : string.Empty;
                sdkAsRunEvent.BillingReferenceCode = isObj(basicAsRun.AsRunEventId) ? basicAsRun.AsRunEventId.BillingReferenceCode : null;

                // Convert BXFContent to SDKContent.
                SDKContent sdkContent = new SDKContentConverter().ToSDK(basicAsRun.Content);
                // Setting Content, like setting EventId, marks the SDK event as not complete.
                sdkAsRunEvent.Content = sdkContent;
            }

            // Item holds one object, so at most one of the two branches runs; an item of neither
            // type leaves Complete null.
            if (scheduleAsRun.Item is BXF.CompleteAsRun)
            {
                BXF.CompleteAsRun completeAsRun = scheduleAsRun.Item as BXF.CompleteAsRun;
                asRunDetail = completeAsRun.AsRunDetail;
                // Convert BXFEvent to SDKEvent.
                sdkAsRunEvent.Event = new SDKEventConverter().ToSDK(completeAsRun);
            }

            // These reads all go through the asRunDetail field set in the branch above.
            sdkAsRunEvent.Status = AsRunDetailStatus;
            sdkAsRunEvent.Type = AsRunDetailType;
            sdkAsRunEvent.StartDateTime = DateTimeConv.GetStartDateTime(asRunDetail);
            sdkAsRunEvent.Duration = DateTimeConv.GetDuration(asRunDetail);
            sdkAsRunEvent.EventNotes = AsRunDetailEventNotes;

            return sdkAsRunEvent;
        }

        #endregion

        #region SDK->BXF
        /// <summary>SDKAsRunEvent を BXF ScheduleAsRun に変換します。</summary>
        /// <param name="sdkAsRunEvent">SDKAsRunEvent</param>
        /// <returns>BXF ScheduleAsRun</returns>
        public BXF.ScheduleAsRun ToBXF(SDKAsRunEvent sdkAsRunEvent)
        {
            if (sdkAsRunEvent == null)
                return null;

            scheduleAsRun = new BXF.ScheduleAsRun();
            // Created before the setters below, which write straight into it.
            asRunDetail = new BXF.AsRunDetail();

            AsRunDetailStatus = sdkAsRunEvent.Status;
            AsRunDetailType = sdkAsRunEvent.Type;
            DateTimeConv.SetStartDateTime(ref asRunDetail, sdkAsRunEvent.StartDateTime, null);
            DateTimeConv.SetDuration(ref asRunDetail, sdkAsRunEvent.Duration);
            AsRunDetailEventNotes = sdkAsRunEvent.EventNotes;

            // A null Complete matches neither branch, so this method never assigns Item in that
            // case.
            if (sdkAsRunEvent.Complete == false)
            {
                BXF.BasicAsRun basicAsRun = new BXF.BasicAsRun();
                basicAsRun.AsRunEventId = new BXFSDK.BXF.EventExtId();
                // An empty or null EventId becomes null, so no event id value is written.
                basicAsRun.AsRunEventId.Item = !string.IsNullOrEmpty(sdkAsRunEvent.EventId) ? sdkAsRunEvent.EventId : null;
                basicAsRun.AsRunEventId.BillingReferenceCode = sdkAsRunEvent.BillingReferenceCode;

                // Convert SDKContent to BXFContent.
                basicAsRun.Content = new SDKContentConverter().ToBXF(sdkAsRunEvent.Content);
                // The detail object filled by the setters above is attached only after all its
                // fields are written.
                basicAsRun.AsRunDetail = asRunDetail;
                scheduleAsRun.Item = basicAsRun;
            }

            if (sdkAsRunEvent.Complete == true)
            {
                // The event converter builds the CompleteAsRun, and the shared detail is attached
                // to it afterwards.
                BXF.CompleteAsRun completeAsRun = new SDKEventConverter().ToBXF<BXF.CompleteAsRun>(sdkAsRunEvent.Event);
                completeAsRun.AsRunDetail = asRunDetail;
                scheduleAsRun.Item = completeAsRun;
            }

            return scheduleAsRun;
        }

        #endregion

        #region AsRunDetail

        private SDKAsRunStatusType[] AsRunDetailStatus
        {
            get
            {
                // A missing status list reads as an empty array.
                if (asRunDetail.Status == null)
                    return new SDKAsRunStatusType[0];

                int n = asRunDetail.Status.Length;
                var sdkStatuses = new SDKAsRunStatusType[n];
                for (int i = 0; i < n; ++i)
                {
                    // Each status crosses by its name text, so each SDK value is matched to the
                    // BXF member with the same name.
                    sdkStatuses[i] = ToEnum<SDKAsRunStatusType>(asRunDetail.Status[i].ToString());
                }

                return sdkStatuses;
            }
            set
            {
                int n = value.Length;
                asRunDetail.Status = new BXF.AsRunStatusType[n];
                for (int i = 0; i < n; ++i)
                {
                    asRunDetail.Status[i] = ToEnum<BXF.AsRunStatusType>(value[i].ToString());
                }
            }
        }

        private SDKScheduleEventType AsRunDetailType
        {
            get
            {
                // When isObj reports no type, the result is None.
                if (isObj(asRunDetail.Type) == false)
                    return SDKScheduleEventType.None;

                return ToEnum<SDKScheduleEventType>(asRunDetail.Type.ToString());
            }
            set
            {
                asRunDetail.Type = ToEnum<BXF.ScheduleEventType>(value.ToString());
            }
        }

        private string[] AsRunDetailEventNotes
        {
            get
            {
                if (asRunDetail.EventNotes == null)
                    return new string[0];

                int n = asRunDetail.EventNotes.Length;
                var sdkEventNotes = new string[n];
                for (int i = 0; i < n; ++i)
                {
                    // Only the text of each note is kept; its lang attribute is dropped.
                    sdkEventNotes[i] = asRunDetail.EventNotes[i].Value;
                }

                return sdkEventNotes;
            }
            set
            {
                int n = value.Length;
                // Each string becomes its own BxfText; for example, two notes give a two-element
                // array with no lang set.
                asRunDetail.EventNotes = new BXF.BxfText[n];
                for (int i = 0; i < n; ++i)
                {
                    asRunDetail.EventNotes[i] = new BXF.BxfText();
                    // Ignore lang.
                    asRunDetail.EventNotes[i].Value = value[i];
                }
            }
        }
        #endregion
    }
}
