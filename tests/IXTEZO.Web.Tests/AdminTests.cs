// The back end's jobs through HTTP: sign-in, home menu, administrators and rights, system menu,
// operation log, error/message/captcha pages, SQL console, own account, clearing static pages,
// renaming the back end's folder, the update page and the training-portal sign-on.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading;
using IXTEZO.Entities;
using Xunit;
using static IXTEZO.Web.Tests.WebForms;

namespace IXTEZO.Web.Tests
{
    /// <summary>
    /// The tests in the "site" collection share one SiteFixture, and xUnit runs a collection's
    /// tests one after another. Each test can therefore change the shared database, global settings
    /// and Web.config. It must put back anything the next test depends on.
    /// </summary>
    [Collection("site")]
    public class AdminTests
    {
        /// <summary>
        /// The started site, its database and its folder. It is shared by every test in the
        /// collection, so a row or file one test adds can still be there in later tests.
        /// </summary>
        private readonly SiteFixture site;

        /// <summary>
        /// xUnit passes in the fixture of the "site" collection and creates a new instance of this
        /// class for each test.
        /// </summary>
        public AdminTests(SiteFixture site)
        {
            this.site = site;
        }

        #region helpers
        /// <summary>
        /// Redirects are not followed, so tests can assert on the 302 Found status and read the
        /// Location header to learn where the back end sends the browser.
        /// </summary>
        private HttpClient Client()
        {
            return site.Client(followRedirects: false);
        }

        /// <summary>
        /// Writes "true" or "false" straight into the tbGlobal row named EnableVerifyCode, through
        /// the database rather than the back end's pages.
        /// </summary>
        private void VerifyCode(bool on)
        {
            site.Db.Update<tbGlobal>(tbGlobal._.Value, on ? "true" : "false", tbGlobal._.Name == "EnableVerifyCode");
        }

        /// <summary>Signs in with the verification code turned off (the global setting EnableVerifyCode).</summary>
        private HttpResponseMessage Login(HttpClient client, string user = "admin", string password = "admin888", string folder = "Manager")
        {
            // The code check is switched off on every sign-in, so a test that turned it on does
            // not make later sign-ins fail. The "1" posted in txtValidCode is then never checked.
            VerifyCode(false);
            // The folder parameter lets the folder-rename test sign in under the new folder name
            // with the same form fields.
            return PostFor(client, "/" + folder + "/index.aspx", "txtUserName", user, "txtUserPassword", password, "txtValidCode", "1", "btnLogin", "登录");
        }

        /// <summary>
        /// Saves an enabled administrator with an MD5 password and empty rights, then looks the ID
        /// up by user name. This depends on the name being unique, which is why each test picks its
        /// own name.
        /// </summary>
        private int AddAdmin(string name, string password, bool isSystem = false)
        {
            var admin = new tbAdmin { UserName = name, UserPassword = Md5(password), ChnName = name, Authority = "", Enable = true, isSystem = isSystem };
            site.Db.Save(admin);
            return site.Db.From<tbAdmin>().Where(tbAdmin._.UserName == name).ToFirst().ID;
        }

        /// <summary>
        /// Lower-case hex of the MD5 of the UTF-8 bytes: two digits per byte, 32 characters in all.
        /// This is the form the own-account test expects to find in UserPassword.
        /// </summary>
        private static string Md5(string s)
        {
            using (var md5 = System.Security.Cryptography.MD5.Create())
                return string.Concat(md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(s)).Select(b => b.ToString("x2")));
        }

        /// <summary>
        /// Collects the href of every anchor whose target is "main", in page order. The rights test
        /// compares the whole list, so both order and count matter.
        /// </summary>
        private static List<string> MenuLinks(string home)
        {
            return Regex.Matches(home, "<a href=\"([^\"]*)\" target=\"main\">").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
        }

        /// <summary>
        /// Rewrites the live Web.config through the fixture, then waits 1.5 s. The wait gives the
        /// site time to take up the changed file before the next request, since a Web.config change
        /// restarts an ASP.NET application.
        /// </summary>
        private void EditWebConfig(Func<string, string> edit)
        {
            string path = Path.Combine(site.SiteDir, "Web.config");
            site.WriteWebConfig(edit(File.ReadAllText(path)));
            Thread.Sleep(1500);
        }
        #endregion

