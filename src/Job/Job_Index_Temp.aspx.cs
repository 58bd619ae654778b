/*
 * Renders the job page through a Velocity template rather than server controls. Page_Load turns
 * off the default meta values and resolves the template path. It stops with an error page if a
 * positive OID names no known column. It then puts SEO values into the context and writes the
 * merged HTML over the cleared response.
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
using IXTEZO.BLL;
using Oran.WebControl;
using IXTEZO.Entities;
using IXTEZO.Utls;
using IXTEZO.Web.API;
using NVTools;
using NVEngine;
using IXTEZO.OEnum.Common;
using NVelocity;
using IXTEZO.Mobile;

namespace IXTEZO.Web.Job
{
	public partial class Job_Index_Temp : IXTEZO.Web.UI.UserPage, System.Web.SessionState.IRequiresSessionState
	{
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

		private bool? _showDetail;
		/// <summary>
		/// Worked out on first read and cached per page instance. A negative OID uses the global
		/// ExtendJobInfo setting; otherwise it reads the column row's ShowDetail value, so that row
		/// must exist.
		/// </summary>
		public bool ShowDetail
		{
			get
			{
				if (_showDetail == null)
				{
					if (this.OID < 0)
						_showDetail = IXTEZO.OConfig.GlobalConfig.ExtendJobInfo;
					else
					{
						var row = BLL.Site.GetColumnByID(OCache.JobColumn, OID);
						_showDetail = (bool)row[tbJobColumn._.ShowDetail.Name];
					}
				}

				return _showDetail.Value;
			}
		}

		protected VelocityContext context = new VelocityContext();
		protected string TempPath = string.Empty;

		protected virtual void BindObjects()
		{
		}
		protected void SetPager()
		{

			if (OID > 0)
				string.Format("/job/job-{0}-{{0}}{1}", OID, UrlExt);
			else
				string.Format("/job/{{0}}{0}", UrlExt);
		}
		/// <summary>
		/// This key is passed both to the preview lookup and to the template path builder, so both
		/// resolve against the same job template group.
		/// </summary>
		private string Type_ = "Job";
		protected void Page_Load(object sender, EventArgs e)
		{
			this.AddDefaultMetaDescription = false;
			this.AddDefaultMetaKeyword = false;
			this.AddTitlePostfix = false;
			// The template name comes from the preview number (ixtezo_preview), else the "JobTemp"
			// web.config setting, or "Job01" when it is empty.
			TempPath = NTools.GetOtherTempPath(Type_, "Other", NTools.GetOtherTempPathByIxtezoPreview(QS("ixtezo_preview"), Type_));
			// For a positive OID the column must exist; a missing one ends the page with an error
			// message, before SetColumnSeo runs or any output is written.
			if (OID > 0)
			{
				var drv = BLL.Site.GetColumnByID(OCache.JobColumn, this.OID);
				if (drv == null)
				{
					ShowMsgPage("分类不存在。", MessageType.Error);
					return;
				}
				var metaDescription = drv[tbJobColumn._.MetaDescription.Name].ToString();
				var metaKeyword = drv[tbJobColumn._.MetaKeyword.Name].ToString();
				var pageTitle = drv[tbJobColumn._.PageTitle.Name].ToString();
				string title = drv[tbJobColumn._.Title.Name].ToString();
			}
			NTools.SetColumnSeo(null, string.Empty, context);
			base.Response.Clear();
			base.Response.Write(NVTempHelp.GetHtmlByTemp(TempPath, context));
		}
	}
}
