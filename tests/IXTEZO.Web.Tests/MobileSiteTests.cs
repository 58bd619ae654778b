// The mobile site through HTTP with a phone's User-Agent: channel homes and lists, column
// navigation, recommendations, search, product detail, comments, jobs, custom pages, and the
// member pages (register, log in and out, profile, applications, orders, password reset by mail).
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using IXTEZO.Entities;
using Xunit;
using static IXTEZO.Web.Tests.WebForms;

namespace IXTEZO.Web.Tests
{
    /// <summary>
    /// Shares the "site" collection fixture, so these tests never run in parallel with others that
    /// change global settings or the database.
    /// </summary>
    [Collection("site")]
    public class MobileSiteTests
    {
        /// <summary>
        /// Every client built here sends this iPhone User-Agent, so each request is served the
        /// mobile site.
        /// </summary>
        private const string Phone = "Mozilla/5.0 (iPhone; CPU iPhone OS 16_0 like Mac OS X) AppleWebKit/605.1.15 Mobile/15E148";
        private readonly SiteFixture site;

        public MobileSiteTests(SiteFixture site)
        {
            this.site = site;
            // xUnit builds a new instance for each test, so verify codes are switched off before
            // every test. That is why the forms below can send a fixed code such as "1".
            site.SetGlobal("EnableVerifyCode", "false");
        }

        private HttpClient Client()
        {
            CookieContainer cookies;
            return Client(out cookies);
        }

