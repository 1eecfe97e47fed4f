using System;

namespace BXFSDK
{
    /// <summary>
    /// Timecode held as HH:MM:SS:FF bytes. A null FrameRate counts as 30 in ToMilliseconds.
    /// </summary>
    public class SDKTimecode
    {
        /// <summary>
        /// drop frame toggle, set by semi-colon or dot
        /// </summary>
        public Boolean Dropframe { get; set; }
        /// <summary>
        /// hour
        /// </summary>
        public Byte Hours { get; set; }
        /// <summary>
        /// minutes
        /// </summary>
        public Byte Minutes { get; set; }
        /// <summary>
        /// seconds
        /// </summary>
        public Byte Seconds { get; set; }
        /// <summary>
        /// frame
        /// </summary>
        public Byte Frames { get; set; }
        /// <summary>
        /// one may need to specify the frame rate, default value is 30 
        /// </summary>
        public Decimal? FrameRate { get; set; }

        /// <summary>
        /// parse string
        /// </summary>
        /// <param name="timecodeStr"></param>
        /// <param name="frameRate"></param>
        /// <param name="dropFrame"></param>
        /// <returns></returns>
        public static SDKTimecode Parse(string timecodeStr, decimal? frameRate = null, bool? dropFrame = null)
        {
            if (string.IsNullOrWhiteSpace(timecodeStr))
                return null;

            // Any of ':', ';', ',' or '.' splits the string, so "01:02:03;04" gives four parts.
            string[] parts = timecodeStr.Trim().Split(new[] { ':', ';', ',', '.' }, StringSplitOptions.RemoveEmptyEntries);

            // Fewer than four parts gives null. Parts beyond the fourth must still parse as bytes
            // but are ignored.
            if (parts.Length < 4)
                return null;

            // Unless the caller says otherwise, a ';' or '.' anywhere in the string marks drop
            // frame.
            if (dropFrame == null)
                dropFrame = timecodeStr.IndexOfAny(new[] { ';', '.' }) != -1;

            var item = new SDKTimecode() { FrameRate = frameRate, Dropframe = dropFrame.Value };

            for (var i = 0; i < parts.Length; i++)
            {
                var n = (byte)0;

                // Each part only has to fit 0-255. Minutes, seconds and frames are not checked
                // against 59 or the frame rate.
                if (!byte.TryParse(parts[i], out n))
                    return null;

                switch (i)
                {
                    case 0: item.Hours = n; break;
                    case 1: item.Minutes = n; break;
                    case 2: item.Seconds = n; break;
                    case 3: item.Frames = n; break;
                }
            }
            return item;
        }

        /// <summary>
        /// Days are dropped. Frames assume 30 fps, so 500 ms gives floor(500 * 30 / 1000) = 15.
        /// </summary>
        public static explicit operator SDKTimecode(TimeSpan timeSpan)
        {
            return new SDKTimecode()
            {
                Hours = (byte)timeSpan.Hours,
                Minutes = (byte)timeSpan.Minutes,
                Seconds = (byte)timeSpan.Seconds,
                Dropframe = false,
                FrameRate = 30,
                Frames = (byte)Math.Floor((double)timeSpan.Milliseconds * 30 / 1000d),
            };
        }

        public static explicit operator TimeSpan(SDKTimecode timecode)
        {
            return TimeSpan.FromMilliseconds(timecode.ToMilliseconds());
        }

        /// <summary>
        /// convert the Time code to Milliseconds(1ms = 1/1000s)
        /// </summary>
        /// <returns></returns>
        public long ToMilliseconds()
        {
            // Drop frame is ignored here. For example, 01:00:00:15 at 30 fps gives 3,600,000 + 500
            // = 3,600,500 ms.
            long retVal = ((Hours * 3600) + (Minutes * 60) + Seconds) * 1000;
            var frameMS = 1000m / (FrameRate ?? 30);
            retVal += decimal.ToInt64(Frames * frameMS);
            return retVal;
        }

        public override string ToString()
        {
            char ch = (Dropframe ? ';' : ':');
            // Only the last separator shows drop frame, as in "01:02:03;04".
            return String.Format("{0:D2}:{1:D2}:{2:D2}{3}{4:D2}", Hours, Minutes, Seconds, ch, Frames);
        }
    }
}
