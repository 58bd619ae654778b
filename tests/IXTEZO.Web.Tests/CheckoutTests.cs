// Cart, checkout and payments through HTTP: the cart, address, methods and order pages, the
// payment page of each gateway, the gateways' signed callbacks, order detail and receipt.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Numerics;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using IXTEZO.Entities;
using Xunit;
using static IXTEZO.Web.Tests.WebForms;

namespace IXTEZO.Web.Tests
{
    /// <summary>
    /// xUnit creates one SiteFixture for this collection definition, separate from the one in the
    /// "site" collection, and shares it among the classes marked [Collection("checkout")].
    /// </summary>
    [CollectionDefinition("checkout")]
    public class CheckoutCollection : ICollectionFixture<SiteFixture> { }

    // A started site of their own: these tests point the gateway settings of Web.config at a
    // gateway of their own and keep sessions.
    [Collection("checkout")]
    public class CheckoutTests
    {
        /// <summary>
        /// The checkout site's fixture. Every test here writes products, orders, settings and
        /// payment methods into its database.
        /// </summary>
        private readonly SiteFixture site;
        /// <summary>
        /// The pay key given to every payment method. The notification helpers sign with it, and
        /// signing with "wrong" is how a rejected notice is built.
        /// </summary>
        private const string Key = "key-17";

        /// <summary>
        /// xUnit builds a new instance for every test, so this setup runs before each one. "INSERT
        /// OR IGNORE" keeps the fixed product IDs from being inserted twice.
        /// </summary>
        public CheckoutTests(SiteFixture site)
        {
            this.site = site;
            // Turns the verification code off, so the member sign-in post needs no code.
            site.Db.Update<tbGlobal>(tbGlobal._.Value, "false", tbGlobal._.Name == "EnableVerifyCode");
            // Every payment method is enabled with the same key, PayID P17 and account M17. These
            // values reappear in the signatures the tests compute.
            site.Db.Excute("UPDATE tbPayMethod SET Enable = 1, PayKey = '" + Key + "', PayID = 'P17', Account = 'M17'");
            // Products 1701 and 1702 carry return points 5 and 2. 1703 carries Point 30, which the
            // points test takes from the member's wealth. 1704 and 1705 are in column 3, which the
            // promotion test names.
            site.Db.Excute("INSERT OR IGNORE INTO tbProduct (ID, Title, Price, UserPrice, ColumnID, Point, ReturnPoint, URL) VALUES "
                + "(1701, 'Lamp', 100, 90, 1, 0, 5, '/p/1701.html'), (1702, 'Desk', 50, 45, 1, 0, 2, '/p/1702.html'), (1703, 'Gift', 10, 10, 2, 30, 0, '/p/1703.html'), "
                + "(1704, 'Promo A', 5, 5, 3, 0, 0, '/p/1704.html'), (1705, 'Promo B', 6, 6, 3, 0, 0, '/p/1705.html')");
        }

        #region helpers
        /// <summary>
        /// Pairs up the flat name/value list for WebForms.Send. An odd trailing name is dropped by
        /// the integer division: 5 strings give 2 pairs.
        /// </summary>
        private HttpResponseMessage Send(HttpClient client, string path, params string[] fields)
        {
            return WebForms.Send(client, path, Enumerable.Range(0, fields.Length / 2).Select(i => new KeyValuePair<string, string>(fields[2 * i], fields[2 * i + 1])));
        }

        /// <summary>
        /// Gives "" when there is no Location header, so EndsWith assertions fail with a message
        /// rather than a NullReferenceException.
        /// </summary>
        private static string Location(HttpResponseMessage answer) { return answer.Headers.Location == null ? "" : answer.Headers.Location.OriginalString; }

        /// <summary>A client signed in as a newly registered member.</summary>
        private HttpClient Member(string name)
        {
            // The registration answer is not checked. The new account is used by name later, for
            // example by Wealth and by the member sign-in with secret1.
            var client = NewClient();
            Send(client, "/user/RegisterPost.aspx", "txtUsername", name, "txtPin", "secret1", "txtConfirmPin", "secret1",
                "txtEmail", name + "@example.com", "stfgroup", "3", "txtChnName", "N" + name);
            return client;
        }

        /// <summary>
        /// Keeps each client's cookie container, so PutInCart can add a cookie to a client the test
        /// made.
        /// </summary>
        private readonly Dictionary<HttpClient, CookieContainer> jars = new Dictionary<HttpClient, CookieContainer>();

