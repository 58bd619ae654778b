// The public site's jobs through HTTP: section pages, category lists, the solution filters, friend
// links, search, jobs, the guestbook, the survey page, the franchise application, custom pages
// served through rewrite entries and the template preview. Each test inserts its own content
// through site.Db; mails go to an SmtpSink the test starts. They have a started site of their own
// (collection "front"): the site of collection "site" is restarted by a test that edits its
// Web.config, and under Mono a request that meets such a restart can be lost.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;

namespace IXTEZO.Web.Tests
{
    /// <summary>
    /// Ties every class marked [Collection("front")] to one SiteFixture that xUnit builds once for
    /// the collection. Tests in one collection run one after another, so a global that one test
    /// switches on is never seen half-set by a sibling.
    /// </summary>
    [CollectionDefinition("front")]
    public class FrontCollection : ICollectionFixture<SiteFixture> { }

    [Collection("front")]
    public class FrontTests
    {
        /// <summary>
        /// The shared, started site. Its database, global settings and template folders outlive
        /// each test, so content carries a Unique() suffix and every global a test changes is put
        /// back.
        /// </summary>
        private readonly SiteFixture site;

        /// <summary>
        /// xUnit builds a new FrontTests for every test, so this runs before each one and undoes a
        /// verify-code switch that a failed test may have left on.
        /// </summary>
        public FrontTests(SiteFixture site)
        {
            this.site = site;
            // The forms are posted without a verification code unless a test turns it on.
            site.SetGlobal("EnableVerifyCode", "false");
        }

        #region helpers
        /// <summary>
        /// Fails the test on any status other than 200, so callers only ever get the body of a page
        /// that rendered. The client is disposed after the single request.
        /// </summary>
        private string Get(string url)
        {
            using (var client = site.Client())
            {
                var answer = client.GetAsync(url).Result;
                Assert.Equal(HttpStatusCode.OK, answer.StatusCode);
                return answer.Content.ReadAsStringAsync().Result;
            }
        }

        /// <summary>Runs SQL on the site's database and returns the last ID of the table.</summary>
        private int Insert(string table, string sql)
        {
            // The new row's ID is read back as max(ID), which relies on the insert getting the
            // largest ID in the table. For example, after rows 1 to 40 the insert becomes 41, and
            // 41 is returned.
            site.Db.Excute(sql);
            return site.Db.FromSql("SELECT max(ID) FROM " + table).ToScalar<int>();
        }

        private string Sid(string view, int id)
        {
            // List URLs name a category by the sid column of its VW_ view rather than by its ID.
            // This reads that value for a row the test has just inserted.
            return site.Db.FromSql("SELECT sid FROM " + view + " WHERE ID = " + id).ToScalar<string>();
        }

        /// <summary>The message of an answer that sends to the message page (Msg is Base64), and its Result.</summary>
        private static string Message(HttpResponseMessage answer, out string result)
        {
            // The message page is reached through a 302, so the answer must come from a client
            // that does not follow redirects.
            Assert.Equal(HttpStatusCode.Found, answer.StatusCode);
            string location = answer.Headers.Location.OriginalString;
            Assert.StartsWith("/Tools/Tools_Message.aspx?", location);
            // Only the query part, from the '?' on, is parsed for the Msg and Result parameters.
            var query = HttpUtility.ParseQueryString(location.Substring(location.IndexOf('?')));
            result = query["Result"];
            // Msg carries UTF-8 bytes in Base64, decoded here to the text the page would show.
            // Result comes back as values such as "successful" or "failed".
            return Encoding.UTF8.GetString(Convert.FromBase64String(query["Msg"]));
        }

