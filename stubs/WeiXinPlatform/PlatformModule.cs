// Stand-in for the WeChat public-platform API (the remote service NetHelper calls): a module
// registered in Web.config that takes the requests for /stubs/weixin/*, it answers the calls the site makes with the platform's JSON
// shapes and records each call (method, path and query, body) as one line of
// ~/App_Data/weixin-platform.log. An empty appid is refused (40013), a call without an
// access_token too (40001); everything else succeeds.
using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Web;

namespace WeiXinPlatform
{
    public class PlatformModule : IHttpModule
    {
        private const string Prefix = "/stubs/weixin/";
        private static readonly object fileLock = new object();
        private static int counter;

        public void Init(HttpApplication app)
        {
            app.BeginRequest += (sender, e) =>
            {
                HttpContext context = app.Context;
                if (!context.Request.Path.StartsWith(Prefix, StringComparison.OrdinalIgnoreCase)) return;
                ProcessRequest(context);
                app.CompleteRequest();
            };
        }

        public void Dispose() { }

        private static void ProcessRequest(HttpContext context)
        {
            HttpRequest req = context.Request;
            string api = req.Path.Substring(Prefix.Length);
            string body;
            using (StreamReader reader = new StreamReader(req.InputStream, Encoding.UTF8))
                body = req.ContentType != null && req.ContentType.StartsWith("multipart/") ? "(" + req.ContentLength + " bytes)" : reader.ReadToEnd();
            Record(context, req.HttpMethod + " " + api + (req.Url.Query ?? "") + "\t" + body.Replace("\r", "").Replace("\n", " "));

            context.Response.ContentType = "application/json";
            context.Response.ContentEncoding = Encoding.UTF8;
            context.Response.Write(Answer(api.ToLowerInvariant(), req.QueryString));
        }

        private static string Answer(string api, System.Collections.Specialized.NameValueCollection qs)
        {
            int n = Interlocked.Increment(ref counter);
            if (api == "cgi-bin/token")
            {
                // The secret query value is never read, so any secret gets a token here; the
                // WeChat platform checks the secret against the appid.
                string appid = qs["appid"];
                return string.IsNullOrEmpty(appid)
                    ? "{\"errcode\":40013,\"errmsg\":\"invalid appid\"}"
                    : "{\"access_token\":\"TOKEN-" + appid + "\",\"expires_in\":7200}";
            }
            if (string.IsNullOrEmpty(qs["access_token"])) return "{\"errcode\":40001,\"errmsg\":\"invalid credential\"}";
            switch (api)
            {
                case "cgi-bin/groups/get":
                    // The groups every account has on the platform; the stand-in knows no followers.
                    return "{\"groups\":[{\"id\":0,\"name\":\"未分组\",\"count\":0},{\"id\":1,\"name\":\"黑名单\",\"count\":0},{\"id\":2,\"name\":\"星标组\",\"count\":0}]}";
                // The type query value is ignored: every upload answers as a thumb with
                // thumb_media_id, where the platform answers with the type that was sent and gives
                // other types a media_id.
                case "cgi-bin/media/upload":
                    return "{\"type\":\"thumb\",\"thumb_media_id\":\"THUMB-" + n + "\",\"created_at\":" + Now() + "}";
                case "cgi-bin/media/uploadnews":
                    return "{\"type\":\"news\",\"media_id\":\"NEWS-" + n + "\",\"created_at\":" + Now() + "}";
                case "cgi-bin/message/mass/sendall":
                    return "{\"errcode\":0,\"errmsg\":\"send job submission success\",\"msg_id\":" + n + "}";
                case "cgi-bin/menu/create":
                case "cgi-bin/menu/delete":
                case "cgi-bin/message/custom/send":
                    return "{\"errcode\":0,\"errmsg\":\"ok\"}";
                default:
                    return "{\"errcode\":48001,\"errmsg\":\"api unauthorized\"}";
            }
        }

        private static long Now()
        {
            return (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
        }

        private static void Record(HttpContext context, string line)
        {
            string file = context.Server.MapPath("~/App_Data/weixin-platform.log");
            lock (fileLock) File.AppendAllText(file, line + "\n", new UTF8Encoding(false));
        }
    }
}
