/*
 * Renders a news column page through a Velocity template. Page_Load loads the column row into
 * thisrow, with its SEO values going into the context, and then resolves the template. Next it
 * either shows a single content block, taken from the column's short description or one linked
 * article, or falls back to BindObjects. BindObjects queries VW_News under the SID prefix,
 * optionally widened by a template otherwhere condition and by other columns that list this
 * column's ID. It then puts the rows and a PageSplit pager into the context. TempPath must be set
 * before BindObjects, because template settings are read through it.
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
using BlueCrystal.Data;
using IXTEZO.BLL;
using Oran.WebControl;
using IXTEZO.Utls;
using IXTEZO.Entities;
using IXTEZO.Web.API;
using NVEngine;
using NVelocity;
using NVTools;
using System.Text.RegularExpressions;
using ColumnTools = global::ColumnTools;
using IXTEZO.OEnum.Common;

namespace IXTEZO.Web.News
{
	public partial class News_List : IXTEZO.Web.UI.UserPage, System.Web.SessionState.IRequiresSessionState
	{
		public static readonly IXTEZO.Web.API.ColumnType ColumnType = IXTEZO.Web.API.ColumnType.News;
		protected int ShowSummary = 1;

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
		/// Unlike the download list, an empty sid also fails the pattern, so only non-empty digit
		/// lists such as "1,12" are accepted. On failure an error page is shown and null is
		/// returned, uncached.
		/// </summary>
		public string SID
		{
			get
			{
				if (_sid == null)
				{
					string sid = base.QS("sid");
					if (!Regex.Match(sid, @"^\d+(,\d+)*$").Success)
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

		#region ColumnTitle
		private string _ColumnTitle;
		protected string ColumnTitle
		{
			get
			{
				return _ColumnTitle;
			}
		}
		#endregion



		#region context

		protected VelocityContext context = new VelocityContext();
		protected string TempPath = string.Empty;
		protected virtual void BindObjects()
		{
			if (NTools.GetOther("nobind", TempPath, this.SID).Equals("true")) { return; }
			this.TableName = "[VW_News]";
			SLSQLWhere.Clear();
			SLSQLWhere.Add("Enable,int,0,=", 1);
			SLSQLWhere.Add("ShowTime,fixed,,<", "GETDATE()");
			this.SqlWhere = ComUtls.GetSQLWhere(SLSQLWhere);
			var otherwhere = NTools.GetOther("otherwhere", TempPath, this.SID);

			if (!string.IsNullOrEmpty(otherwhere))
			{
				this.SqlWhere = this.SqlWhere + " and " + otherwhere.Replace(";", string.Empty).Replace("/*",string.Empty);
			}
			this.ShowedFields = NTools.GetShowedFields(ColumnType,TempPath,this.SID);

			this.SqlOrder = NVTools.Tools.GetNotNullOrEmpty(NTools.GetOther("order", TempPath, this.SID), "[OrderID] ASC, [InputTime] DESC");
			// This is the default pager pattern; for example, SID "1,12" with ".aspx" gives
			// "/News/news-1,12-{0}.aspx", where {{0}} became a literal {0}.
			var pageSplitUrl = string.Format("/News/news-{0}-{{0}}{1}", SID, UrlExt);
			// The web.config key read here is "news_othercolumns". When it is set and the template
			// does not set othercolumns to "false", items also match when that column expression
			// contains this column's ID wrapped in $$, such as "%$$25$$%".
			var othercolumns = NVEngine.Tools.NewTools.GetAppWebConfig(ColumnType.ToString().ToLower() + "_othercolumns");
			if (!string.IsNullOrEmpty(othercolumns) && !NTools.GetOther("othercolumns", TempPath, this.SID).Equals("false"))
			{
				// The existing conditions are put in parentheses so the OR below applies only
				// inside its own group, for example "(A) AND ([SID] LIKE '1,12%' OR X LIKE
				// '%$$25$$%')".
				if (this.SqlWhere.Length > 0) { this.SqlWhere = string.Format("({0}) AND ", this.SqlWhere); }
				if (thisrow != null)
				{
					this.SqlWhere += string.Format("([SID] LIKE '{0}%' OR {1} LIKE '%{2}%')", this.SID, othercolumns, "$$" + thisrow["ID"] + "$$");
				}
				else
				{
					// Without a column row there is no ID to match, so only the SID prefix is
					// used.
					this.SqlWhere += string.Format("([SID] LIKE '{0}%')", this.SID);
				}
			}
			else
			{
				// This branch begins with AND because SqlWhere already holds the Enable and
				// ShowTime conditions built above.
				this.SqlWhere += string.Format(" AND ([SID] LIKE '{0}%')", this.SID);
			}
			this.DT = this.QueryTable();
			// The pager URL is rewritten only when there is more than one page. It uses the
			// expanded column URL when possible, or "/News/{0}" plus the extension when SID is
			// empty.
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
			this.DT.Dispose();
		}
		#endregion

		#region Page_Load
		protected System.Data.DataRow thisrow;
		protected void Page_Load(object sender, EventArgs e)
		{
			thisrow = NTools.SetColumnSeo(ColumnType, SID, context);
			TempPath = NTools.GetColumnTempPath(SID, ColumnType, QS("ixtezo_preview"));
			// A missing column shows an error page instead of a list.
			if (thisrow == null)
			{
				ShowMsgPage("栏目不存在。", MessageType.Error);
				return;
			}
			// Both casts need the column row to hold these fields with non-null values of exactly
			// these types.
			bool isShowIntroduction = (bool)thisrow["isShowIntroduction"];
			int ShowDetail = (int)thisrow["ShowDetail"];
			// Either flag switches to single-content mode. The short description takes priority;
			// otherwise ShowDetail is the ID of a news item whose Content is shown, with the item
			// exposed as thisobj.
			if (isShowIntroduction || ShowDetail > 0)
			{
				string tdata = string.Empty;
				if (isShowIntroduction)
				{
					tdata = thisrow["ShortDesc"].ToString();
				}
				else
				{
					tbNews news = DbSession.Default.Get<tbNews>(ShowDetail);
					if (news != null)
					{
						this.context.Put("thisobj", news);
						tdata = news.Content;
					}
				}
				// If the chosen content is empty, because of a blank description or a missing
				// article, the normal list is bound instead. On this path PageSize is not set from
				// the column.
				if(string.IsNullOrEmpty(tdata))
				{this.BindObjects();}
				else
				{this.context.Put("content", tdata);}
			}
			else
			{
				// The page size is the column's own PageSize, else the global
				// "NewsPageSizeDefault", else 20; for example, a blank column value with no global
				// setting gives 20.
				this.PageSize = ComUtls.ParseInt(thisrow["PageSize"].ToString(), ComUtls.ParseInt(NVEngine.Tools.NewTools.GetGlobal(string.Concat(ColumnType, "PageSizeDefault")), 20));
				this.BindObjects();
			}
			base.Response.Clear();
			base.Response.Write(NVTempHelp.GetHtmlByTemp(TempPath, this.context));
		}
		#endregion
	}
}
