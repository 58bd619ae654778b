using System;
using System.Web;
using System.Web.Profile;
using System.Web.SessionState;
using System.Web.UI.HtmlControls;
using IXTEZO.Web.UI;
using IXTEZO.Entities;
using BlueCrystal.Data;

namespace IXTEZO.Web.Manager
{
    public class agent_applies_edit : AdminPageSet, IRequiresSessionState
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected ManagerUserControl.CurrentPosition currentPosition;
        protected System.Web.UI.WebControls.TextBox txtCompName;
        protected System.Web.UI.WebControls.TextBox txtUsername;
        protected System.Web.UI.WebControls.TextBox txtChnName;
        protected ManagerUserControl.radio_controls rdoMale;
        protected ManagerUserControl.radio_controls rdoFemale;
        protected ManagerUserControl.radio_controls rdoSexNon;
        protected System.Web.UI.WebControls.TextBox txtTel;
        protected System.Web.UI.WebControls.TextBox txtMobile;
        protected System.Web.UI.WebControls.TextBox txtFax;
        protected Oran.WebControl.ChinaRegion region1;
        protected System.Web.UI.WebControls.TextBox txtAddr;
        protected System.Web.UI.WebControls.TextBox txtEmail;
        protected System.Web.UI.WebControls.DropDownList ddlIndustries;
        protected System.Web.UI.WebControls.DropDownList ddlAgentApplyColumn;
        protected System.Web.UI.WebControls.TextBox txtSurvery;
        protected System.Web.UI.WebControls.TextBox txtIP;
        protected System.Web.UI.WebControls.TextBox txtShortDesc;
        protected System.Web.UI.WebControls.DropDownList ddlRanking;
        protected System.Web.UI.WebControls.CheckBox chkEnable;
        protected System.Web.UI.WebControls.TextBox txtInputTime;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Button Button2;
       
        protected System.Web.UI.HtmlControls.HtmlGenericControl btnDel;

        protected System.Web.UI.HtmlControls.HtmlForm form2;
        protected tbAgentApply OBJ; //声明一个数据库对象
        protected new DefaultProfile Profile { get { return ((DefaultProfile)Context.Profile); } }
        protected new ASP.global_asax ApplicationInstance { get { return (ASP.global_asax)Context.ApplicationInstance; } }

        /// <summary>
        /// All four permission IDs are read from the agent_applies.aspx entries. This page
        /// therefore needs the same rights as that list page.
        /// </summary>
        protected override string PermissionId { get { return base.InItPermissionIDS("agent_applies.aspx", "permission"); } }
        protected override string DelPermissionId { get { return base.InItPermissionIDS("agent_applies.aspx", "delpermission"); } }
        protected override string UpdatePermissionId { get { return base.InItPermissionIDS("agent_applies.aspx", "updatepermission"); } }
        protected override string InsertPermissionId { get { return base.InItPermissionIDS("agent_applies.aspx", "insertpermission"); } }
        protected override string ItemName { get { return "招商加盟意向申请"; } }
        protected override string TableName { get { return "tbAgentApply"; } }

        private void BindIndustries()
        {
            DT = OCache.IndustryColumn;
            // The Title column is shown as the item text, and the ID column becomes the item value
            // that FillObject parses back.
            ComUtls.BindDataToDropDownList(ddlIndustries, DT.DefaultView, "Title", "ID");
        }

        private void BindAgentApplyColumn()
        {
            DT = OCache.AgentApplyColumn;
            ComUtls.BindDataToDropDownList(ddlAgentApplyColumn, DT.DefaultView, "Title", "ID");
        }

