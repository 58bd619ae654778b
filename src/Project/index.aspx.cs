/*
 * Serves the project column's index page. When mobile support is on and the agent check passes,
 * the visitor is redirected to the mobile address for this column. Everyone else gets HTML
 * rendered from an NVelocity template, with the column's SEO values placed in the shared context
 * first.
 */
using System;
using System.Web.UI;
using IXTEZO.Web.API;
using IXTEZO.Web.UI;
using NVEngine;
using NVelocity;
using IXTEZO.OConfig;
using IXTEZO.Mobile;

namespace IXTEZO.Web.Project
{
	public partial class Project_Index : UserPage
	{
		#region 属性定义

		protected new System.Web.Profile.DefaultProfile Profile
		{
			get { return ((System.Web.Profile.DefaultProfile)(base.Context.Profile)); }
		}

		protected new ASP.global_asax ApplicationInstance
		{
			get { return ((ASP.global_asax)(base.Context.ApplicationInstance)); }
		}
		#endregion
		
		#region 变量定义
		public static readonly ColumnType ColumnType = ColumnType.Project;
		
		protected VelocityContext context = new VelocityContext();
        protected string TempPath = string.Empty;
		#endregion
		
		#region 页面加载
		protected void Page_Load(object sender, EventArgs e)
		{
            // The mobile switch must be the exact text "true" and the agent check must also pass.
            // The return after the redirect keeps any page HTML from being written.
            if ((MobileConfig.MEnableMobile == "true") && (global::WapCommon.CheckAgent()))
			{
                global::ColumnTools.Redirect(NVTools.MobileTools.GetColumnTypeURL(ColumnType));
				return;
			}

            base.AddDefaultMetaDescription = false;
            base.AddDefaultMetaKeyword = false;
            base.AddTitlePostfix = false;
            NVTools.NTools.SetColumnSeo(ColumnType, string.Empty, context);
            // The ixtezo_preview query value is passed along when the template path is chosen, so
            // the template used can differ from the normal one.
            TempPath = NVTools.NTools.GetIndexTempPath(ColumnType, QS("ixtezo_preview"));
            Response.Clear();
            Response.Write(NVTempHelp.GetHtmlByTemp(TempPath, context));
		}
		#endregion
	}
}
