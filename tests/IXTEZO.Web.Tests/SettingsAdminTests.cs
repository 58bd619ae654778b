// The back end's site settings, navigation, templates, site maps, custom pages, custom forms,
// Excel import and one-click static pages, through HTTP.
using System;
using System.Collections.Generic;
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
    /// Tests in one xUnit collection never run in parallel with each other. That matters here
    /// because these tests change global settings, files under the site folder and database rows
    /// that all of them share.
    /// </summary>
    [Collection("site")]
    public class SettingsAdminTests
    {
        /// <summary>
        /// Injected fixture that supplies the admin and anonymous HTTP clients, the database
        /// handle, the site folder and the base URL used throughout.
        /// </summary>
        private readonly SiteFixture site;

        public SettingsAdminTests(SiteFixture site)
        {
            this.site = site;
        }

        #region helpers
        /// <summary>
        /// Looks up one tbGlobal row by name and returns null when none exists, so callers can
        /// capture an unset value and hand that same null back to SetGlobal when restoring.
        /// </summary>
        private string Global(string name)
        {
            var row = site.Db.From<tbGlobal>().Where(tbGlobal._.Name == name).ToFirst();
            return row == null ? null : row.Value;
        }

        #endregion

        [Fact]
        public void SiteNameIsSavedShownAgainAndUsedInTheHomePageTitle()
        {
            var client = site.Admin();
            // Captured before the post so the finally block restores it even when an assertion
            // fails; otherwise the new name would stay in the home page title seen by later tests.
            string old = Global("SiteName");
            try
            {
                // Posting the button's name with a value is how a WebForms submit button raises
                // its click, so this runs the page's save handler.
                Assert.Contains("保存成功", Post(client, "/Manager/site_basics_config.aspx", "ttSiteName", "第十号站", "btnSave", "保存"));
                Assert.Contains("value=\"第十号站\"", Get(client, "/Manager/site_basics_config.aspx"));
                Assert.Contains("<title>第十号站</title>", Get(client, "/"));
            }
            finally
            {
                site.SetGlobal("SiteName", old);
            }
        }

        [Fact]
        public void EachSettingsPageSavesItsValueAndShowsItAgain()
        {
            var client = site.Admin();
            // Each row holds the page path, the input name, the value to type, the button to press
            // and the tbGlobal key where the value lands. The key need not match the input name;
            // for example, txtForbiddenSubmitIP is stored as BlockToSubmitIPs.
            var cases = new[]
            {
                new[] { "/Manager/site_columns_config.aspx", "txtNewsPageSizeDefault", "13", "Button2", "NewsPageSizeDefault" },
                new[] { "/Manager/site_other_config.aspx", "txtSearchingPageSizeDefault", "17", "Button2", "SearchingPageSizeDefault" },
                new[] { "/Manager/site_other_config.aspx", "txtForbiddenSubmitIP", "10.0.0.9", "Button2", "BlockToSubmitIPs" },
                new[] { "/Manager/site_detail_config.aspx", "txtQQ1", "10101", "Button2", "ServiceQQ1" },
                new[] { "/Manager/site_adv_config.aspx", "txtSignalCode", "SIG10", "Button2", "SignalCode" },
                new[] { "/Manager/talk99_config.aspx", "txtTalk99ID", "T99", "btnSave", "Talk99.Talk99ID" },
            };
            foreach (var c in cases)
            {
                string old = Global(c[4]);
                try
                {
                    // The button name is posted as its own value, which is enough to raise its
                    // click.
                    string answer = Post(client, c[0], c[1], c[2], c[3], c[3]);
                    // On failure the message names the page plus the text from "Exception" through
                    // the next tag boundary, which pulls the error out of a server error page. The
                    // match is empty when no such text exists.
                    Assert.True(answer.Contains("保存成功"), c[0] + ": " + Regex.Match(answer, "Exception[^<]*<[^<]*").Value);
                    Assert.Equal(c[2], Global(c[4]));
                    // Expects the value attribute directly before the name attribute, so this
                    // depends on the attribute order the pages render.
                    Assert.Contains("value=\"" + c[2] + "\" name=\"" + c[1] + "\"", Get(client, c[0]));
                }
                finally
                {
                    site.SetGlobal(c[4], old);
                }
            }
        }

        [Fact]
        public void TheNewsPageSizeSettingPagesTheListOfACategoryWithoutASizeOfItsOwn()
        {
            string old = Global("NewsPageSizeDefault");
            try
            {
                // A page size of 3 with four news rows gives 3 rows on page one and a page count
                // of 2, since 4 / 3 rounds up to 2.
                Post(site.Admin(), "/Manager/site_columns_config.aspx", "txtNewsPageSizeDefault", "3", "Button2", "Button2");
                // The new category sets no page size of its own, so its list has to fall back to
                // NewsPageSizeDefault.
                site.Db.Excute("INSERT INTO tbNewsColumn (ParentID, Title, Enable) VALUES (1, 'pages10', 1)");
                // Reads max(ID) right after the insert to get the new row; this relies on no other
                // test inserting at the same time.
                int id = Convert.ToInt32(site.Db.FromSql("select max(ID) from tbNewsColumn").ToScalar());
                for (int i = 1; i <= 4; i++)
                    site.Db.Excute("INSERT INTO tbNews (ColumnID, Title, Enable, ShowTime) VALUES (" + id + ", 'p10-" + i + "', 1, datetime('now','localtime','-" + i + " day'))");
                // The public list URL takes the sid from the VW_NewsColumn view, not the numeric
                // ID.
                string sid = site.Db.FromSql("select sid from VW_NewsColumn where ID = " + id).ToScalar().ToString();
                string html = Get(site.Client(), "/News/News_List.aspx?sid=" + sid);
                // All four titles match p10-\d, so exactly 3 matches means a single page of 3
                // rows.
                Assert.Equal(3, Regex.Matches(html, "p10-\\d").Count);
                Assert.Contains("1/2页", html);
            }
            finally
            {
                site.SetGlobal("NewsPageSizeDefault", old);
            }
        }

        [Fact]
        public void SmtpSettingsAreSavedAndTheTestMailReachesTheSink()
        {
            var client = site.Admin();
            string[] keys = { "SMTP.Server", "SMTP.Port", "SMTP.Username", "SMTP.Sender", "SMTP.Password", "SMTP.DisplayName" };
            // Snapshot of every SMTP key, restored one by one in finally.
            var old = keys.ToDictionary(k => k, Global);
            try
            {
                // The sink is disposed when the using block ends, after WaitFor has returned; its
                // Port is where the site is told to send.
                using (var sink = new SmtpSink())
                {
                    // Username and password are posted empty, and "txtSmptPort" is spelled as the
                    // page names it. The recipient box holds two addresses separated by a
                    // full-width semicolon, and only the first is waited for below.
                    string answer = Post(client, "/Manager/site_email_config.aspx", "txtSmtpServer", "127.0.0.1", "txtSmptPort", sink.Port.ToString(),
                        "txtSmtpUsername", "", "txtSmtpPin", "", "txtDisplayName", "站点10", "txtEmail", "to10@example.com；x@example.com", "btnTest", "测试");
                    Assert.Contains("已经发送邮件至您邮箱", answer);
                    // A non-null result from WaitFor is taken as the message having arrived at the
                    // sink.
                    Assert.NotNull(sink.WaitFor("to10@example.com"));
                    // Pressing the test button also stores the settings, which is why the port can
                    // be read back from tbGlobal.
                    Assert.Equal(sink.Port.ToString(), Global("SMTP.Port"));
                }
            }
            finally
            {
                foreach (var k in keys) site.SetGlobal(k, old[k]);
            }
        }

        [Fact]
        public void NavigationMenuEntryIsAddedDisabledAndDeleted()
        {
            var client = site.Admin();
            // Navigation entries are kept in Config/Mune.xml rather than the database, so the
            // entry is looked up in that file.
            string file = System.IO.Path.Combine(site.SiteDir, "Config", "Mune.xml");
            Assert.Contains("添加导航设置“导航十”成功", Post(client, "/Manager/Mune_config_edit.aspx", "txtTitle", "导航十", "txtURL", "/n10.html", "ddltype", "1", "ddlColumns", "0", "chkEnable", "on", "ddlRanking", "50", "btnSave", "保存"));
            // Takes the OID element that sits directly before the new entry's Title; Groups[1] is
            // empty if nothing matches.
            string oid = Regex.Match(System.IO.File.ReadAllText(file), "<OID>(\\d+)</OID>\\s*<Title>导航十</Title>").Groups[1].Value;
            // The generated OID begins with the digits of the current year.
            Assert.StartsWith(DateTime.Now.Year.ToString(), oid);
            Assert.Contains("value=\"" + oid + "\"", Get(client, "/Manager/Mune_config.aspx"));
            // Posting chkItem with the OID, with __EVENTTARGET set to a LinkButton's ID, selects
            // that row and raises the button's postback; lnkBtnDisable should set Enable to 0.
            Post(client, "/Manager/Mune_config.aspx", "chkItem", oid, "__EVENTTARGET", "lnkBtnDisable");
            // The lazy (.|\s)*? crosses line breaks and stops at the first Enable element after
            // this OID.
            Assert.Matches("<OID>" + oid + "</OID>(.|\\s)*?<Enable>0</Enable>", System.IO.File.ReadAllText(file));
            // LinkButton1 deletes the selected rows, and the answer reports a count of one.
            Assert.Contains("1 条记录已被删除", Post(client, "/Manager/Mune_config.aspx", "chkItem", oid, "__EVENTTARGET", "LinkButton1"));
            Assert.DoesNotContain(oid, System.IO.File.ReadAllText(file));
        }

        [Fact]
        public void SiteMapCategoryAndEntryAreWrittenToTheHtmlAndXmlSiteMaps()
        {
            var client = site.Admin();
            // Saving a category rewrites sitemap.html immediately, since the file is read next
            // without any further step.
            Assert.Contains("成功", Post(client, "/Manager/sitemap_column_edit.aspx", "txtTitle", "地图分类十", "txtURL", "/c10.html", "ddlRanking", "50", "chkEnable", "on", "Button1", "Button1"));
            // The category's ID is needed as the ddlColumns value when adding an entry under it.
            int column = site.Db.From<tbSiteMapColumn>().Where(tbSiteMapColumn._.Title == "地图分类十").ToFirst().ID;
            Assert.Contains("地图分类十", System.IO.File.ReadAllText(System.IO.Path.Combine(site.SiteDir, "sitemap.html")));
            // The entry has a desktop URL and a mobile URL: the first goes into sitemap.xml and
            // the second into Mobile/sitemap.xml.
            Assert.Contains("成功", Post(client, "/Manager/SiteMaps_edit.aspx", "txtTitle", "条目十", "ddlColumns", column.ToString(), "txtURL", "/e10.html", "txtMURL", "/m/e10.html",
                "ddlPriority", "0.8", "ddlChangeFreq", "daily", "ddlRanking", "50", "chkEnable", "on", "Button1", "Button1"));
            // Expects loc and changefreq adjacent with no whitespace between them.
            Assert.Contains("<loc>/e10.html</loc><changefreq>daily</changefreq>", System.IO.File.ReadAllText(System.IO.Path.Combine(site.SiteDir, "sitemap.xml")));
            Assert.Contains("<loc>/m/e10.html</loc>", System.IO.File.ReadAllText(System.IO.Path.Combine(site.SiteDir, "Mobile", "sitemap.xml")));
        }

        [Fact]
        public void RebuildingTheSiteMapPutsTheTopHeaderMenuEntriesIntoIt()
        {
            var client = site.Admin();
            // btnInitHtml rebuilds tbSiteMap from the menu entries before the rows are read.
            PostFor(client, "/Manager/SiteMap.aspx", "btnInitHtml", "x");
            var rows = site.Db.From<tbSiteMap>().ToList();
            // Priority is stored as the string "1.0", not a number.
            Assert.Contains(rows, r => r.Title == "首页" && r.URL == "/" && r.ColumnID == 2 && r.Priority == "1.0");
            Assert.Contains("<loc>/</loc>", System.IO.File.ReadAllText(System.IO.Path.Combine(site.SiteDir, "sitemap.xml")));
        }

        [Fact]
        public void CustomPageSeoRewritesThePageFilesTitleAndMeta()
        {
            var client = site.Admin();
            // The page file must exist before the SEO record is saved, because the save edits that
            // file's head in place.
            string file = System.IO.Path.Combine(site.SiteDir, "about10.html");
            System.IO.File.WriteAllText(file, "<html><head><title>旧</title><meta name=\"keywords\" content=\"old\" /></head><body></body></html>");
            // The meta title contains < and >, which must come out HTML-encoded inside the title
            // element.
            Assert.Contains("成功", Post(client, "/Manager/sitepage_edit.aspx", "txtTitle", "关于十", "txtURL", "/about10.html", "txtMetaTitle", "新标题<十>", "txtMetaKeywords", "k10", "Button1", "Button1"));
            string html = System.IO.File.ReadAllText(file);
            Assert.Contains("<title>新标题&lt;十&gt;</title>", html);
            Assert.Contains("<meta name=\"keywords\" content=\"k10\" />", html);
            Assert.NotNull(site.Db.From<tbSitePage>().Where(tbSitePage._.PageURL == "/about10.html").ToFirst());
            // A URL with no file behind it gets the "不存在" answer instead of being saved.
            Assert.Contains("不存在", Post(client, "/Manager/sitepage_edit.aspx", "txtTitle", "无", "txtURL", "/none10.html", "Button1", "Button1"));
        }

        [Fact]
        public void SubSiteRecordIsAddedAndListed()
        {
            var client = site.Admin();
            // The subtitle, subkeyword and subDescription inputs are joined with "$$" into
            // ContactInfo, giving "t$$k$$d" here.
            Assert.Contains("成功", Post(client, "/Manager/subsite_info_edit.aspx", "txtTitle", "分站十", "txtDomain", "s10.example.com", "txtChnName", "张十", "subtitle", "t", "subkeyword", "k", "subDescription", "d", "btnSave", "btnSave"));
            var row = site.Db.From<tbSubsiteInfo>().Where(tbSubsiteInfo._.Domain == "s10.example.com").ToFirst();
            Assert.Equal("t$$k$$d", row.ContactInfo);
            // TimeSpan.Days gives whole days; the record must run exactly 30 days from FormTime to
            // ToTime.
            Assert.Equal(30, (row.ToTime - row.FormTime).Days);
            Assert.Contains("s10.example.com", Get(client, "/Manager/subsite_info.aspx"));
        }

        [Fact]
        public void CustomFormGetsFieldsAndItsSubmissionsAreListedAndAnswered()
        {
            var client = site.Admin();
            // Posting without oid creates the form; its Temp column is then expected to hold
            // markup containing "customform".
            Assert.Contains("保存成功", Post(client, "/Manager/tbForms_edit.aspx", "txtTitle", "表单十", "txtTimes", "0", "chkEnable", "on", "btnSave", "保存"));
            var form = site.Db.FromSql("select ID, Temp from tbForms where Title = '表单十'").ToDataTable().Rows[0];
            string oid = form["ID"].ToString();
            Assert.Contains("customform", (string)form["Temp"]);
            // saving it again keeps its email template, and with no limit chosen the number typed is not kept
            site.Db.Excute("update tbForms set EmailSurgery = '<p>谢谢十</p>' where ID = " + oid);
            // With rdoTimes set to rdoTimesNo, the typed 3 is discarded and Times is stored as 0.
            Assert.Contains("保存成功", Post(client, "/Manager/tbForms_edit.aspx?oid=" + oid, "txtTitle", "表单十", "rdoTimes", "rdoTimesNo", "txtTimes", "3", "chkEnable", "on", "btnSave", "保存"));
            var saved = site.Db.FromSql("select EmailSurgery, Times from tbForms where ID = " + oid).ToDataTable().Rows[0];
            Assert.Equal("<p>谢谢十</p>|0", saved["EmailSurgery"] + "|" + saved["Times"]);
            Post(client, "/Manager/tbFields_edit.aspx?oid=" + oid, "txtTitle", "姓名十", "RadiotType", "text", "txtLength", "30", "chkEnable", "on", "rdoListShow", "rdoListShowYes", "ddlRanking", "50", "Button1", "Button1");
            // hdValue holds the options separated by "$$", with each option's parts separated by
            // "||"; it is stored verbatim in Other.
            Post(client, "/Manager/tbFields_edit.aspx?oid=" + oid, "txtTitle", "性别十", "RadiotType", "radio", "hdValue", "男||1||0$$女||2||0", "chkEnable", "on", "rdoListShow", "rdoListShowYes", "ddlRanking", "50", "Button1", "Button1");
            // Ordering by ID makes fields[0] the text field and fields[1] the radio field.
            var fields = site.Db.FromSql("select ID, Type, Other from tbFields where OID = " + oid + " order by ID").ToDataTable().Rows;
            Assert.Equal("radio", fields[1]["Type"]);
            Assert.Equal("男||1||0$$女||2||0", fields[1]["Other"]);
            Assert.Contains("性别十", Get(client, "/Manager/tbFields.aspx?oid=" + oid));
            // what the public form posted
            site.Db.Excute(string.Format("insert into tbLeaveMessage (OID, Title, Other) values ({0}, '留言十', '$${1}||张三$${2}||1$$')", oid, fields[0]["ID"], fields[1]["ID"]));
            int id = Convert.ToInt32(site.Db.FromSql("select max(ID) from tbLeaveMessage").ToScalar());
            // The submission list shows each answer in its own cell, in field order.
            Assert.Contains("<td>张三</td><td>1</td>", Get(client, "/Manager/tbLeaveMessage_page.aspx?oid=" + oid));
            // The edit page names its inputs by field type and ID, such as text_<id> and
            // radio_<id>, and saving rebuilds Other from them.
            Assert.Contains("成功", Post(client, "/Manager/tbLeaveMessage_edit.aspx?oid=" + id, "text_" + fields[0]["ID"], "李四", "radio_" + fields[1]["ID"], "2",
                "txtManagerReply", "已回复十", "txtTitle", "留言十", "chkEnable", "on", "ddlRanking", "50", "btnSave", "btnSave"));
            var row = site.Db.FromSql("select Other, ManagerReply from tbLeaveMessage where ID = " + id).ToDataTable().Rows[0];
            Assert.Equal(string.Format("$${0}||李四$${1}||2$$", fields[0]["ID"], fields[1]["ID"]), row["Other"]);
            Assert.Equal("已回复十", row["ManagerReply"]);
            // the fields deleted from the list, the last one too
            Assert.DoesNotContain("性别十", Post(client, "/Manager/tbFields.aspx?oid=" + oid, "__EVENTTARGET", "lnkBtnDel", "chkItem", fields[0]["ID"].ToString(), "chkItem", fields[1]["ID"].ToString()));
        }

        /// <summary>An Excel book (xlsx or xls) of a title row and two rows, built with NPOI; without titles, its first row is empty.</summary>
        private static byte[] Book(bool xlsx, bool titles = true)
        {
            // HSSF writes .xls and XSSF writes .xlsx; the cast gives the conditional expression
            // one common type.
            NPOI.SS.UserModel.IWorkbook book = xlsx ? (NPOI.SS.UserModel.IWorkbook)new NPOI.XSSF.UserModel.XSSFWorkbook() : new NPOI.HSSF.UserModel.HSSFWorkbook();
            var sheet = book.CreateSheet("s");
            // Without titles the first entry is an empty array, so row 0 is created but given no
            // cells.
            string[][] rows = { titles ? new[] { "名称", "价格" } : new string[0], new[] { "苹果", "3" }, new[] { "香蕉", "5" } };
            for (int r = 0; r < rows.Length; r++)
            {
                var row = sheet.CreateRow(r);
                if (rows[r].Length == 0) continue;
                row.CreateCell(0).SetCellValue(rows[r][0]);
                // The title row gets text cells, while data rows store the price as a numeric
                // double, so the import has to read numeric cells.
                if (r == 0) row.CreateCell(1).SetCellValue(rows[r][1]); else row.CreateCell(1).SetCellValue(double.Parse(rows[r][1]));
            }
            // The workbook is written into memory and its bytes are returned for upload.
            using (var ms = new System.IO.MemoryStream()) { book.Write(ms); return ms.ToArray(); }
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void ExcelImportMakesATableTheViewerShowsAndDeletingDropsIt(bool xlsx)
        {
            var client = site.Admin();
            string title = "导入十" + (xlsx ? "x" : "s");
            // Builds the multipart upload by hand. The page is fetched first and each hidden
            // input, such as the WebForms state fields, is copied in HTML-decoded so the postback
            // is accepted.
            Func<string, byte[], string> upload = (path, book) =>
            {
                var content = new MultipartFormDataContent();
                // The pattern assumes hidden inputs list type, name, id and value in that order.
                foreach (Match m in Regex.Matches(Get(client, path), "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
                    content.Add(new StringContent(WebUtility.HtmlDecode(m.Groups[2].Value)), m.Groups[1].Value);
                content.Add(new StringContent(title), "txtTitle");
                content.Add(new StringContent("50"), "ddlRanking");
                content.Add(new StringContent("Button1"), "Button1");
                content.Add(new ByteArrayContent(book), "fu1", xlsx ? "book.xlsx" : "book.xls");
                var request = new HttpRequestMessage(HttpMethod.Post, path) { Content = content };
                request.Headers.Referrer = new Uri(site.BaseUrl + path);
                // Blocks on .Result so the lambda can return the response text synchronously.
                return client.SendAsync(request).Result.Content.ReadAsStringAsync().Result;
            };
            Assert.Contains("成功", upload("/Manager/daorus_edit.aspx", Book(xlsx)));
            var import = site.Db.From<tbImports>().Where(tbImports._.Title == title).ToFirst();
            // The import creates its own table with the tbGeneration_ prefix and records the
            // column titles in Josn as quoted JSON strings.
            Assert.StartsWith("tbGeneration_", import.TbName);
            Assert.Contains("\"名称\"", import.Josn);
            // Only the two data rows are counted; the title row becomes column names.
            Assert.Equal(2, Convert.ToInt32(site.Db.FromSql("select count(*) from [" + import.TbName + "]").ToScalar()));
            // a new file that cannot be imported leaves the imported rows
            upload("/Manager/daorus_edit.aspx?oid=" + import.ID, Book(xlsx, titles: false));
            Assert.Equal(2, Convert.ToInt32(site.Db.FromSql("select count(*) from [" + import.TbName + "]").ToScalar()));
            string viewer = Get(client, "/Manager/showtables.aspx?tb=" + import.TbName);
            Assert.Contains("<th>名称</th>", viewer);
            Assert.Contains("<td>香蕉</td>", viewer);
            // LinkDel removes the import, and its generated table must then be gone from
            // sqlite_master.
            Post(client, "/Manager/daoru01.aspx", "chkItem", import.ID.ToString(), "__EVENTTARGET", "LinkDel");
            Assert.Equal(0L, Convert.ToInt64(site.Db.FromSql("select count(*) from sqlite_master where name = '" + import.TbName + "'").ToScalar()));
            // Once the table is gone, the viewer answers with a Location that ends at the import
            // list page.
            Assert.EndsWith("/Manager/daoru01.aspx", client.GetAsync("/Manager/showtables.aspx?tb=" + import.TbName).Result.Headers.Location.OriginalString);
        }

        [Fact]
        public void TemplateCategoryFolderIsScannedIntoATemplateRecord()
        {
            var client = site.Admin();
            // The category folder holds index.html plus an empty .txt file whose name supplies the
            // title suffix.
            string folder = System.IO.Path.Combine(site.SiteDir, "Templates", "T10");
            System.IO.Directory.CreateDirectory(folder);
            System.IO.File.WriteAllText(System.IO.Path.Combine(folder, "index.html"), "<html>t10</html>");
            System.IO.File.WriteAllText(System.IO.Path.Combine(folder, "蓝色.txt"), "");
            Assert.Contains("成功", Post(client, "/Manager/template_column_edit.aspx", "txtTitle", "模版分类十", "txtType", "/Templates/T10", "ddlMenus", "0", "ddlRanking", "50", "chkEnable", "on", "btnSave", "保存"));
            // LinkButton1 on template.aspx scans the category folders; the resulting PageURL is
            // lower-cased.
            Assert.Contains("/templates/t10/index.html", Post(client, "/Manager/template.aspx", "__EVENTTARGET", "LinkButton1"));
            var row = site.Db.From<tbTemplate>().Where(tbTemplate._.PageURL == "/templates/t10/index.html").ToFirst();
            // The title joins the category title and the .txt file name (without extension) with
            // "——".
            Assert.Equal("模版分类十——蓝色", row.Title);
        }

        [Fact]
        public void TemplateMarketStandInIsSearchedAndATemplateIsHandedToTheParent()
        {
            var client = site.Admin();
            // Searches the Title field for the keyword, so only matching template names should be
            // listed.
            string list = Get(client, "/Manager/SearchTemplates.aspx?types=news&keyword=" + WebUtility.UrlEncode("图文") + "&field=Title");
            Assert.Contains("图文新闻", list);
            Assert.DoesNotContain("简洁新闻", list);
            // Selecting template 101 answers with script calling callback, with the template
            // content in JSON.
            string answer = Post(client, "/Manager/SearchTemplates.aspx?types=news", "hdSelectTemp", "101", "btnSave", "下载");
            Assert.Contains("callback('正在下载模版中", answer);
            // The backslashes make the expected text "content":"<div class=\"news\">", with the
            // inner quotes escaped as they appear in JSON.
            Assert.Contains("\"content\":\"<div class=\\\"news\\\">", answer);
            // An ID with no template behind it gets the "该单篇模版不存在" message instead.
            Assert.Contains("该单篇模版不存在", Post(client, "/Manager/SearchTemplates.aspx?types=news", "hdSelectTemp", "999", "btnSave", "下载"));
            Assert.Contains("产品列表", Get(client, "/Manager/SearchColumnTemplates.aspx?type=product&page=nvtemps&keyword=" + WebUtility.UrlEncode("产品") + "&field=Title"));
        }

        [Fact]
        public void NvControlSnippetIsAdded()
        {
            var client = site.Admin();
            Assert.Contains("成功", Post(client, "/Manager/nvcontrols_edit.aspx", "txtTitle", "片段十", "txtMark", "demo10", "ddlTemplateType", "0", "txtContent", "<b>hi</b>", "ddlRanking", "50", "Button1", "Button1"));
            // The content is stored as posted, not HTML-encoded.
            Assert.Equal("<b>hi</b>", site.Db.FromSql("select Content from tbNVControls where Mark = 'demo10'").ToScalar());
            Assert.Contains("demo10", Get(client, "/Manager/nvcontrols.aspx"));
        }

        [Fact]
        public void TemplateFileIsEditedKeepingABackup()
        {
            var client = site.Admin();
            // Lower-case "templates" matches the PageURL inserted below.
            string folder = System.IO.Path.Combine(site.SiteDir, "templates", "e10");
            System.IO.Directory.CreateDirectory(folder);
            System.IO.File.WriteAllText(System.IO.Path.Combine(folder, "index.html"), "<html>old</html>");
            site.Db.Excute("insert into tbTemplate (ColumnID, Title, PageURL, Enable) values (1, '模版十', '/templates/e10/index.html', 1)");
            int id = Convert.ToInt32(site.Db.FromSql("select max(ID) from tbTemplate").ToScalar());
            Assert.Contains("成功", Post(client, "/Manager/template_edit.aspx?oid=" + id, "txtContent", "<html>new10</html>", "IsEditor", "IsEditorNo", "Button1", "Button1"));
            Assert.Contains("new10", System.IO.File.ReadAllText(System.IO.Path.Combine(folder, "index.html")));
            // The old content is copied to a file matching index.html*.bak, and Single requires
            // exactly one such backup.
            Assert.Contains("<html>old</html>", System.IO.File.ReadAllText(System.IO.Directory.GetFiles(folder, "index.html*.bak").Single()));
        }

        [Fact]
        public void TheTemplateChooserListsTheShippedTemplatesOfTheTypeAsked()
        {
            var client = site.Admin();
            // Each pair holds the page parameter and the folder under /Template that appears in
            // the chooser's data-path.
            foreach (var page in new[] { new[] { "nvtemps", "List" }, new[] { "nvindextemps", "Index" }, new[] { "detailedpagetemps", "DetailedTemp" } })
            {
                string list = Get(client, "/Manager/nvtemps.aspx?type=news&page=" + page[0]);
                Assert.Contains("data-name=\"News01\" data-path=\"/Template/" + page[1] + "/News01/index.html\"", list);
                // Help01 must not appear in a list asked for with type=news.
                Assert.DoesNotContain("Help01", list);
            }
        }

        [Fact]
        public void OneClickRegenerationWritesTheNewsPagesAndReportsProgressAsJson()
        {
            var client = site.Admin();
            // FirstPage /html/news/k10 becomes the output file html/news/k10.html, and
            // DetaiPageURL names the News01 detail template.
            site.Db.Excute("insert into tbNews (ColumnID, Title, Enable, ShowTime, Content, DetaiPageURL, FirstPage) values (1, '新闻十', 1, '2020-01-01 00:00:00', '正文十', 'News01', '/html/news/k10')");
            // The same ids value 4 is passed to OneKeyLing in the next request.
            Assert.Contains("name=\"ids\" value=\"4\"", Get(client, "/Manager/OneKeyHTML.aspx"));
            // checkOneLoad=true starts a run and reports the generation state; later calls without
            // it advance the same run.
            string answer = Get(client, "/Manager/OneKeyLing.aspx?checkOneLoad=true&ids=4");
            Assert.Contains("\"State\":\"generation\"", answer);
            Assert.Contains("\"Title\":\"资讯管理\"", answer);
            // Polls at most 50 times, stopping as soon as an answer contains "complete".
            for (int i = 0; i < 50 && !answer.Contains("\"complete\""); i++) answer = Get(client, "/Manager/OneKeyLing.aspx");
            Assert.Contains("\"State\":\"complete\"", answer);
            Assert.Contains("<h1>新闻十</h1>", System.IO.File.ReadAllText(System.IO.Path.Combine(site.SiteDir, "html", "news", "k10.html")));
            Assert.True(System.IO.File.Exists(System.IO.Path.Combine(site.SiteDir, "sitemap.xml")));

            // an article whose detail template is gone is counted as an error and the run goes on
            site.Db.Excute("insert into tbAgent (ColumnID, Title, Enable, ShowTime, DetaiPageURL, FirstPage) values (1, '加盟十无模板', 1, '2020-01-01 00:00:00', 'Agent10', '/html/agent/g10'), (1, '加盟十', 1, '2020-01-01 00:00:00', 'Agent01', '/html/agent/k10')");
            try
            {
                // Every response is appended to answers, so ErrorCount 1 is found whichever
                // progress report carried it.
                string answers = answer = Get(client, "/Manager/OneKeyLing.aspx?checkOneLoad=true&ids=277&SelectCount=1");
                for (int i = 0; i < 50 && !answer.Contains("\"complete\""); i++) answers += answer = Get(client, "/Manager/OneKeyLing.aspx?SelectCount=1");
                Assert.Contains("\"State\":\"complete\"", answer);
                Assert.Contains("\"ErrorCount\":1", answers);
                Assert.Contains("<h1>加盟十</h1>", System.IO.File.ReadAllText(System.IO.Path.Combine(site.SiteDir, "html", "agent", "k10.html")));
            }
            finally
            {
                // Deleting both rows keeps later runs from meeting the row with no template.
                site.Db.Excute("delete from tbAgent where Title like '加盟十%'");
            }
        }

        [Fact]
        public void WatermarkSettingsAreSavedWhileWatermarkingIsOn()
        {
            var client = site.Admin();
            // With ToggleWatermark false, the page must redirect to error_cs.aspx instead of
            // showing the form.
            site.SetGlobal("Watermark.ToggleWatermark", "false");
            Assert.Contains("error_cs.aspx", client.GetAsync("/Manager/Watermark_gb2312.aspx").Result.Headers.Location.ToString());
            site.SetGlobal("Watermark.ToggleWatermark", "true");
            try
            {
                // The colour is posted without "#" and read back with it; rbsDisplayPosition 3
                // must come back checked.
                Assert.Contains("保存成功", Post(client, "/Manager/Watermark_gb2312.aspx", "cbxWatermarkType", "on", "txtTextWatermarkText", "水印十", "ddlFontSize", "12", "txtFontColor", "ff0000", "rbsDisplayPosition", "3", "hdalpha", "60", "Button2", "保存"));
                Assert.Equal("水印十", Global("Watermark.TextWatermarkText"));
                Assert.Equal("#ff0000", Global("Watermark.FontColor"));
                Assert.Contains("value=\"3\" checked=\"checked\"", Get(client, "/Manager/Watermark_gb2312.aspx"));
            }
            finally
            {
                // Reset to null in finally whatever the outcome.
                site.SetGlobal("Watermark.ToggleWatermark", null);
            }
        }

        [Fact]
        public void BulkReplacementListsTheTextColumnsOfTheChosenTable()
        {
            // Setting __EVENTTARGET to ddlTabName while posting its new value triggers the
            // dropdown's postback as if the user had changed the selection. Options take the form
            // "Column[type]".
            string page = Post(site.Admin(), "/Manager/BatchReplacement.aspx", "__EVENTTARGET", "ddlTabName", "ddlTabName", "tbNews");
            Assert.Contains("<option value=\"Title[varchar]\">", page);
            // No "ID[" option appears, so numeric columns are left out of the list.
            Assert.DoesNotContain("ID[", page);
            Assert.Contains("<option value=\"ExtendTag[varchar]\">", Post(site.Admin(), "/Manager/BatchReplacement.aspx", "__EVENTTARGET", "ddlTabName", "ddlTabName", "tbProductColumn"));
        }
    }
}
