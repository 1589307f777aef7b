/*
 * Plain data classes that hold server replies and request data as public read-write properties
 * with no logic. They cover connection and login results with status codes, rooms with their
 * channels, sent-text results, and the current document. Each has a parameterless constructor, so
 * instances can be built empty and filled property by property.
 */
using System.Collections.Generic;

namespace BelraFen
{
    public class TextUpdate
    {
        public int changeNum { get; set; }
        public string json { get; set; }

        public TextUpdate()
        {
        }
    }

    /// <summary>
    /// rooms may hold several Room entries, each listing its channels in channel.
    /// </summary>
    public class InitResponse
    {
        public int connectionId { get; set; }
        public List<Room> rooms { get; set; }
    }

    public class Channel
    {
        public string name { get; set; }
        public string id { get; set; }
    }

    public class Room
    {
        public string _id { get; set; }
        public string name { get; set; }
        public bool hasPin { get; set; }
        public List<Channel> channel { get; set; }
    }

    /// <summary>
    /// YoutubeCaptions keeps one of these in its connectResponse field.
    /// </summary>
    public class ConnectResponse
    {
        public int status { get; set; }
        public string id { get; set; }
    }

    public class DocSendResponse
    {
        public int status { get; set; }
        public string text { get; set; }
        public int lastTelrafenChange { get; set; }
        public string mailboxId { get; set; }
    }

    public class BackResponse
    {
        public int status { get; set; }
        public string id { get; set; }
    }

    public class LoginResponse
    {
        public int status { get; set; }
        public string html { get; set; }
        public int lastChange { get; set; }
        public string document { get; set; }
    }

    public class TextSend
    {
        public string text { get; set; }
        public bool reset { get; set; }
    }

    /// <summary>
    /// Combines the ids and pin that identify a room and document with that document's text and
    /// change number.
    /// </summary>
    public class ConnectionData
    {
        public string userId { get; set; }
        public string roomId { get; set; }
        public string docId { get; set; }
        public string pin { get; set; }

        public string text { get; set; }
        public int changeNum { get; set; }

    }

    public class CURRENT_DOC
    {
        public string text { get; set; }
        public int id { get; set; }
    }

}
