/*
 * Holds the SDK-side models of BXF schedule and as-run events and the converters between them and
 * the generated BXF classes. SDKEventConverter carries an event across: it hands the event data to
 * SDKEventDataConverter, the content to SDKContentConverter, and the action to SDKActionConverter.
 * SDKDateTimeProcessor reads and writes the start, end, duration and timecode shapes inside BXF
 * EventData and AsRunDetail. SDKEventComparer orders events by insert-after links, then start
 * time, then timecode, then header first. SDKResponse writes itself to the error log and the
 * console as soon as it is built.
 */
using System;
using System.Collections.Generic;
using System.Xml.Schema;
using System.Xml.Xsl;
using System.Xml.Serialization;

namespace BXFSDK
{
    /// <summary>
    /// Every constructor ends with LogMe, so building a response always produces a debug log entry
    /// and console output.
    /// </summary>
    public class SDKResponse
    {
        // Response Type equals Original Message Type received 
        public SDKResponseType ResponseType;
        //response Objects array in case there are any objects as a part of Reponses
        public Object[] ResponseObjects;
        public string Description = String.Empty;
        public bool Success;
        public string ErrorMessage = String.Empty;
        public Guid OriginMessageId;
        
        /// <summary>
        /// Unlike the other two constructors, this one keeps errorMessage even when success is
        /// true.
        /// </summary>
        public SDKResponse(string description, bool success, string errorMessage)
        {
            Description = description;
            Success = success;
            ErrorMessage = errorMessage;
            LogMe();    
        }

        public SDKResponse(string description, bool success, string errorMessage, Guid originMessageId)
        {
            Description = description;
            Success = success;
            // A successful response always carries an empty ErrorMessage, whatever was passed in.
            ErrorMessage = (success == true ? String.Empty : errorMessage);
            OriginMessageId = originMessageId;
            LogMe();
        }

        public SDKResponse(SDKResponseType responseType, Object[] responseObjects, string description, bool success, string errorMessage,  Guid originMessageId)
        {
            ResponseType = responseType;
            ResponseObjects = responseObjects;
            Description = description;
            Success = success;
            ErrorMessage = (success == true ? String.Empty : errorMessage);
            OriginMessageId = originMessageId;
            LogMe();
        }

        /// <summary>
        /// The debug entry appears only when ErrorLogger has debug turned on. The console lines are
        /// always written: the description, then "...Ok" or "...ERROR:" with the message.
        /// </summary>
        private void LogMe()
        { 
           ErrorLogger.Instance.Debug(String.Format("RESPONSE: {0} \n {1}", this.Description, this.ErrorMessage));
           Console.WriteLine(this.Description);
           if (Success)
               Console.WriteLine(String.Format("   ...Ok"));

           if (!Success)
               Console.WriteLine(String.Format("   ...ERROR: {0}", this.ErrorMessage));
        }
    }


    public class SDKAction
    {
        public SDKActionType Action;

        /// <summary>
        /// The match ignores case, so "INSERT" and "insert" parse the same way. Null or unknown
        /// text gives SDKActionType.none.
        /// </summary>
        public void ActionAsString(string action)
        {
            if (!Enum.TryParse<SDKActionType>(action, true, out Action))
                Action = SDKActionType.none;
        }
    }

    public class SDKActionConverter : BasicLib
    {
        /// <summary>
        /// A BXF action counts only when its Specified flag is set; otherwise the result is none.
        /// Values are matched by enum member name through ToEnum.
        /// </summary>
        public SDKActionType ToSDK(bool actionSpecified, BXFSDK.BXF.actionType action)
        {
            if (!actionSpecified)
                return SDKActionType.none;

            return ToEnum<SDKActionType>(action.ToString());
        }

        /// <summary>
        /// The BXF action is written as specified only for actions other than none. The returned
        /// value is still mapped by name.
        /// </summary>
        public BXFSDK.BXF.actionType ToBXF(ref bool specified, SDKActionType action)
        {
            specified = (action != SDKActionType.none);
            return ToEnum<BXFSDK.BXF.actionType>(action.ToString());
        }
    }