        /// <summary>
        /// The setting is switched on and left on; the next Login switches it off again.
        /// </summary>
        [Fact]
        public void LoginRefusesAWrongVerifyCodeWhileTheSettingIsOn()
        {
            using (var client = Client())
            {
                VerifyCode(true);
                // The captcha is fetched first with the sign-in page as referrer, because it is
                // only drawn for such a request. That way a code has been issued to this client
                // before "abcd" is posted against it.
                var request = new HttpRequestMessage(HttpMethod.Get, "/Tools/Tools_ValidCode.aspx");
                request.Headers.Referrer = new Uri(site.BaseUrl + "/Manager/index.aspx");
                client.SendAsync(request).Wait();
                var answer = PostFor(client, "/Manager/index.aspx", "txtUserName", "admin", "txtUserPassword", "admin888", "txtValidCode", "abcd", "btnLogin", "登录");
                Assert.Equal(HttpStatusCode.OK, answer.StatusCode);
                Assert.Contains("验证码错误或已过期", Text(answer));
            }
        }

        [Fact]
        public void LoginSignsInAndLogsItAndLogoutEndsTheSession()
        {
            using (var client = Client())
            {
                // Without a session the home page redirects to the sign-in page.
                var home = client.GetAsync("/Manager/home.aspx").Result;
                Assert.Equal(HttpStatusCode.Found, home.StatusCode);
                Assert.StartsWith("/Manager/index.aspx", home.Headers.Location.OriginalString);

                Assert.Contains("用户名或密码错误", Text(Login(client, password: "wrong")));
                // The count is read after the failed attempt, so the +1 below counts only the
                // successful sign-in.
                int logins = site.Db.From<tbAdmin>().Where(tbAdmin._.UserName == "admin").ToFirst().UserLogins;
                var answer = Login(client);
                Assert.Equal(HttpStatusCode.Found, answer.StatusCode);
                Assert.Equal("/Manager/home.aspx", answer.Headers.Location.OriginalString);
                Assert.Equal(logins + 1, site.Db.From<tbAdmin>().Where(tbAdmin._.UserName == "admin").ToFirst().UserLogins);
                Assert.True(site.Db.Exists<tbSystemLog>(tbSystemLog._.UserName == "admin" & tbSystemLog._.ShortDesc == "登录"));
                Assert.Equal(HttpStatusCode.OK, client.GetAsync("/Manager/admin_list.aspx").Result.StatusCode);

                // Logging out redirects to the sign-in page. After that, the same client is
                // redirected away from a page it could open a moment before.
                Assert.EndsWith("index.aspx", client.GetAsync("/Manager/admin_logout.aspx").Result.Headers.Location.OriginalString);
                Assert.Equal(HttpStatusCode.Found, client.GetAsync("/Manager/admin_list.aspx").Result.StatusCode);
            }
        }

        [Fact]
        public void HomeListsTheMenuAndRunsTheOneOffUpgradeSteps()
        {
            using (var client = Client())
            {
                Login(client);
                // The signed-in admin's home page holds the system settings menu and links to both
                // the administrator list and the operation log.
                string home = Get(client, "/Manager/home.aspx");
                Assert.Contains("系统设置", home);
                Assert.Contains("admin_list.aspx", MenuLinks(home));
                Assert.Contains("systemlog.aspx", MenuLinks(home));
                // The setting is empty, so the HTML5 uploader is on because /Manager/html5gallery.aspx is there.
                Assert.StartsWith("IsWebUploader = true;", Get(client, "/Manager/home.aspx?t=config"));
                // Every step is done once; the step that drops the compression module finds none to drop.
                Assert.Contains("key=\"gu\" value=\"true;1:true;2:true;3:true;4:true\"", File.ReadAllText(Path.Combine(site.SiteDir, "Web.config")));
                // The update page reports that the site is already at the latest version.
                Assert.Contains("当前已是最新版本", Get(client, "/Manager/system_update.aspx"));
            }
        }

