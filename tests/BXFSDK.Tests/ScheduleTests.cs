/*
 * Sends whole schedules between the two agents and checks what arrives. One test builds a schedule
 * from SDK objects with every event kind and most fields set, then compares field by field after
 * it crosses. The other posts hand-written BXF XML to test the receiving rules: action
 * inheritance, nested elements, UTC starts and offset limits. That test then sends the received
 * schedules back the other way.
 */
using System;
using Xunit;

namespace BXFSDK.Tests
{
    public class ScheduleTests
    {
        /// <summary>
        /// All events share this day, and their start dates compare against it.
        /// </summary>
        private static readonly DateTime Day = new DateTime(2026, 12, 15);

        private static SDKEvent Event(SDKEventType type, string timecode, string houseNumber)
        {
            // Each event gets a 30-second duration and no end time, and content that holds only
            // the given house number.
            SDKEvent e = Boxes.Event(type, Day, timecode);
            e.Data.Duration = SDKTimecode.Parse("00:00:30:00");
            e.Data.EndDateTime = null;
            e.Content = new SDKContent();
            e.Content.HouseNumber = houseNumber;
            return e;
        }

        [Fact]
        public void SendSchedulesDeliversEveryEventKindToThePartner()
        {
            SDKSchedule schedule = new SDKSchedule();
            schedule.ChannelNumber = "7";
            schedule.ChannelShortName = "WOT";
            schedule.ChannelName = "WOT Television";
            schedule.ScheduleName = "Evening";
            schedule.ScheduleStart = Day.AddHours(18);
            schedule.ScheduleEnd = Day.AddHours(20);
            schedule.Action = SDKActionType.update;

            SDKEvent program = Event(SDKEventType.PrimaryProgram, "18:00:00;00", "NEWS1");
            program.Data.EventTitle = "News";
            program.Data.EventTitleLang = "eng";
            program.Data.StartMode = SDKStartMode.Fixed;
            program.Data.EndMode = SDKEndMode.Duration;
            program.Data.PrimaryProgram_SegmentNumber = "1";
            program.Data.PrimaryProgram_ProgramName = "Evening News";
            program.Data.AudioTransitionMode = new[] { SDKAudioTransitionMode.Over };
            program.Data.AudioTransitionRate = new[] { SDKAudioTransitionRate.Fast };
            program.Data.AudioTransitionType = new[] { SDKAudioTransitionType.Mix };
            program.Data.VideoTransitionInType = SDKVideoTransitionType.CrossFade;
            program.Data.VideoTransitionInRate = SDKVideoRate.Slow;
            program.Data.VideoTransitionPattern = "wipe1";
            program.Data.VideoTransitionSom = "00:00:01:00";
            program.Content.AlternateId = "ISCI0001";
            program.Content.AlternateIdType = "ISCI";

            SDKEvent spot = Event(SDKEventType.PrimaryNonProgram, "18:30:00;00", "SPOT1");
            spot.Data.PrimaryNonProgram_SpotType = "Commercial";
            spot.Data.InsertAfterEventId = program.Data.EventId;
            spot.Action = SDKActionType.remove;

            SDKEvent logo = Event(SDKEventType.NonPrimary, "18:00:05;00", "LOGO1");
            logo.Data.NonPrimary_Name = "Logo";
            // The reference keeps the urn:uuid: prefix, and the third offset is null.
            logo.Data.NonPrymary_PrimaryEventIdRef = "urn:uuid:" + program.Data.EventId;
            logo.Data.NonPrymary_Offset = new[] { "00:00:05:00", "00:00:10:00", null };

            SDKEvent macro = Event(SDKEventType.Macro, "18:31:00;00", "MACRO1");
            macro.Data.Macro_Name = "Crawl";
            SDKEvent comment = Event(SDKEventType.Comment, "18:32:00;00", "NOTE1");
            comment.Data.EventTitle = "note";

            foreach (SDKEvent e in new[] { program, spot, logo, macro, comment })
                schedule.AddEvent(e);

            using (Boxes boxes = new Boxes())
            {
                var arrived = Boxes.Expect<SDKSchedule>();
                boxes.Automation.OnSchedules += (header, s) => arrived.TrySetResult(s);
                boxes.Traffic.SendSchedules(new[] { schedule });
                SDKSchedule got = Boxes.Wait(arrived);

                Assert.Equal("7", got.ChannelNumber);
                Assert.Equal("WOT", got.ChannelShortName);
                Assert.Equal("WOT Television", got.ChannelName);
                Assert.Equal("Evening", got.ScheduleName);
                Assert.Equal(Day.AddHours(18), got.ScheduleStart);
                Assert.Equal(Day.AddHours(20), got.ScheduleEnd);
                Assert.Equal(SDKActionType.update, got.Action);
                // All five events arrive, in the order they were added.
                Assert.Equal(5, got.Length);

                SDKEventData p = got[0].Data;
                Assert.Equal(program.Data.EventId, p.EventId);
                Assert.Equal(SDKEventType.PrimaryProgram, p.EventType);
                Assert.Equal("News", p.EventTitle);
                Assert.Equal("eng", p.EventTitleLang);
                Assert.Equal(Day, p.StartDateTime);
                Assert.Equal("18:00:00;00", p.Timecode.ToString());
                Assert.Equal("00:00:30:00", p.Duration.ToString());
                Assert.Equal(SDKStartMode.Fixed, p.StartMode);
                Assert.Equal(SDKEndMode.Duration, p.EndMode);
                Assert.Equal("1", p.PrimaryProgram_SegmentNumber);
                Assert.Equal("Evening News", p.PrimaryProgram_ProgramName);
                Assert.Equal(new[] { SDKAudioTransitionMode.Over }, p.AudioTransitionMode);
                Assert.Equal(new[] { SDKAudioTransitionRate.Fast }, p.AudioTransitionRate);
                Assert.Equal(new[] { SDKAudioTransitionType.Mix }, p.AudioTransitionType);
                Assert.Equal(SDKVideoTransitionType.CrossFade, p.VideoTransitionInType);
                Assert.Equal(SDKVideoRate.Slow, p.VideoTransitionInRate);
                // The out transition was never set, so it arrives as None.
                Assert.Equal(SDKVideoTransitionType.None, p.VideoTransitionOutType);
                Assert.Equal("wipe1", p.VideoTransitionPattern);
                Assert.Equal("00:00:01:00", p.VideoTransitionSom);
                Assert.Equal("NEWS1", got[0].Content.HouseNumber);
                Assert.Equal("ISCI0001", got[0].Content.AlternateId);
                Assert.Equal("ISCI", got[0].Content.AlternateIdType);
                // The program had no action of its own and arrives with the schedule's update
                // action. The spot keeps its own remove action.
                Assert.Equal(SDKActionType.update, got[0].Action);

                Assert.Equal(SDKEventType.PrimaryNonProgram, got[1].Data.EventType);
                Assert.Equal("Commercial", got[1].Data.PrimaryNonProgram_SpotType);
                Assert.Equal(program.Data.EventId, got[1].Data.InsertAfterEventId);
                Assert.Equal(SDKActionType.remove, got[1].Action);
                // The spot had no audio transitions, and they arrive as an empty array, not null.
                Assert.Empty(got[1].Data.AudioTransitionMode);

                Assert.Equal(SDKEventType.NonPrimary, got[2].Data.EventType);
                Assert.Equal("Logo", got[2].Data.NonPrimary_Name);
                Assert.Equal("urn:uuid:" + program.Data.EventId, got[2].Data.NonPrymary_PrimaryEventIdRef);
                // The null third offset is dropped, leaving two.
                Assert.Equal(new[] { "00:00:05:00", "00:00:10:00" }, got[2].Data.NonPrymary_Offset);

                Assert.Equal(SDKEventType.Macro, got[3].Data.EventType);
                Assert.Equal("Crawl", got[3].Data.Macro_Name);
                Assert.Equal(SDKEventType.Comment, got[4].Data.EventType);
                Assert.Equal("note", got[4].Data.EventTitle);
                Assert.Equal("NOTE1", got[4].Content.HouseNumber);

                // The other direction: automation to traffic.
                var back = Boxes.Expect<SDKSchedule>();
                boxes.Traffic.OnSchedules += (header, s) => back.TrySetResult(s);
                SDKSchedule small = new SDKSchedule();
                small.ScheduleName = "Back";
                small.AddEvent(Event(SDKEventType.PrimaryProgram, "20:00:00:00", "BACK1"));
                boxes.Automation.SendSchedules(new[] { small });
                SDKSchedule gotBack = Boxes.Wait(back);
                Assert.Equal("Back", gotBack.ScheduleName);
                Assert.Equal("BACK1", gotBack[0].Content.HouseNumber);
            }
        }

