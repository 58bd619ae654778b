/*
 * Provides a quick-edit page for one tbAgent record, selected by OID. On the first load it binds
 * the store columns and then loads the record into the form. On save, FillObject builds a tbAgent
 * from the form and attaches it to the existing row when editing. SaveObject stores it,
 * regenerates the mobile and PC static pages for an edited record, and reports back through
 * Callback. Every permission id is taken from the agents_edit.aspx page's settings.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using IXTEZO.Admin.Tools;
using IXTEZO.Entities;
using IXTEZO.Web.API;
using IXTEZO.Web.Mobile;
using IXTEZO.Web.Tools;
using IXTEZO.Web.UI;
using IXTEZO;
using BlueCrystal.Data;
using IXTEZO.Utls;

namespace IXTEZO.Web.Manager
{
	/// <summary>
	/// agentModification 的摘要说明。
	/// </summary>
    public class agentModification : AdminPageSet, System.Web.SessionState.IRequiresSessionState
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
		protected tbAgent OBJ;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// An OID of 0 passes this check, but SetupObject then returns early and leaves the
			// form empty.
			if (this.OID < 0)
			{
				this.RedirectErrorPage(String.Format("参数错误！。", this.OID));
			}
			if (!IsPostBack)
			{
				this.BindColumns();
				this.SetupObject();
			}
		}

		//绑定栏目到下拉列表
		protected virtual void BindColumns()
		{
			this.DT = AdminTools.GetColumsByCacheByOrderBySID(ColumnType.Store.ToString());
			ComUtls.BindDataToDropDownList(ddlColumns, this.DT.DefaultView, "ReName", "ID");
            // The first list item is relabelled as the root; the bound table must yield at least
            // one item or Items[0] throws.
            ddlColumns.Items[0].Text = "加盟根目录";
		}

		//设置相关变量和显示对象值
		protected virtual void SetupObject()
		{
			if (this.OID < 1)
			{
				return;
			}
			this.ReadObject();

            txtPageTitle.Text = OBJ.PageTitle;
            txtMetaDescription.Text = OBJ.MetaDescription;
            txtMetaKeyword.Text = OBJ.MetaKeyword;
            txtTag.Text = OBJ.Tag;

			// ColumnID is matched against the list values bound from the column IDs in
			// BindColumns, which is why columns are bound first.
			this.ddlColumns.SelectedValue = this.OBJ.ColumnID.ToString();
			this.txtTitle.Text = this.OBJ.Title;
			this.txtShortTitle.Text = this.OBJ.ShortTitle;

			if (!string.IsNullOrEmpty(OBJ.FirstPage))
			{
				// The file name is the last path segment of FirstPage without ".html"; for example
				// "/agent/abc.html" gives "abc". The hidden field keeps that original value
				// alongside the editable box.
				string title = OBJ.FirstPage.Substring(OBJ.FirstPage.LastIndexOf('/') + 1).Replace(".html", "");
				this.txtFileName.Text = title;
				this.hidFileName.Value = title;
			}
		}

		//从初始化的ID该对象
		protected virtual void ReadObject()
		{
			// The record is fetched by primary key OID; a missing record sends the user to the
			// error page.
			this.OBJ = DbSession.Default.Get<tbAgent>(this.OID);
			if (this.OBJ == null)
			{
				this.RedirectErrorPage(String.Format("对象({0})不存在。", this.OID));
			}
		}

		//保存
		protected virtual void btnSubmit_Click(object sender, EventArgs e)
		{
			// The trimmed title and SaveObject are handed to the base class's
			// ActionEditorButton_Click, which decides when SaveObject runs.
			this.ActionEditorButton_Click(sender, e, this.txtTitle.Text.Trim(), SaveObject);
		}

		//把各元素值填充到对象属性
		protected virtual void FillObject()
		{
			this.OBJ = new tbAgent();

			// Only a real edit (OID above 0 and not a copy) gets the existing ID and is attached,
			// so Save updates that row; otherwise a fresh record is saved.
			if (this.OID > 0 && this.OAction != "copy")
			{
				this.OBJ.ID = this.OID;
				this.OBJ.Attach();
			}

            // Full-width commas are replaced with ASCII commas so keyword and tag lists use one
            // separator.
            OBJ.PageTitle = txtPageTitle.Text.Trim().Replace("，", ",");
            OBJ.MetaDescription = txtMetaDescription.Text.Trim().Replace("，", ",");
            OBJ.MetaKeyword = txtMetaKeyword.Text.Trim().Replace("，", ",");
            OBJ.Tag = txtTag.Text.Trim().Replace("，", ",");

			// An unparsable column selection falls back to column 1.
			this.OBJ.ColumnID = ComUtls.ParseInt(this.ddlColumns.SelectedValue, 1);
			this.OBJ.Title = this.txtTitle.Text.Trim();
			this.OBJ.ShortTitle = this.txtShortTitle.Text.Trim();

		}

		public override bool IsIFrame
		{
			get
			{
				return true;
			}
		}

		//保存对象
		protected virtual void SaveObject()
		{
			FillObject();
			var result = DbSession.Default.Save(OBJ);

			if (result > 0)
			{
                // Static HTML is regenerated only for an edited record, under the file name typed
                // in txtFileName, in both the mobile and the PC versions.
                if (this.OID > 0 && OAction != "copy") {

                    IXTEZO.Web.Mobile.CreateHTML.CreateAgentHtml(this.OID, this.txtFileName.Text);
                    IXTEZO.Web.Tools.CreateHTML.CreateAgentHtml(this.OID, this.txtFileName.Text);
                }

				this.SaveObjectNotify(result, this.txtTitle.Text.Trim());
                // These text fields are blanked on the saved object before it is passed to
                // Callback, so the callback receives it without them.
                OBJ.Content = OBJ.ShortDesc = OBJ.MsgProductIDs = OBJ.Authord = OBJ.MetaKeyword = OBJ.PageTitle = OBJ.MetaDescription = string.Empty;
                Callback("修改成功！", OBJ, true);
            }
		}

		//删除权限
		protected override string DelPermissionId
		{
			get
			{
				return InItPermissionIDS("agents_edit.aspx", "delpermission");
			}
		}
		//插入权限
		protected override string InsertPermissionId
		{
			get
			{
				return InItPermissionIDS("agents_edit.aspx", "insertpermission");
			}
		}
		//项目名称
		protected override string ItemName
		{
			get
			{
				return "加盟快速修改";
			}
		}
		//显示权限
		protected override string PermissionId
		{
			get
			{
				return InItPermissionIDS("agents_edit.aspx", "permission");
			}
		}
		//表名
		protected override string TableName
		{
			get
			{
				return "tbAgent";
			}
		}
		//编辑权限
		protected override string UpdatePermissionId
		{
			get
			{
				return InItPermissionIDS("agents_edit.aspx", "updatepermission");
			}
		}
		public override bool? IsEdit
		{
			get
			{
				return true;
			}
		}
	}
}
