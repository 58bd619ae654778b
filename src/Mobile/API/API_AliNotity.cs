/*
 * Page class for the Alipay background callback; all callback handling comes from the inherited
 * AliNotityPage, and this class only adds typed accessors that cast the current context's Profile
 * and ApplicationInstance to the site's DefaultProfile and global_asax types.
 */
using BlueCrystal.Data;
using IXTEZO.Web.UI;
using IXTEZO.Web.Paycenter;
using IXTEZO.Entities;

namespace IXTEZO.Web.Mobile.API
{
    /// <summary>
    /// 支付宝后台回调处理类
    /// </summary>
    public class API_AliNotity : IXTEZO.Web.API.AliNotityPage
    {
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
    }
}
