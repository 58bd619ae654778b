/*
 * Lets a logged-in member confirm receipt of an order named by the "no" query value. On the first
 * request the order is read using both the order number and the member's user name, and its
 * details, address, products, payment method and delivery method are filled into HTML templates in
 * the page controls. Orders whose delivery state is already END_CONF are refused with a message.
 * Submitting saves END_CONF, the chosen ending column and a remark, sends a text message through
 * the EC service, and redirects to the confirmation-ok page.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BlueCrystal.Data;
using IXTEZO.BLL;
using IXTEZO.Entities;
using IXTEZO.OCookie;
using IXTEZO.OEnum;
using IXTEZO.OSession;
using IXTEZO.Utls;

using IXTEZO.OConfig;


namespace IXTEZO.Web.Mobile.Paycenter
{
    public partial class Paycenter_EndingConfirm : IXTEZO.Web.Mobile.Paycente.MobileUserPage
    {
        private string _orderNo;

        /// <summary>
        /// Overrides the base page's IsLogin so that it returns true on every request.
        /// </summary>
        public override bool IsLogin
        {
            get
            {
                return true;
            }
        }

        protected string OrderNo
        {
            get
            {
                // The query value is read once and cached in _orderNo. An empty value skips the
                // format check, while any other value must be one word character followed by
                // digits: "A2024001" passes, "A-1" fails.
                if (_orderNo == null)
                {
                    _orderNo = QS("no");
                    if (_orderNo.Length > 0 && !Regex.Match(_orderNo, @"^\w\d+$").Success)
                    {
                        ShowMsgPage("订单号错误。");
                        return null;
                    }

                }
                return _orderNo;
            }
        }

        protected virtual void InitOrderInfo()
        {
            // The order must belong to the logged-in user, so another member's order number finds
            // nothing and shows "order does not exist".
            NWhere = tbOrder._.OrderNo == OrderNo & tbOrder._.UserName == IXTEZO.OSession.Mem.Username;
            tbOrder orderObj = Get<tbOrder>(NWhere);
            if (orderObj == null)
            {
                ShowMsgPage("订单不存在。", IXTEZO.OEnum.Common.MessageType.INFO);
                return;
            }
            // Stops here if receipt was already confirmed, so btnEnd_Click's state is not shown as
            // a fresh order.
            if (orderObj.DeliveryState == (int)DeliveryState.END_CONF)
            {
                ShowMsgPage("该订单已确认过收货。", IXTEZO.OEnum.Common.MessageType.INFO);
                return;
            }
            // Element 0 is the icon path and element 1 is the state label. Both replace
            // placeholders in pOrderInfo's markup.
            string[] stateIconAndAltText = GetOrderStateIconAndAltText(orderObj.OrderState);
            string html = pOrderInfo.InnerHtml;
            html = html.Replace("{$input_time$}", ComUtls.FormatDateTime(orderObj.InputTime))
                .Replace("{$order_no$}", orderObj.OrderNo)
                .Replace("{$icon$}", stateIconAndAltText[0])
                .Replace("{$order_state$}", stateIconAndAltText[1]);
            pOrderInfo.InnerHtml = html;
            // The zip code appears as a bracketed label only when one exists; an empty zip code
            // removes the placeholder.
            string zipCode = orderObj.ZipCode.Length > 0 ? string.Format("[邮编：{0}]", HttpUtility.HtmlEncode(orderObj.ZipCode)) : string.Empty;
            html = tbAddrInfo.InnerHtml;
            // An empty phone or mobile number is shown as an italic placeholder instead of a blank
            // value.
            html = html.Replace("{$chn_name$}", orderObj.ChnName)
            .Replace("{$province$}", orderObj.Province)
            .Replace("{$city$}", orderObj.City)
            .Replace("{$addr$}", orderObj.Address)
            .Replace("{$zip_code$}", zipCode)
            .Replace("{$tel$}", orderObj.Phone.Length > 0 ? HttpUtility.HtmlEncode(orderObj.Phone) : "<i>无</i>")
            .Replace("{$mobile$}", orderObj.MPhone.Length > 0 ? HttpUtility.HtmlEncode(orderObj.MPhone) : "<i>无</i>")
            .Replace("{$email$}", HttpUtility.HtmlEncode(orderObj.Email));
            tbAddrInfo.InnerHtml = html;
            BindProducts(orderObj.OrderNo);

            // The amount is shown with two decimals, so 12.5 becomes "12.50".
            spOrderAmount.InnerHtml = orderObj.ActOrderAccount.ToString("f2");
            InitPaymentInfo(orderObj.ActPayMethod);
            InitDeliveryInfo(orderObj.ActDeliveryMethod);
        }

        protected virtual void InitPaymentInfo(int paymentID)
        {
            // Builds a DataTable filter on the cached payment methods, for example "[ID]=5", and
            // uses the first matching row.
            string filter = "[ID]=" + paymentID;
            DT = IXTEZO.OCache.PaymentMethods;
            DataRow[] drs = DT.Select(filter);
            if (drs.Length > 0)
            {
                divPaymentInfo.InnerHtml = divPaymentInfo.InnerHtml.Replace("{$title$}", drs[0]["Title"].ToString())
                    .Replace("{$short_desc$}", drs[0][tbPayMethod._.ShortDesc.Name].ToString())
                    .Replace("{$icon$}", drs[0][tbPayMethod._.PhotoPath.Name].ToString());
            }
            else
            {
                // No method matches the ID, so the placeholders get "unknown" and the skin's
                // unknown icon.
                divPaymentInfo.InnerHtml = divPaymentInfo.InnerHtml.Replace("{$title$}", "unknown")
                    .Replace("{$short_desc$}", "unknown")
                    .Replace("{$icon$}", SkinPath + "img/unknown.gif");
            }
        }

        protected virtual void InitDeliveryInfo(int deliveryID)
        {
            string filter = "[ID]=" + deliveryID;
            DT = IXTEZO.OCache.DeliveryMethods;
            DataRow[] drs = DT.Select(filter);
            if (drs.Length > 0)
            {
                divDeliveryInfo.InnerHtml = divDeliveryInfo.InnerHtml.Replace("{$title$}", drs[0]["Title"].ToString())
                    .Replace("{$short_desc$}", drs[0][tbDeliveryMethod._.ShortDesc.Name].ToString())
                    .Replace("{$icon$}", drs[0][tbDeliveryMethod._.PhotoPath.Name].ToString());
            }
            else
            {
                divDeliveryInfo.InnerHtml = divDeliveryInfo.InnerHtml.Replace("{$title$}", "unknown")
                    .Replace("{$short_desc$}", "unknown")
                    .Replace("{$icon$}", SkinPath + "img/unknown.gif");
            }
        }

        protected virtual string[] GetOrderStateIconAndAltText(int orderStateID)
        {
            // Maps the stored order state to a skin icon and a Chinese label. Any value outside
            // the listed states gets the unknown icon and the label "unknown".
            OrderState state = (OrderState)orderStateID;
            string[] ret = new string[] { string.Empty, string.Empty };
            switch (state)
            {
                case OrderState.SHIPING:
                    ret[0] = SkinPath + "img/order_state_3.gif";
                    ret[1] = "已发货";
                    break;
                case OrderState.ABOLISHMENT:
                    ret[0] = SkinPath + "img/order_state_5.gif";
                    ret[1] = "废弃订单";
                    break;
                case OrderState.NOT_CHECKED:
                    ret[0] = SkinPath + "img/order_state_1.gif";
                    ret[1] = "待审核";
                    break;
                case OrderState.PREPARING:
                    ret[0] = SkinPath + "img/order_state_2.gif";
                    ret[1] = "正在配货";
                    break;
                case OrderState.END:
                    ret[0] = SkinPath + "img/order_state_4.gif";
                    ret[1] = "订单结束";
                    break;
                case OrderState.CANCEL:
                    ret[0] = SkinPath + "img/order_state_6.gif";
                    ret[1] = "已取消";
                    break;
                default:
                    ret[0] = SkinPath + "img/unknown.gif";
                    ret[1] = "unknown";
                    break;
            }
            return ret;
        }

        protected virtual void BindProducts(string orderNo)
        {
            // Loads up to 200 detail rows of the order, newest ID first, through the NWhere,
            // NField and NOrder values set just before the call.
            NWhere = tbOrderDetail._.OrderID == orderNo;
            NField = new Field[] { tbOrderDetail._.All };//所有字段
            NOrder = tbOrderDetail._.ID.Desc;
            DT = GetDataTableByFull<tbOrderDetail>(200);
            rpt.DataSource = DT;
            rpt.DataBind();
        }

        protected virtual void BindEndingColumns()
        {
            DT = IXTEZO.OCache.EndingColumns;
            rptEndingColumn.DataSource = DT;
            rptEndingColumn.DataBind();
        }

        protected virtual void btnEnd_Click(object sender, EventArgs e)
        {
            // The ending column is taken from the posted form and becomes -1 when it is missing or
            // not a number. The remark is HTML-encoded before it is stored.
            int endingColumn = ComUtls.ParseInt(RF("endingcolumn"), -1);
            string endingRemark = HttpUtility.HtmlEncode(txtEndingRemark.Text.Trim());
            NWhere = tbOrder._.OrderNo == OrderNo & tbOrder._.UserName == IXTEZO.OSession.Mem.Username;
            NField = new Field[] { tbOrder._.DeliveryState, tbOrder._.EndingColumn, tbOrder._.EndingRemark };
            NValues = new object[] { (int)DeliveryState.END_CONF, endingColumn, endingRemark };
            // The update is limited to the current user's order, and result is the number of rows
            // changed, so 0 means no matching order.
            int result = DbSession.Default.Update<tbOrder>(NField, (object[])NValues, NWhere);
            // The order is read again by number alone, after the update, to get the mobile number
            // and name for the text message.
            tbOrder orderObj = DbSession.Default.Get<tbOrder>(tbOrder._.OrderNo == OrderNo);
            if (result > 0)
            {
                //发送结束消息到EC
                SendEcSMS(orderObj);

                // Redirect with true ends the response here, after the text message has been sent.
                Response.Redirect("EndingConfirm-ok.aspx?no=" + OrderNo, true);
            }
            else
            {
                ShowMsgBox("提交失败，请稍候重试。");
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Postbacks skip the setup because the button handler does its own lookup. Because of
            // this, the templates are filled only once per visit.
            if (IsPostBack)
                return;
            InitOrderInfo();
            BindEndingColumns();
        }

        protected static string SendEcSMS(tbOrder orderObj)
        {
            string userName = GlobalConfig.EC.EcUserName;
            string pwd = GlobalConfig.EC.EcPwd;
            bool pwdIsEncrypt = GlobalConfig.EC.EcMD5;

            // Fills the configured end-confirmation text with the site name, site domain and the
            // order's consignee name.
            string content = GlobalConfig.EC.EndConfirm
                .Replace("{$SiteDomain$}", GlobalConfig.SiteName)
                .Replace("{$SiteUrl$}", IXTEZO.OConfig.Common.SiteDomain)
                .Replace("{$UserName$}", orderObj.ChnName);

            bool open = GlobalConfig.EC.EcEnabled;

            // The EcEnabled flag and the password-is-MD5 flag are passed through to BLL.EC.EcSMS
            // along with the order's mobile number, and the returned string is passed back to the
            // caller.
            string result = BLL.EC.EcSMS(orderObj.MPhone, userName, pwd, pwdIsEncrypt, content, open);
            return result;

        }
    }
}