    public class SDKContent : SDKAction
    {
        public string HouseNumber = String.Empty;
        public string AlternateId = String.Empty;
        public string AlternateIdType = String.Empty;
        public string Name = String.Empty;
        public string Description = String.Empty;

    }

    public class SDKContentConverter : BasicLib
    {
        /// <summary>
        /// Returns null for null input. Items in ContentId are scanned in order. A later house
        /// number or alternate id overwrites an earlier one, and items of other types are ignored.
        /// </summary>
        public SDKContent ToSDK(BXF.ContentMetaData contentMetaData)
        {
            if (contentMetaData == null)
                return null;

            SDKContent content = new SDKContent();
            if (contentMetaData.ContentId != null && contentMetaData.ContentId.Items != null)
            {
                for (int i = 0; i < contentMetaData.ContentId.Items.Length; i++)
                {
                    if (contentMetaData.ContentId.Items[i] != null)
                    {
                        if (contentMetaData.ContentId.Items[i] is BXF.BxfHouseNumber)
                        {
                            string houseNumberString = (contentMetaData.ContentId.Items[i] as BXF.BxfHouseNumber).Value;
                            content.HouseNumber = getStringSpecified(houseNumberString, houseNumberString != null);
                        }

                        if (contentMetaData.ContentId.Items[i] is BXF.BxfAlternateId)
                        {
                            string alternateIdString = (contentMetaData.ContentId.Items[i] as BXF.BxfAlternateId).Value;
                            content.AlternateId = getStringSpecified(alternateIdString, alternateIdString != null);
                            content.AlternateIdType = (contentMetaData.ContentId.Items[i] as BXF.BxfAlternateId).idType;
                        }
                    }
                }
            }

            
           
            // Only the first entry of Name and of Description is kept. Missing or empty arrays
            // give an empty string.
            content.Name = (isObj(contentMetaData.Name) && contentMetaData.Name.Length > 0 ? contentMetaData.Name[0].Value : String.Empty);
            content.Description = (isObj(contentMetaData.Description) && contentMetaData.Description.Length > 0 ? contentMetaData.Description[0].Value : String.Empty);
            content.Action = new SDKActionConverter().ToSDK(contentMetaData.actionSpecified, contentMetaData.action);
            return content;
        }


        /// <summary>
        /// Both the house number and the alternate id item are always written, even when their
        /// strings are empty. Item 0 is the house number and item 1 the alternate id, the slots
        /// ToSDK looks for by type.
        /// </summary>
        public BXF.ContentMetaData ToBXF(SDKContent sdkContent)
        { 
            if (sdkContent == null)
                return null;

            BXF.ContentMetaData content = new BXF.ContentMetaData();
            content.ContentId = new BXF.BxfContentId();
            content.ContentId.Items = new object[2];
            BXF.BxfHouseNumber hn = new BXF.BxfHouseNumber();
            hn.Value = sdkContent.HouseNumber;
            BXF.BxfAlternateId altId = new BXF.BxfAlternateId();
            altId.Value = sdkContent.AlternateId;
            altId.idType = sdkContent.AlternateIdType;
            content.ContentId.Items[0] = hn;
            content.ContentId.Items[1] = altId;
            // Name and Description are written only when non-empty, with the language "eng".
            if (!string.IsNullOrEmpty(sdkContent.Name)) content.Name = new BXF.BxfText[] { new BXF.BxfText() { Value = sdkContent.Name, lang = CBXF.XSD.lang } };
            if (!string.IsNullOrEmpty(sdkContent.Description)) content.Description = new BXF.BxfText[] { new BXF.BxfText() { Value = sdkContent.Description, lang = CBXF.XSD.lang } };
            content.action = new SDKActionConverter().ToBXF(ref content.actionSpecified, sdkContent.Action);
            return content;
        }
    }