        [Fact]
        public void AnAdministratorGetsRightsAndThenSeesOnlyTheGrantedMenu()
        {
            // Two clients mean two independent cookie sessions: the seeded admin, and the new
            // administrator signing in later.
            using (var admin = Client())
            using (var editor = Client())
            {
                Login(admin);
                // Added through the SQL console, edited (password) on the quick-edit page.
                PostFor(admin, "/executesql.aspx?zx=zx", "TextBox1", "insert into tbadmin (username,userpassword,chnname,enable,authority) values ('rights1','x','r',1,'')", "Button1", "提交");
                // The row came from the SQL console, so its ID is read back from the database.
                int id = site.Db.From<tbAdmin>().Where(tbAdmin._.UserName == "rights1").ToFirst().ID;
                // The quick-edit page sets the password to pw1, which the second client signs in
                // with below.
                Assert.Contains("成功", Text(PostFor(admin, "/Manager/adminModification.aspx?oid=" + id,
                    "txtChnName", "权限甲", "txtDepartment", "", "txtMPhone", "", "txtUserEmail", "", "txtPassword", "pw1", "btnSave", "保存")));
                // Not signed in yet: 0 logins, inside "at most 1", outside "at least 1".
                Assert.Contains(">rights1<", Get(admin, "/Manager/admin_list.aspx?ule=1"));
                Assert.DoesNotContain(">rights1<", Get(admin, "/Manager/admin_list.aspx?uls=1"));

                // Each checked item is posted as a separate chkItems value. They are stored in
                // posted order and joined by commas, giving "6-1,70-1".
                Assert.Contains("更新持有系统权限成功", Text(PostFor(admin, "/Manager/admin_permission.aspx?oid=" + id,
                    "chkItems", "6-1", "chkItems", "70-1", "btnSave", "保存权限")));
                Assert.Equal("6-1,70-1", site.Db.Get<tbAdmin>(id).Authority);

                Assert.Equal(HttpStatusCode.Found, Login(editor, "rights1", "pw1").StatusCode);
                // The new administrator's menu holds exactly these two links, in this order, and
                // nothing else.
                Assert.Equal(new List<string> { "/iindex.aspx", "admin_list.aspx" }, MenuLinks(Get(editor, "/Manager/home.aspx")));
                Assert.Equal(HttpStatusCode.OK, editor.GetAsync("/Manager/admin_list.aspx").Result.StatusCode);
                // A page not covered by the granted rights redirects to error_cs.aspx, which shows
                // the no-access message.
                var refused = editor.GetAsync("/Manager/admin_systemmenu.aspx").Result;
                Assert.StartsWith("/Manager/error_cs.aspx", refused.Headers.Location.OriginalString);
                Assert.Contains("您没有访问此页面的权限", Get(editor, refused.Headers.Location.OriginalString));
            }
        }

