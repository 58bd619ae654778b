/*
 * Handles the payment gateway's return notice. It reads the posted fields and rebuilds the signed
 * string from them in a fixed order, with the configured PayKey appended last. It then compares
 * the MD5 of that string with signMsg, ignoring case. On a match, the order number picks the
 * table: a number starting with d and a digit is a direct order (tbOrderDirect), anything else a
 * cart order (tbOrder). Only payResult "10" goes on to DirectPayProcessSucess or ProcessSuccess,
 * which mark the order paid, save it and, when a row is written, send the paid mail and SMS; cart
 * orders also award points. Page_Load must load nobjOrder or nobjDirOrder before those methods
 * run, and every path leaves rtnOk at 1 and rtnUrl empty.
 */
using System;
using System.Text.RegularExpressions;
using System.Data.SqlClient;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Security;
using IXTEZO.Entities;
using BlueCrystal.Data;
using IXTEZO.BLL;
using IXTEZO.OConfig;
namespace IXTEZO.Web.API
{
	public class _99Bill_Receive : System.Web.UI.Page
	{
		/// <summary>
		/// Ends at 1 on every path through Page_Load, whether the signature fails, the result is
		/// not a success or the order is saved.
		/// </summary>
		protected int rtnOk = 0;
        /// <summary>
        /// Loaded by Page_Load for order numbers that do not match the direct-order pattern; null
        /// when no row has that OrderNo, and ProcessSuccess then does nothing.
        /// </summary>
        protected tbOrder nobjOrder;
        /// <summary>
        /// Loaded instead of nobjOrder when the order number starts with d and a digit; null when
        /// no row is found.
        /// </summary>
        protected tbOrderDirect nobjDirOrder;
        protected string rtnUrl = "";
        /// <summary>
        /// The only posted value kept on the page after Page_Load; the rest are locals.
        /// </summary>
        protected string orderId = string.Empty;

