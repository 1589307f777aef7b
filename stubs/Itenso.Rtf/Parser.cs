// Stand-in for the outside Itenso.Rtf library (its parser): reads RTF into groups, control words
// and decoded text, and builds the group tree from them.
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Itenso.Rtf.Parser
{
    public sealed class RtfParser
    {
        private readonly IRtfParserListener[] listeners;
        private readonly StringBuilder text = new StringBuilder();
        private readonly List<byte> bytes = new List<byte>();
        private Encoding encoding;
        private int unicodeSkip; // characters still to drop after \uN, as \ucN asks
        private int skip;

        public RtfParser(params IRtfParserListener[] listeners)
        {
            this.listeners = listeners;
        }

        /// <summary>Stop at the end of the root group instead of failing on what follows it.</summary>
        public bool IgnoreContentAfterRootGroup { get; set; }

        /// <summary>Reads the whole source; throws InvalidDataException on malformed RTF.</summary>
        public void Parse(IRtfSource source)
        {
            TextReader reader = source.Reader;
            encoding = Encoding.GetEncoding(1252);
            text.Length = 0;
            bytes.Clear();
            unicodeSkip = 1;
            skip = 0;
            Stack<int> savedUnicodeSkip = new Stack<int>();
            bool rootDone = false;
            int c;
            while ((c = reader.Read()) != -1)
            {
                if (savedUnicodeSkip.Count == 0 && c != '{')
                {
                    if (char.IsWhiteSpace((char)c))
                        continue;
                    throw new InvalidDataException(rootDone ? "Content after the root group" : "RTF must start with a group");
                }
                switch (c)
                {
                    case '{':
                        if (rootDone)
                            throw new InvalidDataException("Content after the root group");
                        FlushText();
                        savedUnicodeSkip.Push(unicodeSkip);
                        skip = 0;
                        foreach (IRtfParserListener listener in listeners)
                            listener.GroupBegin();
                        break;
                    case '}':
                        FlushText();
                        unicodeSkip = savedUnicodeSkip.Pop();
                        skip = 0;
                        foreach (IRtfParserListener listener in listeners)
                            listener.GroupEnd();
                        if (savedUnicodeSkip.Count == 0)
                        {
                            if (IgnoreContentAfterRootGroup)
                                return;
                            rootDone = true;
                        }
                        break;
                    case '\\':
                        ReadControl(reader);
                        break;
                    case '\r':
                    case '\n':
                        break;
                    default:
                        // The reader maps each byte to the char of the same code; the bytes are
                        // decoded with the document's code page when the text is complete.
                        if (skip > 0)
                            skip--;
                        else
                            bytes.Add((byte)c);
                        break;
                }
            }
            if (savedUnicodeSkip.Count > 0 || !rootDone)
                throw new InvalidDataException("Unexpected end of RTF");
        }

        private void ReadControl(TextReader reader)
        {
            int c = reader.Read();
            if (c == -1)
                throw new InvalidDataException("Unexpected end of RTF");
            if (IsLetter(c))
            {
                StringBuilder name = new StringBuilder().Append((char)c);
                while (IsLetter(reader.Peek()))
                    name.Append((char)reader.Read());
                bool negative = reader.Peek() == '-';
                if (negative)
                    reader.Read();
                bool hasValue = false;
                int value = 0;
                while (reader.Peek() >= '0' && reader.Peek() <= '9')
                {
                    hasValue = true;
                    value = value * 10 + (reader.Read() - '0');
                }
                if (negative)
                    value = -value;
                if (reader.Peek() == ' ')
                    reader.Read();
                ControlWord(reader, name.ToString(), hasValue, value);
            }
            else if (c == '\'')
            {
                char[] hex = new char[2];
                if (reader.Read(hex, 0, 2) != 2)
                    throw new InvalidDataException("Unexpected end of RTF");
                byte b = System.Convert.ToByte(new string(hex), 16);
                if (skip > 0)
                    skip--;
                else
                    bytes.Add(b);
            }
            else if (c == '\\' || c == '{' || c == '}')
                AddChar((char)c);
            else if (c == '~')
                AddChar('\u00A0');
            else if (c == '_')
                AddChar('\u2011');
            else if (c == '-')
                AddChar('\u00AD');
            else if (c == '\r' || c == '\n')
                ControlWord(reader, "par", false, 0);
            else
                ControlWord(reader, ((char)c).ToString(), false, 0);
        }

        private void ControlWord(TextReader reader, string name, bool hasValue, int value)
        {
            if (name == "u" && hasValue)
            {
                AddChar((char)(value < 0 ? value + 65536 : value));
                skip = unicodeSkip;
                return;
            }
            // A control word stands for one character among those skipped after \uN.
            if (skip > 0)
            {
                skip--;
                return;
            }
            if (name == "uc")
                unicodeSkip = value;
            else if (name == "ansicpg")
                encoding = Encoding.GetEncoding(value);
            else if (name == "bin")
            {
                // Binary data: dropped, it is never text.
                for (int i = 0; i < value; i++)
                    reader.Read();
                return;
            }
            FlushText();
            IRtfTag tag = new RtfTag(name, hasValue, value);
            foreach (IRtfParserListener listener in listeners)
                listener.TagFound(tag);
        }

        private void AddChar(char c)
        {
            if (skip > 0)
            {
                skip--;
                return;
            }
            DecodeBytes();
            text.Append(c);
        }

        private void DecodeBytes()
        {
            if (bytes.Count > 0)
            {
                text.Append(encoding.GetString(bytes.ToArray()));
                bytes.Clear();
            }
        }

        private void FlushText()
        {
            DecodeBytes();
            if (text.Length == 0)
                return;
            IRtfText element = new RtfText(text.ToString());
            text.Length = 0;
            foreach (IRtfParserListener listener in listeners)
                listener.TextFound(element);
        }

        private static bool IsLetter(int c)
        {
            return (c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z');
        }
    }

    /// <summary>Builds the tree of groups, tags and texts; StructureRoot is the outermost group.</summary>
    public sealed class RtfParserListenerStructureBuilder : IRtfParserListener
    {
        private readonly Stack<RtfGroup> open = new Stack<RtfGroup>();

        public IRtfGroup StructureRoot { get; private set; }

        public void GroupBegin()
        {
            RtfGroup group = new RtfGroup();
            if (open.Count > 0)
                open.Peek().Contents.Add(group);
            else
                StructureRoot = group;
            open.Push(group);
        }

        public void TagFound(IRtfTag tag) { open.Peek().Contents.Add(tag); }

        public void TextFound(IRtfText text) { open.Peek().Contents.Add(text); }

        public void GroupEnd() { open.Pop(); }
    }
}

namespace Itenso.Rtf.Support
{
    /// <summary>An RTF stream, read byte for byte (Latin-1), since RTF text is 7-bit with escapes.</summary>
    public sealed class RtfSource : IRtfSource
    {
        public RtfSource(Stream stream)
        {
            Reader = new StreamReader(stream, Encoding.GetEncoding(28591));
        }

        public TextReader Reader { get; private set; }
    }
}
