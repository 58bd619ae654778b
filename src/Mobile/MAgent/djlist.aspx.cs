/*
 * Renders a mobile column list page from an NVelocity template chosen by the sid query value. SID
 * validates that value, and SetColumnSeo fills the context and may place an error in it. The load
 * handler then either writes the error template and ends the response, or writes the column
 * template.
 */
using System;
using NVelocity;
using IXTEZO.Web.UI;
using NVEngine;
using NVTools;
using IXTEZO.Web.API;
using System.Text.RegularExpressions;

namespace IXTEZO.Web.Mobile.MAgent
{
    public class list : MUserPage
    {
        protected VelocityContext context = new VelocityContext();
        protected string TempPath = string.Empty;
        public readonly static ColumnType ColumnType = ColumnType.手机版;
        private string _sid = null;
        /// <summary>
        /// Cached after the first valid read, and an empty value is kept as is. A value that is not
        /// comma-separated digits, such as "12,a" or "12," rather than "12,34", yields null and is
        /// not cached, so the next read checks the query again.
        /// </summary>
        public string SID
        {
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

        protected void Page_Load(object sender, EventArgs e)
        {
            NTools.SetColumnSeo(ColumnType, SID, context, true);

            // The error key is read only after SetColumnSeo has filled the context; a non-empty
            // value switches to the shared error template.
            string error = context.Get("error") as string;
            if (!string.IsNullOrEmpty(error))
            {
                Response.Clear();
                Response.Write(NVTempHelp.GetHtmlByTemp(NVTempHelp.MobileTempPath + "/error.html", context));
                // Ending here keeps the column template from being rendered after the error page.
                Response.End();
                return;
            }
            TempPath = NTools.GetMobileColumnTempPath(SID, ColumnType, QS("ixtezo_preview"));
            Response.Clear();
            Response.Write(NVTempHelp.GetHtmlByTemp(TempPath, context));
        }

        public override bool AddScripts
        {
            get { return true; }
        }

        public override System.Collections.Generic.Dictionary<string, string> Styles
        {
            get
            {

                return new System.Collections.Generic.Dictionary<string, string>() { 
                        { "skins", "/Mobile/css/skins.css" },
                        { "newslist", "/Mobile/Css/newslist.css" },
                        { "common", "/Mobile/css/common.css" }                        
                    };
            }
        }
    }
}
