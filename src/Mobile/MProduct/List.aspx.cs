/*
 * Renders the mobile product list page through an NVelocity template. Page_Load passes the shared
 * context to SetColumnSeo for the product column type and the SID. If the context then holds an
 * "error" value, the mobile error template is written and the response ends; otherwise the
 * column's template is rendered with the same context.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using IXTEZO.Web.UI;
using IXTEZO.Web.API;
using NVelocity;
using NVEngine.Tools;
using NVEngine;
using NVTools;

namespace IXTEZO.Web.Mobile.MProduct
{
    /// <summary>
    /// 产品列表
    /// </summary>
    public partial class List : MUserPage
    {
        /// <summary>
        /// 栏目类型
        /// </summary>
        public static readonly ColumnType ColumnType = ColumnType.Product;
        protected VelocityContext context = new VelocityContext();
        protected string TempPath = string.Empty;
        /// <summary>
        /// 是否增加STYLE
        /// </summary>
        public override bool AddScripts
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// 样式
        /// </summary>
        public override Dictionary<string, string> Styles
        {
            get
            {
                // A new dictionary is built on each read, mapping style names to the mobile
                // stylesheet paths.
                return new Dictionary<string, string>() 
                { { "skins","/Mobile/css/skins.css"},
                  { "prolist","/Mobile/Css/prolist.css" },
                  { "common","/Mobile/css/common.css"}
                };
            }
        }
        
        private string _sid;
        /// <summary>
        /// 获取栏目
        /// </summary>
        public string SID
        {
            get
            {
                // The QS value is cached in _sid; after a failed pattern check _sid is null again,
                // so the next read fetches and checks it afresh. An empty value passes through as
                // empty.
                if (_sid == null)
                {
                    _sid = QS("sid");
                    // A sid failing the digit-list pattern makes the getter return null; the
                    // pattern is anchored, so the whole value must be a digit list.
                    if (_sid.Length > 0 && !System.Text.RegularExpressions.Regex.Match(_sid, @"^\d+(,\d+)*\z").Success)
                        return _sid = null;
                }
                return _sid;
            }
        }

        protected new System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)base.Context.Profile; }
        }
        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)base.Context.ApplicationInstance; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
             // SetColumnSeo receives the context before it is checked for "error" and before
             // either template is rendered with it.
             NTools.SetColumnSeo(ColumnType, SID, context, true);

             string errorMsg = context.Get("error") as string;
             if (!string.IsNullOrEmpty(errorMsg))
             {
                 // Buffered output is cleared so only the error page is sent.
                 Response.Clear();
                 Response.Write(NVTempHelp.GetHtmlByTemp(NVTempHelp.MobileTempPath+"/error.html", context));
                 Response.End();
                 return;
             }

             // The template depends on the column sid and on the ixtezo_preview query value.
             TempPath = NTools.GetMobileColumnTempPath(SID, ColumnType, QS("ixtezo_preview"));

             Response.Clear();
             Response.Write(NVTempHelp.GetHtmlByTemp(TempPath, context));
            
        }
    }
}
