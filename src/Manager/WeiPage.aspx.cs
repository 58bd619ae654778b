/*
 * Lists micro web pages in the admin area, limited to rows whose qrcode column holds 'mc', and
 * removes selected pages together with their static files. The first request binds the list
 * through BindBatch. On postbacks, binding is left to the click handlers, and each one rebinds
 * after its change. The bulk delete reads the posted chkItem IDs and removes each page's file and
 * then its row. It then writes an alert script and rebinds.
 */
using System;
using System.Web.UI.HtmlControls;
using System.Web.UI;
using System.Web.UI.WebControls;

using System.Text;
using BlueCrystal.Data;
using IXTEZO.Entities;
using IXTEZO.Utls;
using IXTEZO.Web.UI;
using IXTEZO.Web.API;

namespace IXTEZO.Web.Manager
{
	/// <summary>
	///微网页列表
	/// </summary>
	public partial class WeiPage : AdminPageSet
	{
	
		#region -parameter-
		
		/// <summary>
		/// The column list is handed to BindRepeatAndPager on every bind and is built once per page
		/// instance from the entity's field descriptors.
		/// </summary>
		protected string ShowedFields = ComUtls.GetFields(false,tbWeiPage._.ID,tbWeiPage._.Title,tbWeiPage._.URL,tbWeiPage._.ShortDesc,tbWeiPage._.AddFooter,tbWeiPage._.AddHead,tbWeiPage._.Content,tbWeiPage._.Hits,tbWeiPage._.PageTitle,tbWeiPage._.MetaDescription,tbWeiPage._.MetaKeyword,tbWeiPage._.QrCode,tbWeiPage._.Enable,tbWeiPage._.InputTime, tbWeiPage._.OrderID);
		
		#endregion
		
		#region -override-
		/// <summary>
		/// All four permission ids return the same fixed value, so viewing, deleting, updating and
		/// inserting are gated alike.
		/// </summary>
		protected override string PermissionId { get { return "ixtezo"; } }

		protected override string DelPermissionId { get { return "ixtezo"; } }

		protected override string UpdatePermissionId { get { return "ixtezo"; } }

		protected override string InsertPermissionId { get { return "ixtezo"; } }

		protected override string ItemName { get{ return "微网页";  }}
		/// <summary>
		/// 隐藏域，记录操作表名
		/// </summary>
		protected override string TableName { get{ return "tbWeiPage";}}
		
		#endregion
		
		#region -PageEvent-
		/// <summary>
		/// The breadcrumb entries are added in PreLoad so they exist before Page_Load runs. The
		/// second entry links back to this list with type=mc.
		/// </summary>
		protected void Page_PreLoad(object sender, EventArgs e)
		{
			this.cur.Add("手机管理","###");
			this.cur.Add("微网页" ,"WeiPage.aspx?type=mc");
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
				// This narrows the shared SqlWhere to rows whose qrcode column holds 'mc',
				// matching the type=mc breadcrumb link.
				SqlWhere +=" and qrcode='mc'";
				BindRepeatAndPager("tbWeiPage", ShowedFields, SqlWhere, SqlOrder);
		}
		
		protected virtual void LinkButton_Click(object sender,EventArgs e)
		{
			ActionLinkButton_Click(sender, e,BindBatch);
		}
		
		/// <summary>
		/// 批量删除
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected virtual void LinkButton_Click2(object sender,EventArgs e)
		{
			// Checkbox values arrive comma-joined, so "3,7,12" yields three IDs. A missing field
			// becomes an empty string and therefore an empty loop.
			string[] value = (Request.Form["chkItem"] ?? "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
			string UrlPath="";
			for (int i = 0; i < value.Length; i++)
			{
				//删除静态文件
				try
				{
					// File removal sits in an empty catch, so a missing or undeletable file does
					// not stop the row delete below.
					tbWeiPage model=DbSession.Default.Get<tbWeiPage>(tbWeiPage._.ID==value[i]);
					if(model!=null)
					{
						 UrlPath=IOUtls.GetMapPath(model.URL);
						 IOUtls.DeleteFile(UrlPath);
					}

				}
				catch
				{
				}

				// The row is deleted whether or not the file was removed. A non-numeric ID throws
				// here in Convert.ToInt32.
				DbSession.Default.Delete<tbWeiPage>(tbWeiPage._.ID == Convert.ToInt32(value[i].ToString()));
			}
			Response.Write("<script language=javascript>alert('彻底删除成功！');listView();</script>");
			
			BindBatch();
        }
		
		/// <summary>
		/// 获取当前域名
		/// </summary>
		/// <param name="url"></param>
		/// <returns></returns>
		protected string GetUrl(string url)
		{
			StringBuilder newUrl = new StringBuilder("http://");
			newUrl.Append(Request.ServerVariables["SERVER_NAME"]);
			if (Request.ServerVariables["SERVER_PORT"] != null)
			{
				newUrl.Append(":" + Request.ServerVariables["SERVER_PORT"]);
			}
			if (!string.IsNullOrEmpty(url))
			{
				newUrl.Append(url);
			}
			return newUrl.ToString();
		}
		#endregion
}
}
