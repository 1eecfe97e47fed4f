/*
 * Shared helpers for the SDK classes: id formatting and parsing, XML serialization, reading
 * configuration attributes, and small conversions. Most helpers catch their own exceptions and
 * return an empty, null or default value instead of throwing.
 */
using System;
using System.IO;
using System.Xml;

namespace BXFSDK
{
    public abstract class BasicLib
    {
        /// <summary>
        /// Sets public fields of T whose names match the node's attribute names, using the string
        /// values. Unmatched names and fields that are not strings are skipped silently. Fields are
        /// looked up on T, not on obj's runtime type.
        /// </summary>
        public void xmlNode2ClassFields<T>(ref XmlNode node, T obj)
        {
            foreach (XmlAttribute attr in node.Attributes)
            {
                try
                {
                    typeof(T).GetField(attr.Name).SetValue(obj, attr.Value);
                }
                catch { }
            }
        }

        public string NewId()
        {
            // The GUID is upper-cased before it goes into the CBXF.XSD.BxfID format.
            return string.Format(CBXF.XSD.BxfID, Guid.NewGuid().ToString().ToUpper());
        }

        public bool isObj(object obj) { return obj != null; }
        public string getStringSpecified(string field, bool specified) { return specified ? field : string.Empty; }



        /// <summary>
        /// Grows the array by one slot and places the item last. The array must not be null.
        /// </summary>
        public void InsertToArray<T>(ref T[] array, ref T newItem)
        {
            int length = array.Length;
            Array.Resize(ref array, length + 1);
            array[length] = newItem;
        }

        /// <summary>
        /// Builds the serializer for targetType and returns an empty string if serialization fails.
        /// </summary>
        protected string Serialize<T>(Type targetType, T obj)
        {
            string xmlString = "";
            try
            {
                System.Xml.Serialization.XmlSerializer xmlSerializer = new System.Xml.Serialization.XmlSerializer(targetType);
                StringWriter stringWriter = new StringWriter();
                xmlSerializer.Serialize(stringWriter, obj);
                xmlString = stringWriter.ToString();
            }
            catch { }
            return xmlString;
        }

        /// <summary>
        /// With the resolver off, loading fetches no external resources. The serializer is built
        /// for T, and any parse or type failure returns null.
        /// </summary>
        protected T Deserialize<T>(Type targetType, string xmlString) where T : class
        {
            T Result = null;
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                StringReader stringReader = new StringReader(xmlString);
                xmlDoc.Load(stringReader);
                XmlNodeList nl_Document = xmlDoc.SelectNodes("/");

                if (nl_Document.Count > 0)
                {
                    XmlNodeReader reader = new XmlNodeReader(nl_Document.Item(0));

                    System.Xml.Serialization.XmlSerializer xmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(T));

                    Result = xmlSerializer.Deserialize(reader) as T;
                }
            }
            catch { }
            return Result;
        }

        /// <summary>
        /// Only an id with exactly three colon-separated parts is shortened, to its third part:
        /// "a:b:c" gives "c", "a:b" comes back unchanged, and null gives an empty string.
        /// </summary>
        public string ShortUID(string Guid)
        {
            if (Guid == null) { return string.Empty; }
            string[] tokens = Guid.Split(new char[] { ':' });

            if (tokens.Length == 3)
            {
                return tokens[2];
            }

            return Guid;
        }

        /// <summary>
        /// Strips the id to its third part as ShortUID does, then wraps the result in the BxfID
        /// format.
        /// </summary>
        public string LongUID(string Guid)
        {
            if (Guid == null) { return string.Empty; }
            string[] tokens = Guid.Split(new char[] { ':' });
            if (tokens.Length == 3)
            {
                Guid = tokens[2];
            }

            return string.Format(CBXF.XSD.BxfID, Guid);
        }

        /// <summary>
        /// Null, empty and unparsable ids all give Guid.Empty.
        /// </summary>
        public System.Guid UUID2Guid(string EventId)
        {
            System.Guid gEventId = default(System.Guid);

            if (EventId == null) { return gEventId; }
            if (EventId.Length == 0) { return gEventId; }

            System.Guid.TryParse(this.ShortUID(EventId), out gEventId);

            return gEventId;
        }

        /// <summary>
        /// Reverses UUID2Guid: Guid.Empty maps to null, and other GUIDs are written in lower case,
        /// unlike NewId.
        /// </summary>
        public string Guid2UUID(System.Guid guid)
        {
            if (guid == System.Guid.Empty) { return null; }
            return LongUID(guid.ToString());
        }

        /// <summary>
        /// Takes the attribute text between the BxfMessage start tag and the first TagClose or
        /// TagOpen after it, and places it in an empty BxfMessage template. A missing start tag or
        /// TagClose throws internally and gives an empty string.
        /// </summary>
        protected string ManualHeaderParsing(string xmlMessage)
        {
            try
            {
                string signStart = CBXF.TAGS.BxfMessage;
                string signEnd = CBXF.TAGS.TagClose;
                string signEnd2 = CBXF.TAGS.TagOpen;
                int st = xmlMessage.IndexOf(signStart);
                int nd = xmlMessage.IndexOf(signEnd, st);
                int nd2 = xmlMessage.IndexOf(signEnd2, st);
                if (nd2 >= 0 && nd > nd2) { nd = nd2; }

                string inner = xmlMessage.Substring(st + signStart.Length, nd - st - signStart.Length).Trim();

                return string.Format(CBXF.XSD.BxfMessageEmpty, inner);
            }
            catch { }
            return string.Empty;
        }

        /// <summary>
        /// Null, empty and unknown names give default(T). Enum.Parse matches case here.
        /// </summary>
        protected T ToEnum<T>(string value)
        {
            T result = default(T);
            try
            {
                if (value.Length > 0)
                {
                    result = (T)Enum.Parse(typeof(T), value);
                }

            }
            catch { }

            return result;
        }
        protected string DayOfWeekToMap(DayOfWeek Day)
        {
            string map = string.Empty;
            // Shifts the day so Monday is position 0 and Sunday 6, then the loop emits seven
            // digits with a 1 at that position. Monday (1) gives "1000000" and Sunday (0) gives
            // "0000001".
            int index = ((int)Day + 6) % 7;

            foreach (DayOfWeek e in Enum.GetValues(typeof(DayOfWeek)))
            {
                int i = (int)e;
                map = string.Format("{0}{1}", map, index == i ? 1 : 0);
            }

            return map;
        }

        protected string ValueOrNull(string value)
        {
            if (value == null)
                return null;
            if (value.Length <= 0)
                return null;
            return value;
        }

        /// <summary>
        /// An absent attribute reparses the current value, so it is kept. A present but unparsable
        /// one makes TryParse write false here and 0 in read_cfg_int. A null node throws.
        /// </summary>
        protected void read_cfg_bool(XmlNode node, ref bool setting, string name)
        {
            bool.TryParse(this.isObj(node.Attributes[name]) ? node.Attributes[name].InnerText : setting.ToString(), out setting);
        }
        protected void read_cfg_int(XmlNode node, ref int setting, string name)
        {
            int.TryParse(this.isObj(node.Attributes[name]) ? node.Attributes[name].InnerText : setting.ToString(), out setting);
        }
        protected void read_cfg_string(XmlNode node, ref string setting, string name)
        {
            setting = this.isObj(node.Attributes[name]) ? node.Attributes[name].InnerText : setting;
        }
    }
}
