/*
 * Converts schedules between the BXF Schedule object and the SDK schedule type T, which may be an
 * SDKSchedule of events or an SDKAsRunList of as-run entries. ToSDK copies the header fields and
 * fills the channel strings. It then works out actions through the schedule's Actions stack and
 * converts each item with SDKEventConverter or SDKAsRunEventConverter, depending on T. ToBXF
 * reverses this: it leaves optional BXF parts out when the SDK values are empty and types the
 * Items array by T.
 */
using System;
using System.Linq;
using BXFSDK.BXF;

namespace BXFSDK
{
    /// <summary>
    /// T needs a parameterless constructor because ToSDK creates its result with new T().
    /// </summary>
    public class SDKScheduleConverter<T> : BasicLib where T:SDKScheduleBase, new()
    {
        /// <summary>
        /// BXF Schedule to SDK Schedule object
        /// </summary>
        /// <param name="schedule"></param>
        /// <param name="defaultAction"></param>
        /// <param name="originMessageId"></param>
        /// <returns></returns>
        public T ToSDK(Schedule schedule, string defaultAction, Guid originMessageId)
        {
            if (schedule == null) return null;
            var sdkSchedule = new T();
            // The type is matched by enum member name, so the BXF and SDK schedule-type enums must
            // share member names.
            sdkSchedule.Type = ToEnum<SDKScheduleType>(schedule.type.ToString());
            sdkSchedule.OriginMessageId = originMessageId;
            sdkSchedule.ScheduleId = UUID2Guid(schedule.scheduleId);
            sdkSchedule.dayPattern = schedule.dayPattern;
            // The Specified flags decide whether start and end get a value. An unset BXF date
            // becomes null, not the default DateTime.
            sdkSchedule.ScheduleStart = schedule.scheduleStartSpecified ? (DateTime?)schedule.scheduleStart : null;
            sdkSchedule.ScheduleEnd = schedule.scheduleEndSpecified ? (DateTime?)schedule.scheduleEnd : null;

            // All four channel strings start empty, never null, so ToBXF can add their lengths
            // without null checks. Only the first Name and the first Description entry are kept.
            sdkSchedule.ChannelNumber =
                sdkSchedule.ChannelShortName =
                sdkSchedule.ChannelName =
                sdkSchedule.ChannelDesc = string.Empty;
            if (schedule.Channel != null)
            {
                sdkSchedule.ChannelNumber = schedule.Channel.channelNumber ?? string.Empty;
                sdkSchedule.ChannelShortName = schedule.Channel.shortName ?? string.Empty;
                if(schedule.Channel.Name != null && schedule.Channel.Name.Length > 0)sdkSchedule.ChannelName = schedule.Channel.Name[0].Value ?? string.Empty;
                if (schedule.Channel.Description != null && schedule.Channel.Description.Length > 0) sdkSchedule.ChannelDesc = schedule.Channel.Description[0].Value ?? string.Empty;
            }

            sdkSchedule.ScheduleName = isObj(schedule.ScheduleName) ? schedule.ScheduleName.Value : string.Empty;

            // Actions works as a stack. The default action goes below the schedule's own action,
            // so a specified schedule action wins. Example: default "Add" plus a specified Update
            // gives Update; with no schedule action the schedule takes "Add". An empty
            // defaultAction pushes nothing.
            if (defaultAction.Length > 0) sdkSchedule.Actions.Push(defaultAction);
            if (schedule.actionSpecified) sdkSchedule.Actions.Push(schedule.action.ToString());
            if (sdkSchedule.Actions.Count > 0) sdkSchedule.ActionAsString(sdkSchedule.Actions.Peek());

            //Items/Events
            var cnt = schedule.Items != null ? schedule.Items.Length : 0;
            // A schedule without items gives no events. Items whose kind does not match T are
            // skipped without error.
            for (int i = 0; i < cnt; i++)
            {
                //if it's a Event
                if (schedule.Items[i] is ScheduledEvent && sdkSchedule is SDKSchedule)
                {
                    SDKSchedule sdkEvents = sdkSchedule as SDKSchedule;
                    ScheduledEvent bxfEvent = schedule.Items[i] as ScheduledEvent;
                    SDKEvent sdkEvent = new SDKEventConverter().ToSDK<ScheduledEvent>(bxfEvent);
                    // An event's own action is pushed for that event only and popped at the end,
                    // so the next event falls back to the schedule-level action. Example: schedule
                    // Update, event 1 Delete, event 2 unspecified. Event 1 and its elements get
                    // Delete, and event 2 gets Update.
                    if (bxfEvent.actionSpecified) sdkEvents.Actions.Push(bxfEvent.action.ToString());
                    if (sdkEvents.Actions.Count > 0) sdkEvent.ActionAsString(sdkEvents.Actions.Peek());
                    // Each element is given its event's resulting action as a string.
                    for (int j = 0; j < sdkEvent.Elements.Length; j++) sdkEvent.Elements[j].ActionAsString(sdkEvent.Action.ToString());
                    sdkEvents.AddEvent(sdkEvent);
                    if (bxfEvent.actionSpecified) sdkEvents.Actions.Pop();
                }

                //if it's an AsRunStory
                if (schedule.Items[i] is ScheduleAsRun && sdkSchedule is SDKAsRunList)
                {
                    var sdkAsRunList = sdkSchedule as SDKAsRunList;
                    ScheduleAsRun scheduleAsRun = schedule.Items[i] as ScheduleAsRun;
                    // As-run entries take no action from the stack.
                    SDKAsRunEvent sdkAsRunEvent = new SDKAsRunEventConverter().ToSDK(scheduleAsRun);
                    sdkAsRunList.AddAsRunEvent(sdkAsRunEvent);
                }

            }
            return sdkSchedule;
        }

