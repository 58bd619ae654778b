/*
 * A quick-edit page changes a news item's title, short title, column, page title, meta keywords,
 * description, tag and static file name. On the first request it fills the column list from the
 * cached news columns. It then loads the tbNews row for OID into the controls, taking the file
 * name from the last segment of FirstPage. A save goes btnSubmit_Click → ActionEditorButton_Click
 * → SaveObject → FillObject. An edit of an existing item then regenerates both the mobile and web
 * HTML under the typed file name. Every permission id is borrowed from news_edit.aspx.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BlueCrystal.Data;
using IXTEZO;
using IXTEZO.Admin.Tools;
using IXTEZO.Entities;
using IXTEZO.OConfig;
using IXTEZO.OConfig2;
using IXTEZO.Utls;
using IXTEZO.Web.API;
using IXTEZO.Web.Mobile;
using IXTEZO.Web.UI;
using NVelocity.App;
using NVelocity.Runtime;
using System.Net.Sockets;
using System.Web.SessionState;
using NVTools;

namespace IXTEZO.Web.Manager
{
	///<summary>
	///newsModification。
	///</summary>
	public class newsModification : AdminPageSet
	{
		protected TextBox txtTitle;
		protected TextBox txtShortTitle;
		protected TextBox txtFileName;
		protected HiddenField hidFileName;
		protected DropDownList ddlColumns;
		protected TextBox txtPageTitle;
		protected TextBox txtMetaKeyword;
		protected TextBox txtMetaDescription;
		protected TextBox txtTag;
		protected Button btnSave;
		protected HtmlForm form1;

		/// <summary>
		/// Set by ReadObject when the page loads, and replaced by a fresh object in FillObject when
		/// saving.
		/// </summary>
		protected tbNews OBJ;



		#region properties
	
		protected override string DelPermissionId
		{
			get { return InItPermissionIDS("news_edit.aspx", "delpermission"); }
		}
	
		protected override string InsertPermissionId
		{
			get { return InItPermissionIDS("news_edit.aspx", "insertpermission"); }
		}

		protected override string ItemName
		{
			get { return "资讯快速修改"; }
		}

		protected override string PermissionId
		{
			get { return InItPermissionIDS("news_edit.aspx", "permission"); }
		}

		protected override string TableName
		{
			get { return "tbNews"; }
		}

		protected override string UpdatePermissionId
		{
			get { return InItPermissionIDS("news_edit.aspx", "updatepermission"); }
		}

		#endregion

		#region Init

		protected void Page_Load(object sender, EventArgs e)
		{
			// Only negative OIDs are rejected here. OID 0 passes, and SetupObject then returns
			// without loading anything.
			if (OID < 0)
			{
				RedirectErrorPage(string.Format("参数错误！。", OID));
			}

			if (!IsPostBack)
			{
				BindColumns();
				SetupObject();
			}
		}

		/// <summary>
		/// 绑栏目
		/// </summary>
		protected virtual void BindColumns()
		{
			DT = AdminTools.GetColumsByCacheByOrderBySID(ColumnType.资讯.ToString());
			ComUtls.BindDataToDropDownList(ddlColumns, DT.DefaultView, "ReName", "ID");
			// Items[0] is renamed as the news root entry, so this relies on the bound list holding
			// at least one item.
			ddlColumns.Items[0].Text = "资讯根目录";
		}

		/// <summary>
		/// 设置控件数据
		/// </summary>
		protected virtual void SetupObject()
		{
			if (OID < 1) { return; }
			ReadObject();
			txtPageTitle.Text = OBJ.PageTitle;
			txtMetaDescription.Text = OBJ.MetaDescription;
			txtMetaKeyword.Text = OBJ.MetaKeyword;
			txtTag.Text = OBJ.Tag;
			ddlColumns.SelectedValue = OBJ.ColumnID.ToString();
			txtTitle.Text = OBJ.Title;
			txtShortTitle.Text = OBJ.ShortTitle;
			if (!string.IsNullOrEmpty(OBJ.FirstPage))
			{
				// Takes the text after the last '/' and removes ".html"; for example,
				// "/news/abc.html" gives "abc". hidFileName holds the loaded name next to the
				// editable box.
				string fileName = OBJ.FirstPage.Substring(OBJ.FirstPage.LastIndexOf('/') + 1).Replace(".html", "");
				txtFileName.Text = fileName;
				hidFileName.Value = fileName;
			}
		}

		protected virtual void ReadObject()
		{
			// A missing row comes back as null and is sent to the error page with the OID.
			OBJ = DbSession.Default.Get<tbNews>(OID);
			if (OBJ == null)
			{
				RedirectErrorPage(string.Format("对象({0})不存在。", OID));
			}
		}
        #endregion

		#region 保存
		protected virtual void btnSubmit_Click(object sender, EventArgs e)
		{
			ActionEditorButton_Click(sender, e, txtTitle.Text.Trim(), SaveObject);
		}





		/// <summary>
		/// 给对象赋值.因为其中有ReadOnly字段,所以必须赋值给
		/// </summary>
		protected virtual void FillObject()
		{
			OBJ = new tbNews();
			// An existing item that is not being copied gets its ID set and is attached. For OID 0
			// or the "copy" action, the object is left without an ID.
			if (OID > 0 && OAction != "copy")
			{
				OBJ.ID = OID;
				OBJ.Attach();
			}
			// Full-width commas are changed to ASCII commas in the SEO and tag fields, so "a，b"
			// becomes "a,b". The titles are only trimmed.
			OBJ.PageTitle = txtPageTitle.Text.Trim().Replace("，", ",");
			OBJ.MetaDescription = txtMetaDescription.Text.Trim().Replace("，", ",");
			OBJ.MetaKeyword = txtMetaKeyword.Text.Trim().Replace("，", ",");
			OBJ.Tag = txtTag.Text.Trim().Replace("，", ",");
			// A non-numeric selected value falls back to column 1.
			OBJ.ColumnID = ComUtls.ParseInt(ddlColumns.SelectedValue, 1);
			OBJ.Title = txtTitle.Text.Trim();
			OBJ.ShortTitle = txtShortTitle.Text.Trim();
		}

		public override bool IsIFrame { get { return true; } }
		/// <summary>
		/// 保存数据真正入口.
		/// </summary>
		protected virtual void SaveObject()
		{
			FillObject();
			int new_rowid = DbSession.Default.Save(OBJ);

			// If Save returns zero or less, nothing else happens: no HTML regeneration, no notify
			// and no callback.
			if (new_rowid > 0)
			{
				// Regeneration uses OID and the typed file name, not new_rowid. A copy or a new
				// item skips it.
				if (OID > 0 && OAction != "copy")
				{
					IXTEZO.Web.Mobile.CreateHTML.CreateNewsHtml(OID, txtFileName.Text);//生成手机版
					IXTEZO.Web.Tools.CreateHTML.CreateNewsHtml(OID, txtFileName.Text);//生成WEB版
				}
				SaveObjectNotify(new_rowid, txtTitle.Text.Trim());
				// These fields are blanked on OBJ after notification, so the object given to
				// Callback carries empty values for them.
				OBJ.Content = OBJ.ShortDesc = OBJ.MsgProductIDs = OBJ.Authord = OBJ.MetaKeyword = OBJ.PageTitle = OBJ.MetaDescription = string.Empty;
				Callback("修改成功！", OBJ, true);
			}
		}

		#endregion

        public override bool? IsEdit
        {
            get
            {
                return true;
            }
        }
	}
}
