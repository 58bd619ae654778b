// The mobile payment page through HTTP with a phone's User-Agent.
// A started site of its own: the test changes Web.config's trade_type setting.
using System;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;
using static IXTEZO.Web.Tests.WebForms;

namespace IXTEZO.Web.Tests
{
    /// <summary>
    /// Opens the mobile payment page for orders inserted straight into tbOrder, using HttpClients
    /// that send a phone's User-Agent and never follow redirects. The constructor enables every
    /// payment method with one key, partner ID and account, so the test can build a gateway's MD5
    /// signature itself and expect it in the page. A visitor, a member signed in by registering,
    /// and a MicroMessenger browser each get their own variant of the page.
    /// </summary>
    [CollectionDefinition("mobilepay")]
    public class MobilePayCollection : ICollectionFixture<SiteFixture> { }

    [Collection("mobilepay")]
    public class MobilePaymentTests
    {
        private const string Phone = "Mozilla/5.0 (iPhone; CPU iPhone OS 16_0 like Mac OS X) AppleWebKit/605.1.15 Mobile/15E148";
        private const string Key = "key-18";
        private readonly SiteFixture site;

        public MobilePaymentTests(SiteFixture site)
        {
            this.site = site;
            // Runs before every test; the fixed key, P18 and M18 are the values the signature
            // below is built from.
            site.SetGlobal("EnableVerifyCode", "false");
            site.Db.Excute("UPDATE tbPayMethod SET Enable = 1, PayKey = '" + Key + "', PayID = 'P18', Account = 'M18'");
        }

        private HttpClient Client(string agent = Phone)
        {
            HttpClient client = site.Client(followRedirects: false);
            client.DefaultRequestHeaders.UserAgent.ParseAdd(agent);
            return client;
        }

        private string Order(int payMethod)
        {
            // P18 plus the tick count's digits after the eighth, so orders made by separate calls
            // get different numbers.
            string no = "P18" + DateTime.Now.Ticks.ToString().Substring(8);
            site.Db.Excute(string.Format("INSERT INTO tbOrder (OrderNo, UserName, Enable, InputTime, OrderAccount, ActOrderAccount, ActPayMethod, PayMethod, PayState, OrderState, ReturnPoint, ChnName, MPhone, Email, Province, City, Address) "
                + "VALUES ('{0}', 'nobody', 1, datetime('now','localtime'), 120, 120, {1}, {1}, 2, 1, 0, '王五', '13800138000', 'w@example.com', '广东', '深圳', '路1号')", no, payMethod));
            return no;
        }

        private static string Md5(string text)
        {
            // Lowercase hex, two characters per byte, 32 in all.
            using (var md5 = MD5.Create()) return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("x2")));
        }

        [Fact]
        public void ThePaymentPageShowsTheOrderAndTheButtonOfEachGateway()
        {
            string no = Order(1), phone = "137" + new Random().Next(10000000, 99999999);
            using (HttpClient visitor = Client())
            using (HttpClient member = Client())
            using (HttpClient wechat = Client(Phone + " MicroMessenger/8.0"))
            {
                string page = Get(visitor, "/Mobile/Paycenter/PaymentNotify.aspx?no=" + no);
                Assert.Contains("class=\"orderno\">" + no + "<", page);
                // A visitor who is not signed in sees the amount masked; the member below sees
                // 120.00.
                Assert.Contains("class=\"amount\">1*****<", page);
                // The parameters are in alphabetical order and joined by &: total_fee 120.00 comes
                // from OrderAccount, partner P18 and seller_email M18 come from tbPayMethod, and
                // the key is appended without a separator before hashing.
                string sign = Md5("_input_charset=utf-8&notify_url=" + site.BaseUrl + "/Mobile/API/AliNotity.aspx&out_trade_no=" + no + "&partner=P18&payment_type=1&return_url="
                    + site.BaseUrl + "/Mobile/API/AliNotity.aspx&seller_email=M18&service=create_direct_pay_by_user&subject=" + no + "&total_fee=120.00" + Key);
                Assert.Contains("&sign=" + sign + "&sign_type=MD5'", page);
                Assert.Equal("订单不存在，请联系网站管理员。", Regex.Match(Get(visitor, "/Mobile/Paycenter/PaymentNotify.aspx?no=P1"), "class=\"error\">([^<]*)").Groups[1].Value);

                Post(member, "/Mobile/User/Register.aspx", "txtPhone", phone, "txtEmail", "m" + phone + "@example.com", "txtPwd", "secret1", "txtVai", "1", "Button1", "注册");
                Assert.Contains("class=\"amount\">120.00<", Get(member, "/Mobile/Paycenter/PaymentNotify.aspx?no=" + no + "&pay=1"));

                // The MicroMessenger browser first gets a script redirect to the same address with
                // wxpay=1, and that page then carries the same signature.
                Assert.Contains("location.href='/Mobile/Paycenter/PaymentNotify.aspx?no=" + no + "&pay=1&wxpay=1'", Get(wechat, "/Mobile/Paycenter/PaymentNotify.aspx?no=" + no + "&pay=1"));
                Assert.Contains("&sign=" + sign + "&sign_type=MD5\"", Get(wechat, "/Mobile/Paycenter/PaymentNotify.aspx?no=" + no + "&pay=1&wxpay=1"));

                Assert.Matches("<img src='/paycenter/makeqrcode.aspx\\?data=weixin://wxpay/bizpayurl\\?pr=\\w+&scale=8'", Get(visitor, "/Mobile/Paycenter/PaymentNotify.aspx?no=" + no + "&ptype=weixinpay"));
                Assert.Contains("<form name='kqPay'", Get(visitor, "/Mobile/Paycenter/PaymentNotify.aspx?no=" + no + "&ptype=99bill"));
                try
                {
                    // With trade_type MWEB the page sends the visitor to an address with an
                    // uppercase signature; the finally block clears the setting even when the
                    // assertion fails.
                    site.SetAppSetting("trade_type", "MWEB");
                    string mweb = Order(6);
                    Assert.Matches("location.href='http://127.0.0.1:9/pay/mweb\\?out_trade_no=" + mweb + "&sign=[0-9A-F]{32}'", Get(visitor, "/Mobile/Paycenter/PaymentNotify.aspx?no=" + mweb));
                }
                finally
                {
                    site.SetAppSetting("trade_type", "");
                }
            }
        }
    }
}