        /// <summary>
        /// Converts from the SDK Schedule to the Schedule BXF object
        /// </summary>
        /// <param name="sdkSchedule"></param>
        /// <returns></returns>
        public Schedule ToBXF(T sdkSchedule)
        {
            if (sdkSchedule == null) return null;
            Schedule schedule;

            schedule = new Schedule();
            schedule.type = ScheduleType.Primary;
            schedule.type = ToEnum<ScheduleType>(sdkSchedule.Type.ToString());
            schedule.scheduleId = Guid2UUID(sdkSchedule.ScheduleId);
            schedule.dayPattern = sdkSchedule.dayPattern;
            schedule.scheduleStartSpecified = sdkSchedule.ScheduleStart.HasValue;
            // When a date is not specified, DateTime.Now only fills the field. With the Specified
            // flag false, XmlSerializer leaves the attribute out.
            schedule.scheduleStart = schedule.scheduleStartSpecified ? sdkSchedule.ScheduleStart.Value : DateTime.Now;
            schedule.scheduleEndSpecified = sdkSchedule.ScheduleEnd.HasValue;
            schedule.scheduleEnd = schedule.scheduleEndSpecified ? sdkSchedule.ScheduleEnd.Value : DateTime.Now;

            // A Channel is built only if at least one of the four strings is non-empty. Inside it,
            // empty strings become null or leave the field unset, so the serializer omits them.
            // Example: only ChannelNumber "7" gives a Channel with just channelNumber="7".
            if (sdkSchedule.ChannelNumber.Length + sdkSchedule.ChannelName.Length + sdkSchedule.ChannelDesc.Length + sdkSchedule.ChannelShortName.Length > 0)
            {
                schedule.Channel = new Channel();
                schedule.Channel.channelNumber = sdkSchedule.ChannelNumber.Length > 0 ? sdkSchedule.ChannelNumber : null;
                schedule.Channel.shortName = sdkSchedule.ChannelShortName.Length > 0 ? sdkSchedule.ChannelShortName : null;

                if (sdkSchedule.ChannelName.Length > 0)
                {
                    schedule.Channel.Name = new TextType[1];
                    schedule.Channel.Name[0] = new TextType();
                    schedule.Channel.Name[0].Value = sdkSchedule.ChannelName;
                    schedule.Channel.Name[0].lang = CBXF.XSD.lang;
                }
                if (sdkSchedule.ChannelDesc.Length > 0)
                {
                    schedule.Channel.Description = new TextType[1];
                    schedule.Channel.Description[0] = new TextType();
                    schedule.Channel.Description[0].Value = sdkSchedule.ChannelDesc;
                    schedule.Channel.Description[0].lang = CBXF.XSD.lang;
                }
            }
            // ScheduleName is always written, even when the SDK name is empty.
            schedule.ScheduleName = new BxfText();
            schedule.ScheduleName.Value = sdkSchedule.ScheduleName;

            // The action converter sets actionSpecified through the ref argument, and that flag
            // decides whether action is serialized.
            schedule.action = new SDKActionConverter().ToBXF(ref schedule.actionSpecified, sdkSchedule.Action);

            // Items is created as an array typed to the list's element kind. If T is neither
            // SDKSchedule nor SDKAsRunList, Items stays unset.
            var cnt = sdkSchedule.Length;
            if (sdkSchedule as SDKSchedule != null)
            {
                var converter = new SDKEventConverter();
                schedule.Items = new ScheduledEvent[cnt];
                for (int i = 0; i < cnt; i++)
                {
                    var sdkEvent = (sdkSchedule as SDKSchedule)[i];
                    schedule.Items[i] = converter.ToBXF<ScheduledEvent>(sdkEvent);
                }
            }
            if (sdkSchedule as SDKAsRunList != null)
            {
                var converter = new SDKAsRunEventConverter();
                schedule.Items = new ScheduleAsRun[cnt];
                for (int i = 0; i < cnt; i++)
                {
                    var sdkEvent = (sdkSchedule as SDKAsRunList)[i];
                    schedule.Items[i] = converter.ToBXF(sdkEvent);
                }
            }

            return schedule;
        }
    }
}