    public class SDKDateTimeProcessor { 
        
        
        /// <summary>
        /// Returns null for any type other than EventData or AsRunDetail. For an SMPTE start only
        /// the broadcast date comes back, not the timecode.
        /// </summary>
        public DateTime? GetStartDateTime(Object source)
        { 
            if (source is BXFSDK.BXF.EventData)
                return BxfDateTime2DateTime(((BXF.EventData)source).StartDateTime);

            if (source is BXFSDK.BXF.AsRunDetail)
                return BxfDateTime2DateTime(((BXF.AsRunDetail)source).StartDateTime);

            return null;
        }


        /// <summary>
        /// T is passed by ref and cast through object, so the method accepts any type. Only
        /// EventData and AsRunDetail are changed; other values are left as they were. A null
        /// dateTime clears the start.
        /// </summary>
        public void SetStartDateTime<T>(ref T source, DateTime? dateTime, SDKTimecode timecode = null)
        {
            BXF.BxfDateTime sdt = DateTime2BxfDateTime(dateTime, timecode);
            if (source is BXFSDK.BXF.EventData)
            {
                BXF.EventData eventData = (BXF.EventData)(Object)source;
                if (sdt != null)
                {
                    // EventData needs its own EventDataStartDateTime type, so only the Item of the
                    // built value is copied into a new wrapper.
                    eventData.StartDateTime = new BXF.EventDataStartDateTime();
                    eventData.StartDateTime.Item = sdt.Item;
                }
                else
                    eventData.StartDateTime = null;
            }

            if (source is BXFSDK.BXF.AsRunDetail)
            {
                BXF.AsRunDetail asRunDetail = (BXF.AsRunDetail)(Object)source;
                asRunDetail.StartDateTime = sdt;
            }
        }

        /// <summary>
        /// The duration is read only when the EventData length option holds a duration. An end time
        /// there, or no option at all, gives null.
        /// </summary>
        public SDKTimecode GetDuration(Object source)
        { 
           if (source is BXFSDK.BXF.EventData)
           {
               BXF.EventData eventData = (BXF.EventData)source;
               if (eventData.LengthOption == null)
                   return null;
               else
               {
                   BXF.BxfDuration bxfsd = eventData.LengthOption.Item as BXF.BxfDuration;
                   return GetDuration(bxfsd);
               }
           }

           if (source is BXFSDK.BXF.AsRunDetail)
           {
               BXF.BxfDuration bxfsd = (source as BXF.AsRunDetail).Duration as BXF.BxfDuration;
               return GetDuration(bxfsd);
           }
           return null;
        
        }

        /// <summary>
        /// EventData keeps duration and end time in the one LengthOption, so setting a duration
        /// replaces any end time. A null timecode clears the option.
        /// </summary>
        public void SetDuration<T>(ref T source, SDKTimecode timecode)
        { 
            BXF.BxfDuration duration = DateTime2BxfDuration(timecode); 
            
            if (source is BXFSDK.BXF.EventData)
            {
                BXF.EventData eventData = (BXF.EventData)(Object)source;
                eventData.LengthOption = null;
                if (duration != null)
                { 
                   eventData.LengthOption = new BXF.EventDataLengthOption(); 
                   BXF.EventDataLengthOptionDuration lengthDuration = new BXF.EventDataLengthOptionDuration();
                   lengthDuration.Item = duration.Item;
                   // The duration is always marked nominal, with the flag set as specified.
                   lengthDuration.nominalFlag = true;
                   lengthDuration.nominalFlagSpecified = true;
                   eventData.LengthOption.Item = lengthDuration;
                }
            }

            if (source is BXFSDK.BXF.AsRunDetail)
            {
                BXF.AsRunDetail asRunDetail = (BXF.AsRunDetail)(Object)source;
                asRunDetail.Duration = duration;
            }
        }



