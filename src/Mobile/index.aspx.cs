/*
 * Renders the mobile home page. It turns off the three default title and meta flags, lets
 * SetColumnSeo fill the Velocity context without a column, and writes the template found under the
 * mobile Index folder as the full response.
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
using NVTools;
using BlueCrystal.Data;
using System.Collections.Generic;
using NVelocity;
using NVEngine.Tools;

namespace IXTEZO.Web.Mobile
{
    public partial class index : MUserPage, System.Web.SessionState.IRequiresSessionState
    {
        protected VelocityContext context = new VelocityContext();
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

        public override Dictionary<string, string> Styles
        {
            get
            {
                return new Dictionary<string, string> 
                {
                    {"common", "/Mobile/css/common.css"},
                    {"index","/Mobile/css/index.css"}
                };
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // These flags are switched off for this page. Page01 sets the same flags from rewrite
            // rules instead.
            AddDefaultMetaDescription = false;
            AddDefaultMetaKeyword = false;
            AddTitlePostfix = false;
            // A null column type and an empty id mean that no specific column supplies the SEO
            // values.
            NTools.SetColumnSeo(null, string.Empty, context, true);
            Response.Clear();
            // The template is resolved from the Index folder under the mobile template path, with
            // an empty second argument.
            Response.Write(NVTempHelp.GetHtmlByTemp(NTools.GetTempPath(NVTempHelp.MobileTempPath + "/Index/", string.Empty), context));
        }

    }
}
