/*
 * Holds one paragraph's text after DocumentWord.CleanString, a hash of the text as it was given,
 * and layout, list and table-cell fields, and offers diff helpers. DiffCharCodes turns a string
 * into per-character codes for comparison. DiffFormatMerged rebuilds the new line from diff
 * results while keeping marker characters from removed text.
 */
using System;
using System.Collections.Generic;
using System.Web;


namespace BelraFen
{
    public class DocumentParagraph
    {
        const char TAG_REPLACE_CHAR = '~';

        public int Length
        {
            get { return plainText.Length; }
        }
        private List<DocumentWord> words = new List<DocumentWord>();
        private int plainTextHash = 0;
        private string plainText = "";
        private int alignment = 0;
        private double leftIndent = 0;
        private double rightIndent = 0;
        private double spaceBefore = 0;
        private double spaceAfter = 0;
        private int listLevel = 0;
        private string listString;
        private double listFontSize = 0;
        public bool isCell = false;
        public int row = 0;
        public int column = 0;
        public double width = 0;
        public double height = 0;

        public DocumentParagraph(string paragraphText)
        {
            setupWithText(paragraphText);
        }

        public string getPlainText()
        {
            return plainText;
        }

        public int getPlainTextHash()
        {
            return plainTextHash;
        }


        /// <summary>
        /// Returns one int per UTF-16 char. With ignoreCase the text is first upper-cased using the
        /// invariant culture, so "a" and "A" both give 65.
        /// </summary>
        public static int[] DiffCharCodes(string aText, bool ignoreCase)
        {
            if (ignoreCase)
                aText = aText.ToUpperInvariant();

            int[] codes = new int[aText.Length];

            for (int n = 0; n < aText.Length; n++)
            {
                codes[n] = (int)aText[n];
            }
            return codes;
        }

        /// <summary>
        /// Copies b_line through each change, and from each deleted run of a_line keeps only '~'
        /// characters, placed just before that change's inserted text. For example, a_line "x~y"
        /// and b_line "xzy", with one change at position 1 that deletes one character and inserts
        /// one, give "x~zy".
        /// </summary>
        private static string DiffFormatMerged(string a_line, string b_line, Diff.Diff.Item[] diffs)
        {
            int currPos = 0;
            string result = "";
            for (var i = 0; i < diffs.Length; i++)
            {
                Diff.Diff.Item diff = diffs[i];
                //Bring currPos to the next change position
                while (currPos < diff.StartB && currPos < b_line.Length)
                {
                    result += b_line[currPos];
                    currPos++;
                }
                //Add deleted text back in
                for (var k = 0; k < diff.deletedA; k++)
                {
                    if (a_line[diff.StartA + k] == TAG_REPLACE_CHAR)
                        result += a_line[diff.StartA + k];
                }
                //Write inserted text
                while (currPos < diff.StartB + diff.insertedB)
                {
                    result += b_line[currPos];
                    currPos++;
                }
            }
            //Write remaining characters
            while (currPos < b_line.Length)
            {
                result += b_line[currPos];
                currPos++;
            }
            return result;
        }

        public void setupWithText(string paragraphText)
        {
            // The hash is taken before cleaning, so it reflects the raw input, while plainText and
            // Length use the cleaned text; any stored words are cleared.
            plainTextHash = paragraphText.GetHashCode();
            paragraphText = DocumentWord.CleanString(paragraphText);
            if (!paragraphText.Equals(plainText))
                plainText = paragraphText;
            words.Clear();
        }

        private string convertBulletString(string bulletString)
        {
            // Only a one-character string whose code is at or above 0xFF becomes "-"; longer or
            // empty strings pass through unchanged.
            if (bulletString.Length == 1 && bulletString[0] >= 0xff)
                bulletString = "-";
            return bulletString;
        }
    }
}
