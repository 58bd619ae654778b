using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using IXTEZO.Web.UI;
using IXTEZO.Entities;
using IXTEZO.Web.API;
using IXTEZO.BLL;
using FormDB.Entity;

namespace IXTEZO.Web.Manager
{
    /// <summary>
    /// Creates or edits one field of the custom form whose id is OID. The field to edit is given by
    /// the id query value.
    /// </summary>
    public class tbFields_edit : AdminPageSet
    {
        #region Web 窗体设计器生成的代码
        protected new DefaultProfile Profile
        {
            get
            {
                return (DefaultProfile)this.Context.Profile;
            }
        }

        protected new global::ASP.global_asax ApplicationInstance
        {
            get
            {
                return (global::ASP.global_asax)this.Context.ApplicationInstance;
            }
        }
        #endregion

        #region PermissionId
        protected override string PermissionId
        {
            get
            {
                return "ixtezo";
            }
        }
        /// <summary>
        /// getter: 删除操作的权限代号
        /// </summary>
        protected override string DelPermissionId
        {
            get
            {
                return "ixtezo";
            }
        }
        /// <summary>
        /// getter: 编辑操作的权限代号
        /// </summary>
        protected override string UpdatePermissionId
        {
            get
            {
                return "ixtezo";
            }
        }

        /// <summary>
        /// getter: 新增操作的权限代号
        /// </summary>
        protected override string InsertPermissionId
        {
            get
            {
                return "ixtezo";
            }
        }
        #endregion

        /// <summary>
        /// ItemName
        /// </summary>
        protected override string ItemName
        {
            get
            {
                return "表单字段列表";
            }
        }

        /// <summary>
        /// TableName
        /// </summary>
        protected override string TableName
        {
            get
            {
                return "TbFields";
            }
        }


