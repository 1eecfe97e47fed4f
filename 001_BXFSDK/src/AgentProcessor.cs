/*
 * Turns inbound BXF messages into SDK objects and passes them to the owning agent's callbacks. It
 * also builds outbound headers and ACK and NAK replies. ProcessBxfMessage first offers the raw XML
 * to the agent, then converts the header and dispatches by message type. Information payloads are
 * split into schedules, as-run items, dubs and purges. Outbound text goes through the queue base's
 * EnqueueOut. The Attributes field is shared state: the constructor sets defaults, LoadCfg and
 * GatherPartnerInfo overwrite them, and GatherBxfMessageHeader stamps them onto every message
 * built here.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;

using BXFSDK.BXF;

namespace BXFSDK
{
    public class AgentProcessor : MessageQueueProcessor
    {
        /// <summary>
        /// Local identity and partner addressing copied into each outgoing header. Destination
        /// fields come from the configuration or from GatherPartnerInfo.
        /// </summary>
        internal AgentAttr Attributes;

        //Callback
        internal override bool ProcessBxfMessage(BxfMessage bxfMessage)
        {
            // If the agent's raw-XML callback returns true, the message counts as handled: no
            // typed callback runs and the method returns true.
            if (_parentAgent.callbackBxfXmlMessage(bxfMessage.ToString()))
            {
                return true;
            }

            SDKMessageHeader bxfHeader = (new SDKMessageHeaderConverter()).ToSDK(bxfMessage);

            // Message types not listed here, and payloads whose item is not the expected class,
            // get no typed callback, and the method still returns false.
            switch(bxfMessage.messageType)
            {
                case MessageType.Acknowledgement:
                    _parentAgent.callbackACK(bxfHeader);
                    break;
                case MessageType.Heartbeat:
                    _parentAgent.callbackHeartbeat(bxfHeader);
                    break;
                case MessageType.Information:
                    if (bxfMessage.Item is BxfMessageBxfData)
                    {
                        ProcessBxfMessageBxfData(bxfHeader, bxfMessage.Item as BxfMessageBxfData);
                    }
                    break;
                case MessageType.Request:
                    if (bxfMessage.Item is BxfMessageBxfQuery)
                    {
                        ProcessBxfMessageBxfQuery(bxfHeader, bxfMessage.Item as BxfMessageBxfQuery);
                    }
                    break;
                case MessageType.Reply:
                    if (bxfMessage.Item is BxfMessageBxfQueryResponse)
                    {
                        ProcessBxfMessageBxfQueryResponse(bxfHeader, bxfMessage.Item as BxfMessageBxfQueryResponse);
                    }
                    break;
            }
            
            return false;
        }

        protected virtual void ProcessBxfMessageBxfData(SDKMessageHeader bxfHeader, BxfMessageBxfData bxfData)
        {
            // The action text is used only when actionSpecified is set; otherwise an empty string
            // goes to the converters.
            string sAction = isObj(bxfData) ? getStringSpecified(bxfData.action.ToString(), bxfData.actionSpecified) : string.Empty;

            if (bxfData.Items == null)
            {
                return;
            }

            int itemLength = bxfData.Items.Length;
            // ShortUID first strips an id of three colon-separated parts down to its third part,
            // as in "a:b:c" giving "c". If the remainder is not a GUID, TryParse leaves eventId as
            // Guid.Empty.
            Guid eventId = new Guid();
            System.Guid.TryParse(this.ShortUID(bxfHeader.id), out eventId);

            //Get schedule
            List<SDKSchedule> Schedules = new List<SDKSchedule>();
            for (int i = 0; i < itemLength; i++)
            {
                if (bxfData.Items[i] is Schedule)
                {
                    Schedule schedule = bxfData.Items[i] as Schedule;
                    // Each Schedule is converted twice, once as a schedule and once as an as-run
                    // item. A null result from either converter skips only that one callback.
                    SDKSchedule sdkSchedule = (new SDKScheduleConverter<SDKSchedule>()).ToSDK(schedule, sAction, eventId);
                    SDKAsRunList asRunItem = (new SDKScheduleConverter<SDKAsRunList>()).ToSDK(schedule, sAction, eventId);

                    if (sdkSchedule != null)
                    {
                        CheckSchedule(sdkSchedule);
                        ReGuidSchedule(sdkSchedule);
                        Schedules.Add(sdkSchedule);
                    }

                    if (asRunItem != null)
                    {
                        ReGuidSchedule(asRunItem);
                        // As-run items are reported inside the loop, so every as-run callback
                        // fires before any schedule callback of the same message.
                        _parentAgent.callbackAsRun(asRunItem);
                    }
                }
            }
            // Schedules are reported only after all items have been converted and passed through
            // CheckSchedule and ReGuidSchedule.
            for(int i=0;i<Schedules.Count;i++)
            {
                _parentAgent.callbackSchedule(bxfHeader, Schedules[i]);
            }

            //Get Dub list
            SDKDubList dublist = new SDKDubList();
            SDKPurgeList purgelist = new SDKPurgeList();
            for (int i = 0; i < itemLength; i++)
            {
                if (bxfData.Items[i] is ContentTransfer)
                {
                    ContentTransfer transfer = bxfData.Items[i] as ContentTransfer;
                    // The same transfer is converted twice and cast each way. Each `as` cast keeps
                    // the result only when it has that subtype, and yields null otherwise.
                    SDKDubTransfer dub = (new SDKTransferConverter()).ToSDK(transfer, eventId) as SDKDubTransfer;
                    dublist.AddDubTransfer(dub);
                    SDKPurgeTransfer purge = (new SDKTransferConverter()).ToSDK(transfer, eventId) as SDKPurgeTransfer;
                    purgelist.AddPurgeTransfer(purge);
                }
            }
            // The lists are reported only when non-empty, so a message without ContentTransfer
            // items raises no dub or purge callback.
            if (dublist.Length > 0)
            {
                _parentAgent.callbackDubList(dublist);
            }
            if (purgelist.Length > 0)
            {
                _parentAgent.callbackPurgeList(purgelist);
            }
        }

        internal virtual void ProcessBxfMessageBxfQuery(SDKMessageHeader bxfHeader, BxfMessageBxfQuery bxfQuery)
        {
            SDKQuery query = (new SDKQueryConverter()).ToSDK(bxfQuery);
            _parentAgent.callbackBxfQuery(bxfHeader, query);
        }

        internal virtual void ProcessBxfMessageBxfQueryResponse(SDKMessageHeader bxfHeader, BxfMessageBxfQueryResponse bxfQueryResponse)
        {
            SDKQueryResponse queryResponse = (new SDKQueryResponseConverter()).ToSDK(bxfQueryResponse);
            _parentAgent.callbackBxfQueryResponse(bxfHeader, queryResponse);
        }

        /// <summary>
        /// Empty hooks here. Subclasses may override them to check a schedule or replace its ids
        /// before it reaches the agent.
        /// </summary>
        protected virtual void CheckSchedule(SDKSchedule schedule)
        {
        }

        protected virtual void ReGuidSchedule(SDKScheduleBase schedule)
        {
        }

        internal override void ProcessInvalidBxfXmlMessage(string xmlMessage)
        {
            _parentAgent.callbackInvalidBxfXmlMessage(xmlMessage);
        }
        internal override void BxfMessageReady(string xmlMessage)
        {
            _parentAgent.callbackBxfXmlMessageReady(xmlMessage);
        }
        internal override bool IsBxfXmlValid(string xmlMessage)
        {
            return _parentAgent.callbackBxfXmlValidate(xmlMessage);
        }


        /// <summary>
        /// Returns whatever the inbound queue's EnqueueIn gives back for the raw text.
        /// </summary>
        internal string ProcessBxfXmlMessage(string xmlMessage)
        {
            return EnqueueIn(xmlMessage);
        }

        internal void SendBxfXmlMessage(string xmlMessage)
        {
            EnqueueOut(xmlMessage);
        }
        /// <summary>
        /// Serializes the message, queues it for sending, then records it in the shared BXF message
        /// log as outgoing.
        /// </summary>
        protected internal void SendBxfMessage(BxfMessage bxfMessage)
        {
            var xmlMessage = bxfMessage.ToString();
            SendBxfXmlMessage(xmlMessage);
            BxfMessageLogger.Instance.Log(bxfMessage, true);
        }

        /// <summary>
        /// Any failure while building the acknowledgement yields an empty string instead of an
        /// exception.
        /// </summary>
        protected override string GetACK(BxfMessage bxfMessage)
        {
            try
            {
                SDKMessageHeader bxfHeader = (new SDKMessageHeaderConverter()).ToSDK(bxfMessage);

                BxfMessage ACKMessage = getACK(bxfHeader.id);
                return isObj(ACKMessage) ? ACKMessage.ToString() : string.Empty;
            }
            catch { }

            return string.Empty;
        }


        /// <summary>
        /// As in GetACK, failures return an empty string. The NAK refers to the incoming message's
        /// id.
        /// </summary>
        protected override string GetNAK(BxfMessage bxfMessage, string error, string errorDescription)
        {
            try
            {
                SDKMessageHeader bxfHeader = (new SDKMessageHeaderConverter()).ToSDK(bxfMessage);

                BxfMessage NAKMessage = getNAK(bxfHeader.id, error, errorDescription);
                return isObj(NAKMessage) ? NAKMessage.ToString() : string.Empty;
            }
            catch { }

            return string.Empty;
        }



        /// <summary>
        /// Defaults that stay in force for any attribute missing from the configuration node.
        /// </summary>
        protected internal AgentProcessor(BaseAgent parentAgent)
            : base(parentAgent)
        {
            Attributes.userName = "bxf sdk demo";
            Attributes.origin = string.Empty;
            Attributes.originType = string.Empty;
        }

        /// <summary>
        /// Fills the header from Attributes and stamps the local time and a fresh id from NewId, so
        /// each call gives the message a new identity.
        /// </summary>
        internal void GatherBxfMessageHeader(ref BxfMessage bxfMessage)
        {
            bxfMessage.userName = Attributes.userName;
            bxfMessage.destination = Attributes.destination;
            bxfMessage.destinationType = Attributes.destinationType;
            bxfMessage.origin = Attributes.origin;
            bxfMessage.originType = Attributes.originType;
            bxfMessage.originId = Attributes.originId;
            bxfMessage.dateTime = DateTime.Now;
            bxfMessage.id = this.NewId();
        }

        /// <summary>
        /// Addresses this processor to a partner by taking the partner's origin fields as its
        /// destination.
        /// </summary>
        internal void GatherPartnerInfo(AgentProcessor Agent)
        {
            Attributes.destination = Agent.Attributes.origin;
            Attributes.destinationId = Agent.Attributes.originId;
            Attributes.destinationType = Agent.Attributes.originType;
        }

        /// <summary>
        /// The ACK carries the acknowledged message's id in originMessageId. Returns null if
        /// building fails.
        /// </summary>
        internal BxfMessage getACK(string originMessageId)
        {
            try
            {
                BxfMessage bxfMsg = new BxfMessage();
                GatherBxfMessageHeader(ref bxfMsg);
                bxfMsg.originMessageId = originMessageId;
                bxfMsg.messageType = MessageType.Acknowledgement;

                return bxfMsg;
            }
            catch { }
            return null;
        }
        internal BxfMessage getNAK(string originMessageId, string error, string errorDescription)
        {
            try
            {
                BxfMessage bxfMsg = new BxfMessage();
                GatherBxfMessageHeader(ref bxfMsg);
                bxfMsg.originMessageId = originMessageId;
                bxfMsg.messageType = MessageType.Reply;
                // The NAK is sent as a Reply with the error status. Array.Resize makes a one-slot
                // array when error is null, and otherwise sizes the existing one to one slot.
                bxfMsg.status = CBXF.ERRORS.Status;
                Array.Resize(ref bxfMsg.error, 1);
                bxfMsg.error[0] = error;
                bxfMsg.errorDescription = errorDescription;

                return bxfMsg;
            }
            catch { }
            return null;
        }

        /// <summary>
        /// Run and Terminate only forward to the queue base's Start and Stop.
        /// </summary>
        internal void Run()
        {
            Start();
        }

        internal void Terminate()
        {
            Stop();
        }

        internal void LoadCfg(XmlDocument xmlCfg, string cubeId)
        {
            string path = string.Empty;
            try
            {
                // Settings live on the node Cubes/<cubeId>, and read_cfg_string keeps the current
                // value when an attribute is absent. A missing node makes the first read throw,
                // which surfaces as an SDKException naming the path.
                path = string.Format("Cubes/{0}", cubeId);
                XmlNode agent = xmlCfg.SelectSingleNode(path);

                read_cfg_string(agent, ref Attributes.userName, "userName");
                read_cfg_string(agent, ref Attributes.origin, "origin");
                read_cfg_string(agent, ref Attributes.originType, "originType");
                read_cfg_string(agent, ref Attributes.originId, "originId");

                read_cfg_string(agent, ref Attributes.destination, "destination");
                read_cfg_string(agent, ref Attributes.destinationType, "destinationType");
            }
            catch (Exception e)
            {
                throw new SDKException(string.Format("{0} {1}: {2}", CBXF.ERRORS.Configurator, path, e.Message), e);
            }
        }
    }
}
