/*
 * Sends each kind of BXF message between a traffic agent and an automation agent that the Boxes
 * helper sets up and tears down. Each test subscribes to an event on the receiving agent and
 * creates an expectation that the handler completes. It then sends from the other agent and blocks
 * in Boxes.Wait until the result arrives before asserting on it. Several tests post raw XML to an
 * agent's URL to check the HTTP reply directly.
 */
using System;
using System.Net;
using Xunit;

namespace BXFSDK.Tests
{
    public class ExchangeTests
    {
        [Fact]
        public void SendAsRunDeliversBasicAndCompleteAsRuns()
        {
            // The list holds a basic as-run, a complete as-run that wraps a whole event with a
            // nested element, and one that carries only a billing code and no event id.
            SDKAsRunList list = new SDKAsRunList();
            list.ScheduleName = "As run";
            SDKAsRunEvent basic = new SDKAsRunEvent();
            basic.EventId = "urn:uuid:00000000-0000-0000-0000-0000000000b1";
            basic.BillingReferenceCode = "BILL7";
            basic.Content = new SDKContent();
            basic.Content.HouseNumber = "H9";
            basic.Content.Name = "Evening News";
            basic.Content.Description = "Local news";
            basic.Status = new[] { SDKAsRunStatusType.AiredWithoutDiscrepancy, SDKAsRunStatusType.TechnicalDifficulty };
            basic.Type = SDKScheduleEventType.Comment;
            basic.StartDateTime = new DateTime(2026, 12, 15);
            basic.Duration = SDKTimecode.Parse("00:00:30:00");
            basic.EventNotes = new[] { "late" };
            SDKAsRunEvent complete = new SDKAsRunEvent();
            complete.Event = Boxes.Event(SDKEventType.PrimaryProgram, DateTime.Today, "06:00:00:00");
            complete.Event.Elements = new[] { Boxes.Event(SDKEventType.PrimaryProgram, DateTime.Today, "06:00:00:00") };
            complete.Status = new[] { SDKAsRunStatusType.Preempted };
            complete.Type = SDKScheduleEventType.BreakHeader;
            SDKAsRunEvent billed = new SDKAsRunEvent();
            billed.BillingReferenceCode = "BILL8";
            list.AddAsRunEvent(basic);
            list.AddAsRunEvent(complete);
            list.AddAsRunEvent(billed);

            using (Boxes boxes = new Boxes())
            {
                var arrived = Boxes.Expect<SDKAsRunList>();
                boxes.Traffic.OnAsRun += l => arrived.TrySetResult(l);
                boxes.Automation.SendAsRun(list);
                // Wait blocks until the OnAsRun handler has completed the expectation with the
                // received list.
                SDKAsRunList got = Boxes.Wait(arrived);

                Assert.Equal("As run", got.ScheduleName);
                // No action was set on the list, yet it arrives as add.
                Assert.Equal(SDKActionType.add, got.Action);
                // An as-run without an Event arrives as a basic one, with Complete false, and its
                // content, status, type, start, duration and notes are all kept.
                Assert.False(got[0].Complete);
                Assert.Equal(basic.EventId, got[0].EventId);
                Assert.Equal("BILL7", got[0].BillingReferenceCode);
                Assert.Equal("H9", got[0].Content.HouseNumber);
                Assert.Equal("Evening News", got[0].Content.Name);
                Assert.Equal("Local news", got[0].Content.Description);
                Assert.Equal(basic.Status, got[0].Status);
                Assert.Equal(SDKScheduleEventType.Comment, got[0].Type);
                Assert.Equal(new DateTime(2026, 12, 15), got[0].StartDateTime);
                Assert.Equal("00:00:30:00", got[0].Duration.ToString());
                Assert.Equal(new[] { "late" }, got[0].EventNotes);

                // An as-run that wraps an Event arrives as a complete one, and the nested element
                // keeps its id.
                Assert.True(got[1].Complete);
                Assert.Equal(complete.Event.Data.EventId, got[1].Event.Data.EventId);
                Assert.Equal(complete.Event.Elements[0].Data.EventId, got[1].Event.Elements[0].Data.EventId);
                Assert.Equal(complete.Status, got[1].Status);
                Assert.Equal(SDKScheduleEventType.BreakHeader, got[1].Type);

                // An as-run that arrived without an event id converts back.
                BXF.BasicAsRun again = (BXF.BasicAsRun)new SDKAsRunEventConverter().ToBXF(got[2]).Item;
                Assert.Equal("BILL8", again.AsRunEventId.BillingReferenceCode);
            }
        }

