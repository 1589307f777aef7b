// Stand-in for the vendor's update server (VersionUpdater): the version query, the changelogs
// and the setup download, under http://127.0.0.1:PORT/update/ (the program's UpdateURL setting).
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;

namespace StandInServers
{
    public class UpdateStandIn : IStandIn
    {
        /// <summary>The newest version on offer; older versions asking are told about it.</summary>
        public static string LatestVersion = "1.1.0";
        /// <summary>Changelog RTF of the latest version by two-letter language.</summary>
        public static readonly Dictionary<string, string> Changelogs = new Dictionary<string, string>
        {
            { "en", @"{\rtf1\ansi\deff0{\fonttbl{\f0 Arial;}}\f0\fs20\b What is new\b0\par Faster captions\par}" }
        };
        /// <summary>The setup file served for the latest version.</summary>
        public static byte[] Setup = MakeSetup(300 * 1024);
        /// <summary>Versions sent by the version queries, in order.</summary>
        public static readonly List<string> QueriedVersions = new List<string>();

        public string Prefix => "update";

        public void Handle(HttpListenerContext context, string rest)
        {
            // currentVersion/index.php?version=V: 200 with the newer version, 404 when V is current.
            if (rest == "currentVersion/index.php")
            {
                string asked = context.Request.QueryString["version"];
                lock (QueriedVersions) QueriedVersions.Add(asked);
                if (Version.TryParse(asked, out var v) && v < Version.Parse(LatestVersion))
                    Send(context, Encoding.UTF8.GetBytes(LatestVersion), "text/plain; charset=utf-8");
                else
                    context.Response.StatusCode = 404;
                return;
            }

            // {version}/changelog.{ll}.rtf and {version}/BelraFenSetup.exe of the latest version.
            string[] parts = rest.Split('/');
            if (parts.Length == 2 && parts[0] == LatestVersion)
            {
                if (parts[1] == "BelraFenSetup.exe")
                {
                    Send(context, Setup, "application/octet-stream");
                    return;
                }
                if (parts[1].StartsWith("changelog.") && parts[1].EndsWith(".rtf")
                    && Changelogs.TryGetValue(parts[1].Substring(10, parts[1].Length - 14), out string rtf))
                {
                    Send(context, Encoding.ASCII.GetBytes(rtf), "application/rtf");
                    return;
                }
            }
            context.Response.StatusCode = 404;
        }

        static void Send(HttpListenerContext context, byte[] body, string contentType)
        {
            context.Response.ContentType = contentType;
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
        }

        static byte[] MakeSetup(int length)
        {
            var data = new byte[length];
            new Random(7).NextBytes(data);
            data[0] = (byte)'M';
            data[1] = (byte)'Z';
            return data;
        }
    }
}
