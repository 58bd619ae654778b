// WeChat through HTTP: public accounts (and their limit), keyword replies, the custom menu published
// to the platform stand-in, the message log, a reply to a follower, the mass send of picture-text
// news with its material and group-send log, the picker of site content, and the public-account
// endpoint /weixin.aspx (signature handshake, keyword reply). The stand-in's record
// (App_Data/weixin-platform.log) shows what reached the platform.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using IXTEZO.Entities;
using Xunit;
using static IXTEZO.Web.Tests.WebForms;

namespace IXTEZO.Web.Tests
{
    /// <summary>
    /// Every test joins the "site" collection, so xUnit gives each one the single started
    /// SiteFixture and they share one database; each test therefore builds or finds the rows it
    /// needs itself rather than counting on the order tests run in.
    /// </summary>
    [Collection("site")]
    public class WeChatTests
    {
        /// <summary>
        /// BaseID names the one test account, and Token is the secret that Signature hashes, so
        /// signed requests to /weixin.aspx pass only while the saved account keeps this token.
        /// </summary>
        private const string BaseID = "gh_i13", Token = "tok-i13";
        private readonly SiteFixture site;

        public WeChatTests(SiteFixture site)
        {
            this.site = site;
        }

        #region helpers
        /// <summary>The one account this edition allows (with its default reply), made when missing.</summary>
        private int Account()
        {
            // Reuses the account found by BaseID; otherwise every account row is deleted first,
            // because the account test shows the back end refuses a second account, then the
            // account and its default reply are saved.
            var u = site.Db.From<tbWeiXinUsers>().Where(tbWeiXinUsers._.BaseID == BaseID).ToFirst();
            if (u != null) return u.ID;
            site.Db.Delete<tbWeiXinUsers>(new BlueCrystal.Data.WhereClip("1=1"));
            site.Db.Save(new tbWeiXinUsers { Name = "测试号", BaseID = BaseID, Token = Token, Appid = "wx-i13", AppSecret = "s-i13", Content = "欢迎", Enable = true, GUID = "", TPToken = "", TPURL = "", InputTime = DateTime.Now });
            // The new account's ID is read back by BaseID after saving, and the default reply is
            // tied to it through UID.
            int id = site.Db.From<tbWeiXinUsers>().Where(tbWeiXinUsers._.BaseID == BaseID).ToFirst().ID;
            // This reply has empty Keys and is saved right after the account, so it is the
            // account's first keyword by ID, which the keyword test reads as the fallback content
            // for unmatched messages.
            site.Db.Save(new tbWeiXinKeyWord { UID = id, Title = "未匹配关键词回复", Keys = "", KeyType = true, Content = "默认回复", Enable = true, InputTime = DateTime.Now, MTitle = "", URL = "", PhotoPath = "", ShortDesc = "" });
            return id;
        }

        /// <summary>The calls the platform stand-in received since the given count of lines.</summary>
        private List<string> Platform(int from = 0)
        {
            // Callers take Platform().Count before an action and pass it as from, so Skip returns
            // only the lines that action appended; a missing record file reads as no lines.
            string file = Path.Combine(site.SiteDir, "App_Data", "weixin-platform.log");
            return File.Exists(file) ? File.ReadAllLines(file).Skip(from).ToList() : new List<string>();
        }

        private string Message(string from, string text)
        {
            // The CreateTime and the signed timestamp and nonce in the query are the same fixed
            // values, so the endpoint accepts the message; the answer body, the reply XML, is
            // returned as text.
            string xml = "<xml><ToUserName><![CDATA[" + BaseID + "]]></ToUserName><FromUserName><![CDATA[" + from + "]]></FromUserName><CreateTime>1700000000</CreateTime><MsgType><![CDATA[text]]></MsgType><Content><![CDATA[" + text + "]]></Content><MsgId>1</MsgId></xml>";
            using (var client = site.Client())
                return client.PostAsync("/weixin.aspx?signature=" + Signature("1700000000", "n0nce") + "&timestamp=1700000000&nonce=n0nce", new StringContent(xml, Encoding.UTF8, "text/xml")).Result.Content.ReadAsStringAsync().Result;
        }

        /// <summary>The platform's signature of a request: the SHA-1 of the sorted token, timestamp and nonce.</summary>
        private static string Signature(string timestamp, string nonce)
        {
            // Example: "tok-i13", "1700000000" and "n0nce" sort ordinally to "1700000000",
            // "n0nce", "tok-i13", since digits come before letters and 'n' before 't'; the joined
            // string is hashed and each byte written as two lowercase hex digits.
            string[] parts = { Token, timestamp, nonce };
            Array.Sort(parts, StringComparer.Ordinal);
            using (var sha = SHA1.Create())
                return string.Concat(sha.ComputeHash(Encoding.UTF8.GetBytes(string.Concat(parts))).Select(b => b.ToString("x2")));
        }
        #endregion

