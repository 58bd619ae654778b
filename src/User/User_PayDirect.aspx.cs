/*
 * Collects a member's direct payment details: the amount, contact data and payee. It stores them
 * in the cart cookie with the chosen payment method, advances the cart step and redirects to the
 * confirmation page, ending the current response. On first load, InitObject refills the form from
 * the same cookie values, so a member who comes back sees what was entered before.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using IXTEZO.Web.UI;
using IXTEZO.Web.UserControls.User;
using Oran.WebControl;
using BlueCrystal.Data;
using IXTEZO;
using IXTEZO.OEnum.Common;
using IXTEZO.OEnum;
using IXTEZO.Entities;

namespace IXTEZO.Web.User
{
    /// <summary>
    /// 用户直接付款。处理以默认通过HTTP POST方式传递的请求。
    /// </summary>
    public partial class User_PayDirect : MembershipPage
    {
        private const string ORDER_PREFIX = "D";          // 直接付款的订单前缀
        private const int ALIPAY_PAYMENT_ID = 1;          // 支付宝支付方式ID
        private const string ORDER_REMARK = "会员支接付款产生的订单。";

        /// <summary>
        /// 处理提交请求。
        /// </summary>
        protected virtual void btnSubmit_Click(Object sender, EventArgs e)
        {
            // 如果未通过验证
            if (!Page.IsValid)
            {
                ShowMsgBox("表单验证失败，请检查您的表单填写并重新输入。", MessageType.Error);
                return;
            }

            // 获取输入
            string payer =  this.txtChnName.Text.Trim();
            string tel = this.txtTel.Text.Trim();
            string mobile = this.txtMobilePhone.Text.Trim();
            string salesMan = this.txtSalesManName.Text.Trim();
            // Text that does not parse becomes 0, which the next check rejects along with negative
            // amounts.
            decimal money = ComUtls.ParseDecimal(this.txtMoney.Text.Trim(), 0);
            string use = this.txtUse.Text.Trim();

            // 付款金额不能小于0
            if (money <= 0)
            {
                ShowMsgBox("付款金额不能小于0。", MessageType.Error);
                return;
            }

            // 序列化到Cookie
            OCookie.Cart.DirectPayInfo.DMoney = money;
            OCookie.Cart.DirectPayInfo.Mobile = mobile;
            // When no salesman is entered, the payee falls back to the configured site name.
            OCookie.Cart.DirectPayInfo.Payee = salesMan.Length > 0 ? salesMan : OConfig.GlobalConfig.SiteName;
            OCookie.Cart.DirectPayInfo.Payer = payer;
            OCookie.Cart.DirectPayInfo.SUse = use;
            OCookie.Cart.DirectPayInfo.Tel = tel;
            OCookie.Cart.DirectPayInfo.Email = this.txtEmail.Text.Trim();

            // 读取支付方式图片和标题
            tbPayMethod paymentMethod = GetPaymentInfo();
            // Only the icon path, id and title of the payment method are copied into the cookie.
            OCookie.Cart.DirectPayInfo.PaymentMethodIcon = paymentMethod.PhotoPath;
            OCookie.Cart.DirectPayInfo.PaymentMethodID = paymentMethod.ID;
            OCookie.Cart.DirectPayInfo.PaymentMethodTitle = paymentMethod.Title;

            // 更新当前步数
            OCookie.Cart.CurrentStep = CartStep.User_Paydirect;

            // 进入第二步
            Response.Redirect("/Paycenter/PayDirectConfirm.aspx", true);
        }

        /// <summary>
        /// 获取支付方式。
        /// </summary>
        private tbPayMethod GetPaymentInfo()
        {
            // 定义返回对象
            tbPayMethod info = null;

            // 获取支付方式
            string paymentMethod = RF("paymentmethod");
            // The method is read from the posted form. "99bill" selects that method, and any other
            // value, including null, selects Alipay.
            switch (paymentMethod)
            {
                case "99bill": // 快钱
                    info = IXTEZO.BLL.Order.Get99BillPaymentMethod();
                    break;
                case "alipay": // 支付宝
                default:       // 默认
                    info = IXTEZO.BLL.Order.GetAlipayPaymentMethod();
                    break;
            }

            return info;
        }

        /// <summary>
        /// 初始化对象
        /// </summary>
        private void InitObject()
        {
            this.txtChnName.Text = OCookie.Cart.DirectPayInfo.Payer;
            this.txtMobilePhone.Text = OCookie.Cart.DirectPayInfo.Mobile;
            this.txtSalesManName.Text = OCookie.Cart.DirectPayInfo.Payee;
            this.txtTel.Text = OCookie.Cart.DirectPayInfo.Tel;
            this.txtUse.Text = OCookie.Cart.DirectPayInfo.SUse;
            this.txtEmail.Text = OCookie.Cart.DirectPayInfo.Email;
            decimal money = OCookie.Cart.DirectPayInfo.DMoney;
            // The amount is shown with two decimals only when it is positive. A zero or negative
            // stored amount leaves the box unchanged.
            if (money > 0) this.txtMoney.Text = OCookie.Cart.DirectPayInfo.DMoney.ToString("f2");
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // 绑定用户分航
            this.uc_UserActions_1.CurrentPosition = "pay_d";
            this.uc_UserLoc_1.Add("会员中心", "/user/");
            this.uc_UserLoc_1.Add("直接付款", string.Empty);
            Title = "直接付款 - 会员中心";

            // 检测是否为页面请求
            if (IsPostBack)
            {
                return;
            }

            // 初始化表单对象
            this.InitObject();
        }

        protected override int PermissionID { get { return -1; } }
    }
}
