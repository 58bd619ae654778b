// The public site's services through HTTP: file downloads, comment lists, the newsletter, sending an
// item to a friend with its promotion link, newsletter tracking, account activation and the
// favourites / copy-URL pages. They have a started site of their own (collection "frontservice").
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;

namespace IXTEZO.Web.Tests
{
    /// <summary>
    /// xUnit makes one SiteFixture for this definition and gives it to every class marked
    /// [Collection("frontservice")]; their tests run one at a time.
    /// </summary>
    [CollectionDefinition("frontservice")]
    public class FrontServiceCollection : ICollectionFixture<SiteFixture> { }

    [Collection("frontservice")]
    public class FrontServiceTests
    {
        private readonly SiteFixture site;

        public FrontServiceTests(SiteFixture site)
        {
            this.site = site;
            // xUnit builds a new instance for each test, so the verify code is off before every
            // test and the posted forms send none.
            site.SetGlobal("EnableVerifyCode", "false");
        }

        #region helpers
        private HttpResponseMessage Send(string url)
        {
            // Each request gets its own client. GetAsync buffers the body by default, so Body can
            // still read it after the client is disposed. Message and the Location checks read the
            // 302 answers it returns as they are.
            using (var client = site.Client(false))
                return client.GetAsync(url).Result;
        }

        private static string Body(HttpResponseMessage answer)
        {
            return answer.Content.ReadAsStringAsync().Result;
        }

        /// <summary>The message of an answer that sends to the message page (Msg is Base64).</summary>
        private static string Message(HttpResponseMessage answer)
        {
            Assert.Equal(HttpStatusCode.Found, answer.StatusCode);
            string location = answer.Headers.Location.OriginalString;
            Assert.StartsWith("/Tools/Tools_Message.aspx?", location);
            // ParseQueryString reads the query from the '?' on, and Msg is Base64 of UTF-8 text.
            var query = HttpUtility.ParseQueryString(location.Substring(location.IndexOf('?')));
            return Encoding.UTF8.GetString(Convert.FromBase64String(query["Msg"]));
        }

