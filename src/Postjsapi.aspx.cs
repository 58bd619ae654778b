/*
 * Prepares a JS API payment for one order through the WxPayAPI JsApiPay helper, in two passes. On
 * the first pass it has an order number or an authorization code but no openid: it stores the
 * order number in Session, asks JsApiPay for the openid, and redirects to itself with that openid.
 * On the second pass it loads the order, converts the amount to cents, and requests the unified
 * order. Any path that leaves wxJsApiParam at "{}" ends in ShowError.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using IXTEZO;
using IXTEZO.OEnum;
using BlueCrystal.Data;
using IXTEZO.Entities;
using WxPayAPI;
using System.Data.SqlClient;


public class Mobile_Paycenter_postjsapi : System.Web.UI.Page
{
    protected string wxJsApiParam = "{}";//wxJsApiParam，页面参数

    /// <summary>
    /// 提示错误信息并跳转
    /// </summary>
    protected virtual void ShowError(string msg) 
    {
        // Clear discards output buffered so far. Single quotes in the message become full-width
        // quotes and line breaks are dropped, so the text fits inside the single-quoted script
        // string.
        Response.Clear();
        Response.Write("<script>window.errors='" + msg.Replace("'", "‘").Replace("\r\n", " ").Replace("\r", "").Replace("\n", "") + "';alert(window.errors);window.location = '/mobile/paycenter/orderlist.aspx';</script>");
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!this.IsPostBack) {
            string orderno = this.Request["orderno"];
            string openid = this.Request.QueryString["openid"];
            string authcode = this.Request.QueryString["code"];
            if (string.IsNullOrEmpty(openid)) {
                if (!string.IsNullOrEmpty(orderno) || !string.IsNullOrEmpty(authcode)) {
                    if (!string.IsNullOrEmpty(orderno)) {
                        this.Session["orderno"] = orderno;
                    }
                    JsApiPay jsApiPay = new JsApiPay(this);
                    try {
                        jsApiPay.GetOpenidAndAccessToken();
                        openid = jsApiPay.Openid;
                    }
                    catch (System.Threading.ThreadAbortException) {
                    }
                    catch (Exception ex) {
                        Log.Error(ex);
                        this.ShowError(ex.Message);
                    }
                    if (!string.IsNullOrEmpty(openid)) {
                        this.Response.Redirect("/mobile/paycenter/postjsapi.aspx?openid=" + openid);
                    }
                    // Returning here skips the final "{}" check, so a pass that only fetched the
                    // openid shows no error.
                    return;
                }
            }
            else {
                if (!string.IsNullOrEmpty(openid)) {
                    if (string.IsNullOrEmpty(orderno)) {
                        // After the openid redirect the URL carries only the openid, so the order
                        // number saved in Session on the first pass is used.
                        orderno = this.Session["orderno"] as string;
                    }
                    tbOrder order = null;
                    if ("test000001".Equals(orderno)) {
                        order = new tbOrder();
                        order.OrderNo = "test" + new Random().Next(1000, 9999);
                        order.UserRemark = "测试专用";
                        order.ActOrderAccount = 0.01M;
                    }
                    // The database lookup runs only when no test order was built; its result is
                    // assigned to order inside the condition.
                    if (string.IsNullOrEmpty(openid) || string.IsNullOrEmpty(orderno) || (order == null && ((order = DbSession.Default.From<tbOrder>().Where(tbOrder._.OrderNo == orderno).ToFirst()) == null))) {
                        this.ShowError("页面传参出错,请返回重试");
                        return;
                    }
                    JsApiPay jsApiPay = new JsApiPay(this);
                    jsApiPay.Openid = openid;
                    // Converts yuan to cents by rounding to a whole number; 12.34 becomes 1234 and
                    // the test order's 0.01 becomes 1.
                    jsApiPay.total_fee = ComUtls.ParseInt((order.ActOrderAccount * 100).ToString("f0"),0);

                    try {
                        //获取H5调起JS API参数
                        jsApiPay.GetUnifiedOrderResult(order);
                        wxJsApiParam = jsApiPay.GetJsApiParameters();
                    }
                    catch (Exception ex) {
                        Log.Error(ex);
                        ShowError("下单失败，请返回重试");
                    }
                }
            }
        }
        // This check is reached on postbacks, when neither an order number nor a code was given,
        // and after a failed unified order, and it shows the error in each case.
        if (this.wxJsApiParam.Equals("{}")) {
            this.ShowError("下单失败，请返回重试");
        }
    }
}
