/*
 * Mobile list navigation page. It picks a column type from the "type" query string and fills a
 * Velocity context with the page title and SEO tags for that column. It then resolves which
 * template to use from mobile global settings and writes the rendered HTML straight to a cleared
 * response. The lazily cached columnType property must be resolved before Page_Load reads
 * columnType.Value; its fallback guarantees that value is never null.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Collections.Generic;
using IXTEZO.Entities;
using IXTEZO.Web.UI;
using BlueCrystal.Data;
using System.Web.UI.WebControls;
using NVelocity;
using NVEngine;
using NVEngine.Tools;
using IXTEZO.Web.API;
using NVTools;

namespace IXTEZO.Web.Mobile
{
    /// <summary>
    /// 移动列表导航页面
    /// </summary>
    public class ListNav : MUserPage
    {
        /// <summary>
        /// Backing cache for columnType; null means the query string has not been parsed yet.
        /// </summary>
        protected ColumnType? columnType_ = null;
        /// <summary>
        /// Shared template context; Page_Load fills it and then passes it to the template renderer.
        /// </summary>
        protected VelocityContext context = new VelocityContext();
        /// <summary>
        /// 模板路径
        /// </summary>
        protected string TempPath = string.Empty;

        /// <summary>
        /// 模块类型
        /// </summary>
        private string Type_ = "ListNav";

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

        public override bool AddScripts
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Style sheets the base page links for this view, keyed by short name.
        /// </summary>
        public override Dictionary<string, string> Styles
        {
            get
            {
                return new Dictionary<string, string>
                {
                    {"skins","/Mobile/css/skins.css"},
                   {"prolist","/Mobile/Css/prolist.css"},
                   {"common","/Mobile/css/common.css"},
                };
            }
        }

         /// <summary>
        /// 栏目类型
        /// </summary>
        public ColumnType? columnType
        {
            get
            {
                // Parses only on first access, so later reads reuse the cached value.
                if (!columnType_.HasValue)
                {

                    //获取栏目名
                    string ctype = QS("type", "help");
                    // Any exception from the lookup is swallowed, so an unknown type string falls
                    // through to the default below instead of failing the page.
                    try { columnType_ = NVTools.Tools.GetColumnType(ctype); }
                    catch { }
                    if (!columnType_.HasValue)//为空默认文章类型
                    {
                        // Guarantees a value, which is why Page_Load can call columnType.Value
                        // without a null check.
                        columnType_ = ColumnType.Articles;
                    }
                }

                return columnType_;
            }
        }

        #endregion
        #region 页面构造函数

        protected void Page_Load(object sender, System.EventArgs e)
        {
            context.Put("pagetitle", NVTools.MobileTools.GetColumnTitle(columnType.Value) + "导航");//替换模板标签
            NTools.SetColumnSeo(columnType, string.Empty, context, true);

            // Template name lookup falls back in order: "ListNav" + column name + "Temp" (for
            // example "ListNavArticlesTemp"), then "ListNavTemp", and finally "ListNav01" on the
            // next line.
            string tempName = NVTools.Tools.GetNotNullOrEmpty(NewTools.GetMobileGlobal(Type_ + columnType + "Temp"), NewTools.GetMobileGlobal(Type_ + "Temp"));
            TempPath = NVTools.NTools.GetMobileOtherTempPath(Type_, NVTools.Tools.GetNotNullOrEmpty(tempName, Type_ + "01"));
            // Clears anything already buffered so the response holds only the rendered template
            // output.
            Response.Clear();
            

            //分析模板页面
            Response.Write(NVTempHelp.GetHtmlByTemp(TempPath, context));
        }
        #endregion
    }
}
