namespace Shortcuts
{
    /// <summary>
    /// Message a viewer sent through the sharing web page.
    /// </summary>
    public class Message
    {
        public string author { get; set; }
        public string text { get; set; }

        public Message()
        {
        }

        public Message(string author, string text)
        {
            this.author = author;
            this.text = text;
        }
    }
}
