/*
 * Two-queue worker: EnqueueIn parses incoming XML into BxfMessage objects and queues them,
 * EnqueueOut queues outgoing XML strings, and one background thread drains both. Each pass of the
 * loop takes at most one incoming message, logs it and hands it to ProcessBxfMessage. It then
 * takes at most one outgoing string for BxfMessageReady, sleeping 1 ms after each step. Subclasses
 * supply validation, processing, ACK/NAK building and delivery through the abstract members.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Threading;
using System.Globalization;
using System.Runtime.CompilerServices;

namespace BXFSDK
{
	public abstract class MessageQueueProcessor : BasicLib
	{
		private Thread MainLoop;

		/// <summary>
		/// Transport단에서 받은 데이터
		/// </summary>
		private ConcurrentQueue<BXFSDK.BXF.BxfMessage> QueueIn;
		/// <summary>
		/// Transport단에 보낼 데이터
		/// </summary>
		private ConcurrentQueue<String> QueueOut;
		
		/// <summary>
		/// Starts true; Start clears it just before the thread begins, so the loop runs only after
		/// Start.
		/// </summary>
		private bool StopThread = true;
		protected BaseAgent _parentAgent;

		public bool AutoReply;


		protected MessageQueueProcessor(BaseAgent parentAgent)
		{
			this._parentAgent = parentAgent;
			this.MainLoop = new Thread(Background);
			this.QueueIn = new ConcurrentQueue<BXFSDK.BXF.BxfMessage>();
			this.QueueOut = new ConcurrentQueue<String>();
		}

		/// <summary>
		/// Only the first assignment takes effect, and later sets are ignored.
		/// </summary>
		public String ThreadName { get { return this.MainLoop.Name; } set { if (this.MainLoop.Name == null) { this.MainLoop.Name = value; } } }

		/// <summary>
		/// The thread object is created once in the constructor, so Start can be used only once per
		/// instance.
		/// </summary>
		protected void Start()
		{
			this.MainLoop.CurrentUICulture = CultureInfo.GetCultureInfo("en-US");
			StopThread = false;
			this.MainLoop.Start();
		}

		protected void Stop()
		{
			// The loop checks the flag at the top of its next pass, so Join waits for the current
			// pass to finish.
			this.StopThread = true;
			this.MainLoop.Join();
		}

		private void Background()
		{
			Console.WriteLine("..working");

			while (!StopThread)
			{
				this.LoopQueueIn();
				Thread.Sleep(1);

				this.LoopQueueOut();
				Thread.Sleep(1);
			}
		}

		#region queue loop

		private void LoopQueueOut()
		{
			String message = null;
			if (!this.QueueOut.TryDequeue(out message))
			{
				return;
			}

            BxfMessageReady(message);
			
		}
        

		private void LoopQueueIn()
		{
			BXFSDK.BXF.BxfMessage bxfMessage = null;
			if (!this.QueueIn.TryDequeue(out bxfMessage))
			{
				return;
			}

			if (bxfMessage != null)
			{
				BxfMessageLogger.Instance.Log(bxfMessage, false);
				this.ProcessBxfMessage(bxfMessage);
			}
		}
		#endregion
		#region queue managing

		protected String EnqueueIn(String xmlMessage)
		{
			try
			{
				BXFSDK.BXF.BxfMessage bxfMessage = Deserialize(xmlMessage);
				if (bxfMessage != null)
				{
					this.QueueIn.Enqueue(bxfMessage);
					
					// With AutoReply the ACK is built right after enqueueing, before the message
					// is processed; otherwise the reply is empty.
					return this.AutoReply ? GetACK(bxfMessage) : string.Empty;
				}
				else
				{
					this.ProcessInvalidBxfXmlMessage(xmlMessage);
					if (this.AutoReply)
					{
						// When the full message cannot be parsed, the ManualHeaderParsing output
						// is deserialized again only to get a header to address a NAK; if that
						// also fails, the empty string is returned.
						String manualParsedXmlMessage = ManualHeaderParsing(xmlMessage);
						bxfMessage = Deserialize(manualParsedXmlMessage);
						if(bxfMessage != null)
						{
							// error information is not complete
							return GetNAK(bxfMessage, CBXF.BXFERRORTYPES.processing_exception, CBXF.ERRORS.BxfDeserialize);
						}
					}
				}

			}
			catch (Exception e)
			{
				SDKExceptionHandler.Instance.NewException(CBXF.ERRORS.ProcessBxfMessage, e);
			}
			return "";
		}
		
		protected void EnqueueOut(String xmlMessage)
		{
			this.QueueOut.Enqueue(xmlMessage);
		}
        
		protected BXFSDK.BXF.BxfMessage Deserialize(String xmlMessage)
		{
			BXFSDK.BXF.BxfMessage bxfMessage = null;
			try
			{
				// remove empty tags
				foreach(string emptyString in new string[] { "action", "originMessageId", "scheduleId"})
				{
					xmlMessage = xmlMessage.Replace(emptyString + "=\"\"", "");
				}

				if (!IsBxfXmlValid(xmlMessage))
				{
					throw new Exception(CBXF.ERRORS.BxfXSDValidationErr);
				}

				XmlSerializer serializer = new XmlSerializer(typeof(BXFSDK.BXF.BxfMessage));

				using (XmlTextReader xr = new XmlTextReader(new StringReader(xmlMessage)))
				{
					// With no resolver, the reader fetches no external DTDs or entities.
					xr.XmlResolver = null;
					bxfMessage = (BXFSDK.BXF.BxfMessage)serializer.Deserialize(xr);
				}
			}
			catch (Exception e)
			{
				// Validation and parse errors are reported here and become a null result, which
				// EnqueueIn treats as invalid input.
				SDKExceptionHandler.Instance.NewException(CBXF.ERRORS.BxfDeserialize, e);
			}
			return bxfMessage;
		}
		
		internal abstract bool IsBxfXmlValid(String xmlMessage);

		internal abstract bool ProcessBxfMessage(BXFSDK.BXF.BxfMessage bxfMessage);

		internal abstract void ProcessInvalidBxfXmlMessage(String xmlMessage);

		internal abstract void BxfMessageReady(String xmlMessage);

		protected abstract String GetACK(BXFSDK.BXF.BxfMessage bxfMessage);

        protected abstract String GetNAK(BXFSDK.BXF.BxfMessage bxfMessage, string error, string errorDescription);

        #endregion
    }
}
