/*
 * Renders the mobile news index. It fills a Velocity context with News-column SEO values, resolves
 * the index template (which can vary with ixtezo_preview) and writes it as the entire response.
 * There is no column id and no error branch.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using IXTEZO.Web.UI;
using NVEngine;
using IXTEZO.Web.API;
using System.Collections.Generic;
using NVTools;
using System.Data.SqlClient;
using BlueCrystal.Data;
using NVelocity;
using NVEngine.Tools;

namespace IXTEZO.Web.Mobile.MNews
{
    public partial class Index : MUserPage, System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// Passed to both SetColumnSeo and GetMobileIndexTempPath, so the SEO values and the
        /// template stay on the same column type.
        /// </summary>
        public static readonly ColumnType ColumnType = ColumnType.News;
        protected VelocityContext context = new VelocityContext();
        protected string TempPath = string.Empty;
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
        }

        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }

        public override bool AddScripts
        {
            get
            {
                return true;
            }
        }
       /// <summary>
       /// Lists the same three stylesheets as the mobile article list page, and builds a new
       /// dictionary on every read.
       /// </summary>
       public override Dictionary<string, string> Styles
        {
            get
            {
                return new Dictionary<string, string>
                {
                    { "skins", "/Mobile/css/skins.css" },
                    {"newslist","/Mobile/Css/newslist.css"},
                    { "common", "/Mobile/css/common.css"}
                };
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // An empty string takes the place of a column id, because the index is not tied to one
            // column.
            NTools.SetColumnSeo(ColumnType, string.Empty, context, true);
            TempPath = NTools.GetMobileIndexTempPath(ColumnType, QS("ixtezo_preview"));
            // Discards any buffered markup so that only the rendered template reaches the client.
            Response.Clear();
            Response.Write(NVTempHelp.GetHtmlByTemp(TempPath, context));
        }
    }
}