        [Fact]
        public void AddingAnAccountMakesItsDefaultReplyAndTheAccountLimitHolds()
        {
            // All accounts are cleared so the form's first save is the only account and the second
            // save meets the limit.
            site.Db.Delete<tbWeiXinUsers>(new BlueCrystal.Data.WhereClip("1=1"));
            using (var client = site.Admin())
            {
                // Fields are flat name and value pairs; index 3 is the value of txtBaseID, so
                // changing it later alters only the BaseID of the second attempt.
                string[] fields = { "txtTitle", "测试号", "txtBaseID", BaseID, "txtToken", Token, "txtAppid", "wx-i13", "txtAppSecret", "s-i13", "ddlMode", "1", "txtContent", "欢迎", "chkEnable", "on", "txtInputTime", "2026-12-14 10:00:00", "Button1", "保存" };
                Post(client, "/Manager/WXusers_edit.aspx", fields);
                var u = site.Db.From<tbWeiXinUsers>().Where(tbWeiXinUsers._.BaseID == BaseID).ToFirst();
                Assert.Equal("", u.GUID);
                var reply = site.Db.From<tbWeiXinKeyWord>().Where(tbWeiXinKeyWord._.UID == u.ID).ToFirst();
                // Saving an account also makes its default reply, titled with a fixed prefix
                // followed by the account name and with empty Keys.
                Assert.Equal("未匹配关键词回复测试号", reply.Title);
                Assert.Equal("", reply.Keys);

                fields[3] = "gh_second";
                string refused = Post(client, "/Manager/WXusers_edit.aspx", fields);
                // The refusal answer holds a link; its href is HTML-decoded and fetched to read
                // the limit message, and the count check confirms no second row was saved.
                Assert.Contains("最多只可添加1个帐户", Get(client, WebUtility.HtmlDecode(Regex.Match(refused, "href=\"([^\"]+)\"").Groups[1].Value)));
                Assert.Equal(1, site.Db.Count<tbWeiXinUsers>(new BlueCrystal.Data.WhereClip("1=1")));
            }
        }

        [Fact]
        public void KeywordRepliesAreSavedWithWrappedKeysAndTheEndpointAnswersWithThem()
        {
            int uid = Account();
            using (var client = site.Admin())
            {
                // Keys are typed as "价格|报价" and stored wrapped, so the row holds "|价格|报价|" with a
                // bar at each end.
                Post(client, "/Manager/WXKeyword_edit.aspx", "txtTitle", "价格", "txtkeys", "价格|报价", "ddlMode", "1", "txtContent", "请来电询价",
                    "txtHits", "0", "chkEnable", "on", "txtInputTime", "2026-12-14 10:00:00", "Button1", "保存");
                var k = site.Db.From<tbWeiXinKeyWord>().Where(tbWeiXinKeyWord._.UID == uid && tbWeiXinKeyWord._.Title == "价格").ToFirst();
                Assert.Equal("|价格|报价|", k.Keys);
                Assert.Contains("|价格|报价|", Get(client, "/Manager/WXKeyword.aspx"));
            }

            // The message matches the second key, so the reply carries that keyword's content and
            // is addressed back to the sender.
            string answer = Message("openid-k", "报价");
            Assert.Contains("<MsgType><![CDATA[text]]></MsgType><Content><![CDATA[请来电询价]]></Content>", answer);
            Assert.Contains("<ToUserName><![CDATA[openid-k]]></ToUserName>", answer);
            // The fallback is the account's first keyword by ID, the default reply, so any text
            // matching no key is answered with it.
            string fallback = site.Db.From<tbWeiXinKeyWord>().Where(tbWeiXinKeyWord._.UID == uid).OrderBy(tbWeiXinKeyWord._.ID.Asc).ToFirst().Content;
            Assert.Contains("<Content><![CDATA[" + fallback + "]]></Content>", Message("openid-k", "别的话"));
            var logs = site.Db.From<tbWeiXinLog>().Where(tbWeiXinLog._.FormUser == "openid-k").OrderBy(tbWeiXinLog._.ID.Asc).ToList();
            // The log keeps the received message and each reply in order; Form is true for what
            // the follower sent and false for replies, and all four rows share one UserName for
            // the follower.
            Assert.Equal(new[] { "报价", "请来电询价", "别的话", fallback }, logs.Select(l => l.RMessage));
            Assert.Equal(new[] { true, false, true, false }, logs.Select(l => l.Form));
            Assert.Single(logs.Select(l => l.UserName).Distinct());
        }