        [Fact]
        public void SystemMenuEntriesAreAddedEditedAndDisabled()
        {
            using (var client = Client())
            {
                Login(client);
                // The same form values are shared by the add, edit and copy posts; only the title
                // is put in front of them each time.
                string[] fields = { "txtHrefURL", "x_test.aspx", "ddlPrtMenu", "6", "cblProductModel$0", "on", "txtShortDesc", "",
                    "ddlOpenMethod", "main", "txtPhotoName", "", "txtCssClass", "", "ddlRanking", "60", "txtInputTime", "2024-01-02 03:04:05", "chkEnable", "on", "btnSave", "保存" };
                PostFor(client, "/Manager/admin_systemmenu_write.aspx", new[] { "txtTitle", "测试菜单" }.Concat(fields).ToArray());
                var menu = site.Db.From<tbSystemMenu>().Where(tbSystemMenu._.URL == "x_test.aspx").ToFirst();
                // The four permission values 1 to 4 are not among the posted fields. They are set
                // by the page itself when the entry is saved.
                Assert.Equal(new object[] { 6, "1", 1, 2, 3, 4, true }, new object[] { menu.ParentID, menu.ModelType, menu.Permission, menu.InsertPermission, menu.UpdatePermission, menu.DelPermission, menu.Enable });
                // The system administrators are given the new entry's rights, so it is in the menu at once.
                Assert.Contains("x_test.aspx", MenuLinks(Get(client, "/Manager/home.aspx")));

                // Posting with oid edits the existing entry in place.
                PostFor(client, "/Manager/admin_systemmenu_write.aspx?oid=" + menu.ID, new[] { "txtTitle", "测试菜单二" }.Concat(fields).ToArray());
                Assert.Equal("测试菜单二", site.Db.Get<tbSystemMenu>(menu.ID).Title);
                // With action=copy the same post saves a new entry under the new title. The
                // original entry keeps its edited title, as the next assertion shows.
                PostFor(client, "/Manager/admin_systemmenu_write.aspx?oid=" + menu.ID + "&action=copy", new[] { "txtTitle", "测试菜单三" }.Concat(fields).ToArray());
                Assert.Equal("测试菜单二", site.Db.Get<tbSystemMenu>(menu.ID).Title);
                int copy = site.Db.From<tbSystemMenu>().Where(tbSystemMenu._.Title == "测试菜单三").ToFirst().ID;

                // A postback whose __EVENTTARGET is lnkBtnDisable disables every entry ticked in
                // chkItem, so both the original and the copy are disabled in one request.
                Assert.Contains("禁用系统菜单成功", Text(PostFor(client, "/Manager/admin_systemmenu.aspx", "__EVENTTARGET", "lnkBtnDisable", "chkItem", menu.ID.ToString(), "chkItem", copy.ToString())));
                Assert.False(site.Db.Get<tbSystemMenu>(menu.ID).Enable);
                Assert.DoesNotContain("x_test.aspx", MenuLinks(Get(client, "/Manager/home.aspx")));

                int other = AddAdmin("menu1", "pw");
                // With oid, the system menu page saves rights as bare menu IDs with no suffix, so
                // the value becomes "4,20,21".
                Assert.Contains("更新持有系统权限成功", Text(PostFor(client, "/Manager/admin_systemmenu.aspx?oid=" + other, "chkItems", "4", "chkItems", "20", "chkItems", "21", "btnSave", "保存权限")));
                Assert.Equal("4,20,21", site.Db.Get<tbAdmin>(other).Authority);
                using (var menu1 = Client())
                {
                    Login(menu1, "menu1", "pw");   // a menu ID held alone grants that menu's rights
                    // news.aspx and news_edit.aspx open, while jobs.aspx sends the browser to the
                    // error page.
                    Assert.Equal(HttpStatusCode.OK, menu1.GetAsync("/Manager/news.aspx").Result.StatusCode);
                    Assert.Equal(HttpStatusCode.OK, menu1.GetAsync("/Manager/news_edit.aspx").Result.StatusCode);
                    Assert.StartsWith("/Manager/error_cs.aspx", menu1.GetAsync("/Manager/jobs.aspx").Result.Headers.Location.OriginalString);
                }
            }
        }

