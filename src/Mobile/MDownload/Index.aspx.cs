/*
 * Renders the mobile download channel's home page from an NVelocity template instead of page
 * markup. Page_Load first fills the page's VelocityContext with the channel's SEO data, then
 * resolves the template path from the fixed column type and the ixtezo_preview query value, and
 * finally writes the rendered HTML as the whole response, so the context must be filled before
 * rendering.
 */
using System;
using IXTEZO.BLL;
using NVelocity;
using NVTools;
using NVEngine;

namespace IXTEZO.Web.Mobile.MDownload
{
    /// <summary>
    /// 手机下载频道首页
    /// </summary>
    public class Index : IXTEZO.Web.UI.MUserPage, System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// 当前栏目的栏目ID
        /// </summary>
        public readonly static IXTEZO.Web.API.ColumnType ColumnType = IXTEZO.Web.API.ColumnType.Mdownload;

        /// <summary>
        /// 模板引擎使用的数据集
        /// </summary>
        protected VelocityContext context = new VelocityContext();

        /// <summary>
        /// 模板引擎指定要读取的模板路径(完整物理路径)
        /// </summary>
        protected string TempPath = string.Empty;

        protected new System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)this.Context.Profile;
            }
        }

        protected new ASP.global_asax ApplicationInstance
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
        /// A new dictionary is built on every read; the column entry's key is the lowercased enum
        /// name while its path keeps the enum's casing, e.g. Mdownload gives key "mdownload" and
        /// path "/Mobile/Css/Mdownload.css".
        /// </summary>
        public override System.Collections.Generic.Dictionary<string, string> Styles
        {
            get
            {
                return new System.Collections.Generic.Dictionary<string, string>()
                {
                    { "skins", "/Mobile/css/skins.css" },
                    { "newslist", "/Mobile/Css/newslist.css" }, 
                    { ColumnType.ToString().ToLower(), "/Mobile/Css/" + ColumnType.ToString() + ".css" },
                    { "common", "/Mobile/css/common.css" }
                };
            }
        }

        /// <summary>
        /// 运行时触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            #region 频道默认SEO和关键词
            // Runs before the template is rendered so the SEO values are already in the context
            // when the template reads them.
            NTools.SetColumnSeo(ColumnType, string.Empty, context/*context实例*/, true);
            #endregion
            //读取html
            //直接从资源模板表读取
            TempPath = NTools.GetMobileIndexTempPath(ColumnType, QS("ixtezo_preview"));
            // Clearing first leaves the rendered template as the only content of the response.
            Response.Clear();
            Response.Write(NVTempHelp.GetHtmlByTemp(TempPath, context/*context实例*/));
        }
    }
}
