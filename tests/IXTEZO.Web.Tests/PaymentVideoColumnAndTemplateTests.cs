// A disabled payment method's payment page, the video category caches, and the default detail
// templates of the news and help editors (app settings in Web.config), through HTTP.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;
using static IXTEZO.Web.Tests.WebForms;

namespace IXTEZO.Web.Tests
{
    /// <summary>
    /// Checks four back-end behaviours through HTTP against the fixture's site. The first is the
    /// payment pages of an order whose method is switched off and then on, followed by a signed
    /// Alipay notification. The second and third are video categories appearing in, and dropping
    /// out of, the pickers right after they are added or deleted. The fourth is news and help items
    /// saved with the detail templates their editors show. Forms are posted either field by field
    /// through Post or through Submit, which starts from what the page already shows, and results
    /// are read back from the database with Scalar and raw SQL.
    /// </summary>
    [CollectionDefinition("paymentandeditors")]
    public class PaymentAndEditorsCollection : ICollectionFixture<SiteFixture> { }

    // A started site of their own: these tests need the shipped Web.config settings unchanged by
    // other tests, and point the Alipay gateway at one of their own.
    [Collection("paymentandeditors")]
    public class PaymentVideoColumnAndTemplateTests
    {
        private const string HelpEditor = "/Manager/helps_edit.aspx";
        private readonly SiteFixture site;

        public PaymentVideoColumnAndTemplateTests(SiteFixture site)
        {
            this.site = site;
        }

        #region helpers
        /// <summary>
        /// Reads the first column of the first row as an int. A query with no rows throws instead
        /// of giving zero, and so does a NULL, because Convert.ToInt32 cannot convert DBNull.
        /// </summary>
        private int Scalar(string sql)
        {
            return Convert.ToInt32(site.Db.FromSql(sql).ToDataTable().Rows[0][0]);
        }

        /// <summary>Posts the page as a browser does: its text, hidden and checked fields as shown, the given ones in their place.</summary>
        private static HttpResponseMessage Submit(HttpClient client, string path, params string[] fields)
        {
            // Maps field name to value, and a later entry with the same name overwrites an earlier
            // one, so only the last shown input of a name survives.
            var form = new Dictionary<string, string>();
            // Picks input tags whose type is text or hidden, or that carry checked="checked"
            // (ticked boxes and chosen radios). Selects and textareas are not read, so callers
            // must pass them. A tag with no value attribute gives an empty string, and values are
            // HTML-decoded as a browser would send them.
            foreach (Match m in Regex.Matches(Get(client, path), "<input (?=[^>]*type=\"(?:text|hidden)\"|[^>]*checked=\"checked\")[^>]*>"))
                form[Regex.Match(m.Value, " name=\"([^\"]*)\"").Groups[1].Value] = WebUtility.HtmlDecode(Regex.Match(m.Value, " value=\"([^\"]*)\"").Groups[1].Value);
            // fields runs name, value, name, value, and an odd count throws on fields[i + 1].
            // Given names replace shown ones or are added.
            for (int i = 0; i < fields.Length; i += 2)
                form[fields[i]] = fields[i + 1];
            return Send(client, path, form);
        }

        /// <summary>Adds a video category under the parent through its editor and gives its ID.</summary>
        private int AddVideoColumn(HttpClient admin, string title, int parent)
        {
            // The parent goes in ddlTree, chkEnable=on saves the category enabled, and Button1 is
            // the save button.
            Post(admin, "/Manager/video_column_edit.aspx", "txtTitle", title, "ddlTree", parent.ToString(), "ddlRanking", "50", "chkEnable", "on", "Button1", "保存");
            // The ID is found by title, so titles must be unique in tbVideoColumn, and a missing
            // title makes Scalar throw.
            return Scalar("SELECT ID FROM tbVideoColumn WHERE Title = '" + title + "'");
        }

        /// <summary>Saves a new item from its editor with the template rows as shown (no 500); its templates and static page.</summary>
        private string SaveShown(HttpClient admin, string editor, string table, string title)
        {
            // ShowTime is a minute in the past, so the item is already due when saved. The
            // template fields themselves are left as the editor shows them.
            var answer = Submit(admin, editor, "txtTitle", title, "ddlColumnsSource", "1", "content_txtContent", "<p>x</p>", "rdoEnable", "rdoEnableYes",
                "txtShowTime", DateTime.Now.AddMinutes(-1).ToString("yyyy-MM-dd HH:mm:ss"), "btnSave", "保存");
            // Only a server error fails here; the stored row below decides the rest.
            Assert.NotEqual(HttpStatusCode.InternalServerError, answer.StatusCode);
            // Gives DetaiPageURL and FirstPage joined by '|' (SQLite's || concatenates). A NULL
            // FirstPage becomes empty, so an item with no page comes back as, for example,
            // "News02$$$News02|".
            return site.Db.FromSql("SELECT DetaiPageURL || '|' || IFNULL(FirstPage, '') FROM " + table + " WHERE Title = '" + title + "'").ToDataTable().Rows[0][0].ToString();
        }
        #endregion

