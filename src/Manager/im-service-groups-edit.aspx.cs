/*
 * Admin edit page for one online service group (tbIMGroup). On the first request, a new item hides
 * the delete control and gets the current time as its input time. The ranking dropdown is filled
 * next, and SetupObject then loads an existing group into the form. On submit, the inherited
 * ActionEditorButton_Click is given SaveObject, which builds the entity through FillObject and
 * saves it; the cached IMGroups list is reset afterwards.
 */
using System;
using BlueCrystal.Data;
using IXTEZO.Entities;
namespace IXTEZO.Web.manager
{
    public class im_service_groups_edit : IXTEZO.Web.UI.AdminPageSet, System.Web.SessionState.IRequiresSessionState
    { 
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected ManagerUserControl.CurrentPosition currentPosition;
        protected System.Web.UI.WebControls.TextBox txtName;
        protected System.Web.UI.WebControls.TextBox txtSite;
        protected System.Web.UI.WebControls.DropDownList ddlRanking;
        protected System.Web.UI.WebControls.CheckBox chkEnable;
        protected System.Web.UI.WebControls.TextBox txtInputTime;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Button Button2;
        protected System.Web.UI.HtmlControls.HtmlGenericControl btnDel;
        protected System.Web.UI.HtmlControls.HtmlForm form2;
        protected tbIMGroup OBJ;

        public im_service_groups_edit()
        {
        } 

        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)Context.Profile;
            }
        }
        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)Context.ApplicationInstance;
            }
        }

        protected override string ItemName
        {
            get { return "在线客服分组"; }
        }
        protected override string TableName
        {
            get { return "tbIMGroup"; }
        }
        protected virtual void ReadObject()
        {
            OBJ = DbSession.Default.Get<tbIMGroup>(OID);
            if (OBJ == null) RedirectErrorPage(string.Format("对象({0})不存在。", OID));
        }
        protected virtual void FillObject()
        {
            OBJ = new tbIMGroup();
            // A positive OID updates that row in place unless copying; otherwise a new group is inserted.
            if (OID > 0 && OAction != "copy") { OBJ.ID = OID; OBJ.Attach(); }
            // Ranking, Enable and InputTime are inherited properties; SetupObject writes the same
            // properties when loading.
            OBJ.OrderID = this.Ranking;
            OBJ.Enable =this.Enable;
            OBJ.InputTime = this.InputTime; 
            OBJ.Name = txtName.Text;
            OBJ.Site = txtSite.Text.Trim();
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!IsPostBack)
            {
                if (OID < 1 )
                {
                    btnDel.Visible = false;
                    InputTime = System.DateTime.Now;
                }

                // FillRanking runs before SetupObject, so the ranking list is filled before
                // SetupObject sets Ranking from the stored OrderID.
                this.FillRanking(); 

                SetupObject();
            }
        }

        /// <summary>
        /// 对象的初始化
        /// </summary>
        protected virtual void SetupObject()
        {
            if (OID < 1) return;
            ReadObject();
            
            // For a copy, only the loaded object's time is reset to now; the database row is
            // untouched.
            if (OAction == "copy") OBJ.InputTime = System.DateTime.Now;
            this.Enable = OBJ.Enable;
            this.Ranking = OBJ.OrderID;
            this.InputTime = OBJ.InputTime; 
            txtName.Text = OBJ.Name;
            txtSite.Text = OBJ.Site;
        }

        protected virtual void btnSubmit_Click(object sender, System.EventArgs e)
        {
            this.ActionEditorButton_Click(sender, e, txtName.Text.Trim(), SaveObject);
            // The cached group list is cleared after the inherited handler returns.
            IXTEZO.OCache.IMGroups = null;
        }

        protected virtual void SaveObject()
        {
            FillObject();
            int intResult = DbSession.Default.Save(OBJ);
            // The save result and trimmed name go to SaveObjectNotify.
            SaveObjectNotify(intResult, txtName.Text.Trim());
        }
    }
}
