/*
 * Holds one as-run record whose Complete flag tracks which form it was last filled in. Setting
 * Event makes it true, while setting EventId, BillingReferenceCode or Content makes it false, so
 * the last setter called wins. Complete stays null until one of them is set.
 */
using System;
using BXF = BXFSDK.BXF;
using DTO = System.DateTimeOffset;
using DT = System.DateTime;

namespace BXFSDK
{
    /// <summary>Class of SDKAsRunEvent.</summary>
    public class SDKAsRunEvent : SDKEventBase
    {
        public SDKScheduleEventType Type;
        public SDKTimecode Duration;

        private bool? complete;
        /// <summary>True when Event is set; false when EventId, BillingReferenceCode or Content is set.</summary>
        public bool? Complete { get { return complete; } }

        private string eventId = String.Empty;
        private string brc = String.Empty;
        private SDKEvent eVent;
        private SDKContent content;

        public SDKAsRunStatusType[] Status = new SDKAsRunStatusType[0];
        /// <summary>
        /// A new record starts with the current local time, not null.
        /// </summary>
        public DT? StartDateTime = DT.Now;
        public string[] EventNotes = new string[0];

        public SDKEvent Event
        {
            get { return eVent; }
            set
            {
                eVent = value;
                complete = true;
            }
        }
        public string EventId
        {
            get { return eventId; }
            set
            {
                eventId = value;
                complete = false;
            }
        }
        public string BillingReferenceCode
        {
            // An empty stored code reads back as null; brc starts empty, so an unset code reads as
            // null.
            get { return brc == null || brc.Length <= 0 ? null : brc; }
            set
            {
                brc = value;
                complete = false;
            }
        }
        public SDKContent Content
        {
            get { return content; }
            set
            {
                content = value;
                complete = false;
            }
        }

    }
}
