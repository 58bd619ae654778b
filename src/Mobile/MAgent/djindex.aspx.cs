/*
 * Renders the mobile index page from an NVelocity template. The load handler fills a shared
 * context with column SEO data, chooses the template path and writes the rendered HTML as the
 * whole response.
 */
using System;
using NVelocity;
using IXTEZO.Web.UI;
using NVEngine;
using NVTools;
using IXTEZO.Web.API;

namespace IXTEZO.Web.Mobile.MAgent
{
    public class Index : MUserPage
    {
        protected VelocityContext context = new VelocityContext();
        protected string TempPath = string.Empty;
        public readonly static ColumnType ColumnType = ColumnType.手机版;

        protected void Page_Load(object sender, EventArgs e)
        {
            NTools.SetColumnSeo(ColumnType, string.Empty, context, true);
            // The template path depends on the column type and the raw ixtezo_preview query value.
            TempPath = NTools.GetMobileIndexTempPath(ColumnType, QS("ixtezo_preview"));
            // Clearing first drops any output already buffered, so only the template HTML is sent.
            Response.Clear();
            Response.Write(NVTempHelp.GetHtmlByTemp(TempPath, context));
        }

        public override bool AddScripts
        {
            get { return true; }
        }

        /// <summary>
        /// A new dictionary of stylesheet name to path is built on each read.
        /// </summary>
        public override System.Collections.Generic.Dictionary<string, string> Styles
        {
            get
            {

                return new System.Collections.Generic.Dictionary<string, string>() { 
                        { "skins", "/Mobile/css/skins.css" },
                        { "help", "/Mobile/Css/help.css" },
                        { "common", "/Mobile/css/common.css" }                        
                    };
            }
        }
    }
}
