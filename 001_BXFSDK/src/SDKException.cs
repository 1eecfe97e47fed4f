/*
 * Exception type of the SDK. Every constructor except the serialization one writes the message and
 * the full exception text to ErrorLogger at once, so an instance is logged when created, whether
 * or not it is thrown.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace BXFSDK
{
    [Serializable]
    public class SDKException : Exception, ISerializable
    {
        public SDKException()
            : base()
        {
            SaveLog("");
        }
        public SDKException(string message)
            : base(message) 
        {
            SaveLog(message);
        }
        public SDKException(string message, Exception inner)
            : base(message, inner) 
        {
            SaveLog(message);
        }


        protected SDKException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        /// <summary>
        /// The ErrorLogger entry is the message, a blank line, then base.ToString(), which includes
        /// any inner exception.
        /// </summary>
        private void SaveLog(string message)
        {
            message = string.Format("{0}\n\n{1}", message, base.ToString());
            ErrorLogger.Instance.Error(message);
        }

        public override string ToString()
        {
            return string.Format("{0}", base.ToString());
        }
    }
}
