using System;

namespace BXFSDK
{
    /// <summary>
    /// One event of a numbered schedule, on a date and at a time in seconds after midnight.
    /// </summary>
    public class SDKScheduleEvent
    {
        public int ScheduleEventId;
        public int Version = 1;
        public int ScheduleId;
        public byte EventType;
        public SDKDate Date;
        public int Time;

        public SDKScheduleEvent(int scheduleEventId, byte eventType, SDKDate date, int time, SDKSchedule schedule)
        {
            ScheduleEventId = scheduleEventId;
            EventType = eventType;
            Date = date;
            Time = time;
            // SDKSchedule keeps its numeric id in the first four bytes of ScheduleId.
            ScheduleId = BitConverter.ToInt32(schedule.ScheduleId.ToByteArray(), 0);
        }

        public SDKDate ScheduleDateTime
        {
            get { return SDKDate.FromDateTime(Date.Value.Date.AddSeconds(Time)); }
        }
    }
}