        [Fact]
        public void TheEndpointEchoesOnlyWhenTheSignatureIsRight()
        {
            int uid = Account();
            string signature = Signature("1700000000", "n0nce");
            using (var client = site.Client())
            {
                // With a correct signature the whole body is the echoStr; qc passes the account
                // ID.
                Assert.Equal("echo-1", Get(client, "/weixin.aspx?signature=" + signature + "&timestamp=1700000000&nonce=n0nce&echoStr=echo-1&qc=" + uid));
                // The first hex digit of the signature is replaced, and then the echo string must
                // not appear in the answer.
                Assert.DoesNotContain("echo-2", Get(client, "/weixin.aspx?signature=0" + signature.Substring(1) + "&timestamp=1700000000&nonce=n0nce&echoStr=echo-2"));
            }
        }

        [Fact]
        public void TheCustomMenuIsSavedThenPublishedAndDeleted()
        {
            int uid = Account();
            int keyword = site.Db.From<tbWeiXinKeyWord>().Where(tbWeiXinKeyWord._.UID == uid).ToFirst().ID;
            // The menu lives in App_Data/WXMenu.xml rather than the database; deleting the file
            // makes the first saved item its first <ID>, read back as the top item.
            string menuFile = Path.Combine(site.SiteDir, "App_Data", "WXMenu.xml");
            if (File.Exists(menuFile)) File.Delete(menuFile);
            using (var client = site.Admin())
            {
                // ddlColumns 0 makes a top-level view item; the next two posts put click items
                // under it, with the keyword's ID as their key.
                Post(client, "/Manager/WXMenu_config_edit.aspx", "txtTitle", "关于", "ddltype", "view", "txtURL", "http://example.com/a", "ddlColumns", "0", "chkEnable", "on", "txtInputTime", "2026-12-14 10:00:00", "Button1", "保存");
                string top = Regex.Match(File.ReadAllText(menuFile), "<ID>(\\d+)</ID>").Groups[1].Value;
                foreach (string name in new[] { "价格", "联系" })
                    Post(client, "/Manager/WXMenu_config_edit.aspx", "txtTitle", name, "ddltype", "click", "txtKey", keyword.ToString(), "ddlColumns", top, "chkEnable", "on", "txtInputTime", "2026-12-14 10:00:00", "Button1", "保存");
                string list = Get(client, "/Manager/WXMenu_config.aspx");
                // The list shows child items with a "└ " prefix.
                Assert.Contains("└ 联系", list);
                // Editing an item keeps its clicks.
                File.WriteAllText(menuFile, File.ReadAllText(menuFile).Replace("<Count>0</Count>", "<Count>7</Count>"));
                // Before this edit the stored click counts are rewritten from 0 to 7; after saving
                // no count of 0 remains, so editing keeps an item's count.
                Post(client, "/Manager/WXMenu_config_edit.aspx?oid=" + top, "txtTitle", "关于", "ddltype", "view", "txtURL", "http://example.com/a", "ddlColumns", "0", "chkEnable", "on", "txtInputTime", "2026-12-14 10:00:00", "Button1", "保存");
                Assert.DoesNotContain("<Count>0</Count>", File.ReadAllText(menuFile));

                int seen = Platform().Count;
                // Publishing posts the page back with the "update" event target; the record shows
                // one menu/create call whose token is "TOKEN-" followed by the account's Appid.
                Assert.Contains("更新成功!", Text(PostPage(client, "/Manager/WXMenu_config.aspx", list, "__EVENTTARGET", "update")));
                string create = Platform(seen).Single(l => l.StartsWith("POST cgi-bin/menu/create?access_token=TOKEN-wx-i13"));
                // The top item is sent with a sub_button array holding both click items in the
                // order they were saved.
                Assert.Contains("{\"name\":\"关于\",\"sub_button\":[{\"type\":\"click\",\"name\":\"价格\",\"key\":\"" + keyword + "\"},{\"type\":\"click\",\"name\":\"联系\",\"key\":\"" + keyword + "\"}]}", create);
                // The "del" event target makes the site call menu/delete with the same token.
                Post(client, "/Manager/WXMenu_config.aspx", "__EVENTTARGET", "del");
                Assert.Contains(Platform(seen), l => l.StartsWith("GET cgi-bin/menu/delete?access_token=TOKEN-wx-i13"));

                // The platform refuses an account without an AppID: the error code is shown.
                site.Db.Update<tbWeiXinUsers>(tbWeiXinUsers._.Appid, "", tbWeiXinUsers._.ID == uid);
                // With an empty Appid the failure message ends with the platform's error code;
                // finally restores the Appid so later tests on the shared site can still publish.
                try { Assert.Contains("更新失败!40013", Text(PostPage(client, "/Manager/WXMenu_config.aspx", list, "__EVENTTARGET", "update"))); }
                finally { site.Db.Update<tbWeiXinUsers>(tbWeiXinUsers._.Appid, "wx-i13", tbWeiXinUsers._.ID == uid); }
            }
        }

