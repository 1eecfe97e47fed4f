/*
 * Writes leveled log entries as rows of an HTML table, through one shared instance. LoadCfg must
 * run first: it reads the five level flags from the configuration node of one cube, and all flags
 * start false. Each public level method checks its flag, takes the padlock lock inherited from
 * BaseLogger, and calls Log. Log builds one table row and hands it to SaveDirect. GetTemplate
 * supplies the page shell, with its styles and column headers.
 */
using System;
using System.Threading;
using System.Xml;

namespace BXFSDK
{
    public class ErrorLogger : BaseLogger
    {
        /// <summary>
        /// The member names are written into each row in lowercase as a CSS class and in uppercase
        /// as the visible label. They must keep matching the .debug, .info, .warn, .error and
        /// .fatal rules in the template, or the rows lose their colour.
        /// </summary>
        private enum LogLevel
        {
            debug,
            info,
            warn,
            error,
            fatal
        };

        /// <summary>
        /// Built when the class is first used. The constructor is private, so every caller shares
        /// these flags, this file name and this title.
        /// </summary>
        private static readonly ErrorLogger instance = new ErrorLogger();

        public static ErrorLogger Instance { get { return instance; } }

        /// <summary>
        /// When true, the data part of a message goes in a pre block in small type, so its spacing
        /// and line breaks stay as written. When false, it flows as ordinary text.
        /// </summary>
        public bool StoreDataMarkup;

        /// <summary>
        /// These flags default to false, so a level writes nothing until LoadCfg turns it on.
        /// </summary>
        private bool DebugEnabled;
        private bool InfoEnabled;
        private bool WarnEnabled;
        private bool ErrorEnabled;
        private bool FatalEnabled;

        private ErrorLogger()
        {
            FileName = @"./Log/errorlog.html";
            Title = @"BXF SDK error log";
        }

        public override void LoadCfg(XmlDocument xmlCfg, string cubeId)
        {
            string xpath = string.Empty;
            try
            {
                // The path is relative to the document node, so cubeId must name a child of a root
                // Cubes element. The path is kept in xpath so the exception can name the node that
                // failed.
                xpath = string.Format("Cubes/{0}", cubeId);
                XmlNode node = xmlCfg.SelectSingleNode(xpath);

                read_cfg_bool(node, ref DebugEnabled, "debug");
                read_cfg_bool(node, ref InfoEnabled, "info");
                read_cfg_bool(node, ref WarnEnabled, "warn");
                read_cfg_bool(node, ref ErrorEnabled, "error");
                read_cfg_bool(node, ref FatalEnabled, "fatal");

            }
            catch (Exception ex)
            {
                // Any failure in the lookup or in read_cfg_bool is thrown again as SDKException,
                // with the original exception kept as the inner one.
                throw new SDKException(String.Format("{0} {1}", CBXF.ERRORS.Configurator, xpath), ex);
            }
        }

        /// <summary>
        /// In the format string, {0} is the line break, {1} the title, {2} and {3} the session
        /// caption and start time, and {4} to {7} the column headers: Time, Thread, Level, Message.
        /// Doubled braces give literal CSS braces. The marker line sits inside the table, right
        /// after the header row.
        /// </summary>
        protected override string GetTemplate()
        {
            string tableStartTime  = "Log session started";
            string tableTime       = "Time";
            string tableLevel      = "Level";
            string tableMessage    = "Message / Data";
            string tableThread     = "Thread";
            return String.Format(
 @"<?xml version=""1.0"" encoding=""utf-8""?>{0} <!DOCTYPE html PUBLIC ""-//W3C//DTD XHTML 1.0 Transitional//EN"" ""http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd"">{0} <html>{0} <head>{0} <title>{1}</title>{0} <style type='text/css'>{0} body, table, th, td{0} {{{0}    font-family: Arial, Helvetica, sans-serif;{0}    font-size: 10px;{0} }}{0} .debug {{color: gray;}}{0} .info  {{color: blue;}}{0} .warn {{color: DarkOrange;}}{0} .error, .fatal {{color: red;}}{0} table {0} {{ {0}    width: 100%;{0}    border-collapse: collapse;{0} }}{0} th {0} {{ {0}    background: #336699; {0}    color: #FFFFFF; {0}    padding: 10px;{0} }} {0} td {0} {{ {0}    border:1px solid #336699;{0}    padding: 10px;{0} }} {0} </style>{0} </head>{0} <body>{0} {2} {3}{0} <br>{0} <table>{0} <tr><th>{4}</th><th>{5}</th><th>{6}</th><th>{7}</th></tr>{0} <Next Record Spaceholder>{0} </table> {0} </body>  {0} </html>  ", 
                                  CRLF, Title, 
                                  tableStartTime, SessionStartTime.ToString(), 
                                  tableTime, tableThread, tableLevel, tableMessage);
        }