        /// <summary>
        /// Fills in the fields that dub and purge transfers share: a fresh transfer id, non-program
        /// content with the given house number, a promo spot type, one source location and one
        /// empty destination. xmlSOM holds a raw XML fragment that carries its own namespace.
        /// </summary>
        private static T Transfer<T>(T transfer, string houseNumber) where T : SDKTransferBase
        {
            transfer.TransferId = Guid.NewGuid();
            transfer.NonProgram_Content = new SDKContent();
            transfer.NonProgram_Content.HouseNumber = houseNumber;
            transfer.NonProgram_SpotType = "Promo";
            transfer.Source = new SDKTransferMedia();
            transfer.Source.Location = new[] { new SDKTransferMedia_Location() };
            transfer.Source.Location[0].xmlSOM = "<BxfSmpteTime><SmpteTimeCode xmlns='http://smpte-ra.org/schemas/2021/2008/BXF'>00:00:10:00</SmpteTimeCode></BxfSmpteTime>";
            transfer.Destination = new[] { new SDKTransferMedia() };
            return transfer;
        }

        [Fact]
        public void DubAndPurgeListsReachTheAutomationAgent()
        {
            SDKDubList dubs = new SDKDubList();
            SDKDubTransfer dub = Transfer(new SDKDubTransfer(), "DUB1");
            dubs.AddDubTransfer(dub);
            SDKPurgeList purges = new SDKPurgeList();
            // The purge switches to program content, which checks that a missing non-program
            // content arrives as null.
            SDKPurgeTransfer purge = Transfer(new SDKPurgeTransfer(), "PURGE1");
            purge.NonProgram_Content = null;
            purge.Program_Content = new SDKContent();
            purge.Program_Content.HouseNumber = "PURGE1";
            purges.AddPurgeTransfer(purge);

            using (Boxes boxes = new Boxes())
            {
                var dubArrived = Boxes.Expect<SDKDubList>();
                var purgeArrived = Boxes.Expect<SDKPurgeList>();
                boxes.Automation.OnDubList += l => dubArrived.TrySetResult(l);
                boxes.Automation.OnPurgeList += l => purgeArrived.TrySetResult(l);

                boxes.Traffic.SendDubList(dubs);
                // The purge is sent only after the dub has arrived, so each Wait matches its own
                // list.
                SDKDubTransfer gotDub = Boxes.Wait(dubArrived)[0];
                boxes.Traffic.SendPurgeList(purges);
                SDKPurgeTransfer gotPurge = Boxes.Wait(purgeArrived)[0];

                Assert.Equal(dub.TransferId, gotDub.TransferId);
                Assert.Equal("DUB1", gotDub.NonProgram_Content.HouseNumber);
                Assert.Equal("Promo", gotDub.NonProgram_SpotType);
                Assert.Contains("00:00:10:00", gotDub.Source.Location[0].xmlSOM);
                // The empty destination still arrives as exactly one non-null entry.
                Assert.Single(gotDub.Destination);
                Assert.NotNull(gotDub.Destination[0]);

                Assert.Equal(purge.TransferId, gotPurge.TransferId);
                Assert.Equal("PURGE1", gotPurge.Program_Content.HouseNumber);
                Assert.Null(gotPurge.NonProgram_Content);
            }
        }

        [Fact]
        public void HeartbeatCarriesTheSendersConfiguredIdentity()
        {
            using (Boxes boxes = new Boxes())
            {
                var arrived = Boxes.Expect<SDKMessageHeader>();
                boxes.Automation.OnHeartbeat += header => arrived.TrySetResult(header);
                // SendHeartbeat needs no arguments, because the sender's identity comes from the
                // traffic agent's configuration.
                boxes.Traffic.SendHeartbeat();
                SDKMessageHeader got = Boxes.Wait(arrived);

                Assert.Equal("Heartbeat", got.messageType);
                // Origin, origin type, user name and destination match what Boxes configured for
                // the traffic side. The id is a fresh urn:uuid.
                Assert.Equal("Traffic", got.origin);
                Assert.Equal("TrafficSystem", got.originType);
                Assert.Equal("tester", got.userName);
                Assert.Equal("Automation", got.destination);
                Assert.StartsWith("urn:uuid:", got.id);
            }
        }

