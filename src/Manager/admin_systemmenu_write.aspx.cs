/*
 * Edits one system menu entry, picked by OID, or copies it when OAction is "copy". On the first
 * request, Page_Load sets a default InputTime for new items and fills the ranking. It then binds
 * the parent menu and product model lists, and finally SetupObject loads an existing record into
 * the controls. Submitting goes through the base ActionEditorButton_Click, which calls SaveObject;
 * SaveObject rebuilds the entity from the form with FillObject and saves it. After submit, admin
 * permissions are refreshed and the cached menu tree is cleared so later requests rebuild it.
 */
using System;
using BlueCrystal.Data;
using IXTEZO.Admin.Tools;
using IXTEZO.BLL;
using IXTEZO.Entities;
using IXTEZO.OConfig;
using IXTEZO.Utls;
using IXTEZO.Utls.UserControls;
using IXTEZO.Web.API;
using Oran.WebControl;
using System.Data;
using IXTEZO.Web.UI;
using System.Web.SessionState;
using System.Web;
using System.Web.Caching;
using System.Security.Cryptography;
using ManagerUserControl;
using System.Data.OleDb;

namespace IXTEZO.Web.Manager
{
    /// <summary>
    /// admin_systemmenu_write 的摘要说明
    /// </summary>
    public partial class admin_systemmenu_write : IXTEZO.Web.UI.AdminPageSet, IRequiresSessionState
    {
        protected tbSystemMenu OBJ;
        #region "页面级变量"
        private const string DEFAULT_IMG = "/UploadFiles/System/default.gif";
        #endregion
        #region "属性"
        protected override string PermissionId
        {
            // Permission ids are looked up with the list page name admin_systemmenu.aspx and a key
            // for each action.
            get { return InItPermissionIDS(@"admin_systemmenu.aspx", "permission"); }
        }
        protected override string InsertPermissionId
        {
            get { return InItPermissionIDS(@"admin_systemmenu.aspx", "insertpermission"); }
        }
        protected override string DelPermissionId
        {
            get { return InItPermissionIDS(@"admin_systemmenu.aspx", "delpermission"); }
        }
        protected override string UpdatePermissionId
        {
            get { return InItPermissionIDS(@"admin_systemmenu.aspx", "updatepermission"); }
        }

        protected override string ItemName
        {
            get { return "系统菜单"; }
        }
        protected override string TableName
        {
            get { return tbSystemMenu._.TableName; }
        }
        #endregion
        #region "方法"
        protected virtual void ReadObject()
        {
            // An unknown OID sends the user to the error page with the id in the message.
            OBJ = DbSession.Default.Get<tbSystemMenu>(OID);
            if (OBJ == null)
            {
                this.RedirectErrorPage(string.Format("对象({0})不存在。", OID));
            }
        }

        protected virtual void FillObject()
        {
            OBJ = new tbSystemMenu();
            // When editing, ID is set and Attach is called so Save writes to the existing row. A
            // new item or a copy gets no ID and is saved as a new row.
            if (OID > 0 && OAction != "copy")
            {
                OBJ.ID = OID;
                OBJ.Attach();
            }
            OBJ.OrderID = this.Ranking;
            OBJ.Enable = this.Enable;
            OBJ.InputTime = this.InputTime;
            OBJ.Title = txtTitle.Text;
            OBJ.URL = txtHrefURL.Text;
            OBJ.ParentID = ComUtls.ParseInt(ddlPrtMenu.SelectedValue);
            string selectvalue = CheckBoxList.GetSelectValue(cblProductModel);
            // If no product model is checked, ModelType is stored as "1".
            OBJ.ModelType = string.IsNullOrEmpty(selectvalue) ? "1" : selectvalue;
            OBJ.ShortDesc = txtShortDesc.Text.Trim();
            OBJ.OpenMethod = ddlOpenMethod.SelectedValue;
            OBJ.PhotoName = txtPhotoName.Text.Trim();
            OBJ.CssClass = txtCssClass.Text.Trim();
            // All four permission fields are reset to 1–4 on every save, whatever they held
            // before.
            OBJ.Permission = 1;//查看
            OBJ.InsertPermission = 2;//新增
            OBJ.UpdatePermission = 3;//编辑
            OBJ.DelPermission = 4;//删除
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (OID < 1)
                {
                    this.InputTime = DateTime.Now;
                }
                this.FillRanking();
                BindSystemMenus();
                SetupObject();
            }
            // This call runs on every request, postback or not, and passes sender and e to
            // Page_Load_After.
            this.InvokeMethod("Page_Load_After", new object[] { sender, e });
        }