        /// <summary>
        /// Builds one ScheduledEvent element. action is raw attribute text placed inside the
        /// opening tag, empty for none. elements and data are XML fragments inserted as they are.
        /// </summary>
        private static string ScheduledEvent(string id, string action, string start, string elements, string data = "")
        {
            return $"<ScheduledEvent{action}><EventData><EventId><EventId>urn:uuid:{id}</EventId></EventId>" +
                $"<StartDateTime>{start}</StartDateTime>{data}</EventData>{elements}</ScheduledEvent>";
        }

        [Fact]
        public void ReceivedActionsAreInheritedAndNestedElementsAndUtcStartsAreRead()
        {
            // The schedule is marked update. The first event has two nested elements and a cut
            // transition, the second says remove, and the third gives its start only in UTC, with
            // no timecode.
            const string smpte = "<SmpteDateTime broadcastDate='2026-12-15'><SmpteTimeCode>06:00:00:00</SmpteTimeCode></SmpteDateTime>";
            string elements = "<ScheduleElements><EventData><EventId><EventId>urn:uuid:00000000-0000-0000-0000-0000000000e1</EventId></EventId></EventData></ScheduleElements>" +
                "<ScheduleElements><EventData><EventId><EventId>urn:uuid:00000000-0000-0000-0000-0000000000e2</EventId></EventId></EventData></ScheduleElements>";
            string xml = Boxes.Message("Information", "urn:uuid:" + Guid.NewGuid(),
                "<BxfData><Schedule type='Primary' action='update'>" +
                ScheduledEvent("00000000-0000-0000-0000-000000000001", "", smpte, elements,
                    "<Transitions><VideoTransitions><TransitionInType>Cut</TransitionInType></VideoTransitions></Transitions>") +
                ScheduledEvent("00000000-0000-0000-0000-000000000002", " action='remove'", smpte, "") +
                ScheduledEvent("00000000-0000-0000-0000-000000000003", "", "<UtcDateTime>2026-12-15T06:10:00Z</UtcDateTime>", "") +
                "</Schedule></BxfData>");

            using (Boxes boxes = new Boxes())
            {
                var arrived = Boxes.Expect<SDKSchedule>();
                boxes.Automation.OnSchedules += (header, s) => arrived.TrySetResult(s);
                boxes.Traffic.SendBxfXmlMessage(xml);
                SDKSchedule got = Boxes.Wait(arrived);

                Assert.Equal(3, got.Length);
                Assert.Equal(SDKActionType.update, got[0].Action);
                // Both nested elements are read, and every element inherits the update action from
                // the schedule.
                Assert.Equal(2, got[0].Elements.Length);
                Assert.Equal(new Guid("00000000-0000-0000-0000-0000000000e2"), got[0].Elements[1].Data.EventId);
                Assert.All(got[0].Elements, e => Assert.Equal(SDKActionType.update, e.Action));
                Assert.Equal(SDKActionType.remove, got[1].Action);
                Assert.Equal(SDKActionType.update, got[2].Action);
                // The UTC start arrives without a timecode, and its instant is the same as the UTC
                // time that was sent.
                Assert.Null(got[2].Data.Timecode);
                Assert.Equal(new DateTime(2026, 12, 15, 6, 10, 0, DateTimeKind.Utc), got[2].Data.StartDateTime.Value.ToUniversalTime());

                // The worker that read the UTC start is still running.
                var next = Boxes.Expect<SDKMessageHeader>();
                boxes.Automation.OnHeartbeat += header => next.TrySetResult(header);
                // A heartbeat that still arrives after the UTC schedule shows the automation side
                // is still receiving.
                boxes.Traffic.SendHeartbeat();
                Boxes.Wait(next);

                // The schedule as received, without a channel, a video pattern or a timecode,
                // goes back to traffic; so does one with a third offset and one with no events.
                var echoed = new System.Collections.Concurrent.BlockingCollection<SDKSchedule>();
                boxes.Traffic.OnSchedules += (header, s) => echoed.Add(s);
                boxes.Automation.SendSchedules(new[] { got });
                Assert.True(echoed.TryTake(out SDKSchedule back, 10000));
                // The received schedule had no channel, and it goes back with an empty channel
                // name. The cut transition and the date of the UTC start are kept.
                Assert.Equal("", back.ChannelName);
                Assert.Equal(SDKVideoTransitionType.Cut, back[0].Data.VideoTransitionInType);
                Assert.Equal(new DateTime(2026, 12, 15), back[2].Data.StartDateTime.Value.Date);

                string offsets = "<Offset><OffsetTime><SmpteTimeCode>00:00:01:00</SmpteTimeCode></OffsetTime></Offset>";
                // This event has three offsets, and only two come back.
                boxes.Automation.SendBxfXmlMessage(Boxes.Message("Information", "urn:uuid:" + Guid.NewGuid(),
                    "<BxfData><Schedule type='Primary'>" + ScheduledEvent("00000000-0000-0000-0000-000000000004", "", smpte, "",
                    "<NonPrimaryEvent><NonPrimaryEventName>Logo</NonPrimaryEventName>" + offsets + offsets + offsets + "</NonPrimaryEvent>") +
                    "</Schedule></BxfData>"));
                Assert.True(echoed.TryTake(out back, 10000));
                Assert.Equal(new[] { "00:00:01:00", "00:00:01:00" }, back[0].Data.NonPrymary_Offset);
                // A schedule with no events still arrives, with length zero.
                boxes.Automation.SendSchedules(new[] { new SDKSchedule() });
                Assert.True(echoed.TryTake(out back, 10000));
                Assert.Equal(0, back.Length);
            }
        }
    }
}
