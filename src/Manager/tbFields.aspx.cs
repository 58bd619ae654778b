using System;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using IXTEZO.Web.UI;
using FormDB.Entity;

namespace IXTEZO.Web.Manager
{
    /// <summary>
    /// Lists the fields of the custom form whose id is given in the oid query value, in display
    /// order.
    /// </summary>
    public class tbFields : AdminPageSet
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

        #region OID
        private int _OID;
        /// <summary>
        /// Read from the query string. A missing or non-numeric oid gives 0. Because 0 is also the
        /// "not yet read" marker, a bad value is parsed again on every access.
        /// </summary>
        public int OID
        {
            get
            {
                if (this._OID == 0)
                {
                    try
                    {
                        this._OID = int.Parse(this.Request.QueryString["oid"].ToString());
                    }
                    catch
                    {
                        this._OID = 0;
                    }
                }
                return this._OID;
            }
        }
        #endregion
    
    

        protected void Page_PreLoad(object sender, EventArgs e)
        {
            // An unknown form sends the browser back to the form list before any binding happens.
            if (!this.IsPostBack)
            {
                //绑定表单
                tbForms form = tbForms.GetEntity(OID);
                if (form.ID > 0)
                {
                    BindBatch();
                }
                else
                {
                    Response.Redirect("tbForms.aspx");
                }
            }
        }

        protected virtual void BindBatch()
        {
            //绑定表单字段列表
            using (System.Data.DataTable dt = FormDB.SQLHelp.GetDataTable(@"select * from tbFields where oid='" + OID + "' order by OrderID asc,ID asc"))
            {
                // An empty table is bound too, so the rows of deleted fields leave the list.
                this.rptMain.DataSource = dt;
                this.rptMain.DataBind();
            }
        }

        protected virtual void LinkButton_Click(object sender, EventArgs e)
        {
            // The base handler carries out the list action, then calls BindBatch to refresh the
            // list.
            ActionLinkButton_Click(sender, e, BindBatch);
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
        /// cur control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::ManagerUserControl.SpanCurrentPosition cur;
        /// <summary>
        /// rptMain control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Repeater rptMain;
        /// <summary>
        /// noItemYet control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlTableRow noItemYet;
        /// <summary>
        /// lnkBtnDel control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.LinkButton lnkBtnDel;
        /// <summary>
        /// Form2 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlForm Form2;
        #endregion
    }
}
