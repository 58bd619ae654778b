/*
 * Turns one incoming platform message into a passive reply. Parser finds the enabled account by
 * ToUserName and chooses a keyword or fixed reply by message type. It logs the incoming message
 * and any reply in tbWeiXinLog under a per-account follower number, and builds the reply XML with
 * sender and recipient swapped. An empty string means no reply is sent.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Web;
using System.Xml;
using BlueCrystal.Data;
using IXTEZO.Entities;
using IXTEZO.WeiXin.Entityies;

namespace IXTEZO.WeiXin
{
    /// <summary>
    /// 消息处理: reads a message the platform posts to /weixin.aspx for an account (ToUserName =
    /// its BaseID), logs it in tbWeiXinLog and answers with the reply XML: a text message gets the
    /// account's keyword reply (Keys holding "|text|", else its default reply), a menu click the
    /// keyword the item names, a new follower the account's own reply.
    /// </summary>
    public static class ParserFactory
    {
        public static string Parser(Stream input)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(input);
            string to = Node(doc, "ToUserName"), from = Node(doc, "FromUserName");
            string msgType = Node(doc, "MsgType").ToLower();
            tbWeiXinUsers account = DbSession.Default.Get<tbWeiXinUsers>(tbWeiXinUsers._.BaseID == to && tbWeiXinUsers._.Enable == 1);
            // Messages for unknown or disabled accounts are neither logged nor answered.
            if (account == null) return "";

            string rtype = msgType, rmsg = Node(doc, "Content");
            tbWeiXinKeyWord key = null;
            string reply = null;
            if (msgType == "text")
            {
                // Keys holds bar-delimited words, so "|hello|" matches only the whole trimmed
                // word; the lowest OrderID wins, and with no match the account's default keyword
                // is used.
                key = DbSession.Default.From<tbWeiXinKeyWord>()
                    .Where(tbWeiXinKeyWord._.UID == account.ID && tbWeiXinKeyWord._.Enable == 1 && tbWeiXinKeyWord._.Keys.Contains("|" + rmsg.Trim() + "|"))
                    .OrderBy(tbWeiXinKeyWord._.OrderID.Asc).ToFirst()
                    ?? DbSession.Default.Get<tbWeiXinKeyWord>(WeiXinTools.GetDefaultKeyWord(account.ID));
            }
            else if (msgType == "event")
            {
                rtype = Node(doc, "Event").ToLower();
                rmsg = Node(doc, "EventKey");
                if (rtype == "click")
                {
                    // The click's EventKey is read as a keyword ID (0 if not a number); the menu
                    // item with that key also gets its click count raised.
                    key = DbSession.Default.Get<tbWeiXinKeyWord>(tbWeiXinKeyWord._.ID == ComUtls.ParseInt(rmsg, 0) && tbWeiXinKeyWord._.UID == account.ID && tbWeiXinKeyWord._.Enable == 1);
                    WXMenu item = WeiXinTools.Deserialize().Find(p => p.UID == account.ID && p.Type == "click" && p.Key == rmsg);
                    if (item != null) { item.Count++; WeiXinTools.UpdateMune(item); }
                }
                else if (rtype == "subscribe")
                {
                    reply = account.Content;
                }
            }

            // The incoming message is logged before the reply is decided, so it is kept even when
            // no reply follows.
            int follower = Follower(account.ID, from);
            Save(account.ID, follower, from, true, msgType, rtype, rmsg);
            bool text = true;
            if (key != null)
            {
                DbSession.Default.Update<tbWeiXinKeyWord>(tbWeiXinKeyWord._.Hits, key.Hits + 1, tbWeiXinKeyWord._.ID == key.ID);
                reply = key.Content;
                // KeyType true means a text reply; a subscribe reply counts as news when it
                // contains the field separator $#$.
                text = key.KeyType;
            }
            else if (reply != null)
            {
                text = !reply.Contains("$#$");
            }
            // With no keyword and no fixed reply (other events, unmatched clicks) or with empty
            // stored content, no reply is sent.
            if (string.IsNullOrEmpty(reply)) return "";
            Save(account.ID, follower, from, false, msgType, text ? "text" : "news", reply);

            StringBuilder sb = new StringBuilder("<xml>");
            sb.AppendFormat("<ToUserName>{0}</ToUserName><FromUserName>{1}</FromUserName><CreateTime>{2}</CreateTime>",
                CData(from), CData(to), (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds);
            if (text)
            {
                sb.AppendFormat("<MsgType>{0}</MsgType><Content>{1}</Content>", CData("text"), CData(reply));
            }
            else
            {
                List<Dictionary<string, string>> articles = NetHelper.Articles(reply);
                // ArticleCount is the number of articles that parsed, not the number of separators
                // in the reply.
                sb.AppendFormat("<MsgType>{0}</MsgType><ArticleCount>{1}</ArticleCount><Articles>", CData("news"), articles.Count);
                foreach (Dictionary<string, string> a in articles)
                    sb.AppendFormat("<item><Title>{0}</Title><Description>{1}</Description><PicUrl>{2}</PicUrl><Url>{3}</Url></item>",
                        CData(a["title"]), CData(a["description"]), CData(a["picurl"]), CData(a["url"]));
                sb.Append("</Articles>");
            }
            return sb.Append("</xml>").ToString();
        }

        /// <summary>The follower's number for the account (tbWeiXinLog.UserName): his earlier one, or the next.</summary>
        private static int Follower(int uid, string openid)
        {
            tbWeiXinLog old = DbSession.Default.Get<tbWeiXinLog>(tbWeiXinLog._.UID == uid && tbWeiXinLog._.FormUser == openid);
            // A follower keeps the number from their first logged message; a new one gets the
            // account's highest number plus one, or 1 when none exist yet.
            if (old != null) return old.UserName;
            object max = DbSession.Default.Max<tbWeiXinLog>(tbWeiXinLog._.UserName, tbWeiXinLog._.UID == uid);
            return (max == null || max is DBNull ? 0 : Convert.ToInt32(max)) + 1;
        }

        private static void Save(int uid, int follower, string openid, bool form, string msgType, string rtype, string message)
        {
            DbSession.Default.Save(new tbWeiXinLog
            {
                UID = uid,
                UserName = follower,
                FormUser = openid,
                Form = form,
                MsgType = msgType,
                RMsgType = rtype,
                RMessage = message ?? "",
                InputTime = DateTime.Now
            });
        }

        private static string Node(XmlDocument doc, string name)
        {
            XmlNode n = doc.DocumentElement == null ? null : doc.DocumentElement.SelectSingleNode(name);
            return n == null ? "" : n.InnerText;
        }

        private static string CData(string s)
        {
            // A "]]>" inside the text is split across two CDATA sections so it cannot end the
            // section early: a]]>b becomes <![CDATA[a]]]]><![CDATA[>b]]>.
            return "<![CDATA[" + (s ?? "").Replace("]]>", "]]]]><![CDATA[>") + "]]>";
        }

        /// <summary>A site path as a full address (the platform fetches pictures and links itself).</summary>
        internal static string Absolute(string url)
        {
            // Only rooted site paths get the current request's scheme and host; full URLs and
            // relative paths pass through unchanged.
            if (string.IsNullOrEmpty(url) || !url.StartsWith("/")) return url;
            Uri self = HttpContext.Current.Request.Url;
            return self.Scheme + "://" + self.Authority + url;
        }
    }
}