        [Fact]
        public void TheMessageLogFiltersAndAReplyReachesTheFollower()
        {
            int uid = Account();
            // Two log rows for follower 77, one received and one sent, both holding "i13", so the
            // filter can be seen to keep one and drop the other.
            site.Db.Save(new tbWeiXinLog { UID = uid, UserName = 77, FormUser = "openid-77", Form = true, MsgType = "text", RMsgType = "text", RMessage = "你好i13", InputTime = DateTime.Now });
            site.Db.Save(new tbWeiXinLog { UID = uid, UserName = 77, FormUser = "openid-77", Form = false, MsgType = "text", RMsgType = "text", RMessage = "回复i13", InputTime = DateTime.Now });
            using (var client = site.Admin())
            {
                string page = Get(client, "/Manager/WXlogs.aspx");
                Assert.Contains("你好i13", page);
                // hdsx 1 with msg "i13" keeps only received messages whose text holds "i13".
                string received = Text(PostPage(client, "/Manager/WXlogs.aspx", page, "hdsx", "1", "msg", "i13"));
                Assert.Contains("你好i13", received);
                Assert.DoesNotContain("回复i13", received);

                int seen = Platform().Count;
                // Empty text is refused with a message on the page.
                Assert.Contains("文本内容不可为空!", Post(client, "/Manager/WXMessage.aspx?followid=77&token=" + uid, "ddlMode", "1", "txtContent", "", "Button2", "回复"));
                Assert.Contains("回复成功！", Post(client, "/Manager/WXMessage.aspx?followid=77&token=" + uid, "ddlMode", "1", "txtContent", "hello", "txtInputTime", "2026-12-14 11:00:00", "Button2", "回复"));
                Assert.Contains("{\"touser\":\"openid-77\",\"msgtype\":\"text\",\"text\":{\"content\":\"hello\"}}", string.Join("\n", Platform(seen)));
                Assert.True(site.Db.Exists<tbWeiXinLog>(tbWeiXinLog._.UserName == 77 && tbWeiXinLog._.RMessage == "hello" && tbWeiXinLog._.Form == false));
            }
        }

        [Fact]
        public void PictureTextArticlesStayWithTheirKeywordAndReachAFollowerWithFullAddresses()
        {
            int uid = Account();
            // Article fields are joined with "$#$": title, description, picture path and link
            // path, the last two relative to the site.
            string article = "图文i13$#$说明$#$/UploadFiles/a13.jpg$#$/News/a13.html";
            site.Db.Save(new tbWeiXinKeyWord { UID = uid, Title = "图文i13", Keys = "|图文|", KeyType = false, Content = article, Enable = true, InputTime = DateTime.Now, MTitle = "", URL = "", PhotoPath = "", ShortDesc = "" });
            // This log row links follower number 78 to openid-78, so a reply to followid 78 can be
            // addressed.
            site.Db.Save(new tbWeiXinLog { UID = uid, UserName = 78, FormUser = "openid-78", Form = true, MsgType = "text", RMsgType = "text", RMessage = "图文?", InputTime = DateTime.Now });
            int id = site.Db.From<tbWeiXinKeyWord>().Where(tbWeiXinKeyWord._.Title == "图文i13").ToFirst().ID;
            using (var client = site.Admin())
            {
                // The browser posts the options the list holds selected.
                string page = Get(client, "/Manager/WXKeyword_edit.aspx?oid=" + id);
                var fields = new List<string> { "txtTitle", "图文i13", "txtkeys", "图文", "ddlMode", "2", "txtHits", "0", "chkEnable", "on", "txtInputTime", "2026-12-14 10:00:00", "Button1", "保存" };
                // The options the XZ$ddlvalue list renders as selected are posted back as a
                // browser would post them, HTML-decoded.
                foreach (Match m in Regex.Matches(Regex.Match(page, "name=\"XZ\\$ddlvalue\"[\\s\\S]*?</select>").Value, "<option selected=\"selected\" value=\"([^\"]*)\""))
                    fields.AddRange(new[] { "XZ$ddlvalue", WebUtility.HtmlDecode(m.Groups[1].Value) });
                PostPage(client, "/Manager/WXKeyword_edit.aspx?oid=" + id, page, fields.ToArray());
                // After saving, the keyword still holds the same article text.
                Assert.Equal(article, site.Db.From<tbWeiXinKeyWord>().Where(tbWeiXinKeyWord._.ID == id).ToFirst().Content);

                int seen = Platform().Count;
                Assert.Contains("回复成功！", Post(client, "/Manager/WXMessage.aspx?followid=78&token=" + uid, "ddlMode", "2", "XZ$ddlvalue", article, "txtInputTime", "2026-12-14 11:00:00", "Button2", "回复"));
                // In what reaches the platform, the relative picture and link paths carry the
                // site's base URL as a prefix.
                Assert.Contains("\"picurl\":\"" + site.BaseUrl + "/UploadFiles/a13.jpg\",\"url\":\"" + site.BaseUrl + "/News/a13.html\"", string.Join("\n", Platform(seen)));
            }
        }