        protected void Page_Load(object sender, EventArgs e)
        {//主要的页面代码写在此处
            if (!Page.IsPostBack)
            {
                // A new record has nothing to delete, and its input time starts at the current
                // moment.
                if (OID < 1)
                {
                    btnDel.Visible = false;
                    InputTime = DateTime.Now;
                }

                // The ranking list and both dropdowns are filled before SetupObject. Setting the
                // selection by value only works once the items exist.
                FillRanking();
                BindAgentApplyColumn();
                BindIndustries();
                SetupObject();
            }
            // This runs outside the IsPostBack check, so the hook is called on postbacks as well.
            InvokeMethod("Page_Load_After", new object[] { sender, e });//调用由基类反射的方法
        }
        protected virtual void SetupObject()
        {//如果为编辑，则读取对象的属性，然后显示之
            if (this.OID < 1)
                return;
            ReadObject();
            // A copy keeps the other stored values but gets a fresh input time. FillObject then
            // leaves the ID unset for a copy.
            if (OAction == "copy")
            {
                OBJ.InputTime = DateTime.Now;
            }
            Enable = OBJ.Enable;
            Ranking = OBJ.OrderID;
            InputTime = OBJ.InputTime;
            txtAddr.Text = OBJ.Address;
            txtChnName.Text = OBJ.ChnName;
            txtCompName.Text = OBJ.CompName;
            txtEmail.Text = OBJ.Email;
            txtFax.Text = OBJ.Fax;
            txtMobile.Text = OBJ.MPhone;
            txtShortDesc.Text = OBJ.ShortDesc;
            txtTel.Text = OBJ.Phone;
            txtUsername.Text = OBJ.Username;
            txtSurvery.Text = OBJ.Survery;
            txtIP.Text = OBJ.UserIP;
            txtUsername.Text = OBJ.Username;
            // Province and city are read back from ParentRegion and ChildRegion in FillObject.
            region1.ParentRegion = OBJ.Province;
            region1.ChildRegion = OBJ.City;
            ComUtls.SetSelectedItemByValue(ddlAgentApplyColumn, OBJ.ColumnID);
            ComUtls.SetSelectedItemByValue(ddlIndustries, OBJ.IndustryID);
            // 1 checks male and 0 checks female. Any other value, for example -1, checks the
            // neutral option. The other two options are always cleared.
            if (OBJ.UserSex == 1)
            {
                rdoMale.Checked = true;
                rdoFemale.Checked = rdoSexNon.Checked = !rdoMale.Checked;
            }
            else if (OBJ.UserSex == 0)
            {
                rdoFemale.Checked = true; rdoMale.Checked = rdoSexNon.Checked = !rdoFemale.Checked;
            }
            else
            {
                rdoSexNon.Checked = true; rdoMale.Checked = rdoFemale.Checked = !rdoSexNon.Checked;
            }

            SetOtherFieldValue(OBJ);
        }
        protected virtual void FillObject()
        {
            OBJ = new tbAgentApply();
            // The ID is attached only for a real edit. For a new record or a copy, the entity is
            // left without an ID.
            if ((OID > 0) && (OAction != "copy"))
            {
                OBJ.ID = OID;
                OBJ.Attach();
            }
            OBJ.OrderID = Ranking; OBJ.Enable = Enable; OBJ.InputTime = InputTime;
            OBJ.Address = txtAddr.Text.Trim();
            OBJ.ChnName = txtChnName.Text.Trim();
            OBJ.City = region1.ChildRegion;
            // ParseInt returns -1 when the selected value is not a number, for example when the
            // list is empty.
            OBJ.ColumnID = ComUtls.ParseInt(ddlAgentApplyColumn.SelectedValue, -1);
            OBJ.CompName = txtCompName.Text.Trim();
            OBJ.Email = txtEmail.Text.Trim();
            OBJ.Fax = txtFax.Text.Trim();
            // These three fields are always written as empty strings. Any stored value is replaced
            // on every save.
            OBJ.IMMsn = string.Empty;
            OBJ.IMQQ = string.Empty;
            OBJ.IndustryID = ComUtls.ParseInt(ddlIndustries.SelectedValue, -1);
            OBJ.MPhone = txtMobile.Text.Trim();
            OBJ.Phone = txtTel.Text.Trim();
            OBJ.Province = region1.ParentRegion;
            OBJ.ShortDesc = txtShortDesc.Text.Trim();
            OBJ.SubSite = string.Empty;
            OBJ.Survery = txtSurvery.Text.Trim();
            OBJ.UserIP = txtIP.Text.Trim();
            OBJ.Username = txtUsername.Text.Trim();
            // This is the reverse of the mapping in SetupObject: male gives 1, female gives 0, and
            // the neutral option gives -1.
            if (rdoMale.Checked)
            {
                OBJ.UserSex = 1;
            }
            else if (rdoFemale.Checked)
            {
                OBJ.UserSex = 0;
            }
            else
            {
                OBJ.UserSex = -1;   
            }
            GetOtherFieldValue(OBJ);
        }
        protected virtual void ReadObject()
        {//读取对象
            OBJ = DbSession.Default.Get<tbAgentApply>(OID);//查询出一个对象
            if (OBJ == null)
                RedirectErrorPage(string.Format("对象({0})不存在。", OID));
        }

        protected virtual void btnSubmit_Click(object sender, EventArgs e)
        {//添加或编辑对象
            // The company name is passed as the label that the base handler reports for this item.
            ActionEditorButton_Click(sender, e, txtCompName.Text.Trim(), new DeliBindBatch(SaveObject));
            // The cached agent apply column list is cleared after every click on the button.
            OCache.AgentApplyColumn = null;
        }
        protected virtual void SaveObject()
        {//此处实现编辑或添加特定的代码
            FillObject();
            int val = DbSession.Default.Save<tbAgentApply>(OBJ);
            // val is the result of Save and is passed on together with the company name for the
            // save notice.
            SaveObjectNotify(val, txtCompName.Text.Trim());
        }
    }
}
