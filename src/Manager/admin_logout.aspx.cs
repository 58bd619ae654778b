/*
 * Logs the current administrator out and sends the browser to index.aspx as soon as the page
 * loads; the two properties only cast the request's Profile and ApplicationInstance to the site's
 * concrete types.
 */
using System;
using System.Web;
using IXTEZO.BLL;
using IXTEZO.Web.UI;
using IXTEZO.Entities;
using BlueCrystal.Data;
namespace IXTEZO.Web.Manager
{
    /// <summary>
    /// 退出
    /// </summary>
    public class admin_logout : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        #region 类属性方法
        /// <summary>
        /// 对象
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)this.Context.Profile;
            }
        }

        /// <summary>
        /// 获取 HttpApplication 对象全局实例
        /// </summary>
        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)this.Context.ApplicationInstance;
            }
        }
        #endregion

        #region 页面加载
        protected void Page_Load(object sender, EventArgs e)
        {
            // Logout must come first: Response.Redirect with one argument ends the response, so
            // nothing placed after it would run.
            BLL.Admin.Logout();
            Response.Redirect("index.aspx");
        }
        #endregion
    }
}