        [Fact]
        public void AnOrdersPaymentPageOffersItsMethodOnlyWhileTheMethodIsEnabled()
        {
            // Every lookup below goes by this order number, which must not already be in tbOrder.
            const string no = "P360000000001";
            // The order is inserted directly with PayMethod and ActPayMethod 1, the value the
            // order editor's list shows as Alipay, and with PayState 2.
            site.Db.Excute("INSERT INTO tbOrder (OrderNo, UserName, PayState, OrderState, DeliveryState, isLock, ActPayMethod, PayMethod, ActOrderAccount, OrderAccount, ActDeliveryMethod, "
                + "ChnName, MPhone, Email, Province, City, Address, Enable, InputTime) VALUES ('" + no + "', 'm36', 2, 1, 1, 0, 1, 1, 120, 120, 1, 'Zhang', '13900000036', 'm36@example.com', 'P', 'C', 'Road 1', 1, datetime('now'))");
            using (var gateway = new Gateway())
            using (var admin = site.Admin())
            {
                // Saves the Alipay method with key k36. chkEnable is added only when on is true,
                // because an unticked box is left out of a browser's post, and leaving it out is
                // what disables the method.
                Func<bool, string> alipay = on => Post(admin, "/Manager/payment_method_edit.aspx?action=alipay", new[] { "txtTitle", "支付宝", "txtAccount", "M36", "txtPayKey", "k36",
                    "txtPayID", "P36", "txtShortDesc", "", "btnSubmit", "保存" }.Concat(on ? new[] { "chkEnable", "on" } : new string[0]).ToArray());
                alipay(false);
                // Both the desktop and the mobile payment pages must refuse the disabled method.
                foreach (string at in new[] { "/Paycenter/", "/Mobile/Paycenter/" })
                {
                    string page = Get(site.Client(), at + "PaymentNotify.aspx?no=" + no);
                    Assert.Contains("支付方式不可用", page);
                    // No signed request link is built while the method is off.
                    Assert.DoesNotContain("sign_type=MD5", page);
                }
                // The admin order list and order editor still name the method of an existing order
                // while it is disabled.
                Assert.Matches(no + "</td>.*<td>支付宝</td>", Get(admin, "/Manager/orders.aspx"));
                Assert.Contains("selected=\"selected\" value=\"1\">支付宝<", Get(admin, "/Manager/orders_edit.aspx?oid=" + Scalar("SELECT ID FROM tbOrder WHERE OrderNo = '" + no + "'")));

                alipay(true);
                // Once the method is enabled, both pages build the MD5-signed link.
                Assert.Contains("&sign_type=MD5", Get(site.Client(), "/Paycenter/PaymentNotify.aspx?no=" + no));
                Assert.Contains("&sign_type=MD5", Get(site.Client(), "/Mobile/Paycenter/PaymentNotify.aspx?no=" + no));
                // This is set only after the payment pages are checked, so only the notification
                // below is handled with the gateway setting pointing at this test's Gateway.
                site.SetAppSetting("AlipayGateway", gateway.Url + "/gateway.do");
                // Keys are in ascending order, and the signature is computed before sign and
                // sign_type are added. The signed string is therefore
                // notify_id=n36&out_trade_no=P360000000001&subject=P360000000001&trade_status=TRADE_SUCCESS.
                var notify = new Dictionary<string, string> { { "notify_id", "n36" }, { "out_trade_no", no }, { "subject", no }, { "trade_status", "TRADE_SUCCESS" } };
                // The signature is the lowercase hex MD5 of that string with the method's key k36
                // appended, UTF-8 encoded; two hex digits per byte give 32 characters.
                using (var md5 = MD5.Create())
                    notify["sign"] = string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(string.Join("&", notify.Select(f => f.Key + "=" + f.Value)) + "k36")).Select(b => b.ToString("x2")));
                notify["sign_type"] = "MD5";
                Assert.Equal("success", Text(Send(site.Client(), "/API/AliNotity.aspx", notify)));
                // Accepting the notification moves the order from PayState 2 to 3.
                Assert.Equal(3, Scalar("SELECT PayState FROM tbOrder WHERE OrderNo = '" + no + "'"));
            }
        }

        [Fact]
        public void AVideoCategoryAddedInTheEditorIsAtOnceOfferedAsParent()
        {
            using (var admin = site.Admin())
            {
                Get(admin, "/Manager/video_column_edit.aspx");   // the parent list is read before the category is added
                // The new category goes under category 1.
                int parent = AddVideoColumn(admin, "视频类甲", 1);
                // The editor's parent list must include the new category on the very next request,
                // even though it was read once before the add.
                Assert.Contains("视频类甲<", Get(admin, "/Manager/video_column_edit.aspx"));
                int child = AddVideoColumn(admin, "视频类甲子", parent);
                // The child's stored ParentID is the category just added.
                Assert.Equal(parent, Scalar("SELECT ParentID FROM tbVideoColumn WHERE ID = " + child));
                // The video editor lists the parent before the child; [\s\S]* lets the match span
                // line breaks.
                Assert.Matches("视频类甲<[\\s\\S]*视频类甲子<", Get(admin, "/Manager/video_edit.aspx"));
            }
        }

        [Fact]
        public void AVideoCategoryDeletedFromTheListIsNoLongerOffered()
        {
            using (var admin = site.Admin())
            {
                int id = AddVideoColumn(admin, "视频类丙", 1);
                Assert.Contains("视频类丙<", Get(admin, "/Manager/video_edit.aspx"));
                Assert.Contains("视频类丙<", Get(admin, "/Manager/video_column_edit.aspx"));
                // A delete postback from the list: __EVENTTARGET names the link button, and
                // chkItem carries the ticked row.
                Post(admin, "/Manager/video_column.aspx", "__EVENTTARGET", "LinkButton1", "chkItem", id.ToString());
                // Both pickers held the category just before the delete and must drop it right
                // after.
                Assert.DoesNotContain("视频类丙", Get(admin, "/Manager/video_edit.aspx"));
                Assert.DoesNotContain("视频类丙", Get(admin, "/Manager/video_column_edit.aspx"));
            }
        }

        [Fact]
        public void NewsAndHelpSavedWithTheShownTemplatesGetAPageTheListLinks()
        {
            using (var admin = site.Admin())
            {
                // Each entry holds the editor, the table and the list page that should link the
                // new item.
                foreach (var kind in new[] { new[] { "/Manager/news_edit.aspx", "tbNews", "/News/news-0001.html" }, new[] { HelpEditor, "tbHelp", "/Help/helps-0001.html" } })
                {
                    // Keeps only FirstPage, the static page path.
                    string page = SaveShown(admin, kind[0], kind[1], "t36" + kind[1]).Split('|')[1];
                    // The leading slash is trimmed because Path.Combine drops SiteDir when its
                    // second part is rooted.
                    Assert.True(File.Exists(Path.Combine(site.SiteDir, page.TrimStart('/'))), page);
                    // The list page links the new page with the item title as the link text.
                    Assert.Contains("<a href=\"" + page + "\">t36" + kind[1] + "</a>", Get(site.Client(), kind[2]));
                }
            }
        }

        [Fact]
        public void TheNewsTemplateSetInTheAdvancedSettingsIsShownAgainAndGivenToTheNextNewsItem()
        {
            using (var admin = site.Admin())
            {
                // Submit keeps the page's other shown settings as they are; Button2 is posted with
                // its own name as its value.
                Assert.Contains("保存成功", Text(Submit(admin, "/Manager/site_adv_config.aspx", "txtNewsTemplatePath", "News02", "Button2", "Button2")));
                try
                {
                    // The page shows the saved value again.
                    Assert.Contains("value=\"News02\" name=\"txtNewsTemplatePath\"", Get(admin, "/Manager/site_adv_config.aspx"));
                    // No News02 detail template ships: the item is saved without a page.
                    Assert.Equal("News02$$$News02|", SaveShown(admin, "/Manager/news_edit.aspx", "tbNews", "t36next"));
                }
                finally
                {
                    // Puts News01 back whatever the asserts did, so news saved afterwards on this
                    // site gets News01 again.
                    Submit(admin, "/Manager/site_adv_config.aspx", "txtNewsTemplatePath", "News01", "Button2", "Button2");
                }
            }
        }
    }
}