        /// <summary>
        /// Returns null when there is no length option or when it holds a duration instead of a
        /// date/time.
        /// </summary>
        public DateTime? GetEndDateTime(BXF.EventData eventData)
        { 
          if (eventData.LengthOption == null)
              return null;
          else
          {
              BXF.BxfDateTime bxfdt = eventData.LengthOption.Item as BXF.BxfDateTime;
              
              return BxfDateTime2DateTime(bxfdt);
          }
        }

        /// <summary>
        /// Like SetDuration, this replaces the shared LengthOption, so an end time removes any
        /// duration. A null date clears it.
        /// </summary>
        public void SetEndDateTime(ref BXF.EventData eventData, DateTime? dateTimeStr)
        {

            BXF.BxfDateTime sdt = DateTime2BxfDateTime(dateTimeStr); 
            eventData.LengthOption = null;
            if (sdt != null)
            { 
                eventData.LengthOption = new BXF.EventDataLengthOption();
                BXF.EventDataLengthOptionEndDateTime endDT = new BXF.EventDataLengthOptionEndDateTime();
                endDT.Item = sdt.Item;
                endDT.nominalFlag = true;
                endDT.nominalFlagSpecified = true;
                eventData.LengthOption.Item = endDT;
            }
        }

        /// <summary>
        /// Two encodings are accepted: an SMPTE timecode, with its frame rate only when specified,
        /// or a TimeSpan string. For example, "00:00:30" becomes a 30-second timecode through the
        /// cast from TimeSpan. Unparsable text or any other item gives null.
        /// </summary>
        public SDKTimecode GetDuration(BXF.BxfDuration bxfDuration)
        { 
           if (bxfDuration == null)
               return null;

           BXF.BxfSmpteTime tc = bxfDuration.Item as BXF.BxfSmpteTime;
           if (tc != null)
               return SDKTimecode.Parse(tc.SmpteTimeCode, (tc.frameRateSpecified ? (decimal?)tc.frameRate : null));

           string durationInStr = bxfDuration.Item as string;
           if (durationInStr != null)
           {
               TimeSpan time;
               if (!TimeSpan.TryParse(durationInStr, out time))
                   return null;

               return (SDKTimecode)time;
           }

           return null;
        
        }
        
        /// <summary>
        /// Only an SMPTE start carries a timecode. A UTC start or a missing start gives null.
        /// </summary>
        public SDKTimecode GetTimecode(BXF.EventData eventData)
        { 
          BXF.BxfDateTime bxfdt = eventData.StartDateTime;
          if (bxfdt == null)
              return null;

          BXF.BxfSmpteDateTime dt = bxfdt.Item as BXF.BxfSmpteDateTime;
          if (dt == null)
              return null;

          return SDKTimecode.Parse(dt.SmpteTimeCode, (dt.frameRateSpecified ? (decimal?)dt.frameRate : null));
        }

        /// <summary>
        /// A null timecode leaves the start as it is. An existing SMPTE start is updated in place,
        /// so its broadcast date is kept.
        /// </summary>
        public void SetTimecode(ref BXF.EventData eventData, SDKTimecode timecode)
        { 
          if (timecode == null)
              return;
          BXF.EventDataStartDateTime bxfdt = eventData.StartDateTime;
          if (bxfdt == null)
              bxfdt = new BXF.EventDataStartDateTime();

          // A UTC start cannot hold a timecode. It is turned into an SMPTE start whose start of
          // broadcast day is the old UTC value and whose broadcast date is that value's date.
          if(bxfdt.Item is BXF.BxfUtcDateTime)
          { 
              BXF.BxfUtcDateTime utcDT = (BXF.BxfUtcDateTime)bxfdt.Item;
              bxfdt.Item = new BXF.BxfSmpteDateTime() { broadcastDate = utcDT.Value.Date, utcStartofBroadcastDay = utcDT.Value, utcStartofBroadcastDaySpecified = true};
          }

          BXF.BxfSmpteDateTime dt = bxfdt.Item as BXF.BxfSmpteDateTime;
          // Reached when there is no start yet, or when Item holds some other type. A fresh SMPTE
          // value then replaces it.
          if (dt == null)
          { 
             dt = new BXF.BxfSmpteDateTime(); 
            
          }

          dt.SmpteTimeCode = timecode.ToString();
          // Without a frame rate, frameRate is written as 0 and marked unspecified, so it is left
          // out when the flag is honoured.
          dt.frameRateSpecified = timecode.FrameRate.HasValue; 
          dt.frameRate = timecode.FrameRate.GetValueOrDefault();
          bxfdt.Item = dt;
          eventData.StartDateTime = bxfdt;
            
        }

       

