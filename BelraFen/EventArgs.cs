/*
 * Event-argument classes that each wrap one or two values. The values are passed in through the
 * constructor and exposed as read-write properties. They let event raisers hand subscribers a
 * server function, a disconnect side, an HTTP response, or a document with its change counter.
 */
using System;


namespace BelraFen
{
    public class SrvEventArgs : EventArgs
    {
        private SRVFNC type;
        public SrvEventArgs(SRVFNC s) //Constructor
        {
            type = s;
        }
        public SRVFNC Type
        {
            get { return type; }
            set { type = value; }
        }
    }

    /// <summary>
    /// Type exposes the serverSide flag given to the constructor as ss, not a type value.
    /// </summary>
    public class DisconnectEventArgs : EventArgs
    {
        private bool serverSide;
        public DisconnectEventArgs(bool ss)
        {
            serverSide = ss;
        }
        public bool Type
        {
            get { return serverSide; }
            set { serverSide = value; }
        }
    }

    public class ZoomErrorArgs : EventArgs
    {
        private System.Net.HttpWebResponse _response;

        public ZoomErrorArgs(System.Net.HttpWebResponse r) //Constructor
        {
            _response = r;
        }
        public System.Net.HttpWebResponse response
        {
            get { return _response; }
            set { _response = value; }
        }

    }

    /// <summary>
    /// When YoutubeCaptions raises this, response is never null, because the error is only raised
    /// after the response was checked for null.
    /// </summary>
    public class YoutubeErrorArgs : EventArgs
    {
        private System.Net.HttpWebResponse _response;

        public YoutubeErrorArgs(System.Net.HttpWebResponse r) //Constructor
        {
            _response = r;
        }
        public System.Net.HttpWebResponse response
        {
            get { return _response; }
            set { _response = value; }
        }

    }

    /// <summary>
    /// Pairs a change counter with the full document text it belongs to.
    /// </summary>
    public class TextFromEventArgs : EventArgs
    {
        private int lastChange;
        private string document;

        public TextFromEventArgs(int lch, string doc) //Constructor
        {
            lastChange = lch;
            document = doc;
        }
        public int LastChange
        {
            get { return lastChange; }
            set { lastChange = value; }
        }
        public string Document
        {
            get { return document; }
            set { document = value; }
        }
    }
}
