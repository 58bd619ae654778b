/*
 * Renders the download column's index page from a Velocity template. When mobile support is on and
 * the visitor's agent passes WapCommon.CheckAgent, the page redirects to the mobile column URL and
 * stops. Otherwise it puts the column's SEO values into the context and picks the index template,
 * using the ixtezo_preview value. The merged HTML then replaces the whole response.
 */
using System;
using System.Web.Profile;
using System.Web.UI;
using ASP;
using IXTEZO.Mobile;
using IXTEZO.Web.API;
using NVEngine;
using NVTools;
using NVelocity;

namespace IXTEZO.Web.Download
{
	public partial class Download_Index : IXTEZO.Web.UI.UserPage, System.Web.SessionState.IRequiresSessionState
	{
		public static readonly IXTEZO.Web.API.ColumnType ColumnType = IXTEZO.Web.API.ColumnType.Download;

		#region UserProfile
		protected new DefaultProfile Profile
		{
			get { return (DefaultProfile)Context.Profile; }
		}
		#endregion

		#region Application
		protected new global_asax ApplicationInstance
		{
			get { return (global_asax)Context.ApplicationInstance; }
		}

		#endregion

		protected VelocityContext context = new VelocityContext();
		protected string TempPath = string.Empty;

		protected void Page_Load(object sender, EventArgs e)
		{
			if (MobileConfig.MEnableMobile == "true" && WapCommon.CheckAgent())
			{
                global::ColumnTools.Redirect(MobileTools.GetColumnTypeURL(ColumnType));
				return;
			}
			// The default meta description, keywords and title postfix are switched off;
			// SetColumnSeo puts the column's SEO values into the context for the template instead.
			this.AddDefaultMetaDescription = false;
			this.AddDefaultMetaKeyword = false;
			this.AddTitlePostfix = false;
			NTools.SetColumnSeo(Download_Index.ColumnType, string.Empty, context);
			TempPath = NTools.GetIndexTempPath(Download_Index.ColumnType, QS("ixtezo_preview"));
			// The response is cleared first so that only the rendered template reaches the client.
			// Response.End then stops further page processing.
			base.Response.Clear();
			base.Response.Write(NVTempHelp.GetHtmlByTemp(this.TempPath, this.context));
			Response.End();
		}
	}
}
