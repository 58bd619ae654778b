/*
 * Handles Alipay's payment notices and browser returns: it reads the parameters from the form, or
 * from the query string when the form is empty, and checks them against the stored Alipay pay
 * method. It then finds the order named in "subject" and marks it paid with state 3. GetForm
 * counts how many fields it found in the form and how many in the query string, and those counts
 * choose the reply. A notice that came mainly by POST gets a bare "success"/"fail" body and the
 * request ends. A browser return instead gets a message in OHtml. The AlipayFn setting routes
 * Page_Load to Notify02, whose body is empty, or to Notify.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using IXTEZO.Entities;
using System.Web.UI;
using BlueCrystal.Data;
using System.Text;
using IXTEZO.Web.UI;
using NVEngine.Tools;
namespace IXTEZO.Web.API
{
    public partial class AliNotityPage : UserPage
    {
        /// <summary>
        /// Message markup for the browser-return case, filled by SaveSuccess or SaveFail.
        /// </summary>
        public string OHtml = String.Empty;
        /// <summary>
        /// Shop order matched by the notice's subject; it stays null when no row matches.
        /// </summary>
        protected tbOrder orders = null;
        /// <summary>
        /// Direct-pay order, looked up only when the subject starts with "d" followed by digits.
        /// </summary>
        protected tbOrderDirect nobjDirOrder = null;
        /// <summary>The order was paid before this notice, whose points were then awarded.</summary>
        protected bool alreadyPaid = false;
        /// <summary>
        /// Count of fields that GetForm found in the query string.
        /// </summary>
        private int RequestMax = 0;
        /// <summary>
        /// Count of fields that GetForm found only in the form; these two counts decide whether a
        /// plain-text reply is written.
        /// </summary>
        private int RequestFormMax = 0;

        private tbPayMethod GetAlipayObj()
        {
            // Picks the pay-method row flagged 'alipay'; its settings build the verifier and its
            // ID is stored on the paid order.
            return IXTEZO.Cart.GetPayMethod("[Flag]='alipay'");

        }


        /// <summary>
        /// 获取表单支付宝返回信息
        /// </summary>
        /// <returns></returns>
        public virtual SortedDictionary<string, string> GetRequestPost()
        {
            // Gathers every parameter for signature checking. The dictionary is sorted, so keys
            // come out in ordinal order whatever order they arrived in.
            int i = 0;
            SortedDictionary<string, string> sArray = new SortedDictionary<string, string>();

            // Form fields are used when there are any, so a POSTed notice never mixes in
            // query-string values.
            var coll = Request.Form;    // 获取表单POST过来信息时
            String[] requestItem = coll.AllKeys;
            // 返回回来的有Form则采用Form ,没有则采用QueryString
            if (requestItem.Length == 0)
            {
                coll = Request.QueryString;
                requestItem = coll.AllKeys;
                for (i = 0; i < requestItem.Length; i++)
                {
                    sArray.Add(requestItem[i], Request.QueryString[requestItem[i]]);
                }
            }
            else
            {
                for (i = 0; i < requestItem.Length; i++)
                {
                    sArray.Add(requestItem[i], Request.Form[requestItem[i]]);
                }

            }

            return sArray;
        }

        protected virtual string GetForm(string key)
        {
            // Query string is tried first, and the form is read only when that value is null or
            // empty. Each hit raises the counter for the source it came from.
            string text = Request.QueryString[key];

            if (String.IsNullOrEmpty(text))
            {
                text = Request.Form[key];
                if (!String.IsNullOrEmpty(text)) RequestFormMax++;

            }
            else
            {
                RequestMax++;
            }
            // Always returns a non-null string, so callers can compare with "" without null
            // checks.
            if (!String.IsNullOrEmpty(text)) return text; else return "";
        }
        protected virtual void Notify()
        {
            var sPara = GetRequestPost();   // 获取支付宝POST过来信息
            // A request with no parameters at all gets no reply body from this method.
            if (sPara.Count > 0)    // 判断是否有带返回参数
            {
                tbPayMethod AlipayObj = this.GetAlipayObj();    //获取支付宝接口
                Alibaba.Notify aliNotify = new Alibaba.Notify(AlipayObj);   //生成支付宝实例
                var notify_id = this.GetForm("notify_id");   // 获取支付宝返回验证id
                var sign = this.GetForm("sign");   // 获取支付宝返回签名

                // Without both notify_id and sign nothing is verified or written.
                if (!String.IsNullOrEmpty(notify_id) && !String.IsNullOrEmpty(sign))
                {
                    // 计算得出通知验证结果
                    bool verifyResult = aliNotify.Verify(sPara, notify_id, sign);
                    if (verifyResult)//验证成功
                    {
                        var strOrder = this.GetForm("subject");
                        if (String.IsNullOrEmpty(strOrder)) strOrder = String.Empty;
                        if (strOrder != String.Empty)
                        {
                            // A subject such as "d1024" is treated as a direct order (type 2); any
                            // other subject is a shop order (type 1).
                            int fnType = 1; if (Regex.Match(strOrder, @"^d\d+", RegexOptions.IgnoreCase).Success) fnType = 2;
                            if (fnType == 2) nobjDirOrder = DbSession.Default.Get<tbOrderDirect>(tbOrderDirect._.OrderNo == strOrder);
                            // For a type-2 subject with no matching direct order, this branch is
                            // skipped and no reply is written.
                            if (fnType == 1 || nobjDirOrder != null)
                            {
                                //是否是商城订单
                                orders = DbSession.Default.Get<tbOrder>(tbOrder._.OrderNo == strOrder);

                                // An unknown order number is still answered "success".
                                if (orders == null && nobjDirOrder == null)
                                {
                                    WriteSuccess(false);
                                    return;
                                }
                                var trade_status = this.GetForm("trade_status");

                                // Each of these statuses counts as paid; any other status goes to
                                // SaveFail.
                                if (trade_status == "WAIT_SELLER_SEND_GOODS" ||
                                    trade_status == "WAIT_BUYER_CONFIRM_GOODS" ||
                                    trade_status == "WAIT_SYS_PAY_SELLER" ||
                                    trade_status == "TRADE_SUCCESS" ||
                                    trade_status == "TRADE_FINISHED")
                                {
                                    //订单正常。直接付款订单，如快钱回调：
                                    if (nobjDirOrder != null)
                                    {
                                        // Direct orders take priority. They get the paid state and
                                        // a lock, and do not get a pay-method ID or points.
                                        nobjDirOrder.PayState = 3;
                                        nobjDirOrder.isLock = true;
                                        nobjDirOrder.Attach();
                                        // When the save affects no rows, the method returns
                                        // without any reply.
                                        if (DbSession.Default.Save(nobjDirOrder) > 0) SaveSuccess();
                                        return;
                                    }
                                    // This must be read before PayState is overwritten, so a
                                    // repeated notice does not award points twice.
                                    alreadyPaid = orders.PayState == 3;
                                    orders.PayState = 3;
                                    orders.isLock = true;
                                    orders.ActPayMethod = AlipayObj.ID;
                                    orders.Attach();
                                    // When the save affects no rows, nothing is written.
                                    if (DbSession.Default.Save(orders) > 0)
                                    {
                                        SaveSuccess();
                                        return;
                                    }
                                }
                                else
                                {
                                    SaveFail();
                                    return;
                                }
                            }
                        }
                        else { WriteFail(false); return; }
                    }
                    else//验证失败
                    {
                        WriteFail(false);
                    }
                }

            }

        }
        protected virtual void WriteSuccess(bool istrue)
        {
            // The buffered page output is cleared so that the body holds only the keyword;
            // Response.End then stops the rest of the page.
            Response.Clear();
            Response.Write("success");

            Response.End();
        }
        protected virtual void WriteFail(bool istrue)
        {
            Response.Clear();
            Response.Write("fail");
            Response.End();
        }

        protected virtual void SaveFail()
        {

            // When nobjDirOrder is null, orders is non-null here, because the missing-order case
            // returned earlier.
            StringBuilder html = new StringBuilder();

            html.Append("<div class='tup'></div><div class='tit'>抱歉！您的订单支付失败，您的订单号是："
                         + (nobjDirOrder == null ? orders.OrderNo : nobjDirOrder.OrderNo) + ",请把订单号码记下来，可以与我们直接联系," +
                         "服务热线：" + IXTEZO.OConfig.GlobalConfig.FindPinServiceTel + "</div>");
            this.OHtml = html.ToString();

            // The plain "fail" body goes out only when more fields came from the form than from
            // the query string. Otherwise the page renders OHtml.
            if (RequestFormMax > RequestMax)
            {
                WriteFail(true);
            }

        }
        protected virtual void Page_Load(object sender, EventArgs e)
        {
            // Configuration key AlipayFn decides which notice handler runs; only the exact value
            // "Alipay02" selects Notify02.
            string AlipayFn = NVEngine.Tools.NewTools.GetAppWebConfig("AlipayFn");
            if (AlipayFn.Equals("Alipay02"))
            {
                Notify02(); return;
            }
            Notify();

        }

        protected virtual void Notify02()
        {
        }
        protected virtual void SaveSuccess()
        {
            // Points are awarded only for shop orders that were not already paid and that have a
            // user name.
            if (nobjDirOrder == null && !alreadyPaid && orders.UserName.Length > 0)
            {
                IXTEZO.BLL.Mem.AwardPoint(orders.UserName, orders.ReturnPoint, IXTEZO.OEnum.PointChangingColumn.OrderReturn, "购物回馈积分");
            }
            //发邮件通知订单已经支付
            if (nobjDirOrder == null) SendMail(orders);
            else IXTEZO.BLL.Order.SendOrderPaidMailNotify(nobjDirOrder.InputTime, nobjDirOrder.OrderNo, "支付宝", DateTime.Now, nobjDirOrder.Email);
            // The phone and order number come from whichever order was paid, for the message
            // below.
            string v_oid = String.Empty;
            string mPhoneValue = String.Empty;
            string EcResult = String.Empty;
            if (nobjDirOrder == null)
            {
                mPhoneValue = orders.MPhone;
                v_oid = orders.OrderNo;
                EcResult = SendEcSMS(orders);
            }
            else
            {
                mPhoneValue = nobjDirOrder.MPhone;
                v_oid = nobjDirOrder.OrderNo;
                EcResult = SendEcSMSDirect(nobjDirOrder);
            }

            StringBuilder html = new StringBuilder();

            html.Append("<div class=\"tup\"></div><div class=\"tit\">恭喜您！您的订单已经支付成功，您的订单号是：" + v_oid + ",请把订单号码记下来，以便查询</div>");
            // The SMS result is taken as sent when it ends in "0", and only then is the phone line
            // added.
            if (EcResult.EndsWith("0"))
            {
                html.Append("以及发送了一条短信通知到您的手机：" + mPhoneValue + "，");
            }
            this.OHtml = html.ToString();
            // Same form-versus-query test as SaveFail. A POST-driven notice gets "success", and a
            // browser return shows OHtml.
            if (RequestFormMax > RequestMax)
            {
                WriteSuccess(true);
            }
        }

        /// <summary>
        /// 发邮件通知管理员，订单已经支付
        /// </summary>
        /// <param name="orderObj">订单实例</param>
        protected virtual void SendMail(tbOrder orderObj)
        {
            // Paid-order mail for shop orders; its arguments match the direct-order call in
            // SaveSuccess.
            string action = "支付宝";
            DateTime sendTime = orderObj.InputTime;
            string orderNo = orderObj.OrderNo;

            string toEmail = orderObj.Email;

            IXTEZO.BLL.Order.SendOrderPaidMailNotify(sendTime, orderNo, action, DateTime.Now, toEmail);
        }

        protected virtual string SendEcSMS(tbOrder orderObj)
        {

            string ecUserName = IXTEZO.OConfig.GlobalConfig.EC.EcUserName;
            string ecPwd = IXTEZO.OConfig.GlobalConfig.EC.EcPwd;
            bool ecMD5 = IXTEZO.OConfig.GlobalConfig.EC.EcMD5;
            // The PayOrder template gets the site name and order number put in its placeholders.
            string msg = IXTEZO.OConfig.GlobalConfig.EC.PayOrder.Replace("{$SiteDomain$}", IXTEZO.OConfig.GlobalConfig.SiteName).Replace("{$OrderID$}", orderObj.OrderNo);

            bool EcEnabled = IXTEZO.OConfig.GlobalConfig.EC.EcEnabled;
            // Settings and the enabled flag are passed through, so EcSMS decides whether a message
            // is really sent.
            string EcResult = IXTEZO.BLL.EC.EcSMS(orderObj.MPhone, ecUserName, ecPwd, ecMD5, msg, EcEnabled);
            return EcResult;

        }
        protected virtual string SendEcSMSDirect(tbOrderDirect orderObj)
        {

            string ecUserName = IXTEZO.OConfig.GlobalConfig.EC.EcUserName;
            string ecPwd = IXTEZO.OConfig.GlobalConfig.EC.EcPwd;
            bool ecMD5 = IXTEZO.OConfig.GlobalConfig.EC.EcMD5;
            // PayDirect also fills the buyer's name and the order amount, which PayOrder does not.
            string msg = IXTEZO.OConfig.GlobalConfig.EC.PayDirect.Replace("{$SiteDomain$}", IXTEZO.OConfig.GlobalConfig.SiteName).Replace("{$OrderID$}", orderObj.OrderNo).Replace("{$UserName$}",orderObj.ChnName).Replace("{$Price$}", orderObj.OrderAccount.ToString());

            bool EcEnabled = IXTEZO.OConfig.GlobalConfig.EC.EcEnabled;
            string EcResult = IXTEZO.BLL.EC.EcSMS(orderObj.MPhone, ecUserName, ecPwd, ecMD5, msg, EcEnabled);
            return EcResult;

        }
    }
}
