/*
 * Edits one template category. On first load it fills the parent category list and then reads the
 * record named by OID into the form. On submit it builds a tbTemplateColumn from the form and
 * saves it. SetupObject and FillObject mirror each other field by field, and permissions come from
 * the template.aspx settings.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using IXTEZO.Entities;
using IXTEZO.Admin.Tools;
using IXTEZO.Web.UI;
using NVEngine;
using BlueCrystal.Data;

namespace IXTEZO.Web.Manager
{
    public partial class template_column_edit : AdminPageSet
    {
        #region 子类配置

        protected override string PermissionId { get { return InItPermissionIDS("template.aspx", "permission"); } }
        protected override string DelPermissionId { get { return InItPermissionIDS("template.aspx", "delpermission"); } }
        protected override string UpdatePermissionId { get { return InItPermissionIDS("template.aspx", "updatepermission"); } }
        protected override string InsertPermissionId { get { return InItPermissionIDS("template.aspx", "insertpermission"); } }
        protected override string ItemName { get { return "模板分类"; } }
        protected override string TableName { get { return "tbTemplateColumn"; } }
        #endregion
        protected tbTemplateColumn OBJ;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {

                if (OID < 1)
                {
                    btnDel.Visible = false;
                    InputTime = DateTime.Now;
                }

                FillRanking();

                // The parent list must be bound before SetupObject, because setting SelectedValue
                // to a value that is not in the list throws.
                BindSystemMenus();

                SetupObject();
            }

            // The breadcrumb entries are added on every request, postbacks included.
            currentPosition.Add("模版管理", "template.aspx");
            currentPosition.Add("模版栏目管理", "template_column.aspx");
        }

        protected virtual void BindSystemMenus()
        {
            DT = AdminTools.GetColumsByCacheByOrderBySID("VW_TemplateColumn");
            ComUtls.BindDataToDropDownList(ddlMenus, DT.DefaultView, "ReName", "ID");

            // Item 0 is relabeled as the root entry, so the list must hold at least one item after
            // binding.
            ddlMenus.Items[0].Text = "模版根目录";
        }

        protected virtual void SetupObject()
        {
            if (OID < 1)
                return;

            ReadObject();
            Enable = OBJ.Enable;
            Ranking = OBJ.OrderID;
            InputTime = OBJ.InputTime;

            txtPhotoName.Text = OBJ.PhotoName;
            txtShortDesc.Text = OBJ.ShortDesc;
            txtTitle.Text = OBJ.Title;
            hdPhoto.Value = OBJ.PhotoPath;

            ddlMenus.SelectedValue = OBJ.ParentID.ToString();
            txtType.Text = OBJ.ColumnType;
        }

        protected virtual void FillObject()
        {
            OBJ = new tbTemplateColumn();

            // Attach is skipped for new records and copies, so a copy does not carry over the
            // source ID.
            if (OID > 0 && OAction != "copy")
            {
                OBJ.ID = OID;
                OBJ.Attach();
            }

            OBJ.OrderID = Ranking;
            OBJ.Enable = Enable;
            OBJ.InputTime = InputTime;

            OBJ.PhotoName = txtPhotoName.Text.Trim();
            OBJ.PhotoPath = hdPhoto.Value;
            OBJ.ShortDesc = txtShortDesc.Text.Trim();
            OBJ.Title = txtTitle.Text.Trim();

            // A selection that does not parse gives ParentID 0.
            OBJ.ParentID = ComUtls.ParseInt(ddlMenus.SelectedValue, 0);
            OBJ.ColumnType = txtType.Text.Trim();
            // Every category saved from this page is flagged as a dynamic template.
            OBJ.isDynamicTemplate = true;
        }		

		protected virtual void ReadObject()
        {
            OBJ =DbSession.Default.Get<tbTemplateColumn>(OID);

           // A missing record redirects to the error page with the requested ID in the message.
           if (OBJ == null)
             RedirectErrorPage(string.Format("对象({0})不存在。", OID));
		}		

		protected virtual void btnSubmit_Click(object sender, EventArgs e)
        {
            // The trimmed title is passed to the action handler and again to SaveObjectNotify
            // after saving.
            this.ActionEditorButton_Click(sender, e, txtTitle.Text.Trim(), SaveObject);
		}

		protected virtual void SaveObject()
        {
            FillObject();
            
            int count = DbSession.Default.Save<tbTemplateColumn>(OBJ);
            SaveObjectNotify(count, txtTitle.Text.Trim());		
       }
		 
    }
}