        private HttpClient Client(out CookieContainer cookies)
        {
            cookies = new CookieContainer();
            // Redirects are not followed, so tests can read the Location header of each step. Each
            // client gets its own cookie container, which keeps its session apart from other
            // clients.
            HttpClient client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, CookieContainer = cookies }) { BaseAddress = new Uri(site.BaseUrl), Timeout = TimeSpan.FromMinutes(3) };
            client.DefaultRequestHeaders.UserAgent.ParseAdd(Phone);
            return client;
        }

        private string Get(string url)
        {
            // A new client per call carries no cookies, so this always views the page as an
            // anonymous visitor.
            using (HttpClient client = Client()) return WebForms.Get(client, url);
        }

        private int Insert(string table, string sql)
        {
            site.Db.Excute(sql);
            // Returns the table's highest ID. That is the new row's ID only while no other insert
            // into the same table comes between the two statements.
            return site.Db.FromSql("SELECT max(ID) FROM " + table).ToScalar<int>();
        }

        private static string Unique()
        {
            // Eight hex characters from a new GUID, used to tell this test's rows and titles apart
            // from any others in the shared database.
            return Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        private static string Error(string html)
        {
            // Takes the text after `class="error">` up to the next tag, and returns an empty
            // string when the page has no such element.
            return Regex.Match(html, "class=\"error\">([^<]*)").Groups[1].Value;
        }

        /// <summary>Registers a member by phone and mail on the mobile site; the client stays signed in.</summary>
        private HttpResponseMessage Register(HttpClient client, string phone, string email)
        {
            // Posts the mobile registration form. The response is returned unfollowed, so callers
            // can check its redirect. The password "secret1" is the one the later login steps use.
            return PostFor(client, "/Mobile/User/Register.aspx", "txtPhone", phone, "txtEmail", email, "txtPwd", "secret1", "txtVai", "1", "Button1", "注册");
        }

        private static string Phone11()
        {
            // "139" followed by a number from 10000000 to 99999998 always makes 11 digits, for
            // example 13912345678.
            return "139" + new Random().Next(10000000, 99999999);
        }

        [Fact]
        public void ChannelHomesAndColumnListsRenderAndAnUnknownSidShowsTheErrorPage()
        {
            // The two arrays are parallel: the i-th home page must show the i-th title as its
            // heading.
            string[] homes = { "/Mobile/MNews/Index.aspx", "/Mobile/MProduct/Index.aspx", "/Mobile/MHelp/Index.aspx", "/Mobile/MDownload/Index.aspx", "/Mobile/MProject/Index.aspx", "/Mobile/MAgent/djindex.aspx" };
            string[] titles = { "资讯中心", "产品中心", "帮助中心", "下载中心", "方案中心", "招商加盟" };
            for (int i = 0; i < homes.Length; i++)
                Assert.Contains("<h1>" + titles[i] + "</h1>", Get(homes[i]));

            string u = Unique();
            // Each pair is a table stem and its list page. The stem builds both the tbXColumn
            // table name and the VW_XColumn view name.
            string[][] lists = { new[] { "News", "/Mobile/MArticle/list.aspx" }, new[] { "Product", "/Mobile/MProduct/List.aspx" }, new[] { "Help", "/Mobile/MHelp/list.aspx" },
                new[] { "Download", "/Mobile/MDownload/List.aspx" }, new[] { "Project", "/Mobile/MProject/List.aspx" }, new[] { "Agent", "/Mobile/MAgent/djlist.aspx" } };
            foreach (string[] list in lists)
            {
                int id = Insert("tb" + list[0] + "Column", "INSERT INTO tb" + list[0] + "Column (ParentID, Title, Enable) VALUES (1, 'm" + list[0] + u + "', 1)");
                // The list pages are addressed by the sid the view gives the column, so it is read
                // back rather than built.
                string sid = site.Db.FromSql("SELECT sid FROM VW_" + list[0] + "Column WHERE ID = " + id).ToScalar<string>();
                Assert.Contains("<h1>m" + list[0] + u + "</h1>", Get(list[1] + "?sid=" + sid));
                // A sid with no column gets the error text 分类不存在 instead of a list.
                Assert.Equal("分类不存在", Error(Get(list[1] + "?sid=999999")));
            }
        }

        [Fact]
        public void AColumnListRendersTheMobileTemplateOfItsCategory()
        {
            string u = Unique();
            // The folder name must match the part after "$$$" in the column's TempPath below. That
            // part is what picks this mobile list template.
            string folder = Path.Combine(site.SiteDir, "Template", "Mobile", "List", "Own" + u);
            Directory.CreateDirectory(folder);
            // `$!pagetitle` renders as the column title, so the page should read "own list own" +
            // u.
            File.WriteAllText(Path.Combine(folder, "index.html"), "<p>own list $!pagetitle</p>");
            int id = Insert("tbNewsColumn", "INSERT INTO tbNewsColumn (ParentID, Title, Enable, TempPath) VALUES (1, 'own" + u + "', 1, 'News01$$$Own" + u + "')");
            string sid = site.Db.FromSql("SELECT sid FROM VW_NewsColumn WHERE ID = " + id).ToScalar<string>();
            Assert.Contains("<p>own list own" + u + "</p>", Get("/Mobile/MArticle/list.aspx?sid=" + sid));
        }

        [Fact]
        public void ColumnNavigationIsTitledAfterItsSectionAndRecommendationsRender()
        {
            Assert.Contains("<h1>产品中心导航</h1>", Get("/Mobile/ListNav.aspx?type=product"));
            Assert.Contains("<h1>帮助中心导航</h1>", Get("/Mobile/ListNav.aspx"));
            // ShowTime is set a day back so the product already counts as shown when
            // recommendations are listed.
            site.Db.Excute("INSERT INTO tbProduct (ColumnID, Title, Enable, ShowTime) VALUES (1, 'commend', 1, datetime('now','localtime','-1 day'))");
            string commend = Get("/Mobile/MProduct/Commend.aspx");
            Assert.Contains("<h1>推荐产品</h1>", commend);
            var ids = Regex.Matches(commend, "<a href=\"/Mobile/MProduct/ProDetail.aspx\\?Id=(\\d+)\">").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
            Assert.NotEmpty(ids);
            // Every linked ID must belong to an enabled product. Because IN counts each row once,
            // a repeated link would also make the two counts differ.
            Assert.Equal(ids.Count, site.Db.FromSql("SELECT COUNT(*) FROM tbProduct WHERE Enable = 1 AND ID IN (" + string.Join(",", ids) + ")").ToScalar<int>());
        }

        [Fact]
        public void AColumnListShowsItsCategorysEnabledItemsAPageAtATimeAndColumnNavigationLinksIt()
        {
            string u = Unique();
            int a = Insert("tbNewsColumn", "INSERT INTO tbNewsColumn (ParentID, Title, Enable) VALUES (1, 'a" + u + "', 1)");
            // Column b is a child of column a, so the listing of a can be checked against items
            // that sit only in b.
            int b = Insert("tbNewsColumn", "INSERT INTO tbNewsColumn (ParentID, Title, Enable) VALUES (" + a + ", 'b" + u + "', 1)");
            // Ordered by InputTime, the enabled items are 1u (01-03), 2u (01-02) and 3u (01-01, in
            // b). The disabled "off" item has the newest time, so it would lead the list if it
            // were shown. Only 1u has a MobilePage, so only its link should point to a static
            // page.
            site.Db.Excute("INSERT INTO tbNews (ColumnID, Title, Enable, ShowTime, InputTime, MobilePage) VALUES (" + a + ", '1" + u + "', 1, '2026-01-01', '2026-01-03', '/Mobile/m" + u + ".html'), ("
                + a + ", '2" + u + "', 1, '2026-01-01', '2026-01-02', ''), (" + b + ", '3" + u + "', 1, '2026-01-01', '2026-01-01', ''), (" + a + ", 'off" + u + "', 0, '2026-01-01', '2026-01-04', '')");
            // With two items per page, the first page of column a holds 1u and 2u, and 3u moves to
            // page two.
            site.SetGlobal("NewsPageSizeDefault", "2");
            try
            {
                string nav = Get("/Mobile/ListNav.aspx?type=news");
                // `[^<]*` lets the link text carry a prefix before the column title, such as an
                // indent shown for child columns.
                Func<string, string> list = title => Get(WebUtility.HtmlDecode(Regex.Match(nav, "href=\"([^\"]*)\">[^<]*" + title + "</a>").Groups[1].Value));
                string first = list("a" + u);
                Assert.Contains("<a href=\"/Mobile/m" + u + ".html\">1" + u + "</a>", first);
                Assert.Contains(">2" + u + "</a>", first);
                Assert.DoesNotContain("3" + u, first);
                Assert.DoesNotContain("off" + u, first);
                // Following the 下一页 link shows 3u, so a parent column's list also includes its
                // child's items, after its own.
                Assert.Contains(">3" + u + "</a>", Get(WebUtility.HtmlDecode(Regex.Match(first, "href=\"([^\"]*)\">下一页").Groups[1].Value)));
                string sub = list("b" + u);
                Assert.Contains(">3" + u + "</a>", sub);
                // The child column's list holds only its own items, never its parent's.
                Assert.DoesNotContain("2" + u, sub);
            }
            finally
            {
                // This runs in finally, so the page size is reset even when an assertion above
                // throws.
                site.SetGlobal("NewsPageSizeDefault", null);
            }
        }

        [Fact]
        public void SearchFindsEnabledItemsOfAllKindsAndPages()
        {
            string u = Unique();
            site.Db.Excute("INSERT INTO tbProduct (ColumnID, Title, Enable, ShowTime) VALUES (1, '测试" + u + "', 1, datetime('now','localtime','-1 day')), (1, 'off" + u + "', 0, datetime('now','localtime','-1 day'))");
            string html = Get("/Mobile/MProduct/ProSearch.aspx?kwd=" + u);
            // The page title is the keyword followed by 搜索.
            Assert.Contains("<title>" + u + "搜索</title>", html);
            Assert.Contains("测试" + u, html);
            Assert.DoesNotContain("off" + u, html);

            // With five results per page, the six items below split into five on page one and one
            // on page two.
            site.SetGlobal("SearchingPageSizeDefault", "5");
            for (int i = 0; i < 6; i++)
                site.Db.Excute("INSERT INTO tbNews (ColumnID, Title, Enable, ShowTime) VALUES (1, 'pg" + u + "-" + i + "', 1, datetime('now','localtime','-1 day'))");
            // The next-page link uses a lower-cased path and an HTML-encoded `&amp;` before
            // page=2.
            Assert.Contains("href=\"/mobile/mproduct/ProSearch.aspx?kwd=pg" + u + "&amp;page=2\"", Get("/Mobile/MProduct/ProSearch.aspx?kwd=pg" + u));
            // Exactly one item on page two, which is 6 − 5.
            Assert.Single(Regex.Matches(Get("/Mobile/MProduct/ProSearch.aspx?kwd=pg" + u + "&page=2"), ">pg" + u + "-").Cast<Match>());
            site.SetGlobal("SearchingPageSizeDefault", null);
        }

        [Fact]
        public void ProductDetailShowsTheRequestedParagraphOfItsMobileContentAndAnEmptyItem()
        {
            // MContent has two paragraphs. The detail page shows one per page, chosen by CurrPage,
            // which defaults to 1.
            int id = Insert("tbProduct", "INSERT INTO tbProduct (ColumnID, Title, Enable, MContent) VALUES (1, 'detail', 1, '<p>first part</p><p>second part</p>')");
            string html = Get("/Mobile/MProduct/ProDetail.aspx?Id=" + id);
            Assert.Contains("<p>first part</p>", html);
            Assert.DoesNotContain("second part", html);
            Assert.Contains("第 1 / 2 页", html);
            Assert.Contains("<p>second part</p>", Get("/Mobile/MProduct/ProDetail.aspx?Id=" + id + "&CurrPage=2"));
            int empty = Insert("tbProduct", "INSERT INTO tbProduct (ColumnID, Title, Enable, MContent, Content) VALUES (1, 'empty', 1, '', '')");
            // With both MContent and Content empty, the counter still reads one page of one.
            Assert.Contains("第 1 / 1 页", Get("/Mobile/MProduct/ProDetail.aspx?Id=" + empty));
        }

        [Fact]
        public void CommentsOfAnItemListOnlyEnabledOnes()
        {
            string u = Unique();
            int id = Insert("tbProduct", "INSERT INTO tbProduct (ColumnID, Title, Enable) VALUES (1, 'commented " + u + "', 1)");
            // The three comments share the product's ID as SubjectID: one enabled with ColumnID 1,
            // one disabled, and one with ColumnID 2. With type=1, only the first should be listed.
            site.Db.Excute(string.Format("INSERT INTO tbComment (ColumnID, SubjectID, Content, Enable, UserName) VALUES (1, {0}, 'good {1}', 1, 'bob'), (1, {0}, 'hidden {1}', 0, 'eve'), (2, {0}, 'news {1}', 1, 'ann')", id, u));
            string html = Get("/Mobile/MArticles/Comment.aspx?OID=" + id + "&type=1");
            Assert.Contains("关于“commented " + u + "”的评论", html);
            Assert.Contains("good " + u, html);
            Assert.DoesNotContain("hidden " + u, html);
            Assert.DoesNotContain("news " + u, html);
            Assert.Contains("关于“commented " + u + "”的评论", Get("/Mobile/MArticles/Comment1.aspx?OID=" + id + "&type=1"));
            // An unknown OID still renders the comment page, with an empty subject title rather
            // than an error.
            Assert.Contains("关于“”的评论", Get("/Mobile/MArticles/Comment.aspx?OID=999999&type=1"));
            Assert.Contains("关于“”的评论", Get("/Mobile/MArticles/Comment1.aspx?OID=999999&type=1"));
        }

        [Fact]
        public void AJobAndItsCategoryShowAndAMissingJobShowsTheErrorPage()
        {
            string u = Unique();
            int column = Insert("tbJobColumn", "INSERT INTO tbJobColumn (Title, Enable) VALUES ('jobs " + u + "', 1)");
            int job = Insert("tbJob", "INSERT INTO tbJob (ColumnID, Title, Salary) VALUES (" + column + ", 'engineer " + u + "', '10k')");
            // `d` addresses a job by ID. `oid` (below) addresses a job category.
            string html = Get("/Mobile/job/Index.aspx?d=" + job);
            Assert.Contains("<h2>engineer " + u + "</h2>", html);
            Assert.Equal("文章不存在", Error(Get("/Mobile/job/Index.aspx?d=999999")));
            Assert.Equal("分类不存在", Error(Get("/Mobile/job/Index.aspx?oid=999999")));
        }

        [Fact]
        public void ACustomMobilePageIsServedThroughItsRewriteEntry()
        {
            string u = Unique();
            // The folder name is the othertemp value from the rewrite entry below with "01"
            // appended.
            string folder = Path.Combine(site.SiteDir, "Template", "Mobile", "Other", "MAbout" + u + "01");
            Directory.CreateDirectory(folder);
            // The template prints the page title and othertemp, then one link for each entry of
            // `$dic`.
            File.WriteAllText(Path.Combine(folder, "index.html"), "<title>$!pagetitle</title><p>mobile page $!othertemp</p>#foreach($l in $dic)<a href=\"$l.Value\">$l.Key</a>#end");
            // Replaces Rewrites.config with a single entry. Its location holds "name||url" pairs
            // separated by "$$", and the 关于 pair is expected back as a link in the page.
            File.WriteAllText(Path.Combine(site.SiteDir, "Config", "Rewrites.config"),
                "<rewrites><rewrite url=\"/mabout-p" + u + ".html\" title=\"title " + u + "\"><mc url=\"/Mobile/OtherPage/Page01.aspx\" othertemp=\"MAbout" + u + "\" tempindex=\"1\" location=\"首页||/$$关于||/about.html$$\" /></rewrite></rewrites>");
            string html = Get("/mabout-p" + u + ".html"); // "-<digits>.html" would be read as a page number
            Assert.Contains("<title>title " + u + "</title>", html);
            Assert.Contains("mobile page MAbout" + u, html);
            Assert.Contains("/about.html\">关于</a>", html);
        }

        [Fact]
        public void RegisterByPhoneAloneOrWithMailThenLogsInAndLogsOut()
        {
            string phone = Phone11(), mail = "m" + phone + "@example.com";
            using (HttpClient alone = Client())
            {
                // "138" plus the last eight digits of the phone gives a different number, so the
                // full registration later is not refused as a duplicate. A successful registration
                // redirects to the member home.
                Assert.Equal("/Mobile/User/Index.aspx", Register(alone, "138" + phone.Substring(3), "").Headers.Location.OriginalString);
                Assert.Contains("会员中心", WebForms.Get(alone, "/Mobile/User/Index.aspx"));
            }
            // by mail alone, while members without a phone exist
            site.Db.Excute("INSERT INTO tbUser (UserName, MPhone) VALUES ('nophone" + phone + "', '')");
            using (HttpClient alone = Client())
            {
                Assert.Equal("/Mobile/User/Index.aspx", Register(alone, "", "e" + mail).Headers.Location.OriginalString);
                Assert.Contains("会员中心", WebForms.Get(alone, "/Mobile/User/Index.aspx"));
            }
            using (HttpClient client = Client())
            {
                Assert.Equal("/Mobile/User/Index.aspx", Register(client, phone, mail).Headers.Location.OriginalString);
                // A member who registers with a phone gets the phone number as user name.
                tbUser user = site.Db.From<tbUser>().Where(tbUser._.UserName == phone).ToFirst();
                Assert.Equal(new object[] { mail, 3 }, new object[] { user.UserEmail, user.UserGroupID });
                Assert.Contains("会员中心", WebForms.Get(client, "/Mobile/User/Index.aspx"));
                // A second registration with the same phone and mail is not redirected. The error
                // is read from the response body.
                Assert.Equal("此手机号码或者邮箱已经注册过了", Error(Text(Register(client, phone, mail))));

                Assert.Contains("正在注销中", WebForms.Get(client, "/Mobile/User/Index.aspx?action=logout"));
                // After logout, the member home redirects to the lower-cased login path.
                Assert.Equal("/mobile/user/login.aspx", client.GetAsync("/Mobile/User/Index.aspx").Result.Headers.Location.OriginalString);
                Assert.Equal("用户名或密码错误，请核对后重试。", Error(Post(client, "/Mobile/User/Login.aspx", "txtUserName", phone, "txtPassword", "wrong", "btnLogin", "登录")));
                // `refurl` sends a successful login on to the profile page, also given as a
                // lower-cased path.
                var login = PostFor(client, "/Mobile/User/Login.aspx?refurl=/Mobile/User/UserInfo.aspx", "txtUserName", phone, "txtPassword", "secret1", "btnLogin", "登录");
                Assert.Equal("/mobile/user/userinfo.aspx", login.Headers.Location.OriginalString);
            }
        }

        [Fact]
        public void MemberPagesShowProfileApplicationAndOrdersOfTheSignedInMember()
        {
            string phone = Phone11(), mail = "m" + phone + "@example.com";
            using (HttpClient client = Client())
            {
                // Member pages redirect an anonymous client to login.
                Assert.Equal("/mobile/user/login.aspx", client.GetAsync("/Mobile/User/MyFaq.aspx").Result.Headers.Location.OriginalString);
                Register(client, phone, mail);
                Assert.Contains(mail, WebForms.Get(client, "/Mobile/User/UserInfo.aspx"));
                Assert.Contains("您还没有提交加盟申请", WebForms.Get(client, "/Mobile/User/MyFaq.aspx"));
                // The application is linked to the member only through its Email, which matches
                // the registered mail.
                site.Db.Excute("INSERT INTO tbAgentApply (Email, Enable, ShortDesc, InputTime) VALUES ('" + mail + "', 1, 'join " + phone + "', datetime('now','localtime'))");
                Assert.Contains("join " + phone, WebForms.Get(client, "/Mobile/User/MyFaq.aspx"));
                // Both orders match the member's phone. The one with Enable = 0 must not be
                // listed.
                site.Db.Excute("INSERT INTO tbOrder (OrderNo, Enable, MPhone, UserRemark, AdminRemark) VALUES ('I" + phone + "', 1, '" + phone + "', 'note " + phone + "', 'reply " + phone + "'), ('J" + phone + "', 0, '" + phone + "', 'off " + phone + "', '')");
                string orders = WebForms.Get(client, "/Mobile/User/Order.aspx");
                Assert.Contains("reply " + phone, orders);
                Assert.DoesNotContain("off " + phone, orders);
            }
            // A member registered on the desktop site has no phone: another customer's order without one is not his.
            site.Db.Excute("INSERT INTO tbOrder (OrderNo, Enable, MPhone, Email, AdminRemark) VALUES ('K" + phone + "', 1, '', 'k" + phone + "@example.com', 'nophone " + phone + "')");
            using (HttpClient desktop = Client())
            {
                // Registers through the desktop form with no phone. The same client's cookies then
                // carry that member to the mobile order page.
                Send(desktop, "/user/RegisterPost.aspx", new System.Collections.Generic.Dictionary<string, string> { { "txtUsername", "d" + phone }, { "txtPin", "secret1" }, { "txtConfirmPin", "secret1" },
                    { "txtEmail", "d" + mail }, { "stfgroup", "3" }, { "txtChnName", "N" + phone } });
                Assert.DoesNotContain("nophone " + phone, WebForms.Get(desktop, "/Mobile/User/Order.aspx"));
            }
        }

        [Fact]
        public void PasswordResetMailsALinkThatShowsTheUserName()
        {
            string phone = Phone11(), mail = "m" + phone + "@example.com";
            using (var sink = new SmtpSink())
            using (HttpClient client = Client())
            {
                // Points outgoing mail at the local sink's port, so the reset mail can be read
                // back.
                site.SetGlobal("SMTP.Port", sink.Port.ToString());
                Register(client, phone, mail);
                // Logs out first, so the reset form is used as a signed-out visitor.
                WebForms.Get(client, "/Mobile/User/Index.aspx?action=logout");
                // An empty code is refused before the address is checked. StartsWith allows the
                // message to continue past the checked text.
                Assert.StartsWith("请输入验证码", Error(Post(client, "/Mobile/User/GetPassword.aspx", "txtEmail", "x" + mail, "txtCode", "", "btnPost", "提交")));
                Assert.StartsWith("抱歉，您的邮箱尚未在我们网站注册过", Error(Post(client, "/Mobile/User/GetPassword.aspx", "txtEmail", "x" + mail, "txtCode", "1", "btnPost", "提交")));
                Assert.Equal("系统已经发送一封密码修改确认函到您的电子邮箱！", Error(Post(client, "/Mobile/User/GetPassword.aspx", "txtEmail", mail, "txtCode", "1", "btnPost", "提交")));
                string text = sink.WaitFor(mail).Text;
                // Everything after the first blank line (the headers) is joined. Characters
                // outside the Base64 alphabet, such as line breaks, are stripped, and the rest is
                // decoded as UTF-8.
                string body = Encoding.UTF8.GetString(Convert.FromBase64String(Regex.Replace(string.Join("", Regex.Split(text, "\r?\n\r?\n").Skip(1)), "[^A-Za-z0-9+/=]", "")));
                // The code runs up to the first quote, `<` or whitespace in the body.
                string link = Regex.Match(body, "/Mobile/User/GetPassword-email-changepws.aspx\\?code=[^\"<\\s]+").Value;
                // The reset page pre-fills the user name, which for this member is the phone
                // number.
                Assert.Contains("value=\"" + phone + "\"", WebForms.Get(client, link));
            }
        }
        private static string[] PostBackTargets(string html)
        {
            // WebForms pages write the quotes inside `__doPostBack` calls as `&#39;`. This returns
            // each call's target control, in page order.
            return Regex.Matches(html, "__doPostBack\\(&#39;([^&]*)&#39;").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
        }

        [Fact]
        public void TheAddressBookAddsEditsAndDeletesTheMembersOwnAddresses()
        {
            string phone = Phone11();
            using (HttpClient client = Client())
            {
                Assert.Contains("您尚未登录", Get("/Mobile/Paycenter/MyAddress.aspx"));
                Register(client, phone, "m" + phone + "@example.com");
                int userId = site.Db.From<tbUser>().Where(tbUser._.UserName == phone).ToFirst().ID;
                // `regionAddr$parent` and `regionAddr$child` are the posted names of the province
                // and city pickers.
                string[] form = { "txtAddrName", "张三", "regionAddr$parent", "广东", "regionAddr$child", "深圳", "txtAddrAddr", "路1号", "txtAddrMobile", phone, "btnSubmit", "保存" };
                Assert.Contains("新增收货地址成功", Post(client, "/Mobile/Paycenter/MyAddress.aspx", form));
                tbUserAddress added = site.Db.From<tbUserAddress>().Where(tbUserAddress._.UserID == userId).ToFirst();
                Assert.Equal(new object[] { "张三", "广东", "深圳" }, new object[] { added.ChnName, added.Province, added.City });
                Assert.Contains("张三", WebForms.Get(client, "/Mobile/Paycenter/Layer/User_MyAddress.aspx"));

                string list = WebForms.Get(client, "/Mobile/Paycenter/MyAddress.aspx");
                // PostPage posts the page's own form back with the given fields. Here the first
                // postback target opens the edit form.
                string edit = Text(PostPage(client, "/Mobile/Paycenter/MyAddress.aspx", list, "__EVENTTARGET", PostBackTargets(list)[0]));
                Assert.Contains("修改收货人地址", edit);
                Assert.Contains("修改收货地址成功", Text(PostPage(client, "/Mobile/Paycenter/MyAddress.aspx", edit, "txtAddrName", "李四", "regionAddr$parent", "广东", "regionAddr$child", "深圳", "txtAddrAddr", "路2号", "txtAddrMobile", phone, "btnSubmit", "修改")));
                tbUserAddress edited = site.Db.From<tbUserAddress>().Where(tbUserAddress._.UserID == userId).ToFirst();
                // The edit keeps the address's ID, so the row is updated in place rather than
                // replaced.
                Assert.Equal(new object[] { added.ID, "李四", 50 }, new object[] { edited.ID, edited.ChnName, edited.OrderID });

                list = WebForms.Get(client, "/Mobile/Paycenter/MyAddress.aspx");
                // The second postback target on the list deletes the only address.
                string deleted = Text(PostPage(client, "/Mobile/Paycenter/MyAddress.aspx", list, "__EVENTTARGET", PostBackTargets(list)[1]));
                Assert.Contains("删除收货人成功", deleted);
                Assert.DoesNotContain("class=\"addr\"", deleted);
                Assert.False(site.Db.Exists<tbUserAddress>(tbUserAddress._.UserID == userId));

                // With capacity 1, the first post fills the book and the second is refused, so
                // exactly one address remains.
                site.SetGlobal("MyAddressCapacity", "1");
                Post(client, "/Mobile/Paycenter/MyAddress.aspx", form);
                Assert.Contains("收货人地址容量已满", Post(client, "/Mobile/Paycenter/MyAddress.aspx", form));
                site.SetGlobal("MyAddressCapacity", null);
                Assert.Equal(1, site.Db.Count<tbUserAddress>(tbUserAddress._.UserID == userId));
            }
        }

        [Fact]
        public void TheOrderListShowsTheMembersOwnOrdersByNumber()
        {
            string phone = Phone11();
            using (HttpClient client = Client())
            {
                Register(client, phone, "m" + phone + "@example.com");
                Assert.Contains("暂无订单", WebForms.Get(client, "/Mobile/Paycenter/Orderlist.aspx"));
                // Orders are tied to members by UserName: P belongs to this member, while Q
                // belongs to another user.
                site.Db.Excute("INSERT INTO tbOrder (OrderNo, UserName, Enable, InputTime, OrderAccount, ActOrderAccount) VALUES ('P" + phone + "', '" + phone + "', 1, datetime('now','localtime'), 12.5, 12.5), ('Q" + phone + "', 'someone', 1, datetime('now','localtime'), 1, 1)");
                string html = WebForms.Get(client, "/Mobile/Paycenter/Orderlist.aspx");
                Assert.Contains("P" + phone, html);
                Assert.DoesNotContain("Q" + phone, html);
                // `no=P1` matches none of the member's orders, while a malformed number like
                // "bad-no" gets an error instead.
                Assert.Contains("暂无订单", WebForms.Get(client, "/Mobile/Paycenter/Orderlist.aspx?no=P1"));
                Assert.Contains("订单号错误", WebForms.Get(client, "/Mobile/Paycenter/Orderlist.aspx?no=bad-no"));
                Assert.Contains("订单 P" + phone, WebForms.Get(client, "/Mobile/Paycenter/EndingConfirm-ok.aspx?no=P" + phone));
            }
        }
        private static string Location(HttpResponseMessage answer)
        {
            // Returns null when the answer has no Location, so Assert.Equal reports the mismatch
            // instead of throwing.
            return answer.Headers.Location == null ? null : answer.Headers.Location.OriginalString;
        }

        [Fact]
        public void CheckoutWalksCartAddressMethodsAndConfirmThenTheOrderIsShownCancelledReAddedAndConfirmedReceived()
        {
            string phone = Phone11(), u = Unique();
            int product = Insert("tbProduct", "INSERT INTO tbProduct (ColumnID, Title, Enable, Price, UserPrice) VALUES (1, 'buy " + u + "', 1, 25, 20)");
            // Only cash on delivery: with Alipay, WeChat Pay or JD Pay on, the address step goes elsewhere.
            System.Data.DataTable methods = site.Db.FromSql("SELECT ID, Enable FROM tbPayMethod").ToDataTable();
            site.Db.Excute("UPDATE tbPayMethod SET Enable = CASE WHEN Flag = 'cod' THEN 1 ELSE 0 END");
            try
            {
                CookieContainer cookies;
                using (HttpClient client = Client(out cookies))
                {
                    Assert.Contains("您的购物车里没有任何商品", WebForms.Get(client, "/Mobile/Paycenter/cart.aspx"));
                    Register(client, phone, "m" + phone + "@example.com");
                    // The cookie value is URL-encoded (":" as %3a). The 2 after the product ID
                    // matches the quantity asserted on the order line below.
                    cookies.Add(new Uri(site.BaseUrl), new Cookie("Cart", product + "%3a2%3a%3a", "/"));
                    Assert.Contains("buy " + u, WebForms.Get(client, "/Mobile/Paycenter/cart.aspx"));
                    Assert.Equal("/Mobile/Paycenter/address.aspx", Location(PostFor(client, "/Mobile/Paycenter/cart.aspx", "btnNext", "去结算")));
                    Assert.Equal("/Mobile/Paycenter/OrderConfirm.aspx", Location(PostFor(client, "/Mobile/Paycenter/Address.aspx", "txtAddrName", "王五", "regionAddr$parent", "广东", "regionAddr$child", "深圳",
                        "txtAddrAddr", "路3号", "txtAddrMobile", phone, "txtEmail", "m" + phone + "@example.com", "txtRef", "ref", "chkAddNewAddr", "on", "btnNext", "下一步")));
                    // Opening the confirm page before any methods are chosen redirects to the
                    // method page.
                    Assert.Equal("/mobile/paycenter/Paymethod.aspx", Location(client.GetAsync("/Mobile/Paycenter/OrderConfirm.aspx").Result));
                    string paymethod = WebForms.Get(client, "/Mobile/Paycenter/Paymethod.aspx");
                    Assert.Contains("收货人：王五", paymethod);
                    // 40.00 is two items at the UserPrice of 20, not at the Price of 25.
                    Assert.Contains("应付：40.00 元", paymethod);
                    Assert.Matches("<title>\\s*支付&amp;配送 - ", paymethod);
                    Assert.Equal("/Mobile/Paycenter/OrderConfirm.aspx", Location(PostFor(client, "/Mobile/Paycenter/Paymethod.aspx", "hdnDeliveryID", "1", "hdnPaymentID", "4", "btnNext", "下一步")));
                    // Once delivery 1 and payment 4 are chosen, the total comes to 50.00, which is
                    // 10 more than the goods total of 40.
                    Assert.Contains("应付总额：<b>50.00</b>", WebForms.Get(client, "/Mobile/Paycenter/OrderConfirm.aspx"));
                    string pay = Location(PostFor(client, "/Mobile/Paycenter/OrderConfirm.aspx", "btnNext", "提交订单"));
                    // The redirect carries the new order number, "P" followed by digits. The group
                    // is empty if the redirect has another shape.
                    string no = Regex.Match(pay, "^/Mobile/Paycenter/PaymentNotify.aspx\\?no=(P\\d+)$").Groups[1].Value;
                    Assert.NotEqual("", no);

                    tbOrder order = site.Db.From<tbOrder>().Where(tbOrder._.OrderNo == no).ToFirst();
                    // Comparing arrays checks every field in one assertion and shows all of them
                    // when it fails.
                    Assert.Equal(new object[] { phone, 50m, 40m, "王五", 4, 1, 2, 1 }, new object[] { order.UserName, order.OrderAccount, order.GoodsAccount, order.ChnName, order.PayMethod, order.OrderState, order.PayState, order.DeliveryState });
                    tbOrderDetail detail = site.Db.From<tbOrderDetail>().Where(tbOrderDetail._.OrderID == no).ToFirst();
                    Assert.Equal(new object[] { product, 2, 40m }, new object[] { detail.ProductID, detail.Num, detail.PriceSum });
                    Assert.True(site.Db.Exists<tbUserAddress>(tbUserAddress._.ChnName == "王五" & tbUserAddress._.MPhone == phone));

                    Assert.Contains(no, WebForms.Get(client, "/Mobile/Paycenter/Orderlist.aspx"));
                    string page = WebForms.Get(client, "/Mobile/Paycenter/OrderDetail.aspx?no=" + no);
                    Assert.Contains("收货人：王五 广东 深圳 路3号", page);
                    Assert.Contains("spOrderAmount\">50.00", page);
                    Assert.Contains("PaymentNotify.aspx?no=" + no + "&amp;pay=1", page);
                    // Empties the cart first, so the cart page afterwards proves the re-add alone.
                    cookies.Add(new Uri(site.BaseUrl), new Cookie("Cart", "", "/"));
                    Assert.Equal("/mobile/paycenter/cart.aspx", Location(PostPage(client, "/Mobile/Paycenter/OrderDetail.aspx?no=" + no, page, "btnAddToCart", "再次购买")));
                    Assert.Contains("buy " + u, WebForms.Get(client, "/Mobile/Paycenter/cart.aspx"));
                    // Posts the same detail page back with the cancel button, after which the
                    // stored OrderState is 6.
                    Assert.Contains("已取消", Text(PostPage(client, "/Mobile/Paycenter/OrderDetail.aspx?no=" + no, page, "btnCancelOrder", "取消订单")));
                    Assert.Equal(6, site.Db.From<tbOrder>().Where(tbOrder._.OrderNo == no).ToFirst().OrderState);

                    Assert.Contains("value='1'", WebForms.Get(client, "/Mobile/Paycenter/EndingConfirm.aspx?no=" + no));
                    Assert.Equal("/Mobile/Paycenter/EndingConfirm-ok.aspx?no=" + no, Location(PostFor(client, "/Mobile/Paycenter/EndingConfirm.aspx?no=" + no, "endingcolumn", "1", "txtEndingRemark", "fine", "btnEnd", "确认收货")));
                    order = site.Db.From<tbOrder>().Where(tbOrder._.OrderNo == no).ToFirst();
                    Assert.Equal(new object[] { 5, 1, "fine" }, new object[] { order.DeliveryState, order.EndingColumn, order.EndingRemark });
                    // A second confirmation of the same order is refused.
                    Assert.Equal("该订单已确认过收货。", Error(WebForms.Get(client, "/Mobile/Paycenter/EndingConfirm.aspx?no=" + no)));
                    Assert.Equal("订单不存在。", Error(WebForms.Get(client, "/Mobile/Paycenter/OrderDetail.aspx?no=P1")));
                }
            }
            finally
            {
                // Writes back each saved Enable: 1 where the saved value equals boolean true, and
                // 0 otherwise.
                foreach (System.Data.DataRow method in methods.Rows)
                    site.Db.Excute("UPDATE tbPayMethod SET Enable = " + (true.Equals(method["Enable"]) ? 1 : 0) + " WHERE ID = " + method["ID"]);
            }
        }
    }
}