        /// <summary>A client that follows no redirect, whose cookies the test can add to.</summary>
        private HttpClient NewClient()
        {
            var jar = new CookieContainer();
            // Auto-redirect is off, so Location(...) can read where each step sends the buyer. The
            // 3-minute timeout covers slow first requests to the site.
            var client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, CookieContainer = jar }) { BaseAddress = new Uri(site.BaseUrl), Timeout = TimeSpan.FromMinutes(3) };
            jars[client] = jar;
            return client;
        }

        /// <summary>Sets the cart cookie ("id:quantity:attrs:packages" items joined by "|").</summary>
        private void PutInCart(HttpClient client, string items)
        {
            // Adding a cookie with the same name and path replaces the earlier one. That is how a
            // test changes quantities, and an empty value empties the cart.
            jars[client].Add(client.BaseAddress, new Cookie("Cart", items, "/"));
        }

        /// <summary>An unpaid order of the member (one row of product 1701).</summary>
        private string Order(string username, string no, decimal amount = 120m, int returnPoint = 5)
        {
            // PayState 2 is the unpaid state that the notification tests expect to become 3.
            // ActPayMethod 1 is the method the order list shows as 支付宝. ReturnPoint is the number
            // of points credited once the order is paid.
            site.Db.Save(new tbOrder
            {
                OrderNo = no, UserName = username, PayState = 2, OrderState = 1, DeliveryState = 1, isLock = false, ActPayMethod = 1,
                ActOrderAccount = amount, OrderAccount = amount, ReturnPoint = returnPoint, ActReturnPoint = returnPoint, ActDeliveryMethod = 1,
                ChnName = "Zhang", MPhone = "13900000017", Email = username + "@example.com", Province = "P", City = "C", Address = "Road 1",
                Phone = "", ZipCode = "", InputTime = DateTime.Now, Enable = true, UserRemark = "", AdminRemark = ""
            });
            // A detail row of 2 × product 1701. The "buy again" button copies it into the cart,
            // which is why that cart shows quantity 2.
            site.Db.Save(new tbOrderDetail { OrderID = no, ProductID = 1701, ProductName = "Lamp", Num = 2, ProductPrice = 100, UserPrice = 90, PriceSum = 180, ShortDesc = "", PackageIDs = "", Enable = true, InputTime = DateTime.Now });
            return no;
        }

        private tbOrder Read(string no) { return site.Db.From<tbOrder>().Where(tbOrder._.OrderNo == no).ToFirst(); }

        /// <summary>
        /// UserWealth is the points balance that paid orders add ReturnPoint to and that spent
        /// points come out of.
        /// </summary>
        private int Wealth(string username) { return site.Db.From<tbUser>().Where(tbUser._.UserName == username).ToFirst().UserWealth; }

        /// <summary>A 99bill notification that the order (product or direct) is paid, its amount in fen, signed with the key.</summary>
        private HttpResponseMessage KqNotify(string no, string amount, string key)
        {
            // The fields are kept in this fixed order, because the signature text is built in list
            // order, not sorted.
            var kq = new List<string> { "merchantAcctId", "M17", "version", "v2.0", "language", "1", "signType", "1", "payType", "00", "bankId", "",
                "orderId", no, "orderTime", "20261214120000", "orderAmount", amount, "dealId", "d1", "bankDealId", "", "dealTime", "20261214120100",
                "payAmount", amount, "fee", "0", "ext1", "", "ext2", "", "payResult", "10", "errCode", "" };
            // Only non-empty fields are joined as name=value with "&", followed by "&key=" and the
            // key: "merchantAcctId=M17&version=v2.0&…&payResult=10&key=key-17". bankId,
            // bankDealId, ext1, ext2 and errCode are left out.
            string text = string.Join("&", Enumerable.Range(0, kq.Count / 2).Where(i => kq[2 * i + 1].Length > 0).Select(i => kq[2 * i] + "=" + kq[2 * i + 1])) + "&key=";
            // All fields, empty ones included, are posted with signMsg as upper-case MD5 hex. The
            // notice comes from a fresh client, not the buyer's session.
            return Send(site.Client(), "/API/99Bill_Receive.aspx", kq.Concat(new[] { "signMsg", Md5(text + key, "X2") }).ToArray());
        }

        /// <summary>
        /// "x2" gives lower-case hex and "X2" upper-case. Each gateway's signature is checked in
        /// one particular case.
        /// </summary>
        private static string Md5(string text, string format = "x2")
        {
            using (var md5 = MD5.Create()) return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString(format)));
        }

        #endregion

        [Fact]
        public void TheCartShowsItsRowsAndTotalAndAVisitorIsAskedToLogIn()
        {
            using (var client = NewClient())
            {
                // The visitor sees list prices, so the cart comes to 2 × 100 + 50 = 250.
                PutInCart(client, "1701:2::|1702:1::");
                string page = Get(client, "/Paycenter/cart.aspx");
                Assert.Equal(2, Regex.Matches(page, "class=\"item\"").Count);
                Assert.Contains("id=\"spOrderAmount\">250.00<", page);
                // The points are the return points of the items: 2 × 5 + 2 = 12.
                Assert.Contains("购买本单可获积分 12 点", page);

                PutInCart(client, "1701:1::|1702:1::");
                Assert.Contains("id=\"spOrderAmount\">150.00<", Get(client, "/Paycenter/cart.aspx"));

                // A visitor who goes on to checkout gets a message that points at the sign-in page
                // with a refurl.
                Assert.Contains("/user/login.aspx?refurl=", Msg(PostFor(client, "/Paycenter/cart.aspx", "btnNext", "去结算")));
                PutInCart(client, "");
                Assert.Contains("没有任何商品", Msg(client.GetAsync("/Paycenter/cart.aspx").Result));
            }
        }

        [Fact]
        public void ThePromotionKeepsOneProductOfItsColumnOnlyOnceTheAmountIsReached()
        {
            using (var client = NewClient())
            {
                // Products in column 3 (1704 and 1705) become the promotion's products.
                site.SetGlobal("Product.SalesPromotionProductColumnID", "3");
                try
                {
                    site.SetGlobal("Product.SalesPromotionLowerAmount", "1000");
                    PutInCart(client, "1701:1::|1704:2::|1705:1::");
                    // The non-promotion item costs 100 against a lower limit of 1000, so the Promo
                    // A row is not shown; the cart is checked a second time with the same result.
                    Assert.DoesNotContain("Promo A</a></td>", Get(client, "/Paycenter/cart.aspx"));
                    Assert.DoesNotContain("Promo A</a></td>", Get(client, "/Paycenter/cart.aspx"));

                    site.SetGlobal("Product.SalesPromotionLowerAmount", "50");
                    PutInCart(client, "1701:1::|1704:2::|1705:1::");
                    Get(client, "/Paycenter/cart.aspx");
                    // Now the 50 limit is reached. The assertion is made on the second read of the
                    // cart, which keeps Promo A at quantity 1 and drops Promo B.
                    string page = Get(client, "/Paycenter/cart.aspx");
                    Assert.Matches("Promo A</a></td><td></td><td class=\"price\">5.00</td><td class=\"qty\">1<", page);
                    Assert.DoesNotContain("Promo B</a></td>", page);
                }
                finally
                {
                    // Only the column ID is put back; the lower amount keeps the last value set.
                    site.SetGlobal("Product.SalesPromotionProductColumnID", "0");
                }
            }
        }

        [Fact]
        public void AMemberGoesThroughAddressAndMethodsAndPlacesTheOrder()
        {
            using (var sink = new SmtpSink())
            using (var client = Member("buyer17"))
            {
                // Order mails go to the local SMTP sink, where WaitFor reads them.
                site.SetGlobal("SMTP.Port", sink.Port.ToString());
                PutInCart(client, "1701:2::|1702:1::");
                Assert.EndsWith("/Paycenter/address.aspx", Location(PostFor(client, "/Paycenter/cart.aspx", "btnNext", "去结算")));

                var addr = PostFor(client, "/Paycenter/Address.aspx", "txtAddrName", "Zhang", "txtAddrAddr", "Road 1", "txtAddrMobile", "13900000017",
                    "txtEmail", "buyer17@example.com", "chkAddNewAddr", "on", "btnNext", "下一步");
                Assert.EndsWith("/Paycenter/Paymethod.aspx", Location(addr));
                // chkAddNewAddr saves the address to the member's address book.
                Assert.Equal("Road 1", site.Db.From<tbUserAddress>().Where(tbUserAddress._.MPhone == "13900000017").ToFirst().Address);
                // The mobile check answers by the member's own MPhone, not the saved address. It
                // turns "true" only after tbUser.MPhone is set to the number asked about.
                Assert.Equal("false", Get(client, "/Paycenter/Address.aspx?t=check&mobile=13900000017"));
                site.Db.Excute("UPDATE tbUser SET MPhone = '13900000088' WHERE UserName = 'buyer17'");
                Assert.Equal("true", Get(client, "/Paycenter/Address.aspx?t=check&mobile=13900000088"));

                Assert.Contains("配送方式无效。", Msg(PostFor(client, "/Paycenter/Paymethod.aspx", "hdnDeliveryID", "-1", "hdnPaymentID", "1", "btnNext", "下一步")));
                string[] jdPay = { "txtTitle", "京东支付", "txtAccount", "M17", "txtPayKey", Key, "txtPayID", "P17", "txtShortDesc", "", "btnSubmit", "保存" };
                // Saving the edit form without chkEnable disables the method. The finally block
                // posts the form again with chkEnable on.
                Post(site.Admin(), "/Manager/payment_method_edit.aspx?action=jdpay", jdPay);
                try
                {
                    Assert.DoesNotContain("京东支付", Get(client, "/Paycenter/Paymethod.aspx"));
                    // Method ID 7 is the one just disabled, so posting it is refused.
                    Assert.Contains("支付方式无效。", Msg(PostFor(client, "/Paycenter/Paymethod.aspx", "hdnDeliveryID", "1", "hdnPaymentID", "7", "btnNext", "下一步")));
                }
                finally
                {
                    Post(site.Admin(), "/Manager/payment_method_edit.aspx?action=jdpay", jdPay.Concat(new[] { "chkEnable", "on" }).ToArray());
                }
                Assert.EndsWith("/Paycenter/OrderConfirm.aspx", Location(PostFor(client, "/Paycenter/Paymethod.aspx", "hdnDeliveryID", "1", "hdnPaymentID", "1", "btnNext", "下一步")));

                // The total is 10 above the member-price sum of 2 × 90 + 45 = 225.
                Assert.Contains("<b>235.00</b>", Get(client, "/Paycenter/OrderConfirm.aspx"));
                string to = Location(PostFor(client, "/Paycenter/OrderConfirm.aspx", "btnNext", "提交订单"));
                // The order number is taken from the redirect to the payment page: "P" followed by
                // digits.
                string no = Regex.Match(to, "PaymentNotify.aspx\\?no=(P\\d+)$").Groups[1].Value;
                tbOrder order = Read(no);
                Assert.Equal(235m, order.ActOrderAccount);
                Assert.Equal(2, order.PayState);
                Assert.Equal("buyer17", order.UserName);
                Assert.Equal(new[] { "Desk", "Lamp" }, site.Db.From<tbOrderDetail>().Where(tbOrderDetail._.OrderID == no).ToList().Select(d => d.ProductName).OrderBy(n => n));
                Assert.Contains(no, sink.WaitFor("buyer17@example.com").Body);
                // Placing the order empties the cart.
                Assert.Contains("没有任何商品", Msg(client.GetAsync("/Paycenter/cart.aspx").Result));
            }
        }

        [Fact]
        public void AVisitorChecksOutOnBothSitesAndIsRegisteredSignedInAndMailedUnlessHisNumberIsKnown()
        {
            using (var sink = new SmtpSink())
            {
                site.SetGlobal("SMTP.Port", sink.Port.ToString());
                // With CartNoLogin set to 2, a visitor can go through checkout. It is set back to
                // 0 in finally.
                site.SetAppSetting("CartNoLogin", "2");
                try
                {
                    foreach (string at in new[] { "/Paycenter/", "/Mobile/Paycenter/" })
                    {
                        // The desktop and mobile pay centres each use their own number, so the
                        // known/unknown passes of one do not affect the other.
                        string mobile = at == "/Paycenter/" ? "13900000020" : "13900000021";
                        foreach (bool known in new[] { false, true })
                        {
                            using (var client = NewClient())
                            {
                                PutInCart(client, "1701:1::");
                                PostFor(client, at + "cart.aspx", "btnNext", "去结算");
                                Assert.Contains("txtAddrMobile", Get(client, at + "Address.aspx"));
                                var addr = PostFor(client, at + "Address.aspx", "txtAddrName", "Guest", "txtAddrAddr", "Road 3", "txtAddrMobile", mobile, "txtEmail", "g" + mobile + "@example.com", "btnNext", "下一步");
                                Assert.EndsWith("Paymethod.aspx", Location(addr));
                                PostFor(client, at + "Paymethod.aspx", "hdnDeliveryID", "1", "hdnPaymentID", "1", "btnNext", "下一步");
                                string no = Regex.Match(Location(PostFor(client, at + "OrderConfirm.aspx", "btnNext", "提交订单")), "no=(P\\d+)").Groups[1].Value;
                                // On the first pass the number is new, and the order is placed
                                // under a new account named after it. On the second pass the
                                // number is known, and the order gets an empty UserName.
                                Assert.Equal(known ? "" : mobile, Read(no).UserName);
                            }
                            // A welcome mail showing the number in bold is expected only for the
                            // pass that registered the account.
                            if (!known)
                                Assert.Contains("<b>" + mobile + "</b>", sink.WaitFor("g" + mobile + "@example.com").Body);
                        }
                    }
                }
                finally
                {
                    site.SetAppSetting("CartNoLogin", "0");
                }
            }
        }

        [Fact]
        public void AnOrderSpendsItsPointsAndCoupon()
        {
            using (var client = Member("buyer17p"))
            {
                site.Db.Excute("UPDATE tbUser SET UserWealth = 100 WHERE UserName = 'buyer17p'");
                site.Db.Excute("INSERT INTO tbCardColumn (Title, Prefix, Value, FromDate, ToDate, Enable) VALUES ('Ten', 'T17', 10, '2000-01-01', '2100-01-01', 1)");
                site.Db.Excute("INSERT INTO tbCard (SN, Password, Enable, Lock) VALUES ('T17001', 'pw17', 1, 0)");
                client.GetAsync("/user/login.aspx?action=logout").Wait();
                // The sign-in answer is a script sending the browser to the refurl, written in
                // lower case.
                Assert.Contains("window.location='/paycenter/cart.aspx'", Text(PostFor(client, "/user/login.aspx?refurl=%2fpaycenter%2fcart.aspx", "txtEmail", "buyer17p", "txtPin", "secret1", "btnSubmit", "登录")));
                PutInCart(client, "1703:1::|1701:1::");
                PostFor(client, "/Paycenter/cart.aspx", "btnNext", "去结算");
                // The card password is posted on the address step, which ties card T17001 to the
                // order.
                PostFor(client, "/Paycenter/Address.aspx", "txtAddrName", "Li", "txtAddrAddr", "Road 2", "txtAddrMobile", "13900000018", "txtCardPassword", "pw17", "btnNext", "下一步");
                PostFor(client, "/Paycenter/Paymethod.aspx", "hdnDeliveryID", "1", "hdnPaymentID", "2", "btnNext", "下一步");
                string no = Regex.Match(Location(PostFor(client, "/Paycenter/OrderConfirm.aspx", "btnNext", "提交订单")), "no=(P\\d+)").Groups[1].Value;

                Assert.Equal(90m + 10m + 10m - 10m, Read(no).ActOrderAccount);
                // The points item's Point of 30 is taken from the 100 the member was given: 100 −
                // 30 = 70.
                Assert.Equal(70, Wealth("buyer17p"));
                // A −30 row is written to the points log.
                Assert.Equal(-30, site.Db.From<tbUserWealthLog>().Where(tbUserWealthLog._.Username == "buyer17p").ToFirst().Point);
                tbCard card = site.Db.From<tbCard>().Where(tbCard._.SN == "T17001").ToFirst();
                // The used card is locked, records the order number, and gets exactly one log row.
                Assert.True(card.Lock);
                Assert.Equal(no, card.OrderNo);
                Assert.Equal(1, site.Db.Count<tbCardLog>(tbCardLog._.OrderNo == no));
            }
        }

        [Fact]
        public void ThePaymentPageShowsEachGatewayAndTheCheckAnswersByTheOrdersState()
        {
            using (var client = Member("payer17"))
            using (var visitor = NewClient())
            {
                string no = Order("payer17", "P170000000001");
                string page = Get(client, "/Paycenter/PaymentNotify.aspx?no=" + no);
                Assert.Contains("class=\"amount\">120.00<", page);
                // Another session sees only the first digit of the amount, with the rest replaced
                // by asterisks.
                Assert.Contains("class=\"amount\">1*****<", Get(visitor, "/Paycenter/PaymentNotify.aspx?no=" + no));
                // The Alipay signature is the lower-case MD5 of the parameters in name order,
                // joined by "&", with the key appended straight after total_fee=120.00 and no
                // separator.
                string sign = Md5("_input_charset=utf-8&notify_url=" + site.BaseUrl + "/API/AliNotity.aspx&out_trade_no=" + no + "&partner=P17&payment_type=1&return_url="
                    + site.BaseUrl + "/API/AliNotity.aspx&seller_email=M17&service=create_direct_pay_by_user&subject=" + no + "&total_fee=120.00" + Key);
                Assert.Contains("&sign=" + sign + "&sign_type=MD5", page);

                // The WeChat page embeds a QR image from makeqrcode.aspx at scale 8.
                Assert.Matches("<img src='/paycenter/makeqrcode.aspx\\?data=weixin://wxpay/bizpayurl\\?pr=\\w+&scale=8'", Get(client, "/Paycenter/PaymentNotify.aspx?no=" + no + "&ptype=weixinpay"));
                byte[] jpeg = client.GetAsync("/paycenter/makeqrcode.aspx?data=weixin://x&scale=4").Result.Content.ReadAsByteArrayAsync().Result;
                // 0xFF 0xD8 is the JPEG start-of-image marker.
                Assert.True(jpeg[0] == 0xff && jpeg[1] == 0xd8);
                // The online-bank signature is the upper-case MD5 of amount, currency, order
                // number, partner, return URL and key, run together with no separators.
                Assert.Contains("name='v_md5info' value='" + Md5("120.00CNY" + no + "P17" + site.BaseUrl + "/API/Receive.aspx" + Key, "X2") + "'", Get(client, "/Paycenter/PaymentNotify.aspx?no=" + no + "&ptype=onlinebank"));
                Assert.Contains("<form name='kqPay'", Get(client, "/Paycenter/PaymentNotify.aspx?no=" + no + "&ptype=99bill"));

                // The t=check answer is "" while the order is unpaid, "false" for an unknown
                // number, and "true" once PayState is 3.
                Assert.Equal("", Get(client, "/Paycenter/PaymentNotify.aspx?t=check&no=" + no));
                Assert.Equal("false", Get(client, "/Paycenter/PaymentNotify.aspx?t=check&no=P179"));
                site.Db.Excute("UPDATE tbOrder SET PayState = 3 WHERE OrderNo = '" + no + "'");
                Assert.Equal("true", Get(client, "/Paycenter/PaymentNotify.aspx?t=check&no=" + no));
            }
        }

        [Fact]
        public void AnAlipayNotificationPaysTheOrderOnlyWhenSignedAndConfirmedByTheGateway()
        {
            using (var sink = new SmtpSink())
            using (var gateway = new Gateway())
            using (Member("ali17"))
            {
                int wealth = Wealth("ali17");
                site.SetGlobal("SMTP.Port", sink.Port.ToString());
                // With EC.EcEnabled on, each SMS is written to App_Data/logs/sms.log as number,
                // tab, text. {$OrderID$} is replaced by the order number.
                site.SetGlobal("EC.EcEnabled", "true");
                site.SetGlobal("EC.PayOrder", "order {$OrderID$} paid");
                string no = Order("ali17", "P170000000002");
                // Ordinal sorting puts the names in byte order, so pre is
                // "notify_id=n1&out_trade_no=…&subject=…&trade_status=TRADE_SUCCESS". sign_type
                // and sign are left out of the signed text.
                var fields = new SortedDictionary<string, string>(StringComparer.Ordinal) { { "notify_id", "n1" }, { "subject", no }, { "trade_status", "TRADE_SUCCESS" }, { "out_trade_no", no } };
                string pre = string.Join("&", fields.Select(f => f.Key + "=" + f.Value));
                // The list ends with the name "sign"; each post appends its own signature value.
                var signed = fields.SelectMany(f => new[] { f.Key, f.Value }).Concat(new[] { "sign_type", "MD5", "sign" }).ToList();

                Assert.Equal("fail", Text(Send(site.Client(), "/API/AliNotity.aspx", signed.Concat(new[] { Md5(pre + "wrong") }).ToArray())));
                Assert.Equal(2, Read(no).PayState);
                // The correct signature alone is not enough. The notice fails until AlipayGateway
                // points at the test's Gateway.
                Assert.Equal("fail", Text(Send(site.Client(), "/API/AliNotity.aspx", signed.Concat(new[] { Md5(pre + Key) }).ToArray())));
                Assert.Equal(2, Read(no).PayState);

                site.SetAppSetting("AlipayGateway", gateway.Url + "/gateway.do");
                Assert.Equal("success", Text(Send(site.Client(), "/API/AliNotity.aspx", signed.Concat(new[] { Md5(pre + Key) }).ToArray())));
                tbOrder order = Read(no);
                Assert.Equal(3, order.PayState);
                Assert.True(order.isLock);
                // The order's ReturnPoint of 5 is credited once.
                Assert.Equal(wealth + 5, Wealth("ali17"));
                Assert.Contains(no, sink.WaitFor("ali17@example.com").Body);
                Assert.Contains("13900000017\torder " + no + " paid", File.ReadAllText(Path.Combine(site.SiteDir, "App_Data", "logs", "sms.log")));

                // The same notice again (a retry) is answered, but the points are not credited twice.
                Assert.Equal("success", Text(Send(site.Client(), "/API/AliNotity.aspx", signed.Concat(new[] { Md5(pre + Key) }).ToArray())));
                Assert.Equal(wealth + 5, Wealth("ali17"));
            }
        }

        [Fact]
        public void AnAlipayNotificationPaysADirectPayment()
        {
            using (var sink = new SmtpSink())
            using (var gateway = new Gateway())
            {
                site.SetGlobal("SMTP.Port", sink.Port.ToString());
                site.SetGlobal("EC.EcEnabled", "true");
                site.SetGlobal("EC.PayDirect", "direct {$OrderID$} paid");
                string no = "D170000000001";
                // A direct payment of 12.5 is inserted straight into tbOrderDirect, unpaid
                // (PayState 2).
                site.Db.Excute("INSERT INTO tbOrderDirect (OrderNo, ChnName, Email, MPhone, OrderAccount, ActOrderAccount, ActPayMethod, PayState, OrderState) VALUES ('" + no + "', 'Wang', 'dir17@example.com', '13900000019', 12.5, 12.5, 1, 2, 1)");
                var fields = new SortedDictionary<string, string>(StringComparer.Ordinal) { { "notify_id", "n2" }, { "out_trade_no", no }, { "subject", no }, { "trade_status", "TRADE_SUCCESS" } };
                string sign = Md5(string.Join("&", fields.Select(f => f.Key + "=" + f.Value)) + Key);
                site.SetAppSetting("AlipayGateway", gateway.Url + "/gateway.do");
                try
                {
                    Assert.Equal("success", Text(Send(site.Client(), "/API/AliNotity.aspx", fields.SelectMany(f => new[] { f.Key, f.Value }).Concat(new[] { "sign_type", "MD5", "sign", sign }).ToArray())));
                }
                finally
                {
                    // AlipayGateway is pointed back at port 9 on the local machine, so later
                    // notices are not confirmed by this test's gateway.
                    site.SetAppSetting("AlipayGateway", "http://127.0.0.1:9/gateway.do");
                }
                tbOrderDirect order = site.Db.From<tbOrderDirect>().Where(tbOrderDirect._.OrderNo == no).ToFirst();
                Assert.Equal(new object[] { 3, true }, new object[] { order.PayState, order.isLock });
                Assert.Contains(no, sink.WaitFor("dir17@example.com").Body);
                Assert.Contains("13900000019\tdirect " + no + " paid", File.ReadAllText(Path.Combine(site.SiteDir, "App_Data", "logs", "sms.log")));
            }
        }

        [Fact]
        public void ADisabledMethodIsOfferedToNoBuyerButItsOrdersStillShowIt()
        {
            using (var client = Member("off17"))
            {
                string no = Order("off17", "P170000000008");
                string[] alipay = { "txtTitle", "支付宝", "txtAccount", "M17", "txtPayKey", Key, "txtPayID", "P17", "txtShortDesc", "", "btnSubmit", "保存" };
                // Posting without chkEnable disables Alipay until the finally block enables it
                // again.
                Post(site.Admin(), "/Manager/payment_method_edit.aspx?action=alipay", alipay);
                try
                {
                    // The member's existing order still names the disabled method in the order
                    // list.
                    Assert.Contains("<td>支付宝</td>", Get(client, "/user/Orderlist.aspx"));
                    Assert.DoesNotContain("ptype=alipay", Get(client, "/Mobile/Paycenter/PaymentNotify.aspx?no=" + no + "&ptype=99bill"));
                    // Neither payment page offers the disabled method, while the online bank is
                    // still offered.
                    string page = Get(client, "/Paycenter/PaymentNotify.aspx?no=" + no + "&ptype=99bill");
                    Assert.Contains("ptype=onlinebank", page);
                    Assert.DoesNotContain("ptype=alipay", page);
                }
                finally
                {
                    Post(site.Admin(), "/Manager/payment_method_edit.aspx?action=alipay", alipay.Concat(new[] { "chkEnable", "on" }).ToArray());
                }
            }
        }

        [Fact]
        public void ChinaBankAnd99BillNotificationsPayTheOrderWhenSignedWithTheKey()
        {
            using (Member("bank17"))
            {
                int wealth = Wealth("bank17");
                string no = Order("bank17", "P170000000003");
                // v_md5str is the upper-case MD5 of order number, status "20", amount "120.00",
                // "CNY" and key, run together: P170000000003 followed by 20120.00CNYkey-17.
                Func<string, string[]> bank = key => new[] { "v_oid", no, "v_pstatus", "20", "v_amount", "120.00", "v_moneytype", "CNY", "v_md5str", Md5(no + "20120.00CNY" + key, "X2") };
                Assert.Equal("error", Text(Send(site.Client(), "/API/AutoReceive.aspx", bank("wrong"))).Trim());
                Assert.Equal(2, Read(no).PayState);
                Assert.Equal("success", Text(Send(site.Client(), "/API/AutoReceive.aspx", bank(Key))).Trim());
                Assert.Equal(3, Read(no).PayState);
                // The paid order records method 3, whatever method it was created with.
                Assert.Equal(3, Read(no).ActPayMethod);
                Assert.Equal(wealth + 5, Wealth("bank17"));
                // Repeated, by the server and by the buyer's browser: still paid, the points credited once.
                Assert.Equal("success", Text(Send(site.Client(), "/API/AutoReceive.aspx", bank(Key))).Trim());
                // The browser-return page shows success for an order that is already paid.
                Assert.Contains("支付成功", Text(Send(site.Client(), "/API/Receive.aspx", bank(Key))));
                Assert.Equal(wealth + 5, Wealth("bank17"));

                no = Order("bank17", "P170000000004");
                // 12000 fen is 120.00 yuan. A notice signed with the wrong key leaves the order
                // unpaid.
                KqNotify(no, "12000", "wrong");
                Assert.Equal(2, Read(no).PayState);
                Assert.Contains("<result>1</result>", Text(KqNotify(no, "12000", Key)));
                Assert.Equal(3, Read(no).PayState);
                // 99bill records method 2, and the order's 5 points bring the total gain to 10.
                Assert.Equal(2, Read(no).ActPayMethod);
                Assert.Equal(wealth + 10, Wealth("bank17"));
                Assert.Contains("<result>1</result>", Text(KqNotify(no, "12000", Key)));
                Assert.Equal(wealth + 10, Wealth("bank17"));
            }
        }

        [Fact]
        public void AWeChatPayNotificationPaysTheOrderWhenSignedAndTheGatewayReportsItPaid()
        {
            using (var gateway = new Gateway())
            using (var client = Member("wx17"))
            {
                string no = Order("wx17", "P170000000005");
                Func<string, string> xml = key =>
                {
                    // out_trade_no is the order number followed by "_1".
                    var f = new SortedDictionary<string, string>(StringComparer.Ordinal) { { "appid", "P17" }, { "mch_id", "M17" }, { "nonce_str", "abc" },
                        { "out_trade_no", no + "_1" }, { "result_code", "SUCCESS" }, { "return_code", "SUCCESS" }, { "transaction_id", "42" } };
                    // The signature is the upper-case MD5 of the name-sorted pairs joined by "&",
                    // followed by "&key=" and the key.
                    string sign = Md5(string.Join("&", f.Select(kv => kv.Key + "=" + kv.Value)) + "&key=" + key, "X2");
                    return "<xml>" + string.Concat(f.Select(kv => "<" + kv.Key + ">" + kv.Value + "</" + kv.Key + ">")) + "<sign>" + sign + "</sign></xml>";
                };
                Func<string, string> notify = body => client.PostAsync("/WxPayAPI/ResultNotifyPage.aspx", new StringContent(body, Encoding.UTF8, "text/xml")).Result.Content.ReadAsStringAsync().Result;

                Assert.Contains("FAIL", notify(xml("wrong")));
                // A correctly signed notice still fails while the order query cannot be answered,
                // and the order stays unpaid.
                Assert.Contains("订单查询失败", notify(xml(Key)));
                Assert.Equal("", Get(client, "/Paycenter/PaymentNotify.aspx?t=check&no=" + no));
                // Once WxPayGateway points at the test's Gateway, the notice is answered with
                // SUCCESS.
                site.SetAppSetting("WxPayGateway", gateway.Url);
                Assert.Equal("<xml><return_code><![CDATA[SUCCESS]]></return_code><return_msg><![CDATA[OK]]></return_msg></xml>", notify(xml(Key)));
                Assert.Equal(6, Read(no).ActPayMethod);
                Assert.Equal("true", Get(client, "/Paycenter/PaymentNotify.aspx?t=check&no=" + no));
            }
        }

        [Fact]
        public void AJdPayNotificationPaysTheOrderWhenItsSignatureIsJds()
        {
            using (var jd = new RSACryptoServiceProvider(1024))
            using (var other = new RSACryptoServiceProvider(1024))
            {
                // A 24-byte Triple DES key with the bytes 7, 14, … 168.
                byte[] des = Enumerable.Range(1, 24).Select(i => (byte)(i * 7)).ToArray();
                site.SetAppSetting("wepay.merchant.desKey", Convert.ToBase64String(des));
                // The site checks notices with jd's public key. The merchant private key set next
                // comes from a different pair, other.
                site.SetAppSetting("wepay.jd.rsaPublicKey", jd.ToXmlString(false));
                site.SetAppSetting("wepay.merchant.rsaPrivateKey", other.ToXmlString(true));
                // The order has no member, so the page is fetched from a client with no session.
                string no = Order("", "P170000000006");
                Assert.Contains("name='tradeNum'", Get(site.Client(), "/Paycenter/PaymentNotify.aspx?no=" + no + "&ptype=jdpay"));

                Func<RSAParameters, string, string> notify = (key, status) =>
                {
                    string inner = "<jdpay><version>V2.0</version><merchant>P17</merchant><tradeNum>" + no + "_1</tradeNum><amount>12000</amount><status>" + status + "</status></jdpay>";
                    string digest;
                    using (var sha = SHA256.Create()) digest = string.Concat(sha.ComputeHash(Encoding.UTF8.GetBytes(inner)).Select(b => b.ToString("x2")));
                    // The block has the modulus length: 128 bytes for a 1024-bit key. The 64 hex
                    // characters of the SHA-256 digest go at its end.
                    byte[] data = Encoding.UTF8.GetBytes(digest), block = new byte[key.Modulus.Length];
                    block[1] = 1;
                    // Byte 0 stays 0, byte 1 is 1, and bytes 2 to 62 are 0xFF. Byte 63 stays 0 as
                    // the separator, and the digest fills bytes 64 to 127.
                    for (int i = 2; i < block.Length - data.Length - 1; i++) block[i] = 0xff;
                    Buffer.BlockCopy(data, 0, block, block.Length - data.Length, data.Length);
                    // BigInteger reads little-endian, so the big-endian bytes are reversed, and a
                    // trailing 0 keeps the number positive.
                    Func<byte[], BigInteger> num = b => new BigInteger(b.Reverse().Concat(new byte[] { 0 }).ToArray());
                    // Raw RSA with the private exponent: block^D mod N, turned back into
                    // big-endian bytes with leading zeros dropped.
                    byte[] s = BigInteger.ModPow(num(block), num(key.D), num(key.Modulus)).ToByteArray().Reverse().SkipWhile(b => b == 0).ToArray();
                    // The signature is padded back to the modulus length with leading zeros before
                    // Base64.
                    string signed = inner.Replace("</jdpay>", "<sign>" + Convert.ToBase64String(new byte[block.Length - s.Length].Concat(s).ToArray()) + "</sign></jdpay>");
                    using (var tdes = TripleDES.Create())
                    {
                        tdes.Key = des; tdes.Mode = CipherMode.ECB; tdes.Padding = PaddingMode.PKCS7;
                        byte[] plain = Encoding.UTF8.GetBytes(signed);
                        // The signed XML is Triple DES (ECB, PKCS7) encrypted and written as
                        // lower-case hex. That hex text is Base64-encoded into the outer encrypt
                        // element.
                        string hex = string.Concat(tdes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length).Select(b => b.ToString("x2")));
                        string body = "<jdpay><version>V2.0</version><merchant>P17</merchant><encrypt>" + Convert.ToBase64String(Encoding.UTF8.GetBytes(hex)) + "</encrypt></jdpay>";
                        return site.Client().PostAsync("/jdPay/JdPayAsynNotify.aspx", new StringContent(body, Encoding.UTF8, "text/xml")).Result.Content.ReadAsStringAsync().Result;
                    }
                };
                // A signature made with the other key is answered with "fail".
                Assert.Equal("fail", notify(other.ExportParameters(true), "2"));
                Assert.Equal(2, Read(no).PayState);
                // a trade that failed
                Assert.Equal("", notify(jd.ExportParameters(true), "3"));
                Assert.Equal(2, Read(no).PayState);
                // Status 2 with jd's signature pays the order and records method 7.
                Assert.Equal("success", notify(jd.ExportParameters(true), "2"));
                Assert.Equal(3, Read(no).PayState);
                Assert.Equal(7, Read(no).ActPayMethod);
            }
        }

        [Fact]
        public void AMemberCancelsAnOrderPutsItsProductsInTheCartAgainAndConfirmsReceipt()
        {
            using (var client = Member("recv17"))
            using (var stranger = Member("other17"))
            {
                string no = Order("recv17", "P170000000007");
                Assert.Contains("<td>支付宝</td>", Get(client, "/user/Orderlist.aspx"));
                Assert.Contains("<td>支付宝</td>", Get(client, "/Mobile/Paycenter/Orderlist.aspx"));
                // Another member asking for the order gets the not-found message.
                Assert.Contains("订单不存在。", Msg(stranger.GetAsync("/Paycenter/OrderDetail.aspx?no=" + no).Result));
                string page = Get(client, "/Paycenter/OrderDetail.aspx?no=" + no);
                Assert.Contains("Lamp", page);
                Assert.Contains("btnCancelOrder", page);

                var cancel = PostFor(client, "/Paycenter/OrderDetail.aspx?no=" + no, "btnCancelOrder", "取消订单");
                // Cancelling sets OrderState to 6 and redirects back to the detail page, which
                // shows the order as cancelled.
                Assert.Equal(6, Read(no).OrderState);
                Assert.EndsWith("/Paycenter/OrderDetail.aspx?no=" + no, Location(cancel));
                Assert.Contains("已取消", Get(client, Location(cancel)));
                Assert.EndsWith("/paycenter/cart.aspx", Location(PostFor(client, "/Paycenter/OrderDetail.aspx?no=" + no, "btnAddToCart", "再次购买")));
                // The detail row's quantity of 2 is back in the cart.
                Assert.Matches("class=\"qty\">2<", Get(client, "/Paycenter/cart.aspx"));

                site.SetGlobal("EC.EcEnabled", "true");
                // The SMS log shows "Zhang received", so {$UserName$} is filled with the order's
                // ChnName, not the account name recv17.
                site.SetGlobal("EC.EndConfirm", "{$UserName$} received");
                var end = PostFor(client, "/Paycenter/EndingConfirm.aspx?no=" + no, "endingcolumn", "1", "txtEndingRemark", "fine", "btnEnd", "确认收货");
                Assert.EndsWith("/Paycenter/EndingConfirm-ok.aspx?no=" + no, Location(end));
                tbOrder order = Read(no);
                // Confirming receipt sets DeliveryState to 5 and stores the chosen column and
                // remark, then redirects to the ok page.
                Assert.Equal(5, order.DeliveryState);
                Assert.Equal(1, order.EndingColumn);
                Assert.Equal("fine", order.EndingRemark);
                Assert.Contains(no, Get(client, "/Paycenter/EndingConfirm-ok.aspx?no=" + no));
                Assert.Contains("Zhang received", File.ReadAllText(Path.Combine(site.SiteDir, "App_Data", "logs", "sms.log")));
            }
        }

        [Fact]
        public void ADirectPaymentIsConfirmedMadeAnOrderSentToTheGatewayAndPaidByItsCallback()
        {
            using (var client = Member("direct17"))
            {
                // The amount, name and method are kept by the site between requests. The form page
                // shows 12.50 again, and the confirm page shows the amount and the 99bill title.
                var answer = PostFor(client, "/User/User_PayDirect.aspx", "txtChnName", "Wang", "txtMoney", "12.5", "paymentmethod", "99bill", "btnSubmit", "下一步");
                Assert.EndsWith("/Paycenter/PayDirectConfirm.aspx", Location(answer));
                Assert.Contains("12.50", Get(client, "/User/User_PayDirect.aspx"));
                string confirm = Get(client, "/Paycenter/PayDirectConfirm.aspx");
                Assert.Contains("class=\"amount\">12.50<", confirm);
                Assert.Contains("class=\"paytitle\">快钱<", confirm);

                // Confirming answers with a page whose script submits the kqPay form, which
                // carries the new order number as orderId.
                string paying = Text(PostPage(client, "/Paycenter/PayDirectConfirm.aspx", confirm, "btnConfirm", "确认付款"));
                Assert.Contains("document.forms['kqPay'].submit()", paying);
                string no = Regex.Match(paying, "<form name='kqPay'.*name='orderId' id='orderId' value='(D\\d+)'").Groups[1].Value;
                tbOrderDirect order = site.Db.From<tbOrderDirect>().Where(tbOrderDirect._.OrderNo == no).ToFirst();
                // The direct order is saved unpaid, with method 2, the same one 99bill records for
                // product orders.
                Assert.Equal(new object[] { "direct17", "Wang", 12.5m, 2, 2 }, new object[] { order.UserName, order.ChnName, order.ActOrderAccount, order.ActPayMethod, order.PayState });
                // 1250 fen is 12.50 yuan. A notice signed with the key pays the direct order.
                Assert.Contains("<result>1</result>", Text(KqNotify(no, "1250", Key)));
                Assert.Equal(3, site.Db.From<tbOrderDirect>().Where(tbOrderDirect._.OrderNo == no).ToFirst().PayState);
                // payment_method.aspx redirects a member to /iindex.aspx.
                Assert.EndsWith("/iindex.aspx", Location(client.GetAsync("/payment_method.aspx").Result));
            }
        }
    }
}
