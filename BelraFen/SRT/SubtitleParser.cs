using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace BelraFen.SRT
{
    /// <summary>
    /// Reads a subtitle script: blocks of an optional id line, a "start --> end" line and the
    /// text lines, as ScriptedPlayerForm.SaveSrt writes them. Times are H:MM:SS with an optional
    /// ",mmm" or ".mmm" fraction, read the same in every culture. A block whose time line cannot
    /// be read is not a block, so its lines count as text of the block before. RTF files are read
    /// as their plain text.
    /// </summary>
    public class SubtitleParser
    {
        private static readonly Regex timeLine = new Regex(@"^\s*(\d+):(\d+):(\d+)(?:[,.](\d+))?\s*-->\s*(\d+):(\d+):(\d+)(?:[,.](\d+))?\s*$");

        public IEnumerable<SubtitleItem> Parse(string fileName)
        {
            string content = File.ReadAllText(fileName);
            if (content.StartsWith(@"{\rtf"))
            {
                using (var rtb = new RichTextBox())
                {
                    rtb.Rtf = content;
                    content = rtb.Text;
                }
            }
            string[] lines = content.Replace("\r\n", "\n").Replace('\r', '\n').Split('\n');

            var items = new List<SubtitleItem>();
            SubtitleItem item = null;
            var text = new List<string>();
            for (int i = 0; i < lines.Length; i++)
            {
                Match m = timeLine.Match(lines[i]);
                if (!m.Success)
                {
                    if (item != null)
                    {
                        text.Add(lines[i]);
                    }
                    continue;
                }

                // The line above a time line is the block's id when it is a number; without one
                // the block is numbered by its position.
                int id = 0;
                bool hasId = i > 0 && int.TryParse(lines[i - 1].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out id);
                if (item != null)
                {
                    if (hasId)
                    {
                        text.RemoveAt(text.Count - 1);
                    }
                    items.Add(Finish(item, text));
                }
                if (!hasId)
                {
                    id = items.Count;
                }

                item = new SubtitleItem();
                item.Id = id;
                item.StartOffset = ReadTime(m, 1);
                item.EndOffset = ReadTime(m, 5);
                text.Clear();
            }
            if (item != null)
            {
                items.Add(Finish(item, text));
            }
            return items;
        }

        // Blank lines between blocks are not part of the text; lines are joined with "\r\n".
        private static SubtitleItem Finish(SubtitleItem item, List<string> text)
        {
            while (text.Count > 0 && text[text.Count - 1].Trim().Length == 0)
            {
                text.RemoveAt(text.Count - 1);
            }
            item.Text = string.Join("\r\n", text);
            return item;
        }

        private static TimeSpan ReadTime(Match m, int group)
        {
            int ms = 0;
            if (m.Groups[group + 3].Success)
            {
                // The fraction is of a second: ",5" is 500 ms, ",050" 50 ms.
                string fraction = m.Groups[group + 3].Value;
                ms = int.Parse((fraction + "00").Substring(0, 3), CultureInfo.InvariantCulture);
            }
            return new TimeSpan(0,
                int.Parse(m.Groups[group].Value, CultureInfo.InvariantCulture),
                int.Parse(m.Groups[group + 1].Value, CultureInfo.InvariantCulture),
                int.Parse(m.Groups[group + 2].Value, CultureInfo.InvariantCulture),
                ms);
        }
    }
}
