/*
 * Renders a mobile help column list page from an NVelocity template, keyed by the sid query value.
 * Page_Load loads the column's SEO data into the context. If that step left an error, it shows the
 * mobile error template. Otherwise it renders the column template chosen from the SID, the column
 * type and the preview flag.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using IXTEZO.Mobile;
using IXTEZO.Web.UI;
using IXTEZO.BLL;
using System.Web.Script.Serialization;
using IXTEZO.OEnum;
using IXTEZO.Web.API;
using NVelocity;
using NVelocity.App;
using NVEngine;
using NVTools;
using IXTEZO.OConfig;

namespace IXTEZO.Web.Mobile.MHelp
{
    public partial class list : MUserPage
    {

        public static readonly ColumnType ColumnType = ColumnType.Help;

        protected VelocityContext context = new VelocityContext();

        protected string TempPath = string.Empty;

        string _sid;
        //栏目SID
        public string SID
        {
            // Reads sid once and accepts only comma-separated digits: "3,12" is kept and "3,x"
            // gives null. An empty value passes and is cached, while a rejected value leaves the
            // field null, so the next read checks the query string again.
            get
            {
                if (_sid == null)
                {
                    _sid = QS("sid");
                    if (_sid.Length > 0 && !Regex.Match(_sid, @"^\d+(,\d+)*$").Success)
                    {
                        _sid = null;
                        return null;
                    }
                }
                return _sid;
            }
        }

        public override Dictionary<string, string> Styles
        {
            get
            {
                var dic = new Dictionary<string, string>();
                dic["skins"] = "/Mobile/css/skins.css";
                dic["newslist"] = "/Mobile/Css/newslist.css";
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
            

            NTools.SetColumnSeo(ColumnType, SID, context, true);

            // An "error" entry in the context, read after the SEO step, switches rendering to
            // error.html.
            string error = context.Get("error") as string;
            if (!string.IsNullOrEmpty(error))
            {
                Response.Clear();
                Response.Write(NVTempHelp.GetHtmlByTemp(NVTempHelp.MobileTempPath + "/error.html", context));
                // Response.End stops the request here, so the column template is never rendered on
                // the error path.
                Response.End();
                return;
            }

            TempPath = NTools.GetMobileColumnTempPath(SID, ColumnType, QS("ixtezo_preview"));

            Response.Clear();
            Response.Write(NVTempHelp.GetHtmlByTemp(TempPath, context));
        }

      
    }
}