        /// <summary>
        /// Resolves in order: a BxfDateTime wrapper is unpacked to its SMPTE or UTC item; an SMPTE
        /// value gives its broadcastDate; a UTC value gives its Value; anything else is parsed as a
        /// string. A non-string or unparsable input returns null.
        /// </summary>
        public DateTime? BxfDateTime2DateTime(Object datetime)
        {
            if (datetime == null)
                return null;

            if (datetime is BXF.BxfDateTime)
            {
                BXF.BxfDateTime bxfdt = datetime as BXF.BxfDateTime;
                BXF.BxfSmpteDateTime smptedt = bxfdt.Item as BXF.BxfSmpteDateTime;
                if (smptedt != null)
                    return BxfDateTime2DateTime(smptedt);
                else
                { 
                    BXF.BxfUtcDateTime utcDT = bxfdt.Item as BXF.BxfUtcDateTime;
                    if (utcDT != null)
                        return BxfDateTime2DateTime(utcDT);
                    else
                        return null;
                }
            }

            if (datetime is BXF.BxfSmpteDateTime)
            {
                BXF.BxfSmpteDateTime smptedt = (BXF.BxfSmpteDateTime)datetime;
                return smptedt.broadcastDate;
            }

            if (datetime is BXF.BxfUtcDateTime)
            {
                BXF.BxfUtcDateTime utcdt = (BXF.BxfUtcDateTime)datetime;
                return utcdt.Value;
            }

            DateTime result;
            if (!DateTime.TryParse(datetime as string, out result))
                return null;

            return result;
        }
        /// <summary>
        /// Always builds the SMPTE form, with the whole DateTime value stored as broadcastDate. The
        /// timecode fields are filled only when a timecode is given. A null date gives null, even
        /// when a timecode is present.
        /// </summary>
        public BXF.BxfDateTime DateTime2BxfDateTime(DateTime? datetime, SDKTimecode timecode = null)
        {

            if (!datetime.HasValue)
                return null;

            BXF.BxfDateTime result = new BXF.BxfDateTime();
            BXF.BxfSmpteDateTime smptedt = new BXF.BxfSmpteDateTime();
            smptedt.broadcastDate = datetime.Value;
            if (timecode != null)
            {
                smptedt.SmpteTimeCode = timecode.ToString();
                smptedt.frameRateSpecified = timecode.FrameRate.HasValue;
                smptedt.frameRate = timecode.FrameRate.GetValueOrDefault();
            }
            result.Item = smptedt;

            return result;
        }

        /// <summary>
        /// A duration is always written as an SMPTE time, so the TimeSpan string form that
        /// GetDuration also reads is never produced here.
        /// </summary>
        public BXF.BxfDuration DateTime2BxfDuration(SDKTimecode timecode)
        {
            if (timecode == null)
                return null;

            BXF.BxfDuration result = new BXF.BxfDuration();
            BXF.BxfSmpteTime smptedt = new BXF.BxfSmpteTime();
            smptedt.SmpteTimeCode = timecode.ToString();
            smptedt.frameRateSpecified = timecode.FrameRate.HasValue;
            smptedt.frameRate = timecode.FrameRate.GetValueOrDefault();
            result.Item = smptedt;

            return result;
        }
    }


    public abstract class SDKEventBase : SDKAction
    {
    }

    public class SDKEvent : SDKEventBase
    {
        public SDKEventData Data;
        public SDKContent Content;
        public string ContentType = String.Empty;
        public SDKEvent[] Elements = new SDKEvent[0];

