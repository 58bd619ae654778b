// The member centre through HTTP: registration, sign-in and out, the member home, and the
// user-sync API.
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
    /// Binds every test class marked [Collection("member")] to one SiteFixture that xUnit creates
    /// once and shares across the collection. Tests in the same collection run one after another,
    /// so these tests never run alongside each other.
    /// </summary>
    [CollectionDefinition("member")]
    public class MemberCollection : ICollectionFixture<SiteFixture> { }

    // A started site of their own: the member tests keep sessions, which a restart of the shared
    // site (by a test that edits its Web.config) would end.
    [Collection("member")]
    public class MemberTests
    {
        /// <summary>
        /// The shared fixture: its database handle, client factory, base URL, site directory and
        /// SetGlobal are what every test and helper below works through.
        /// </summary>
        private readonly SiteFixture site;

        /// <summary>
        /// xUnit builds a new MemberTests for each test, so this constructor runs before every test
        /// and not once per class.
        /// </summary>
        public MemberTests(SiteFixture site)
        {
            this.site = site;
            // Writes "false" into the tbGlobal row named EnableVerifyCode before each test. The
            // forms below post a fixed txtVerCode of "1" instead of reading a code from the page.
            site.Db.Update<tbGlobal>(tbGlobal._.Value, "false", tbGlobal._.Name == "EnableVerifyCode");
        }

        #region helpers
        /// <summary>Opens the page, then posts its form back as multipart with the fields and one file.</summary>
        private HttpResponseMessage PostFile(HttpClient client, string path, string fileField, string fileName, byte[] file, params string[] fields)
        {
            // The page is fetched first so that its hidden fields can be posted back in the same
            // multipart body as the typed fields and the file.
            var content = new MultipartFormDataContent();
            // Only hidden inputs written with type, name, id and value in that order match; a
            // hidden input with another attribute order is not sent. Values are HTML-decoded so
            // that an encoded '&amp;' goes back as '&'.
            foreach (Match m in Regex.Matches(Get(client, path), "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
                content.Add(new StringContent(WebUtility.HtmlDecode(m.Groups[2].Value)), m.Groups[1].Value);
            // fields holds alternating name/value pairs: ("txtAddr", "Road 1", "btnSubmit", "保存")
            // gives two parts. An odd count makes fields[i + 1] throw on the last name.
            for (int i = 0; i < fields.Length; i += 2)
                content.Add(new StringContent(fields[i + 1]), fields[i]);
            // The file part carries both the form field name and a file name, as a browser upload
            // does.
            content.Add(new ByteArrayContent(file), fileField, fileName);
            var request = new HttpRequestMessage(HttpMethod.Post, path) { Content = content };
            // The Referer is the absolute URL of the page being posted to, as a browser posting
            // the form back would send.
            request.Headers.Referrer = new Uri(site.BaseUrl + path);
            // .Result blocks until the response arrives; with a client that does not follow
            // redirects, a redirect comes back as the response itself.
            return client.SendAsync(request).Result;
        }

        /// <summary>
        /// Posts straight to RegisterPost.aspx without loading the register page. The default
        /// password "secret1" is the one that the later login and password-change steps expect.
        /// </summary>
        private HttpResponseMessage Register(HttpClient client, string name, string email, string password = "secret1")
        {
            var form = new List<KeyValuePair<string, string>>();
            // The flat array is paired by position: Select attaches each index, and GroupBy(i / 2)
            // puts indexes 0 and 1 in group 0, 2 and 3 in group 1, and so on. First is the field
            // name and Last is its value. For name "mem1" this sends txtChnName "Nmem1", which the
            // first test reads back from tbUser.ChnName. stfgroup "3" matches the Authority '3'
            // announcement that a member is expected to see.
            foreach (var kv in new[] { "txtUsername", name, "txtPin", password, "txtConfirmPin", password, "txtEmail", email, "stfgroup", "3", "txtChnName", "N" + name }.Select((v, i) => new { v, i }).GroupBy(x => x.i / 2))
                form.Add(new KeyValuePair<string, string>(kv.First().v, kv.Last().v));
            return Send(client, "/user/RegisterPost.aspx", form);
        }

        /// <summary>
        /// The sign-in form takes the user name in its txtEmail field.
        /// </summary>
        private HttpResponseMessage Login(HttpClient client, string name, string password = "secret1")
        {
            return PostFor(client, "/user/login.aspx", "txtEmail", name, "txtPin", password, "btnSubmit", "登录");
        }

        /// <summary>A client signed in as a newly registered member.</summary>
        private HttpClient Member(string name)
        {
            // Redirects are not followed so that tests can read Location headers. The caller owns
            // the client and disposes it.
            var client = site.Client(followRedirects: false);
            // The registration response is not checked. A refused registration shows up only in
            // later assertions. The first test reads the member home right after registering,
            // which shows that registering leaves the client signed in.
            Register(client, name, name + "@example.com");
            return client;
        }
        #endregion

        [Fact]
        public void RegisterRefusesATakenNameAndABadMailThenLoginLogoutAndHome()
        {
            // One client is used throughout so that its cookies carry the session from
            // registration through logout and sign-in.
            using (var client = site.Client(followRedirects: false))
            {
                Assert.Contains("ddlIndustry", Get(client, "/user/register.aspx"));
                // The second registration reuses "mem1" with another mail and must be refused.
                // "mem1b" with a malformed mail must be refused and leave no tbUser row.
                Assert.Contains("注册成功", Msg(Register(client, "mem1", "mem1@example.com")));
                Assert.Equal("Nmem1", site.Db.From<tbUser>().Where(tbUser._.UserName == "mem1").ToFirst().ChnName);
                Assert.Contains("已被注册", Msg(Register(client, "mem1", "other@example.com")));
                Assert.Contains("格式不正确", Msg(Register(client, "mem1b", "not-a-mail")));
                Assert.False(site.Db.Exists<tbUser>(tbUser._.UserName == "mem1b"));

                // Still the registration session: the home page shows the name in the tdUsername
                // cell without any sign-in.
                Assert.Contains("id=\"tdUsername\">mem1<", Get(client, "/user/"));
                Assert.Contains("正在注销", Get(client, "/user/login.aspx?action=logout"));
                // After logout the member home answers with a redirect whose Location is the login
                // page, not with the page itself.
                Assert.Contains("/user/login.aspx", client.GetAsync("/user/").Result.Headers.Location.OriginalString);

                // A wrong password gives a message. A correct one returns a page with a script
                // redirect to /user/, not an HTTP redirect.
                Assert.Contains("密码错误", Msg(Login(client, "mem1", "wrong")));
                Assert.Contains("window.location='/user/'", Login(client, "mem1").Content.ReadAsStringAsync().Result);
                Assert.Contains("id=\"tdUsername\">mem1<", Get(client, "/user/"));
            }
        }

        [Fact]
        public void ProfileAvatarPasswordAndSecurityQuestionAreChanged()
        {
            using (var client = Member("mem2"))
            {
                // The multipart post carries a four-byte avatar under fuAvatar. The region1$parent
                // and region1$child names are the posted names of the nested province and city
                // controls.
                Assert.Contains("成功", Msg(PostFile(client, "/user/user_baseinfor.aspx", "fuAvatar", "a.png", new byte[] { 137, 80, 78, 71 },
                    "txtRealName", "Bob", "sex", "rdoMale", "txtAddr", "Road 1", "txtZipCode", "518000", "region1$parent", "GD", "region1$child", "SZ",
                    "txtTel1", "0755", "txtTel2", "12345678", "btnSubmit", "保存")));
                tbUser user = site.Db.From<tbUser>().Where(tbUser._.UserName == "mem2").ToFirst();
                // Phone is expected as the tel parts joined by '-', with a trailing '-' where no
                // third part was posted, giving "0755-12345678-". sex "rdoMale" is stored as
                // UserSex 1.
                Assert.Equal(new object[] { "Bob", "Road 1", "GD", "SZ", "0755-12345678-", 1 }, new object[] { user.ChnName, user.Address, user.Province, user.City, user.Phone, user.UserSex });
                Assert.StartsWith("/UploadFiles/Avatar/", user.UserFace);
                // UserFace is a site-relative path starting with '/'. Trimming that makes
                // Path.Combine put it under SiteDir instead of treating it as rooted.
                Assert.True(System.IO.File.Exists(System.IO.Path.Combine(site.SiteDir, user.UserFace.TrimStart('/'))));
                // Saved again as the page shows it, an address with '&' stays as it was.
                Func<string> shownAddr = () => WebUtility.HtmlDecode(Regex.Match(Get(client, "/user/user_baseinfor.aspx"), "<input(?=[^>]*name=\"txtAddr\")[^>]*value=\"([^\"]*)\"").Groups[1].Value);
                // Stores an address with '&'. The next post re-saves exactly what the page shows;
                // if the page encoded it twice, the stored value would gain "&amp;" and the final
                // comparison would fail.
                PostFor(client, "/user/user_baseinfor.aspx", "txtAddr", "Road 1 & 2", "btnSubmit", "保存");
                Assert.Contains("成功", Msg(PostFor(client, "/user/user_baseinfor.aspx", "txtAddr", shownAddr(), "btnSubmit", "保存")));
                Assert.Equal("Road 1 & 2", shownAddr());

                // The security question and answer are saved only with the current password,
                // "secret1".
                Assert.Contains("成功", Msg(PostFor(client, "/user/PwsProtected.aspx", "txtOldPin", "secret1", "txtSecQus", "Pet", "txtSecAsr", "Cat", "txtVerCode", "1", "btnSubmit", "保存")));
                Assert.Equal("Pet", site.Db.From<tbUser>().Where(tbUser._.UserName == "mem2").ToFirst().Question);
                // Signs in again before the password change; this response is not checked.
                Login(client, "mem2");
                Assert.Contains("密码错误", Msg(PostFor(client, "/user/User_ChangePws.aspx", "txtOldPin", "wrong1", "txtNewPin", "newpass1", "txtConfirmPin", "newpass1", "txtVerCode", "1", "btnSubmit", "修改")));
                // Only the correct old password gets the change through, and the new password must
                // then sign in.
                Assert.Contains("成功", Msg(PostFor(client, "/user/User_ChangePws.aspx", "txtOldPin", "secret1", "txtNewPin", "newpass1", "txtConfirmPin", "newpass1", "txtVerCode", "1", "btnSubmit", "修改")));
                Assert.Contains("window.location", Login(client, "mem2", "newpass1").Content.ReadAsStringAsync().Result);
            }
        }


        [Fact]
        public void AForgottenPasswordIsResetByTheMailedLinkAndByTheSecurityQuestion()
        {
            // Each SmtpSink receives the site's mail on its own port, which is written into the
            // SMTP.Port global setting. The using blocks dispose both sink and client at the end.
            using (var sink = new SmtpSink())
            using (var client = Member("mem3"))
            {
                site.SetGlobal("SMTP.Port", sink.Port.ToString());
                // Sets the security question first, because the second half of the test resets the
                // password by answering it.
                PostFor(client, "/user/PwsProtected.aspx", "txtOldPin", "secret1", "txtSecQus", "Pet", "txtSecAsr", "Cat", "txtVerCode", "1", "btnSubmit", "保存");

                // Choosing the mail route answers with a redirect to the mail step, read from
                // Location because redirects are not followed.
                Assert.Contains("GetPassword-email.aspx", PostFor(client, "/user/GetPassword.aspx", "way", "rdoByMail", "btnSubmit", "下一步").Headers.Location.OriginalString);
                var sent = PostFor(client, "/user/GetPassword-email.aspx", "txtEmail", "mem3@example.com", "txtVerCode", "1", "btnNext", "下一步");
                Assert.Contains("GetPassword-email-validresult.aspx", sent.Headers.Location.OriginalString);
                // The pattern takes the reset link up to the first quote, '<' or whitespace, so it
                // matches in an HTML or a plain mail body.
                string link = Regex.Match(sink.WaitFor("mem3@example.com").Body, "/user/GetPassword-email-changepws.aspx\\?code=[^\"<\\s]+").Value;
                Assert.Contains("mem3", Get(client, link));
                Assert.Contains("GetPassword-email-ok.aspx", PostFor(client, link, "txtNewPin", "bymail1", "txtConfirmPin", "bymail1", "btnNext", "确定").Headers.Location.OriginalString);
                Assert.Contains("window.location", Login(client, "mem3", "bymail1").Content.ReadAsStringAsync().Result);
                // Ends mem3's session before the question route is tried.
                Get(client, "/user/login.aspx?action=logout");

            }
            // A fresh client with no session shows that the question route works for a visitor who
            // is not signed in.
            using (var sink = new SmtpSink())
            using (var client = site.Client(followRedirects: false))
            {
                site.SetGlobal("SMTP.Port", sink.Port.ToString());
                Assert.Contains("GetPassword-question.aspx?username=mem3", PostFor(client, "/user/GetPassword-question-username.aspx", "txtUsername", "mem3", "btnNext", "下一步").Headers.Location.OriginalString);
                Assert.Contains("Pet", Get(client, "/user/GetPassword-question.aspx?username=mem3"));
                // The wrong answer "Dog" is refused. "Cat", saved earlier, redirects to the
                // success page. The new password then arrives by mail and signs in.
                Assert.Contains("设置新密码失败", Msg(PostFor(client, "/user/GetPassword-question.aspx?username=mem3", "txtAnswer", "Dog", "txtNewPin", "byques1", "txtConfirmPin", "byques1", "txtVerCode", "1", "btnNext", "确定")));
                Assert.Contains("GetPassword-question-ok.aspx", PostFor(client, "/user/GetPassword-question.aspx?username=mem3", "txtAnswer", "Cat", "txtNewPin", "byques1", "txtConfirmPin", "byques1", "txtVerCode", "1", "btnNext", "确定").Headers.Location.OriginalString);
                Assert.Contains("byques1", sink.WaitFor("mem3@example.com").Body);
                Assert.Contains("window.location", Login(client, "mem3", "byques1").Content.ReadAsStringAsync().Result);
            }
        }

        [Fact]
        public void AddressBookAddsEditsAndDeletesWithinItsCapacity()
        {
            // The address capacity is set to 2 before the member exists, so the third valid save
            // below hits the limit.
            site.SetGlobal("MyAddressCapacity", "2");
            using (var client = Member("mem4"))
            {
                // One address form is reused; the variants below swap single values through
                // Select.
                string[] address = { "txtAddrName", "Ann", "regionAddr$parent", "GD", "regionAddr$child", "SZ", "txtAddrAddr", "Road 1", "txtAddrMobile", "13800000000", "txtTel1", "0755", "txtTel2", "12345678", "txtTel3", "123", "btnSubmit", "保存" };
                Assert.Contains("新增收货地址成功", Msg(PostFor(client, "/user/MyAddress.aspx", address)));
                // A txtTel2 of "12" is refused as malformed, so it adds no row; the count of 2
                // further down depends on that.
                Assert.Contains("格式错误", Msg(PostFor(client, "/user/MyAddress.aspx", address.Select(v => v == "12345678" ? "12" : v).ToArray())));
                // An empty extension (txtTel3) is still accepted, giving the second row.
                Assert.Contains("新增收货地址成功", Msg(PostFor(client, "/user/MyAddress.aspx", address.Select(v => v == "123" ? "" : v).ToArray())));
                Assert.Contains("容量已满", Msg(PostFor(client, "/user/MyAddress.aspx", address)));
                int userID = site.Db.From<tbUser>().Where(tbUser._.UserName == "mem4").ToFirst().ID;
                Assert.Equal(2, site.Db.Count<tbUserAddress>(tbUserAddress._.UserID == userID));

                // __EVENTTARGET fires the edit link of the first repeater row (ctl00). The
                // returned page is the edit form filled with that row, so "Road 1" is expected in
                // it.
                string edit = Text(PostFor(client, "/user/MyAddress.aspx", "__EVENTTARGET", "rpt$ctl00$lnkUpldate"));
                Assert.Contains("value=\"Road 1\"", edit);
                // The edit changes "Road 1" to "Road 2" and blanks all three phone parts, so the
                // row is expected to be stored with an empty Phone.
                Assert.Contains("修改收货地址成功", Msg(PostPage(client, "/user/MyAddress.aspx", edit, address.Select(v => v == "Road 1" ? "Road 2" : new[] { "0755", "12345678", "123" }.Contains(v) ? "" : v).ToArray())));
                Assert.True(site.Db.Exists<tbUserAddress>(tbUserAddress._.UserID == userID && tbUserAddress._.Address == "Road 2" && tbUserAddress._.Phone == ""));   // no phone: stored empty

                // Deleting through the first row's delete link leaves one of the two rows.
                Assert.Contains("删除收货人成功", Msg(PostFor(client, "/user/MyAddress.aspx", "__EVENTTARGET", "rpt$ctl00$lnkDel")));
                Assert.Equal(1, site.Db.Count<tbUserAddress>(tbUserAddress._.UserID == userID));
            }
        }

        [Fact]
        public void MemberListsShowOnlyTheMembersOwnRows()
        {
            using (var client = Member("mem5"))
            {
                int id = site.Db.From<tbUser>().Where(tbUser._.UserName == "mem5").ToFirst().ID;
                // Each list table gets a row owned by mem5 and a row owned by someone else.
                // tbFeedback also gets a row of mem5's with Enable 0.
                site.Db.Excute("INSERT INTO tbUserWealthLog (Username, Point, Remark) VALUES ('mem5', 7, 'log-mem5'), ('other', 7, 'log-other')");
                site.Db.Excute("INSERT INTO tbMyWish (UserID, Title, Url, Attr) VALUES (" + id + ", 'wish-mem5', '/x', ''), (0, 'wish-other', '/x', '')");
                site.Db.Excute("INSERT INTO tbFeedback (UserID, Enable, Title, ShortDesc, Answer) VALUES (" + id + ", 1, 'faq-mem5', '', ''), (" + id + ", 0, 'faq-hidden', '', '')");
                site.Db.Excute("INSERT INTO tbAgentOrder (UserID, Title) VALUES (" + id + ", 'order-mem5'), (0, 'order-other')");
                // Each entry is "page:prefix", split at ':'. A page must show prefix-mem5 and
                // neither prefix-other nor prefix-hidden. Only the faq rows include a hidden row.
                foreach (var page in new[] { "PointLog:log", "User_MyWishs:wish", "User_Faq:faq", "ListOrder:order" })
                {
                    string html = Get(client, "/user/" + page.Split(':')[0] + ".aspx"), item = page.Split(':')[1];
                    Assert.Contains(item + "-mem5", html);
                    Assert.DoesNotContain(item + "-other", html);
                    Assert.DoesNotContain(item + "-hidden", html);
                }
                // mem5 has no download rows, so the page is expected to show its nodata marker.
                Assert.Contains("nodata", Get(client, "/user/MyDownloads.aspx"));
            }
        }

        [Fact]
        public void InvitationsAreMailedListedAndAnsweredByRegistering()
        {
            using (var sink = new SmtpSink())
            using (var client = Member("mem6"))
            {
                site.SetGlobal("SMTP.Port", sink.Port.ToString());
                // One address in the batch field yields a message that counts one invitation.
                Assert.Contains("1 份邀请函", Msg(PostFor(client, "/user/InviteUser.aspx", "txtBatchTo", "friend6@example.com", "txtBody", "come", "btnSubmit", "发送")));
                // The mailed invitation carries a numeric code on the register link.
                string link = Regex.Match(sink.WaitFor("friend6@example.com").Body, "/user/register.aspx\\?code=\\d+").Value;
                // A second send straight after the first is refused with a frequency message, even
                // to another address.
                Assert.Contains("频繁", Msg(PostFor(client, "/user/InviteUser.aspx", "txtBatchTo", "friend7@example.com", "txtBody", "come", "btnSubmit", "发送")));
                Assert.Contains("friend6@example.com", Get(client, "/user/InviteUserList.aspx"));
                // The friend uses a separate client, so the registration runs in a new session,
                // not in mem6's.
                using (var friend = site.Client(followRedirects: false))
                {
                    // The register page opened from the link is expected to carry the code in a
                    // hidden input named code; an empty match fails the next assertion.
                    string code = Regex.Match(Get(friend, link), "name=\"code\" value=\"(\\d+)\"").Groups[1].Value;
                    Assert.NotEqual("", code);
                    var form = new[] { "txtUsername", "friend6", "txtPin", "secret1", "txtConfirmPin", "secret1", "txtEmail", "friend6@example.com", "code", code };
                    // The same pairing as Register, done with index arithmetic: pair i is form[2i]
                    // and form[2i + 1]. Here the invitation code is posted in place of the group
                    // and Chinese name.
                    Send(friend, "/user/RegisterPost.aspx", Enumerable.Range(0, form.Length / 2).Select(i => new KeyValuePair<string, string>(form[2 * i], form[2 * i + 1])).ToList());
                }
                // Registering with the code must leave an active invite log row that links mem6 to
                // friend6.
                Assert.True(site.Db.Exists<tbInviteLog>(tbInviteLog._.Username == "mem6" && tbInviteLog._.InvitedUsername == "friend6" && tbInviteLog._.isActive == true));
            }
        }

        [Fact]
        public void FavouriteFoldersAreAddedAndRenamedButSystemFoldersAreNot()
        {
            using (var client = Member("mem7"))
            {
                Assert.Contains("成功", Msg(PostFor(client, "/user/User_MyFavoritesColumnEdit.aspx", "txtFolderName", "Books7", "ddlRanking", "5", "btnSubmit", "保存")));
                // mem7 has exactly one folder at this point, so the first row found by user name
                // is the one just created.
                int id = site.Db.From<tbMyFavoritesColumn>().Where(tbMyFavoritesColumn._.UserName == "mem7").ToFirst().ID;
                PostFor(client, "/user/User_MyFavoritesColumnEdit.aspx?oid=" + id, "txtFolderName", "Novels7", "ddlRanking", "7", "btnSubmit", "保存");
                Assert.Equal("Novels7", site.Db.From<tbMyFavoritesColumn>().Where(tbMyFavoritesColumn._.ID == id).ToFirst().FolderName);
                Assert.Contains("Novels7", Get(client, "/user/User_MyFavoritesColumn.aspx"));
                // Saved again as the edit page shows it, a name with '&' stays as it was.
                string edit = "/user/User_MyFavoritesColumnEdit.aspx?oid=" + id;
                // The same '&' round trip as the address test: save, read the decoded shown value,
                // save it again. The list must then show the name encoded once, as "&amp;".
                PostFor(client, edit, "txtFolderName", "Books & Novels7", "ddlRanking", "7", "btnSubmit", "保存");
                string shown = WebUtility.HtmlDecode(Regex.Match(Get(client, edit), "<input(?=[^>]*name=\"txtFolderName\")[^>]*value=\"([^\"]*)\"").Groups[1].Value);
                Assert.Contains("成功", Msg(PostFor(client, edit, "txtFolderName", shown, "ddlRanking", "7", "btnSubmit", "保存")));
                Assert.Contains(">Books &amp; Novels7<", Get(client, "/user/User_MyFavoritesColumn.aspx"));
                // A system folder is inserted directly; opening its edit page must be refused.
                site.Db.Excute("INSERT INTO tbMyFavoritesColumn (FolderName, UserName, isSystem) VALUES ('System7', 'mem7', 1)");
                int system = site.Db.From<tbMyFavoritesColumn>().Where(tbMyFavoritesColumn._.FolderName == "System7").ToFirst().ID;
                Assert.Contains("禁止更新系统分类", Msg(client.GetAsync("/user/User_MyFavoritesColumnEdit.aspx?oid=" + system).Result));
                // Nine more folders make eleven for mem7, and the list must show all nine names.
                for (int i = 1; i < 10; i++)
                    site.Db.Excute("INSERT INTO tbMyFavoritesColumn (FolderName, UserName) VALUES ('Own7-" + i + "', 'mem7')");
                string list = Get(client, "/user/User_MyFavoritesColumn.aspx");
                Assert.All(Enumerable.Range(1, 9), i => Assert.Contains(">Own7-" + i + "<", list));
            }
        }

        [Fact]
        public void CouponsShowTheirValueByPrefixAndTheirState()
        {
            using (var client = Member("mem8"))
            {
                // The coupon's value comes from the card column whose Prefix matches the start of
                // the SN, shown as "25.00".
                site.Db.Excute("INSERT INTO tbCardColumn (Title, Prefix, Value) VALUES ('C8', 'C8', 25)");
                site.Db.Excute("INSERT INTO tbCard (SN, UserName, Lock) VALUES ('C8-001', 'mem8', 0), ('C8-002', 'other', 0)");
                // A locked card with an ActiveTime is shown as used, with its time in a
                // two-digit-year form without seconds. Another user's card must not appear.
                site.Db.Excute("INSERT INTO tbCard (SN, UserName, Lock, ActiveTime) VALUES ('C8-003', 'mem8', 1, '2026-01-02 03:04:00')");
                string html = Get(client, "/user/Chit.aspx");
                Assert.Contains("C8-001</td><td>25.00", html);
                Assert.Contains("已使用，使用时间：</p><p>26/01/02 03:04", html);
                Assert.DoesNotContain("C8-002", html);
            }
        }

        [Fact]
        public void AnnouncementsShowThePublicOnesAndThoseForTheMembersGroup()
        {
            // Authority '' is public, '3' matches the group that Register posts, and '4' does not.
            // ann-later has a ShowTime far in the future and is expected to stay hidden.
            site.Db.Excute("INSERT INTO tbAnnouncement (Title, Authority, ShowTime) VALUES ('ann-all', '', '2020-01-01'), ('ann-g3', '3', '2020-01-01'), ('ann-g4', '4', '2020-01-01'), ('ann-later', '', '2099-01-01')");
            using (var client = Member("mem9"))
            {
                string html = Get(client, "/user/User_Announcement.aspx");
                Assert.Contains("ann-all", html);
                Assert.Contains("ann-g3", html);
                Assert.DoesNotContain("ann-g4", html);
                Assert.DoesNotContain("ann-later", html);
                string home = Get(client, "/user/");
                Assert.Contains("欢迎您，mem9", home);
                Assert.Contains("ann-g3", home);
            }
            // A visitor with no session sees the page without the group 3 item.
            using (var visitor = site.Client())
                Assert.DoesNotContain("ann-g3", Get(visitor, "/user/User_Announcement.aspx"));
        }

        [Fact]
        public void FavouritesAreListedByFolderAndKeyword()
        {
            using (var client = Member("mem10"))
            {
                int id = site.Db.From<tbUser>().Where(tbUser._.UserName == "mem10").ToFirst().ID;
                site.Db.Excute("INSERT INTO tbMyFavoritesColumn (FolderName, UserName, isSystem) VALUES ('Folder10', 'mem10', 0)");
                int folder = site.Db.From<tbMyFavoritesColumn>().Where(tbMyFavoritesColumn._.FolderName == "Folder10").ToFirst().ID;
                // ColumnID 0 puts fav-pear in no folder. The row with UserID 0 belongs to no
                // member and must not be listed.
                site.Db.Excute("INSERT INTO tbMyFavorites (UserID, ColumnID, Title, URL) VALUES (" + id + ", " + folder + ", 'fav-apple', '/a'), (" + id + ", 0, 'fav-pear', '/p'), (0, 0, 'fav-other', '/o')");
                string all = Get(client, "/user/MyFavorites.aspx");
                Assert.Contains("fav-apple", all);
                Assert.Contains("fav-pear", all);
                Assert.DoesNotContain("fav-other", all);
                Assert.Contains("Folder10", all);
                // Filtering by oid shows only that folder's items, so the folderless pear drops
                // out.
                Assert.DoesNotContain("fav-pear", Get(client, "/user/MyFavorites.aspx?oid=" + folder));
                string found = Get(client, "/user/MyFavorites.aspx?keyword=pear");
                Assert.Contains("fav-pear", found);
                Assert.DoesNotContain("fav-apple", found);
            }
        }

        [Fact]
        public void OrderListShowsTheMembersOrdersFilteredByNumberAndState()
        {
            using (var client = Member("mem11"))
            {
                site.Db.Excute("INSERT INTO tbOrder (OrderNo, UserName, OrderState, PayState) VALUES ('NO11A', 'mem11', 1, 0), ('NO11B', 'mem11', 2, 0), ('NO11C', 'other', 1, 0)");
                string all = Get(client, "/user/Orderlist.aspx");
                Assert.Contains("NO11A", all);
                Assert.Contains("NO11B", all);
                Assert.DoesNotContain("NO11C", all);
                Assert.Contains("未确认", all);
                // "已取消" must appear exactly once as a state option.
                Assert.Single(Regex.Matches(all, ">已取消</option>").Cast<Match>());
                Assert.Contains(">已发货</option>", all);
                Assert.Contains(">订单结束</option>", all);
                // The no filter narrows the list to the one order number, and state=2 keeps only
                // NO11B.
                Assert.DoesNotContain("NO11A", Get(client, "/user/Orderlist.aspx?no=NO11B"));
                string state = Get(client, "/user/Orderlist.aspx?state=2");
                Assert.Contains("NO11B", state);
                Assert.DoesNotContain("NO11A", state);
            }
        }

        [Fact]
        public void AgentOrderPageListsTheProductCategories()
        {
            // A top-level category (ParentID 0) must appear on the agent order page.
            site.Db.Excute("INSERT INTO tbProductColumn (Title, ParentID) VALUES ('Cat12', 0)");
            using (var client = Member("mem12"))
            {
                string html = Get(client, "/user/UserOrder.aspx");
                Assert.Contains("Cat12", html);
                Assert.Contains("sendGetProductsNotify()", html);
            }
        }

        private static string Md5(string text)
        {
            // Lower-case hex of the UTF-8 MD5 digest: 16 bytes give 32 characters.
            return string.Concat(System.Security.Cryptography.MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("x2")));
        }

        /// <summary>Posts one sync document (root, p_ + name elements) with the right syskey unless one is given.</summary>
        private string Sync(string action, string username, params string[] items)
        {
            // The expected key is 16 characters of the MD5 hex starting at index 8, that is,
            // characters 8 to 23 of the 32.
            string key = Md5(username + "ixtezo-sync").Substring(8, 16);
            var xml = new StringBuilder("<root><p_action>" + action + "</p_action><p_username>" + username + "</p_username>");
            // items are alternating name/value pairs; each becomes a p_-prefixed element.
            // ("email", "x@y") gives <p_email>x@y</p_email>.
            for (int i = 0; i < items.Length; i += 2)
                xml.Append("<p_" + items[i] + ">" + items[i + 1] + "</p_" + items[i] + ">");
            // The computed key is added only when the call gives none, so a test can post its own
            // key.
            if (!items.Contains("syskey")) xml.Append("<p_syskey>" + key + "</p_syskey>");
            // A new client for each call, so no cookies carry over between sync requests.
            using (var client = site.Client())
                return client.PostAsync("/API/UserResponse.aspx", new StringContent(xml.Append("</root>").ToString(), Encoding.UTF8, "text/xml")).Result.Content.ReadAsStringAsync().Result;
        }

        [Fact]
        public void SyncApiRegistersUpdatesLogsInReportsAndDeletesMembers()
        {
            // Status 0 marks success here and 1 marks refusal, as the assertions below pair them.
            Assert.Contains("<p_status>0</p_status>", Sync("reguser", "sync1", "password", "pw123456", "email", "sync1@example.com", "truename", "S1", "answer", "Blue"));
            tbUser synced = site.Db.From<tbUser>().Where(tbUser._.UserName == "sync1").ToFirst();
            Assert.Equal("S1", synced.ChnName);
            // the answer is kept as the member centre checks it: the whole MD5
            Assert.Equal(Md5("Blue"), synced.Answer, ignoreCase: true);
            // Reusing the name "sync1" is refused even with another mail.
            Assert.Contains("<p_status>1</p_status>", Sync("reguser", "sync1", "password", "pw123456", "email", "sync2@example.com"));
            // A key other than the computed one is refused.
            Assert.Contains("<p_status>1</p_status>", Sync("getinfo", "sync1", "syskey", "0123456789abcdef"));
            Assert.Contains("<p_status>1</p_status>", Sync("checkname", "sync1", "email", "sync2@example.com"));
            Assert.Contains("<p_status>1</p_status>", Sync("checkname", "sync2", "email", "sync1@example.com"));
            Assert.Contains("<p_status>0</p_status>", Sync("checkname", "sync2", "email", "sync2@example.com"));
            Assert.Contains("<p_status>0</p_status>", Sync("update", "sync1", "truename", "S2", "qq", "12345"));
            Assert.Contains("<p_truename>S2</p_truename>", Sync("getinfo", "sync1"));
            using (var client = site.Client(followRedirects: false))
            {
                // A GET with username and password in the query signs this client in, as the
                // member home then shows.
                Get(client, "/API/UserResponse.aspx?syskey=k&username=sync1&password=pw123456");
                Assert.Contains("id=\"tdUsername\">sync1<", Get(client, "/user/"));
            }
            // A wrong password is refused and the right one accepted. Delete must then remove the
            // tbUser row.
            Assert.Contains("<p_status>1</p_status>", Sync("login", "sync1", "password", "wrong"));
            Assert.Contains("<p_status>0</p_status>", Sync("login", "sync1", "password", "pw123456"));
            Assert.Contains("<p_status>0</p_status>", Sync("logout", "sync1"));
            Assert.Contains("<p_status>0</p_status>", Sync("delete", "sync1"));
            Assert.False(site.Db.Exists<tbUser>(tbUser._.UserName == "sync1"));
        }
    }
}
