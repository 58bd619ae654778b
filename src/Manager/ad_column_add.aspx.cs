/*
 * Code-behind of the admin form that adds, edits or copies an ad category stored as tbAdColumn. On
 * the first load it prepares the controls and, when an OID is given, fills them from the stored
 * record. Submit goes through the base ActionEditorButton_Click, which is handed SaveObject to
 * build the entity from the controls and save it. The parent dropdown lists enabled categories in
 * tree order, and the category cache is cleared after each submit.
 */
using System;
using IXTEZO.Web.UI;
using IXTEZO.Entities;
using System.Data;
using System.Web.SessionState;
using System.Web.UI.WebControls;
using BlueCrystal.Data;
using IXTEZO;

namespace IXTEZO.Web.Manager
{
	
	/// <summary>
	/// ad_column_edit 的摘要说明。
	/// </summary>
	public class ad_column_edit :AdminPageSet,IRequiresSessionState
	{
        /// <summary>
        /// Record being edited; ReadObject sets it when loading and FillObject when saving.
        /// </summary>
        protected tbAdColumn OBJ;

        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected ManagerUserControl.CurrentPosition currentPosition;
        protected System.Web.UI.WebControls.TextBox txtTitle;
        protected System.Web.UI.WebControls.DropDownList ddlTree;
        protected System.Web.UI.WebControls.TextBox txtShortDesc;
        protected System.Web.UI.WebControls.DropDownList ddlRanking;
        protected System.Web.UI.WebControls.CheckBox chkEnable;
        protected System.Web.UI.WebControls.TextBox txtInputTime;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Button Button2;
        protected System.Web.UI.HtmlControls.HtmlGenericControl btnDel;
        protected System.Web.UI.HtmlControls.HtmlForm form2;
		#region 页面事件

        protected override string PermissionId
        {
            get
            {
                // All four permission ids come from InItPermissionIDS with the same two page names
                // and a different key.
                return this.InItPermissionIDS("ads.aspx", "ggs.aspx", "permission");
            }
        }


        protected override string DelPermissionId
        {
            get
            {
                return this.InItPermissionIDS("ads.aspx", "ggs.aspx", "delpermission");
            }
        }


        protected override string UpdatePermissionId
        {
            get
            {
                return this.InItPermissionIDS("ads.aspx", "ggs.aspx", "updatepermission");
            }
        }


        protected override string InsertPermissionId
        {
            get
            {
                return this.InItPermissionIDS("ads.aspx", "ggs.aspx", "insertpermission");
            }
        }

        protected override string TableName
        {
            get
            {
                return "tbAdColumn";
            }
        }

        protected override string ItemName
        {
            get
            {
                return "广告分类";
            }
        }


		protected void Page_Load(object sender, EventArgs e)
		{
			if(!IsPostBack)
			{
				//如果是添加记录则需要给按钮设置Visible、设置发布时间
				if(this.OID<1)
				{
					this.btnDel.Visible = false;
					InputTime=DateTime.Now;
				}
				//填充排序下来菜单.
				this.FillRanking();
				//绑定树.
				this.BindTree();
				//安装对象-如果是编辑则必须设置这些属性.
				this.SetupObject();
			}
			
			// Runs on every request, postbacks included, after the first-load setup.
			InvokeMethod("Page_Load_After",new object[]{sender,e});
		}


        #endregion

		#region data操作
		/// <summary>
		/// 初始化对象.
		/// </summary>
		protected virtual void SetupObject()
		{
			// A new record has nothing to load.
			if(this.OID<1)return;
			this.ReadObject();
			//防止对根操作
			if(OBJ.ParentID==0)
			{
				this.RedirectErrorPage("禁止对根操作！");
				return;
			}
			//如果是复制则特殊处理
			if(this.OAction=="copy")
			{
				OBJ.InputTime=DateTime.Now;
				
			}
            this.Enable = OBJ.Enable;
            this.Ranking = OBJ.OrderID;
            this.InputTime = OBJ.InputTime;
            this.txtShortDesc.Text = OBJ.ShortDesc;
            this.txtTitle.Text = OBJ.Title;
            ComUtls.SetSelectedItemByValue(this.ddlTree, OBJ.ParentID.ToString());
			
		}

		/// <summary>
		/// 安装对象.
		/// </summary>
		protected virtual void FillObject()
		{
			OBJ=new tbAdColumn();
			// Only a real edit gives the entity the existing ID and calls Attach; a new record or
			// a copy is saved without an ID.
			if(this.OID>0 && this.OAction!="copy")
			{
				OBJ.ID=this.OID;
				OBJ.Attach();
			}
			OBJ.OrderID = this.Ranking;
            OBJ.Enable = this.Enable;
            OBJ.InputTime = this.InputTime;
            // 0 is the fallback parent when the selected value does not parse.
            OBJ.ParentID = ComUtls.ParseInt(this.ddlTree.SelectedValue, 0);
            OBJ.ShortDesc = this.txtShortDesc.Text.Trim();
            OBJ.Title = this.txtTitle.Text.Trim();
		}

		/// <summary>
		/// 读取表对象.
		/// </summary>
		protected virtual void ReadObject()
		{
			OBJ=DbSession.Default.Get<IXTEZO.Entities.tbAdColumn>(OID);
			if(OBJ==null)
			{
				RedirectErrorPage(string.Format("对象({0})不存在。",OID));
				return;
			}
		}
        /// <summary>
        /// Reads the enabled categories from VW_AdColumn, ordered by sid and then ID, on every get;
        /// the setter stores nothing.
        /// </summary>
        public static System.Data.DataTable AdColumnTreea
        {
            get
            {
                //实例化字段集合
                var fields = new Field[1] { Field.All };
                //实例化条件
                var where = VW_AdColumn._.Enable == true;
               
                var order = VW_AdColumn._.sid.Asc && VW_AdColumn._.ID.Asc;
                //调用扩展方法执行sql条件拼接(sql注入处理)返回对应的datatable
                var dt = DbSession.Default.From<VW_AdColumn>().Select(fields).Where(where).OrderBy(order).ToDataTable();
                return dt;
            }
            set
            {
                if (value == null) { }
            }
        }
		private void BindTree()
		{
            DT = AdColumnTreea;
            // ReName is shown as the item text and ID is the item value.
            ComUtls.BindDataToDropDownList(this.ddlTree,DT.DefaultView,"ReName","ID");
        }
		#endregion

		#region 事件.

		/// <summary>
		/// 提交按钮.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected virtual void btnSubmit_Click(object sender, EventArgs e)
		{
			// SaveObject is the delegate the base handler runs; the category tree cache is cleared
			// after the handler returns.
			ActionEditorButton_Click(sender,e,this.txtTitle.Text.Trim(),new DeliBindBatch(SaveObject));
			//清理类别缓存.
			OCache.AdColumnTree = null;
		}
		#endregion

        protected virtual void SaveObject()
        {
            FillObject();
            // Save's return value is passed to SaveObjectNotify together with the title.
            int ret = DbSession.Default.Save(OBJ);
            this.SaveObjectNotify(ret, this.txtTitle.Text.Trim());
        }

        protected System.Web.Profile.DefaultProfile Profile
        {
            get { return ((System.Web.Profile.DefaultProfile)(this.Context.Profile)); }
        }
        protected ASP.global_asax ApplicationInstance
        {
            get { return ((ASP.global_asax)(this.Context.ApplicationInstance)); }
        }
	}
}
