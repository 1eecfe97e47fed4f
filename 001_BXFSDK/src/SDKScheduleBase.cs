/*
 * Keeps the common schedule fields and a growable array of events. Derived schedules fill the
 * array through Add and reach it through getEvent and setEvent. Derived constructors assign eVents
 * an empty array before any Add.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace BXFSDK
{
    /// <summary>ScheduleステータスのSDKスキーマルート要素・共通データ。</summary>
    public abstract class SDKScheduleBase : SDKAction
    {
        public Guid OriginMessageId;
        public SDKScheduleType Type;
        public Guid ScheduleId;
        public DateTime? ScheduleStart;
        public DateTime? ScheduleEnd;
        
        public string dayPattern = string.Empty;

        public string ChannelNumber = string.Empty;
        public string ChannelShortName = string.Empty;
        public string ChannelName = string.Empty;
        public string ChannelDesc = string.Empty;
        public string ScheduleName = string.Empty;

        protected SDKEventBase[] eVents;
        internal Stack<string> Actions = new Stack<string>();
        protected SDKScheduleBase() : base()
        {
        }

        protected void Add(SDKEventBase Event)
        {
            if (Event == null)
                return;

            int n = eVents.Length;
            // Each add copies the array into one a slot larger; a null event is ignored.
            Array.Resize<SDKEventBase>(ref eVents, n + 1);
            eVents[n] = Event;
        }

        /// <summary> 自身の要素イベント数を返します。</summary>
        public int Length
        {
            get
            {
                // Length reads 0 even before eVents is assigned.
                if (eVents == null)
                    return 0;

                return eVents.Length;
            }
        }

        protected SDKEventBase getEvent(int index)
        {
            if (index < 0)
                return null;

            // Indexes outside 0..Length-1 give null rather than an exception.
            if (index < eVents.Length)
                return eVents[index];

            return null;
        }

        protected void setEvent(int index, SDKEventBase value)
        {
            if (index < 0)
                return;

            // Out-of-range writes are ignored; the array never grows here, only through Add.
            if (index < eVents.Length)
                eVents[index] = value;
        }
    }
}
