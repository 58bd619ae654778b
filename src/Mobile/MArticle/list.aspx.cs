/*
 * Renders the mobile news column page. SID is read and checked, SetColumnSeo fills the page's
 * Velocity context, and one template is written as the whole response. SetColumnSeo must run
 * before the error check, because the check reads the context's "error" key and nothing else on
 * this page sets it.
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
using IXTEZO.BLL;
using IXTEZO.Entities;
using System.Text.RegularExpressions;

namespace IXTEZO.Web.Mobile.MArticle
{
    public partial class list : MUserPage, System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// The same News value goes to both the SEO call and the template-path lookup, so the two
        /// always refer to one column type.
        /// </summary>
        public static readonly ColumnType ColumnType = ColumnType.News;
        /// <summary>
        /// Holds one context per page instance. It is filled by SetColumnSeo and then handed to
        /// GetHtmlByTemp for rendering.
        /// </summary>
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
        /// Returns a new dictionary on every read. The keys name the stylesheets and the values are
        /// site-relative paths.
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
        /// <summary>
        /// Stays null until SID first succeeds; a rejected value resets it to null.
        /// </summary>
        private string _sid;

        /// <summary>
        /// Accepts an empty value or digit groups joined by single commas. For example "12,305"
        /// passes, while "12,,3" and "12a" yield null. A rejection leaves _sid null, so the next
        /// read checks the value again.
        /// </summary>
        public string SID
        {
            get
            {
                if (_sid == null)
                {
                    _sid = this.QS("sid");
                    // \z anchors the true end of the string, so a trailing newline fails the
                    // match, which `$` would let through.
                    if (_sid.Length > 0 && !Regex.Match(_sid, @"^\d+(,\d+)*\z").Success)
                    {
                        _sid = null;
                        return null;
                    }
                }
                return _sid;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {

            NTools.SetColumnSeo(ColumnType, SID, context, true);
            string strerror = context.Get("error") as string;
            if (!string.IsNullOrEmpty(strerror)) {
                Response.Clear();
                // Response.End stops page processing. The return only keeps the rest of the method
                // from looking reachable.
                Response.Write(NVTempHelp.GetHtmlByTemp(NVTempHelp.MobileTempPath+"/error.html", context));
                Response.End();
                return;
            }
            // The template follows the column in SID and the ixtezo_preview value, so previews can
            // pick a different template.
            TempPath = NTools.GetMobileColumnTempPath(SID, ColumnType, QS("ixtezo_preview"));
            // Clearing first drops any markup already buffered, so the template output is the only
            // body sent.
            Response.Clear();
            Response.Write(NVTempHelp.GetHtmlByTemp(TempPath, context));
        }
    }
}
