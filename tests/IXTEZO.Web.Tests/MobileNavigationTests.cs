// The mobile site by clicks alone: from /Mobile/index.aspx with a phone's User-Agent, following
// the links the templates and markup give, to a product saved in the back end.
using System;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;
using static IXTEZO.Web.Tests.WebForms;

namespace IXTEZO.Web.Tests
{
    /// <summary>
    /// Belongs to the "site" collection, so xUnit runs it one at a time with the other classes in
    /// that collection and they all share one SiteFixture.
    /// </summary>
    [Collection("site")]
    public class MobileNavigationTests
    {
        private readonly SiteFixture site;

        public MobileNavigationTests(SiteFixture site)
        {
            this.site = site;
        }

        /// <summary>The address of the page's link named text.</summary>
        private static string Link(string html, string text)
        {
            // The href group stops at the first quote, and `[^>]*` lets other attributes follow
            // it. The link text is escaped so it is matched literally. It must fill the whole
            // anchor, so a link whose text is wrapped in another tag is not found, and the first
            // matching link wins.
            Match m = Regex.Match(html, "href=\"([^\"]*)\"[^>]*>" + Regex.Escape(text) + "</a>");
            Assert.True(m.Success, "no link " + text);
            // Decodes entities so that an `&amp;` in a query string becomes a plain `&` in the URL
            // the client requests.
            return WebUtility.HtmlDecode(m.Groups[1].Value);
        }

        [Fact]
        public void FromTheMobileHomeClicksReachSectionsSearchAProductsBodyItsCommentsMemberPagesAndTheCart()
        {
            // Eight hex characters from a fresh GUID make the title, body and file name unique, so
            // the search below finds only this run's product.
            string u = Guid.NewGuid().ToString("N").Substring(0, 8);
            using (HttpClient admin = site.Admin())
                Post(admin, "/Manager/products_edit.aspx", "txtTitle", "手机" + u, "ddlColumnsSource", "1", "hdnSelectedColumn", "1", "hdContent", "<p>正文" + u + "</p>",
                    "hdAllTitle", "", "hdAllContent", "", "txtFileName", "m" + u, "enable", "rdoEnableYes", "ddlRanking", "50", "btnSave", "保存");
            using (HttpClient phone = site.Client())
            {
                // The iPhone User-Agent is what makes the site answer with its mobile pages
                // instead of the desktop ones.
                phone.DefaultRequestHeaders.UserAgent.ParseAdd("Mozilla/5.0 (iPhone; CPU iPhone OS 16_0 like Mac OS X) Mobile/15E148");
                string home = Get(phone, "/Mobile/index.aspx");
                string section = Get(phone, Link(home, "产品中心"));
                Assert.Contains("<h1>根目录</h1>", Get(phone, Link(section, "产品中心列表")));
                // Takes the search address from the home page's GET form rather than assuming it.
                // If that markup changes, the group is empty and the query goes to "?kwd=..." on
                // the base address.
                string search = Regex.Match(home, "<form action=\"([^\"]*)\" method=\"get\"><input type=\"text\" name=\"kwd\"").Groups[1].Value;
                string detail = Get(phone, Link(Get(phone, search + "?kwd=" + u), "手机" + u));
                Assert.Contains("<p>正文" + u + "</p>", detail);
                // The product's own mobile page, written from the mobile detail template, shows the body while MContent is empty.
                string page = Get(phone, site.Db.FromSql("SELECT MobilePage FROM tbProduct WHERE Title = '手机" + u + "'").ToScalar<string>());
                Assert.Contains("<p>正文" + u + "</p>", page);
                // The saved mobile page must also carry the add-to-cart handler, not just the body
                // text.
                Assert.Contains("onclick=\"return addToCart(", page);
                Assert.Contains("关于“手机" + u + "”的评论", Get(phone, Link(detail, "评论")));
                Assert.Contains("您的购物车里没有任何商品", Get(phone, Link(detail, "加入购物车")));
                Assert.Contains("txtUserName", Get(phone, Link(home, "登录")));
                Assert.Contains("txtPhone", Get(phone, Link(home, "注册")));
                Assert.Contains("<h1>企业招聘</h1>", Get(phone, Link(home, "企业招聘")));
            }
        }
    }
}
