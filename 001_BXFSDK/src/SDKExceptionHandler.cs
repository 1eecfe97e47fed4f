/*
 * Singleton that wraps errors in SDKException, which logs them, and then raises OnException. With
 * no subscribers the error is still logged.
 */
using System;

namespace BXFSDK
{
    public class SDKExceptionHandler
    {
        private delegate void cbRaise();
        public event cbException OnException;

        private static readonly SDKExceptionHandler instance = new SDKExceptionHandler();
        public static SDKExceptionHandler Instance
        {
            get
            {
                return instance;
            }
        }

        protected SDKExceptionHandler() { }

        public void NewException(string message, Exception e)
        {
            SDKException sdkException = new SDKException(message, e);

            if (OnException != null)
                OnException(sdkException);
        }
    }
}