        /// <summary>
        /// 安装对象
        /// </summary>
        protected virtual void SetupObject()
        {
            if (OID < 1)
            {
                return;
            }
            this.ReadObject();

            // Root entries, whose ParentID is 0, are refused and redirect to the error page.
            if (OBJ.ParentID == 0)
            {
                this.RedirectErrorPage("禁止对菜单限操作！");
                return;
            }
            if (OBJ.ParentID == 0)
            {
                this.RedirectErrorPage("禁止对根操作进行操作！");
                return;
            }

            if (OAction == "copy")
            {
                // A copy takes the current time, which is then copied into this.InputTime below.
                OBJ.InputTime = DateTime.Now;
            }

            this.Enable = OBJ.Enable;
            this.Ranking = OBJ.OrderID;
            this.InputTime = OBJ.InputTime;

            txtTitle.Text = OBJ.Title;
            txtHrefURL.Text = OBJ.URL;
            txtShortDesc.Text = OBJ.ShortDesc;
            ComUtls.SetSelectedItemByValue(ddlPrtMenu, OBJ.ParentID.ToString());
            ComUtls.SetSelectedItemByValue(ddlOpenMethod, OBJ.OpenMethod.ToString());
            // ModelType is a comma-separated list of model ids; for example, "1,3" checks models 1
            // and 3.
            CheckBoxList.SetValues(cblProductModel, OBJ.ModelType.Split(new char[] { ',' }));
            txtPhotoName.Text = OBJ.PhotoName;
            txtCssClass.Text = OBJ.CssClass;


        }

        protected virtual void btnSubmit_Click(object sender, EventArgs e)
        {
            // The title is passed along with SaveObject so the base handler can run the save and
            // report against that title.
            this.ActionEditorButton_Click(sender, e, txtTitle.Text.Trim(), new DeliBindBatch(this.SaveObject));
            // Permissions and the menu tree cache are refreshed after the editor action has run.
            BLL.Admin.UpdatePermission4SystemAdmin();
            OCache.SystemMenuTree = null;
        }

        /// <summary>
        /// 保存对象
        /// </summary>
        protected virtual void SaveObject()
        {
            FillObject();
            int rows = DbSession.Default.Save(OBJ);
            this.SaveObjectNotify(rows, txtTitle.Text.Trim());
        }
        #endregion
        #region "BindRepeaters"
        /// <summary>
        /// 绑定系统菜单
        /// </summary>
        protected virtual void BindSystemMenus()
        {

            string fields = string.Format("[{0}],[ReName]",
                tbSystemMenu._.ID.Name
                 );

            // The entry being edited is left out of the parent choices; for example, OID 12 gives
            // "[ID]<>12".
            string where = string.Format("[{0}]<>{1}",
               tbSystemMenu._.ID.Name,
               OID
                );

            // Ordering by SID keeps the parent list in tree order.
            DataTable dt = MQuery.GetBatch(VW_SystemMenu._.TableName, fields, "[SID] ASC", where);
            ComUtls.BindDataToDropDownList(ddlPrtMenu, dt.DefaultView, VW_SystemMenu._.ReName.Name, tbSystemMenu._.ID.Name);

            // Only enabled product models are offered.
            dt = MQuery.GetBatch(tbProductModel._.TableName, "*", "ID ASC", "Enable=1");
            ComUtls.BindListControl(dt, cblProductModel, tbProductModel._.Title.Name, tbProductModel._.ID.Name);

        }

        private void BindPermissions()
        {
        }
        #endregion
    }
}