        /// <summary>
        /// Each of these type tests returns false when Data is null. isHeader is true for both
        /// break and program headers.
        /// </summary>
        public bool isCommercial
        {
            get { return (Data != null ? (Data.EventType == SDKEventType.PrimaryBreakHeader || Data.EventType == SDKEventType.PrimaryNonProgram) : false); }
        }

        public bool isProgram
        {
            get { return (Data != null ? (Data.EventType == SDKEventType.PrimaryProgram || Data.EventType == SDKEventType.PrimaryProgramHeader) : false); }
        }

        public bool isHeader
        {
            get { return (Data != null ? (Data.EventType == SDKEventType.PrimaryBreakHeader || Data.EventType == SDKEventType.PrimaryProgramHeader) : false); }
        }

        public bool isPrimary
        {
            get
            {
                return (Data != null ? (Data.EventType == SDKEventType.PrimaryBreakHeader || Data.EventType == SDKEventType.PrimaryProgramHeader || Data.EventType == SDKEventType.PrimaryProgram || Data.EventType == SDKEventType.PrimaryNonProgram) : false);
            }
        }

        /// <summary>
        /// These shortcuts return null or Guid.Empty when Data is null, so callers can read them
        /// without checking Data first.
        /// </summary>
        public DateTime? StartDateTime
        {
            get { return (Data != null ? Data.StartDateTime : default(DateTime?)); }
        }

        public SDKTimecode Timecode
        {
            get { return (Data != null ? Data.Timecode : null); }
        }

        public Guid Id
        { 
            get { return (Data != null ? Data.EventId : Guid.Empty); }
        }

