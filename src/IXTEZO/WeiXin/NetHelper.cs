/*
 * Talks to the WeChat public-account API over HTTP with JSON bodies. Every call goes through Call,
 * which first fetches a fresh access_token from the account's Appid and AppSecret and then issues
 * the request; a token failure short-circuits into a result carrying the token's error code, so
 * callers only ever check errcode. The menu is built from stored menu items, messages from plain
 * text or the article format shared with ParserFactory, and mass sending uploads thumbs and
 * articles before it sends to each group.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using BlueCrystal.Data;
using IXTEZO.Entities;
using IXTEZO.Utls;
using IXTEZO.WeiXin.Entityies;
using Newtonsoft.Json;
using NVEngine.Tools;

namespace IXTEZO.WeiXin
{
    /// <summary>
    /// 微信公众平台接口: publishes and deletes the custom menu, sends a customer-service message,
    /// reads the follower groups and mass-sends picture-text news. The platform's address is the
    /// app setting WeiXin_ApiUrl (empty: this site's own /stubs/weixin/).
    /// </summary>
    public static class NetHelper
    {
        private static string ApiUrl
        {
            get
            {
                // Read anew each time; the fallback needs a current request to take its scheme and
                // host from.
                string url = NewTools.GetAppWebConfig("WeiXin_ApiUrl");
                if (string.IsNullOrEmpty(url))
                {
                    Uri self = HttpContext.Current.Request.Url;
                    url = self.Scheme + "://" + self.Authority + "/stubs/weixin/";
                }
                // Normalised to exactly one trailing slash so paths like "cgi-bin/token" can be
                // appended directly.
                return url.TrimEnd('/') + "/";
            }
        }

        private static string Request(string path, string json)
        {
            using (WebClient wc = new WebClient { Encoding = Encoding.UTF8 })
            {
                // A null body means GET; otherwise the JSON is POSTed as UTF-8.
                if (json == null) return wc.DownloadString(ApiUrl + path);
                wc.Headers[HttpRequestHeader.ContentType] = "application/json; charset=utf-8";
                return wc.UploadString(ApiUrl + path, json);
            }
        }

        /// <summary>The account's access_token (from its Appid and AppSecret).</summary>
        private static JsonAccessToken AccessToken(int uid)
        {
            // An unknown uid yields an empty account, so the request still goes out, with empty
            // appid and secret, rather than failing here.
            tbWeiXinUsers u = DbSession.Default.Get<tbWeiXinUsers>(uid) ?? new tbWeiXinUsers();
            return JsonConvert.DeserializeObject<JsonAccessToken>(Request(string.Format(
                "cgi-bin/token?grant_type=client_credential&appid={0}&secret={1}",
                HttpUtility.UrlEncode(u.Appid ?? ""), HttpUtility.UrlEncode(u.AppSecret ?? "")), null));
        }

        /// <summary>Calls path with the account's access_token (a refused token is the answer).</summary>
        private static T Call<T>(int uid, string path, object body) where T : JsonReturnCode, new()
        {
            JsonAccessToken token = AccessToken(uid);
            if (token.errcode != ReturnCode.请求成功)
                return new T { errcode = token.errcode, errmsg = token.errmsg };
            // The token is appended with ? or & depending on whether the path already has a query,
            // e.g. cgi-bin/menu/delete becomes cgi-bin/menu/delete?access_token=…
            string url = path + (path.Contains("?") ? "&" : "?") + "access_token=" + token.access_token;
            return JsonConvert.DeserializeObject<T>(Request(url, body == null ? null : JsonConvert.SerializeObject(body)));
        }

        /// <summary>Publishes the account's enabled menu items (at most 3 top items with 5 children each).</summary>
        public static JsonReturnCode CreateMenu(int uid)
        {
            // Only the uid's enabled items are used, in the order GetWXMenulist returns them.
            List<WXMenu> list = WeiXinTools.GetWXMenulist().FindAll(p => p.UID == uid && p.Enable == 1);
            // Top items are those with PID "0"; top items past the first three, and children past
            // the first five, are dropped without notice.
            var buttons = list.FindAll(p => p.PID == "0").Take(3).Select(m =>
            {
                var subs = list.FindAll(p => p.PID == m.ID).Take(5).Select(Button).ToList();
                // An item with children becomes a bare name plus sub_button, and its own type and
                // key are not sent; a childless item becomes a full button.
                return subs.Count > 0 ? new Dictionary<string, object> { { "name", m.Title }, { "sub_button", subs } } : Button(m);
            }).ToList();
            return Call<JsonReturnCode>(uid, "cgi-bin/menu/create", new { button = buttons });
        }

        private static Dictionary<string, object> Button(WXMenu m)
        {
            var b = new Dictionary<string, object> { { "type", m.Type }, { "name", m.Title } };
            // view buttons carry their URL and every other type a key, which ParserFactory matches
            // when the item is clicked.
            if (m.Type == "view") b["url"] = m.URL; else b["key"] = m.Key;
            return b;
        }

        public static JsonReturnCode DeleteMenu(int uid)
        {
            return Call<JsonReturnCode>(uid, "cgi-bin/menu/delete", null);
        }

        /// <summary>
        /// 客服消息 to one follower: text, or news whose articles are joined by "$$##$$" with the
        /// fields title$#$description$#$picture$#$url.
        /// </summary>
        public static JsonReturnCode SendMessage(string openid, ResponseMsgType type, string message, int uid)
        {
            object body;
            if (type == ResponseMsgType.text)
                body = new { touser = openid, msgtype = "text", text = new { content = message } };
            else
                body = new { touser = openid, msgtype = "news", news = new { articles = Articles(message) } };
            // Anonymous objects serialize with their property names as JSON keys, which is why the
            // members carry the platform's field names.
            return Call<JsonReturnCode>(uid, "cgi-bin/message/custom/send", body);
        }

        /// <summary>The articles of a picture-text reply ("$$##$$" between articles, "$#$" between fields), with full addresses.</summary>
        internal static List<Dictionary<string, string>> Articles(string message)
        {
            var list = new List<Dictionary<string, string>>();
            // Articles with fewer than four fields are skipped and extra fields ignored, e.g.
            // "A$#$d$#$/p.jpg$#$/n.aspx" gives one article whose picurl and url are made absolute
            // from the current request.
            foreach (string item in StringUtls.Split(message ?? "", "$$##$$") ?? new string[0])
            {
                string[] f = StringUtls.Split(item, "$#$");
                if (f == null || f.Length < 4) continue;
                list.Add(new Dictionary<string, string> { { "title", f[0] }, { "description", f[1] }, { "picurl", ParserFactory.Absolute(f[2]) }, { "url", ParserFactory.Absolute(f[3]) } });
            }
            return list;
        }

        public static JsonGroup GetGroupListToJson(int uid)
        {
            return Call<JsonGroup>(uid, "cgi-bin/groups/get", null);
        }

        /// <summary>
        /// 群发图文: uploads the cover pictures and the articles of source sourceId (tbWeiXinNews
        /// PID = sourceId), then sends them to all followers or to each group of gids ("3,7,").
        /// Each send that succeeds is logged in tbWeiXinGrouplog.
        /// </summary>
        public static JsonSendResult SendGroupMessage(string gids, int sourceId, bool all, int uid)
        {
            // Articles go out in ID order, so the source's first inserted row comes first.
            List<tbWeiXinNews> news = DbSession.Default.From<tbWeiXinNews>().Where(tbWeiXinNews._.PID == sourceId)
                .OrderBy(tbWeiXinNews._.ID.Asc).ToList();
            var articles = new List<object>();
            foreach (tbWeiXinNews n in news)
            {
                // A thumb is uploaded only once per row; its media id is written back so later
                // sends reuse it, and any upload error aborts before anything is sent.
                if (string.IsNullOrEmpty(n.PhotoMediaID))
                {
                    JsonMedia thumb = UploadThumb(uid, n.PhotoPath);
                    if (thumb.errcode != ReturnCode.请求成功) return new JsonSendResult { errcode = thumb.errcode, errmsg = thumb.errmsg };
                    // When the row has no local picture, UploadThumb returns success with an empty
                    // id, so the article goes out with an empty thumb_media_id.
                    n.PhotoMediaID = thumb.thumb_media_id ?? "";
                    DbSession.Default.Update<tbWeiXinNews>(tbWeiXinNews._.PhotoMediaID, n.PhotoMediaID, tbWeiXinNews._.ID == n.ID);
                }
                articles.Add(new
                {
                    thumb_media_id = n.PhotoMediaID,
                    author = n.Author,
                    title = n.Title,
                    content_source_url = n.BaseURL,
                    content = n.Content,
                    digest = n.ShortDesc,
                    show_cover_pic = n.IsCoverPic ? "1" : "0"
                });
            }
            JsonMedia media = Call<JsonMedia>(uid, "cgi-bin/media/uploadnews", new { articles });
            if (media.errcode != ReturnCode.请求成功) return new JsonSendResult { errcode = media.errcode, errmsg = media.errmsg };
            // The news media id is stored on the source row before any group is sent to.
            DbSession.Default.Update<tbWeiXinSource>(tbWeiXinSource._.MediaID, media.media_id ?? "", tbWeiXinSource._.ID == sourceId);

            // all sends once with an empty group id; otherwise "3,7," gives groups 3 and 7, and an
            // empty list sends nothing yet reports success.
            string[] groups = all ? new[] { "" } : (gids ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            var result = new JsonSendResult { jsonSendResults = new List<JsonSendResult>() };
            foreach (string gid in groups)
            {
                object filter = all ? (object)new { is_to_all = true } : new { is_to_all = false, group_id = gid };
                JsonSendResult r = Call<JsonSendResult>(uid, "cgi-bin/message/mass/sendall",
                    new { filter, mpnews = new { media_id = media.media_id }, msgtype = "mpnews" });
                result.jsonSendResults.Add(r);
                // Successes are logged with an empty GroupID for send-to-all; the overall errcode
                // takes only the first failure, and later ones stay visible in jsonSendResults.
                if (r.errcode == ReturnCode.请求成功)
                    DbSession.Default.Save(new tbWeiXinGrouplog { UID = uid, GroupID = gid, Content = sourceId.ToString(), InputTime = DateTime.Now });
                else if (result.errcode == ReturnCode.请求成功)
                {
                    result.errcode = r.errcode;
                    result.errmsg = r.errmsg;
                }
            }
            return result;
        }

        /// <summary>Uploads a cover picture (a file of this site) as a thumb; no file: no thumb.</summary>
        private static JsonMedia UploadThumb(int uid, string photoPath)
        {
            // Paths containing :// are treated as remote and, like missing files, give no thumb
            // rather than an error.
            string file = string.IsNullOrEmpty(photoPath) || photoPath.Contains("://") ? null : HttpContext.Current.Server.MapPath(photoPath);
            if (file == null || !File.Exists(file)) return new JsonMedia { thumb_media_id = "" };
            JsonAccessToken token = AccessToken(uid);
            if (token.errcode != ReturnCode.请求成功) return new JsonMedia { errcode = token.errcode, errmsg = token.errmsg };
            // The multipart body is built by hand: one part named media holding the file bytes
            // between the opening and the closing boundary lines.
            string boundary = "----" + Guid.NewGuid().ToString("N");
            using (MemoryStream ms = new MemoryStream())
            {
                byte[] head = Encoding.UTF8.GetBytes("--" + boundary + "\r\nContent-Disposition: form-data; name=\"media\"; filename=\""
                    + Path.GetFileName(file) + "\"\r\nContent-Type: application/octet-stream\r\n\r\n");
                byte[] data = File.ReadAllBytes(file);
                byte[] tail = Encoding.UTF8.GetBytes("\r\n--" + boundary + "--\r\n");
                ms.Write(head, 0, head.Length);
                ms.Write(data, 0, data.Length);
                ms.Write(tail, 0, tail.Length);
                using (WebClient wc = new WebClient())
                {
                    wc.Headers[HttpRequestHeader.ContentType] = "multipart/form-data; boundary=" + boundary;
                    // The token goes in the query string; the thumb id comes back in
                    // thumb_media_id.
                    byte[] answer = wc.UploadData(ApiUrl + "cgi-bin/media/upload?type=thumb&access_token=" + token.access_token, ms.ToArray());
                    return JsonConvert.DeserializeObject<JsonMedia>(Encoding.UTF8.GetString(answer));
                }
            }
        }
    }
}
