using System;
using System.Collections.Generic;

namespace BXFSDK
{
    /// <summary>ScheduleステータスのSDKスキーマルート要素。</summary>
    public class SDKSchedule : SDKScheduleBase
    {
        public SDKSchedule()
            : base()
        {
            // Initialize event array with 0; for avoiding nullreference.
            eVents = new SDKEvent[0];
        }

        /// <summary>イベント数とアクセスするとSDKEventを、アクセスすると配列を返す。</summary>
        /// <param name="index">index</param>
        public SDKEvent this[int index]
        {
            get
            {
                return getEvent(index) as SDKEvent;
            }
            set
            {
                setEvent(index, value);
            }
        }

        public void AddEvent(SDKEvent Event)
        {
            Add(Event);
        }

        /// <summary>
        /// Flattens each event and its Elements into rawList, sorted by SDKEventComparer. Entries
        /// already in rawList are included in the sort.
        /// </summary>
        public void ToRawList(ref List<SDKEvent> rawList, bool commercialsOnly)
        {
            int n = Length;
            for (int i = 0; i < n; ++i)
            {
                SDKEvent eVent = this[i];
                if (eVent != null)
                {
                    // With commercialsOnly set, events whose Action is remove are still kept. For
                    // child elements this depends on the parent's Action.
                    if (commercialsOnly == false || eVent.isCommercial == true || eVent.Action == SDKActionType.remove)
                        rawList.Add(eVent);

                    int d = eVent.Elements.Length;
                    for (int j = 0; j < d; j++)
                    {
                        SDKEvent rawSdkEvent = eVent.Elements[j];
                        if (commercialsOnly == false || rawSdkEvent.isCommercial == true || eVent.Action == SDKActionType.remove)
                            rawList.Add(rawSdkEvent);
                    }

                    // Elements are cleared after flattening, so a second call adds only the
                    // top-level events.
                    eVent.Elements = new SDKEvent[0];
                }
            }

            // Sorting runs after all events are added, so their order in the schedule does not
            // matter.
            IComparer<SDKEvent> comparator = new SDKEventComparer();
            rawList.Sort(comparator);
        }
    }
}