        [Fact]
        public void OperationLogListsTheLoginsAndEditsFilteredByUserAndDate()
        {
            using (var client = Client())
            {
                AddAdmin("logger1", "pw");
                // The same client signs in as logger1 and then as admin. Both sign-ins are logged,
                // and the enable postback that follows is made as admin.
                Login(client, "logger1", "pw");
                Login(client);
                PostFor(client, "/Manager/admin_systemmenu.aspx", "__EVENTTARGET", "lnkBtnEnable", "chkItem", "72");
                // Filtering by cuser keeps only logger1's rows.
                string rows = Get(client, "/Manager/systemlog.aspx?cuser=logger1");
                Assert.Contains("<td>logger1</td>", rows);
                Assert.DoesNotContain("<td>admin</td>", rows);
                // The cname filter finds the enable postback, logged as a change to ID 72.
                Assert.Contains("修改“ID:72”", Get(client, "/Manager/systemlog.aspx?cname=系统菜单"));
                // A starttime of yesterday still includes today's sign-in. A starttime of tomorrow
                // leaves no rows, and the page shows its no-log message.
                Assert.Contains("<td>logger1</td>", Get(client, "/Manager/systemlog.aspx?cuser=logger1&starttime=" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd")));
                Assert.Contains("暂无日志", Get(client, "/Manager/systemlog.aspx?cuser=logger1&starttime=" + DateTime.Now.AddDays(1).ToString("yyyy-MM-dd")));
            }
        }

        [Fact]
        public void BatchOperationPageIsForAdministratorEightOnly()
        {
            using (var admin = Client())
            using (var other = Client())
            {
                Login(admin);
                // The seeded admin gets the page with its TextBox1 field.
                Assert.Contains("name=\"TextBox1\"", Get(admin, "/Manager/BatchOperation.aspx"));
                int id = AddAdmin("batch1", "pw");
                // Given the page's menu right, he still meets the page's own rule.
                site.Db.Update<tbAdmin>(tbAdmin._.Authority, site.Db.From<tbSystemMenu>().Where(tbSystemMenu._.URL == "BatchOperation.aspx").ToFirst().ID + "-1", tbAdmin._.ID == id);
                Login(other, "batch1", "pw");
                var answer = other.GetAsync("/Manager/BatchOperation.aspx").Result;
                // The redirect target is fetched to read the refusal text that the page shows.
                Assert.Contains("您无权访问。", Get(other, answer.Headers.Location.OriginalString));
            }
        }

        [Fact]
        public void ErrorPageShowsTheDecryptedMessageAndTheReloadLink()
        {
            using (var client = Client())
            {
                Login(client);
                // A missing object ID on the write page redirects to the error page.
                var answer = client.GetAsync("/Manager/admin_systemmenu_write.aspx?oid=99999999").Result;
                // The follow-up request reads the message carried in that redirect, together with
                // a reload link back to the URL that failed.
                string page = Get(client, answer.Headers.Location.OriginalString);
                Assert.Contains("对象(99999999)不存在。", page);
                Assert.Contains("href='/Manager/admin_systemmenu_write.aspx?oid=99999999'", page);
                // A msg value the page cannot decrypt is shown as the unknown-message text.
                Assert.Contains("未知消息", Get(client, "/Manager/error_cs.aspx?msg=not-encrypted"));
            }
        }

        [Fact]
        public void MessagePageShowsItsMessageAndRedirects()
        {
            using (var client = Client())
            {
                // Msg is Base64 of UTF-8 text. The part before "$$" becomes the heading, and the
                // rest is split on "||" into list items: "Done$$a||b" gives the heading Done and
                // the items a and b.
                string b64 = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("Done$$a||b"));
                // DefaultHref is encrypted with the site's own Encryption helper. The page turns
                // it back into the refresh target, waiting the Delay of 3 seconds.
                string href = IXTEZO.Utls.StringUtls.Encryption.Encrypt("/index.aspx", true);
                string page = Get(client, "/Tools/Tools_Message.aspx?Result=successful&Delay=3&Msg=" + WebUtility.UrlEncode(b64) + "&DefaultHref=" + href);
                Assert.Contains("<h3 class=\"message\">Done</h3>", page);
                Assert.Contains("<li>a</li><li>b</li>", page);
                // Result=successful selects the OK icon.
                Assert.Contains("message_ico_ok.gif", page);
                Assert.Contains("content=\"3;url=/index.aspx\"", page);
            }
        }

        [Fact]
        public void CaptchaIsDrawnOnlyForAPageThatShowsIt()
        {
            using (var client = Client())
            {
                // Without a Referer header the captcha page answers with an empty body.
                Assert.Empty(client.GetAsync("/Tools/Tools_ValidCode.aspx").Result.Content.ReadAsByteArrayAsync().Result);
                var request = new HttpRequestMessage(HttpMethod.Get, "/Tools/Tools_ValidCode.aspx");
                request.Headers.Referrer = new Uri(site.BaseUrl + "/Manager/index.aspx");
                var answer = client.SendAsync(request).Result;
                Assert.Equal("image/png", answer.Content.Headers.ContentType.MediaType);
                // 0x89 is the first byte of the PNG file signature.
                Assert.Equal(0x89, answer.Content.ReadAsByteArrayAsync().Result[0]);
            }
        }

        [Fact]
        public void SqlConsoleShowsTheRowsToTheSystemAdministratorOnly()
        {
            using (var admin = Client())
            using (var other = Client())
            {
                Login(admin);
                // With zx=cx the console answers with the query's rows as a bare HTML table; the
                // seeded admin is the row with the lowest ID, 8.
                string rows = Text(PostFor(admin, "/executesql.aspx?zx=cx", "TextBox1", "select top 1 id,username from tbadmin order by id", "Button1", "提交"));
                Assert.Equal("<table border=1><tr><th>ID</th><th>UserName</th><tr><td>8&nbsp;</td><td>admin&nbsp;</td></tr></tr></table>", rows);
                int plain = AddAdmin("plain1", "pw");
                // With zx=zx the statement is run without any rows being shown, so the change is
                // checked in the database instead.
                PostFor(admin, "/executesql.aspx?zx=zx", "TextBox1", "UPDATE tbAdmin SET Department = 'IT Dropdown' WHERE ID = " + plain, "Button1", "提交");
                Assert.Equal("IT Dropdown", site.Db.Get<tbAdmin>(plain).Department);
                Login(other, "plain1", "pw");
                // The same query from an ordinary administrator gets no table back.
                Assert.DoesNotContain("<table border=1>", Text(PostFor(other, "/executesql.aspx?zx=cx", "TextBox1", "select id from tbadmin", "Button1", "提交")));
            }
        }

        [Fact]
        public void OwnAccountPageChangesDetailsAndPassword()
        {
            using (var client = Client())
            {
                int id = AddAdmin("self1", "old");
                Login(client, "self1", "old");
                Assert.Contains("账户管理", Get(client, "/iIndex.aspx"));
                // A new password typed on the own-account page replaces the old one.
                PostFor(client, "/iIndex.aspx", "txtChnName", "自己", "txtDepartment", "IT", "txtMPhone", "13900000000", "txtUserEmail", "s@x",
                    "txtUserPassword", "new", "txtSecQus", "", "txtAnswer", "", "btnSave", "保存");
                var admin = site.Db.Get<tbAdmin>(id);
                // The password is stored as the lower-case MD5 hex computed by the Md5 helper.
                Assert.Equal(new[] { "13900000000", Md5("new") }, new[] { admin.MPhone, admin.UserPassword });
                // A 302 Found after sign-in means the new password is accepted.
                Assert.Equal(HttpStatusCode.Found, Login(client, "self1", "new").StatusCode);
            }
        }

        [Fact]
        public void ClearingStaticPagesDeletesTheListedFiles()
        {
            using (var client = Client())
            {
                // Creates a static index.html at the site root and a second one in the help
                // folder; the page deletes both.
                Directory.CreateDirectory(Path.Combine(site.SiteDir, "help"));
                File.WriteAllText(Path.Combine(site.SiteDir, "index.html"), "static");
                File.WriteAllText(Path.Combine(site.SiteDir, "help", "index.html"), "static");
                Login(client);
                Assert.Contains("已清除", Get(client, "/Manager/del_html.aspx"));
                Assert.False(File.Exists(Path.Combine(site.SiteDir, "index.html")));
                Assert.False(File.Exists(Path.Combine(site.SiteDir, "help", "index.html")));
            }
        }

        [Fact]
        public void TrainingPortalSignOnPostsTheEncryptedAccount()
        {
            using (var client = Client())
            {
                Login(client);
                // While the three settings are empty, the page shows only the not-configured
                // message.
                Assert.Contains("学堂用户名或密码或登录地址不能为空", Get(client, "/Manager/entrance.aspx"));
                // The edit only takes hold if Web.config has these keys with empty values written
                // exactly like this.
                EditWebConfig(c => c.Replace("key=\"xtuser\" value=\"\"", "key=\"xtuser\" value=\"u1\"").Replace("key=\"xtpass\" value=\"\"", "key=\"xtpass\" value=\"p1\"")
                    .Replace("key=\"xtaddress\" value=\"\"", "key=\"xtaddress\" value=\"http://127.0.0.1:1/school\""));
                try
                {
                    // Signs in again after the configuration change, so the next request has a
                    // live session.
                    Login(client);
                    string page = Get(client, "/Manager/entrance.aspx");
                    Assert.Contains("action=\"http://127.0.0.1:1/school\"", page);
                    // The hidden MD5Info field is decrypted with the same Encryption helper. Only
                    // the prefix is compared, since a t value follows it.
                    string info = Regex.Match(page, "name=\"MD5Info\" value=\"([^\"]*)\"").Groups[1].Value;
                    Assert.StartsWith("u=u1&p=p1&authkey=YOUR_AUTH_KEY&t=", IXTEZO.Utls.StringUtls.Encryption.Decrypt(info, true));
                }
                finally
                {
                    // Empties the values again even when an assertion fails, so other tests find
                    // the settings empty.
                    EditWebConfig(c => c.Replace("value=\"u1\"", "value=\"\"").Replace("value=\"p1\"", "value=\"\"").Replace("value=\"http://127.0.0.1:1/school\"", "value=\"\""));
                }
            }
        }

        [Fact]
        public void RenamingTheBackEndFolderMovesItAndTheSettings()
        {
            string config = Path.Combine(site.SiteDir, "Web.config");
            // The file's text is kept so the finally block can put it back whatever happens.
            string original = File.ReadAllText(config);
            try
            {
                using (var client = Client())
                {
                    Login(client);
                    // Before a new name has been stored for this session, processed.aspx answers
                    // with the parameter-error message.
                    Assert.Contains("参数错误", Text(Referred(client, "/tools/processed.aspx?action=modify", "/Manager/site_adv_config.aspx")));
                    // Saving the advanced settings keeps the folder name lower-cased.
                    Assert.Contains("保存成功", Post(client, "/Manager/site_adv_config.aspx", "txtOverrideManagerPath", "Manager", "Button2", "Button2"));
                    // The advanced settings keep the new name in the session and send the browser on.
                    Assert.Contains("window.top.location='/tools/processed.aspx?action=modify'",
                        Text(PostFor(client, "/Manager/site_adv_config.aspx", "txtOverrideManagerPath", "admin2024", "Button4", "Button4")));
                    // Once the name is stored, processed.aspx (reached with the settings page as
                    // referrer) answers with a link into the new folder.
                    Assert.Contains("/admin2024/del_html.aspx", Text(Referred(client, "/tools/processed.aspx?action=modify", "/Manager/site_adv_config.aspx")));
                    // The application starts again after that request, so the back end then asks for the sign-in, now in its new folder.
                    var signIn = site.WaitFor(client, "/admin2024/home.aspx", answer => answer.Headers.Location != null, TimeSpan.FromMinutes(1));
                    Assert.True(Directory.Exists(Path.Combine(site.SiteDir, "admin2024")));
                    Assert.False(Directory.Exists(Path.Combine(site.SiteDir, "Manager")));
                    Assert.Contains("key=\"overridemanagerpath\" value=\"admin2024\"", File.ReadAllText(config));
                    // The sign-in redirect carries the return URL encoded with lower-case "%2f"
                    // escapes.
                    Assert.Equal("/admin2024/index.aspx?URL=%2fadmin2024%2fhome.aspx", signIn?.Headers.Location.OriginalString);
                    Login(client, folder: "admin2024");
                    Assert.Equal(HttpStatusCode.OK, client.GetAsync("/admin2024/home.aspx").Result.StatusCode);
                }
            }
            finally
            {
                // The folder is moved back only if the rename happened, so a test that failed
                // before the move does not make Directory.Move throw.
                if (!Directory.Exists(Path.Combine(site.SiteDir, "Manager")))
                    Directory.Move(Path.Combine(site.SiteDir, "admin2024"), Path.Combine(site.SiteDir, "Manager"));
                // Once the original Web.config is written back, the site is polled for up to a
                // minute until /Manager/home.aspx answers with a redirect. That way the next test
                // finds the back end in its usual folder.
                site.WriteWebConfig(original);
                using (var client = Client())
                    site.WaitFor(client, "/Manager/home.aspx", answer => answer.Headers.Location != null, TimeSpan.FromMinutes(1));
            }
        }

        /// <summary>
        /// Sends a GET carrying a Referer header, resolved against the client's base address.
        /// processed.aspx answers the folder rename only when this header is present.
        /// </summary>
        private static HttpResponseMessage Referred(HttpClient client, string path, string referrer)
        {
            var request = new HttpRequestMessage(HttpMethod.Get, path);
            request.Headers.Referrer = new Uri(client.BaseAddress, referrer);
            return client.SendAsync(request).Result;
        }
    }
}
