// The back end's menu: every link of home.aspx opens, and the menu and the pages it
// opens lead to every back-end screen; an administrator sees only the menu he is given.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using IXTEZO.Entities;
using Xunit;
using static IXTEZO.Web.Tests.WebForms;

namespace IXTEZO.Web.Tests
{
    [Collection("site")]
    public class AdminMenuTests
    {
        private readonly SiteFixture site;

        public AdminMenuTests(SiteFixture site)
        {
            this.site = site;
        }

        private static List<string> MenuLinks(string home)
        {
            return Regex.Matches(home, "<a href=\"([^\"]*)\" target=\"main\">").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
        }

        /// <summary>Opens a back-end link (relative to /Manager/) following redirects; the last answer and its path.</summary>
        private static HttpResponseMessage Open(HttpClient client, string link, out string path)
        {
            // A link that starts with "/" is kept as a site-root path, such as "/iindex.aspx"; any
            // other link is taken as relative to /Manager/, so "news.aspx" becomes
            // "/Manager/news.aspx".
            path = link.StartsWith("/") ? link : "/Manager/" + link;
            HttpResponseMessage answer = client.GetAsync(path).Result;
            // Redirects are followed by hand, at most three times. Each Location is resolved
            // against the current path, so relative targets work. path ends as the last path asked
            // for, which lets callers check whether the chain ended on error_cs.aspx. After three
            // redirects the last answer is returned as it is, even if it is still a redirect.
            for (int i = 0; i < 3 && answer.Headers.Location != null; i++)
                answer = client.GetAsync(path = new Uri(new Uri(client.BaseAddress, path), answer.Headers.Location).PathAndQuery).Result;
            return answer;
        }

        [Fact]
        public void EveryMenuLinkOpensAndTheMenuLeadsToEveryScreen()
        {
            // Adds one help row and one import row so that the help and import lists have entries.
            // The links found in those lists are searched for below.
            site.Db.Excute("INSERT INTO tbHelp (ColumnID, Title, Enable) VALUES (1, '菜单帮助', 1)");
            site.Db.Excute("INSERT INTO tbImports (Title, TbName, Josn) VALUES ('菜单导入', 'tbNews', '{\"Title\":\"标题\"}')");
            var client = site.Admin();
            // The menu keeps the order of the page and keeps any duplicates. Only links with
            // target "main" are counted.
            List<string> menu = MenuLinks(Get(client, "/Manager/home.aspx"));
            var inPages = new List<string>();
            foreach (string link in menu)
            {
                string path;
                var answer = Open(client, link, out path);
                // A link counts as opened only if the final answer is 200 and did not end on the
                // error page. The message names the link and where it ended, so a failing entry
                // can be found.
                Assert.True(answer.StatusCode == HttpStatusCode.OK && !path.Contains("error_cs.aspx"), link + " -> " + path + " " + answer.StatusCode);
                // Collects bare links of the form name.aspx with an optional query (no slashes)
                // from each opened page. HtmlDecode turns &amp; into &, so the queries compare as
                // plain text with the prefixes below.
                inPages.AddRange(Regex.Matches(Text(answer), "<a href=\"([\\w.]+\\.aspx(\\?[^\"]*)?)\"").Cast<Match>().Select(m => WebUtility.HtmlDecode(m.Groups[1].Value)));
            }
            // Each screen must be in the menu exactly as written, with its query. For example,
            // payment_method_edit.aspx?action=cod does not match payment_method_edit.aspx alone.
            string[] screens = { "OneKeyHTML.aspx", "helps_edit.aspx", "sitepage.aspx",
                "news_columns.aspx", "product_columns.aspx", "project_column.aspx", "help_columns.aspx", "ad_column.aspx", "friend_link_column.aspx",
                "keyword_column.aspx", "tag_column.aspx", "template_column.aspx", "video_column.aspx", "sitemap_column.aspx",
                "productAttributeColumn.aspx", "ProjectAttributeColumn.aspx", "site_basics_config.aspx", "site_columns_config.aspx",
                "site_detail_config.aspx", "site_email_config.aspx", "site_other_config.aspx", "config.mail.subject.aspx", "talk99_config.aspx",
                "Watermark_gb2312.aspx", "im_service.aspx", "im_service_groups.aspx", "system_update.aspx",
                "payment_method_edit.aspx?action=alipay", "payment_method_edit.aspx?action=99bill", "payment_method_edit.aspx?action=onlinebank",
                "payment_method_edit.aspx?action=cod", "payment_method_edit.aspx?action=transfer", "payment_method_edit.aspx?action=weixinpay",
                "payment_method_edit.aspx?action=jdpay", "video.aspx", "picture.aspx", "files.aspx", "SiteMap.aspx", "recyclebin.aspx", "daoru01.aspx",
                "BatchOperation.aspx", "BatchReplacement.aspx", "searchFiles.aspx", "SearchImages.aspx", "SearchTemplates.aspx", "email_export.aspx",
                "manager_mail8.aspx", "EC_Email2.aspx", "del_html.aspx", "MobileBatchImg.aspx", "WeiPage.aspx", "vPage.aspx",
                "WXusers.aspx", "WXMenu_config.aspx", "WXKeyword.aspx", "WXNews.aspx", "WXSource.aspx", "WXlogs.aspx" };
            // Except leaves the screens that are missing from the menu. If the menu lacked
            // "video.aspx", this assertion would fail and show that name. The comparison is
            // case-sensitive.
            Assert.Empty(screens.Except(menu));
            Assert.DoesNotContain("admin_admin.aspx", menu);
            // Screens opened from the pages of the menu.
            foreach (string start in new[] { "helps_edit.aspx?oid=", "edit.aspx?oid=", "sitepage_column.aspx", "showtables.aspx?tb=tbNews",
                "ImportedProductColumnAttribute.aspx", "ImportedProjectColumnAttribute.aspx", "WXNews_lite.aspx", "WXGroupSendLog.aspx" })
            {
                // Takes the first collected link that begins with the prefix, ignoring case. So
                // "helps_edit.aspx?oid=" matches that page with any id, and the first page that
                // links it wins.
                string link = inPages.FirstOrDefault(l => l.StartsWith(start, StringComparison.OrdinalIgnoreCase)), path;
                Assert.True(link != null, start + " is linked by no page of the menu");
                // The screen is opened through Open as well, so one redirect that still ends on a
                // normal page passes. A chain that ends on error_cs.aspx fails the next check.
                Assert.Equal(HttpStatusCode.OK, Open(client, link, out path).StatusCode);
                Assert.DoesNotContain("error_cs.aspx", path);
            }
        }

