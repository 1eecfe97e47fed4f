/*
 * Base for file loggers that keep one index file built from a template containing a placeholder.
 * Each new record is inserted just before that placeholder. A shared lock serializes size checks
 * and writes. CheckFile runs before a write: it rotates an oversized file by renaming it with a
 * timestamp suffix, and recreates the file from GetTemplate when it is absent.
 */
using System;
using System.IO;
using System.Globalization;
using System.Xml;

namespace BXFSDK
{
    public abstract class BaseLogger : BasicLib, IBoxableCube
    {
        protected readonly object padlock = new object();

        protected const string CRLF = "\r\n";

        protected const string DataTag = "###";
        protected const string SpaceHolder = "<Next Record Spaceholder>";

        public string FileName = string.Empty;
        public string Title = string.Empty;

        /// <summary>
        /// MaxFileSize is in kilobytes, so the default 5000 rotates at 5,120,000 bytes.
        /// </summary>
        public int MaxFileSize = 5000;
        public int MaxFiles = 100;

        protected DateTime SessionStartTime = DateTime.Now;

        /// <summary>
        /// The size is checked on every (CheckPeriod+1)-th call. With 5, calls one to five only
        /// count, and the sixth checks and resets the count.
        /// </summary>
        protected int CheckPeriod = 5;
        private int NewMessagesCount = 0;

        public BaseLogger()
        {
        }

        public void Run()
        {
            // With no file name, start-up does nothing.
            if (FileName.Length == 0)
            {
                return;
            }

            try
            {
                string path = System.IO.Path.GetDirectoryName(FileName);
                if (path != "" && !new DirectoryInfo(path).Exists)
                {
                    System.IO.Directory.CreateDirectory(path);
                }
            }
            catch { FileName = System.IO.Path.GetFileName(FileName); }
        }

        public void Terminate()
        {
        }

        public virtual void LoadCfg(XmlDocument xmlCfg, string cubeId)
        {
        }

        private void Activate()
        {
            FileInfo file = new FileInfo(FileName);
            if (!file.Exists)
            {
                try { File.WriteAllText(FileName, this.GetTemplate()); }
                catch { }
            }
        }

        protected void CheckFile()
        {
            lock (padlock)
            {
                if (NewMessagesCount >= CheckPeriod)
                {
                    FileInfo file = new FileInfo(FileName);

                    if (file.Length >= MaxFileSize * 1024)
                    {
                        try
                        {
                            CultureInfo culture = new CultureInfo("en-US");
                            string suffix = string.Format(".{0}{1}{2}_{3}{4}{5}", DateTime.Now.Year.ToString("D4", culture), DateTime.Now.Month.ToString("D2", culture), DateTime.Now.Day.ToString("D2", culture), DateTime.Now.Hour.ToString("D2", culture), DateTime.Now.Minute.ToString("D2", culture), DateTime.Now.Second.ToString("D2", culture));
                            // The old file becomes FileName plus .yyyyMMdd_HHmmss. If renaming
                            // fails, the error is ignored and writing continues in the same file.
                            file.MoveTo(FileName + suffix);
                        }
                        catch { }
                    }

                    NewMessagesCount = 0;
                }
                else
                {
                    NewMessagesCount++;
                }

                // Recreates the file right after a rotation, and on the first call.
                Activate();
            }
        }

        protected void SaveDirect(string raw)
        {
            lock (padlock)
            {
                try
                {
                    StreamReader SrFileRead = new StreamReader(FileName);
                    string strWholeFile = SrFileRead.ReadToEnd();
                    SrFileRead.Close();

                    // The placeholder stays at the end, so records keep arrival order. A file
                    // without the placeholder gets nothing added, and the whole file is read and
                    // rewritten for every record.
                    strWholeFile = strWholeFile.Replace(SpaceHolder, raw + SpaceHolder);

                    File.WriteAllText(FileName, strWholeFile);
                }
                catch { }
            }
        }

        protected abstract string GetTemplate();
    }
}
