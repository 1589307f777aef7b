// Stand-in for the Zoom and YouTube closed-caption endpoints (ZoomCaptions, YoutubeCaptions):
//   POST /zoom/closedcaption?id=TOKEN&seq=N&lang=L      (text/plain body = caption text)
//   POST /youtube/closedcaption?cid=KEY&seq=N           (body = "yyyy-MM-ddTHH:mm:ss.fff\ntext\n")
// Any non-empty id/cid is a running meeting or stream unless listed in Stopped. Answers: 200 with
// the server time for an accepted caption, 401 without id/cid, 400 for a stopped meeting/stream,
// a missing seq or (YouTube) a body that is not timestamp + text. Accepted posts are kept in Posts.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace StandInServers
{
    public class CaptionPost
    {
        public string Service, Id, Lang, Text;
        public int Seq;
    }

    public abstract class CaptionStandIn : IStandIn
    {
        public static readonly List<CaptionPost> Posts = new List<CaptionPost>();
        public static readonly HashSet<string> Stopped = new HashSet<string>();

        public abstract string Prefix { get; }
        protected abstract string IdParameter { get; }
        protected virtual bool IsValidBody(string body) => body.Length > 0;

        public void Handle(HttpListenerContext context, string rest)
        {
            var request = context.Request;
            if (rest != "closedcaption") { context.Response.StatusCode = 404; return; }
            if (request.HttpMethod != "POST") { context.Response.StatusCode = 405; return; }

            string body;
            using (var reader = new StreamReader(request.InputStream, Encoding.UTF8)) body = reader.ReadToEnd();
            string id = request.QueryString[IdParameter];
            bool stopped;
            lock (Stopped) stopped = id != null && Stopped.Contains(id);

            if (string.IsNullOrEmpty(id)) context.Response.StatusCode = 401;
            else if (stopped || !int.TryParse(request.QueryString["seq"], out int seq) || !IsValidBody(body)) context.Response.StatusCode = 400;
            else
            {
                lock (Posts) Posts.Add(new CaptionPost { Service = Prefix, Id = id, Seq = seq, Lang = request.QueryString["lang"], Text = body });
                byte[] answer = Encoding.UTF8.GetBytes(DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.fff", CultureInfo.InvariantCulture));
                context.Response.ContentType = "text/plain";
                context.Response.OutputStream.Write(answer, 0, answer.Length);
            }
        }
    }

    public class ZoomCaptionStandIn : CaptionStandIn
    {
        public override string Prefix => "zoom";
        protected override string IdParameter => "id";
    }

    public class YoutubeCaptionStandIn : CaptionStandIn
    {
        static readonly Regex format = new Regex(@"^\d{4}-\d\d-\d\dT\d\d:\d\d:\d\d\.\d{3}\n[^\n]+\n?$");

        public override string Prefix => "youtube";
        protected override string IdParameter => "cid";
        protected override bool IsValidBody(string body) => format.IsMatch(body);
    }
}
