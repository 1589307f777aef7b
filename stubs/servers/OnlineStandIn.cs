// Stand-in for the vendor's online caption server (TelrafenOnline client, BelraFen's
// BelraFen/TelrafenOnline.cs). It answers the client's POSTs under /online/ with the JSON
// shapes of interface.cs and keeps accounts, rooms, the channels' documents and their changes in
// memory (static, so every Router.Start shares one server). Accounts: writer@example.com / secret,
// second@example.com / secret2.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace StandInServers
{
    public class OnlineStandIn : IStandIn
    {
        public string Prefix => "online";

        class Doc
        {
            public string text = "";
            public int lastChange;
            public List<string> changes = new List<string>();
            /// <summary>Connection writing to this channel, 0 when none.</summary>
            public int holder;
        }

        class RoomData
        {
            public string id, name, pin;
            public int capacity;
            public Dictionary<string, string> channels = new Dictionary<string, string>(); // id -> name
        }

        class Session
        {
            public string email;
            public RoomData room;
            public string channelId;
        }

        static readonly object sync = new object();
        static readonly Dictionary<string, string> accounts = new Dictionary<string, string>
        {
            { "writer@example.com", "secret" },
            { "second@example.com", "secret2" },
        };
        static readonly List<RoomData> rooms = new List<RoomData>
        {
            new RoomData { id = "r1", name = "Court", capacity = 3, channels = { { "c1", "Main" }, { "c2", "Second" }, { "c3", "Third" } } },
            new RoomData { id = "r2", name = "Conference", pin = "1234", capacity = 1, channels = { { "c4", "Hall" }, { "c5", "Annex" } } },
        };
        static readonly Dictionary<string, Doc> docs = new Dictionary<string, Doc>(); // room/channel -> doc
        static readonly Dictionary<int, Session> sessions = new Dictionary<int, Session>();
        static int nextConnection = 1;

        /// <summary>The text the server holds for a room's channel ("" when none).</summary>
        public static string Text(string roomId, string channelId)
        {
            lock (sync) return DocOf(roomId, channelId).text;
        }

        public void Handle(HttpListenerContext context, string rest)
        {
            var req = context.Request;
            if (req.HttpMethod == "GET" && rest == "view")
            {
                string page;
                lock (sync) page = "<html><head><meta http-equiv=\"refresh\" content=\"2\"></head><body><pre>"
                    + WebUtility.HtmlEncode(DocOf(req.QueryString["room"], req.QueryString["channel"]).text) + "</pre></body></html>";
                Reply(context, 200, page, "text/html");
                return;
            }
            if (req.HttpMethod != "POST")
            {
                context.Response.StatusCode = 405;
                return;
            }
            string body = new StreamReader(req.InputStream, Encoding.UTF8).ReadToEnd();
            JObject json = body.Length > 0 ? JObject.Parse(body) : new JObject();
            int.TryParse(req.QueryString["id"], out int id);

            lock (sync)
            {
                switch (rest)
                {
                    case "login": Login(context, json); break;
                    case "connect": Connect(context, json); break;
                    case "text": SendText(context, id, json); break;
                    case "reset": Reset(context, id, json); break;
                    case "back": Back(context, id); break;
                    case "disconnect": Disconnect(context, id); break;
                    default: context.Response.StatusCode = 404; break;
                }
            }
        }

        void Login(HttpListenerContext c, JObject json)
        {
            string email = (string)json["email"] ?? "";
            if (!accounts.TryGetValue(email, out string password)) { Reply(c, 404); return; }
            if (password != (string)json["password"]) { Reply(c, 401); return; }

            int id = nextConnection++;
            sessions[id] = new Session { email = email };
            Reply(c, 200, new
            {
                connectionId = id,
                rooms = rooms.Select(r => new
                {
                    _id = r.id,
                    r.name,
                    hasPin = r.pin != null,
                    channel = r.channels.Select(ch => new { name = ch.Value, id = ch.Key })
                })
            });
        }

        void Connect(HttpListenerContext c, JObject json)
        {
            int.TryParse((string)json["userId"], out int id);
            if (!sessions.TryGetValue(id, out Session session)) { Reply(c, 410); return; }
            RoomData room = rooms.FirstOrDefault(r => r.id == (string)json["roomId"]);
            string channelId = (string)json["docId"];
            if (room == null || channelId == null || !room.channels.ContainsKey(channelId)) { Reply(c, 400); return; }
            if (room.pin != null && room.pin != (string)json["pin"]) { Reply(c, 403); return; }

            Doc doc = DocOf(room.id, channelId);
            // The same account takes its channel over (e.g. from another computer); another one waits.
            if (doc.holder != 0 && doc.holder != id && sessions.TryGetValue(doc.holder, out Session holder) && holder.email != session.email)
            {
                Reply(c, 409);
                return;
            }
            int writers = sessions.Count(s => s.Key != id && s.Value.room == room && s.Value.channelId != channelId
                && DocOf(room.id, s.Value.channelId).holder == s.Key);
            if (writers >= room.capacity) { Reply(c, 429); return; }

            if (session.room != null && DocOf(session.room.id, session.channelId).holder == id)
                DocOf(session.room.id, session.channelId).holder = 0;
            session.room = room;
            session.channelId = channelId;
            doc.holder = id;

            string document = doc.text;
            if (doc.text.Length == 0)
            {
                // Nothing kept for this channel: the writer's text becomes the document.
                doc.text = (string)json["text"] ?? "";
                doc.lastChange = (int?)json["changeNum"] ?? 0;
                doc.changes.Clear();
            }
            string page = c.Request.Url.GetLeftPart(UriPartial.Authority) + "/online/view?room=" + room.id + "&channel=" + channelId;
            Reply(c, 200, new { status = 200, html = page, lastChange = doc.lastChange, document = document });
        }

        void SendText(HttpListenerContext c, int id, JObject json)
        {
            Doc doc = Held(c, id);
            if (doc == null) return;

            JObject change = JObject.Parse((string)json["json"]);
            if ((bool?)change["clear"] == true)
                doc.text = "";
            foreach (JToken u in change["updates"] ?? new JArray())
            {
                int start = Math.Max(0, Math.Min((int)u["start"], doc.text.Length));
                if ((string)u["type"] == "remove")
                    doc.text = doc.text.Remove(start, Math.Max(0, Math.Min((int)u["end"] - start + 1, doc.text.Length - start)));
                else if ((string)u["type"] == "insert")
                    doc.text = doc.text.Insert(start, (string)u["text"] ?? "");
            }
            doc.changes.Add((string)json["json"]);
            doc.lastChange = (int)json["changeNum"];
            Reply(c, 200, new { status = 200, text = doc.text, lastTelrafenChange = doc.lastChange, mailboxId = sessions[id].channelId });
        }

        void Reset(HttpListenerContext c, int id, JObject json)
        {
            Doc doc = Held(c, id);
            if (doc == null) return;

            doc.text = (string)json["text"] ?? "";
            doc.changes.Clear();
            Reply(c, 200, new { status = 200, text = doc.text, lastTelrafenChange = doc.lastChange, mailboxId = sessions[id].channelId });
        }

        void Back(HttpListenerContext c, int id)
        {
            if (!sessions.TryGetValue(id, out Session session) || session.room == null) { Reply(c, 410); return; }
            Reply(c, 200, new { status = 200, id = DocOf(session.room.id, session.channelId).holder.ToString() });
        }

        void Disconnect(HttpListenerContext c, int id)
        {
            if (sessions.TryGetValue(id, out Session session) && session.room != null)
            {
                Doc doc = DocOf(session.room.id, session.channelId);
                if (doc.holder == id) doc.holder = 0;
            }
            sessions.Remove(id);
            Reply(c, 200, new { status = 200, id = id.ToString() });
        }

        /// <summary>The document the connection writes to, or null after answering 410.</summary>
        static Doc Held(HttpListenerContext c, int id)
        {
            if (sessions.TryGetValue(id, out Session session) && session.room != null)
            {
                Doc doc = DocOf(session.room.id, session.channelId);
                if (doc.holder == id) return doc;
            }
            Reply(c, 410);
            return null;
        }

        static Doc DocOf(string roomId, string channelId)
        {
            string key = roomId + "/" + channelId;
            if (!docs.TryGetValue(key, out Doc doc))
                docs[key] = doc = new Doc();
            return doc;
        }

        static void Reply(HttpListenerContext c, int status, object body = null, string type = "application/json")
        {
            c.Response.StatusCode = status;
            string text = body as string ?? JsonConvert.SerializeObject(body ?? new { status = status });
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            c.Response.ContentType = type + "; charset=utf-8";
            c.Response.ContentLength64 = bytes.Length;
            c.Response.OutputStream.Write(bytes, 0, bytes.Length);
        }
    }
}
