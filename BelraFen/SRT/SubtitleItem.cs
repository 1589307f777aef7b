using System;

namespace BelraFen.SRT
{
    /// <summary>
    /// Jednotliva SRT polozka
    /// </summary>
    public class SubtitleItem
    {
        /// <summary>        
        /// Id polozky
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Timestamp zacatku pro titulek
        /// </summary>
        public TimeSpan StartOffset { get; set; }

        /// <summary>
        /// Timestamp konce pro titulek
        /// </summary>
        public TimeSpan EndOffset { get; set; }

        /// <summary>
        /// Text titulku
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// ci jiz bylo posloano
        /// </summary>
        public bool Sent { get; set; }

        public SubtitleItem() {
            Sent = false;
        }
        public string getSRTLine(bool windowsLinebreaks)
        {
            // SRT times carry milliseconds after a comma. Hours leaves out whole days, so
            // 1:02:03.750 gives 01:02:03,750.
            string start = string.Format("{0:D2}:{1:D2}:{2:D2},{3:D3}", StartOffset.Hours, StartOffset.Minutes, StartOffset.Seconds, StartOffset.Milliseconds);
            string end = string.Format("{0:D2}:{1:D2}:{2:D2},{3:D3}", EndOffset.Hours, EndOffset.Minutes, EndOffset.Seconds, EndOffset.Milliseconds);
            // The flag chooses the line breaks. Each block ends with one break after the text, and
            // no blank separator line is added here.
            if (windowsLinebreaks)
            {
                return string.Format("{0}\r\n{1} --> {2}\r\n{3}\r\n", Id, start, end, Text);
            }
            else
            {
                return string.Format("{0}\n{1} --> {2}\n{3}\n", Id, start, end, Text);
            }
        }
    }
}
