/*
 * Renders the agent column's index page: when mobile support is on and the request passes
 * WapCommon.CheckAgent, it redirects to the column's mobile URL; otherwise it fills SEO data into
 * the context and writes the rendered template as the whole response.
 */
using System;
using System.Web.SessionState;
using IXTEZO.Mobile;
using IXTEZO.Web.API;
using IXTEZO.Web.UI;
using NVEngine;
using NVTools;
using NVelocity;

namespace IXTEZO.Web.Agent {
	public class Agent_Index : UserPage, IRequiresSessionState {
		protected VelocityContext context = new VelocityContext();
		protected string TempPath = string.Empty;
		public static readonly ColumnType ColumnType = ColumnType.代理商;

		protected void Page_Load(object sender, EventArgs e) {
			if (MobileConfig.MEnableMobile == "true" && WapCommon.CheckAgent()) {
				ColumnTools.Redirect(MobileTools.GetColumnTypeURL(ColumnType));
				return;
			}

			AddDefaultMetaDescription = false;
			AddDefaultMetaKeyword = false;
			AddTitlePostfix = false;
			NTools.SetColumnSeo(ColumnType, string.Empty, context);
			TempPath = NTools.GetIndexTempPath(ColumnType, QS("ixtezo_preview"));
			Response.Clear();
			Response.Write(NVTempHelp.GetHtmlByTemp(TempPath, context));
		}
	}
}
