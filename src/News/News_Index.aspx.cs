/*
 * Renders the news column's index page from a Velocity template. When mobile support is on and
 * WapCommon.CheckAgent passes, the visitor is redirected to the mobile news URL. Everyone else
 * gets the column's SEO values in the context and the index template chosen with the
 * ixtezo_preview value. The merged HTML is then written over a cleared response.
 */
using System;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ASP;
using NVelocity.Context;
using NVelocity;
using NVTools;
using NVEngine;
using IXTEZO.OEnum.Common;
using IXTEZO.Mobile;
using IXTEZO.Web.API;

namespace IXTEZO.Web.News
{
	public partial class News_Index : IXTEZO.Web.UI.UserPage, System.Web.SessionState.IRequiresSessionState
	{
		public static readonly IXTEZO.Web.API.ColumnType ColumnType = IXTEZO.Web.API.ColumnType.News;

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
			// The default meta description, keywords and title postfix are turned off; the
			// column's SEO values reach the template through SetColumnSeo instead.
			this.AddDefaultMetaDescription = false;
			this.AddDefaultMetaKeyword = false;
			this.AddTitlePostfix = false;
			NTools.SetColumnSeo(News_Index.ColumnType,string.Empty,context);
			TempPath = NTools.GetIndexTempPath(News_Index.ColumnType,QS("ixtezo_preview"));
			base.Response.Clear();
			base.Response.Write(NVTempHelp.GetHtmlByTemp(this.TempPath, this.context));
		}
	}
}
