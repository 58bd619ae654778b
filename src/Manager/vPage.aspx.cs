/*
 * Lists promotion pages from tbWeiPage whose qrcode is 'pc' in a repeater with a pager. It also
 * offers two delete actions. One goes through the base class's action handler. The other removes
 * the page's file on disk along with the database row for each checked item. GetUrl builds an
 * absolute address from the current request's server name and port for display in the list.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using IXTEZO.Entities;
using IXTEZO.Utls;
using IXTEZO.OConfig;
using IXTEZO.Web.API;
using IXTEZO.Web.UI;
using IXTEZO;
using BlueCrystal.Data;
using _ = IXTEZO.Entities.tbWeiPage._;

namespace IXTEZO.Web.Manager
{
	/// <summary>
	/// vPage 的摘要说明。
	/// </summary>
	public class vPage : AdminPageSet, System.Web.SessionState.IRequiresSessionState
	{
		protected HtmlHead Head1;
		protected ManagerUserControl.SpanCurrentPosition cur;
		protected Repeater rptMain;
		protected HtmlTableRow noItemYet;
		protected LinkButton LinkButton1;
		protected Oran.WebControl.IndexNavigator pagerMain;
		protected HtmlForm Form2;

		protected void Page_PreLoad(object sender, EventArgs e)
		{
			// Adds this page to the breadcrumb before Page_Load runs.
			cur.Add("推广页", "vPage.aspx");
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
			if (IsPostBack)
			{
				return;
			}
			this.BindBatch();
		}

        /// <summary>
        /// The column list selected from tbWeiPage for binding the repeater.
        /// </summary>
        protected String ShowedFields = ComUtls.GetFields(false, _.ID, _.Title, _.URL, _.ShortDesc, _.AddFooter, _.AddHead, _.Content,
				_.Hits, _.PageTitle, _.MetaDescription, _.MetaKeyword, _.QrCode, _.Enable,
				_.InputTime, _.OrderID);

		//绑定并换页
		protected virtual void BindBatch()
		{
            // Narrows the base filter to rows whose qrcode is 'pc' before the repeater and pager
            // are bound.
            base.SqlWhere += " and qrcode='pc'";
            this.BindRepeatAndPager("tbWeiPage", ShowedFields, base.SqlWhere, base.SqlOrder);
		}
		//删除
		protected virtual void LinkButton_Click(object sender, System.EventArgs e)
		{
			// Passes BindBatch to the base handler so the list is rebound after its action.
			this.ActionLinkButton_Click(sender, e, BindBatch);
		}

		//删除
		protected virtual void LinkButton_Click2(object sender, System.EventArgs e)
		{
			// Nothing is deleted if no items are checked, because the form field is then missing.
			if (Request.Form["chkItem"] == null)
			{
				return;
			}
			// Checked boxes that share the name chkItem arrive as one comma-separated string of
			// IDs, for example "3,7" for two rows.
			var arr = Request.Form["chkItem"].ToString().Split(',');
			var fileUrl = "";
			for (int i = 0; i < arr.Length; i++)
			{
                // Any error while loading the row or deleting its file is swallowed, so the
                // database row below is still deleted.
                try {
                    var OBJ = DbSession.Default.Get<tbWeiPage>(_.ID == arr[i]);
                    if (OBJ != null) {
                        fileUrl = IOUtls.GetMapPath(OBJ.URL);
                        IOUtls.DeleteFile(fileUrl);
                    }
                }
                catch { }

                // An ID that is not an integer makes Convert.ToInt32 throw here.
                DbSession.Default.Delete<tbWeiPage>(_.ID == Convert.ToInt32(arr[i].ToString()));
            }
			// Writes a script that shows the confirmation and calls listView in the browser, then
			// rebinds the list.
			Response.Write("<script language=javascript>alert('彻底删除成功！');listView();</script>");
			BindBatch();
        }

		protected string GetUrl(string url)
		{
            
			StringBuilder urlStr = new StringBuilder("http://");
			urlStr.Append(this.Request.ServerVariables["SERVER_NAME"]);
			if (this.Request.ServerVariables["SERVER_PORT"] != null)
			{
				urlStr.Append(":" + this.Request.ServerVariables["SERVER_PORT"]);
			}
            if (!string.IsNullOrEmpty(url)) {
                urlStr.Append(url);
            }
			return urlStr.ToString();
		}
		//------------删除权限--------
		protected override string DelPermissionId
		{
			get
			{
				return "ixtezo";
			}
		}
		//------------修改权限--------
		protected override string UpdatePermissionId
		{
			get
			{
				return "ixtezo";
			}
		}

		//--------------插入权限------
		protected override string InsertPermissionId
		{
			get
			{
				return "ixtezo";
			}
		}
		//------------模块名称--------
		protected override string ItemName
		{
			get
			{
				return "推广页";
			}
		}


		//--------------显示权限------
		protected override string PermissionId
		{
			get
			{
				return "ixtezo";
			}
		}

		//--------------表名----------
		protected override string TableName
		{
			get
			{
				return "tbWeiPage";
			}
		}






	}
}
