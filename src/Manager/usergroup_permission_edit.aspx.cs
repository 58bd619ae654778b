/*
 * Admin form for one member permission record (tbUserPermission), where each record points to a
 * parent through ParentID. BindPermissions fills the parent dropdown from VW_UserPermission,
 * leaving out the record being edited. SetupObject then loads the record and refuses any record
 * whose ParentID is 0. Saving goes through the base editor handler with SaveObject. SaveObject
 * stores the entity, rebinds the dropdown, and reselects the saved parent.
 */
using System;
using System.Web;
using System.Data;
using System.Web.Profile;
using System.Web.SessionState;
using System.Web.UI.HtmlControls;
using IXTEZO.Web.UI;
using IXTEZO.Entities;
using BlueCrystal.Data;
namespace IXTEZO.Web.Manager
{
    public class usergroup_permission_edit : AdminPageSet, IRequiresSessionState
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected ManagerUserControl.CurrentPosition currentPosition;
        protected System.Web.UI.WebControls.TextBox txtTitle;
        protected System.Web.UI.WebControls.DropDownList ddlPerm;
        protected System.Web.UI.WebControls.TextBox txtShortDesc;
        protected System.Web.UI.WebControls.TextBox txtInputTime;
        protected System.Web.UI.WebControls.CheckBox chkEnable;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Button Button2;
       
        protected System.Web.UI.HtmlControls.HtmlGenericControl btnDel;

        protected System.Web.UI.HtmlControls.HtmlForm form2;
        protected tbUserPermission OBJ; //声明一个数据库对象
        protected new DefaultProfile Profile { get { return ((DefaultProfile)Context.Profile); } }
        protected new ASP.global_asax ApplicationInstance { get { return (ASP.global_asax)Context.ApplicationInstance; } }

        protected override string PermissionId { get { return base.InItPermissionIDS("usergroup_permission.aspx", "permission"); } }
        protected override string DelPermissionId { get { return base.InItPermissionIDS("usergroup_permission.aspx", "delpermission"); } }
        protected override string UpdatePermissionId { get { return base.InItPermissionIDS("usergroup_permission.aspx", "updatepermission"); } }
        protected override string InsertPermissionId { get { return base.InItPermissionIDS("usergroup_permission.aspx", "insertpermission"); } }
        protected override string ItemName { get { return "会员权限"; } }
        protected override string TableName { get { return "tbUserPermission"; } }


        protected virtual void ReadObject()
        {//读取对象
            OBJ = DbSession.Default.Get<tbUserPermission>(OID);//查询出一个对象
            if (OBJ == null)
                RedirectErrorPage(string.Format("对象({0})不存在。", OID));
        }
        protected virtual void FillObject()
        {
            OBJ = new tbUserPermission();
            // This page has no copy check. Any OID above 0 is attached as an edit of that row.
            if (OID > 0)
            {
                OBJ.ID = OID;
                OBJ.Attach();
            }
            OBJ.Enable = Enable;
            OBJ.InputTime = InputTime;
            OBJ.Title = txtTitle.Text;
            // When the selected value cannot be parsed, the parent falls back to 1.
            OBJ.ParentID = ComUtls.ParseInt(ddlPerm.SelectedValue, 1);
            OBJ.ShortDesc = txtShortDesc.Text.Trim();
        }

        protected void Page_Load(object sender, EventArgs e)
        {//主要的页面代码写在此处
            if (!Page.IsPostBack)
            {
                if (OID < 1)
                {
                    btnDel.Visible = false;
                    InputTime = DateTime.Now;
                }
                // The dropdown is bound before SetupObject so the stored ParentID can be selected.
                BindPermissions();

                SetupObject();
            }
        }
        protected virtual void SetupObject()
        {//如果为编辑，则读取对象的属性，然后显示之
            if (this.OID < 1)
                return;
            ReadObject();
            // A ParentID of 0 marks the root, and its edit form is never filled. The return stops
            // the method in case the redirect does not end the request.
            if (OBJ.ParentID == 0)
            {
                RedirectErrorPage("禁止对根权限操作！");
                return;
            }
            Enable = OBJ.Enable;
            InputTime = OBJ.InputTime;
            txtTitle.Text = OBJ.Title;
            txtShortDesc.Text = OBJ.ShortDesc;
            ComUtls.SetSelectedItemByValue(ddlPerm, OBJ.ParentID.ToString());
        }

        protected virtual void btnSubmit_Click(object sender, EventArgs e)
        {//添加或编辑对象
            ActionEditorButton_Click(sender, e, txtTitle.Text.Trim(), new DeliBindBatch(SaveObject));
        }
        protected virtual void SaveObject()
        {//此处实现编辑或添加特定的代码
            FillObject();

            int val = DbSession.Default.Save<tbUserPermission>(OBJ);
            SaveObjectNotify(val, txtTitle.Text.Trim());


            // The list is rebuilt after saving so a new or renamed entry shows up. The parent that
            // was just saved is then selected again.
            BindPermissions();
            ComUtls.SetSelectedItemByValue(ddlPerm, OBJ.ParentID.ToString());
        }
        private void BindPermissions()
        {
            string fields = string.Format("[{0}],[ReName]", tbUserPermission._.ID.Name, tbUserPermission._.Title.Name);
            // The record being edited is excluded so it cannot be picked as its own parent. With
            // OID 12 the condition excludes ID 12. With a new record (OID 0), no existing row is
            // excluded.
            string condition = string.Format("[{0}]<>{1}", tbUserPermission._.ID.Name, OID);
            // The rows are ordered by SID ascending. ReName becomes the visible text and the ID
            // becomes the value.
            DataTable dt = IXTEZO.Utls.MQuery.GetBatch("VW_UserPermission", fields, "[SID] ASC",condition);
            ComUtls.BindDataToDropDownList(ddlPerm, dt.DefaultView, "ReName", tbUserPermission._.ID.Name);
        }
    }
}