        /// <summary>
        /// The flag is tested before the lock is taken, so a disabled level costs no locking. Log
        /// tests the flag again under the lock. Info, Warn, Error and Fatal follow the same
        /// pattern.
        /// </summary>
        public void Debug(string msg)
        {
            if (DebugEnabled)
            {
                lock (padlock)
                {
                    Log(LogLevel.debug, msg);
                }
            }
        }

        public void Info(string msg)
        {
            if (InfoEnabled)
            {
                lock (padlock)
                {
                    Log(LogLevel.info, msg);
                }
            }
        }

        public void Warn(string msg)
        {
            if (WarnEnabled)
            {
                lock (padlock)
                {
                    Log(LogLevel.warn, msg);
                }
            }
        }

        public void Error(string msg)
        {
            if (ErrorEnabled)
            {
                lock (padlock)
                {
                    Log(LogLevel.error, msg);
                }
            }
        }

        public void Fatal(string msg)
        {
            if (FatalEnabled)
            {
                lock (padlock)
                {
                    Log(LogLevel.fatal, msg);
                }
            }
        }

        /// <summary>
        /// Callers hold padlock, so the row text and the write that follows stay together. The
        /// switch repeats the level check, so a direct call still honours the flags.
        /// </summary>
        private void Log(LogLevel level, string msg)
        {
            switch (level)
            {
                case LogLevel.debug:
                    if (!DebugEnabled)
                        return;

                    break;
                case LogLevel.error:
                    if (!ErrorEnabled)
                        return;

                    break;
                case LogLevel.fatal:
                    if (!FatalEnabled)
                        return;

                    break;
                case LogLevel.info:
                    if (!InfoEnabled)
                        return;

                    break;
                case LogLevel.warn:
                    if (!WarnEnabled)
                        return;

                    break;
                default:
                    break;
            }

            //********************Construct Log Message**********************

            CheckFile();

            //construct a row to update before the EOF
            //1. DateTime (txtMessageDateTime)
            //2. Thread (txtMessageThread)
            //3. Level (txtMessageLevel)
            //4. Message

            TimeSpan offset        = DateTime.Now - SessionStartTime;
            // The first cell holds the wall-clock time and the milliseconds since
            // SessionStartTime. For example, a call 1.5 s after the session started shows 1500
            // under the time.
            string   logRecord     = "<tr><td width=\"8%\">" + DateTime.Now.ToLongTimeString() 
                                      + "\t\n\t" + offset.TotalMilliseconds.ToString() + "</td><td width=\"8%\">";

            logRecord              = logRecord + Thread.CurrentThread.Name + "</td><td width=\"8%\">";

            string lowerLogLevel   = level.ToString();
            // For LogLevel.warn this gives the class warn and the text WARN, which the template
            // colours dark orange.
            logRecord              = String.Format("{0}<div class='{1}'>{2}</div>", logRecord, lowerLogLevel, lowerLogLevel.ToUpper());

            // Everything after the first DataTag becomes a green, escaped data block, and msg
            // keeps only the text before it. For example, "A" + DataTag + "B" gives the message A
            // and the data B. A tag at position 0 is not split off.
            int    dataIndex       = msg.IndexOf(DataTag);
            string data            = String.Empty;
            if (dataIndex > 0)
            {
                if (StoreDataMarkup)
                    data = "<HR><pre><FONT COLOR=\"Green\" SIZE=1>" + FormatHTMLString(msg.Substring(dataIndex + DataTag.Length, msg.Length - dataIndex - DataTag.Length)) + "</FONT></pre>";
                else
                    data = "<HR><FONT COLOR=\"Green\">" + FormatHTMLString(msg.Substring(dataIndex + DataTag.Length, msg.Length - dataIndex - DataTag.Length)) + "</FONT>";

                msg = msg.Substring(0, dataIndex);
            }
            else
                data = ""; 

            // The message text goes into a 120-column, 7-row text area with wrapping off.
            msg                    = String.Format(@"<textarea cols=120 rows=7 wrap=off>{0}</textarea>", msg);
            logRecord              = logRecord + "</td><td width=\"94%\">" + msg + data + "</td></tr>\r\n";
            SaveDirect(logRecord);
        }

        private string FormatHTMLString(string inStr)
        {
            // Escapes ampersands, angle brackets and double quotes as numeric entities so data shows as text.
            return inStr.Replace("&", "&#38;").Replace("<", "&#60;").Replace(">", "&#62;").Replace("\"", "&#34;");
        }
    }
}
