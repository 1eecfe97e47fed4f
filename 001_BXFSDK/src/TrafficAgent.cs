/*
 * Traffic-side agent set up like the automation agent: the base constructor creates its
 * AgentProcessor through InitProcessor, and this constructor names its thread. It exposes the
 * schedule, as-run and ACK events of BaseAgent. It sends schedules, dub lists, purge lists and
 * heartbeats through the shared builders.
 */
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace BXFSDK
{
	/// <summary>
	/// Traffic 역할을 담당하는 Agent입니다.
	/// </summary>
	public class TrafficAgent : BaseAgent
	{
		#region Constructor
		public TrafficAgent()
		{
			this._agentProcessor.ThreadName = CBXF.AGENT.Traffic;
		}

		/// <summary>
		/// Runs from the base constructor, before this class's constructor body.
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
		public event cbAsRun OnAsRun
		{
			add{this.onAsRun += value;}
			remove{this.onAsRun -= value;}
		}
		public event cbbxfHeaderOnly OnACK
		{
			add{this.onACK += value;}
			remove{this.onACK -= value;}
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
		/// DubList
		/// </summary>
		/// <param name="dubList"></param>
		public void SendDubList(SDKDubList dubList)
		{
			this.sendDubList(dubList);
		}

		public void SendPurgeList(SDKPurgeList purgeList)
		{
			this.sendPurgeList(purgeList);
		}

		/// <summary>
		/// Heartbeat 메시지 전송합니다.
		/// </summary>
		public void SendHeartbeat()
		{
			this.sendHeartbeat();
		}
		#endregion
		#endregion
	}
}
