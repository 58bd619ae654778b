/*
 * Renders the mobile product home page from a Velocity template. Page_Load puts the product
 * column's SEO values into the context. It then picks the column's index template, passing along
 * the "ixtezo_preview" query value, and writes the rendered HTML into a cleared response. Styles
 * and AddScripts tell the base mobile page which stylesheets and default scripts to add.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.SessionState;
using IXTEZO.Web.API;
using IXTEZO.Web.UI;
using NVelocity;
using NVEngine;
using NVTools;
using IXTEZO.Web;
namespace IXTEZO.Web.Mobile.MProduct
{
    /// <summary>
    /// 产品首页
    /// </summary>
    public partial class Index : MUserPage, IRequiresSessionState
    {
        /// <summary>
        /// 当前栏目类型
        /// </summary>
        public static readonly ColumnType ColumnType = ColumnType.Product;
        protected VelocityContext context = new VelocityContext();
        protected string TempPath = string.Empty;
        /// <summary>
        /// 用户配置信息
        ///</summary>
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return ((System.Web.Profile.DefaultProfile)(Context.Profile));
            }
        }

        /// <summary>
        /// global.asax global 实例
        /// </summary>
        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                return ((ASP.global_asax)(Context.ApplicationInstance));
            }
        }
        /// <summary>
        /// 添加默认的引用CSS 和js 的关键字
        ///按需要添加
        /// </summary>
        public override bool AddScripts
        {
            get
            {
                return true;
            }
        }
        
            
        /// <summary>
        /// Returns a fresh dictionary on each read; the keys name the styles and the values are
        /// site-relative stylesheet paths.
        /// </summary>
        public override Dictionary<string, string> Styles
        {
            get
            {
                Dictionary<string, string> styles = new Dictionary<string, string>();
                styles.Add("skins", "/Mobile/css/skins.css");
                styles.Add("prolist", "/Mobile/Css/prolist.css");
                styles.Add("common", "/Mobile/css/common.css");
                return styles;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Passes true as an extra argument, which the recommendation page's call to
            // SetColumnSeo leaves out.
            NTools.SetColumnSeo(ColumnType, string.Empty, context,true);
            // The template path depends on the column type and on the raw "ixtezo_preview" query
            // value.
            TempPath = NTools.GetMobileIndexTempPath(ColumnType,
                QS("ixtezo_preview"));
            Response.Clear();
            Response.Write(NVTempHelp.GetHtmlByTemp(TempPath, context));
        }
    }
}
