// The public site by links alone: from the home page to each section, a list, an item saved in the
// back end and its jobs, search, the guestbook, the franchise application, the member pages and the cart.
using System;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;
using static IXTEZO.Web.Tests.WebForms;

namespace IXTEZO.Web.Tests
{
    /// <summary>
    /// Shares the "site" collection's SiteFixture with FilesAdminTests, so its SetGlobal change
    /// must be undone before the next test runs.
    /// </summary>
    [Collection("site")]
    public class FrontNavigationTests
    {
        private readonly SiteFixture site;

        public FrontNavigationTests(SiteFixture site)
        {
            this.site = site;
        }

        /// <summary>Opens the page's link whose text holds the text; the answer (after redirects) must be 200.</summary>
        private static string Click(HttpClient client, string page, string text)
        {
            // href must be the anchor's first attribute, and the tempered part ((?!</a>).)*? lets
            // the text match only inside that one link. Since . skips line breaks, the tag and the
            // text must sit on one line. Regex.Escape keeps the text literal.
            Match link = Regex.Match(page, "<a href=\"([^\"]*)\"[^>]*>((?!</a>).)*?" + Regex.Escape(text));
            Assert.True(link.Success, "no link " + text);
            // The href is used as written, so a relative one resolves against the client's
            // BaseAddress.
            var answer = client.GetAsync(link.Groups[1].Value).Result;
            Assert.Equal(HttpStatusCode.OK, answer.StatusCode);
            return Text(answer);
        }

        [Fact]
        public void AVisitorReachesEachJobFromTheHomePageByLinksAndTheProductPagePutsItInTheCart()
        {
            // A suffix such as "nav1a2b3c4d" keeps the news title (ending n) and product title
            // (ending p) unique between runs on one database, so list links and search hit only
            // these items.
            string u = "nav" + Guid.NewGuid().ToString("N").Substring(0, 8);
            using (var admin = site.Admin())
            {
                // The news item is saved enabled through the back-end editor, with u in its body
                // so the item page can be recognised.
                Post(admin, "/Manager/news_edit.aspx", "txtTitle", u + "n", "ddlColumnsSource", "1", "hdnewsdiretorie", "News01", "content_txtContent", "<p>Body " + u + "</p>",
                    "txtFileName", u + "n", "dropKeywordRepeat", "1", "dropKeywordMax", "1", "txtHits", "0", "ddlRanking", "50", "ddlStar", "0", "rdoEnable", "rdoEnableYes",
                    "txtShowTime", "2026-01-01 00:00:00", "txtInputTime", "2026-01-01 00:00:00", "btnSave", "保存");
                Post(admin, "/Manager/products_edit.aspx", "txtTitle", u + "p", "ddlColumnsSource", "1", "hdnSelectedColumn", "1", "OtherField_Price", "10",
                    "hdContent", "<p>Spec " + u + "</p>", "hdAllTitle", "", "hdAllContent", "", "txtFileName", u + "p", "enable", "rdoEnableYes", "ddlRanking", "50", "btnSave", "保存");
            }
            // The comment is tied to the new item by selecting its ID inside the INSERT. ColumnID
            // 2 is the column whose comments the comment page lists for news, as FrontServiceTests
            // also shows.
            site.Db.Excute("INSERT INTO tbComment (ColumnID, Content, Enable, SubjectID, UserName) SELECT 2, 'said " + u + "', 1, ID, 'bob' FROM tbNews WHERE Title = '" + u + "n'");
            // Comments are switched on only for this test; the finally block clears the setting
            // again for the rest of the collection.
            site.SetGlobal("Commentabled", "true");
            var jar = new CookieContainer();
            try
            {
                // The visitor client keeps its cookies in jar, so the test can later add the Cart
                // cookie that a browser script would write.
                using (var client = new HttpClient(new HttpClientHandler { CookieContainer = jar }) { BaseAddress = new Uri(site.BaseUrl), Timeout = TimeSpan.FromMinutes(3) })
                {
                    string home = Get(client, "/");
                    // Each of these home page links must answer 200.
                    foreach (string job in new[] { "帮助中心", "招商加盟", "下载中心", "方案中心", "企业招聘", "在线留言", "加盟申请", "会员登录", "会员注册", "会员中心" })
                        Click(client, home, job);
                    // Home, then the news section, then its full list, then the new item, each
                    // reached by link text alone.
                    string item = Click(client, Click(client, Click(client, home, "资讯中心"), "全部列表"), u + "n");
                    Assert.Contains("<p>Body " + u + "</p>", item);
                    Assert.Contains("said " + u, Click(client, item, "查看评论"));
                    Assert.Contains(u + "n", Click(client, item, "推荐给好友"));
                    Click(client, item, "加入收藏");

                    // The home page's search form does a GET with kwd, so the search URL is built
                    // directly in the same shape.
                    Assert.Contains("<form action=\"/Search/Index.aspx\" method=\"get\"><input type=\"text\" name=\"kwd\" />", home);
                    string product = Click(client, Get(client, "/Search/Index.aspx?kwd=" + u + "p"), u + "p");
                    Assert.Contains("<p>Spec " + u + "</p>", product);
                    // 加入购物车 runs /js/cart.js: the cookie Cart it writes (encodeURIComponent of "id:1::") is read by the cart.
                    Match add = Regex.Match(product, "<a href=\"javascript:;\" onclick=\"return addToCart\\((\\d+), '([^']+)'\\)\">加入购物车</a>");
                    Assert.Contains("<script src=\"/js/cart.js\"></script>", product);
                    Assert.Equal("/Paycenter/cart.aspx", add.Groups[2].Value);
                    // The cookie is set for path "/" on the site; for product ID 42 its value is
                    // "42%3A1%3A%3A". The cart linked from the home page must then list the
                    // product.
                    jar.Add(new Uri(site.BaseUrl), new Cookie("Cart", Uri.EscapeDataString(add.Groups[1].Value + ":1::"), "/"));
                    Assert.Contains(u + "p", Click(client, home, "购物车"));
                }
            }
            finally
            {
                site.SetGlobal("Commentabled", null);
            }
        }
    }
}
