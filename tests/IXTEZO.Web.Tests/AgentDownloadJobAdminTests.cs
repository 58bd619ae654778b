// The back end's franchise (agent), download and recruitment jobs through HTTP: categories,
// items, applications and comments written by the editors and shown by the lists.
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
    /// <summary>
    /// xUnit runs the classes of one collection one after another and hands each the same fixture,
    /// so every test here works on one shared site and database; that is why each test gives its
    /// rows titles no other test uses and finds them again by title.
    /// </summary>
    [Collection("site")]
    public class AgentDownloadJobAdminTests
    {
        /// <summary>
        /// The shared site: Admin() gives the client that drives the back-end pages over HTTP, and
        /// Db reads and writes rows directly to check what a page stored.
        /// </summary>
        private readonly SiteFixture site;

        public AgentDownloadJobAdminTests(SiteFixture site)
        {
            this.site = site;
        }

        #region helpers
        /// <summary>
        /// The fields a browser posts for the page's ticked radios once the radio of the given id
        /// is clicked: clicking unticks the other radios of its name.
        /// </summary>
        private static string[] RadiosAfterClick(string page, string id)
        {
            // Collects every radio input tag in document order; the pattern allows attributes in
            // any order, but only double-quoted values are read below.
            var radios = Regex.Matches(page, "<input[^>]*type=\"radio\"[^>]*>").Cast<Match>().Select(m => m.Value).ToList();
            // Reads one attribute value from a tag; the leading space keeps a name such as "name"
            // from matching the end of a longer attribute name, and a missing attribute gives an
            // empty string because a failed match's group value is empty.
            Func<string, string, string> attr = (tag, name) => Regex.Match(tag, " " + name + "=\"([^\"]*)\"").Groups[1].Value;
            // Single throws unless exactly one radio carries the id, so a renamed or doubled id
            // fails the test here rather than posting a wrong form.
            string clicked = radios.Single(r => attr(r, "id") == id);
            // Keeps the clicked radio plus every ticked radio of other names, and drops ticked
            // radios that share the clicked one's name, as the browser unticks them; the result is
            // flat name, value pairs ready to join the other fields. Example: with the stored male
            // radio ticked, clicking the female one yields only the female pair for that name.
            return radios.Where(r => r == clicked || (r.Contains("checked") && attr(r, "name") != attr(clicked, "name")))
                .SelectMany(r => new[] { attr(r, "name"), attr(r, "value") }).ToArray();
        }
        #endregion

        [Fact]
        public void JobCategoriesAndJobsAreAddedListedAndDisabled()
        {
            using (var client = site.Admin())
            {
                // Each editor answers with its success text; the new row is then found by its
                // title, which only works while that title is unique in the shared database.
                Assert.Contains("成功", Post(client, "/Manager/job_column_edit.aspx", "txtTitle", "研发类I7", "content_txtShortDesc", "研发", "chkEnable", "on", "btnSave", "保存"));
                var column = site.Db.From<tbJobColumn>().Where(tbJobColumn._.Title == "研发类I7").ToFirst();
                Assert.Equal("研发", column.ShortDesc);
                Assert.Contains("研发类I7", Get(client, "/Manager/job_column.aspx"));

                // Gender arrives as the id of the ticked radio of group sex, and the editor stores
                // the text that radio stands for; no ending time is posted.
                Assert.Contains("成功", Post(client, "/Manager/jobs_edit.aspx", "txtTitle", "测试工程师I7", "ddlColumns", column.ID.ToString(),
                    "sex", "radioUrlMale", "txtArea", "上海", "chkEnable", "on", "Button1", "保存"));
                var job = site.Db.From<tbJob>().Where(tbJob._.Title == "测试工程师I7").ToFirst();
                Assert.Equal("男", job.Gender);
                Assert.Equal(column.ID, job.ColumnID);
                // Although no ending time is in the form, the stored EndingTime falls more than
                // two months past now, so the editor fills in a later default.
                Assert.True(job.EndingTime > DateTime.Now.AddMonths(2));
                Assert.Contains("测试工程师I7", Get(client, "/Manager/jobs.aspx"));

                // A WebForms postback: __EVENTTARGET names the link button whose click the list
                // page runs, and chkItem carries the ticked IDs; disabling keeps the row but
                // clears Enable.
                Assert.Contains("成功", Post(client, "/Manager/jobs.aspx", "__EVENTTARGET", "lnkBtnDisable", "chkItem", job.ID.ToString()));
                Assert.False(site.Db.From<tbJob>().Where(tbJob._.ID == job.ID).ToFirst().Enable);
            }
        }

        [Fact]
        public void DownloadCategoryKeepsOneFriendlyNameAndLeavesItsOwnSubtreeOutOfTheParents()
        {
            using (var client = site.Admin())
            {
                // Parent 1 is picked from ddlMenus, and the radio group enable is posted as the id
                // of its yes radio.
                Assert.Contains("成功", Post(client, "/Manager/download_column_edit.aspx", "ddlMenus", "1", "txtTitle", "驱动I7", "txtFileName", "qdi7",
                    "enable", "rdoEnableYes", "btnSave", "保存"));
                var column = site.Db.From<tbDownloadColumn>().Where(tbDownloadColumn._.Title == "驱动I7").ToFirst();
                Assert.Equal(1, column.ParentID);
                Assert.Contains("驱动I7", Get(client, "/Manager/download_column.aspx"));
                // The text between the ddlMenus field and the txtTitle field is the parent
                // drop-down of the category's own editor; its own ID must not be offered there, so
                // a category cannot be made its own parent. The closing quote keeps ID 12 from
                // matching value "120".
                Assert.DoesNotContain("value=\"" + column.ID + "\"", Get(client, "/Manager/download_column_edit.aspx?oid=" + column.ID).Split(new[] { "name=\"txtTitle\"" }, StringSplitOptions.None)[0].Split(new[] { "name=\"ddlMenus\"" }, StringSplitOptions.None)[1]);

                // The second save posts no parent and a new friendly file name.
                Assert.Contains("成功", Post(client, "/Manager/download_column_edit.aspx?oid=" + column.ID, "txtTitle", "驱动I7", "txtFileName", "qdi7b", "btnSave", "保存"));
                // Exactly one download-type friendly-name row must remain for the category,
                // holding the new name: renaming replaces the row instead of adding another.
                var urls = site.Db.From<tbExpandURL>().Where(tbExpandURL._.ColumnID == column.ID && tbExpandURL._.UrlType == "download").ToList();
                Assert.Equal("qdi7b", Assert.Single(urls).ExpandURL);
                Assert.Equal("download", urls[0].UrlType);
            }
        }

        [Fact]
        public void DownloadIsAddedWithItsFileAndPurgedFromTheList()
        {
            using (var client = site.Admin())
            {
                // hdPhoto carries the path of an already uploaded file, which the editor stores as
                // the download's URL.
                Assert.Contains("成功", Post(client, "/Manager/downloads_edit.aspx", "txtTitle", "安装包I7", "ddlColumnsSource", "1",
                    "hdPhoto", "/Uploadfiles/i7.zip", "txtShortDesc", "说明", "chkEnable", "on", "Button1", "保存"));
                var item = site.Db.From<tbDownload>().Where(tbDownload._.Title == "安装包I7").ToFirst();
                Assert.Equal("/Uploadfiles/i7.zip", item.DownloadURL);
                // No page is generated for a download, so FirstPage stays empty.
                Assert.Equal("", item.FirstPage);
                Assert.Contains("/Uploadfiles/i7.zip", Get(client, "/Manager/downloads.aspx"));

                // Purging removes the row itself, unlike a delete that only flags it.
                Assert.Contains("彻底删除成功", Post(client, "/Manager/downloads.aspx", "__EVENTTARGET", "lnkBtnPurge", "chkItem", item.ID.ToString()));
                Assert.Null(site.Db.From<tbDownload>().Where(tbDownload._.ID == item.ID).ToFirst());
            }
        }

        [Fact]
        public void ADownloadCommentIsListedAndEditedInItsEditor()
        {
            // The comment is seeded straight into the table, disabled, with ColumnID 6, the value
            // the catalogue tests also pair with the download comment list; the list must show it
            // even though it is not enabled.
            site.Db.Save(new tbComment { ColumnID = 6, Content = "好用I7", Enable = false, Integral = 5, UserName = "i7member", SubjectID = 1, IsMobile = false });
            int id = site.Db.From<tbComment>().Where(tbComment._.Content == "好用I7").ToFirst().ID;
            using (var client = site.Admin())
            {
                Assert.Contains("好用I7", Get(client, "/Manager/download_comment.aspx"));
                Assert.Contains("成功", Post(client, "/Manager/download_comment_edit.aspx?oid=" + id, "txtContent", "很好用I7", "txtIntegral", "5", "chkEnable", "on", "btnSave", "保存"));
                Assert.Equal("很好用I7", site.Db.From<tbComment>().Where(tbComment._.ID == id).ToFirst().Content);
            }
        }

        [Fact]
        public void FranchiseCategoryWritesItsFriendlyNameAndColumnExtend()
        {
            using (var client = site.Admin())
            {
                // Width and height are posted along with the friendly name cyi7.
                Assert.Contains("成功", Post(client, "/Manager/agent_column_edit.aspx", "ddlMenus", "1", "txtTitle", "餐饮I7", "txtFileName", "cyi7",
                    "txtWidth", "200", "txtHeight", "150", "enable", "rdoEnableYes", "btnSave", "保存"));
                var column = site.Db.From<tbAgentColumn>().Where(tbAgentColumn._.Title == "餐饮I7").ToFirst();
                // The friendly-name row is written with UrlType agent.
                Assert.Equal("agent", site.Db.From<tbExpandURL>().Where(tbExpandURL._.ColumnID == column.ID && tbExpandURL._.ExpandURL == "cyi7").ToFirst().UrlType);
                // The category's ID is also written into App_Data/ColumnExtend.xml under the site
                // directory, read here straight from disk.
                Assert.Contains("<ID>" + column.ID + "</ID>", System.IO.File.ReadAllText(System.IO.Path.Combine(site.SiteDir, "App_Data", "ColumnExtend.xml")));
                Assert.Contains("餐饮I7", Get(client, "/Manager/agent_columns.aspx"));
            }
        }

        [Fact]
        public void FranchiseArticleIsWrittenWithItsPagesCopiedQuickEditedAndDeleted()
        {
            using (var client = site.Admin())
            {
                // The content is posted as HTML; enable is posted as its yes radio's id.
                Assert.Contains("成功", Post(client, "/Manager/agents_edit.aspx", "txtTitle", "加盟I7", "ddlColumnsSource", "1", "txtFileName", "jmi7",
                    "content_txtContent", "<p>正文</p>", "enable", "rdoEnableYes", "btnSave", "保存"));
                var item = site.Db.From<tbAgent>().Where(tbAgent._.Title == "加盟I7").ToFirst();
                // With no short description posted, it is taken from the content with the tags
                // stripped: "<p>正文</p>" gives "正文".
                Assert.Equal("正文", item.ShortDesc);
                // Saving writes a static desktop page and a mobile page; the leading slash is
                // trimmed because Path.Combine drops SiteDir when the second part is rooted.
                Assert.True(System.IO.File.Exists(System.IO.Path.Combine(site.SiteDir, item.FirstPage.TrimStart('/'))));
                Assert.True(System.IO.File.Exists(System.IO.Path.Combine(site.SiteDir, item.MobilePage.TrimStart('/'))));
                Assert.Contains("加盟I7", Get(client, "/Manager/agent.aspx"));

                // A link posted in txtUrl is not stored as given but as a path starting with
                // /redirect.
                Assert.Contains("成功", Post(client, "/Manager/agents_edit.aspx?oid=" + item.ID, "txtTitle", "加盟I7", "ddlColumnsSource", "1", "txtFileName", "jmi7",
                    "txtUrl", "http://x.com", "btnSave", "保存"));
                Assert.StartsWith("/redirect", site.Db.From<tbAgent>().Where(tbAgent._.ID == item.ID).ToFirst().URL);
                // action=copy with the source's own title is refused with the same-title message,
                // so a copy needs a title of its own.
                Assert.Contains("已有相同标题", Post(client, "/Manager/agents_edit.aspx?action=copy&oid=" + item.ID, "txtTitle", "加盟I7", "btnSave", "保存"));
                Assert.Contains("成功", Post(client, "/Manager/agents_edit.aspx?action=copy&oid=" + item.ID, "txtTitle", "加盟I7副本", "btnSave", "保存"));
                var copy = site.Db.From<tbAgent>().Where(tbAgent._.Title == "加盟I7副本").ToFirst();

                // The quick-edit page renames the copy and answers with its own success text.
                Assert.Contains("修改成功", Post(client, "/Manager/agentModification.aspx?oid=" + copy.ID, "txtTitle", "加盟I7改", "ddlColumns", "1", "btnSave", "保存"));
                // lnkDel on the editor only flags the row: it stays with isDelete set and keeps
                // the title the quick edit gave it.
                Assert.Contains("删除成功", Post(client, "/Manager/agents_edit.aspx?oid=" + copy.ID, "__EVENTTARGET", "lnkDel"));
                Assert.True(site.Db.From<tbAgent>().Where(tbAgent._.ID == copy.ID).ToFirst().isDelete);
                Assert.Equal("加盟I7改", site.Db.From<tbAgent>().Where(tbAgent._.ID == copy.ID).ToFirst().Title);

                // LinkButton9 on the list purges the ticked row; item still holds the page path
                // read before the purge.
                Assert.Contains("彻底删除成功", Post(client, "/Manager/agent.aspx", "__EVENTTARGET", "LinkButton9", "chkItem", item.ID.ToString()));
                Assert.Null(site.Db.From<tbAgent>().Where(tbAgent._.ID == item.ID).ToFirst());
                // Purging also deletes the generated desktop page from disk.
                Assert.False(System.IO.File.Exists(System.IO.Path.Combine(site.SiteDir, item.FirstPage.TrimStart('/'))));
            }
        }

        [Fact]
        public void FranchiseApplicationIsEditedAndItsReasonsListed()
        {
            // Seeded with UserSex 1 and ColumnID 1; the editor later replaces both.
            site.Db.Save(new tbAgentApply { CompName = "公司I7", ChnName = "张三", UserSex = 1, ColumnID = 1 });
            int id = site.Db.From<tbAgentApply>().Where(tbAgentApply._.CompName == "公司I7").ToFirst().ID;
            using (var client = site.Admin())
            {
                Assert.Contains("成功", Post(client, "/Manager/agent_apply_column_edit.aspx", "txtTitle", "资金I7", "chkEnable", "on", "btnSave", "保存"));
                Assert.Contains("资金I7", Get(client, "/Manager/agent_apply_column.aspx"));
                int reason = site.Db.From<tbAgentApplyColumn>().Where(tbAgentApplyColumn._.Title == "资金I7").ToFirst().ID;
                string editor = Get(client, "/Manager/agent_applies_edit.aspx?oid=" + id);
                Assert.Contains("资金I7", editor);

                // Clicking 女 in place of the stored 男 posts only 女.
                Assert.Contains("成功", Text(PostPage(client, "/Manager/agent_applies_edit.aspx?oid=" + id, editor, RadiosAfterClick(editor, "rdoFemale_hdRadioButton")
                    .Concat(new[] { "txtCompName", "公司I7", "ddlAgentApplyColumn", reason.ToString(), "chkEnable", "on", "Button1", "保存" }).ToArray())));
                var apply = site.Db.From<tbAgentApply>().Where(tbAgentApply._.ID == id).ToFirst();
                // After the click UserSex is 0, and ColumnID holds the reason picked from
                // ddlAgentApplyColumn.
                Assert.Equal(0, apply.UserSex);
                Assert.Equal(reason, apply.ColumnID);
                Assert.Contains("公司I7", Get(client, "/Manager/agent_applies.aspx"));
            }
        }

        [Fact]
        public void FranchiseCommentIsWrittenUnderItsKindAndListed()
        {
            using (var client = site.Admin())
            {
                // No kind or column field is posted; txtSubjectID ties the comment to subject 1.
                Assert.Contains("成功", Post(client, "/Manager/agent_comment_edit.aspx", "txtSubjectID", "1", "txtUserName", "i7agentfan", "txtContent", "加盟评论I7",
                    "txtIntegral", "3", "chkEnable", "on", "btnSave", "保存"));
                var comment = site.Db.From<tbComment>().Where(tbComment._.Content == "加盟评论I7").ToFirst();
                // The stored ColumnID is 4 all the same: the franchise comment editor sets the
                // kind itself, whatever the form holds.
                Assert.Equal(4, comment.ColumnID);
                Assert.Contains("加盟评论I7", Get(client, "/Manager/agent_comment.aspx"));
            }
        }
    }
}