        [Fact]
        public void AMassSendWritesItsMaterialReachesTheGroupAndIsLogged()
        {
            int uid = Account();
            using (var client = site.Admin())
            {
                int seen = Platform().Count;
                // A mass-send article has seven "$#$" fields; the title, summary and link are
                // checked later through the material rows.
                string article = "群发i13$#$编辑$#$/UploadFiles/none.jpg$#$true$#$摘要i13$#$<p>正文</p>$#$http://example.com/n";
                // listgroup 2 sends to group 2 instead of to everyone.
                string answer = Post(client, "/Manager/WXNews.aspx", "listgroup", "2", "hdnAllContent", article, "txtInputTime", "2026-12-14 12:00:00", "Button1", "群发");
                Assert.Contains("群发成功!", answer);
                var source = site.Db.From<tbWeiXinSource>().Where(tbWeiXinSource._.Title == "群发i13").ToFirst();
                Assert.Equal("mpnews", source.MediaType);
                // The material's OverdueTime is exactly three days after its InputTime.
                Assert.Equal(source.InputTime.AddDays(3), source.OverdueTime);
                // Article rows point to their material through PID, holding the material's ID as a
                // string.
                var news = site.Db.From<tbWeiXinNews>().Where(tbWeiXinNews._.PID == source.ID.ToString()).ToFirst();
                Assert.Equal("摘要i13", news.ShortDesc);
                string sent = Platform(seen).Single(l => l.StartsWith("POST cgi-bin/message/mass/sendall"));
                // The sendall call filters by group 2 with is_to_all false and names the saved
                // material by its MediaID.
                Assert.Contains("\"filter\":{\"is_to_all\":false,\"group_id\":\"2\"},\"mpnews\":{\"media_id\":\"" + source.MediaID + "\"}", sent);

                string log = Get(client, "/Manager/WXGroupSendLog.aspx");
                // The group-send log names group 2 by its group name and shows the account as the
                // selected option.
                Assert.Contains("<td>星标组</td>", log);
                Assert.Contains("<option selected=\"selected\" value=\"" + uid + "\">", log);
                Assert.Contains("<b>群发i13</b>", log);
                Assert.Contains("<b>群发i13</b>", Get(client, "/Manager/WXSource.aspx"));
            }
        }

        [Fact]
        public void ThePickerListsTheAccountsArticlesAndSiteContent()
        {
            int uid = Account();
            // PID "0" saves a standalone article for the account, which the picker lists.
            site.Db.Save(new tbWeiXinNews { UID = uid, PID = "0", Title = "素材i13", Author = "", BaseURL = "", Content = "", PhotoPath = "", PhotoMediaID = "", ShortDesc = "", InputTime = DateTime.Now });
            // A site news row in column 1, used to check that the picker lists site content.
            site.Db.Save(new tbNews { ColumnID = 1, Title = "站内新闻i13", Enable = true, InputTime = DateTime.Now, FirstPage = "/News/i13.html" });
            using (var client = site.Admin())
            {
                string page = Get(client, "/Manager/WXNews_lite.aspx");
                Assert.Contains("素材i13", page);
                // The hidden fields switch the picker to site news in column "0001", and
                // btnColumns posts that choice.
                string site13 = Text(PostPage(client, "/Manager/WXNews_lite.aspx", page, "hdnchecktype", "0", "hdnchecktypeinfo", "news", "hdnchecktypecolumn", "0001", "btnColumns", "查看"));
                Assert.Contains("站内新闻i13", site13);
            }
        }
    }
}
