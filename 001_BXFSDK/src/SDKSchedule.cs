/*
 * Holds a schedule of SDKEvent items on top of the shared event array in SDKScheduleBase. Events
 * are appended with AddEvent and read by index. ToRawList flattens each event and its child
 * Elements into one sorted list.
 */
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

        /// <summary>
        /// The numeric schedule id is kept in the first four bytes of ScheduleId.
        /// </summary>
        public SDKSchedule(int scheduleId, byte scheduleType, string scheduleName, string dayPattern, SDKDate scheduleStart, SDKDate scheduleEnd)
            : this()
        {
            // For example, scheduleId 5 gives the Guid 00000005-0000-0000-0000-000000000000.
            ScheduleId = new Guid(scheduleId, 0, 0, new byte[8]);
            // A cast from byte succeeds even when no named SDKScheduleType member has that value.
            Type = (SDKScheduleType)scheduleType;
            ScheduleName = scheduleName;
            this.dayPattern = dayPattern;
            ScheduleStart = scheduleStart.Value;
            ScheduleEnd = scheduleEnd.Value;
        }

        public int Version = 1;
        public System.Xml.XmlAttribute[] AnyAttribute;

        /// <summary>
        /// Returns a copy of this schedule that takes its id and name from source.
        /// </summary>
        public SDKSchedule Copy(SOAPSchedule source)
        {
            // MemberwiseClone is shallow, so the copy shares the event array and the Actions stack
            // with this schedule.
            SDKSchedule copy = (SDKSchedule)MemberwiseClone();
            copy.ScheduleId = source.ScheduleId;
            copy.ScheduleName = source.ScheduleName;
            return copy;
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

        public void ToRawList(ref List<SDKEvent> rawList, bool commercialsOnly)
        {
            int n = Length;
            for (int i = 0; i < n; ++i)
            {
                SDKEvent eVent = this[i];
                if (eVent != null)
                {
                    // With commercialsOnly false every event is kept; otherwise only commercial
                    // events or events whose Action is remove are kept.
                    if (commercialsOnly == false || eVent.isCommercial == true || eVent.Action == SDKActionType.remove)
                        rawList.Add(eVent);

                    int d = eVent.Elements.Length;
                    for (int j = 0; j < d; j++)
                    {
                        SDKEvent rawSdkEvent = eVent.Elements[j];
                        // A child is kept when it is commercial or when its parent event's Action
                        // is remove.
                        if (commercialsOnly == false || rawSdkEvent.isCommercial == true || eVent.Action == SDKActionType.remove)
                            rawList.Add(rawSdkEvent);
                    }

                    // Elements are cleared after copying, so this call changes the schedule and a
                    // second call yields only top-level events.
                    eVent.Elements = new SDKEvent[0];
                }
            }

            IComparer<SDKEvent> comparator = new SDKEventComparer();
            // The sort covers the whole list, including entries already in rawList before the
            // call.
            rawList.Sort(comparator);
        }
    }
}