        private int _ID;
        /// <summary>
        /// Parsed once and cached. A missing or bad id gives -1, which counts as a new field. A
        /// cached 0 is parsed again on every access.
        /// </summary>
        public int ID
        {
            get
            {
                if (_ID == 0)
                {
                    _ID = global::FormDBTools.ToInt(Request.QueryString["id"], -1);
                }
                return _ID;
            }
        }
        private tbForms form;
        private FormDB.Entity.tbFields fidl;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                //初始化下拉框
                this.FillRanking();
                //InputTime
                this.txtInputTime.Text = InputTime.ToString("yyyy-MM-dd HH:mm");
                // A valid parent form is required. Without one the page goes back to the form
                // list, and no field is loaded.
                if (OID < 1 || (form = tbForms.GetEntity(OID)).ID < 1)
                {
                    Response.Redirect("tbForms.aspx");
                    return;
                }
                // When the id is not found, an entity with ID below 1 comes back and the blank
                // new-field form is kept.
                fidl = FormDB.Entity.tbFields.GetEntity(ID);
                if (fidl.ID > 0)
                {
                    txtTitle.Text = fidl.Title;
                    RadiotType.SelectedValue = fidl.Type;
                    txtLength.Text = fidl.Length.ToString();
                    rdoRequiredYes.Checked = fidl.IsRequired;
                    rdoRequiredNo.Checked = !rdoRequiredYes.Checked;
                    //验证
                    rdoVerifyYes.Checked = fidl.IsVerify;
                    rdoVerifyNo.Checked = !rdoVerifyYes.Checked;
                    //正则
                    TextRegular.Text = fidl.Regular;
                    chkEnable.Checked = fidl.IsEnable;
                    txtInitialText.Text = fidl.InitialText;
                    txtShortDesc.Text = fidl.ShortDesc;
                    hdValue.Value = fidl.Other;
                    //OrderID
                    ddlRanking.SelectedValue = fidl.OrderID.ToString();
                    txtInputTime.Text = fidl.InputTime.ToString("yyyy-MM-dd HH:mm:ss");
                    txtTemp.Text = fidl.Temp;
                    rdoListShowYes.Checked = fidl.IsListShow;
                    rdoListShowNo.Checked = !rdoListShowYes.Checked;
                    // Any stored pattern switches the dropdown to option "4", the custom entry, so
                    // the pattern is shown in TextRegular.
                    if (ddlVerifyContents.Items.FindByValue(fidl.Regular) != null)
                        ddlVerifyContents.SelectedValue = fidl.Regular;
                    if (!string.IsNullOrEmpty( fidl.Regular ))
                    {
                        ddlVerifyContents.SelectedValue = "4";
                    }
                    this.SetOtherFieldValue(fidl);
                }
            }
        }

        /// <summary>
        /// Builds the field from the controls and saves it, then returns to the field list of the
        /// same form.
        /// </summary>
        protected virtual void btnSubmit_Click(object sender, EventArgs e)
        {
            string acType = RadiotType.SelectedValue.ToLower().Trim();
            bool isRequired = false;
            bool isVerify = false;
            string regular = "";
            string acValue = "";
            //类型为单行文本或多行文本时才存在验证和必填
            if (acType == "text" || acType == "textarea")
            {
                isVerify = rdoVerifyYes.Checked;
                isRequired = rdoRequiredYes.Checked;
                //验证
                regular = ddlVerifyContents.SelectedValue;
                // An empty value or option "4" means the custom pattern typed into TextRegular.
                // Any other option value is stored as the pattern itself.
                if (string.IsNullOrEmpty(regular) || regular == "4")
                {
                    regular = TextRegular.Text.Trim();
                }
            }
            else
            {
                // Non-text types store their option list from hdValue in Other instead.
                acValue = hdValue.Value.Trim();
                // Checkbox is the only non-text type that keeps the required flag.
                if (acType == "checkbox")
                {
                    isRequired = rdoRequiredYes.Checked;
                }
            }
            if (ID > 0)
            {
                // An id that is not found gives an unsaved entity, so the same path also covers a
                // new record.
                fidl = FormDB.Entity.tbFields.GetEntity(ID);
            }
            else
            {
                fidl = new FormDB.Entity.tbFields();
            }
            fidl.Css = "";
            fidl.IsEnable = chkEnable.Checked;
            fidl.InitialText = txtInitialText.Text.Trim();
            fidl.IsRequired = isRequired;
            fidl.IsVerify = isVerify;
            fidl.Regular = regular;
            // A blank or non-numeric length defaults to 30.
            fidl.Length = global::FormDBTools.ToInt(txtLength.Text, 30);
            fidl.OID = OID;
            // This 50 is replaced a few lines down by the ranking choice, which also falls back to
            // 50.
            fidl.OrderID = 50;
            fidl.Other = acValue;
            fidl.ShortDesc = txtShortDesc.Text.Trim();
            fidl.Title = txtTitle.Text.Trim();
            fidl.Type = acType;
            // A blank or invalid time falls back to the current time.
            fidl.InputTime = ComUtls.ParseDateTime(txtInputTime.Text.Trim(), DateTime.Now);
            fidl.Temp = txtTemp.Text.Trim();
            fidl.IsListShow = rdoListShowYes.Checked;
            fidl.OrderID = global::FormDBTools.ToInt(ddlRanking.SelectedValue, 50);
            // Extra fields are read after the standard ones, so they can change values that were
            // set above.
            GetOtherFieldValue(fidl);

            fidl.Save();
            Response.Redirect("tbFields.aspx?oid=" + OID);
        }




        #region Auto-generated web fields
        /// <summary>
        /// Head1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        /// <summary>
        /// currentPosition control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::ManagerUserControl.CurrentPosition currentPosition;
        /// <summary>
        /// txtTitle control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox txtTitle;
        /// <summary>
        /// RadiotType control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.RadioButtonList RadiotType;
        /// <summary>
        /// txtLength control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox txtLength;
        /// <summary>
        /// rdoListShowYes control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::ManagerUserControl.radio_controls rdoListShowYes;
        /// <summary>
        /// rdoListShowNo control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::ManagerUserControl.radio_controls rdoListShowNo;
        /// <summary>
        /// rdoRequiredYes control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::ManagerUserControl.radio_controls rdoRequiredYes;
        /// <summary>
        /// rdoRequiredNo control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::ManagerUserControl.radio_controls rdoRequiredNo;
        /// <summary>
        /// rdoVerifyYes control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::ManagerUserControl.radio_controls rdoVerifyYes;
        /// <summary>
        /// rdoVerifyNo control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::ManagerUserControl.radio_controls rdoVerifyNo;
        /// <summary>
        /// ddlVerifyContents control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.DropDownList ddlVerifyContents;
        /// <summary>
        /// TextRegular control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox TextRegular;
        /// <summary>
        /// txtInitialText control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox txtInitialText;
        /// <summary>
        /// txtShortDesc control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox txtShortDesc;
        /// <summary>
        /// hdValue control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.HiddenField hdValue;
        /// <summary>
        /// txtTemp control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox txtTemp;
        /// <summary>
        /// ddlRanking control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.DropDownList ddlRanking;
        /// <summary>
        /// chkEnable control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.CheckBox chkEnable;
        /// <summary>
        /// txtInputTime control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox txtInputTime;
        /// <summary>
        /// Button1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Button Button1;
        /// <summary>
        /// Button2 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Button Button2;
        /// <summary>
        /// btnDel control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl btnDel;
        /// <summary>
        /// form2 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlForm form2;
        #endregion
    }
}