        public Guid AfterId
        {
            get { return (Data != null ? Data.InsertAfterEventId : Guid.Empty); }
        }
    }
	
	
	public class SDKEventConverter : BasicLib
    {
        /// <summary>
        /// Accepts ScheduledEvent, ScheduledEventScheduleElements and CompleteAsRun. For any other
        /// type, the event data and content stay null. Only the two top-level types supply
        /// ContentType and child elements.
        /// </summary>
        public SDKEvent ToSDK<T>(T Event) where T : class
        {
            if (Event == null)
                return null;

            BXF.EventData      ed = null;
            BXF.ContentMetaData cm = null;
            string contentType = String.Empty;
            BXF.ScheduledEventScheduleElements[] elements = null;
            if (Event is BXF.ScheduledEvent)
            { 
                ed = (Event as BXF.ScheduledEvent).EventData;
                cm = (Event as BXF.ScheduledEvent).Content;
                contentType = (isObj((Event as BXF.ScheduledEvent).ContentType) ? (Event as BXF.ScheduledEvent).ContentType.Value : String.Empty);
                elements = (Event as BXF.ScheduledEvent).ScheduleElements;
            }

            if (Event is BXF.ScheduledEventScheduleElements)
            {
                ed = (Event as BXF.ScheduledEventScheduleElements).EventData;
                cm = (Event as BXF.ScheduledEventScheduleElements).Content;
            }

            if (Event is BXF.CompleteAsRun)
            {
                ed = (Event as BXF.CompleteAsRun).EventData;
                cm = (Event as BXF.CompleteAsRun).Content;
                contentType = (isObj((Event as BXF.CompleteAsRun).ContentType) ? (Event as BXF.CompleteAsRun).ContentType.Value : String.Empty);
                elements = (Event as BXF.CompleteAsRun).ScheduleElements;
            }

            SDKEvent result = new SDKEvent();
            result.Data = new SDKEventDataConverter().ToSDK(ed);
            result.Content = new SDKContentConverter().ToSDK(cm);
            result.ContentType = contentType;
            // Children are converted one level deep. They get data and content but no ContentType,
            // and their own children and action are not read.
            if (elements != null)
            {
                SDKEventDataConverter edc = new SDKEventDataConverter();
                SDKContentConverter cmc = new SDKContentConverter();
                result.Elements = new SDKEvent[elements.Length];
                for (int i = 0; i < elements.Length; i++)
                {
                    result.Elements[i] = new SDKEvent();
                    result.Elements[i].Data = edc.ToSDK(elements[i].EventData);
                    result.Elements[i].Content = cmc.ToSDK(elements[i].Content);
                    result.Elements[i].ContentType = String.Empty;
                }
            }

            // The event's action comes from its EventData action, and is none when there is no
            // EventData.
            result.Action = (isObj(ed) ? new SDKActionConverter().ToSDK(ed.actionSpecified, ed.action) : SDKActionType.none);

            return result;
        }


        
        /// <summary>
        /// Returns null when sdkEvent is null or T is not one of the three BXF event types. Only
        /// CompleteAsRun writes the child Elements back.
        /// </summary>
        public T ToBXF<T>(SDKEvent sdkEvent) where T : class, new()
        {
            if (sdkEvent == null)
                return default(T);

            BXF.EventData ed = new SDKEventDataConverter().ToBXF(sdkEvent.Data);
            BXF.ContentMetaData cm = new SDKContentConverter().ToBXF(sdkEvent.Content);
            string contentType = sdkEvent.ContentType;
            T result = default(T);
            if (typeof(T) == typeof(BXF.ScheduledEvent))
            {

                BXF.ScheduledEvent events = new BXF.ScheduledEvent();
                events.EventData = ed;
                events.Content = cm;
                events.ContentType = new BXF.BxfText();
                events.ContentType.Value = contentType;

                events.action = new SDKActionConverter().ToBXF(ref events.actionSpecified, sdkEvent.Action);
                result = events as T;
            }

            if (typeof(T) == typeof(BXF.ScheduledEventScheduleElements))
            {

                BXF.ScheduledEventScheduleElements events = new BXF.ScheduledEventScheduleElements();
                events.EventData = ed;
                events.Content = cm;
                result = events as T;
            }

            if (typeof(T) == typeof(BXF.CompleteAsRun))
            {

                BXF.CompleteAsRun events = new BXF.CompleteAsRun();
                events.EventData = ed;
                events.Content = cm;
                events.ContentType = new BXF.BxfText();
                events.ContentType.Value = contentType;

                SDKEventConverter xmlConverter = new SDKEventConverter();
                // Each child is converted as a schedule element, which carries data and content
                // but no action or children.
                events.ScheduleElements = new BXF.ScheduledEventScheduleElements[sdkEvent.Elements.Length];
                for (int i = 0; i < sdkEvent.Elements.Length; i++)
                    events.ScheduleElements[i] = xmlConverter.ToBXF<BXF.ScheduledEventScheduleElements>(sdkEvent.Elements[i]);


                events.action = new SDKActionConverter().ToBXF(ref events.actionSpecified, sdkEvent.Action);
                result = events as T; 
            }

            return result;

        }
    }


    public class SDKEventComparer : IComparer<SDKEvent>
    {
        /// <summary>
        /// Order of tests: if y inserts after x, x comes first (-1). If x inserts after y, x comes
        /// second (1), and this test runs last, so it wins when both hold. Then earlier
        /// StartDateTime, then smaller timecode in milliseconds, then a header before a non-header.
        /// A missing Data, start time or timecode ends the comparison with 0, which skips the later
        /// tests.
        /// </summary>
        public int Compare(SDKEvent x, SDKEvent y)
        {
            int result = 0;

            if (x.Data == null)
                return result;

            if (y.Data == null)
                return result;

            if (x.Data.EventId.Equals(y.Data.InsertAfterEventId))
                result = -1;

            if (y.Data.EventId.Equals(x.Data.InsertAfterEventId))
                result = 1;

            if (result != 0)
                return result;

            if (!x.Data.StartDateTime.HasValue)
                return result;

            if (!y.Data.StartDateTime.HasValue)
                return result;

            result = DateTime.Compare(x.Data.StartDateTime.Value, y.Data.StartDateTime.Value);

            if (result != 0)
                return result;

            if (x.Data.Timecode == null)
                return result;

            if (y.Data.Timecode == null)
                return result;

            result = Comparer<Int64>.Default.Compare(x.Data.Timecode.ToMilliseconds(), y.Data.Timecode.ToMilliseconds());

            if (result != 0)
                return result;

            if (x.isHeader && !y.isHeader)
                result = -1;

            if (y.isHeader && !x.isHeader)
                result = 1;

            return result;
        }