        private void Page_Load(object sender, System.EventArgs E)
        {
            // The pay method row supplies PayKey, which is appended last to the signed string;
            // ProcessSuccess repeats this lookup for the method's ID.
            tbPayMethod PayMethod = IXTEZO.BLL.Order.Get99BillPaymentMethod();
            string I_KEY = PayMethod.PayKey;
            // Every posted value is trimmed, and the same trimmed values are both signed and used.
            orderId = Request["orderId"].ToString().Trim();
            string merchantAcctId = Request["merchantAcctId"].ToString().Trim();
            string version = Request["version"].ToString().Trim();
            string language = Request["language"].ToString().Trim();
            string signType = Request["signType"].ToString().Trim();
            string payType = Request["payType"].ToString().Trim();
            string bankId = Request["bankId"].ToString().Trim();
            string orderTime = Request["orderTime"].ToString().Trim();
            string orderAmount = Request["orderAmount"].ToString().Trim();
            string dealId = Request["dealId"].ToString().Trim();
            string bankDealId = Request["bankDealId"].ToString().Trim();
            string dealTime = Request["dealTime"].ToString().Trim();
            string payAmount = Request["payAmount"].ToString().Trim();
            string fee = Request["fee"].ToString().Trim();
            string ext1 = Request["ext1"].ToString().Trim();
            string ext2 = Request["ext2"].ToString().Trim();
            string payResult = Request["payResult"].ToString().Trim();
            string errCode = Request["errCode"].ToString().Trim();
            string signMsg = Request["signMsg"].ToString().Trim();

            #region 数字签名验证
            // appendParam skips empty values, so a field the gateway left blank is also absent
            // from the signed string. The order of these calls is the order the hash is computed
            // over and must stay as it is. Example: merchantAcctId "M1", version "" and language
            // "1" give "merchantAcctId=M1&language=1".
            string newSignStr = "";
            newSignStr = appendParam(newSignStr, "merchantAcctId", merchantAcctId);
            newSignStr = appendParam(newSignStr, "version", version);
            newSignStr = appendParam(newSignStr, "language", language);
            newSignStr = appendParam(newSignStr, "signType", signType);
            newSignStr = appendParam(newSignStr, "payType", payType);
            newSignStr = appendParam(newSignStr, "bankId", bankId);
            newSignStr = appendParam(newSignStr, "orderId", orderId);
            newSignStr = appendParam(newSignStr, "orderTime", orderTime);
            newSignStr = appendParam(newSignStr, "orderAmount", orderAmount);
            newSignStr = appendParam(newSignStr, "dealId", dealId);
            newSignStr = appendParam(newSignStr, "bankDealId", bankDealId);
            newSignStr = appendParam(newSignStr, "dealTime", dealTime);
            newSignStr = appendParam(newSignStr, "payAmount", payAmount);
            newSignStr = appendParam(newSignStr, "fee", fee);
            newSignStr = appendParam(newSignStr, "ext1", ext1);
            newSignStr = appendParam(newSignStr, "ext2", ext2);
            newSignStr = appendParam(newSignStr, "payResult", payResult);
            newSignStr = appendParam(newSignStr, "errCode", errCode);

            // The key goes after every field; it is only hashed, never compared on its own.
            newSignStr = appendParam(newSignStr, "key", I_KEY);

            // HashPasswordForStoringInConfigFile with "MD5" returns the hash as uppercase hex.
            string newSignMsg = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(newSignStr, "MD5");
            #endregion
            // Both sides are uppercased, so a lowercase signMsg still matches.
            if (signMsg.ToUpper() == newSignMsg.ToUpper())
            {
                int orderType = 1;
                // Only the start is anchored: "D1024" and "d7x" give 2, while "1024" and "dx7"
                // stay 1.
                if (Regex.Match(orderId, @"^d\d+", RegexOptions.IgnoreCase).Success)
                {
                    orderType = 2;
                }
                if (orderType == 2)
                {
                    nobjDirOrder = DbSession.Default.Get<tbOrderDirect>(tbOrderDirect._.OrderNo == orderId);
                }
                else
                {
                    nobjOrder = DbSession.Default.Get<tbOrder>(tbOrder._.OrderNo == orderId);
                }

                // Only "10" leads to saving; any other result leaves the order untouched.
                switch (payResult)
                {
                    case "10":
                        if (orderType == 2)
                        {
                            DirectPayProcessSucess();
                        }
                        else
                            ProcessSuccess();
                        break;
                    default:

                        rtnOk = 1;
                        break;
                }
            }
            else
            {
                rtnOk = 1; //checkMac faile
            }
        }

        /// <summary>
        /// 设置订单直接购买付款完成
        /// </summary>
        private void DirectPayProcessSucess()
        {
            // Set at the start as well as the end, so the early return for a missing order still
            // answers with 1.
            rtnOk = 1;
            rtnUrl = string.Empty;

            // A missing direct order ends here, with nothing saved or sent.
            if (nobjDirOrder == null)
            {
                return;
            }

            // PayState 3 and isLock true are written together, as in ProcessSuccess, and Attach
            // comes before Save.
            nobjDirOrder.PayState = 3;
            nobjDirOrder.isLock = true;
            nobjDirOrder.Attach();
            // Mail and SMS go out only when Save reports at least one row written.
            if (DbSession.Default.Save(nobjDirOrder) > 0)
            {

                SendMail(nobjDirOrder);
                SendEcSMSDirect(nobjDirOrder);

            }

            rtnOk = 1;
            rtnUrl = string.Empty;
        }

