/*
 * Member centre home page. On every request, including postbacks, it sets the breadcrumb and shows
 * a notice with the member's unpaid order count. Avatar and AvatarAltText give the markup the
 * member's picture, or a default image with fixed text when none is set.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using IXTEZO.Web;
using IXTEZO.Web.UI;
using IXTEZO.Entities;
using BlueCrystal.Data; 
using IXTEZO.BLL;

namespace IXTEZO.Web.User
{
    public class User_Index : MembershipPage, IRequiresSessionState
    {
        #region Controls
        protected HtmlHead Head1;
        protected IXTEZO.Web.UserControls.User.Actions uc_UserActions_1;
        protected IXTEZO.Web.UserControls.User.Loc uc_UserLoc_1;
        protected HtmlGenericControl hNonpaymentOrders;
        #endregion

        #region WebForm

        protected void Page_Load(object sender, EventArgs e)
        {
            uc_UserActions_1.CurrentPosition = "home";
            uc_UserLoc_1.Add("会员中心首页", "/user/");
            // This runs on every request, not only the first, so the notice is rebuilt each time.
            ShowNonPaymentOrdersNotify();
        }

        /// <summary>
        /// 显示未付款订单提示
        /// </summary>
        private void ShowNonPaymentOrdersNotify()
        {
            // Counts unpaid orders for the current member's user name through
            // Order.GetNonPaymentOrders.
            int total = Order.GetNonPaymentOrders(UserEnt.UserName);
            if (total > 0)
            {
                hNonpaymentOrders.Visible = true;
                // The `{$order$}` placeholder in the element's markup is replaced with the count,
                // so 3 unpaid orders shows "3".
                hNonpaymentOrders.InnerHtml = hNonpaymentOrders.InnerHtml.Replace("{$order$}", total.ToString());
            }
            else
            {
                // With zero orders the whole notice is hidden.
                hNonpaymentOrders.Visible = false;
            }
        } 
        #endregion
    
        #region Other Methods
        protected override int PermissionID
        {
            get { return -1; }
        }
        /// <summary>
        /// 会员头像
        /// 会员头像图片路径
        /// </summary>
        protected string Avatar
        {
            get
            {
                string avatarSrc = string.Empty;
                // An empty UserFace falls back to the skin's default image; SkinPath is joined
                // directly, so it must end with a slash.
                if (UserEnt.UserFace.Length > 0)
                {
                    avatarSrc = UserEnt.UserFace;
                }
                else
                {
                    avatarSrc = SkinPath + "img/no_avatar.gif";
                }
                return avatarSrc;
            }
        }

        /// <summary>
        /// 会员头像Alt文本
        /// </summary>
        protected string AvatarAltText
        {
            get
            {
                string text = string.Empty;
                // Uses the same test as Avatar, so the alt text always describes the image
                // actually chosen.
                if (UserEnt.UserFace.Length > 0)
                {
                    text = UserEnt.UserName;
                }
                else
                {
                    text = "暂无头像";
                }
                return text;
            }
        }
        #endregion
    }
}
