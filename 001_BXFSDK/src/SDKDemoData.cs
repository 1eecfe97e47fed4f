/*
 * Exercises the SDK's program, schedule and event types with fixed sample values and checks what
 * their constructors and Copy produce. Each check uses Debug.Assert, which is compiled only when
 * DEBUG is defined; the if-block after it then sets the expected value directly, so later steps
 * still see it in other builds. The methods are private and static and share no state, so each
 * runs alone and in any order.
 */
using System;
using System.Diagnostics;

using BXFSDK.BXF;

namespace BXFSDK
{
    public class SDKDemoData
    {
        /// <summary>
        /// Expects a program built with argument 1 to report Version 2 and source name "FIRST
        /// SOURCE"; a version mismatch is corrected by one IncrementVersion call, not by assigning
        /// the number.
        /// </summary>
        static void ProgramListDemo()
        {
            SDKProgram Program = new SDKProgram(1);

            Debug.Assert(Program.Version == 2);
            if (Program.Version != 2)
            {
                Program.IncrementVersion();
            }

            Debug.Assert(Program.SourceName == "FIRST SOURCE");
            // Equals is called on SourceName itself, so a null SourceName throws here instead of
            // reaching the assignment.
            if (!Program.SourceName.Equals("FIRST SOURCE"))
            {
                Program.SourceName = "FIRST SOURCE";
            }

            {
                // We add programs with two different types of BXF content IDs
                // 1. Eclipse BXF content ID
                // 2. ISCI content ID
                // The primary difference is that ISCI does not have a content ID type

                // Using a construction of new program with content ID parameters
                SOAP._BxfContentId programContentId = new SOAP._BxfContentId();
                // Follows the CBXF.XSD.BxfID pattern, "urn:uuid:" plus a GUID.
                programContentId.contentId = "urn:uuid:9112d27d-3c1c-424b-93b1-58f003baf6e6";
                programContentId.origin = "SOAP-App";

                SOAP._BxfAlternateContentId programAlternateContentId = new SOAP._BxfAlternateContentId();
                programAlternateContentId.alternateContentId = new SOAP._text();
                // Appending Program.Version gives "NEW ALT_ID 2" when the version check above
                // held.
                programAlternateContentId.alternateContentId.Value = "NEW ALT_ID " + Program.Version;
                programAlternateContentId.alternateOrigin = "SOAP-Test";

                programContentId.AlternateContentIds = new SOAP._BxfAlternateContentId[1] { programAlternateContentId };

                // A program built from a content ID is held to the same version and source
                // expectations as the plain program.
                SOAPProgram SOAPProgramWithProgramContentID = new SOAPProgram(programContentId, 1);


                Debug.Assert(SOAPProgramWithProgramContentID.Version == 2);
                if (SOAPProgramWithProgramContentID.Version != 2)
                {
                    SOAPProgramWithProgramContentID.IncrementVersion();
                }

                Debug.Assert(SOAPProgramWithProgramContentID.SourceName == "FIRST SOURCE");
                if (!SOAPProgramWithProgramContentID.SourceName.Equals("FIRST SOURCE"))
                {
                    SOAPProgramWithProgramContentID.SourceName = "FIRST SOURCE";
                }
            }

            {
                // Both sub-blocks declare a variable named programAlternateContentId, which is
                // allowed because each lives in its own braces.
                SOAP._BxfIsciContentId programIsciContentId = new SOAP._BxfIsciContentId();
                programIsciContentId.contentId = "IS11411AA511";
                programIsciContentId.origin = "SOAP-App";

                SOAP._BxfAlternateContentId programAlternateContentId = new SOAP._BxfAlternateContentId();
                programAlternateContentId.alternateContentId = new SOAP._text();
                programAlternateContentId.alternateContentId.Value = "NEW ALT_ID " + Program.Version;
                programAlternateContentId.alternateOrigin = "SOAP-Test-2";

                programIsciContentId.AlternateContentIds = new SOAP._BxfAlternateContentId[1] { programAlternateContentId };

                // The ISCI ID object goes to the same SOAPProgram constructor as the UUID one.
                SOAPProgram SOAPProgramWithIsciContentID = new SOAPProgram(programIsciContentId, 1);


                Debug.Assert(SOAPProgramWithIsciContentID.Version == 2);
                if (SOAPProgramWithIsciContentID.Version != 2)
                {
                    SOAPProgramWithIsciContentID.IncrementVersion();
                }

                Debug.Assert(SOAPProgramWithIsciContentID.SourceName == "FIRST SOURCE");
                if (!SOAPProgramWithIsciContentID.SourceName.Equals("FIRST SOURCE"))
                {
                    SOAPProgramWithIsciContentID.SourceName = "FIRST SOURCE";
                }
            }

        }

        static void ScheduleListDemo()
        {
            SDKDate now = SDKDate.GetDateTimeNow();
            SDKDate dayBefore = SDKDate.GetDateTimeDayBefore(now);
            SDKDate dayAfter = SDKDate.GetDateTimeDayAfter(now);

            // The schedule runs from one day before now to one day after; unlike programs, its
            // expected Version is 1 and a mismatch is fixed by assignment.
            SDKSchedule Schedule = new SDKSchedule(1, (byte)SDKScheduleType.Primary, "0000001", "ThisPattern", dayBefore, dayAfter);

            Debug.Assert(Schedule.Version == 1);
            if (Schedule.Version != 1)
            {
                Schedule.Version = 1;
            }

            Debug.Assert(Schedule.dayPattern == "ThisPattern");
            if (!Schedule.dayPattern.Equals("ThisPattern"))
            {
                Schedule.dayPattern = "ThisPattern";
            }
        }

