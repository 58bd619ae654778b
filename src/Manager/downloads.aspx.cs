/*
 * Lists downloads from the VW_Download view and deletes the selected items along with their image
 * and first-page files. The first request binds the list through the shared pager. On postbacks,
 * binding is left to the click handlers, each of which rebinds afterwards. The bulk delete looks
 * each posted ID up in tbDownload itself, so file paths come from the table row rather than the
 * view.
 */
using System;
using System.Web.UI.HtmlControls;
using System.Web.UI;
using System.Web.UI.WebControls;

using System.Data;
using BlueCrystal.Data;
using IXTEZO.Entities;
using IXTEZO.Utls;
using IXTEZO.Web.UI;
using IXTEZO.Web.API;

namespace IXTEZO.Web.Manager
{
	/// <summary>
	///下载管理列表
	/// </summary>
	public partial class downloads : AdminPageSet
	{
	
		#region -parameter-
		
		/// <summary>
		/// The shown fields include page, image and download paths so the list markup can link to
		/// them.
		/// </summary>
		protected string ShowedFields = ComUtls.GetFields(VW_Download._.Title, VW_Download._.Hits, VW_Download._.isBest, VW_Download._.UserPrice, VW_Download._.Price, VW_Download._.ColumnName, VW_Download._.DownloadURL, VW_Download._.isCommend, VW_Download._.isTop, VW_Download._.PageURL, VW_Download._.AgencyPrice, VW_Download._.MPageURL, VW_Download._.Delay, VW_Download._.ColumnID, VW_Download._.PhotoPath);
		
		#endregion
		
		#region -override-
		protected override string ItemName { get{ return "下载中心";  }}
		/// <summary>
		/// 隐藏域，记录操作表名
		/// </summary>
		protected override string TableName { get{ return "tbDownload";}}
		
		#endregion
		
		#region -PageEvent-
		protected void Page_PreLoad(object sender, EventArgs e)
		{
		}
		protected void Page_Load(object sender,EventArgs e)
		{
			if(IsPostBack)
			{
				return;
			}
			BindBatch();
		}
		#endregion
		
		#region -Method-
		protected virtual void BindBatch()
        {
            BindRepeatAndPager("VW_Download", ShowedFields, SqlWhere, SqlOrder);
		}

		protected virtual void LinkButton_Click(object sender,EventArgs e)
		{
			ActionLinkButton_Click(sender, e, BindBatch);
		}

		protected virtual void GetColumnID() {
		}
		/// <summary>
		/// 批量删除
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected virtual void LinkButton_Click2(object sender,EventArgs e)
		{
			// With nothing selected, the handler returns without writing a script or rebinding.
			if (string.IsNullOrEmpty(Request.Form["chkItem"]))
			{
				return;
			}
			// IDs come comma-joined, so "4,9" deletes items 4 and 9 in that order.
			string[] value = Request.Form["chkItem"].ToString().Split(',');
			for (int i = 0; i < value.Length; i++)
			{
				// Only the ID and the two file paths are read. An ID with no matching row gives an
				// empty table and is skipped.
				DataTable dt = DbSession.Default.From<tbDownload>().Select(tbDownload._.ID, tbDownload._.PhotoPath, tbDownload._.FirstPage).Where(tbDownload._.ID == Convert.ToInt32(value[i].ToString())).ToDataTable();
				if (dt.Rows.Count > 0)
				{
					// The photo file is deleted only if it exists on disk at the mapped path.
					System.IO.FileInfo fi = new System.IO.FileInfo(System.Web.HttpContext.Current.Server.MapPath(dt.Rows[0]["PhotoPath"].ToString()));
					if (fi.Exists)
					{
						System.IO.File.Delete(System.Web.HttpContext.Current.Server.MapPath(dt.Rows[0]["PhotoPath"].ToString()));
					}
					// The row is removed after the photo and before the first-page file. That file
					// is deleted only when its path is non-empty.
					DbSession.Default.Delete<tbDownload>(tbDownload._.ID == Convert.ToInt32(dt.Rows[0]["id"].ToString()));
					if (dt.Rows[0]["FirstPage"].ToString() != "")
					{
						System.IO.File.Delete(System.Web.HttpContext.Current.Server.MapPath(dt.Rows[0]["FirstPage"].ToString()));
					}
				}
			}
			// The confirmation script is written once, after every selected ID has been processed,
			// and the list is then rebound.
			Response.Write("<script language=javascript>alert('彻底删除成功！');listView();</script>");

			BindBatch();
		}
		#endregion
}
}
