/*
 * Writes each BXF message to its own file, whose path comes from FileTemplate and the current
 * time. It also adds an index line for that file to the base logger's file. Incoming and outgoing
 * logging are switched on separately by configuration. When ExpireDays is positive, each call also
 * deletes day folders older than that many days.
 */
using System;
using System.IO;
using System.Globalization;
using System.Xml;

namespace BXFSDK
{
    public abstract class BaseMessageLogger : BaseLogger
    {
        /// <summary>
        /// Both directions default to off, so nothing is logged until the configuration enables
        /// them.
        /// </summary>
        protected bool IncomingEnabled = false;
        protected bool OutcomingEnabled = false;

        protected string FileTemplate = string.Empty;

        protected int ExpireDays = 0;

        public BaseMessageLogger()
        {
        }

        public override void LoadCfg(XmlDocument xmlCfg, string cubeId)
        {
            string path = string.Empty;
            try
            {
                path = string.Format("Cubes/{0}", cubeId);
                XmlNode node = xmlCfg.SelectSingleNode(path);

                // Missing attributes keep the defaults. A present but unparsable value becomes
                // false or 0, through read_cfg_bool and read_cfg_int.
                read_cfg_bool(node, ref IncomingEnabled, "incoming");
                read_cfg_bool(node, ref OutcomingEnabled, "outcoming");
                read_cfg_int(node, ref ExpireDays, "expireDays");
            }
            catch (Exception e)
            {
                throw new SDKException(string.Format("{0} {1}", CBXF.ERRORS.Configurator, path), e);
            }
        }


        public void Log(string message, string id, bool outgoing)
        {
            if ((!outgoing) && (!IncomingEnabled))
            {
                return;
            }
            if (outgoing && (!OutcomingEnabled))
            {
                return;
            }

            CheckFile();

            string inout = outgoing ? "out" : "in";

            CultureInfo culture = new CultureInfo("en-US");
            // In FileTemplate, {0} to {2} are year, month and day, {3} is the direction, {4} to
            // {7} are hour, minute, second and millisecond, and {8} is the upper-cased id.
            DateTime now = DateTime.Now;

            // Example: ./Log/BxfMessages/yyyy-MM-dd/out_HH-mm-ss-fff_ID.xml.
            string filename = string.Format(
                FileTemplate,

                now.Year.ToString("D4", culture),
                now.Month.ToString("D2", culture),
                now.Day.ToString("D2", culture),

                inout,
                now.Hour.ToString("D2", culture),
                now.Minute.ToString("D2", culture),
                now.Second.ToString("D2", culture),
                now.Millisecond.ToString("D3", culture),
                id.ToUpper());

            // Scans the parent of the date folder and recursively removes each subfolder whose
            // name parses as a date once that date plus ExpireDays is before now. With ExpireDays
            // 1, yesterday's folder parses to its midnight, and one day later is today's midnight,
            // already past, so only today's folder survives. Errors are ignored.
            if (ExpireDays > 0)
            {
                try
                {
                    // EXPIRE DIRS
                    DirectoryInfo parent = Directory.GetParent(filename).Parent;
                    DirectoryInfo[] dirs = parent.GetDirectories();
                    for (int i = 0; i < dirs.Length; i++)
                    {
                        DateTime dt;
                        if (DateTime.TryParse(dirs[i].Name, out dt))
                        {
                            if (dt.AddDays(ExpireDays) < now)
                            {
                                // EXPIRE
                                dirs[i].Delete(true);
                            }
                        }
                    }
                }
                catch { }
            }

            // The index line is a colon, the current time in the current culture, a space and the
            // message file path.
            string sIndex = ":" + now + " " + filename + CRLF;
            SaveDirect(sIndex);

            SaveMessage(filename, message);
        }

        /// <summary>
        /// Creates missing folders and appends, so a second message with the same id in the same
        /// millisecond lands in the same file. Any failure becomes a plain Exception carrying the
        /// CBXF.ERRORS.BXFLogger text.
        /// </summary>
        private void SaveMessage(string fileName, string message)
        {
            try
            {
                string path = Path.GetDirectoryName(fileName);
                if (path != "" && !new DirectoryInfo(path).Exists)
                {
                    System.IO.Directory.CreateDirectory(path);
                }
                System.IO.StreamWriter sw = System.IO.File.AppendText(fileName);
                sw.Write(message);
                sw.Flush();
                sw.Close();
            }
            catch { throw new Exception(CBXF.ERRORS.BXFLogger); }
        }

        /// <summary>
        /// A single placeholder line gives SaveDirect a place to insert records.
        /// </summary>
        protected override string GetTemplate()
        {
            return string.Format("{0}{1}", SpaceHolder, CRLF);
        }
    }
}
