// The back end's news through HTTP: guestbook, recycle bin, news comments (points) and news
// categories (friendly-URL rows).
using System;
using System.Collections.Generic;
using System.IO;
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
    /// Drives the site's back-end news, help, guestbook and comment pages over HTTP with an admin
    /// client, then checks the outcome directly in the database and on disk. Each test seeds rows
    /// with raw SQL through the fixture's Db and tags every title, user or URL with a random
    /// eight-character suffix, so rows from other tests never match its queries. It then sends
    /// WebForms fields as flat name/value pairs through Get and Post, building the larger forms
    /// with ColumnForm and NewsForm, and reads results back with Scalar. The SiteFixture of the
    /// "site" collection is injected into the constructor and supplies the database, the site
    /// directory and logged-in clients. Asserts placed after a using block run once the client is
    /// disposed, and they check only database rows and files.
    /// </summary>
    [Collection("site")]
    public class NewsAdminTests
    {
        /// <summary>
        /// Source of Db, SiteDir and Admin() clients; set once in the constructor and only read
        /// afterwards.
        /// </summary>
        private readonly SiteFixture site;

        public NewsAdminTests(SiteFixture site)
        {
            this.site = site;
        }

        #region helpers
        /// <summary>
        /// Returns the first column of the first row as an int. A query that matches nothing throws
        /// on Rows[0] instead of returning 0, so lookups by title double as existence checks;
        /// COUNT(*) queries always return a row.
        /// </summary>
        private int Scalar(string sql)
        {
            return Convert.ToInt32(site.Db.FromSql(sql).ToDataTable().Rows[0][0]);
        }
        #endregion

        [Fact]
        public void GuestbookReplyAndEnableShowTheMessageOnThePublicGuestbook()
        {
            // The first eight hex digits of a fresh GUID, e.g. "3f9a01bc", make the title and
            // content unique to this run.
            string u = Guid.NewGuid().ToString("N").Substring(0, 8);
            // Enable is 0, so the message starts hidden from the public guestbook.
            site.Db.Excute("INSERT INTO tbLeaveword (Title, Contact, Content, Email, Enable, IP, MobileNo, TelNo, Category, OrderID) VALUES ('t" + u + "', 'Li', 'q " + u + "', 'a@b.c', 0, '1.2.3.4', '', '', '', 0)");
            int id = Scalar("SELECT ID FROM tbLeaveword WHERE Title = 't" + u + "'");
            using (var client = site.Admin())
            {
                Assert.Contains("t" + u, Get(client, "/Manager/leaveword.aspx"));
                // Saving through the editor replaces Content with the reply text; ddlCategories is
                // posted empty.
                Post(client, "/Manager/leaveword_edit.aspx?oid=" + id, "txtTitle", "t" + u, "txtContact", "Li", "ddlCategories", "", "txtIP", "1.2.3.4",
                    "txtEmail", "a@b.c", "txtTel", "", "txtMobile", "", "txtContent", "q " + u + " reply", "ddlRanking", "50", "txtInputTime", "2026-01-01 10:00:00", "btnSave", "保存");
                // Saving the edit changes Content but leaves Enable at 0, so editing alone never
                // publishes.
                Assert.Equal(1, Scalar("SELECT COUNT(*) FROM tbLeaveword WHERE ID = " + id + " AND Content = 'q " + u + " reply' AND Enable = 0"));
                Assert.DoesNotContain("q " + u, Get(client, "/Help/Help_Leaveword.aspx"));
                // Posting __EVENTTARGET lnkBtnEnable with chkItem set to the id stands for ticking
                // that row's checkbox and clicking the enable link.
                Assert.Contains("启用留言/反馈成功", Post(client, "/Manager/leaveword.aspx", "__EVENTTARGET", "lnkBtnEnable", "chkItem", id.ToString()));
                Assert.Contains("q " + u + " reply", Get(client, "/Help/Help_Leaveword.aspx"));
            }
        }

        [Fact]
        public void RecycleBinListsSoftDeletedNewsAndPurgeRemovesRowAndPage()
        {
            string u = Guid.NewGuid().ToString("N").Substring(0, 8);
            // The URL form is what gets stored in FirstPage, and the file path below is where that
            // page sits on disk.
            string page = "/Uploadfiles/rb" + u + ".html";
            string file = Path.Combine(site.SiteDir, "Uploadfiles", "rb" + u + ".html");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, "x");
            // A soft-deleted row (isDelete 1) whose FirstPage points at the file just written,
            // plus a live row that must stay out of the recycle bin.
            site.Db.Excute("INSERT INTO tbNews (Title, ColumnID, isDelete, DeleteTime, FirstPage, MobilePage) VALUES ('rb" + u + "', 1, 1, datetime('now'), '" + page + "', '')");
            site.Db.Excute("INSERT INTO tbNews (Title, ColumnID, isDelete) VALUES ('live" + u + "', 1, 0)");
            int id = Scalar("SELECT ID FROM tbNews WHERE Title = 'rb" + u + "'");
            using (var client = site.Admin())
            {
                string list = Get(client, "/Manager/recyclebin.aspx?columntype=News");
                // Recycle-bin checkboxes carry a type prefix, so item 42 appears as
                // value="News_42".
                Assert.Contains("value=\"News_" + id + "\"", list);
                Assert.DoesNotContain("live" + u, list);
                string news = Get(client, "/Manager/news.aspx");
                Assert.Contains("live" + u, news);
                Assert.DoesNotContain("rb" + u, news);
                // The purge reply no longer lists the item; the row and the page file are checked
                // after the client is gone.
                Assert.DoesNotContain("rb" + u, Post(client, "/Manager/recyclebin.aspx", "__EVENTTARGET", "lnkBtnPurge", "chkItem", "News_" + id));
            }
            Assert.Equal(0, Scalar("SELECT COUNT(*) FROM tbNews WHERE ID = " + id));
            Assert.False(File.Exists(file));
        }

        [Fact]
        public void EnablingANewsCommentRaisesTheMembersPointsOnce()
        {
            string u = "m" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // The member starts at 10 points and the comment carries Integral 5 with PointPosted
            // 0, so enabling it should credit exactly 5.
            site.Db.Excute("INSERT INTO tbUser (UserName, CumulativePoint) VALUES ('" + u + "', 10)");
            site.Db.Excute("INSERT INTO tbComment (ColumnID, IsMobile, UserName, Content, Enable, PointPosted, Integral, SubjectID) VALUES (2, 0, '" + u + "', 'c " + u + "', 0, 0, 5, 0)");
            int id = Scalar("SELECT ID FROM tbComment WHERE UserName = '" + u + "'");
            using (var client = site.Admin())
            {
                Assert.Contains("<td>" + u + "</td>", Get(client, "/Manager/news_comment.aspx"));
                // Enable is posted twice on purpose: the points must read 10 + 5 = 15, not 20,
                // because PointPosted turns 1 on the first enable.
                Post(client, "/Manager/news_comment.aspx", "__EVENTTARGET", "lnkBtnEnable", "chkItem", id.ToString());
                Post(client, "/Manager/news_comment.aspx", "__EVENTTARGET", "lnkBtnEnable", "chkItem", id.ToString());
                Assert.Equal(15, Scalar("SELECT CumulativePoint FROM tbUser WHERE UserName = '" + u + "'"));
                Assert.Equal(1, Scalar("SELECT COUNT(*) FROM tbComment WHERE ID = " + id + " AND Enable = 1 AND PointPosted = 1"));
                // Saving the comment editor with chkPointPosted and chkEnable ticked must not
                // credit the points again; the asserts below expect FeedBack to be stored,
                // ColumnID to stay 2 and points to stay at 15.
                Post(client, "/Manager/news_comment_edit.aspx?oid=" + id, "txtSubjectID", "0", "txtUserName", u, "txtUserID", "0", "txtIntegral", "5", "txtContent", "c " + u,
                    "txtFeedBack", "thanks " + u, "txtLastIP", "1.1.1.1", "chkPointPosted", "on", "ddlRanking", "50", "txtInputTime", "2026-01-01", "chkEnable", "on", "btnSave", "保存");
            }
            Assert.Equal(1, Scalar("SELECT COUNT(*) FROM tbComment WHERE ID = " + id + " AND FeedBack = 'thanks " + u + "' AND ColumnID = 2"));
            Assert.Equal(15, Scalar("SELECT CumulativePoint FROM tbUser WHERE UserName = '" + u + "'"));
        }

        [Fact]
        public void DeletingANewsCategoryRemovesItsFriendlyUrlRow()
        {
            string u = "c" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // A category under parent 1 together with its friendly-URL row of type 'news' keyed by
            // the new column's ID.
            site.Db.Excute("INSERT INTO tbNewsColumn (Title, ParentID, ExpandURL) VALUES ('" + u + "', 1, '" + u + "')");
            int id = Scalar("SELECT ID FROM tbNewsColumn WHERE Title = '" + u + "'");
            site.Db.Excute("INSERT INTO tbExpandURL (ExpandURL, ColumnID, UrlType) VALUES ('" + u + "', " + id + ", 'news')");
            using (var client = site.Admin())
            {
                // The list shows each category's sid path with four-digit zero-padded IDs, so ID 7
                // under root 1 reads "0001,0007".
                Assert.Contains("0001," + id.ToString("0000"), Get(client, "/Manager/news_columns.aspx"));
                Assert.Contains("删除资讯分类成功", Post(client, "/Manager/news_columns.aspx", "__EVENTTARGET", "lnkBtnDel", "chkItem", id.ToString()));
            }
            Assert.Equal(0, Scalar("SELECT COUNT(*) FROM tbExpandURL WHERE ColumnID = " + id));
        }

        [Fact]
        public void NewsListFiltersByFlagAndPurgeDeletesTheRowAndItsFiles()
        {
            string u = Guid.NewGuid().ToString("N").Substring(0, 8);
            string file = Path.Combine(site.SiteDir, "Uploadfiles", "np" + u + ".jpg");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, "x");
            // One row is flagged isTop and owns a photo file on disk; the other is unflagged, so
            // the istop=1 filter can be told apart from the full list.
            site.Db.Excute("INSERT INTO tbNews (Title, ColumnID, isTop, isDelete, PhotoPath) VALUES ('top" + u + "', 1, 1, 0, '/Uploadfiles/np" + u + ".jpg'), ('flat" + u + "', 1, 0, 0, '')");
            int id = Scalar("SELECT ID FROM tbNews WHERE Title = 'top" + u + "'");
            using (var client = site.Admin())
            {
                string top = Get(client, "/Manager/news.aspx?istop=1");
                Assert.Contains("top" + u, top);
                Assert.DoesNotContain("flat" + u, top);
                Assert.Contains("flat" + u, Get(client, "/Manager/news.aspx"));
                // lnkBtnDel on the news list removes the row outright rather than soft-deleting
                // it, and the PhotoPath file goes with it.
                Assert.Contains("彻底删除成功", Post(client, "/Manager/news.aspx", "__EVENTTARGET", "lnkBtnDel", "chkItem", id.ToString()));
            }
            Assert.Equal(0, Scalar("SELECT COUNT(*) FROM tbNews WHERE ID = " + id));
            Assert.False(File.Exists(file));
        }

        [Fact]
        public void HelpListPurgesAndHelpCategoryDeleteRemovesOnlyItsHelpUrlRow()
        {
            string u = "h" + Guid.NewGuid().ToString("N").Substring(0, 8);
            site.Db.Excute("INSERT INTO tbHelp (Title, ColumnID, isDelete) VALUES ('" + u + "', 1, 0)");
            site.Db.Excute("INSERT INTO tbHelpColumn (Title, ParentID, ExpandURL) VALUES ('" + u + "', 1, '" + u + "')");
            // Help and help-column IDs come from separate tables.
            int help = Scalar("SELECT ID FROM tbHelp WHERE Title = '" + u + "'"), column = Scalar("SELECT ID FROM tbHelpColumn WHERE Title = '" + u + "'");
            // Both URL rows share the help column's ID but differ in UrlType, so the category
            // delete must match on type as well as ColumnID.
            site.Db.Excute("INSERT INTO tbExpandURL (ExpandURL, ColumnID, UrlType) VALUES ('" + u + "', " + column + ", 'help'), ('n" + u + "', " + column + ", 'news')");
            using (var client = site.Admin())
            {
                Assert.Contains("彻底删除成功", Post(client, "/Manager/help.aspx", "__EVENTTARGET", "lnkBtnDel", "chkItem", help.ToString()));
                Assert.Contains("删除帮助栏目成功", Post(client, "/Manager/help_columns.aspx", "__EVENTTARGET", "lnkBtnDel", "chkItem", column.ToString()));
            }
            Assert.Equal(0, Scalar("SELECT COUNT(*) FROM tbHelp WHERE ID = " + help));
            Assert.Equal(0, Scalar("SELECT COUNT(*) FROM tbExpandURL WHERE ExpandURL = '" + u + "'"));
            // The 'news' row with the same ColumnID survives.
            Assert.Equal(1, Scalar("SELECT COUNT(*) FROM tbExpandURL WHERE ExpandURL = 'n" + u + "'"));
        }

        [Fact]
        public void HelpAndProjectCommentsSavedInTheirEditorsStayInTheirLists()
        {
            string u = "k" + Guid.NewGuid().ToString("N").Substring(0, 8);
            using (var client = site.Admin())
            {
                // Each pair is an editor page and the list it should feed; the page names are used
                // exactly as the site spells them.
                foreach (var page in new[] { new[] { "help_comment_edit", "help_comment" }, new[] { "project_commend_edit", "project_comment" } })
                {
                    Post(client, "/Manager/" + page[0] + ".aspx", "txtSubjectID", "0", "txtUserName", u, "txtContent", "c " + u, "ddlRanking", "50", "txtInputTime", "2026-01-01", "btnSave", "保存");
                    Assert.Contains("<td>" + u + "</td>", Get(client, "/Manager/" + page[1] + ".aspx"));
                }
            }
        }

        /// <summary>
        /// Builds the category editor's form. The directory "/a b!/x/" is stored as "/ab/x/", and
        /// width is echoed back by the editor later, so both values get checked.
        /// </summary>
        private string[] ColumnForm(string title, string name, int parent, int width)
        {
            return new[] { "ddlMenus", parent.ToString(), "txtTitle", title, "txtFileName", name, "txtDirectory", "/a b!/x/", "txtURL", "", "txtDefaultTag", "", "txtWidth", width.ToString(),
                "txtHeight", "100", "ShowTypes", "0", "txtPageSize", "10", "ddlRanking", "50", "enable", "rdoEnableYes", "txtInputTime", "2026-01-01 00:00:00",
                "content_txtShortDesc", "desc", "btnSave", "保存" };
        }

        [Fact]
        public void TheCategoryEditorsTemplateRowOpensTheChooserAndStoresTheTemplateChosen()
        {
            // Copying the News01 list template into News02 gives the template chooser two entries
            // to list.
            string u = "t" + Guid.NewGuid().ToString("N").Substring(0, 8), from = Path.Combine(site.SiteDir, "Template", "List", "News01");
            Directory.CreateDirectory(from.Replace("News01", "News02"));
            foreach (string file in Directory.GetFiles(from))
                File.Copy(file, file.Replace("News01", "News02"), true);
            using (var client = site.Admin())
            {
                Assert.Contains("href=\"nvtemps.aspx?page=nvtemps&amp;type=news&amp;field=hdnewsdiretorie\"", Get(client, "/Manager/news_column_edit.aspx"));
                Get(client, "/Manager/del_html.aspx"); // the chooser keeps its list a minute
                string list = Get(client, "/Manager/nvtemps.aspx?page=nvtemps&type=news&field=hdnewsdiretorie");
                Assert.Contains("data-name=\"News01\"", list);
                Assert.Contains("data-name=\"News02\"", list);
                // The chosen template arrives in the hidden field hdnewsdiretorie; TempPath keeps
                // it before a "$$$" separator.
                Post(client, "/Manager/news_column_edit.aspx", ColumnForm(u, u, 1, 0).Concat(new[] { "hdnewsdiretorie", "News02" }).ToArray());
            }
            Assert.Equal(1, Scalar("SELECT COUNT(*) FROM tbNewsColumn WHERE Title = '" + u + "' AND TempPath LIKE 'News02$$$%'"));
        }

        [Fact]
        public void NewsCategoryAddNumbersItsSidUnderItsParentAndWritesUrlRowAndExtension()
        {
            string u = "c" + Guid.NewGuid().ToString("N").Substring(0, 8);
            using (var client = site.Admin())
            {
                // The first category goes under parent 1 with width 200; the second is then added
                // beneath it using the new ID.
                Post(client, "/Manager/news_column_edit.aspx", ColumnForm(u, u, 1, 200));
                int id = Scalar("SELECT ID FROM tbNewsColumn WHERE Title = '" + u + "'");
                Post(client, "/Manager/news_column_edit.aspx", ColumnForm(u + "k", u + "k", id, 0));
                int child = Scalar("SELECT ID FROM tbNewsColumn WHERE Title = '" + u + "k'");
                // sid chains the padded IDs from the root, e.g. parent 12 and child 13 give
                // "0001,0012,0013", read through the VW_NewsColumn view.
                Assert.Equal("0001," + id.ToString("0000") + "," + child.ToString("0000"), (string)site.Db.FromSql("SELECT sid FROM VW_NewsColumn WHERE ID = " + child).ToDataTable().Rows[0][0]);
                Assert.Equal(1, Scalar("SELECT COUNT(*) FROM tbNewsColumn WHERE ID = " + id + " AND Directory = '/ab/x/' AND ParentID = 1"));
                Assert.Equal(1, Scalar("SELECT COUNT(*) FROM tbExpandURL WHERE ColumnID = " + id + " AND UrlType = 'news' AND ExpandURL = '" + u + "'"));
                // A copy posted with an empty file name creates a new category while the
                // original's URL row stays in place.
                Post(client, "/Manager/news_column_edit.aspx?oid=" + id + "&action=copy", ColumnForm(u + "c", "", 1, 0));
                Assert.Equal(1, Scalar("SELECT COUNT(*) FROM tbNewsColumn WHERE Title = '" + u + "c'"));
                Assert.Equal(1, Scalar("SELECT COUNT(*) FROM tbExpandURL WHERE ColumnID = " + id + " AND ExpandURL = '" + u + "'"));
                string edit = Get(client, "/Manager/news_column_edit.aspx?oid=" + id);
                Assert.Contains("value=\"200\" size=\"5\" name=\"txtWidth\"", edit);
                // The parent's ddlMenus must not offer its own child, so a category cannot be
                // moved beneath its descendant; the child's list does offer the parent.
                Assert.DoesNotContain("<option value=\"" + child + "\"", Regex.Match(edit, "<select name=\"ddlMenus\".*?</select>", RegexOptions.Singleline).Value);
                Assert.Contains("value=\"" + id + "\"", Regex.Match(Get(client, "/Manager/news_column_edit.aspx?oid=" + child), "<select name=\"ddlMenus\".*?</select>", RegexOptions.Singleline).Value);
            }
        }

        /// <summary>
        /// Builds the news editor's form. The content carries inline markup and the keywords use a
        /// full-width comma, so the stored ShortDesc and MetaKeyword show how input is normalised.
        /// </summary>
        private string[] NewsForm(string title, int column, string fileName)
        {
            return new[] { "txtTitle", title, "ddlColumnsSource", column.ToString(), "hdThumbnail", "/Uploadfiles/n.jpg", "hdnewsdiretorie", "News01", "hdmobilenewsdiretorie", "News01",
                "content_txtContent", "<p style=\"width:900px\">Body</p>", "txtFileName", fileName, "txtMetaKeyword", "a，b", "dropKeywordRepeat", "1", "dropKeywordMax", "1", "txtHits", "0",
                "ddlRanking", "50", "ddlStar", "0", "rdoEnable", "rdoEnableYes", "txtShowTime", "2026-01-01 00:00:00", "txtInputTime", "2026-01-01 00:00:00", "btnSave", "保存" };
        }

        [Fact]
        public void NewsEditorAddsCopiesRefusesADuplicateTitleQuickEditsAndSoftDeletes()
        {
            string u = "n" + Guid.NewGuid().ToString("N").Substring(0, 8);
            using (var client = site.Admin())
            {
                Post(client, "/Manager/news_edit.aspx", NewsForm(u, 1, ""));
                int id = Scalar("SELECT ID FROM tbNews WHERE Title = '" + u + "'");
                // The stored row joins PC and mobile templates as "News01$$$News01", keeps the
                // thumbnail, turns "a，b" into "a,b" and takes "Body" as ShortDesc from the content
                // without its tags.
                Assert.Equal(1, Scalar("SELECT COUNT(*) FROM tbNews WHERE ID = " + id + " AND DetaiPageURL = 'News01$$$News01' AND PageModel = 'model1' AND isDelete = 0 AND PhotoPath = '/Uploadfiles/n.jpg' AND MetaKeyword = 'a,b' AND ShortDesc = 'Body'"));
                // A second add with the same title is refused and no row is written.
                Assert.Contains("已有相同标题的资讯", Post(client, "/Manager/news_edit.aspx", NewsForm(u, 1, "")));
                Post(client, "/Manager/news_edit.aspx?oid=" + id + "&action=copy", NewsForm(u + "c", 1, ""));
                Assert.Equal(1, Scalar("SELECT COUNT(*) FROM tbNews WHERE Title = '" + u + "c'"));
                // The quick-edit page changes title and page title only, so Content must keep
                // "Body".
                Assert.Contains("修改成功", Post(client, "/Manager/newsModification.aspx?oid=" + id, "txtTitle", u + "q", "txtShortTitle", "", "txtFileName", "", "ddlColumns", "1",
                    "txtPageTitle", "PT", "txtMetaKeyword", "", "txtMetaDescription", "", "txtTag", "", "btnSave", "保存"));
                Assert.Equal(1, Scalar("SELECT COUNT(*) FROM tbNews WHERE ID = " + id + " AND Title = '" + u + "q' AND PageTitle = 'PT' AND Content LIKE '%Body%'"));
                // Deleting from the editor is a soft delete: the row stays with isDelete 1 and
                // shows up in the recycle bin.
                Assert.Contains("删除成功", Post(client, "/Manager/news_edit.aspx?oid=" + id, "__EVENTTARGET", "lnkBtnDel"));
                Assert.Equal(1, Scalar("SELECT COUNT(*) FROM tbNews WHERE ID = " + id + " AND isDelete = 1"));
                Assert.Contains("value=\"News_" + id + "\"", Get(client, "/Manager/recyclebin.aspx"));
            }
        }

        [Fact]
        public void NewsAndHelpEditorsWriteThePcAndMobilePages()
        {
            string u = "g" + Guid.NewGuid().ToString("N").Substring(0, 8);
            using (var client = site.Admin())
            {
                Post(client, "/Manager/news_edit.aspx", NewsForm(u, 1, u));
                // The help editor reuses the news form, with hdnewsdiretorie and
                // hdmobilenewsdiretorie renamed to their help counterparts.
                Post(client, "/Manager/helps_edit.aspx", NewsForm(u, 1, u).Select(f => f.Replace("newsdiretorie", "helpdiretorie")).ToArray());
            }
            // Only the news row's FirstPage is checked by value; the help pages are checked by
            // their files.
            var row = site.Db.FromSql("SELECT FirstPage, MobilePage FROM tbNews WHERE Title = '" + u + "'").ToDataTable().Rows[0];
            // With file name u, the PC page is stored as "/html/news/u.html", and the mobile copy
            // sits under Mobile/html/news.
            Assert.Equal("/html/news/" + u + ".html", row["FirstPage"]);
            Assert.Contains("<h1>" + u + "</h1>", File.ReadAllText(Path.Combine(site.SiteDir, "html", "news", u + ".html")));
            Assert.True(File.Exists(Path.Combine(site.SiteDir, "Mobile", "html", "news", u + ".html")));
            Assert.Contains("<h1>" + u + "</h1>", File.ReadAllText(Path.Combine(site.SiteDir, "html", "help", u + ".html")));
            Assert.True(File.Exists(Path.Combine(site.SiteDir, "Mobile", "html", "help", u + ".html")));
        }

        [Fact]
        public void HelpEditorShowsAMobileOnlyTemplateInTheMobileSlot()
        {
            // DetaiPageURL "$$$Help01" has an empty PC part and Help01 as the mobile template.
            site.Db.Excute("INSERT INTO tbHelp (Title, ColumnID, DetaiPageURL, Enable) VALUES ('h23', 1, '$$$Help01', 1)");
            // MAX(ID) picks the row just inserted, since the title 'h23' is not unique across
            // runs.
            int id = Scalar("SELECT MAX(ID) FROM tbHelp");
            using (var client = site.Admin())
            {
                string page = Get(client, "/Manager/helps_edit.aspx?oid=" + id);
                // The PC hidden field is rendered with no value, while the mobile one gets Help01.
                Assert.Contains("name=\"hdhelpdiretorie\" />", page);
                Assert.Contains("name=\"hdmobilehelpdiretorie\" value=\"Help01\"", page);
            }
        }

        [Fact]
        public void HelpEditorAndQuickEditSaveAnItem()
        {
            string u = "e" + Guid.NewGuid().ToString("N").Substring(0, 8);
            using (var client = site.Admin())
            {
                var form = NewsForm(u, 1, "").Select(f => f.Replace("newsdiretorie", "helpdiretorie")).ToArray();
                Post(client, "/Manager/helps_edit.aspx", form);
                Assert.Equal(1, Scalar("SELECT COUNT(*) FROM tbHelp WHERE Title = '" + u + "' AND ColumnID = 1 AND isDelete = 0 AND PageModel = 'model1'"));
                int help = Scalar("SELECT ID FROM tbHelp WHERE Title = '" + u + "'");
                // Quick edit is posted with only title, column and page title.
                Assert.Contains("修改成功", Post(client, "/Manager/helpModification.aspx?oid=" + help, "txtTitle", u + "q", "ddlColumns", "1", "txtPageTitle", "PT", "btnSave", "保存"));
                Assert.Equal(1, Scalar("SELECT COUNT(*) FROM tbHelp WHERE ID = " + help + " AND Title = '" + u + "q' AND PageTitle = 'PT'"));
            }
        }
    }
}
