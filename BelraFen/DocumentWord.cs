/*
 * Represents a run of text with font settings; its text is stripped of control characters on
 * construction, and it can render its style as CSS. The defaults are 12pt, an empty font family,
 * and no bold, italic, underline, subscript or superscript. cssStyle writes only the properties
 * that differ from a previous word.
 */
using System;


namespace BelraFen
{
    public class DocumentWord
    {
        public string plainText;
        private int fontSize;
        private string fontFamily;
        private bool bold;
        private bool underline;
        private bool italic;
        private bool subscript;
        private bool superscript;

        public DocumentWord(string text)
        {
            plainText = CleanString(text);
            fontSize = 12;
            fontFamily = "";
            bold = false;
            underline = false;
            italic = false;
            subscript = false;
            superscript = false;
        }

        /// <summary>
        /// Emits only the CSS properties that differ from the previous word; a null previous word
        /// emits all of them. Font size is written in points, so 12 gives "font-size: 12pt; ".
        /// </summary>
        public string cssStyle(DocumentWord previous)
        {
            string result = "";
            //Note that values may be missing compared to the previous word
            if (previous == null || underline != previous.underline)
                result += "text-decoration: " + (underline ? "underline" : "none") + "; ";
            if (previous == null || fontSize != previous.fontSize)
                result += "font-size: " + fontSize + "pt; ";
            if (previous == null || fontFamily != previous.fontFamily)
                result += "font-family: " + fontFamily + "; ";
            if (previous == null || bold != previous.bold)
                result += "font-weight: " + (bold ? "bold" : "normal") + "; ";
            if (previous == null || italic != previous.italic)
                result += "font-style: " + (italic ? "italic" : "normal") + "; ";
            // Subscript and superscript share one property, which is written when either flag
            // changes; if both are set, subscript wins and gives text-bottom.
            if (previous == null || subscript != previous.subscript || superscript != previous.superscript)
                result += "vertical-align: " + (subscript ? "text-bottom" : (superscript ? "text-top" : "normal")) + "; ";
            return result;
        }

        //============ Static functions ============

        public static string CleanString(string strDirty)
        {
            // Each Replace returns a new string, so the result is reassigned on every step;
            // characters not listed pass through unchanged.
            string strClean = strDirty;
            // Removes codes 1 through 7; codes 0 and 8 are kept.
            for (int i = 1; i < 8; i++)
                strClean = strClean.Replace(new string((char)i, 1), "");
            // This loop runs once and removes only 0x0B, so tab, line feed, 0x0C and carriage
            // return all survive.
            for (int i = 0x0b; i < 0x0c; i++)
                strClean = strClean.Replace(new string((char)i, 1), "");
            // Removes 0x0E through 0x1E; the upper bound is exclusive, so 0x1F stays.
            for (int i = 0x0e; i < 0x1f; i++)
                strClean = strClean.Replace(new string((char)i, 1), "");
            // The following replacements map single characters to ASCII. Because 0x85 becomes
            // three periods and 0x99 becomes "TM", the result can be longer than the input: a
            // one-character string of 0x85 gives length 3.
            strClean = strClean.Replace(new string((char)0x82, 1), new string(',', 1));
            strClean = strClean.Replace(new string((char)0x85, 1), new string('.', 3));
            strClean = strClean.Replace(new string((char)0x91, 1), new string('\'', 1));
            strClean = strClean.Replace(new string((char)0x92, 1), new string('\'', 1));
            strClean = strClean.Replace(new string((char)0x93, 1), new string('\"', 1));
            strClean = strClean.Replace(new string((char)0x94, 1), new string('\"', 1));
            strClean = strClean.Replace(new string((char)0x95, 1), new string('-', 1));
            strClean = strClean.Replace(new string((char)0x96, 1), new string('-', 1));
            strClean = strClean.Replace(new string((char)0x97, 1), new string('-', 1));
            strClean = strClean.Replace(new string((char)0x99, 1), new string('T', 1) + new string('M', 1));
            return strClean;
        }
    }
}
