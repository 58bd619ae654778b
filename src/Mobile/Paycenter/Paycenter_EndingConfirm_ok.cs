/*
 * Mobile order result page. It requires login and exposes the "no" query value as OrderNo, reading
 * and validating it lazily on first access. Page_Load does nothing itself, so any use of OrderNo
 * comes from the page markup.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using IXTEZO.Entities;
using IXTEZO.OEnum;
using IXTEZO.OEnum.Common;
using IXTEZO;
using IXTEZO.Web.UI;
using BlueCrystal.Data;
using FormDB;
using System.Text.RegularExpressions;

namespace IXTEZO.Web.Mobile.Paycenter
{
    /// <summary>
    /// 下单结果提示页
    /// </summary>
    public class Paycenter_EndingConfirm_ok : Mobile.Paycente.MobileUserPage
    {
        /// <summary>
        /// 订单号
        /// </summary>
        private string _orderNo = null;

        #region 属性
        /// <summary>
        /// 强类型化 Profile 属性
        /// </summary>
        /// <value></value>
        protected new virtual System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)this.Context.Profile;
            }
        }

        /// <summary>
        /// 应用程序类
        /// </summary>
        /// <value></value>
        protected virtual ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)this.Context.ApplicationInstance;
            }
        }
        #endregion

        /// <summary>
        /// 登录标记。true 强制登录，false 无须登录(可游客),游客定义只为了可访问此页面.
        /// 详细请看 ixtezo_Member 表中 tag='guest' 的游客定义.
        /// </summary>
        public override bool IsLogin
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// 订单号
        /// </summary>
        protected string OrderNo
        {
            get
            {
                // A null backing field means the query string has not been read yet; an empty
                // string is cached and returned as is.
                if (_orderNo == null)
                {
                    _orderNo = QS("no");

                    // An empty value skips validation. A non-empty value must be one word
                    // character followed by one or more digits: "A123" passes, "AB12" and "A"
                    // fail.
                    if (_orderNo.Length > 0 && !Regex.Match(_orderNo, @"^\w\d+$").Success)
                    {
                        // Shows an error page and returns null to the caller.
                        ShowMsgPage("订单号错误。", MessageType.Error);
                        return null;
                    }
                }

                return _orderNo;
            }
        }
        #region 页面构造函数
        protected void Page_Load(object sender, EventArgs e)
        {
        }
        #endregion
    }
}