        private static string Unique()
        {
            // Eight hex characters of a new GUID. They go into titles, addresses and folder names,
            // so each test's asserts match only the rows and files it made itself.
            return Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        /// <summary>Gets a WebForms page and posts its form back with the fields given (and the hidden ones).</summary>
        private HttpResponseMessage PostBack(HttpClient client, string url, Dictionary<string, string> fields)
        {
            // The first GET supplies the WebForms state fields that the postback must send back.
            string html = client.GetAsync(url).Result.Content.ReadAsStringAsync().Result;
            var form = new Dictionary<string, string>();
            // Takes only hidden inputs named with two underscores and capitals, written with
            // attributes in the order type, name, id, value. Values are HTML-decoded because the
            // page writes them attribute-encoded.
            foreach (Match m in Regex.Matches(html, "<input type=\"hidden\" name=\"(__[A-Z]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
                form[m.Groups[1].Value] = HttpUtility.HtmlDecode(m.Groups[2].Value);
            // The given fields are laid over the hidden ones, so a test can override any field,
            // including a state field.
            foreach (var field in fields)
                form[field.Key] = field.Value;
            var request = new HttpRequestMessage(HttpMethod.Post, url) { Content = new FormUrlEncodedContent(form) };
            // The Referer is the page's absolute address, as a browser posting the form would send
            // it.
            request.Headers.Referrer = new Uri(site.BaseUrl + url);
            return client.SendAsync(request).Result;
        }

        /// <summary>
        /// Builds the guestbook form. The button's name and caption are included so the post counts
        /// as a click on it. The three landline parts stay empty while the mobile number is filled.
        /// </summary>
        private Dictionary<string, string> Leaveword(string content, string email)
        {
            return new Dictionary<string, string>
            {
                { "txtContact", "张三" }, { "txtTel1", "" }, { "txtTel2", "" }, { "txtTel3", "" },
                { "txtMobileNo", "13800000000" }, { "txtEmail", email }, { "txtContent", content }, { "btnSubmit", "提交留言" }
            };
        }
        #endregion

        [Fact]
        public void SectionLandingPagesRenderTheirIndexTemplates()
        {
            // Each section's landing page must carry its own heading, which shows its index
            // template was used.
            Assert.Contains("<h1>资讯中心</h1>", Get("/News/News_Index.aspx"));
            Assert.Contains("<h1>下载中心</h1>", Get("/Download/Download_Index.aspx"));
            Assert.Contains("<h1>帮助中心</h1>", Get("/Help/Help_Index.aspx"));
            Assert.Contains("<h1>方案中心</h1>", Get("/Project/index.aspx"));
            Assert.Contains("<h1>招商加盟</h1>", Get("/Agent/Index.aspx"));
            Assert.Contains("<h1>资讯中心</h1>", Get("/news/"));                 // the section's folder URL
        }

        [Fact]
        public void NewsListShowsEnabledPublishedItemsPagedByTheCategory()
        {
            string u = Unique();
            // A PageSize of 10 spreads the 25 items below over three pages: 25 / 10, rounded up.
            int column = Insert("tbNewsColumn", "INSERT INTO tbNewsColumn (ParentID, Title, PageSize, Enable) VALUES (1, 'list " + u + "', 10, 1)");
            string sid = Sid("VW_NewsColumn", column);
            // Items are dated a day back and get OrderID 1 to 25 with two-digit titles. Page one
            // therefore holds -01 to -10, and page two starts at -11.
            for (int i = 1; i <= 25; i++)
                site.Db.Excute(string.Format("INSERT INTO tbNews (ColumnID, Title, Enable, ShowTime, OrderID) VALUES ({0}, 'n{1}-{2:00}', 1, datetime('now','localtime','-1 day'), {2})", column, u, i));
            // Adds one enabled item dated tomorrow and one disabled item. Neither may be listed,
            // which is checked on the last page, where they would otherwise fall.
            site.Db.Excute(string.Format("INSERT INTO tbNews (ColumnID, Title, Enable, ShowTime) VALUES ({0}, 'future {1}', 1, datetime('now','localtime','+1 day')), ({0}, 'off {1}', 0, datetime('now','localtime','-1 day'))", column, u));

            string html = Get("/News/News_List.aspx?sid=" + sid);
            // Counting the shared title stem proves that exactly 10 items are on the first page.
            Assert.Equal(10, Regex.Matches(html, "n" + u + "-").Count);
            Assert.Contains("n" + u + "-01", html);
            Assert.Contains("1/3页", html);
            Assert.DoesNotContain("future " + u, Get("/News/News_List.aspx?sid=" + sid + "&page=3"));
            Assert.DoesNotContain("off " + u, Get("/News/News_List.aspx?sid=" + sid + "&page=3"));

            // The friendly URL the pager builds serves the same list.
            string second = Get("/News/news-" + sid + "-2.html");
            // The friendly URL news-<sid>-2.html must give page two, which starts with item 11.
            Assert.Contains("n" + u + "-11", second);
            Assert.Contains("2/3页", second);
        }

        [Fact]
        public void ACategoryListsSecondPageLinkShowsThatCategorysSecondPage()
        {
            site.SetGlobal("DownloadPageSizeDefault", "1");                     // downloads take the global page size only
            try
            {
                // Each type gets a category of page size 1 holding two items, so its second page
                // shows only the second item.
                foreach (string type in new[] { "News", "Help", "Agent", "Download" })
                {
                    string u = Unique();
                    int column = Insert("tb" + type + "Column", "INSERT INTO tb" + type + "Column (ParentID, Title, Enable, PageSize) VALUES (1, 'p " + u + "', 1, 1)");
                    site.Db.Excute(string.Format("INSERT INTO tb{0} (ColumnID, Title, Enable, ShowTime, OrderID) VALUES ({1}, 'one {2}', 1, datetime('now','localtime','-1 day'), 1), ({1}, 'two {2}', 1, datetime('now','localtime','-1 day'), 2)", type, column, u));
                    string list = Get(string.Format("/{0}/{0}_List.aspx?sid={1}", type, Sid("VW_" + type + "Column", column)));
                    // Follows the first link in the list that ends in "2.html", which is the
                    // pager's second-page link, and expects the second item there.
                    Assert.Contains("two " + u, Get(Regex.Match(list, "href=\"([^\"]*2\\.html)\"").Groups[1].Value));
                }
            }
            finally
            {
                // Runs even when an assertion fails, so the one-per-page download size does not
                // reach later tests.
                site.SetGlobal("DownloadPageSizeDefault", null);
            }
        }

        [Fact]
        public void ACategoryShowingItsIntroductionShowsItInsteadOfTheList()
        {
            string u = Unique();
            // With isShowIntroduction = 1, the list page shows the category's ShortDesc instead of
            // its items, even though the category has an item.
            int column = Insert("tbHelpColumn", "INSERT INTO tbHelpColumn (ParentID, Title, Enable, isShowIntroduction, ShortDesc) VALUES (1, 'about', 1, 1, 'intro " + u + "')");
            site.Db.Excute("INSERT INTO tbHelp (ColumnID, Title, Enable, ShowTime) VALUES (" + column + ", 'listed " + u + "', 1, datetime('now','localtime','-1 day'))");
            string html = Get("/Help/Help_List.aspx?sid=" + Sid("VW_HelpColumn", column));
            Assert.Contains("intro " + u, html);
            Assert.DoesNotContain("listed " + u, html);
        }

        [Fact]
        public void ABadSidEndsWithTheErrorMessage()
        {
            // Redirects are left unfollowed so that Message can read the 302 to the message page.
            using (var client = site.Client(followRedirects: false))
            {
                string result;
                // "abc" is not a well-formed sid, so the page reports a format error with Result
                // "failed".
                Assert.Equal("SID格式错误。", Message(client.GetAsync("/News/News_List.aspx?sid=abc").Result, out result));
                Assert.Equal("failed", result);
                foreach (string type in new[] { "News", "Agent", "Help" })      // well formed, but no such category
                    Assert.Equal("栏目不存在。", Message(client.GetAsync(string.Format("/{0}/{0}_List.aspx?sid=999999", type)).Result, out result));
            }
        }

        [Fact]
        public void ACategoryListRendersTheDesktopPartOfItsTemplate()
        {
            // Makes a News02 list template by copying News01 and adding a marker paragraph.
            string list = Path.Combine(site.SiteDir, "Template", "List");
            Directory.CreateDirectory(Path.Combine(list, "News02"));
            File.WriteAllText(Path.Combine(list, "News02", "index.html"), File.ReadAllText(Path.Combine(list, "News01", "index.html")) + "<p>list two</p>");
            // TempPath holds two template names split by "$$$". The list page must render the
            // first one, News02, which the marker proves.
            int column = Insert("tbNewsColumn", "INSERT INTO tbNewsColumn (ParentID, Title, Enable, TempPath) VALUES (1, 'chosen', 1, 'News02$$$News01')");
            Assert.Contains("list two", Get("/News/News_List.aspx?sid=" + Sid("VW_NewsColumn", column)));
        }

        [Fact]
        public void TheNewsChannelHomeRendersTheIndexTemplateSetForIt()
        {
            string index = Path.Combine(site.SiteDir, "Template", "Index");
            Directory.CreateDirectory(Path.Combine(index, "News03"));
            // Makes a News03 index template by copying News01 and adding a marker.
            File.WriteAllText(Path.Combine(index, "News03", "index.html"), File.ReadAllText(Path.Combine(index, "News01", "index.html")) + "<p>index three</p>");
            try
            {
                // The admin section-settings form picks News03 as the news channel home. The
                // /news/ folder URL must then render it.
                WebForms.Post(site.Admin(), "/Manager/site_columns_config.aspx", "hdnewsdiretorie", "News03", "Button2", "Button2");
                Assert.Contains("index three", Get("/news/"));
            }
            finally
            {
                // Runs even when the assertion fails, clearing the newsindex app setting.
                site.SetAppSetting("newsindex", "");
            }
        }

        [Fact]
        public void SolutionListFiltersByCategoryAndAttribute()
        {
            string u = Unique();
            // Builds two small trees: A with child a1, and B with child b1.
            int a = Insert("tbProjectColumn", "INSERT INTO tbProjectColumn (ParentID, Title, Enable) VALUES (1, 'A', 1)");
            int a1 = Insert("tbProjectColumn", "INSERT INTO tbProjectColumn (ParentID, Title, Enable) VALUES (" + a + ", 'a1', 1)");
            int b = Insert("tbProjectColumn", "INSERT INTO tbProjectColumn (ParentID, Title, Enable) VALUES (1, 'B', 1)");
            int b1 = Insert("tbProjectColumn", "INSERT INTO tbProjectColumn (ParentID, Title, Enable) VALUES (" + b + ", 'b1', 1)");
            string insert = "INSERT INTO tbProject (ColumnID, Title, Enable, ShowTime, OtherColumns, Attribute) VALUES ({0}, '{1}', 1, datetime('now','localtime','-1 day'), '{2}', '{3}')";
            // in-a1 and in-b1 each carry one attribute in the "$$id||value$$" form. in-both sits
            // in a1 and also lists b1 in OtherColumns, written as "$id$".
            site.Db.Excute(string.Format(insert, a1, "in-a1 " + u, "", "$$7||red$$"));
            site.Db.Excute(string.Format(insert, b1, "in-b1 " + u, "", "$$7||blue$$"));
            site.Db.Excute(string.Format(insert, a1, "in-both " + u, "$" + b1 + "$", ""));

            // One category matches items whose ColumnID or OtherColumns holds it: in-a1 and
            // in-both, but not in-b1.
            string one = Get("/Project/Project_List.aspx?columns=" + a1);
            Assert.Contains("in-a1 " + u, one);
            Assert.Contains("in-both " + u, one);
            Assert.DoesNotContain("in-b1 " + u, one);
            // Ids joined by "_" require every listed category, so of a1's items only in-both
            // stays.
            string both = Get("/Project/Project_List.aspx?columns=" + a1 + "_" + b1);
            Assert.Contains("in-both " + u, both);
            Assert.DoesNotContain("in-a1 " + u, both);
            Assert.Contains("in-b1 " + u, Get("/Project/Project_List.aspx?columns=1__2"));   // a bad value is ignored
            // The attr value is URL-encoded because "||" is part of it. Only items whose Attribute
            // holds that pair are listed.
            string red = Get("/Project/Project_List.aspx?attr=" + HttpUtility.UrlEncode("7||red"));
            Assert.Contains("in-a1 " + u, red);
            Assert.DoesNotContain("in-b1 " + u, red);
        }

        [Fact]
        public void FriendLinksPageListsEnabledLinksInOrder()
        {
            string u = Unique();
            // The second-ordered link is inserted first, so a list in insert order would fail.
            // OrderID 1 must come first, and the disabled link must not appear at all.
            site.Db.Excute(string.Format("INSERT INTO tbFriendLink (Title, URL, Enable, OrderID) VALUES ('second {0}', 'http://b/', 1, 2), ('first {0}', 'http://a/', 1, 1), ('hidden {0}', 'http://h/', 0, 0)", u));
            string html = Get("/News/News.aspx");
            // The IndexOf >= 0 check stops a missing "first" link (-1) from passing the order
            // test.
            Assert.True(html.IndexOf("first " + u) >= 0 && html.IndexOf("first " + u) < html.IndexOf("second " + u));
            Assert.DoesNotContain("hidden " + u, html);
        }

        [Fact]
        public void SearchHighlightsTheKeywordAndListsRelatedTags()
        {
            string u = Unique();
            site.Db.Excute("INSERT INTO tbNews (ColumnID, Title, Enable, ShowTime) VALUES (1, 'gadget" + u + " news', 1, datetime('now','localtime','-1 day'))");
            site.Db.Excute("INSERT INTO tbTag (Title, Enable) VALUES ('gadget" + u + " tag', 1)");
            string html = Get("/Search/Index.aspx?kwd=gadget" + u);
            // Each keyword hit in the results is wrapped in a red font tag.
            Assert.Contains("<font color='red'>gadget" + u + "</font> news", html);
            Assert.Contains(">gadget" + u + " tag</a>", html);
            // VW_All is counted directly so that the empty-keyword total can be checked against
            // it.
            int all = site.Db.FromSql("SELECT count(*) FROM VW_All").ToScalar<int>();
            Assert.Contains("共 " + all + " 条结果", Get("/search/?kwd="));           // an empty keyword lists everything

            // the second page of a keyword with an apostrophe finds what the first page found
            site.Db.Excute("INSERT INTO tbNews (ColumnID, Title, Enable, ShowTime) VALUES (1, 'o''k" + u + " one', 1, datetime('now','localtime','-1 day')), (1, 'o''k" + u + " two', 1, datetime('now','localtime','-1 day'))");
            // One result per page makes the two apostrophe rows span two pages. The SQL doubles
            // the quote to store a single one.
            site.SetGlobal("SearchingPageSizeDefault", "1");
            try
            {
                string first = Get("/Search/Index.aspx?kwd=" + HttpUtility.UrlEncode("o'k" + u));
                Assert.Contains("共 2 条结果", first);
                // The href is HTML-decoded to turn &amp; back into &. The second page must still
                // count two results, so the keyword, apostrophe included, survives the pager link.
                Assert.Contains("共 2 条结果", Get(HttpUtility.HtmlDecode(Regex.Match(first, "href=\"([^\"]*page=2)\"").Groups[1].Value)));
            }
            finally
            {
                // Runs even if an assertion fails, so later searches use the normal page size.
                site.SetGlobal("SearchingPageSizeDefault", null);
            }
        }

        [Fact]
        public void JobOpeningsListOpenJobsOfAKnownCategory()
        {
            string u = Unique();
            int column = Insert("tbJobColumn", "INSERT INTO tbJobColumn (Title, Enable) VALUES ('jobs " + u + "', 1)");
            site.Db.Excute(string.Format("INSERT INTO tbJobColumn (ID, Title, Enable) VALUES ({0}0, 'other {1}', 1)", column, u));   // a category whose ID holds this one's digits
            // Adds three jobs: one open until tomorrow, one that ended yesterday, and one open in
            // the category with the extra digit. If this category got ID 12, the last job goes to
            // 120 and must not show on job-12.
            site.Db.Excute(string.Format("INSERT INTO tbJob (ColumnID, Title, EndingTime) VALUES ({0}, 'open {1}', datetime('now','localtime','+1 day')), ({0}, 'ended {1}', datetime('now','localtime','-1 day')), ({0}0, 'elsewhere {1}', datetime('now','localtime','+1 day'))", column, u));

            string html = Get("/job/job-" + column + ".html");
            Assert.Contains("open " + u, html);
            Assert.DoesNotContain("ended " + u, html);
            Assert.DoesNotContain("elsewhere " + u, html);
            Assert.Contains("<a href=\"/Job/job-" + column + ".html\">jobs " + u + "</a>", html);   // the categories' sidebar
            using (var client = site.Client(followRedirects: false))
            {
                string result;
                // An oid with no category redirects to the message page.
                Assert.Equal("分类不存在。", Message(client.GetAsync("/Job/Job_Index.aspx?oid=99999").Result, out result));
            }
        }

        [Fact]
        public void AGuestbookMessageWaitsForApprovalAndIsMailed()
        {
            string u = Unique();
            using (var sink = new SmtpSink())
            using (var client = site.Client(followRedirects: false))
            {
                // The site's mail goes to the sink's own loopback port, where the test can read
                // it.
                site.SetGlobal("SMTP.Port", sink.Port.ToString());
                site.SetGlobal("SendingLeavewordMailNotify", "true");
                site.SetGlobal("ReceivingLeavewordMailAddress", "admin@example.com");
                // A 60-second minimum gap between posts, so the second post, made right after the
                // first, is refused.
                site.SetGlobal("GlobalSubmitDataInterval", "60");
                string result;
                Message(PostBack(client, "/Help/Help_Leaveword.aspx", Leaveword("hello " + u, u + "@example.com")), out result);
                Assert.Equal("successful", result);
                string again = Message(PostBack(client, "/Help/Help_Leaveword.aspx", Leaveword("again " + u, "")), out result);
                // Cleared before the asserts so that a failed check does not leave the gap on for
                // other tests.
                site.SetGlobal("GlobalSubmitDataInterval", null);
                Assert.Equal("两次提交须间隔60秒，请稍候再试。", again);             // a second post within the interval
                Assert.NotNull(sink.WaitFor(u + "@example.com"));                   // the poster
                Assert.NotNull(sink.WaitFor("admin@example.com"));                  // the site
            }
            // Read once the client is gone. Enable is false, meaning a new message waits for
            // approval before it is listed.
            var row = site.Db.FromSql("SELECT ID, Enable, Title, Category FROM tbLeaveword WHERE Content = 'hello " + u + "'").ToDataTable().Rows[0];
            Assert.False((bool)row["Enable"]);
            Assert.DoesNotContain("hello " + u, Get("/Help/Help_Leaveword.aspx"));
            // Approving the row by hand must make it appear on the guestbook page and on
            // Help_Temp.
            site.Db.Excute("UPDATE tbLeaveword SET Enable = 1 WHERE ID = " + row["ID"]);
            Assert.Contains("hello " + u, Get("/Help/Help_Leaveword.aspx"));
            Assert.Contains("hello " + u, Get("/Help/Help_Temp.aspx"));
        }

        [Fact]
        public void TheGuestbookRefusesAWrongVerifyCodeAndAnOverlongMessage()
        {
            string u = Unique();
            using (var client = site.Client(followRedirects: false))
            {
                string result;
                // Turned on only inside the try. The finally turns it off again, matching what the
                // constructor sets.
                site.SetGlobal("EnableVerifyCode", "true");
                try
                {
                    var fields = Leaveword("coded " + u, "");
                    // The test never reads the real code from the page, so this fixed value must
                    // be refused.
                    fields["txtVerCode"] = "0000";
                    Assert.StartsWith("验证错误", Message(PostBack(client, "/Help/Help_Leaveword.aspx", fields), out result));
                }
                finally
                {
                    site.SetGlobal("EnableVerifyCode", "false");
                }
                // The content is 1001 x's plus the 8-character suffix, 1009 characters in all. It
                // is refused as too long with Result "failed".
                Assert.StartsWith("内容太长", Message(PostBack(client, "/Help/Help_Leaveword.aspx", Leaveword(new string('x', 1001) + u, "")), out result));
                Assert.Equal("failed", result);
            }
            // LIKE '%' + suffix matches both attempts, since each content ends with the suffix.
            // Neither may have been stored.
            Assert.Equal(0, site.Db.FromSql("SELECT count(*) FROM tbLeaveword WHERE Content LIKE '%" + u + "'").ToScalar<int>());
        }

        [Fact]
        public void TheSurveyPageShowsTheFormsEnabledFields()
        {
            string u = Unique();
            int form = Insert("tbForms", "INSERT INTO tbForms (Title) VALUES ('survey " + u + "')");
            // Adds three fields to the form; the third is disabled.
            site.Db.Excute(string.Format("INSERT INTO tbFields (OID, Title, Type, IsEnable, OrderID) VALUES ({0}, 'name', 'text', 1, 1), ({0}, 'opinion', 'textarea', 1, 2), ({0}, 'off', 'text', 0, 3)", form));
            string html = Get("/Help_Survey.aspx?oid=" + form);
            Assert.Contains("<h1>survey " + u + "</h1>", html);
            // The fields reach the page as JSON in a script element with id "fields". Counting
            // "Title" keys gives one per field sent: 2 here, because the disabled field is left
            // out.
            string json = Regex.Match(html, "<script type=\"application/json\" id=\"fields\">(.*)</script>").Groups[1].Value;
            Assert.Equal(2, Regex.Matches(json, "\"Title\"").Count);
            using (var client = site.Client(followRedirects: false))
            {
                string result;
                // An oid of 0 is refused with a parameter-type message.
                Assert.Equal("参数值类型有误", Message(client.GetAsync("/Help_Survey.aspx?oid=0").Result, out result));
            }
        }

        [Fact]
        public void AFranchiseApplicationIsStoredAndMailedToTheApplicant()
        {
            string u = Unique();
            // Names with "$" belong to controls inside region1, the region picker. sex takes the
            // chosen radio button's value.
            var fields = new Dictionary<string, string>
            {
                { "txtCompName", "Acme " + u }, { "txtRealName", "李四" }, { "sex", "rdoMale" }, { "txtMobilePhone", "13900000000" },
                { "txtEmail", u + "@example.com" }, { "txtTel1", "010" }, { "txtTel2", "12345678" }, { "txtTel3", "" },
                { "txtFax1", "" }, { "txtFax2", "" }, { "txtFax3", "" }, { "region1$parent", "北京" }, { "region1$child", "海淀" },
                { "txtAddr", "road 1" }, { "ddlIndustries", "1" }, { "ddlAgentApplyColumn", "1" }, { "survey", "web" },
                { "txtShortDesc", "note" }, { "btnSubmit", "提交申请" }
            };
            using (var sink = new SmtpSink())
            using (var client = site.Client(followRedirects: false))
            {
                site.SetGlobal("SMTP.Port", sink.Port.ToString());
                string result;
                // The success message must name the applicant's mail address, and a mail must
                // reach that address.
                Assert.Contains(u + "@example.com", Message(PostBack(client, "/Agent/Apply.aspx", fields), out result));
                Assert.Equal("successful", result);
                Assert.NotNull(sink.WaitFor(u + "@example.com"));

                fields["txtCompName"] = "Bad " + u;
                fields["txtTel2"] = "34";                                            // 12-34: not a phone number
                Assert.Contains("电话号码格式错误", Message(PostBack(client, "/Agent/Apply.aspx", fields), out result));
            }
            // Only one row ends with the suffix, so the refused application was not stored.
            var row = site.Db.FromSql("SELECT * FROM tbAgentApply WHERE CompName LIKE '%" + u + "'").ToDataTable();
            Assert.Equal(1, row.Rows.Count);
            // Phone is the three parts joined by "-". An empty extension leaves a trailing dash.
            Assert.Equal("010-12345678-", row.Rows[0]["Phone"]);
            // City takes the child region, and UserSex 1 comes from choosing rdoMale.
            Assert.Equal("海淀", row.Rows[0]["City"]);
            Assert.Equal(1, row.Rows[0]["UserSex"]);
        }

        [Fact]
        public void ACustomPageIsServedThroughItsRewriteEntry()
        {
            string u = Unique();
            // The folder is named About<u>01 and the rewrite entry gives othertemp About<u> with
            // tempindex 1. The page must find this folder from those two values.
            string folder = Path.Combine(site.SiteDir, "Template", "Other", "About" + u + "01");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "index.html"), "<title>$!pagetitle</title><p>custom page $!othertemp</p>#foreach($l in $dic)<a href=\"$l.Value\">$l.Key</a>#end");
            // Replaces Rewrites.config with a single entry. It maps the URL to Page01.aspx with a
            // title, a template and a breadcrumb whose entries are split by "$$", each written as
            // "text||url".
            File.WriteAllText(Path.Combine(site.SiteDir, "Config", "Rewrites.config"),
                "<rewrites><rewrite url=\"/about-p" + u + ".html\" title=\"title " + u + "\"><pc url=\"/News/Page01.aspx\" othertemp=\"About" + u + "\" tempindex=\"1\" location=\"首页||/$$关于||/about.html$$\" /></rewrite></rewrites>");
            string html = Get("/about-p" + u + ".html"); // "-<digits>.html" would be read as a page number
            // The title attribute fills $!pagetitle, othertemp fills $!othertemp, and the
            // template's foreach over $dic turns the breadcrumb into links.
            Assert.Contains("<title>title " + u + "</title>", html);
            Assert.Contains("custom page About" + u, html);
            Assert.Contains("/about.html\">关于</a>", html);
        }

        [Fact]
        public void TheTemplatePreviewShowsATemplatesSourceToAnAllowedAddress()
        {
            // With modular=true, the template's source is shown inside a textarea instead of being
            // rendered. The source arrives HTML-encoded, so it is decoded before the foreach line
            // is looked for.
            string html = Get("/News/Page01.aspx?mode=preview&modular=true&path=/template/list/news01/index.html");
            Assert.Contains("<textarea id='textarea'>", html);
            Assert.Contains("#foreach ($row in $rows)", HttpUtility.HtmlDecode(html));
            // the template's own text keeps what looks like the editor page's placeholders
            string folder = Path.Combine(site.SiteDir, "Template", "Other", "Phone01");
            Directory.CreateDirectory(folder);
            // A template whose own text holds {3} and {4} inside a pattern attribute.
            File.WriteAllText(Path.Combine(folder, "index.html"), "<input pattern=\"\\d{3}-\\d{4}\" />");
            Assert.Contains("pattern=\"\\d{3}-\\d{4}\"", HttpUtility.HtmlDecode(Get("/News/Page01.aspx?mode=preview&modular=true&path=/template/other/phone01/index.html")));
        }

        [Fact]
        public void TemplatePreviewsShowTheChosenTemplate()
        {
            // One enabled category per type, so every list preview has a category to show.
            foreach (string type in new[] { "News", "Help", "Agent", "Project" })
                site.Db.Excute("INSERT INTO tb" + type + "Column (ParentID, Title, Enable) VALUES (1, 'previewed', 1)");
            foreach (string template in new[] { "Index/News", "List/News", "Index/Help", "List/Help", "List/Agent", "List/Project", "Other/FriendLink", "Other/Job" })
            {
                // Folders with a 07 suffix beside the stock templates, for example
                // Template/List/News07.
                string folder = Path.Combine(site.SiteDir, "Template", template + "07");
                Directory.CreateDirectory(folder);
                File.WriteAllText(Path.Combine(folder, "index.html"), "<p>preview of " + template + "</p>");
                // The path is sent in lower case while the folders are created in mixed case, so
                // the preview must find them regardless of case.
                Assert.Contains("preview of " + template, Get("/News/Page01.aspx?mode=preview&path=/template/" + template.ToLower() + "07/index.html"));
            }
        }
    }
}