        /// <summary>
        /// Uses only the insert-after links. For example, when y.InsertAfterEventId equals
        /// x.EventId the result is -1, so x sorts before y.
        /// </summary>
        public int CompareByID(SDKEvent x, SDKEvent y)
        {
            int result = 0;

            if (x.Data == null)
                return result;

            if (y.Data == null)
                return result;

            if (x.Data.EventId.Equals(y.Data.InsertAfterEventId))
                result = -1;

            if (y.Data.EventId.Equals(x.Data.InsertAfterEventId))
                result = 1;

            return result;
        }

        /// <summary>
        /// Returns 0 unless both events have Data and a start time.
        /// </summary>
        public int CompareByTime(SDKEvent x, SDKEvent y)
        {
            int result = 0;

            if (x.Data == null)
                return result;

            if (y.Data == null)
                return result;

            if (!x.Data.StartDateTime.HasValue)
                return result;

            if (!y.Data.StartDateTime.HasValue)
                return result;

            result = DateTime.Compare(x.Data.StartDateTime.Value, y.Data.StartDateTime.Value);

            return result;
        }

        /// <summary>
        /// Puts a header before a non-header. Two headers, or two non-headers, compare equal.
        /// </summary>
        public int CompareByHeader(SDKEvent x, SDKEvent y)
        {
            int result = 0;

            if (x.isHeader && !y.isHeader)
                result = -1;

            if (y.isHeader && !x.isHeader)
                result = 1;
            
            return result;
        }
    }

    public class SDKEventData : SDKAction
    {
        public Guid EventId;
        public Guid InsertAfterEventId;
        /// <summary>
        /// A new instance starts as a Comment event whose start and end are both the time of
        /// construction.
        /// </summary>
        public SDKEventType EventType = SDKEventType.Comment;
        public String BillingReferenceCode = String.Empty;
        public String EventTitle = String.Empty;
        public String EventTitleLang = String.Empty;
        public DateTime? StartDateTime = DateTime.Now;
        public SDKTimecode Timecode;
        public DateTime? EndDateTime = DateTime.Now;
        public SDKTimecode Duration;
        public SDKStartMode StartMode;
        public SDKEndMode EndMode;

        public String PrimaryProgram_SegmentNumber = String.Empty;
        public String PrimaryProgram_ProgramName = String.Empty;

        public String PrimaryNonProgram_AdType = String.Empty;
        public String PrimaryNonProgram_SpotType = String.Empty;

        public String NonPrimary_Name = String.Empty;
        public String NonPrymary_PrimaryEventIdRef = String.Empty;
        /// <summary>
        /// Holds three slots, all starting null.
        /// </summary>
        public String[] NonPrymary_Offset = new String[3];

        public String Macro_Name = String.Empty;

        /// <summary>
        /// The audio transition arrays start empty, not null.
        /// </summary>
        public SDKAudioTransitionMode[] AudioTransitionMode = new SDKAudioTransitionMode[0];
        public SDKAudioTransitionType[] AudioTransitionType = new SDKAudioTransitionType[0];
        public SDKAudioTransitionRate[] AudioTransitionRate = new SDKAudioTransitionRate[0];

        public SDKVideoTransitionType    VideoTransitionInType;
        public String VideoTransitionPattern = String.Empty;
        public String VideoTransitionSom = String.Empty;
        public String VideoTransitionEom = String.Empty;
        public SDKVideoRate VideoTransitionInRate;

        public SDKVideoTransitionType VideoTransitionOutType;
        public SDKVideoRate VideoTransitionOutRate;
    }
}