        /// <summary>Gets a WebForms page and posts its form back with the fields given (and the hidden ones).</summary>
        private HttpResponseMessage PostBack(HttpClient client, string url, Dictionary<string, string> fields)
        {
            // Unlike FilesAdminTests.Post, this posts back to the same url whatever the form's
            // action. It keeps only hidden names made of two underscores and capital letters, and
            // given fields overwrite hidden ones by key.
            string html = client.GetAsync(url).Result.Content.ReadAsStringAsync().Result;
            var form = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(html, "<input type=\"hidden\" name=\"(__[A-Z]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
                form[m.Groups[1].Value] = HttpUtility.HtmlDecode(m.Groups[2].Value);
            foreach (var field in fields)
                form[field.Key] = field.Value;
            var request = new HttpRequestMessage(HttpMethod.Post, url) { Content = new FormUrlEncodedContent(form) };
            request.Headers.Referrer = new Uri(site.BaseUrl + url);
            return client.SendAsync(request).Result;
        }

        private static string Unique()
        {
            return Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        /// <summary>The first link of a mail's HTML body (base64 after the headers), as a path and query on the site.</summary>
        private static string MailLink(SmtpSink.Mail mail)
        {
            Assert.NotNull(mail);
            // The raw mail is split at blank lines and part [1], the first after the headers, is
            // taken as the body. Whitespace is stripped so wrapped Base64 lines join before
            // decoding.
            string body = Regex.Replace(Regex.Split(mail.Text, "\r?\n\r?\n", RegexOptions.None)[1], "\\s", "");
            string html = Encoding.UTF8.GetString(Convert.FromBase64String(body));
            // The href is HTML-decoded (&amp; back to &) and must be absolute, which SiteDomain
            // set to BaseUrl provides. Only its path and query are kept, so Send can open it.
            string href = HttpUtility.HtmlDecode(Regex.Match(html, "href=\"([^\"]*)\"").Groups[1].Value);
            return new Uri(href).PathAndQuery;
        }
        #endregion

        [Fact]
        public void DownloadSendsAnUploadedFileOfAnAllowedType()
        {
            string folder = Path.Combine(site.SiteDir, "UploadFiles");
            Directory.CreateDirectory(folder);
            // Files written straight into the upload folder stand in for uploaded ones.
            File.WriteAllText(Path.Combine(folder, "a15.pdf"), "pdf body");
            File.WriteAllText(Path.Combine(folder, "a15.exe"), "exe body");

            var answer = Send("/Tools/Download.aspx?filepath=/UploadFiles/a15.pdf");
            Assert.Equal("application/octet-stream", answer.Content.Headers.ContentType.MediaType);
            Assert.Equal("pdf body", Body(answer));
            Assert.Contains("a15.pdf", answer.Content.Headers.ContentDisposition.ToString());

            // A type not in DownloadExts is refused by Download only; a path outside the upload folder by both.
            Assert.StartsWith("只能下载", Body(Send("/Tools/Download.aspx?filepath=/uploadfiles/a15.exe")));
            Assert.Equal("exe body", Body(Send("/Tools/DownloadFile.aspx?filepath=/uploadfiles/a15.exe")));
            // A path outside the upload folder answers with a redirect to the message page.
            Assert.Equal("您下载的文件路径错误！", Message(Send("/Tools/Download.aspx?filepath=/web.config")));
        }

        [Fact]
        public void DownloadForMembersOnlyRefusesAVisitor()
        {
            string config = Path.Combine(site.SiteDir, "Web.config");
            string text = File.ReadAllText(config);
            // CheckUser is added as the first appSetting, and the original text is written back in
            // finally so later tests see the config unchanged.
            site.WriteWebConfig(text.Replace("<appSettings>", "<appSettings><add key=\"CheckUser\" value=\"true\" />"));
            try
            {
                Directory.CreateDirectory(Path.Combine(site.SiteDir, "uploadfiles"));
                File.WriteAllText(Path.Combine(site.SiteDir, "uploadfiles", "m15.pdf"), "members");
                // A visitor, who has no member login, gets the members-only text in the body.
                Assert.Equal("只有会员才能下载！", Body(Send("/Tools/Download.aspx?filepath=/uploadfiles/m15.pdf")));
            }
            finally
            {
                site.WriteWebConfig(text);
            }
        }

        [Fact]
        public void CommentListShowsTheEnabledCommentsOfTheItem()
        {
            string u = Unique();
            // One INSERT gives item 907 two enabled comments in column 2, a disabled one, and one
            // each in columns 1, 4, 5 and 6. The checks below show which rows each mark lists.
            site.Db.Excute("INSERT INTO tbComment (ColumnID, Content, Enable, SubjectID, UserName) VALUES " +
                "(2, 'c1 " + u + "', 1, 907, 'bob'), (2, 'c2 " + u + "', 1, 907, 'amy'), (2, 'off " + u + "', 0, 907, 'x'), (1, 'product " + u + "', 1, 907, 'y'), " +
                "(4, 'agent " + u + "', 1, 907, 'z'), (5, 'help " + u + "', 1, 907, 'z'), (6, 'download " + u + "', 1, 907, 'z')");
            site.SetGlobal("Commentabled", "false");
            // With comments off, the page redirects to the message page instead of listing.
            Assert.Equal("系统不允许评论。", Message(Send("/Tools/Comment.aspx?oid=907&mark=news")));

            site.SetGlobal("Commentabled", "true");
            string html = Body(Send("/Tools/Comment.aspx?oid=907&mark=news"));
            Assert.Contains("c1 " + u, html);
            Assert.Contains("c2 " + u, html);
            Assert.DoesNotContain("off " + u, html);
            Assert.DoesNotContain("product " + u, html);
            // Item 908 has no comments, so the empty-list text shows.
            Assert.Contains("暂无评论", Body(Send("/Tools/Comment.aspx?oid=908&mark=news")));
            // mark=help lists the column 5 row and mark=download the column 6 row; neither lists
            // the column 4 row.
            foreach (string kind in new[] { "help", "download" })
            {
                html = Body(Send("/Tools/Comment.aspx?oid=907&mark=" + kind));
                Assert.Contains(kind + " " + u, html);
                Assert.DoesNotContain("agent " + u, html);
            }
        }
            [Fact]
        public void NewsletterSubscriptionAndCancellationAreConfirmedByTheMailedLinks()
        {
            string email = Unique() + "@example.com";
            site.SetGlobal("EnableEmailSubscription", "true");
            // SiteDomain makes the mailed links absolute URLs on this test site; the "$$" string
            // is the reason list the unsubscribe page offers.
            site.SetGlobal("SiteDomain", site.BaseUrl);
            site.SetGlobal("CancelSubscriptionReason", "too many$$not needed");
            using (var sink = new SmtpSink())
            using (var client = site.Client(false))
            {
                site.SetGlobal("SMTP.Port", "1");                                  // the confirmation mail fails: nothing is kept
                Assert.Equal("对不起，订阅失败，请稍候重试。", Message(PostBack(client, "/Private/Private_BookEmail.aspx", new Dictionary<string, string> { { "txtEmail", email }, { "btnSubmit", "订阅" } })));
                site.SetGlobal("SMTP.Port", sink.Port.ToString());
                Assert.StartsWith("恭喜您", Message(PostBack(client, "/Private/Private_BookEmail.aspx", new Dictionary<string, string> { { "txtEmail", email }, { "btnSubmit", "订阅" } })));
                // The confirmation link works once, a second visit reports it as already
                // confirmed, and subscribing again is refused.
                string confirm = MailLink(sink.WaitFor(email));
                Assert.StartsWith("您好！您的电子邮件已经订阅成功", Message(Send(confirm)));
                Assert.Equal("您的订阅已确认过。", Message(Send(confirm)));
                Assert.Equal("您已订阅。", Message(PostBack(client, "/Private/Private_BookEmail.aspx", new Dictionary<string, string> { { "txtEmail", email }, { "btnSubmit", "订阅" } })));
            }
            // A new sink, so the wait below can only return the cancellation mail.
            using (var sink = new SmtpSink())
            using (var client = site.Client(false))
            {
                site.SetGlobal("SMTP.Port", sink.Port.ToString());
                Assert.Contains("not needed", Body(Send("/Private/Private_UnBookEmail.aspx?email=" + email)));
                // The reason "C++ 100%" holds + and %, which form encoding must escape; it must
                // come back verbatim in DisOrderReason.
                var cancel = PostBack(client, "/Private/Private_UnBookEmail.aspx?email=" + email,
                    new Dictionary<string, string> { { "txtEmail", email }, { "txtReason", "C++ 100%" }, { "btnSubmit", "退订" } });
                Assert.StartsWith("退订通知已发送", Message(cancel));
                string unbook = MailLink(sink.WaitFor(email));
                Assert.StartsWith("您好！您的电子邮件已经退订成功", Message(Send(unbook)));
            }
            // After the cancellation link the address's row must be closed.
            var row = site.Db.FromSql("SELECT isActive, isClose, DisOrderReason FROM tbUserEmail WHERE UserEmail = '" + email + "'").ToDataTable().Rows[0];
            Assert.True((bool)row["isClose"]);
            Assert.Equal("C++ 100%", row["DisOrderReason"]);
            site.SetGlobal("EnableEmailSubscription", "false");
            // With subscription off, even a GET of the page redirects to the message page.
            Assert.StartsWith("对不起，系统已关闭邮件订阅", Message(Send("/Private/Private_BookEmail.aspx")));
        }
            [Fact]
        public void AProductSentToAFriendCarriesAPromotionLinkThatAwardsPointsOnce()
        {
            string u = Unique(), email = u + "@example.com";
            // FirstPage is where the promotion link must send the reader; max(ID) finds the new
            // row because tests here run one at a time.
            site.Db.Excute("INSERT INTO tbProduct (Title, Content, Enable, FirstPage, PhotoPath) VALUES ('p " + u + "', 'fine', 1, '/product/" + u + ".html', '')");
            int id = site.Db.FromSql("SELECT max(ID) FROM tbProduct").ToScalar<int>();
            site.SetGlobal("SiteDomain", site.BaseUrl);
            using (var sink = new SmtpSink())
            using (var client = site.Client(false))
            {
                site.SetGlobal("SMTP.Port", sink.Port.ToString());
                string url = "/Private/SendProductToYourFriends.aspx?oid=" + id;
                Assert.Contains("p " + u + "</a>", Body(Send(url)));
                var fields = new Dictionary<string, string> { { "txtEmail", email }, { "txtSubject", "look" }, { "txtBody", "see this" }, { "btnSubmit", "发送" } };
                Assert.Equal("恭喜您，发送成功。", Message(PostBack(client, url, fields)));
                string link = MailLink(sink.WaitFor(email));
                Assert.StartsWith("/private/ProductExtendConfirm.aspx?code=", link);
                // Sending again with the same fields must still leave one spread log row, and one
                // tbUserEmail row in column 2, for the address.
                PostBack(client, url, fields);
                Assert.Equal(1, site.Db.FromSql("SELECT count(*) FROM tbProductSpreadLog WHERE UserEmail = '" + email + "'").ToScalar<int>());
                Assert.Equal(1, site.Db.FromSql("SELECT count(*) FROM tbUserEmail WHERE UserEmail = '" + email + "' AND ColumnID = 2").ToScalar<int>());
                // Opening the mailed link redirects to the product's FirstPage and marks the
                // spread as active.
                var open = Send(link);
                Assert.Equal("/product/" + u + ".html", open.Headers.Location.OriginalString);
                Assert.True(site.Db.FromSql("SELECT isActive FROM tbProductSpreadLog WHERE UserEmail = '" + email + "'").ToScalar<bool>());
            }

            // A member's link: the sender's points rise by PointProductPromotion, once.
            site.SetGlobal("PointProductPromotion", "5");
            // The member starts with 10 points, and an inactive spread log row ties them to the
            // address and product.
            site.Db.Excute("INSERT INTO tbUser (UserName, UserPassword, UserWealth) VALUES ('m" + u + "', 'x', 10)");
            site.Db.Excute("INSERT INTO tbProductSpreadLog (Username, UserEmail, ProductID, isActive) VALUES ('m" + u + "', '" + email + "', " + id + ", 0)");
            // The key is GetNormalKey of product ID, member name and email run together, e.g. 7 +
            // "m1a2b3c4d" + email. It is then encrypted with those fields as a query string.
            string key = IXTEZO.BLL.OSecurity.GetNormalKey(id + "m" + u + email);
            string code = IXTEZO.Utls.StringUtls.Encryption.Encrypt(string.Format("username=m{0}&email={1}&productid={2}&key={3}", u, email, id, key), true);
            // The link is opened twice, but the points go from 10 to 15 only once, with a single
            // log row of 5.
            Assert.Equal(HttpStatusCode.Found, Send("/Private/ProductExtendConfirm.aspx?code=" + code).StatusCode);
            Send("/Private/ProductExtendConfirm.aspx?code=" + code);
            Assert.Equal(15, site.Db.FromSql("SELECT UserWealth FROM tbUser WHERE UserName = 'm" + u + "'").ToScalar<int>());
            Assert.Equal(1, site.Db.FromSql("SELECT count(*) FROM tbUserWealthLog WHERE Username = 'm" + u + "' AND Point = 5").ToScalar<int>());
            // The code's last 12 characters are swapped for 12 others, which must give the
            // invalid-link message.
            Assert.Equal("无效的产品推广链接", Message(Send("/Private/ProductExtendConfirm.aspx?code=" + code.Substring(0, code.Length - 12) + "AAAAAAAAAAA.")));
        }

        [Fact]
        public void NewsletterTrackingCountsClicksAndOpens()
        {
            // One click row and one open counter, both starting at 0, found again by max(ID).
            site.Db.Excute("INSERT INTO tbEmailTraffic (HrefURL, Enable, Hits) VALUES ('http://example.com/t15', 1, 0)");
            int click = site.Db.FromSql("SELECT max(ID) FROM tbEmailTraffic").ToScalar<int>();
            site.Db.Excute("INSERT INTO tbEmailTrafficColumn (Enable, Traffic) VALUES (1, 0)");
            int open = site.Db.FromSql("SELECT max(ID) FROM tbEmailTrafficColumn").ToScalar<int>();

            // The click link redirects to its HrefURL and the open link serves a GIF; each counter
            // rises by exactly one.
            Assert.Equal("http://example.com/t15", Send("/Private/EmailTraffic.aspx?oid=" + click).Headers.Location.OriginalString);
            var gif = Send("/Private/EmailTrafficColumn.aspx?oid=" + open);
            Assert.Equal("image/gif", gif.Content.Headers.ContentType.MediaType);
            Assert.Equal(1, site.Db.FromSql("SELECT Hits FROM tbEmailTraffic WHERE ID = " + click).ToScalar<int>());
            Assert.Equal(1, site.Db.FromSql("SELECT Traffic FROM tbEmailTrafficColumn WHERE ID = " + open).ToScalar<int>());
        }

        [Fact]
        public void AMemberAccountIsActivatedByItsMailedCode()
        {
            string u = "a" + Unique();
            site.Db.Excute("INSERT INTO tbUser (UserName, UserPassword, Active) VALUES ('" + u + "', 'pw15', 0)");
            // The valid code carries the user name and GetNormalKey of name and password joined,
            // "pw15" here; key "x" must fail.
            string code = IXTEZO.Utls.StringUtls.Encryption.Encrypt("username=" + u + "&key=" + IXTEZO.BLL.OSecurity.GetNormalKey(u + "pw15"), true);
            Assert.Equal("激活失败", Message(Send("/Private/ActiveMyPassport.aspx?code=" + IXTEZO.Utls.StringUtls.Encryption.Encrypt("username=" + u + "&key=x", true))));
            Assert.Equal("您已成功激活账号 " + u, Message(Send("/Private/ActiveMyPassport.aspx?code=" + code)));
            Assert.True(site.Db.FromSql("SELECT Active FROM tbUser WHERE UserName = '" + u + "'").ToScalar<bool>());
        }

        [Fact]
        public void TheFavouriteFolderListShowsTheSystemFoldersAndChangePwsSendsToTheMobileLogin()
        {
            string u = Unique();
            // A system folder with no owner and a folder of another user; the visitor's list must
            // show only the first.
            site.Db.Excute("INSERT INTO tbMyFavoritesColumn (FolderName, isSystem, UserName) VALUES ('sys " + u + "', 1, ''), ('own " + u + "', 0, 'someone')");
            string html = Body(Send("/Private/Favorite.aspx"));
            Assert.Contains("sys " + u + "</option>", html);
            Assert.DoesNotContain("own " + u, html);
            // ChangePws sends a visitor to the mobile login page.
            Assert.EndsWith("/mobile/user/login.aspx", Send("/ChangePws.aspx").Headers.Location.OriginalString);
        }
    }
}
