/*
 * Wraps a DateTime truncated to whole seconds, so two instances built from times that differ only
 * in milliseconds compare equal and hash alike. All factory methods route through FromDateTime,
 * which keeps that truncation.
 */
using System;

namespace BXFSDK
{
    /// <summary>
    /// Date and time to the second, compared by value.
    /// </summary>
    public class SDKDate
    {
        internal DateTime Value;

        public SDKDate(int year, int month, int day, int hour, int minute, int second)
        {
            // DateTime throws ArgumentOutOfRangeException for impossible parts, such as day 31 in
            // a 30-day month or hour 24.
            Value = new DateTime(year, month, day, hour, minute, second);
        }

        public int Year { get { return Value.Year; } }
        public int Month { get { return Value.Month; } }
        public int Day { get { return Value.Day; } }

        public static SDKDate GetDateTimeNow()
        {
            // Uses local time, not UTC. For example, 12:00:00.750 becomes 12:00:00.
            return FromDateTime(DateTime.Now);
        }

        public static SDKDate GetDateTimeDayBefore(SDKDate date)
        {
            // AddDays carries across month and year ends, so the first of a month gives the last
            // day of the month before, with the time of day kept.
            return FromDateTime(date.Value.AddDays(-1));
        }

        public static SDKDate GetDateTimeDayAfter(SDKDate date)
        {
            return FromDateTime(date.Value.AddDays(1));
        }

        internal static SDKDate FromDateTime(DateTime value)
        {
            return new SDKDate(value.Year, value.Month, value.Day, value.Hour, value.Minute, value.Second);
        }

        public override bool Equals(object obj)
        {
            SDKDate other = obj as SDKDate;
            // DateTime equality compares ticks only, so Kind is ignored. A null or non-SDKDate
            // argument gives false.
            return other != null && other.Value == Value;
        }

        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }
    }
}
