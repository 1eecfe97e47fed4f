/*
 * Checks the small converters and helpers that sit between the SDK types and the BXF classes
 * without any network traffic. These are timecode parsing and frame arithmetic, flattening and
 * ordering of schedule events, the event comparer, header and id conversion, and the fallbacks
 * each converter takes on null, missing or unknown input. Every check builds its objects locally
 * and calls one method directly, so the tests share no state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace BXFSDK.Tests
{
    public class ConverterTests
    {
        [Fact]
        public void TimecodesParsePrintAndConvert()
        {
            // Surrounding spaces are trimmed before parsing, and each field becomes one byte.
            SDKTimecode tc = SDKTimecode.Parse(" 01:02:03:04 ");
            Assert.Equal(new byte[] { 1, 2, 3, 4 }, new[] { tc.Hours, tc.Minutes, tc.Seconds, tc.Frames });
            Assert.False(tc.Dropframe);
            // ToString prints every field as two digits and uses ':' before the frames for a
            // non-drop timecode.
            Assert.Equal("01:02:03:04", tc.ToString());
            // A ';' before the frames marks drop-frame, and the same separator is printed back.
            Assert.Equal("01:02:03;04", SDKTimecode.Parse("01:02:03;04").ToString());
            // '.' also marks drop-frame, while ',' does not, as the next line shows.
            Assert.True(SDKTimecode.Parse("01.02.03.04").Dropframe);
            Assert.False(SDKTimecode.Parse("01,02,03,04").Dropframe);
            // Passing false as the third argument forces a non-drop timecode even though the text
            // uses ';'.
            Assert.False(SDKTimecode.Parse("01:02:03;04", null, false).Dropframe);
            // Each bad input gives null instead of throwing: null, blank text, three fields, a
            // non-numeric field, and a frame value of 256 that does not fit in a byte.
            foreach (string bad in new[] { null, " ", "01:02:03", "01:02:03:xx", "01:02:03:256" })
                Assert.Null(SDKTimecode.Parse(bad));

            // The default rate is 30 frames per second. One hour is 3 600 000 ms and 15 frames add
            // 500 ms, giving 3 600 500.
            Assert.Equal(3600500, SDKTimecode.Parse("01:00:00:15").ToMilliseconds());
            // At 25 frames per second each frame lasts 40 ms, so 1 s plus 5 frames is 1000 + 200 =
            // 1200 ms.
            Assert.Equal(1200, SDKTimecode.Parse("00:00:01:05", 25).ToMilliseconds());

            // Converting from a TimeSpan also uses 30 frames per second: 500 ms becomes 15 frames.
            SDKTimecode half = (SDKTimecode)TimeSpan.FromMilliseconds(500);
            Assert.Equal(15, half.Frames);
            Assert.Equal("00:00:00:15", ((SDKTimecode)(TimeSpan)SDKTimecode.Parse("00:00:00:15")).ToString());
            // The TimeSpan here is 1 day, 2 h, 3 min and 4 s. The day is dropped and only
            // 02:03:04:00 is printed.
            Assert.Equal("02:03:04:00", ((SDKTimecode)new TimeSpan(1, 2, 3, 4)).ToString());
        }

        [Fact]
        public void RawListFlattensAndOrdersEventsAndKeepsCommercialsOnRequest()
        {
            // The child is nested in program, one event starts the day before, and one carries the
            // remove action. This covers sorting by date and time, flattening of nested elements,
            // and filtering.
            DateTime day = new DateTime(2026, 12, 15);
            SDKEvent program = Boxes.Event(SDKEventType.PrimaryProgram, day, "10:00:00:00");
            SDKEvent child = Boxes.Event(SDKEventType.PrimaryNonProgram, day, "11:00:00:00");
            program.Elements = new[] { child };
            SDKEvent spot = Boxes.Event(SDKEventType.PrimaryNonProgram, day, "09:00:00:00");
            SDKEvent header = Boxes.Event(SDKEventType.PrimaryBreakHeader, day, "09:00:00:00");
            SDKEvent yesterday = Boxes.Event(SDKEventType.PrimaryProgram, day.AddDays(-1), "23:00:00:00");
            SDKEvent removed = Boxes.Event(SDKEventType.PrimaryProgram, day, "12:00:00:00");
            removed.Action = SDKActionType.remove;

            SDKSchedule schedule = new SDKSchedule();
            foreach (SDKEvent e in new[] { program, spot, header, yesterday, removed })
                schedule.AddEvent(e);
            List<SDKEvent> all = new List<SDKEvent>();
            // Passing false asks for every event, not only the commercial ones.
            schedule.ToRawList(ref all, false);
            // Yesterday's event comes first. The break header precedes the spot at the same 09:00
            // start even though it was added later. The child follows its parent although its own
            // time is 11:00.
            Assert.Equal(new[] { yesterday, header, spot, program, child, removed }, all);
            // ToRawList empties the parent's Elements while flattening, so the child has to be
            // reattached before the second call.
            Assert.Empty(program.Elements);

            program.Elements = new[] { child };
            List<SDKEvent> commercials = new List<SDKEvent>();
            // Passing true keeps only the commercial kinds.
            schedule.ToRawList(ref commercials, true);
            // The kept events are the header, the spot and the nested non-program child, plus the
            // removed program. The two programs still in the schedule are left out.
            Assert.Equal(new[] { header, spot, child, removed }, commercials);
        }

        [Fact]
        public void EventComparerPutsLinksBeforeTimesAndTiesWithoutData()
        {
            DateTime day = new DateTime(2026, 12, 15);
            SDKEventComparer comparer = new SDKEventComparer();
            SDKEvent late = Boxes.Event(SDKEventType.PrimaryProgram, day, "12:00:00:00");
            SDKEvent early = Boxes.Event(SDKEventType.PrimaryProgram, day, "08:00:00:00");
            // With no link between them, the event that starts earlier sorts first.
            Assert.True(comparer.Compare(early, late) < 0);

            // Making early point at late with InsertAfterEventId reverses the time order: the link
            // wins, and early now sorts after late.
            early.Data.InsertAfterEventId = late.Data.EventId;
            Assert.Equal(-1, comparer.Compare(late, early));
            Assert.Equal(1, comparer.Compare(early, late));
            // CompareByID agrees with the link order.
            Assert.Equal(1, comparer.CompareByID(early, late));

            SDKEvent noData = new SDKEvent();
            // An event with no data, no start date or no timecode compares equal to anything.
            // Sorting therefore leaves it where it was.
            Assert.Equal(0, comparer.Compare(noData, late));
            SDKEvent noStart = Boxes.Event(SDKEventType.PrimaryProgram, day, "01:00:00:00");
            noStart.Data.StartDateTime = null;
            Assert.Equal(0, comparer.Compare(noStart, late));
            SDKEvent noTimecode = Boxes.Event(SDKEventType.PrimaryProgram, day, "01:00:00:00");
            noTimecode.Data.Timecode = null;
            Assert.Equal(0, comparer.Compare(noTimecode, late));
        }

        [Fact]
        public void HeaderConverterFallsBackAndIdHelpersRoundTrip()
        {
            SDKMessageHeaderConverter converter = new SDKMessageHeaderConverter();
            SDKMessageHeader header = new SDKMessageHeader();
            header.id = "urn:uuid:1";
            // The date is stored as text in the local culture's format, and ToBXF parses it back
            // into a DateTime.
            header.dateTime = new DateTime(2026, 12, 15, 6, 0, 0).ToString();
            header.messageType = "Heartbeat";
            header.origin = "Traffic";
            header.destination = "Automation";
            header.status = "ok";
            BXF.BxfMessage message = converter.ToBXF(header);
            Assert.Equal(new DateTime(2026, 12, 15, 6, 0, 0), message.dateTime);
            Assert.Equal(BXF.MessageType.Heartbeat, message.messageType);
            SDKMessageHeader back = converter.ToSDK(message);
            // Converting back to the SDK header restores all six fields unchanged, including the
            // original date text.
            Assert.Equal(new[] { "urn:uuid:1", header.dateTime, "Heartbeat", "Traffic", "Automation", "ok" },
                new[] { back.id, back.dateTime, back.messageType, back.origin, back.destination, back.status });

            // Unparseable date text falls back to the current time, which is why the result is
            // bounded by before and DateTime.Now.
            header.dateTime = "not a date";
            // Message types match case-sensitively: "heartbeat" is not recognised and becomes
            // Information.
            header.messageType = "heartbeat";
            DateTime before = DateTime.Now;
            message = converter.ToBXF(header);
            Assert.InRange(message.dateTime, before, DateTime.Now);
            Assert.Equal(BXF.MessageType.Information, message.messageType);

            BasicLib lib = new SDKContentConverter();
            Guid guid = Guid.NewGuid();
            // ShortUID strips only the urn:uuid: prefix and returns any other id unchanged.
            // LongUID adds the prefix only when it is missing.
            Assert.Equal("ABC", lib.ShortUID("urn:uuid:ABC"));
            Assert.Equal("a:b", lib.ShortUID("a:b"));
            Assert.Equal("urn:uuid:ABC", lib.LongUID("ABC"));
            Assert.Equal("urn:uuid:ABC", lib.LongUID("urn:uuid:ABC"));
            Assert.Equal(guid, lib.UUID2Guid(lib.Guid2UUID(guid)));
            Assert.Equal("urn:uuid:" + guid, lib.Guid2UUID(guid));
            // Guid.Empty converts to null. Text that is not a Guid, including empty text, converts
            // back to Guid.Empty.
            Assert.Null(lib.Guid2UUID(Guid.Empty));
            Assert.Equal(Guid.Empty, lib.UUID2Guid("urn:uuid:nope"));
            Assert.Equal(Guid.Empty, lib.UUID2Guid(""));
            string id = lib.NewId();
            // A new id is upper-case apart from its lower-case urn:uuid: prefix and always holds a
            // real Guid.
            Assert.Equal(id.ToUpper().Replace("URN:UUID:", "urn:uuid:"), id);
            Assert.NotEqual(Guid.Empty, lib.UUID2Guid(id));
        }

        [Fact]
        public void ConvertersFallBackOnMissingOrUnknownValues()
        {
            SDKAction action = new SDKAction();
            // ActionAsString ignores case, and any unknown word sets the action to none.
            action.ActionAsString("UPDATE");
            Assert.Equal(SDKActionType.update, action.Action);
            action.ActionAsString("later");
            Assert.Equal(SDKActionType.none, action.Action);
            // When the first argument is false, the converter returns none even though remove is
            // passed.
            Assert.Equal(SDKActionType.none, new SDKActionConverter().ToSDK(false, BXF.actionType.remove));

            SDKContentConverter content = new SDKContentConverter();
            Assert.Null(content.ToSDK(null));
            BXF.ContentMetaData meta = new BXF.ContentMetaData();
            meta.ContentId = new BXF.BxfContentId();
            // With two house numbers in the content id, the last one wins. A name that is absent
            // becomes the empty string, not null.
            meta.ContentId.Items = new object[] { new BXF.BxfHouseNumber { Value = "H1" }, new BXF.BxfHouseNumber { Value = "H2" } };
            SDKContent sdk = content.ToSDK(meta);
            Assert.Equal("H2", sdk.HouseNumber);
            Assert.Equal("", sdk.Name);

            SDKDateTimeProcessor times = new SDKDateTimeProcessor();
            // A BXF duration of hours:minutes:seconds with no frames converts to 30 000 ms. Text
            // that does not parse gives null.
            Assert.Equal(30000, times.GetDuration(new BXF.BxfDuration { Item = "00:00:30" }).ToMilliseconds());
            Assert.Null(times.GetDuration(new BXF.BxfDuration { Item = "half a minute" }));
            Assert.Null(times.BxfDateTime2DateTime(new BXF.BxfDateTime()));
            // An empty BXF date-time, or an object that is not a date-time type at all, gives
            // null.
            Assert.Null(times.BxfDateTime2DateTime(42));
            BXF.EventData utc = new BXF.EventData();
            utc.StartDateTime = new BXF.EventDataStartDateTime { Item = new BXF.BxfUtcDateTime { Value = new DateTime(2026, 12, 15, 6, 0, 0) } };
            // After a timecode is set on an event whose start is given in UTC, GetStartDateTime
            // returns only the date, at midnight.
            times.SetTimecode(ref utc, SDKTimecode.Parse("06:00:00:00"));
            Assert.Equal(new DateTime(2026, 12, 15), times.GetStartDateTime(utc));

            SDKScheduleConverter<SDKSchedule> schedules = new SDKScheduleConverter<SDKSchedule>();
            BXF.Schedule channel = schedules.ToBXF(new SDKSchedule());
            // Empty name and description arrays on the channel give an empty channel name instead
            // of failing.
            channel.Channel = new BXF.Channel { Name = new BXF.TextType[0], Description = new BXF.TextType[0] };
            Assert.Equal("", schedules.ToSDK(channel, "", Guid.Empty).ChannelName);

            // The identification attribute is read as the integer 5 when the type is deserialized
            // on its own.
            BXF.DiiType dii = (BXF.DiiType)new System.Xml.Serialization.XmlSerializer(typeof(BXF.DiiType)).Deserialize(
                new System.IO.StringReader("<DiiType identification='5' />"));
            Assert.Equal(5, dii.Identification);

            // The event-data and transfer converters return null for null input.
            Assert.Null(new SDKEventDataConverter().ToSDK(null));
            Assert.Null(new SDKTransferConverter().ToSDK(null, Guid.Empty));

            // The first name="value" pair is read. The trailing text still produces a second
            // where-clause entry, and that entry's name is null.
            SDKQuery query = new SDKQueryConverter().ToSDK(new BXF.BxfMessageBxfQuery { WhereClause = "a=\"1\" and junk" });
            Assert.Equal("a", query.WhereClause[0].WhereClauseName);
            Assert.Equal("1", query.WhereClause[0].WhereClauseValue);
            Assert.Null(query.WhereClause[1].WhereClauseName);
        }
    }
}
