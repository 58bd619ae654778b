/*
 * Admin edit page for one site-map category (tbSiteMapColumn). First load fills the ranking list
 * and the parent-category list, then loads the record named by OID into the form. Saving rebuilds
 * OBJ from the controls, stores it through DbSession.Default, then regenerates the site-map HTML
 * and XML files. After the submit handler returns, the cached OCache.SiteMapColumn is cleared.
 */
using IXTEZO;
using IXTEZO.Entities;
using IXTEZO.Web.UI;
using IXTEZO.Web.Tools;
using System; 
using System.Web; 
using System.Web.UI; 
using BlueCrystal.Data;

namespace IXTEZO.Web.Manager
{
	public class sitemap_column_edit : AdminPageSet, System.Web.SessionState.IRequiresSessionState
	{
		protected System.Web.UI.HtmlControls.HtmlHead Head1;
		protected ManagerUserControl.CurrentPosition currentPosition;
		protected System.Web.UI.WebControls.TextBox txtTitle;
		protected System.Web.UI.WebControls.DropDownList ddlTree;
		protected System.Web.UI.WebControls.TextBox txtURL;
		protected System.Web.UI.WebControls.TextBox txtShortDesc;
		protected System.Web.UI.WebControls.DropDownList ddlRanking;
		protected System.Web.UI.WebControls.TextBox txtInputTime;
		protected System.Web.UI.WebControls.CheckBox chkEnable;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.HtmlControls.HtmlGenericControl btnDel;
		protected System.Web.UI.HtmlControls.HtmlForm form2;

		protected tbSiteMapColumn OBJ;

		protected System.Web.Profile.DefaultProfile Profile
		{
			get{ return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
		}
		protected new ASP.global_asax ApplicationInstance
		{
			get{ return (ASP.global_asax)this.Context.ApplicationInstance; }
		}

		// 说明该页面对应的项目中文名称。
		protected override string ItemName
		{
			get
			{
				return "网站地图分类";
			}
		}
		// 说明该页面对应的项目的数据表（或视图）名称。
		protected override string TableName
		{
			get
			{
				return "tbSiteMapColumn";
			}
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
			{
				if (OID < 1) // 添加
				{
					btnDel.Visible = false; // 添加时，一定不显示删除按钮；
					InputTime = DateTime.Now;
				}
				FillRanking();
				// BindTree must come before SetupObject, because SetupObject selects the stored
				// parent in ddlTree by value.
				BindTree();
				SetupObject();
			}
		}

		protected virtual void SetupObject()
		{
			if (OID < 1) return;
			ReadObject();

			// A ParentID of 0 marks the root category. The root cannot be edited here, so the page
			// goes to the error page before any field is filled.
			if (OBJ.ParentID == 0)
			{
				RedirectErrorPage("禁止对根操作！");
				return;
			}

			Enable = OBJ.Enable;
			Ranking = OBJ.OrderID;
			InputTime = OBJ.InputTime;
			txtURL.Text = OBJ.URL; 
			txtShortDesc.Text = OBJ.ShortDesc; 
			txtTitle.Text = OBJ.Title; 
			ddlTree.SetSelectedItemByValue(OBJ.ParentID.ToString());
		}

		/// <summary>
		/// A new category or a copy gets no ID and no Attach; only a real edit is bound to the
		/// stored ID. A parent selection that does not parse becomes 0, the same ParentID that
		/// marks the root.
		/// </summary>
		protected virtual void FillObject()
		{
			OBJ = new tbSiteMapColumn();
			if (OID > 0 && OAction != "copy")
			{
				OBJ.ID = OID;
				OBJ.Attach();//会自动判断是否已经存在，如果存在则不会执行Attach();
			}
			OBJ.OrderID = Ranking;
			OBJ.Enable = Enable;
			OBJ.InputTime = InputTime;
			OBJ.URL = txtURL.Text.Trim(); 
			OBJ.ParentID = ComUtls.ParseInt(ddlTree.SelectedValue, 0); 
			OBJ.ShortDesc = txtShortDesc.Text.Trim(); 
			OBJ.Title = txtTitle.Text.Trim();
		}

		protected virtual void ReadObject()
		{
			// Loads the category by OID. A missing record redirects to the error page with the id
			// in the message.
			OBJ = DbSession.Default.Get<tbSiteMapColumn>(OID);
			if ( OBJ == null )
			{
				RedirectErrorPage(string.Format("对象({0})不存在。", OID));
				return;
			}
		}

		#region 绑定分类树基类
		/// <summary>
		/// Returns the enabled VW_SiteMapColumn rows ordered by sid, then ID, queried anew on every
		/// read. BindTree shows ReName and uses ID as the value, so the chosen row's ID becomes the
		/// new ParentID.
		/// </summary>
		public static System.Data.DataTable SiteMapColumnTree
		{
			get
			{
				System.Data.DataTable dt = DbSession.Default.From<VW_SiteMapColumn>()
					.Select(Field.All)
					.Where(VW_SiteMapColumn._.Enable == true)
					.OrderBy(
						VW_SiteMapColumn._.sid.Asc
						& VW_SiteMapColumn._.ID.Asc
					).ToDataTable();
				return dt;
			}
			set
			{
				if ( value == null )
				{
				}
			}
		}
		#endregion
		private void BindTree()
		{
			//计算需要显示的数据；
			DT = SiteMapColumnTree;
			ComUtls.BindDataToDropDownList(ddlTree, DT.DefaultView, "ReName", "ID");
		}

		protected virtual void btnSubmit_Click(object sender, System.EventArgs e)
		{
            this.ActionEditorButton_Click(sender, e, txtTitle.Text.Trim(), this.SaveObject);
			// The cached site-map category data is set to null unconditionally once the click
			// handler returns.
			IXTEZO.OCache.SiteMapColumn = null; 
		}
		protected virtual void SaveObject()
		{
			FillObject();
			int r = DbSession.Default.Save(OBJ);
			SaveObjectNotify(r, txtTitle.Text.Trim());

			// The record is already saved when the files are regenerated. A failure here leaves
			// the database changed but the HTML and XML files out of date; the error is logged and
			// the user is redirected.
			try
			{
				//更新栏目树菜单
				CreateHTML.CreateSiteMapHtml();
                CreateHTML.CreateSiteMapXML();  //创建xml格式
			}
			catch (Exception ex)
			{
				Log.Error( ex );
				RedirectErrorPage("页面修改失败，请检查是否有权限进行文件的修改。");
			}
		}
	}
}