        [Fact]
        public void AckReachesTrafficAndNakIsAnErrorReply()
        {
            using (Boxes boxes = new Boxes())
            {
                var ack = Boxes.Expect<SDKMessageHeader>();
                var raw = Boxes.Expect<string>();
                boxes.Traffic.OnACK += header => ack.TrySetResult(header);
                // Only replies are captured as raw text, so the earlier acknowledgement does not
                // complete this expectation.
                boxes.Traffic.OnBxfXmlMessage += xml => { if (xml.Contains("Reply")) raw.TrySetResult(xml); return false; };
                SDKMessageHeader received = new SDKMessageHeader();
                received.id = "urn:uuid:" + Guid.NewGuid();

                // Both the ACK and the NAK answer the same received header, so both refer to its
                // id.
                boxes.Automation.SendACK(received);
                SDKMessageHeader gotAck = Boxes.Wait(ack);
                // The NAK is not raised as OnACK. It arrives only as raw XML, as a Reply with
                // status error, carrying the given error code and description and the original
                // message id.
                boxes.Automation.SendNAK(received, "channel_missing", "No channel 9");
                string nak = Boxes.Wait(raw);

                Assert.Equal("Acknowledgement", gotAck.messageType);
                Assert.Equal("Automation", gotAck.origin);
                Assert.Contains("messageType=\"Reply\"", nak);
                Assert.Contains("originMessageId=\"" + received.id + "\"", nak);
                Assert.Contains("status=\"error\"", nak);
                Assert.Contains("error=\"channel_missing\"", nak);
                Assert.Contains("errorDescription=\"No channel 9\"", nak);
            }
        }

        [Fact]
        public void AutoReplyAnswersWithAckOrNakAndOtherwiseWithNothing()
        {
            using (Boxes boxes = new Boxes())
            {
                var invalid = Boxes.Expect<string>();
                boxes.Automation.OnInvalidBxfXmlMessage += xml => invalid.TrySetResult(xml);

                string id = "urn:uuid:" + Guid.NewGuid();
                // The automation agent answers a post in the HTTP response body. A valid heartbeat
                // gets an Acknowledgement that names the heartbeat's id.
                var ok = Boxes.Post(boxes.AutomationUrl, Boxes.Message("Heartbeat", id, ""));
                string ack = ok.Content.ReadAsStringAsync().Result;
                Assert.Equal(HttpStatusCode.OK, ok.StatusCode);
                Assert.Contains("messageType=\"Acknowledgement\"", ack);
                Assert.Contains("originMessageId=\"" + id + "\"", ack);

                // Fails the schema: an element the message may not hold.
                string bad = Boxes.Message("Heartbeat", id, "<Bogus />");
                string nak = Boxes.Post(boxes.AutomationUrl, bad).Content.ReadAsStringAsync().Result;
                // The invalid-message handler receives exactly the text that was posted.
                Assert.Equal(bad, Boxes.Wait(invalid));
                // The NAK for a schema failure still recovers the original id from the header and
                // reports processing_exception.
                Assert.Contains("messageType=\"Reply\"", nak);
                Assert.Contains("status=\"error\"", nak);
                Assert.Contains("error=\"processing_exception\"", nak);
                Assert.Contains("originMessageId=\"" + id + "\"", nak);

                // Passes the schema but cannot be deserialized.
                string undeserializable = Boxes.Message("Information", id, "<BxfData><Schedule type='Weekly' /></BxfData>");
                nak = Boxes.Post(boxes.AutomationUrl, undeserializable).Content.ReadAsStringAsync().Result;
                // This message passes the schema but cannot be deserialized, which gets its own
                // error description.
                Assert.Contains("errorDescription=\"BXF Message Deserialize Error\"", nak);

                // No header to recover: no answer.
                Assert.Equal("", Boxes.Post(boxes.AutomationUrl, "not xml").Content.ReadAsStringAsync().Result);

                // The traffic agent does not reply on its own.
                Assert.Equal("", Boxes.Post(boxes.TrafficUrl, Boxes.Message("Heartbeat", id, "")).Content.ReadAsStringAsync().Result);
            }
        }

