/*
 * Abstract transport that a concrete adapter fills in with Post, Run, Terminate and LoadCfg.
 * Received messages go out through OnMessageReceived and send results through OnResponse.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace BXFSDK
{
    public abstract class TransportAdapter : BasicLib, IBoxableCube
    {
        #region defined function for solution & SDK
        /// <summary>
        /// These are public delegate fields, not events, so assigning one replaces any earlier
        /// handler.
        /// </summary>
        public cbMessageReceived OnMessageReceived;
        public cbResponse OnResponse;
        #endregion

        #region abstract functions implemented by sub class
        public abstract void Post(String aMessage);

        public abstract void Run();

        public abstract void Terminate();

        public abstract void LoadCfg(XmlDocument xmlCfg, String cubeId);
        #endregion

        #region functions defined in this class that calls sub class's callback
        internal void callbackResponse(SDKResponse response)
        {
            if (OnResponse != null) OnResponse(response);
        }
        #endregion
    }
}
