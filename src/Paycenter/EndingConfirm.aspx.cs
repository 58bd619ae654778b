/*
 * Lets a signed-in member confirm that one of their orders has arrived. On the first load,
 * Page_Load calls InitOrderInfo, which finds the order by the "no" query value and the session
 * username. It fills the {$...$} tokens in the server-side HTML templates and binds the order
 * lines and the payment and delivery details. BindEndingColumns then binds the feedback options.
 * On postback, btnEnd_Click stores DeliveryState 5 with the chosen option and remark, sends a text
 * message and redirects to the success page. OrderNo is the key for every step, and DT is reused
 * as a scratch table by each binder.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text.RegularExpressions;
using BlueCrystal.Data;
using IXTEZO.Entities;
using IXTEZO.Web.UI;
using IXTEZO.OEnum;
using IXTEZO.OEnum.Common;
using IXTEZO.OConfig;
using IXTEZO.Web.UserControls.Cart;

namespace IXTEZO.Web.Paycenter
{
    /// <summary>
    /// 确认收货
    /// </summary>
    public partial class Paycenter_EndingConfirm : MembershipPage
    {


        #region Properties

        /// <summary>
        /// Holds the query value once it has been read, so QS and the pattern check run only on the
        /// first access in a request; null means not read yet.
        /// </summary>
        private string _orderNo;
        protected string OrderNo
        {
            get
            {
                if (_orderNo == null)
                {
                    _orderNo = QS("no");
                    // An empty value skips the check. A non-empty value must be one word character
                    // followed by digits: "P123" and "12" pass, "PX1" and "P" fail. On failure a
                    // message page is shown and this access returns null.
                    if (_orderNo.Length > 0 &&
                        !Regex.Match(_orderNo, @"^\w\d+$").Success)
                    {
                        ShowMsgPage("订单号错误。", MessageType.AccessDeny);
                        return null;
                    }
                }
                return _orderNo;
            }
        }

        #endregion


        /// <summary>
        /// Finds the order by number and the session username together, so a number that belongs to
        /// another account is treated as not found. Then it fills each template block in turn and
        /// delegates the products, payment and delivery to the helpers below.
        /// </summary>
        protected virtual void InitOrderInfo()
        {
            tbOrder orderObj = Get<tbOrder>(
                tbOrder._.OrderNo == OrderNo &
                tbOrder._.UserName == OSession.Mem.Username
                );

            if (orderObj == null)
            {
                ShowMsgPage("订单不存在。", MessageType.Attention);
                return;
            }

            // btnEnd_Click writes 5, so a second visit to a confirmed order stops here and nothing
            // is bound.
            if (orderObj.DeliveryState == 5)
            {
                ShowMsgPage("该订单已确认过收货。", MessageType.Attention);
                return;
            }

            // arr[0] holds the icon path and arr[1] the state text, as built by
            // GetOrderStateIconAndAltText.
            string[] arr = GetOrderStateIconAndAltText(orderObj.OrderState);

            // Each block's own markup is the template; the tokens are replaced once and written
            // back, which is why this only runs on the first load.
            string html = this.pOrderInfo.InnerHtml;
            html = html.Replace("{$input_time$}", ComUtls.FormatDateTime(orderObj.InputTime))
                       .Replace("{$order_no$}", orderObj.OrderNo)
                       .Replace("{$icon$}", arr[0])
                       .Replace("{$order_state$}", arr[1]);

            this.pOrderInfo.InnerHtml = html;

            // When there is no zip code, the {$zip_code$} token becomes an empty string instead of
            // an empty bracket.
            string zip = orderObj.ZipCode.Length > 0 ? string.Format("[邮编：{0}]", orderObj.ZipCode) : string.Empty;

            html = tbAddrInfo.InnerHtml;
            // An empty phone or mobile number is shown as the italic text "无". Orders saved by
            // OrderConfirm already store the name, province, city and address HTML-encoded, so
            // they go in as they are.
            html = html.Replace("{$chn_name$}", orderObj.ChnName)
                       .Replace("{$province$}", orderObj.Province)
                       .Replace("{$city$}", orderObj.City)
                       .Replace("{$addr$}", orderObj.Address)
                       .Replace("{$zip_code$}", zip)
                       .Replace("{$tel$}", orderObj.Phone.Length > 0 ? orderObj.Phone : "<i>无</i>")
                       .Replace("{$mobile$}", orderObj.MPhone.Length > 0 ? orderObj.MPhone : "<i>无</i>")
                       .Replace("{$email$}", orderObj.Email);

            this.tbAddrInfo.InnerHtml = html;

            this.BindProducts(orderObj.OrderNo);

            // "f2" always gives two decimals, so 12.5 becomes "12.50".
            this.spOrderAmount.InnerHtml = orderObj.ActOrderAccount.ToString("f2");
            this.pConsumePoint.InnerHtml = pConsumePoint.InnerHtml.Replace("{$point$}", orderObj.ActConsumePoint.ToString());
            this.pReturnPoint.InnerHtml = pReturnPoint.InnerHtml.Replace("{$point$}", orderObj.ActReturnPoint.ToString());

            this.InitPaymentInfo(orderObj.ActPayMethod);
            this.InitDeliveryInfo(orderObj.ActDeliveryMethod);
        }

        /// <summary>
        /// Looks up the cached payment-method table with DataTable.Select on an integer filter such
        /// as "[ID]=3". The first match supplies the title, short description and icon. If there is
        /// no match, all three tokens get "unknown" and the skin's placeholder image.
        /// </summary>
        protected virtual void InitPaymentInfo(int paymentID)
        {
            string filter = "[ID]=" + paymentID;
            DT = OCache.PaymentMethods;

            DataRow[] rows = DT.Select(filter);

            if (rows.Length > 0)
            {
                divPaymentInfo.InnerHtml = this.divPaymentInfo.InnerHtml.Replace("{$title$}", rows[0]["Title"].ToString())
                                                                        .Replace("{$short_desc$}",
                                                                         (rows[0][tbPayMethod._.ShortDesc.Name].ToString()))
                                                                        .Replace("{$icon$}",
                                                                         (rows[0][tbPayMethod._.PhotoPath.Name].ToString()));
                return;
            }

            divPaymentInfo.InnerHtml = this.divPaymentInfo.InnerHtml.Replace("{$title$}", "unknown")
                                                                    .Replace("{$short_desc$}", "unknown")
                                                                    .Replace("{$icon$}", SkinPath + "img/unknown.gif");
        }

        /// <summary>
        /// Works the same way as InitPaymentInfo, but uses the cached delivery-method table and its
        /// column names.
        /// </summary>
        protected virtual void InitDeliveryInfo(int deliveryID)
        {
            string filter = "[ID]=" + deliveryID;
            DT = OCache.DeliveryMethods;

            DataRow[] rows = DT.Select(filter);

            if (rows.Length > 0)
            {
                divDeliveryInfo.InnerHtml = this.divDeliveryInfo.InnerHtml.Replace("{$title$}", rows[0]["Title"].ToString())
                                                                          .Replace("{$short_desc$}",
                                                                                   (rows[0][tbDeliveryMethod._.ShortDesc.Name].ToString()))
                                                                          .Replace("{$icon$}",
                                                                                   (rows[0][tbDeliveryMethod._.PhotoPath.Name].ToString()));
                return;
            }

            divDeliveryInfo.InnerHtml = this.divDeliveryInfo.InnerHtml.Replace("{$title$}", "unknown")
                                                                      .Replace("{$short_desc$}", "unknown")
                                                                      .Replace("{$icon$}", SkinPath + "img/unknown.gif");
        }

        /// <summary>
        /// Casting an int to the enum never fails, so any stored value outside the listed cases
        /// falls to default and gets the unknown icon and text.
        /// </summary>
        protected virtual string[] GetOrderStateIconAndAltText(int orderStateID)
        {
            OrderState state = (OrderState)orderStateID;
            string[] arr = { string.Empty, string.Empty };

            switch (state)
            {
                case OrderState.Delivered:
                    arr[0] = SkinPath + "img/order_state_3.gif";
                    arr[1] = "已发货";
                    break;
                case OrderState.Deprecated:
                    arr[0] = SkinPath + "img/order_state_5.gif";
                    arr[1] = "废弃订单";
                    break;
                case OrderState.NotAuthenticated:
                    //审核未通过
                    arr[0] = SkinPath + "img/order_state_1.gif";
                    arr[1] = "待审核";
                    break;
                case OrderState.Pending:
                    arr[0] = SkinPath + "img/order_state_2.gif";
                    arr[1] = "正在配货";
                    break;
                case OrderState.Successed:
                    arr[0] = SkinPath + "img/order_state_4.gif";
                    arr[1] = "订单结束";
                    break;
                case OrderState.Canceled:
                    arr[0] = SkinPath + "img/order_state_6.gif";
                    arr[1] = "已取消";
                    break;
                default:
                    arr[0] = SkinPath + "img/unknown.gif";
                    arr[1] = "unknown";
                    break;
            }

            return arr;
        }

        /// <summary>
        /// The order number is matched against OrderID, the column in which OrderConfirm stores it
        /// for each line. Rows come newest ID first, and 200 is passed to GetDataTableByFull.
        /// </summary>
        protected virtual void BindProducts(string orderNo)
        {
            NWhere = tbOrderDetail._.OrderID == orderNo;
            NField = new Field[] {
                tbOrderDetail._.All
            };
            NOrder = tbOrderDetail._.ID.Desc;

            DT = GetDataTableByFull<tbOrderDetail>(200);

            rpt.DataSource = DT;
            rpt.DataBind();
        }

        /// <summary>
        /// The options bound here post back their choice under the form key "endingcolumn", which
        /// btnEnd_Click reads.
        /// </summary>
        protected virtual void BindEndingColumns()
        {
            DT = OCache.EndingColumns;
            rptEndingColumn.DataSource = DT;
            rptEndingColumn.DataBind();
        }

        protected virtual void btnEnd_Click(object sender, EventArgs e)
        {
            // A missing or non-numeric choice becomes -1, the same value OrderConfirm stores as
            // the default EndingColumn.
            int column_id = ComUtls.ParseInt(RF("endingcolumn"), -1);
            // The remark is trimmed, then HTML-encoded before it is stored.
            string ending_remark = HttpUtility.HtmlEncode(this.txtEndingRemark.Text.Trim());

            // Uses the same owner filter as InitOrderInfo, so the update can only touch the
            // member's own order and affects zero rows otherwise.
            NWhere = tbOrder._.OrderNo == OrderNo &
                     tbOrder._.UserName == OSession.Mem.Username;

            NField = new Field[] {
              tbOrder._.DeliveryState,
              tbOrder._.EndingColumn,
              tbOrder._.EndingRemark,
             
            };
            // Each value lines up by position with NField: 5 goes to DeliveryState, then the
            // column id, then the remark.
            NValues=new object []{
                5,
                column_id,
                ending_remark,
               
            };

            int affectRow = DbSession.Default.Update<tbOrder>(NField, NValues, NWhere);
            // The order is read again by number only, to supply the mobile number and consignee
            // name that SendEcSMS uses.
            tbOrder ordernew = DbSession.Default.Get<tbOrder>(tbOrder._.OrderNo == OrderNo);

            if (affectRow > 0)
            {

                // The message is sent only after a row was updated; its result string is not used.
                Paycenter_EndingConfirm.SendEcSMS(ordernew);//发送短信通知

                // Passing true ends the response, so the return after it is never reached.
                Response.Redirect("EndingConfirm-ok.aspx?no=" + OrderNo, true);
                return;
            }
            else
            {
                this.ShowMsgBox("提交失败，请稍候重试。", MessageType.AccessDeny);
            }
        }


        /// <summary>
        /// The breadcrumb and stylesheet are added on every request, but the order data is bound
        /// only on the first GET; postbacks skip rebinding.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            Loc_1.Add("确认收货");
            AddStyle("paycenter", "/Skins/Default/Paycenter.css");

            if (IsPostBack) return;

            InitOrderInfo();
            BindEndingColumns();
        }


        protected override int PermissionID
        {
            get
            {
                return -1;
            }
        }



        /// <summary>
        /// 发送E-M短讯
        /// </summary>
        /// <param name="orderObj">订单</param>
        /// <returns></returns>
        protected static string SendEcSMS(tbOrder orderObj)
        {

            // Reads the message credentials, the MD5 flag, the template and the enabled flag from
            // global configuration. It fills the template as mapped below, with {$SiteDomain$}
            // taking SiteName, {$SiteUrl$} taking Common.SiteDomain and {$UserName$} taking the
            // consignee name. The order's mobile number, the credentials, the flags and the text
            // are passed to BLL.EC.EcSMS, and its result is returned unchanged.
            string username = OConfig.GlobalConfig.EC.EcUserName;//订阅者帐户
            string passwd = OConfig.GlobalConfig.EC.EcPwd;//订阅者密码
            bool md5 = OConfig.GlobalConfig.EC.EcMD5;//密码是否通过MD5运算

            string MsgTemplate = OConfig.GlobalConfig.EC.EndConfirm;//短信模板
            string tel = orderObj.MPhone;
            string msg = MsgTemplate.Replace("{$SiteDomain$}", IXTEZO.OConfig.GlobalConfig.SiteName)
                                  .Replace("{$SiteUrl$}", IXTEZO.OConfig.Common.SiteDomain)
                                  .Replace("{$UserName$}", orderObj.ChnName); //短讯信息

            bool EcOpen = OConfig.GlobalConfig.EC.EcEnabled;


            string res = BLL.EC.EcSMS(tel, username, passwd, md5, msg, EcOpen);


            return res;
        }



    }
}
