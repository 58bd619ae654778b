/*
 * Renders the mobile help-centre home page through an NVelocity template. Page_Load fills the
 * shared VelocityContext with the help column's SEO data. It then picks the index template path
 * from the column type and the ixtezo_preview query value. Finally it clears the response and
 * writes the rendered HTML in place of the normal page output.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using IXTEZO.Mobile;
using IXTEZO.BLL;
using IXTEZO.Web.UI;
using System.Collections.Generic;
using IXTEZO.Web.API;
using NVelocity;
using NVelocity.App;
using NVEngine;
using NVTools;

namespace IXTEZO.Web.Mobile.MHelp
{
    /// <summary>
    /// 帮助中心首页
    /// </summary>
    public partial class Index : MUserPage
    {

        public static readonly ColumnType ColumnType = ColumnType.Help;
        protected VelocityContext context = new VelocityContext();
        protected string TempPath = string.Empty;
        /// <summary>
        /// Builds a new dictionary on every read, mapping keys to the stylesheets this page asks
        /// the base class to include.
        /// </summary>
        public override System.Collections.Generic.Dictionary<string, string> Styles
        {
            get
            {
                var dic = new System.Collections.Generic.Dictionary<string, string>();
                dic["skins"] = "/Mobile/css/skins.css";
                dic["help"] = "/Mobile/Css/help.css";
                dic["common"] = "/Mobile/css/common.css";
                return dic;
            }
        }
        public override bool AddScripts
        {
            get
            {
                return true;
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {

            NTools.SetColumnSeo(ColumnType, string.Empty, context, true);


            TempPath = NTools.GetMobileIndexTempPath(ColumnType, QS("ixtezo_preview"));
            // Clear discards anything already buffered, so only the template output is sent.
            Response.Clear();
            Response.Write(NVTempHelp.GetHtmlByTemp(TempPath, context));
        }
    }
}