        static void EventListDemo()
        {
            // Start and end both come from separate calls for the current time, so they may differ
            // slightly.
            SDKSchedule Schedule = new SDKSchedule(222, (byte)SDKScheduleType.Primary, "Schedule-222", "ThisPattern", SDKDate.GetDateTimeNow(), SDKDate.GetDateTimeNow());
            SDKDate now = SDKDate.GetDateTimeNow();
            SDKDate dayBefore = SDKDate.GetDateTimeDayBefore(now);
            SDKDate dayAfter = SDKDate.GetDateTimeDayAfter(now);

            // The second argument is the schedule-type value 1 cast to byte; it is compared with
            // EventType below.
            SDKScheduleEvent scheduleEvent = new SDKScheduleEvent(0, (byte)SDKScheduleType.Primary, dayAfter, 0, Schedule);

            Debug.Assert(scheduleEvent.ScheduleEventId == 0);
            Debug.Assert(scheduleEvent.Version == 1);
            if (scheduleEvent.Version != 1)
            {
                scheduleEvent.Version = 1;
            }

            // The event is expected to take ScheduleId 222 from the schedule passed in, while its
            // own first argument, 0, becomes ScheduleEventId.
            Debug.Assert(scheduleEvent.ScheduleId == 222);
            Debug.Assert(scheduleEvent.EventType == (byte)SDKScheduleType.Primary);
            Debug.Assert(scheduleEvent.Date.Equals(dayAfter));
            Debug.Assert(scheduleEvent.Time == 0);

            // With Time 0, ScheduleDateTime is expected to equal dayAfter's date at 00:00:00, so a
            // Time of 0 maps to midnight of Date.
            Debug.Assert(scheduleEvent.ScheduleDateTime.Equals(new SDKDate(dayAfter.Year, dayAfter.Month, dayAfter.Day, 0, 0, 0)));
        }

        static void CopyScheduleListDemo()
        {
            SDKDate now = SDKDate.GetDateTimeNow();
            SDKDate dayBefore = SDKDate.GetDateTimeDayBefore(now);
            SDKDate dayAfter = SDKDate.GetDateTimeDayAfter(now);

            SDKSchedule Schedule = new SDKSchedule(1, (byte)SDKScheduleType.Primary, "0000001", "ThisPattern", dayBefore, dayAfter);

            // The source has a string ID "99" and a different name and pattern, but the same type
            // and dates as Schedule.
            SOAPSchedule SourceSchedule = new SOAPSchedule("99", (byte)SDKScheduleType.Primary, "SOURCE-2345", "NEW ThisPattern2", dayBefore, dayAfter);


            // Copy is called on Schedule with SourceSchedule as its argument and returns an
            // SDKSchedule.
            SDKSchedule TargetSchedule = Schedule.Copy(SourceSchedule); ;

            Debug.Assert(Schedule.ScheduleId != SourceSchedule.ScheduleId);
            Debug.Assert(Schedule.Type == SourceSchedule.Type);
            Debug.Assert(Schedule.ScheduleName != SourceSchedule.ScheduleName);
            Debug.Assert(Schedule.dayPattern != SourceSchedule.dayPattern);
            Debug.Assert(Schedule.ScheduleStart.Equals(SourceSchedule.ScheduleStart));
            Debug.Assert(Schedule.ScheduleEnd.Equals(SourceSchedule.ScheduleEnd));
            Debug.Assert(Schedule.AnyAttribute == null && SourceSchedule.AnyAttribute == null);

            // The target is expected to differ from Schedule in ScheduleId and ScheduleName but
            // keep its type, dayPattern, dates and null AnyAttribute, so the source's "NEW
            // ThisPattern2" is not expected on it.
            Debug.Assert(Schedule.ScheduleId != TargetSchedule.ScheduleId);
            Debug.Assert(Schedule.Type == TargetSchedule.Type);
            Debug.Assert(Schedule.dayPattern == TargetSchedule.dayPattern);
            Debug.Assert(Schedule.ScheduleStart.Equals(TargetSchedule.ScheduleStart));
            Debug.Assert(Schedule.ScheduleEnd.Equals(TargetSchedule.ScheduleEnd));
            Debug.Assert(Schedule.AnyAttribute == null && TargetSchedule.AnyAttribute == null);
            Debug.Assert(Schedule.ScheduleName != TargetSchedule.ScheduleName);
        }

        static void HeaderElementListDemo()
        {
            SDKDate now = SDKDate.GetDateTimeNow();
            SDKDate oneDayAfter = SDKDate.GetDateTimeDayAfter(now);

            // Builds a schedule spanning the day before now to oneDayAfter.
            SDKSchedule Schedule = new SDKSchedule(222, (byte)SDKScheduleType.Primary, "Schedule-222", "ThisPattern", SDKDate.GetDateTimeDayBefore(now), oneDayAfter);
        }
    }
}
