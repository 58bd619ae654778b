/*
 * Mobile list page for a download column, rendered through a Velocity template. Page_Load lets
 * SetColumnSeo fill the context with the mobile flag set. If that leaves an error string in the
 * context, the page renders the mobile error.html template and ends the response. Otherwise it
 * resolves the mobile column template for the SID and writes its output.
 */
using System;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using ASP;
using NVTools;
using System.Text.RegularExpressions;
using IXTEZO.Web.API;
using NVEngine;
using NVelocity;

namespace IXTEZO.Web.Mobile.MDownload
{
	public partial class List : IXTEZO.Web.UI.MUserPage, System.Web.SessionState.IRequiresSessionState
	{
		#region columntype
		public static readonly IXTEZO.Web.API.ColumnType ColumnType = IXTEZO.Web.API.ColumnType.Download;
		#endregion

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

		#region	Script/style
		public override bool AddScripts
		{
			get { return true; }
		}

		/// <summary>
		/// A new dictionary is built on every read; each key labels one of three mobile stylesheet
		/// paths.
		/// </summary>
		public override Dictionary<string, string> Styles
		{
			get
			{
				return new Dictionary<string, string>()
			{
			{"skins","/Mobile/css/skins.css"},{"newslist","/Mobile/Css/newslist.css"},{"common","/Mobile/css/common.css"}
			};
			}
		}
		#endregion

		#region SID
		private string _sid;
		/// <summary>
		/// Uses the same check as the desktop download list: empty, or digits separated by commas,
		/// is cached. An invalid value returns null without a message page, and because nothing is
		/// cached, the check runs again on the next read.
		/// </summary>
		public string SID
		{
			get
			{
				if (_sid == null)
				{
					string sid = base.QS("sid");
					if (sid.Length > 0 && !Regex.Match(sid, @"^\d+(,\d+)*$").Success)
					{
						return null;
					}
					_sid = sid;
				}
				return _sid;
			}
		}
		#endregion

		#region context

		protected VelocityContext context = new VelocityContext();
		protected string TempPath = string.Empty;
		#endregion

		#region Page_Load
		protected void Page_Load(object sender, EventArgs e)
		{
			NTools.SetColumnSeo(ColumnType, SID, this.context, true);
			// SetColumnSeo signals a problem through an error entry in the context; any non-empty
			// value switches to the error template.
			string error = this.context.Get("error") as string;
			if (!string.IsNullOrEmpty(error))
			{
				base.Response.Clear();
				base.Response.Write(NVTempHelp.GetHtmlByTemp(NVTempHelp.MobileTempPath + "/error.html", this.context));
				Response.End();
				return;
			}
			// The template is resolved only after the error check, so an error response never
			// loads the column template.
			TempPath = NTools.GetMobileColumnTempPath(SID, ColumnType,QS("ixtezo_preview"));
			base.Response.Clear();
			base.Response.Write(NVTempHelp.GetHtmlByTemp(TempPath, this.context));
		}
		#endregion
	}
}
