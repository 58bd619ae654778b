/*
 * Builds the HTML for the news category navigation into a StringBuilder, which OHtml exposes.
 * Page_Load calls BindObjects, which loads enabled news columns ordered by OrderID and then ID.
 * BindObjects writes a heading for each top-level column, followed by a list of its sub-columns,
 * and then replaces the {url_ext} token with UrlExt. BindObjects2 instead renders one column
 * chosen from the SID together with its children. The buffer is a per-instance field, so each
 * binding call appends to what is already there.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Web.Profile;
using ASP;
using IXTEZO.Entities;
using BlueCrystal.Data;
using IXTEZO.BLL;
using IXTEZO.Web.API;

namespace IXTEZO.Web.UserControls.News
{
	public partial class Columns : IXTEZO.Web.UI.RichBaseUserControl
	{
		#region fields
		private StringBuilder _sbHtml = new StringBuilder();
		private const int DEFAULT_MAX_SHOW = 12;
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

		#region OHtml
		private const string TOP_COLUMN_HTML = "<h3><a href='{url}'>{title}</a></h3>\r\n<ul>\r\n";
		private const string LI_HTML = "<li sid='{sid}'><a href='{url}'>{title}</a></li>\r\n";
		private const string HIDDEN_CONTAINER_HTML = "<div class='lnav_more p' onclick=\"$(this).next().slideDown(80);$(this).hide();\">更多&gt;&gt;</div><ul class='lnav_more'>\r\n";
		private const string HIDDEN_CONTAINER_ENDING_HTML = "</ul>\r\n";
		private const string ENDING_HTML = "</ul>\r\n";
		private const int MAX_SHOWED_COLUMN_COUNT = 10;

		protected string OHtml
		{
			get
			{
				return _sbHtml.ToString();
			}
		}
		#endregion

		#region sid
		private string _sid;
		/// <summary>
		/// Cached on first read; it may be empty, which GetTopColumnID treats as no column.
		/// </summary>
		protected string SID
		{
			get
			{
				if (_sid == null)
				{
					_sid = QS("sid");
				}
				return _sid;
			}
		}
		#endregion

		#region GetTopColumnID
		/// <summary>
		/// 获取topColumnID
		/// 实现：当前栏目是一级栏目 ： 返回自己的ID
		/// 当前栏目不是一级栏目  ： 返回二级栏目的ID
		/// </summary>
		private int GetTopColumnID()
		{
			// -1 is returned for an empty SID or for a SID not found in the cached column tree.
			int topColumnId = -1;
			if (SID.Length == 0)
			{
				return topColumnId;
			}
			System.Data.DataRow row = BLL.Site.GetColumnBySID(OCache.NewsColumnTree, SID);
			if (row == null)
			{
				return topColumnId;
			}
			int parentId = (int)row["ParentID"];
			int columnId = (int)row["ID"];
			// A ParentID of 1 marks a first-level column, which returns its own ID; any other
			// column returns its parent's ID.
			if (parentId == 1)
			{
				topColumnId = columnId;
			}
			else
			{
				topColumnId = parentId;
			}

			return topColumnId;
		}
		#endregion

		#region NewsColumnTreea
		/// <summary>
		/// Each read runs a new database query; the setter discards its value.
		/// </summary>
		public static DataTable NewsColumnTreea
		{
			get
			{
				return DbSession.Default.From<VW_NewsColumn>().Select(Field.All).Where(VW_NewsColumn._.Enable == true).OrderBy(VW_NewsColumn._.OrderID.Asc & VW_NewsColumn._.ID.Asc).ToDataTable();
			}
			set
			{
			}
		}
		#endregion

		#region BindObjects

		/// <summary>
		/// 绑定二级栏目数据
		/// </summary>
		private void BindObjects()
		{
			#region 二级栏目
			this.DT = NewsColumnTreea;
			// Top-level rows and, below, each one's sub-columns are both taken from this one
			// table, so a single query serves both levels.
			DataRow[] topRows = BLL.Site.GetTopColumns(this.DT);
			_sbHtml.Append("<div class=\"tit\">资讯分类</div><div class=\"nr\">");

			foreach (DataRow row in topRows)
			{
				string sid = (string)row["sid"];
				string title = (string)row["Title"];
				string url = (string)row["URL"];
				int columnId = (int)row["ID"];

				var exptendedUrl = row["ExpandURL"].ToString();
				var directory = row["directory"].ToString();
				_sbHtml.AppendFormat("<h4 class=\"news_item\" sid=\"{0}\"><a href=\"{1}\" title=\"{2}\">{2}</a></h4>"
					, sid
					, SysCommon.GetColumnURL(directory, url, sid, exptendedUrl, IXTEZO.Web.API.ColumnType.News)
					, title);

				//以下是三级栏目       
				DataRow[] rows = BLL.Site.GetColumns(this.DT, columnId);

				// The list is opened at the first child and closed at the last, so a column
				// without children gets no empty list. A single child opens and closes it in the
				// same pass, because i is both 0 and len - 1.
				for (int i = 0, len = rows.Length; i < len; i++)
				{
					if (i == 0)
					{
						_sbHtml.Append("<ul>");
					}
					sid = (string)rows[i]["sid"];
					title = (string)rows[i]["Title"];
					url = (string)rows[i]["URL"];
					exptendedUrl = rows[i]["ExpandURL"].ToString();
					directory = rows[i]["directory"].ToString();
					_sbHtml.AppendFormat("<li class=\"news_item\" sid=\"{0}\"><a href=\"{1}\" title=\"{2}\">{2}</a></li>"
					, sid
					, SysCommon.GetColumnURL(directory, url, sid, exptendedUrl, IXTEZO.Web.API.ColumnType.News)
					, title);

					if (i == len - 1)
					{
						_sbHtml.Append("</ul>");
					}
				}
				//以上是三级栏目
			}
			_sbHtml.Append("</div>");
			// Any {url_ext} token in the finished HTML is replaced only after everything is
			// appended, so every link built above gets the page's UrlExt.
			_sbHtml.Replace("{url_ext}", UrlExt);
			#endregion
		}

		//三级栏目
		private void BindObjects2()
		{
			this.DT = NewsColumnTreea;
			//获取三级栏目
			WhereClip wc = null;
			DataTable columnsDT = null;
			var queryId = SID;
			// The column is chosen by SID string length. Five characters or fewer use ID "1"; six
			// to ten use the last segment; longer ones use the second-to-last. For example,
			// "0001,0025" gives "0025", and "0001,0025,0034" also gives "0025".
			if (SID.Length > 5)
			{
				var ids = SID.Split (',');
				if (SID.Length > 10)
				{
					queryId = ids.GetValue(ids.Length - 2).ToString();
				}
				else
				{
					queryId = ids.GetValue(ids.Length - 1).ToString();
				}
			}
			else
			{
				queryId = "1";
			}
			wc = VW_NewsColumn._.ID == queryId;
			columnsDT = DbSession.Default.From<VW_NewsColumn>().Where(wc).ToDataTable();
			// Nothing is written when no column matches the chosen ID.
			if (columnsDT.Rows.Count > 0)
			{
				string sid = columnsDT.Rows[0]["sid"].ToString();
				string title = columnsDT.Rows[0]["title"].ToString();
				string url = columnsDT.Rows[0]["url"].ToString();
				int columnId = Convert.ToInt32(columnsDT.Rows[0]["id"]);

				var exptendedUrl = columnsDT.Rows[0]["ExpandURL"].ToString();
				var directory = columnsDT.Rows[0]["directory"].ToString();
				// The link text ({0}) is the full title, while the title attribute ({2}) is the
				// title shortened by GetSubstring with 16.
				_sbHtml.AppendFormat("<div class=\"tit\"><a href=\"{1}\" title=\"{2}\">{0}</a></div>"
					, title
					, SysCommon.GetColumnURL(directory, url, sid, exptendedUrl, IXTEZO.Web.API.ColumnType.News)
					, SysCommon.GetSubstring(title, 16, ""));

				//得到子栏目
				var rows = BLL.Site.GetColumns(this.DT, columnId);

				// With no child columns, only the heading is kept, with {url_ext} already replaced
				// before the early return.
				if (rows.Length < 1)
				{
					_sbHtml.Replace("{url_ext}", UrlExt);
					return;
				}

				_sbHtml.Append("<ul class=\"nr\">");

				for (int i = 0; i < rows.Length; i++)
				{
					sid = (string)rows[i]["sid"];
					//隐藏会员分类
					if (sid == "0001,0025,0034" && !Mem.CheckAuthority("4"))
					{
						continue;
					}
					title = (string)rows[i]["Title"];
					url = (string)rows[i]["URL"];

					exptendedUrl = rows[i]["ExpandURL"].ToString();
					directory = rows[i]["directory"].ToString();
					// Here the link text is the shortened title and the title attribute is the
					// full one, the reverse of the heading above.
					_sbHtml.AppendFormat("<li sid=\"{0}\"><a href='{1}' title=\"{2}\">{3}</a></li>", sid, SysCommon.GetColumnURL(directory, url, sid, exptendedUrl, IXTEZO.Web.API.ColumnType.News), title, SysCommon.GetSubstring(title, 16, ""));
				}
				_sbHtml.Append("</ul>");
				_sbHtml.Replace("{url_ext}", UrlExt);
			}
		}

		#endregion

		#region Page_Load
		protected void Page_Load(object sender, EventArgs e)
		{
			// Only BindObjects runs on load, so OHtml holds the two-level category list.
			BindObjects();
		}
		#endregion
	}
}
