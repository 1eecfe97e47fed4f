/*
 * HTTP transport. HTTPConnectorIn listens on a configured prefix, passes each POST body to its
 * handler and returns the handler's string as the HTTP response. HTTPConnectorOut posts each
 * message on its own background thread and reports the outcome as an SDKResponse.
 * TransportAdapter_HttpPost reads the send and listen addresses in LoadCfg, wires both connectors
 * in Run, and forwards received bodies to OnMessageReceived and post results to OnResponse.
 * LoadCfg must run before Run, and Run before Post or Terminate, because the connectors exist only
 * after Run.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;
using System.Threading;

namespace BXFSDK
{
    public class HTTPConnectorIn
    {
        public delegate String cbRequest(String request);
        public event cbRequest OnCorrectRequest;
        private string url;
        private HttpListener listener;

        private Thread bgThread;
        private Guid listenerId;

        public HTTPConnectorIn(String URL)
        {
            url = URL;
        }

        public void StartListen()
        {
            // Without HttpListener support the method returns and nothing listens.
            if (!HttpListener.IsSupported) return;

            listenerId = Guid.NewGuid();

            listener = new HttpListener();
            bgThread = new Thread(new ThreadStart(ThreadListen));
            bgThread.IsBackground = true;
            bgThread.Name = "HttpConnectorIn" + listenerId.ToString();

            // A slash is appended because HttpListener prefixes must end with one.
            string prefix = String.Format("{0}/", url);
            listener.Prefixes.Add(prefix);
            listener.Start();
            Thread.Sleep(100);
            bgThread.Start();
        }

        private void ThreadListen()
        {
            // Issues one asynchronous accept and waits up to one second, and then the thread ends.
            // ListenerCallback keeps listening by calling this method again after each request, so
            // later accepts run on callback threads.
            if (listener.IsListening)
            {
                try
                {
                    listener.BeginGetContext(new AsyncCallback(ListenerCallback), listener).AsyncWaitHandle.WaitOne(1000, true);
                }
                catch (Exception e)
                {
                    SDKExceptionHandler.Instance.NewException(CBXF.ERRORS.Adapter_HttpPostIn, e);
                }
            }
        }

        public void Stop()
        {
            // Clearing the handler first means requests handled after this point get an empty
            // body. Closing the listener completes the pending accept, and the callback then stops
            // because IsListening is false or EndGetContext throws.
            OnCorrectRequest = null;

            listener.Close();
            bgThread.Join();
        }

        public void ListenerCallback(IAsyncResult result)
        {
            try
            {
                HttpListener _listener = (HttpListener)result.AsyncState;
                // After Close, IsListening is false, so the request is not handled and the chained
                // ThreadListen issues no new accept.
                if (_listener.IsListening)
                {
                    HttpListenerContext context = _listener.EndGetContext(result);
                    processRequest(context);
                } 
            }
            catch (Exception e)
            {
                SDKExceptionHandler.Instance.NewException(CBXF.ERRORS.Adapter_HttpPostIn, e);
            }

            ThreadListen(); 
        }

        public void processRequest(object listenerContext)
        {
            try
            {
                HttpListenerContext context = (HttpListenerContext)listenerContext;
                HttpListenerRequest request = context.Request;
                HttpListenerResponse response = context.Response;

                string requestBody = string.Empty; 
                string responseString = string.Empty;
                if (request.HttpMethod == "POST")
                {
                    if (request.HasEntityBody)
                    {
                        using (System.IO.StreamReader sr = new System.IO.StreamReader(request.InputStream, request.ContentEncoding))
                        {
                            requestBody = sr.ReadToEnd();
                        }
                    }

                    // process request content(for file attachment)
                    if (requestBody.StartsWith("--"))
                    {
                        // Multipart bodies are cut down to the payload lines: blank lines are
                        // dropped, then the first two lines and the last one are removed. For
                        // example, "--b", "Content-Disposition: form-data", "<bxfMessage/>",
                        // "--b--" gives Length 4, so one line from index 2 is kept,
                        // "<bxfMessage/>".
                        string[] requestParts = requestBody.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                        if (requestParts.Length > 2 && requestParts[0].Length > 2 && requestParts[0].StartsWith("--"))
                        {
                            requestBody = String.Join("\r\n", requestParts, 2, requestParts.Length - 3);
                            // Every ampersand is escaped, so an existing "&amp;" becomes
                            // "&amp;amp;".
                            requestBody = requestBody.Replace("&", "&amp;");
                        }
                    }

                    if (OnCorrectRequest != null)
                    {
                        responseString = OnCorrectRequest(requestBody);
                    }
                    // Status 200 is sent for every POST, whatever the handler returns.
                    response.StatusCode = 200;
                }
                else
                {
                    responseString = "wrong request";
                    response.StatusCode = 400;
                }
                
                byte[] bodyBytes = Encoding.UTF8.GetBytes(responseString);
                // ContentLength64 must be set from the byte count before writing, and closing the
                // output stream completes the response.
                response.ContentLength64 = bodyBytes.Length;
                
                Stream output = response.OutputStream;
                output.Write(bodyBytes, 0, bodyBytes.Length);
                output.Close();
            }
            catch (Exception e)
            {
                SDKExceptionHandler.Instance.NewException(CBXF.ERRORS.Adapter_HttpPostIn, e);
            }
        }
    }

    public class HTTPConnectorOut
    {
        private string url;
        public event cbResponse OnResponse;

        public HTTPConnectorOut(String URL)
        {
            url = URL;
        }

        public void Post(String xmlMessage)
        {
            try
            {
                // Each message gets its own background thread, so posts run concurrently and their
                // results may arrive in any order.
                Thread bgThread = new Thread(() => Start(xmlMessage));
                bgThread.IsBackground = true;
                bgThread.Name = "HttpConnectorOut";
                bgThread.Start();
            }
            catch (Exception e)
            {
                SDKExceptionHandler.Instance.NewException(CBXF.ERRORS.Adapter_HttpPostOut, e);
            }
        }

        public void Start(string xml)
        {
            try
            {
                byte[] body = Encoding.UTF8.GetBytes(xml);
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
                req.Method = "POST";
                // ContentLength uses the UTF-8 byte count, which is larger than the string length
                // when non-ASCII characters occur.
                req.ContentLength = body.Length;
                req.ContentType = "text/xml";
                using (Stream reqStream = req.GetRequestStream())
                {
                    reqStream.Write(body, 0, body.Length);
                }
                using (HttpWebResponse endpointResponse = (HttpWebResponse)req.GetResponse())
                {
                    string statusCodeDescription = String.Format("POST failed. Received HTTP Status Code: {0}", endpointResponse.StatusCode);
                    // Success is reported only for status 200. HttpWebRequest throws WebException
                    // for error statuses, so those reach the catch block instead.
                    callbackResponse(new SDKResponse(CBXF.RESPONSE.WOT_HTTP, endpointResponse.StatusCode == HttpStatusCode.OK, statusCodeDescription));
                }
            }
            catch (Exception ex)
            {
                // The error response is closed to release its connection, and then a failed
                // SDKResponse carrying the exception message is reported.
                if (ex is WebException webException && webException.Response != null) webException.Response.Close();
                callbackResponse(new SDKResponse(CBXF.RESPONSE.WOT_HTTP, false, ex.Message));
                SDKExceptionHandler.Instance.NewException(CBXF.ERRORS.Adapter_HttpPostOut, ex);
            }

        }

        public void Stop()
        {

        }
        
        private void callbackResponse(SDKResponse response)
        {
            if (OnResponse != null)
            {
                OnResponse(response);
            }
        }
    }

    public class TransportAdapter_HttpPost : TransportAdapter
    {
        private String sendAddr = String.Empty;
        private String listenAddr = String.Empty;

        HTTPConnectorIn httpConnectorIn;
        HTTPConnectorOut httpConnectorOut;

        /// <summary>
        /// Run the messaging process
        /// </summary>
        public override void Run()
        {
            // The connectors are built from the addresses read by LoadCfg; before LoadCfg both
            // addresses are empty strings.
            httpConnectorIn = new HTTPConnectorIn(listenAddr);
            httpConnectorOut = new HTTPConnectorOut(sendAddr);

            httpConnectorIn.OnCorrectRequest += new HTTPConnectorIn.cbRequest(ProcessReceived);
            httpConnectorOut.OnResponse += new cbResponse(ProcessResponse);

            httpConnectorIn.StartListen();
        }

        /// <summary>
        /// Terminate the messaging process
        /// </summary>
        public override void Terminate()
        {
            httpConnectorIn.Stop();
            httpConnectorOut.Stop();
        }

        /// <summary>
        /// Received bxfMessage from HTTP
        /// </summary>
        /// <param name="request"></param>
        private String ProcessReceived(String request)
        {
            // The handler's return value becomes the HTTP response body; with no handler the body
            // is empty.
            if (OnMessageReceived != null)
            {
                return OnMessageReceived(request);
            }
            return string.Empty;
        }

        private void ProcessResponse(SDKResponse response)
        {
            if (OnResponse != null)
            {
                OnResponse(response);
            }
        }

        public override void Post(String aMessage)
        {
            httpConnectorOut.Post(aMessage);
        }

        public override void LoadCfg(XmlDocument xmlCfg, String cubeId)
        {
            String xpath = String.Empty;

            try
            {
                // parse sendAdress and listenAdress
                xpath = String.Format("Cubes/{0}", cubeId);
                XmlNode cubeNode = xmlCfg.SelectSingleNode(xpath);
                read_cfg_string(cubeNode, ref sendAddr, "send");
                read_cfg_string(cubeNode, ref listenAddr, "listen");
            }
            catch (Exception e)
            {
                // Any failure is rethrown with the xpath that was tried appended to the
                // configurator error.
                throw new SDKException(String.Format("{0} {1}", CBXF.ERRORS.Configurator, xpath), e);
            }

        }
    }
}
