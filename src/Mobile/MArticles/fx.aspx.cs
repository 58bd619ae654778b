/*
 * Mobile share-to-earn article detail page whose only own behaviour is turning off the base page's
 * title postfix. The remaining members cast the context's Profile and ApplicationInstance to the
 * site's concrete types.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using IXTEZO.Entities;
using IXTEZO.Web.UI;
using NVelocity;
using IXTEZO.Web.API;
using BlueCrystal.Data;
using NVTools;
using NVEngine;
using NVEngine.Tools;

namespace IXTEZO.Web.Mobile.MArticles
{
    /// <summary>
    /// 分享赚钱文章详细页面
    /// </summary>
    /// <createdate>2014-09-15</createdate>
    public class fx : MUserPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Keeps the base page from appending its standard postfix to the title.
            this.AddTitlePostfix = false;//不重定义标题
        }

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
