// The back end's members, member groups and rights, orders, delivery and payment methods, exports
// and mail, through HTTP.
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
    /// Shares the "site" collection's started site and runs one test at a time with HomePageTests,
    /// whose Web.config edit restarts that site.
    /// </summary>
    [Collection("site")]
    public class MemberOrderAdminTests
    {
        private readonly SiteFixture site;

        public MemberOrderAdminTests(SiteFixture site)
        {
            this.site = site;
        }

        #region helpers
        /// <summary>The GB2312 text of a CSV export.</summary>
        private string Csv(HttpClient client, string path, params string[] fields)
        {
            // Posts the export form. The answer must be served as application/ms-excel, and its
            // bytes are read as GB2312 text.
            var answer = PostFor(client, path, fields);
            Assert.Equal("application/ms-excel", answer.Content.Headers.ContentType.MediaType);
            return Encoding.GetEncoding("gb2312").GetString(answer.Content.ReadAsByteArrayAsync().Result);
        }

        #endregion

        [Fact]
        public void MemberGroupIsAddedAndGivenRights()
        {
            var client = site.Admin();
            // The discount is entered as 9 on the group form.
            Post(client, "/Manager/usergroup_edit.aspx", "txtTitle", "银牌会员9", "txtKeyName", "silver9", "txtDiscount", "9", "ddlRanking", "50", "chkEnable", "on", "txtInputTime", "2026-01-01", "Button1", "保存");
            var group = site.Db.From<tbUserGroup>().Where(tbUserGroup._.KeyName == "silver9").ToFirst();
            // It is stored as a fraction, so 9 becomes 0.9.
            Assert.Equal(0.9m, group.Discount);
            Post(client, "/Manager/usergroup_permission_edit.aspx", "txtTitle", "权限9", "ddlPerm", "0", "txtShortDesc", "", "chkEnable", "on", "txtInputTime", "2026-01-01", "Button1", "保存");
            int perm = site.Db.From<tbUserPermission>().Where(tbUserPermission._.Title == "权限9").ToFirst().ID;
            Assert.Contains("权限9", Get(client, "/Manager/usergroup_permission.aspx"));
            // Ticking the permission's checkbox by its ID stores that ID as the group's Authority.
            // The page then renders the box as checked.
            Post(client, "/Manager/usergroup_perm.aspx?oid=" + group.ID, "chkItem", perm.ToString(), "btnSave", "保存");
            Assert.Equal(perm.ToString(), site.Db.Get<tbUserGroup>(group.ID).Authority);
            Assert.Contains("checked=\"checked\"", Get(client, "/Manager/usergroup_perm.aspx?oid=" + group.ID));
        }

        [Fact]
        public void DeliveryMethodIsAdded()
        {
            var client = site.Admin();
            Post(client, "/Manager/delivery-method-edit.aspx", "txtTitle", "顺丰9", "txtPrice", "12.5", "txtShortDesc", "", "ddlRanking", "50", "chkEnable", "on", "txtInputTime", "2026-01-01", "btnSubmit", "保存");
            // The price comes back as the decimal 12.5.
            Assert.Equal(12.5m, site.Db.From<tbDeliveryMethod>().Where(tbDeliveryMethod._.Title == "顺丰9").ToFirst().Price);
            Assert.Contains("顺丰9", Get(client, "/Manager/delivery_method.aspx"));
        }

        [Fact]
        public void PaymentMethodStoresTheGatewayCredentials()
        {
            var client = site.Admin();
            // action=weixinpay picks the method with that Flag. This form has two key boxes.
            Post(client, "/Manager/payment_method_edit.aspx?action=weixinpay", "txtTitle", "微信支付", "txtAccount", "mch9", "txtPayKey", "key9", "txtPayKey01", "secret9", "txtPayID", "gh_9", "txtShortDesc", "", "chkEnable", "on", "btnSubmit", "保存");
            var pay = site.Db.From<tbPayMethod>().Where(tbPayMethod._.Flag == "weixinpay").ToFirst();
            // The two keys are stored in PayKey joined by "$$". The other credentials go to
            // Account and PayID, and Enable becomes True.
            Assert.Equal("mch9|key9$$secret9|gh_9|True", pay.Account + "|" + pay.PayKey + "|" + pay.PayID + "|" + pay.Enable);
            Assert.Contains("txtPayKey01", Get(client, "/Manager/payment_method_edit.aspx?action=weixinpay"));
            Assert.DoesNotContain("txtPayKey01", Get(client, "/Manager/payment_method_edit.aspx?action=alipay"));   // the second key is WeChat Pay's and JD Pay's alone
        }

        [Fact]
        public void OrderIsListedEditedAndExported()
        {
            // Seeds the order directly with order, pay and delivery states 1, 2 and 1, plus a
            // receipt rating and remark.
            site.Db.Save(new tbOrder { OrderNo = "N9001", UserName = "buyer9", OrderState = 1, PayState = 2, DeliveryState = 1, ActPayMethod = 1, ActDeliveryMethod = 1, Enable = true, EndingColumn = 1, EndingRemark = "fine9", Province = "", City = "", Address = "" });
            // The detail row links to its order by OrderNo, not by ID.
            site.Db.Save(new tbOrderDetail { OrderID = "N9001", ProductID = 1, ProductName = "Widget9", Num = 2, Enable = true });
            int id = site.Db.From<tbOrder>().Where(tbOrder._.OrderNo == "N9001").ToFirst().ID;
            var client = site.Admin();
            Assert.Contains("N9001", Get(client, "/Manager/orders.aspx"));
            Assert.Contains("Widget9", Get(client, "/Manager/orders_edit.aspx?oid=" + id));
            // Posts new states, an admin remark and both amounts.
            Post(client, "/Manager/orders_edit.aspx?oid=" + id, "ddlOrderState", "2", "ddlPaymentState", "3", "ddlDeliveryState", "3", "txtAdminRemark", "remark9", "txtGoodsAccount", "100", "txtActGoodsAccount", "95", "chkEnable", "on", "Button1", "保存");
            var order = site.Db.Get<tbOrder>(id);
            // The values are joined into one string so one assert checks them all. The amounts are
            // formatted with no decimals.
            Assert.Equal("2|3|3|remark9|100|95", order.OrderState + "|" + order.PayState + "|" + order.DeliveryState + "|" + order.AdminRemark + "|" + order.GoodsAccount.ToString("0") + "|" + order.ActGoodsAccount.ToString("0"));
            // Exports orders in state 2, the state just saved, so this buyer must appear.
            string csv = Csv(client, "/Manager/order_export.aspx", "ddlOrderState", "2", "ddlPaymentState", "", "Button1", "导出");
            // The CSV begins with its header row.
            Assert.StartsWith("用户名,", csv);
            Assert.Contains("buyer9,", csv);
            Assert.Contains("非常满意", Get(client, "/Manager/order_return_receipt.aspx"));
        }

        [Fact]
        public void MembersAndSubscribersAreExportedAsCsv()
        {
            // A member in group 3, the group the user export below filters on.
            site.Db.Save(new tbUser { UserName = "export9", UserEmail = "export9@x.cn", UserGroupID = 3, Enable = true });
            site.Db.Save(new tbUserEmail { UserName = "", UserEmail = "sub9@x.cn", UserIP = "10.0.0.9", Enable = true, isActive = true });
            var client = site.Admin();
            // The cblSelectFleids$n boxes choose the exported columns. Ticking 0 and 3 gives user
            // name and email, in that order in the header.
            string users = Csv(client, "/Manager/user_export.aspx", "ddlUserGroup", "3", "radIsActive", "0", "ddlInductry", "0", "ddlJob", "0", "cblSelectFleids$0", "UserName", "cblSelectFleids$3", "UserEmail", "Button1", "导出");
            Assert.Contains("用户名,邮箱", users);
            Assert.Contains("export9,export9@x.cn", users);
            // radIsActive 1 limits the export to active subscribers. Boxes 1 and 3 give the
            // address and the IP, which must appear side by side.
            string mails = Csv(client, "/Manager/email_export.aspx", "radUser", "0", "radUserColumn", "-1", "radIsActive", "1", "radIsClose", "-1", "cblSelectFleids$1", "UserEmail", "cblSelectFleids$3", "UserIP", "Button1", "导出");
            Assert.Contains("sub9@x.cn,10.0.0.9", mails);
            // The subscriber list page must also show the new address.
            Assert.Contains("sub9@x.cn", Get(client, "/Manager/manager_mail8.aspx"));
        }

        [Fact]
        public void MailSubjectIsSavedAndUsedByTheGuestbookMail()
        {
            var client = site.Admin();
            // The subject is saved as a global whose name has the MailNotify. prefix.
            Post(client, "/Manager/config.mail.subject.aspx", "txtLeavewordMailNotifySubject", "Note9 subject", "Button2", "保存");
            Assert.Equal("Note9 subject", site.Db.From<tbGlobal>().Where(tbGlobal._.Name == "MailNotify.LeavewordMailNotifySubject").ToFirst().Value);
            using (var sink = new SmtpSink())
            {
                site.SetGlobal("SMTP.Port", sink.Port.ToString());
                site.SetGlobal("SendingLeavewordMailNotify", "true");
                site.SetGlobal("ReceivingLeavewordMailAddress", "admin9@example.com");
                // Posted with no poster address, so the only mail expected is the one to the site
                // address. Its raw text must carry the saved subject.
                Post(site.Client(followRedirects: false), "/Help/Help_Leaveword.aspx", "txtContact", "张三", "txtTel1", "", "txtTel2", "", "txtTel3", "", "txtMobileNo", "13800000000", "txtEmail", "", "txtContent", "subject test 9", "btnSubmit", "提交留言");
                var mail = sink.WaitFor("admin9@example.com");
                Assert.NotNull(mail);
                Assert.Contains("Subject: Note9 subject", mail.Text);
            }
        }

        [Fact]
        public void BulkMailReachesEachSubscriber()
        {
            // Two active subscribers, which the bulk-mail page must list.
            site.Db.Save(new tbUserEmail { UserName = "", UserEmail = "bulk9a@example.com", UserIP = "", Enable = true, isActive = true });
            site.Db.Save(new tbUserEmail { UserName = "", UserEmail = "bulk9b@example.com", UserIP = "", Enable = true, isActive = true });
            var client = site.Admin();
            Assert.Contains("bulk9b@example.com", Get(client, "/Manager/EC_Email2.aspx"));
            using (var sink = new SmtpSink())
            {
                site.SetGlobal("SMTP.Port", sink.Port.ToString());
                // hidEmailList holds the recipients split by "$". The answer reports the count
                // sent: 2.
                string answer = Post(client, "/Manager/EC_Email2.aspx", "txttitle", "Bulk9", "content_txtEcContent", "<a href=\"/News/\">news</a>", "hidEmailList", "bulk9a@example.com$bulk9b@example.com", "btnSubmit", "发送");
                Assert.Contains("共发送2条", answer);
                // Each address gets its own mail, with the title as Subject.
                Assert.Contains("Subject: Bulk9", sink.WaitFor("bulk9a@example.com").Text);
                Assert.NotNull(sink.WaitFor("bulk9b@example.com"));
            }
        }

        [Fact]
        public void MembersAreFilteredAndEdited()
        {
            // early9 was registered well before the filter date with 2 logins. late9 was
            // registered after it with 8.
            site.Db.Save(new tbUser { UserName = "early9", UserEmail = "e9@x.cn", UserGroupID = 2, Enable = true, InputTime = new DateTime(2019, 3, 1), UserLogins = 2 });
            site.Db.Save(new tbUser { UserName = "late9", UserEmail = "l9@x.cn", UserGroupID = 2, Enable = true, InputTime = new DateTime(2030, 3, 1), UserLogins = 8 });
            var client = site.Admin();
            // rts keeps only users registered from that date on.
            string later = Get(client, "/Manager/users.aspx?rts=2029-01-01");
            Assert.Contains("late9", later);
            Assert.DoesNotContain("early9", later);
            // uls and ule bound the login count to 1 to 3, which leaves out late9 with 8.
            Assert.DoesNotContain("late9", Get(client, "/Manager/users.aspx?uls=1&ule=3"));
            int id = site.Db.From<tbUser>().Where(tbUser._.UserName == "early9").ToFirst().ID;
            Post(client, "/Manager/users_edit.aspx?oid=" + id, "txtUserEmail", "e9b@x.cn", "ddlGroups", "3", "txtChnName", "早九", "txtUserWealth", "88", "chkActive", "on", "chkEnable", "on", "ddlRanking", "50", "ddlSex", "1", "Button1", "保存");
            var user = site.Db.Get<tbUser>(id);
            Assert.Equal("e9b@x.cn|3|早九|88|True", user.UserEmail + "|" + user.UserGroupID + "|" + user.ChnName + "|" + user.UserWealth + "|" + user.Active);

            // the stored password hash stays on the server, a blank password keeps it, and a copy may not reuse the user name
            string hash = "e10adc3949ba59abbe56e057f20f883e";
            // Puts a known hash on the user so the page and later saves can be checked against it.
            site.Db.Excute("update tbUser set UserName = 'early9', UserPassword = '" + hash + "' where ID = " + id);
            Assert.DoesNotContain(hash, Get(client, "/Manager/users_edit.aspx?oid=" + id));
            // The password field is blank, and the stored hash must stay as it was.
            Post(client, "/Manager/users_edit.aspx?oid=" + id, "txtUsername", "early9", "txtUserPassword", "", "txtUserEmail", "e9b@x.cn", "ddlGroups", "3", "chkEnable", "on", "ddlRanking", "50", "Button1", "保存");
            Assert.Equal(hash, site.Db.Get<tbUser>(id).UserPassword);
            // action=copy saves a new user from the form. The name is already taken, so no second
            // row appears.
            Post(client, "/Manager/users_edit.aspx?oid=" + id + "&action=copy", "txtUsername", "early9", "txtUserEmail", "e9c@x.cn", "ddlGroups", "3", "chkEnable", "on", "ddlRanking", "50", "Button1", "保存");
            Assert.Equal(1, site.Db.Count<tbUser>(tbUser._.UserName == "early9"));
        }
    }
}
