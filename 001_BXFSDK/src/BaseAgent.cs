/*
 * Shared agent core that turns SDK objects into BXF messages, sends them through its
 * AgentProcessor and holds the events raised when messages arrive. Each send method builds a
 * BxfMessage, lets the processor fill its header through GatherBxfMessageHeader, sets the message
 * type and data items, then passes it to SendBxfMessage; any failure is rethrown as an
 * SDKException. Subclasses choose the processor in InitProcessor and expose chosen protected
 * events through their own public ones. The internal callback methods raise these events, doing
 * nothing or returning a default when no handler is attached.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Concurrent;

namespace BXFSDK
{
	public abstract class BaseAgent:BasicLib,IBoxableCube
	{
		protected AgentProcessor _agentProcessor;
		protected abstract void InitProcessor();
		/// <summary>
		/// The virtual call runs the subclass override before the subclass constructor body, and
		/// every other member relies on _agentProcessor being set by it.
		/// </summary>
		public BaseAgent()
		{
			this.InitProcessor();
		}

		/// <summary>
		/// AutoReply가 True이면 Enqueue와 동시에 ACK/NAK를 return한다.
		/// </summary>
		public bool AutoReply { get { return this._agentProcessor.AutoReply; } set { this._agentProcessor.AutoReply = value; } }
		
		/// <summary>
		/// Passes the other agent's processor, not the agent itself, to this agent's processor.
		/// </summary>
		public void GatherPartnerInfo(BaseAgent Agent)
		{
			this._agentProcessor.GatherPartnerInfo(Agent._agentProcessor);
		}

		/// <summary>
		/// SDK를 시작합니다.
		/// </summary>
		public void Run()
		{
			this._agentProcessor.Run();
		}

		/// <summary>
		/// SDK를 종료합니다.
		/// </summary>
		public void Terminate()
		{
			this._agentProcessor.Terminate();
		}

		public void LoadCfg(XmlDocument xmlCfg, String cubeId)
		{
			this._agentProcessor.LoadCfg(xmlCfg, cubeId);
		}

		#region Sending Process
		/// <summary>
		/// Xml String 형태로 입력 받은 bxfMessage 객체형태로 변환 후 SendBxfMessage에서 전송한다.
		/// </summary>
		/// <returns>xml String</returns>
		public virtual String ProcessBxfXmlMessage(String xmlMessage)
		{
			return this._agentProcessor.ProcessBxfXmlMessage(xmlMessage);
		}

		/// <summary>
		/// Only DubStatus, PurgeStatus and AsyncACK responses lead to a message, and other types
		/// are ignored. An AsyncACK becomes an ACK on success, or a NAK with processing_exception
		/// and the response's ErrorMessage on failure, both addressed by OriginMessageId.
		/// </summary>
		public virtual void ProcessResponse(SDKResponse response)
		{
			if (response.ResponseType == SDKResponseType.DubStatus || response.ResponseType == SDKResponseType.PurgeStatus)
			{
				sendTransferStatus(response);
			}
			if (response.ResponseType == SDKResponseType.AsyncACK)
			{
				if (response.Success)
				{
					sendACK(response.OriginMessageId.ToString());
				}
				else
				{
					sendNAK(response.OriginMessageId.ToString(), CBXF.BXFERRORTYPES.processing_exception, response.ErrorMessage);
				}
			}
		}

		/// <summary>
		/// BxfMessage를 TransportAdapter를 통해 전송합니다.
		/// </summary>
		/// <param name="bxfMessage"></param>
		public void SendBxfMessage(BXFSDK.BXF.BxfMessage bxfMessage)
		{
			this._agentProcessor.SendBxfMessage(bxfMessage);
		}
		public void SendBxfXmlMessage(string xmlMessage)
		{
			this._agentProcessor.SendBxfXmlMessage(xmlMessage);
		}

		/// <summary>
		/// Heartbeat 메시지 전송합니다.
		/// </summary>
		protected void sendHeartbeat()
		{
			try
			{
				BXFSDK.BXF.BxfMessage bxfMessage = new BXFSDK.BXF.BxfMessage();

				// The processor fills the header through the ref parameter before the type is set,
				// the same order every builder here uses.
				this._agentProcessor.GatherBxfMessageHeader(ref bxfMessage);

				bxfMessage.messageType = BXFSDK.BXF.MessageType.Heartbeat;
				this.SendBxfMessage(bxfMessage);
				ErrorLogger.Instance.Debug(String.Format("Send Heartbeat: {0} \\n", bxfMessage.ToString()));
			}
			catch (Exception e)
			{
				throw new SDKException(CBXF.ERRORS.SendBxfMessage, e);
			}
		}
		/// <summary>
		/// 받은 bxf:bxfMessage에 ACK로 응답합니다.
		/// </summary>
		/// <param name="originMessageId"></param>
		protected void sendACK(String originMessageId)
		{
			try
			{
				BXFSDK.BXF.BxfMessage bxfMessage = this._agentProcessor.getACK(originMessageId);
				// A null ACK from the processor means nothing is sent and no error is raised;
				// sendNAK treats a null NAK the same way.
				if (bxfMessage == null) return;
				this.SendBxfMessage(bxfMessage);
				ErrorLogger.Instance.Debug(String.Format("Send ACK: {0}", bxfMessage.ToString()));
			}
			catch (Exception e)
			{
				throw new SDKException(CBXF.ERRORS.SendBxfMessage, e);
			}
        }
        protected void sendNAK(String originMessageId, string error, string errorDescription)
        {
            try
            {
                BXFSDK.BXF.BxfMessage bxfMessage = this._agentProcessor.getNAK(originMessageId, error, errorDescription);
                if (bxfMessage == null) return;
                this.SendBxfMessage(bxfMessage);
                ErrorLogger.Instance.Debug(String.Format("Send NAK: {0} \n {1}", errorDescription, bxfMessage.ToString()));
            }
            catch (Exception e)
            {
                throw new SDKException(CBXF.ERRORS.SendBxfMessage, e);
            }
        }

		protected virtual void sendSchedules(SDKSchedule[] schedules)
		{
			// Length is read outside the try, so a failure here is not wrapped in SDKException. An
			// empty array sends nothing.
			int schedulesCount = schedules.Length;
			if (schedulesCount == 0)
				return;
			try
			{
				BXFSDK.BXF.BxfMessage bxfMessage = new BXFSDK.BXF.BxfMessage();
				this._agentProcessor.GatherBxfMessageHeader(ref bxfMessage);

				bxfMessage.messageType = BXFSDK.BXF.MessageType.Information;
				BXFSDK.BXF.BxfMessageBxfData bxfMessageData = new BXFSDK.BXF.BxfMessageBxfData(); ;
				bxfMessageData.Items = new object[schedulesCount];
				for (int i = 0; i < schedulesCount; i++)
				{
					// Items keep the order of the input array, one converted BXF object per
					// schedule.
					bxfMessageData.Items[i] = (new SDKScheduleConverter<SDKSchedule>().ToBXF(schedules[i]));
				}
				bxfMessage.Item = bxfMessageData;

				this.SendBxfMessage(bxfMessage);
				ErrorLogger.Instance.Debug(String.Format("Send Schedule: {0}", bxfMessage.ToString()));
			}
			catch (Exception e)
			{
				throw new SDKException(CBXF.ERRORS.SendBxfMessage, e);
			}
		}

		protected void sendAsRun(SDKAsRunList sdkScheduleAsRun)
		{
			try
			{
				BXFSDK.BXF.BxfMessage bxfMessage = new BXFSDK.BXF.BxfMessage();
				this._agentProcessor.GatherBxfMessageHeader(ref bxfMessage);

				bxfMessage.messageType = BXFSDK.BXF.MessageType.Information;
				BXFSDK.BXF.BxfMessageBxfData bxfMessageData = new BXFSDK.BXF.BxfMessageBxfData();
				bxfMessageData.Items = new object[1]; 
				// actionSpecified must be true or XmlSerializer leaves out the optional action
				// attribute.
				bxfMessageData.action = BXFSDK.BXF.actionType.add;
				bxfMessageData.actionSpecified = true;
				// The converter result is cast with as, and its ScheduleName is then filled from
				// the as-run list's ScheduleName.
				BXFSDK.BXF.Schedule bxfSchedule = (new SDKScheduleConverter<SDKAsRunList>().ToBXF(sdkScheduleAsRun)) as BXFSDK.BXF.Schedule;
				BXFSDK.BXF.BxfText bxfScheduleName = new BXFSDK.BXF.BxfText();
				bxfScheduleName.Value = sdkScheduleAsRun.ScheduleName;
				bxfSchedule.ScheduleName = bxfScheduleName;
				bxfMessageData.Items[0] = bxfSchedule;
				bxfMessage.Item = bxfMessageData;
				bxfMessage.messageType = BXFSDK.BXF.MessageType.Information;

				this.SendBxfMessage(bxfMessage);

				ErrorLogger.Instance.Debug(String.Format("Send AsRun: {0}", bxfMessage.ToString()));
			}
			catch (Exception e)
			{
				throw new SDKException(CBXF.ERRORS.SendBxfMessage, e);
			}
		}

		protected void sendDubList(SDKDubList dubList)
		{
			// An empty list sends nothing. Each entry is converted on its own by
			// SDKTransferConverter and keeps its position.
			int transfersCount = dubList.Length;
			if (transfersCount == 0)
				return;
			try
			{
				BXFSDK.BXF.BxfMessage bxfMessage = new BXFSDK.BXF.BxfMessage();
				this._agentProcessor.GatherBxfMessageHeader(ref bxfMessage);

				bxfMessage.messageType = BXFSDK.BXF.MessageType.Information;

				BXFSDK.BXF.BxfMessageBxfData bxfMessageData = new BXFSDK.BXF.BxfMessageBxfData(); ;
				bxfMessageData.Items = new object[transfersCount];
				for (int i = 0; i < transfersCount; i++)
				{
					bxfMessageData.Items[i] = (new SDKTransferConverter().ToBXF(dubList[i]));
				}
				bxfMessage.Item = bxfMessageData;

				this.SendBxfMessage(bxfMessage);
				ErrorLogger.Instance.Debug(String.Format("Send DubList: {0}", bxfMessage.ToString()));
			}
			catch (Exception e)
			{
				throw new SDKException(CBXF.ERRORS.SendBxfMessage, e);
			}
		}

		protected void sendPurgeList(SDKPurgeList purgeList)
		{
			// Same shape as sendDubList, differing only in the source list.
			int transfersCount = purgeList.Length;
			if (transfersCount == 0)
				return;
			try
			{
				BXFSDK.BXF.BxfMessage bxfMessage = new BXFSDK.BXF.BxfMessage();
				this._agentProcessor.GatherBxfMessageHeader(ref bxfMessage);

				bxfMessage.messageType = BXFSDK.BXF.MessageType.Information;

				BXFSDK.BXF.BxfMessageBxfData bxfMessageData = new BXFSDK.BXF.BxfMessageBxfData(); ;
				bxfMessageData.Items = new object[transfersCount];
				for (int i = 0; i < transfersCount; i++)
				{
					bxfMessageData.Items[i] = (new SDKTransferConverter().ToBXF(purgeList[i]));
				}
				bxfMessage.Item = bxfMessageData;

				this.SendBxfMessage(bxfMessage);
				ErrorLogger.Instance.Debug(String.Format("Send PurgeList: {0}", bxfMessage.ToString()));
			}
			catch (Exception e)
			{
				throw new SDKException(CBXF.ERRORS.SendBxfMessage, e);
			}
		}

		protected void sendTransferStatus(SDKResponse response)
		{
			try
			{
				// ResponseObjects is read as [0] house number and [1] ISCI; with fewer than two
				// objects nothing is sent.
				object[] sdkRequest = response.ResponseObjects;
				if (sdkRequest.Length < 2) return;

				string houseNumber = sdkRequest[0] as string;
				string isci = sdkRequest[1] as string;
				// The house number is sent only when it differs from the ISCI, and the ISCI only
				// when it is non-empty. For example, "H1" and "I1" give both ids, "A" and "A" give
				// one AlternateId "A", "H1" and "" give only the house number, and "" and "" send
				// nothing.
				bool sendHouseNumber = !houseNumber.Equals(isci);
				bool sendISCI = isci.Length > 0;

				BXFSDK.BXF.ContentMetaData contentMetaData = new BXFSDK.BXF.ContentMetaData();
				contentMetaData.ContentId = new BXFSDK.BXF.BxfContentId();
				contentMetaData.actionSpecified = true;
				// DubStatus marks the content as added and PurgeStatus as removed.
				if (response.ResponseType == SDKResponseType.DubStatus) contentMetaData.action = BXFSDK.BXF.actionType.add;
				if (response.ResponseType == SDKResponseType.PurgeStatus) contentMetaData.action = BXFSDK.BXF.actionType.remove;

				if (sendHouseNumber && sendISCI)
				{
					contentMetaData.ContentId.Items = new object[2];
					BXFSDK.BXF.BxfHouseNumber bxfHouseNum = new BXFSDK.BXF.BxfHouseNumber();
					bxfHouseNum.Value = houseNumber;
					contentMetaData.ContentId.Items[0] = bxfHouseNum;

					BXFSDK.BXF.BxfAlternateId bxfAlternativeId = new BXFSDK.BXF.BxfAlternateId();
					bxfAlternativeId.Value = isci;
					// idType ISCI is set only when both ids go out; the ISCI-only branch leaves it
					// unset.
					bxfAlternativeId.idType = CBXF.XSD.ISCI;
					contentMetaData.ContentId.Items[1] = bxfAlternativeId;
				}
				if (sendHouseNumber && !sendISCI)
				{
					contentMetaData.ContentId.Items = new object[1];
					BXFSDK.BXF.BxfHouseNumber bxfHouseNum = new BXFSDK.BXF.BxfHouseNumber();
					bxfHouseNum.Value = houseNumber;
					contentMetaData.ContentId.Items[0] = bxfHouseNum;
				}
				if (!sendHouseNumber && sendISCI)
				{
					contentMetaData.ContentId.Items = new object[1];

					BXFSDK.BXF.BxfAlternateId bxfAlternativeId = new BXFSDK.BXF.BxfAlternateId();
					bxfAlternativeId.Value = isci;
					contentMetaData.ContentId.Items[0] = bxfAlternativeId;
				}
				// This return comes after the content id was built, so the case with neither id
				// simply sends nothing.
				if (!sendHouseNumber && !sendISCI) return;


				// The id is nested as NonProgramContent inside Content, which becomes the
				// message's single data item.
				BXFSDK.BXF.NonProgramContent nonProgramContent = new BXFSDK.BXF.NonProgramContent();
				nonProgramContent.ContentMetaData = contentMetaData;

				BXFSDK.BXF.Content content = new BXFSDK.BXF.Content();
				content.Item = nonProgramContent;

				BXFSDK.BXF.BxfMessageBxfData bxfMessageBxfData = new BXFSDK.BXF.BxfMessageBxfData();
				bxfMessageBxfData.Items = new object[1];
				bxfMessageBxfData.Items[0] = content;

				BXFSDK.BXF.BxfMessage bxfMessage = new BXFSDK.BXF.BxfMessage();
				this._agentProcessor.GatherBxfMessageHeader(ref bxfMessage);
				bxfMessage.messageType = BXFSDK.BXF.MessageType.Information;
				bxfMessage.Item = bxfMessageBxfData;

				this.SendBxfMessage(bxfMessage);

				ErrorLogger.Instance.Debug(String.Format("Send TransferStatus: {0}", bxfMessage.ToString()));
			}
			catch (Exception e)
			{
				throw new SDKException(CBXF.ERRORS.SendBxfMessage, e);
			}
		}


		#endregion
	
		#region defined function for solution & SDK
		/// <summary>
		/// These public events are subscribed by the application directly. The protected on* events
		/// below are published only through subclass event accessors, so each subclass decides
		/// which of them it offers.
		/// </summary>
		public event cbboxmlMessage OnBxfXmlMessage;
		public event cbxmlMessage OnInvalidBxfXmlMessage;
		public event cbxmlMessage OnBxfXmlMessageReady;
		public event cbboxmlMessage OnBxfXmlValidate;
		public event cbQuery OnBxfQuery;
		public event cbQueryRespose OnBxfQueryResponse;

		protected event cbSchedules onSchedules;
		protected event cbbxfHeaderOnly onACK;
		protected event cbbxfHeaderOnly onHeartbeat;
		protected event cbDubList onDubList;
		protected event cbPurgeList onPurgeList;
		protected event cbAsRun onAsRun;
		#endregion
		#region functions defined in this class that calls sub class's callback

		/// <summary>
		/// Returns false when no handler is attached; with several handlers, the multicast call
		/// returns the last handler's result.
		/// </summary>
		internal bool callbackBxfXmlMessage(String xmlMessage)
		{
			return OnBxfXmlMessage != null ? OnBxfXmlMessage(xmlMessage) : false;
		}

		internal bool callbackBxfXmlValidate(String xmlMessage)
		{
			// Unlike the message callback, validation defaults to true with no handler, so
			// messages pass unless a handler rejects them.
			return OnBxfXmlValidate != null ? OnBxfXmlValidate(xmlMessage) : true;
		}

		internal void callbackInvalidBxfXmlMessage(String xmlMessage)
		{
			if (OnInvalidBxfXmlMessage != null) OnInvalidBxfXmlMessage(xmlMessage);
		}

		internal void callbackBxfXmlMessageReady(String xmlMessage)
		{
			if (OnBxfXmlMessageReady != null) OnBxfXmlMessageReady(xmlMessage);
		}

		internal void callbackBxfQuery(SDKMessageHeader bxfHeader, SDKQuery sdkQuery)
		{
			if (OnBxfQuery != null) OnBxfQuery(bxfHeader, sdkQuery);
		}

		internal void callbackBxfQueryResponse(SDKMessageHeader bxfHeader, SDKQueryResponse sdkQueryResponse)
		{
			if (OnBxfQueryResponse != null) OnBxfQueryResponse(bxfHeader, sdkQueryResponse);
		}

		/// <summary>
		/// Each of these raises its event synchronously on the caller's thread and does nothing
		/// without subscribers.
		/// </summary>
		internal void callbackACK(SDKMessageHeader bxfHeader)
		{
			if (onACK != null) onACK(bxfHeader);
		}

		internal void callbackSchedule(SDKMessageHeader bxfHeader, SDKSchedule schedules)
		{
			if (onSchedules != null) onSchedules(bxfHeader, schedules);
		}

		internal void callbackHeartbeat(SDKMessageHeader bxfHeader)
		{
			if (onHeartbeat != null) onHeartbeat(bxfHeader);
		}
		
		internal void callbackDubList(SDKDubList DubList)
		{
			if (onDubList != null) onDubList(DubList);
		}

		internal void callbackPurgeList(SDKPurgeList PurgeList)
		{
			if (onPurgeList != null) onPurgeList(PurgeList);
		}

		internal void callbackAsRun(SDKAsRunList ScheduleAsRun)
		{
			if (onAsRun != null) onAsRun(ScheduleAsRun);
		}

		#endregion
	}
}