        private void ProcessSuccess()
        {
            // Set before the early return, so a missing or already paid order still answers with
            // 1.
            rtnOk = 1;
            rtnUrl = string.Empty;

            // A repeated notice for an order already at PayState 3 returns here, so points, mail
            // and SMS are sent once.
            if (nobjOrder == null || nobjOrder.PayState == 3) return;

            nobjOrder.PayState = 3;
            nobjOrder.isLock = true;
            // ActPayMethod records the ID from the same pay method lookup Page_Load used.
            nobjOrder.ActPayMethod = IXTEZO.BLL.Order.Get99BillPaymentMethod().ID;
            nobjOrder.Attach();
            if (DbSession.Default.Save(nobjOrder) > 0)
            {
                // Points go only to orders with a user name; an empty UserName skips them, while
                // mail and SMS still go.
                if (nobjOrder.UserName.Length > 0)
                    IXTEZO.BLL.Mem.AwardPoint(nobjOrder.UserName, nobjOrder.ReturnPoint, IXTEZO.OEnum.PointChangingColumn.cScorePay, "购物回馈积分");
                SendMail(nobjOrder);
                SendEcSMS(nobjOrder);
            }
        }
        //'附加签名数据;
        private string appendParam(string returnStr, string paramId, string paramValue)
        {
            // Builds the signed string. The first non-empty value starts it as "name=value", later
            // ones add "&name=value", and empty values add nothing. Example: "" with version "v"
            // gives "version=v"; bankId "" leaves it unchanged; key "K" then gives
            // "version=v&key=K".
            if (returnStr != "") 
            {
                if (paramValue != "") {
                    returnStr += "&" + paramId + "=" + paramValue;
                }
            }
            else 
            {
                if (paramValue != "") 
                {
                    returnStr = paramId + "=" + paramValue;
                }
            }
            return returnStr;
        }
        /// <summary>
        /// Both SendMail overloads pass the same fields to the paid-order mail, labelled 快钱. The
        /// order's InputTime is the order time and the current time is the paid time.
        /// </summary>
        private static void SendMail(tbOrder orderObj)
        {
            string strPaymentMethod = "快钱";
            DateTime dtmOrder = orderObj.InputTime;
            string strOrderNo = orderObj.OrderNo;
            string strMail = orderObj.Email;
            IXTEZO.BLL.Order.SendOrderPaidMailNotify(dtmOrder, strOrderNo, strPaymentMethod, DateTime.Now, strMail);
        }
        private static void SendMail(tbOrderDirect orderObj)
        {
            string strPaymentMethod = "快钱";
            DateTime dtmOrder = orderObj.InputTime;
            string strOrderNo = orderObj.OrderNo;
            string strMail = orderObj.Email;
            IXTEZO.BLL.Order.SendOrderPaidMailNotify(dtmOrder, strOrderNo, strPaymentMethod, DateTime.Now, strMail);
        }
        /// <summary>
        /// 向支付人发送短信
        /// </summary>
        /// <param name="orderObj"></param>
        private static string SendEcSMS(tbOrder orderObj)
        {
            string objUserName = GlobalConfig.EC.EcUserName;
            string objPwd = GlobalConfig.EC.EcPwd;
            bool objMD5 = GlobalConfig.EC.EcMD5;
            // The PayOrder template gets the site name and order number in its {$SiteDomain$} and
            // {$OrderID$} placeholders. The SMS goes to MPhone using the EC account settings, with
            // EcEnabled passed through to EcSMS; callers discard the returned result.
            string objMSG = GlobalConfig.EC.PayOrder.Replace("{$SiteDomain$}", GlobalConfig.SiteName).Replace("{$OrderID$}", orderObj.OrderNo);
            bool objEnabled = GlobalConfig.EC.EcEnabled;
            string resultString = EC.EcSMS(orderObj.MPhone, objUserName, objPwd, objMD5, objMSG, objEnabled);
            return resultString;
        }
        private static string SendEcSMSDirect(tbOrderDirect orderObj)
        {
            string objUserName = GlobalConfig.EC.EcUserName;
            string objPwd = GlobalConfig.EC.EcPwd;
            bool objMD5 = GlobalConfig.EC.EcMD5;
            // PayDirect fills two more placeholders than PayOrder: {$UserName$} from ChnName and
            // {$Price$} from OrderAccount's ToString.
            string objMSG = GlobalConfig.EC.PayDirect.Replace("{$SiteDomain$}", GlobalConfig.SiteName).Replace("{$OrderID$}", orderObj.OrderNo)
                .Replace("{$UserName$}", orderObj.ChnName).Replace("{$Price$}", orderObj.OrderAccount.ToString());
            bool objEnabled = GlobalConfig.EC.EcEnabled;
            string resultString = EC.EcSMS(orderObj.MPhone, objUserName, objPwd, objMD5, objMSG, objEnabled);
            return resultString;
        }
	}
}