        [Fact]
        public void ProcessResponseTurnsStatusesIntoContentMessagesAndAsyncAcksIntoAckOrNak()
        {
            using (Boxes boxes = new Boxes())
            {
                // Several messages arrive in this test, so they are queued in a
                // BlockingCollection. next takes them in order and fails if nothing comes within
                // 10 s.
                var messages = new System.Collections.Concurrent.BlockingCollection<string>();
                var ack = Boxes.Expect<SDKMessageHeader>();
                boxes.Traffic.OnBxfXmlMessage += xml => { messages.Add(xml); return false; };
                boxes.Traffic.OnACK += header => ack.TrySetResult(header);
                Func<string> next = () =>
                {
                    string xml;
                    Assert.True(messages.TryTake(out xml, 10000), "nothing arrived within 10 s");
                    return xml;
                };

                // A dub status built from a house number and an alternate id becomes a content
                // message with action add. It carries both values, and the alternate id is typed
                // ISCI.
                boxes.Automation.ProcessResponse(new SDKResponse(SDKResponseType.DubStatus, new object[] { "H1", "A1" }, "dub", true, "", Guid.NewGuid()));
                string dub = next();
                Assert.Contains("<ContentMetaData action=\"add\">", dub);
                Assert.Contains("<HouseNumber>H1</HouseNumber>", dub);
                Assert.Contains("<AlternateId idType=\"ISCI\">A1</AlternateId>", dub);

                // A purge status becomes a content message with action remove that carries only an
                // untyped alternate id and no house number.
                boxes.Automation.ProcessResponse(new SDKResponse(SDKResponseType.PurgeStatus, new object[] { "H2", "H2" }, "purge", true, "", Guid.NewGuid()));
                string purge = next();
                Assert.Contains("<ContentMetaData action=\"remove\">", purge);
                Assert.Contains("<AlternateId>H2</AlternateId>", purge);
                Assert.DoesNotContain("HouseNumber", purge);

                Guid origin = Guid.NewGuid();
                // A successful async ACK raises OnACK at traffic and also arrives as raw XML whose
                // originMessageId is the Guid passed in.
                boxes.Automation.ProcessResponse(new SDKResponse(SDKResponseType.AsyncACK, null, "async", true, "", origin));
                Assert.Equal("Acknowledgement", Boxes.Wait(ack).messageType);
                Assert.Contains("originMessageId=\"" + origin + "\"", next());

                // A failed async ACK becomes a NAK whose error is processing_exception and whose
                // description is the text passed in.
                boxes.Automation.ProcessResponse(new SDKResponse(SDKResponseType.AsyncACK, null, "async", false, "disk full", origin));
                string nak = next();
                Assert.Contains("status=\"error\"", nak);
                Assert.Contains("error=\"processing_exception\"", nak);
                Assert.Contains("errorDescription=\"disk full\"", nak);
            }
        }

        [Fact]
        public void QueryAndQueryResponseReachTheOtherAgent()
        {
            SDKQuery query = new SDKQuery();
            // WhereClause is written through array elements without new, so it is a value type,
            // and each element starts with default fields.
            query.WhereClause = new WhereClause[2];
            query.WhereClause[0].WhereClauseName = "HouseNumber";
            query.WhereClause[0].WhereClauseValue = "H1";
            query.WhereClause[1].WhereClauseName = "Channel";
            query.WhereClause[1].WhereClauseValue = "7";
            query.ReturnStructure = new[] { "Schedule" };

            using (Boxes boxes = new Boxes())
            {
                var asked = Boxes.Expect<SDKQuery>();
                var answered = Boxes.Expect<SDKQueryResponse>();
                boxes.Automation.OnBxfQuery += (header, q) => asked.TrySetResult(q);
                boxes.Traffic.OnBxfQueryResponse += (header, r) => answered.TrySetResult(r);

                BXF.BxfMessage request = new BXF.BxfMessage();
                request.id = "urn:uuid:" + Guid.NewGuid();
                request.dateTime = DateTime.Now;
                request.messageType = BXF.MessageType.Request;
                // The query is wrapped in a request message by hand and sent with SendBxfMessage.
                // The automation side receives it through OnBxfQuery.
                request.Item = new SDKQueryConverter().ToBXF(query);
                boxes.Traffic.SendBxfMessage(request);
                SDKQuery got = Boxes.Wait(asked);

                // Both where-clause pairs and the return structure arrive in order.
                Assert.Equal(2, got.WhereClause.Length);
                Assert.Equal("HouseNumber", got.WhereClause[0].WhereClauseName);
                Assert.Equal("H1", got.WhereClause[0].WhereClauseValue);
                Assert.Equal("Channel", got.WhereClause[1].WhereClauseName);
                Assert.Equal("7", got.WhereClause[1].WhereClauseValue);
                Assert.Equal(new[] { "Schedule" }, got.ReturnStructure);

                BXF.BxfMessage reply = new BXF.BxfMessage();
                reply.id = "urn:uuid:" + Guid.NewGuid();
                reply.dateTime = DateTime.Now;
                reply.messageType = BXF.MessageType.Reply;
                // The reply is sent with an empty query response. The test only checks that it
                // reaches the traffic side.
                reply.Item = new BXF.BxfMessageBxfQueryResponse();
                boxes.Automation.SendBxfMessage(reply);
                Assert.NotNull(Boxes.Wait(answered));
            }
        }
    }
}
