/*
 * Automation-side agent. The base constructor calls InitProcessor to create its AgentProcessor,
 * and then this constructor names the processor's thread. Its public events forward subscriptions
 * to the protected schedule, heartbeat, dub-list and purge-list events of BaseAgent. Its send
 * methods hand schedules, as-run lists and ACK/NAK replies to the shared protected builders there.
 */
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace BXFSDK
{
	/// <summary>
	/// Automation 역할을 담당하는 Agent입니다.
	///</summary>
	public class AutomationAgent : BaseAgent
	{
		#region Constructor
		/// <summary>
		/// By the time this body runs, the base constructor has already created _agentProcessor;
		/// the name is kept only if none was set before.
		/// </summary>
		public AutomationAgent()
		{
			this._agentProcessor.ThreadName = CBXF.AGENT.Automation;
		}

		/// <summary>
		/// Runs from the base constructor, before this class's constructor body, so it must not
		/// rely on anything that body sets.
		/// </summary>
		protected override void InitProcessor()
		{
			this._agentProcessor = new AgentProcessor(this);
		}
		#endregion
		#region Callback methods
		
		#region for CallbackEvent
		public event cbSchedules OnSchedules
		{
			add{this.onSchedules += value;}
			remove{this.onSchedules -= value;}
		}
		public event cbbxfHeaderOnly OnHeartbeat
		{
			add{this.onHeartbeat += value;}
			remove{this.onHeartbeat -= value;}
		}
		
		public event cbDubList OnDubList
		{
			add{this.onDubList += value;}
			remove{this.onDubList -= value;}
		}
		public event cbPurgeList OnPurgeList
		{
			add{this.onPurgeList += value;}
			remove{this.onPurgeList -= value;}
		}
		#endregion
		#region for BaseAgent
		/// <summary>
		/// Schedule Shell List를 전송합니다.
		/// </summary>
		/// <param name="schedules"></param>
		public void SendSchedules(SDKSchedule[] schedules)
		{
			this.sendSchedules(schedules);
		}
		/// <summary>
		/// As-Run List를 전송합니다.
		/// </summary>
		/// <param name="sdkScheduleAsRun"></param>
		public void SendAsRun(SDKAsRunList sdkScheduleAsRun)
		{
			this.sendAsRun(sdkScheduleAsRun);
		}

		/// <summary>
		/// 받은 bxf:bxfMessage에 ACK로 응답합니다.
		/// </summary>
		/// <param name="header"></param>
		public void SendACK(SDKMessageHeader header)
		{
            // Only the header's id is used, as the origin id the ACK answers.
            this.sendACK(header.id);
		}

		public void SendNAK(SDKMessageHeader header, string error, string errorDescription)
		{
			this.sendNAK(header.id, error, errorDescription);
		}
		#endregion
		#endregion

	}
}
