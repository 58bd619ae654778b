/*
 * Renders one download column's list page through a Velocity template. Page_Load loads the
 * column's SEO row into thisrow and the context, then resolves the template path and the page
 * size. BindObjects then queries VW_Download for enabled, already shown items under the SID
 * prefix. It puts the rows and a PageSplit pager into the context before the template output
 * replaces the response. TempPath must be set before BindObjects, because the template's nobind,
 * order and field settings are read through it.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ASP;
using Oran.WebControl;
using NVelocity.Context;
using NVelocity;
using NVTools;
using NVEngine;
using System.Text.RegularExpressions;
using IXTEZO.BLL;
using IXTEZO.Entities;
using IXTEZO.Utls;
using IXTEZO.OEnum.Common;
using IXTEZO.Web.API;

namespace IXTEZO.Web.Download
{
	public partial class Download_List : IXTEZO.Web.UI.UserPage, System.Web.SessionState.IRequiresSessionState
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

		#region SID
		private string _sid;
		/// <summary>
		/// Validated on first read. An empty value, or digits separated by commas such as
		/// "1,12,30", is cached. Anything else shows an error page and returns null without
		/// caching, so every later read repeats the check.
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
						ShowMsgPage("SID格式错误。", MessageType.Error);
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
		protected virtual void BindObjects()
		{
			// A template can skip the query by setting nobind to "true"; rows and pageSplit are
			// then never put into the context.
			if (NTools.GetOther("nobind", TempPath, this.SID).Equals("true")) { return; }
			this.TableName = "[VW_Download]";
			SLSQLWhere.Clear();
			// Conditions are Enable equal to 1 and ShowTime earlier than the database's current
			// time; GETDATE() is passed as a fixed expression, not as a value.
			SLSQLWhere.Add("Enable,int,0,=", 1);
			SLSQLWhere.Add("ShowTime,fixed,,<", "GETDATE()");
			this.SqlWhere = ComUtls.GetSQLWhere(SLSQLWhere);
			// The prefix match takes in rows whose SID starts with this one, so items in
			// descendant columns are listed too.
			this.SqlWhere = this.SqlWhere + " and SID Like'" + this.SID + "%'";
			// This is the default pager pattern. Format turns {{0}} into a literal {0} for the
			// page number; for example, SID "1,12" with UrlExt ".aspx" gives
			// "/Download/Download-1,12-{0}.aspx".
			var pageSplitUrl = string.Format("/Download/Download-{0}-{{0}}{1}", SID, UrlExt);
			this.ShowedFields = NTools.GetShowedFields(ColumnType, TempPath, SID);
			// The template's order setting wins; when it is empty, the order falls back to OrderID
			// ascending, then newest ShowTime.
			this.SqlOrder = NVTools.Tools.GetNotNullOrEmpty(NTools.GetOther("order", TempPath, this.SID), "[OrderID] ASC, [ShowTime] DESC");
			this.DT = this.QueryTable();
			// The pager URL is rewritten only when there is more than one page. With expanded URLs
			// enabled and a known column row, it is built from the column's own URL fields; with
			// no SID it becomes "/Download/{0}" plus the extension.
			if (this.RecordCountVariable > this.PageSize)
			{
				if (IXTEZO.OConfig.SMTP.EnableExpandURL && this.SID.Length > 0 && thisrow != null)
				{
					pageSplitUrl = SysCommon.GetColumnURL(thisrow["Directory"].ToString(), thisrow["URL"].ToString(), thisrow["sid"].ToString(), thisrow["ExpandURL"].ToString(), ColumnType, "{0}");
				}
				else if (this.SID.Length == 0)
				{
					pageSplitUrl = string.Format("/{1}/{{0}}{0}", UrlExt, ColumnType);
				}
			}
			context.Put("rows", this.DT.Rows);
			context.Put("pageSplit", new NVEngine.Tools.PageSplit(this.RecordCountVariable, this.PageSize, this.PageIndex, pageSplitUrl));
			// The table is disposed here, before rendering; the context still holds the reference
			// to its Rows collection.
			this.DT.Dispose();
		}
		#endregion

		protected System.Data.DataRow thisrow;

		protected void Page_Load(object sender, EventArgs e)
		{
			// thisrow may be null; BindObjects checks it before building the expanded pager URL.
			thisrow = NTools.SetColumnSeo(Download_List.ColumnType, SID, context);
			TempPath = NTools.GetColumnTempPath(SID, Download_List.ColumnType, QS("ixtezo_preview"));
			// The page size comes from the global "DownloadPageSizeDefault" setting, with 20 as
			// the fallback.
			this.PageSize = ComUtls.ParseInt(NVEngine.Tools.NewTools.GetGlobal(string.Concat(Download_List.ColumnType, "PageSizeDefault")), 20);
			this.BindObjects();
			base.Response.Clear();
			base.Response.Write(NVTempHelp.GetHtmlByTemp(TempPath, this.context));
			Response.End();
		}
	}
}