        [Fact]
        public void AnAdministratorGivenOnlyTheNewsMenuSeesOnlyTheNewsEntries()
        {
            var admin = site.Admin();
            // The account starts with an empty Authority, so it holds no rights until the post
            // below.
            site.Db.Save(new tbAdmin { UserName = "newsonly", UserPassword = "7f8cd6b3915323f69a72dfcea4e1a5b5", ChnName = "n", Authority = "", Enable = true });
            // The ID is read back by user name, so that name must stay unique in the shared
            // database.
            int id = site.Db.From<tbAdmin>().Where(tbAdmin._.UserName == "newsonly").ToFirst().ID;
            // Repeating the chkItems name sends several checked values, as a browser does for a
            // group of checkboxes; these values become the account's whole set of rights.
            PostFor(admin, "/Manager/admin_systemmenu.aspx?oid=" + id, "chkItems", "4", "chkItems", "20", "chkItems", "21", "chkItems", "22", "chkItems", "300", "btnSave", "保存权限");
            // Redirects are not followed here, so a refused page shows up as a Location header and
            // is not followed to the error page.
            var client = site.Client(followRedirects: false);
            // The code field gets a fixed value. The sign-in goes through only while the
            // EnableVerifyCode setting is off, and this test does not set it itself.
            PostFor(client, "/Manager/index.aspx", "txtUserName", "newsonly", "txtUserPassword", "admin888", "txtValidCode", "1", "btnLogin", "登录");
            // The order is checked as well as the content. The root link "/iindex.aspx" comes
            // first, before the granted entries.
            Assert.Equal(new List<string> { "/iindex.aspx", "news.aspx", "news_edit.aspx", "news_comment.aspx", "news_columns.aspx" }, MenuLinks(Get(client, "/Manager/home.aspx")));
            Assert.Equal(HttpStatusCode.OK, client.GetAsync("/Manager/news_columns.aspx").Result.StatusCode);
            // The page that was not granted answers with a redirect to the error page, not with an
            // error status.
            Assert.StartsWith("/Manager/error_cs.aspx", client.GetAsync("/Manager/product_columns.aspx").Result.Headers.Location.OriginalString);
        }
    }
}
